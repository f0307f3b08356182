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

        // Other names the callers use for the same kinds
        LINE = MT_LINE, Line = MT_LINE, MEGA_LINE = MT_LINE, T_LINE = MT_LINE, M_LINE = MT_LINE,
        CIRCLE = MT_CIRCLE, MEGA_CIRCLE = MT_CIRCLE,
        CIRCLEARC = MT_C_ARC, CIRCLE_ARC = MT_C_ARC, MEGA_CIRARC = MT_C_ARC, MEGA_CARC = MT_C_ARC,
        ARC = MT_C_ARC, Arc = MT_C_ARC, MEGA_ARC = MT_C_ARC,
        MD_ELIP = MT_C_ARC,     // a circle edge of a CNC contour (MtcKonturaData sets CIRCLEARC, Cone reads MD_ELIP)
        MAC = MT_MACRO, MACRO = MT_MACRO, END = MT_ENDMAC,
        M_POLYLINE = MT_POLYLN, MEGA_PLINE = MT_POLYLN, MEGA_TEXT = MT_TXTLIN,

        // Other names the callers use
        LINIJA = MT_LINE, Lin = MT_LINE, LIN3D = MT_LINE, LINE3D = MT_LINE, Line3D = MT_LINE, M_LIN3D = MT_LINE, MSG_LINE = MT_LINE, MegaLineType = MT_LINE, MegaTypeLine = MT_LINE, Mtc_Line = MT_LINE, SEG = MT_LINE, TYPE_LINE = MT_LINE, VLINE = MT_LINE, WT_LINE = MT_LINE, MEGAWRL_TYPE_LINE = MT_LINE,
        ARC_CIRCLE_CENTER = MT_C_ARC, ByteArc = MT_C_ARC, LUK = MT_C_ARC, mLuk = MT_C_ARC, MSG_ARC = MT_C_ARC, MegaArcType = MT_C_ARC, MegaTypeArc = MT_C_ARC, Mtc_Arc = MT_C_ARC, TYPE_ARC = MT_C_ARC, T_CIRARC = MT_C_ARC,
        MECIRCLE = MT_CIRCLE, MEGA_CIRC = MT_CIRCLE, Mtc_Circle = MT_CIRCLE, T_CIRCLE = MT_CIRCLE, mCiara = MT_CIRCLE, MEGAWRL_TYPE_CIRCLE = MT_CIRCLE,
        ELLIPSE = MT_ELLIPS, MECIRCLENEW = MT_ELLIPS, MEGA_ELLI = MT_ELLIPS, MEGA_ELLIPSE = MT_ELLIPS,
        ELLIPSEARC = MT_E_ARC, MEELLARCNEW = MT_E_ARC, MEGA_XELLIPSE = MT_E_ARC,
        HDIMENSION = MT_H_DIM,
        VDIMENSION = MT_V_DIM,
        LDIMENSION = MT_P_DIM, MEGA_DIM_LINEAR = MT_P_DIM,
        ADIMENSION = MT_A_DIM, MEGA_DIM_ANGULAR_3P = MT_A_DIM,
        DDIMENSION = MT_D_DIM,
        RDIMENSION = MT_R_DIM, MEGA_DIM_RADIUS = MT_R_DIM,
        MEGA_DIM_ORDINATE = MT_T_DIM, HOLEDIMENSION = MT_T_DIM, // hole positions are dimensioned by ordinates
        // The dimension classes by letter: A angular, D diameter, H horizontal, P parallel, R radius, T ordinate, V vertical
        MX3201_EL = MT_A_DIM, MX3202_EL = MT_D_DIM, MX3203_EL = MT_H_DIM, MX3204_EL = MT_P_DIM, MX3205_EL = MT_R_DIM, MX3206_EL = MT_T_DIM, MX3207_EL = MT_V_DIM,
        // A block reference is a kind of its own (MTproMacroList tells it from a macro); 17 is free.
        CU_BLOCK_REF = 17,
        CU_MACRO = MT_MACRO, MEGA_MACRO = MT_MACRO, MESUBINS = MT_MACRO, MMACRO = MT_MACRO, PART = MT_MACRO,
        ENDMAC = MT_ENDMAC, MAC_END = MT_ENDMAC, MEGA_ENDMACRO = MT_ENDMAC, MESUBEND = MT_ENDMAC,
        TEXT = MT_TXTLIN, text = MT_TXTLIN,
        MEGA_TEXTBLOCK = MT_TXTBLK, MR_TEXT_BLOCK = MT_TXTBLK,
        MEGA_POINT = MT_POINT, M_POINT = MT_POINT, ePoint = MT_POINT,
        MEGA_POLYLINE = MT_POLYLN, polyline = MT_POLYLN,
        MEGA_XHATCH = MT_XHATCH, M_HATCH = MT_XHATCH, hatch = MT_XHATCH,
        BODY_EXT = MT_OBJ3D, MEGA_3DOBJECT = MT_OBJ3D, OBJ3D = MT_OBJ3D, Obj3d = MT_OBJ3D, body = MT_OBJ3D, surface = MT_OBJ3D,
        MEGA_EMBEDDED_VECT = MT_FEMBED, MEMBEDFILE = MT_FEMBED,
        // 3D polylines and 3D arcs are kinds this API does not list: values of their own, outside
        // the kind range, so that no listed kind is taken for them
        MEGA_PLN3D = 0x7FFE, MEGA_3DARC = 0x7FFF,
        // Dimension kinds this API does not list either (angle between four lines, arc length,
        // error mark): values of their own as well
        MEGA_DIM_ANGULAR_4L = 0x7FFB, MEGA_DIM_ARC = 0x7FFC, MEGA_DIM_ERRMARK = 0x7FFD,
        Undefined = MT_DONT_CARE, MEGAWRL_TYPE_UNKNOWN = MT_DONT_CARE, mByte = MT_DONT_CARE,
    }
}
