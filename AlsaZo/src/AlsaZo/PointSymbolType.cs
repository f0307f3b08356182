using System;

namespace AlsaZo
{
    /// <summary>
    /// Each symbol is its own bit, so several can be drawn together.
    /// </summary>
    [Flags]
    public enum PointSymbolType : ushort
    {
        SYM_Cross = 0x1,
        SYM_Dot = 0x2,
        SYM_x = 0x4,
        SYM_Line = 0x8,
        SYM_Circle = 0x10,
        SYM_Rect = 0x20,
        SYM_Quad = 0x40,

        // Other names the callers use
        CrossLines = SYM_Cross, PNT_CIRCLE_CROSS_TILT = SYM_Circle | SYM_x, PNT_STAR2 = SYM_Cross | SYM_x,

        // Other names the callers use
        point = SYM_Dot,
    }
}
