using System;

namespace AlsaZo
{
    /// <summary>
    /// Each bit mirrors a MegaType value n as 1 &lt;&lt; n, e.g. MT_LINE 3 gives 0x8 and MT_FEMBED
    /// 32 gives 0x100000000.
    /// </summary>
    [Flags]
    public enum MegaTypeFlags : ulong
    {
        /// <summary>
        /// MT_DONT_CARE (0) has no bit here, because 1 &lt;&lt; 0 is unused.
        /// </summary>
        MTF_NONE = 0x0L,
        MTF_TXTLIN = 0x2L,
        MTF_POINT = 0x4L,
        MTF_LINE = 0x8L,
        MTF_CIRCLE = 0x10L,
        MTF_C_ARC = 0x20L,
        MTF_H_DIM = 0x40L,
        MTF_V_DIM = 0x80L,
        MTF_P_DIM = 0x100L,
        MTF_A_DIM = 0x200L,
        MTF_D_DIM = 0x400L,
        MTF_R_DIM = 0x800L,
        MTF_T_DIM = 0x1000L,
        MTF_SPLINE = 0x2000L,
        MTF_TXTBLK = 0x8000L,
        MTF_MACRO = 0x10000L,
        MTF_XHATCH = 0x40000L,
        MTF_ELLIPS = 0x80000L,
        MTF_E_ARC = 0x100000L,
        MTF_POLYLN = 0x400000L,
        MTF_BITMAP = 0x800000L,
        MTF_MIDLIN = 0x1000000L,
        MTF_DVIEW = 0x4000000L,
        MTF_OBJ3D = 0x8000000L,
        /// <summary>
        /// Values from bit 32 upward need the ulong base type.
        /// </summary>
        MTF_FEMBED = 0x100000000L,
        MTF_ENDMAC = 0x200000000L,
        MTF_RTFTXT = 0x4000000000L,
        MTF_SHWOBJ = 0x8000000000L,
        /// <summary>
        /// Every bit set, including those with no named kind.
        /// </summary>
        MTF_ALL = 0xFFFFFFFFFFFFFFFFL
    }
}
