/*
 * PPR_Hatch equals zero, the empty mask; the other purposes use bits 1, 2 and 4.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum PolylineRefinementPurpose : uint
    {
        PPR_Hatch = 0x0,
        PPR_Polyline = 0x1,
        PPR_Calc = 0x2,
        PPR_Interface = 0x4,
    }
}
