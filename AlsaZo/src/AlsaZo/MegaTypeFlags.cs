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
        MTF_ALL = 0xFFFFFFFFFFFFFFFFL,
        /// <summary>
        /// Not a kind: a pick with it takes any entity inside a macro (the caller finds the macros around it).
        /// </summary>
        chk_mac = 0x8000000000000000L, MegaMacro = chk_mac, MEGA_MASTER = chk_mac,

        // Other names the callers use
        ALL = MTF_ALL, All = MTF_ALL, ALL_OBJECT = MTF_ALL, AllVisible = MTF_ALL, ENTITY = MTF_ALL, ELEM = MTF_ALL, ELEMENT = MTF_ALL, OBJECTS = MTF_ALL, SINGLE = MTF_ALL,
        // Line also takes the parts: the drawer and middle side commands pick parts with it.
        Line = MTF_LINE | MTF_OBJ3D,
        // MegaLine picks the parts (the commands add the line kind where they also take outline lines).
        MegaLine = MTF_OBJ3D,
        LINE = MTF_LINE, ENT_LINE = MTF_LINE, LINE3D = MTF_LINE, M_LINE = MTF_LINE, lineApp = MTF_LINE, Megalinedim = MTF_LINE,
        ARC = MTF_C_ARC, Arc = MTF_C_ARC, CARC = MTF_C_ARC,
        CIRCLE = MTF_CIRCLE, Circle = MTF_CIRCLE, CPOINT = MTF_CIRCLE,
        MAC = MTF_MACRO, MACRO = MTF_MACRO, MACRO2 = MTF_MACRO, MMACRO = MTF_MACRO, macro = MTF_MACRO, CU_MACRO = MTF_MACRO, CU_BLOCK_REF = MTF_MACRO, MEGA_TYPE_MACRO = MTF_MACRO, TF_MACREF = MTF_MACRO, MEGA_TYPE_UNIT_BOMPOS = MTF_MACRO,
        BODY = MTF_OBJ3D, BODY_EXT = MTF_OBJ3D, ENT_OBJ3D = MTF_OBJ3D, MEGAMTCUBOID = MTF_OBJ3D, MegaCuboid = MTF_OBJ3D, Megaobject = MTF_OBJ3D, MEGA_TYPE_ELEMENT_TOOL = MTF_OBJ3D, MEGA_TYPE_OBJECT_3D = MTF_OBJ3D, Obj3DOnly = MTF_OBJ3D, ODT_OBJ = MTF_OBJ3D, POLY_MESH = MTF_OBJ3D, SLAB = MTF_OBJ3D, SOLID3D = MTF_OBJ3D, SOLIDUM = MTF_OBJ3D, TOOL = MTF_OBJ3D, body = MTF_OBJ3D, RHOMBUS = MTF_OBJ3D, INVENTOR = MTF_OBJ3D,
        // A part, one of its tools or an outline edge line (Parametrise's border picks).
        ENT_WITH_TOOL = MTF_OBJ3D | MTF_LINE,
        // A face or an edge line (Chamfer3D's edge picks).
        SURFACEOREDGE = MTF_OBJ3D | MTF_LINE,
        BASE_TEXT = MTF_TXTLIN | MTF_TXTBLK, TEXT_LINE = MTF_TXTLIN, text = MTF_TXTLIN, textAtt = MTF_TXTLIN, MESSAGE = MTF_TXTLIN,
        // Macro also takes what stands inside a macro: CCH selects the fronts' parts and finds their cabinets.
        Macro = MTF_MACRO | chk_mac,
        // Point also takes the parts: Round3D and the tool delete pick parts with it.
        M_POINT = MTF_POINT, Point = MTF_POINT | MTF_OBJ3D, ENT_PARAM_MARKER = MTF_POINT,
        M_POLYLINE = MTF_POLYLN, PLINE = MTF_POLYLN, PolyLine = MTF_POLYLN, Polyline = MTF_POLYLN, polyline = MTF_POLYLN, POLYGON = MTF_POLYLN,
        M_HATCH = MTF_XHATCH, hatch = MTF_XHATCH,
        ELLIPSE = MTF_ELLIPS,
        DVIEW = MTF_DVIEW, MR_DRWVIEW = MTF_DVIEW,
        MFEMBEDFILE = MTF_FEMBED,
        MegaDimensionP = MTF_P_DIM,
        chk_ent = MTF_ALL & ~MTF_MACRO, CONSTR = MTF_ALL & ~MTF_MACRO,
    }
}
