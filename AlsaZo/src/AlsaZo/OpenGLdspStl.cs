/*
 * Combinable display style bits: Shadow 1, Reflection 2, Smooth 4 and Shad 8.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum OpenGLdspStl : ushort
    {
        None = 0x0,
        Shadow = 0x1,
        Reflection = 0x2,
        Smooth = 0x4,
        Shad = 0x8,
    }
}
