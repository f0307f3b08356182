/*
 * Uint flags in which None is zero and Edges is the only bit, 1.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum ToAdfFlags : uint
    {
        None = 0x0,
        Edges = 0x1
    }
}
