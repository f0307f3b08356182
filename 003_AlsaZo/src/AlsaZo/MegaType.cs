namespace AlsaZo
{
    /// <summary>
    /// Numbering has gaps (14, 17, 21, 25, 28 to 31, 34 to 37); MegaTypeFlags relies on these exact
    /// values.
    /// </summary>
    public enum MegaType : ushort
    {
        MT_DONT_CARE = 0,
        MT_TXTLIN = 1,
        MT_POINT = 2,
        MT_LINE = 3,
        MT_CIRCLE = 4,
        MT_C_ARC = 5,
        MT_H_DIM = 6,
        MT_V_DIM = 7,
        MT_P_DIM = 8,
        MT_A_DIM = 9,
        MT_D_DIM = 10,
        MT_R_DIM = 11,
        MT_T_DIM = 12,
        MT_SPLINE = 13,

        MT_TXTBLK = 15,
        MT_MACRO = 16,

        MT_XHATCH = 18,
        MT_ELLIPS = 19,
        MT_E_ARC = 20,

        MT_POLYLN = 22,
        MT_BITMAP = 23,
        MT_MIDLIN = 24,

        MT_DVIEW = 26,
        MT_OBJ3D = 27,

        MT_FEMBED = 32,
        MT_ENDMAC = 33,

        MT_RTFTXT = 38,
        MT_SHWOBJ = 39,

        /// <summary>
        /// The high bit sits outside the kind range and can be ORed onto a kind value.
        /// </summary>
        MT_ISINVISI = 0x8000,
    }
}
