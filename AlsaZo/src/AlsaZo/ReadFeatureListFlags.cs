/*
 * Bits for DrillHole, Rounding and Shaft; IncludeMegaOp is the top bit, 0x80000000.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum ReadFeatureListFlags : uint
    {
        None = 0x0,
        DrillHole = 0x1,
        Rounding = 0x2,
        Shaft = 0x4,
        IncludeMegaOp = 0x80000000,
    }
}
