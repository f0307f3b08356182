/*
 * ASCII is zero, the default; Binary (1) and UseFaceRefinement (2) can be combined.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum WriteStlFlags : uint
    {
        ASCII = 0x0,
        Binary = 0x1,
        UseFaceRefinement = 0x2,
    }
}
