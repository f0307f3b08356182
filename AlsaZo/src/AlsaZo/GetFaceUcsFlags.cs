/*
 * A 32-bit flag set whose only defined value is None, meaning zero.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum GetFaceUcsFlags : uint
    {
        None = 0x0,
    }
}
