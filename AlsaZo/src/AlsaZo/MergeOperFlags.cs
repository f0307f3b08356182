/*
 * An unsigned flag set; None, which is zero, is the only value it names.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum MergeOperFlags : uint
    {
        None = 0x0,
    }
}
