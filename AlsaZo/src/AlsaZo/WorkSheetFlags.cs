/*
 * Int option bits 0x1 to 0x20; the MW_ aliases reuse Dimension, FixView and Clean instead of
 * adding bits.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum WorkSheetFlags : int
    {
        None = 0x0,
        UpdateActive = 0x1,
        Clean = 0x2,
        Dimension = 0x4,
        FixView = 0x8,
        VglTmp = 0x10,
        AssociativeDimension = 0x20,

        // Other names the callers use
        MW_SHOW_COORD = Dimension,
        MW_SHOW_MARKERS = FixView,
        MW_SHOW_PARTNAME = Clean,
    }
}
