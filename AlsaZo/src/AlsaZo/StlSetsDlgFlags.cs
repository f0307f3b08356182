/*
 * Combinable bits Init 1, StoreLatest 2 and NoDialog 4; None is zero.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum StlSetsDlgFlags : uint
    {
        None = 0x0,
        Init = 0x1,
        StoreLatest = 0x2,
        NoDialog = 0x4,
    }
}
