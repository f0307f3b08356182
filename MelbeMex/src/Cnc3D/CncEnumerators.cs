using VelraLin.LanguageSupport;

namespace Cnc3D
{
    public enum CncCreateTypes
    {
        Mode3D,

        Mode2D,

        FromElementList
    }

    /// <summary>
    /// Enumerator za tipe del, kjer V stranic porecemo, da so vertikalni panel
    /// </summary>
    public enum Sides
    {
        /// <summary>
        /// Bottom je spodnja stranica, kjer je stran 1 usmerjena gle navzgor okrog druge osi
        /// </summary>
        BOT,

        /// <summary>
        /// Top je zgornja stranica, kjer je stran 1 usmerjena gle navzdol okrog druge osi
        /// </summary>
        TOP,

        /// <summary>
        /// Stranica oziroma Vertikalni panel (pri set_card_presentation komandu se ta panela ne prikaze
        /// na vrhu, ko se da 90,90 grd)
        /// </summary>
        SIDE
    }

    public enum FormIndex
    {
        FORM_CNC3D = 0,

        FORM_CNC2D = 1,

        FORM_ORDER = 2
    }

    public enum CncCommands
    {
        CMD_NONE = 0,

        CMD_SAVE_CNC = 1,

        CMD_FORM_CNC3D = 2,

        CMD_FORM_CNC2D = 3,

        CMD_GET_KONTURA = 4,

        CMD_GRAVE_KONTURA = 5,

        CMD_POLYLINES = 6,

        CMD_ENTRY_ARC = 7,

        CMD_ENTRY_VOGAL = 8,

        CMD_ENTRY_LOK_KTT = 9,

        CMD_MAKE_RECTANGLE = 10,

        CMD_CREATE_CODE_2D = 11,

        CMD_EDIT_START = 12,

        CMD_EDIT_PANEL = 13,

        CMD_VER_HOLE_INFO = 14,

        CMD_HOR_HOLE_INFO = 15,

        CMD_VER_HOLE = 16,

        CMD_HOR_HOLE = 17,

        CMD_ZAGA_INFO = 18,

        CMD_CUT_INFO = 19,

        CMD_3D_2D = 20,

        CMD_WMF = 21,

        CMD_SET_ORDER = 22,

        CMD_INFO_HOLE = 23
    }

    public enum FormCnc2Dtypes
    {
        PANEL = 0,

        START = 1,

        EDIT_START = 2,

        EDIT_PANEL = 3,

        GRAVE_CONTOUR = 4,

        POLYLINES = 5
    }

    public enum FormHoleInfoTypes
    {
        VER_INFO = 0,

        HOR_INFO = 1,

        ZAG_INFO = 2,

        I_VER = 3,

        I_HOR = 4,

        CUT_INFO = 5,
    }

    internal enum GetEntities2Dtypes
    {
        CREATE,

        LOOP,

        GRAVE,

        POLYLN
    }

    public enum SawTypes
    {
        Undefined,

        /// <summary>
        /// X -> Sega se pripelje z pravim kotom na X os
        /// </summary>
        X,

        /// <summary>
        /// Y -> Sega se pripelje z pravim kotom na Y os
        /// </summary>
        Y,

        /// <summary>
        /// C -> Če se v čzadevni smeri kot C obrne v levo sega predre po Y osi
        /// </summary>
        C
    }

    public enum RouterTypes
    {
        [DescriptionEx ("MTpro;Flat")]
        Flat,

        [DescriptionEx("MTpro;Conical")]
        Conical,

        [DescriptionEx("MTpro;Profile")]
        Profile,

        [DescriptionEx("MTpro;Nesting")]
        Nesting,

        [DescriptionEx("MTpro;FlatNesting")]
        FlatNesting,

        [DescriptionEx("MTpro;Saw")]
        Saw
    }

    public enum RouterDirections
    {
        [DescriptionEx("MTpro;Right2")]
        Right,

        [DescriptionEx("MTpro;Left2")]
        Left,
    }

    public enum RouterSides
    {
        [DescriptionEx("MTpro;Vertical")]
        Vertical,

        [DescriptionEx("MTpro;Axis_C")]
        Axis_C,

        [DescriptionEx("MTpro;Axis_5")]
        Axis_5,

        [DescriptionEx("MTpro;Front")]
        Front,

        [DescriptionEx("MTpro;Rear")]
        Rear,

        [DescriptionEx("MTpro;Left")]
        Left,

        [DescriptionEx("MTpro;Right")]
        Right
    }

    /// <summary>
    /// The prefix for generated program names is either fixed or taken from the order.
    /// </summary>
    public enum PrefixTypes
    {
        [DescriptionEx("MTpro;PrefixFixed")]
        Fixed,            //Fiksen prefix

        [DescriptionEx("MTpro;PrefixIsOrderName")]
        PrefixIsOrderName,       //Prefix je enak imenu narocila

        [DescriptionEx("MTpro;PrefixIsOrCustom01")]
        PrefixIsOrCustom01,
    }

    public enum ArcDirs
    {
        CCW,

        CW,
    }

    /// <summary>
    /// Write x,y,lenth / x1,y1
    /// </summary>
    public enum HorDirs
    {
        None,

        XP,

        XM,

        YP,

        YM,

        C,
    }

    public enum BWtypes
    {
        ROVER = 0,

        SKIPPER = 1,
    }

    /// <summary>
    /// The numbers are stored values, so existing entries must keep their numbers.
    /// </summary>
    public enum RoverTypes
    {
        /// <summary>
        /// Rover s 1 stolpom 2.5 do 3.3
        /// Router G/M/M1
        /// </summary>
        RoverXnc = 0,

        /// <summary>
        /// Rover s 2 stolpoma 2.5 do 3.3
        /// Router M6/F1/M5
        /// </summary>
        RoverXnc_1 = 1,

        /// <summary>
        /// Rover s 1 stolpom 3.4 in močnejši
        /// Router I/I1
        /// </summary>
        RoverXnc_2 = 2,

        /// <summary>
        /// Rover s 2 stolpoma 3.4 in močnejši
        /// Router I/F5/F6
        /// </summary>
        RoverXnc_3 = 3,

        /// <summary>
        /// Rover Robot Gida F5/F6
        /// </summary>
        RoverXnc_R = 4,
    }

    public enum CutTypes
    {
        CUT_VERT,

        CUT_LEFT,

        CUT_RIGHT,

        CUT_FRONT,

        CUT_REAR,

        CUT_CUSTOM
    }

    /// <summary>
    /// The numbers are given explicitly and may be saved in settings, so they must not be
    /// renumbered.
    /// </summary>
    public enum KonturaTypes
    {
        [DescriptionEx("MTpro;KTnone")]
        None = 0,

        [DescriptionEx("MTpro;KTcutting")]
        IZREZ = 1,

        [DescriptionEx("MTpro;KTpocket")]
        POCKET = 2,

        [DescriptionEx("MTpro;KTopenPocket")]
        OpenPocket = 3,

        [DescriptionEx("MTpro;KTopenPocketContour")]
        OpenPocketContour = 4,

        [DescriptionEx("MTpro;KTformat")]
        FORMAT = 5,

        [DescriptionEx("MTpro;KTformatCorrection")]
        FORMAT_CORRECTION = 6,

        [DescriptionEx("MTpro;KTopenPocketCorrection")]
        OpenPocketCorrection = 7,

        [DescriptionEx("MTpro;KTfalz")]
        BRAZDA = 8,

        [DescriptionEx("MTpro;KTfalz3")]
        BRAZDA3 = 9,

        [DescriptionEx("MTpro;KTfalz4")]
        BRAZDA4 = 10,

        [DescriptionEx("MTpro;KTnut")]
        UTOR = 11,

        [DescriptionEx("MTpro;KTsideNut")]
        SIDE_NUT = 12,

        [DescriptionEx("MTpro;KTedgeRouting")]
        EDGE_ROUTING = 13
    }

    public enum KonturaFormTypes
    {
        /// <summary>
        /// Prosta forma (B)
        /// </summary>
        Free,

        /// <summary>
        /// Krog (C)
        /// </summary>
        Circle,

        /// <summary>
        /// Kvadrat (D)
        /// </summary>
        Rectangle,
    }

    public enum KonturaFormCuttingTypes
    {
        None,

        /// <summary>
        /// Starts counting at 1 explicitly; each later member is one more than the one before it.
        /// </summary>
        Gola_L_FrontLeft = 1,

        Gola_L_FrontRight,

        Gola_L_BackRight,

        Gola_L_BackLeft,

        Gola_C_front,

        Gola_C_back,

        Gola_C_left,

        Gola_C_right,

        Cut_FrontLeft,

        Cut_FrontRight,

        Cut_BackLeft,

        Cut_BackRight,

        Cut_Front,

        Cut_Back,

        Cut_Left,

        Cut_Right
    }

    public enum GolaCuttingCorrectionModes
    {
        [DescriptionEx("MTpro;RouterLR")]
        RouterLR,

        [DescriptionEx("MTpro;Saw")]
        Saw,

        [DescriptionEx("MTpro;Hole")]
        Hole
    }

    public enum NameTypes
    {
        [DescriptionEx("MTpro;None")]
        None,
       
        [DescriptionEx("MTpro;Position")]
        Position,
        
        [DescriptionEx("MTpro;Id")]
        Id,
        
        [DescriptionEx("MTpro;ElementNr")]
        ElementNr,
       
        [DescriptionEx("MTpro;ElementDesc")]
        ElementDesc,
        
        [DescriptionEx("MTpro;Dimension")]
        Dimension,
        
        [DescriptionEx("MTpro;ElementKey")]
        ElementKey,

        [DescriptionEx("MTpro;DimensionWithThk")]
        DimensionWithThk,

        [DescriptionEx("MTpro;MaterialKey")]
        MaterialKey,

        [DescriptionEx("MTpro;MaterialDesc")]
        MaterialDesc,

        [DescriptionEx("MTpro;Field")]
        Field,

        [DescriptionEx("MTpro;OrOption01")]
        OrOption01
    }

    public enum EdgeDescTypes
    {
        [DescriptionEx("MTpro;None")]
        None,

        [DescriptionEx("MTpro;MaterialKey")]
        MaterialKey,

        [DescriptionEx("MTpro;MaterialKey2")]
        MaterialKey2,

        [DescriptionEx("MTpro;MaterialDesc")]
        MaterialDesc,

        [DescriptionEx("MTpro;MaterialDescS")]
        MaterialDescS,
    }

    public enum NutFalzTypes
    {
        [DescriptionEx("MTpro;Saw")]
        Saw,

        [DescriptionEx("MTpro;Router")]
        Router,

        [DescriptionEx("MTpro;Table")]
        Table
    }

    public enum RoverCommentTypes
    {
        /// <summary>
        /// Če pri heling ni nakazana top / bottom free
        /// Pri skippr 
        /// </summary>
        MS,

        Semicolon,

        Free
    }

    public enum CabinetFeatureTypes
    {
        Hole,

        Contour,

        Pocket,

        Display,

        BladeCut,

        Generic,
    }

    public enum CabinetCorrection
    {
        Central,

        Left,

        Right,

        External,

        Internal
    }

    /// <summary>
    /// The values are not consecutive (0, 10, 22), so they should be referenced by name rather than
    /// treated as an index.
    /// </summary>
    public enum ProcessingTypes
    {
        [DescriptionEx("MTpro;Normal")]
        Normal            = 0,

        [DescriptionEx("MTpro;FormattingWithNormal")]
        FormattingWithNormal = 10,

        NestingForceDoubleSide = 22,
    }

    public enum HoleFilters
    {
        [DescriptionEx("MTpro;AllHoles")]
        AllHoles,

        [DescriptionEx("MTpro;WithoutHorizontal")]
        WithoutHorizontal,

        [DescriptionEx("MTpro;HorizontalHoles")]
        HorizontalHoles,

        [DescriptionEx("MTpro;NoHoles")]
        NoHoles,
    }

    public enum MtcHoleTypes
    {
        /// <summary>
        /// Vertical (2 16)
        /// </summary>
        Vertical,

        /// <summary>
        /// Horizontal (2 16 vertical 120.26 106.26)
        /// </summary>
        Horizontal,

        /// <summary>
        /// Universal (2 2 vertical)
        /// </summary>
        Universal,
    }

    public enum NVakuumType
    {
        V_RECT,

        V_CIR
    }

    public enum SegmentTypes
    {
        None,

        Outer,

        Previous,

        Next,

        EntryExit
    }

    public enum OuterSegmentTypes
    {
        None,

        EdgeFront,

        EdgeBack,

        EdgeLeft,

        EdgeRight
    }

    public enum GenesisTypes
    {
        GENESIS,

        ALBERTI
    }

    public enum GannomatTypes
    {
        Trend,
        Pro
    }

    /// <summary>
    /// Chooses on which side the machined faces are placed in the MTC output.
    /// </summary>
    public enum MtcSides
    {
        /// <summary>
        /// Vse odgovrlije ploskve so zgorene v mtc
        /// </summary>
        AllTop,

        /// <summary>
        /// Vse odgovrlije ploskve so spodnje v mtc
        /// </summary>
        AllBottom,

        /// <summary>
        /// Vse odgovrlije ploskave je poslano v flip_edge, ki pa v parametrih
        /// vsebuje stran z največ luknjami
        /// </summary>
        DoubleSided,
    }
}
