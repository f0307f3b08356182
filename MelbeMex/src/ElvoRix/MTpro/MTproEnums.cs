/*
 * Enumerations and a callback type for MTpro: limits, handle positions, junctions, solid
 * operations, tree icons, undo kinds and views. The using brings in DescriptionEx, which ViewTypes
 * needs.
 */
using VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public enum LimitTypes
    {
        /// <summary>
        /// LIM_NOT is 0, so it is also the default value.
        /// </summary>
        LIM_NOT = 0,
        LIM_ZUN_FR = 1,
        LIM_NOT_FR = 2,
        LIM_VM_FR = 3,
        LIM_PREDAL = 4
    }

    /// <summary>
    /// Vertical positions take 0 to 8 and horizontal ones 9 to 17, in the same order, so each Hor
    /// value equals its Ver value plus 9; for example VerRightTop 6 becomes HorRightTop 15. The
    /// order differs from FaceOrigins, so casting between them by number does not match:
    /// VerMiddleBottom is 3 while FaceOrigins.MiddleBottom is 5.
    /// </summary>
    public enum MThandleSides
    {
        VerLeftTop = 0,
        VerLeftMiddle = 1,
        VerLeftBottom = 2,
        VerMiddleBottom = 3,
        VerRightBottom = 4,
        VerRightMiddle = 5,
        VerRightTop = 6,
        VerMiddleTop = 7,
        VerMiddleMiddle = 8,
        HorLeftTop = 9,
        HorLeftMiddle = 10,
        HorLeftBottom = 11,
        HorMiddleBottom = 12,
        HorRightBottom = 13,
        HorRightMiddle = 14,
        HorRightTop = 15,
        HorMiddleTop = 16,
        HorMiddleMiddle = 17,
        Undefined = 999
    }

    /// <summary>
    /// The handler gets only the axis number as an int and returns nothing.
    /// </summary>
    public delegate void MissingAxisFormulaCallback(int axis);

    public enum MultiSegmentNodeJunctionTypes
    {
        /// <summary>
        /// Mitter is 0 and so is the default junction.
        /// </summary>
        Mitter = 0,
        Slant1 = 1,
        Slant2 = 2
    }

    public enum Operations
    {
        /// <summary>
        /// Undefined is -1, so an unset Operations field reads as 0, which is Sum, not Undefined.
        /// </summary>
        Undefined = -1,
        Sum = 0,
        Intersect = 1,
        Subtract = 2,
        CUT = 3,
        ROUND3D = 4,
        CUT3D = 5
    }

    /// <summary>
    /// Values run 0 to 47 with no gaps. Where a Disabled member exists it sits one above its
    /// enabled member, for example Hinge 32 and HingeDisabled 33. Position and the members from
    /// MultiplyComplex to Sweep have no Disabled member.
    /// </summary>
    public enum TreeIcons
    {
        Position = 0,
        Complex = 1,
        ComplexDisabled = 2,
        Cuboid = 3,
        CuboidDisabled = 4,
        Prisma = 5,
        PrismaDisabled = 6,
        Cylinder = 7,
        CylinderDisabled = 8,
        Operation = 9,
        OperationDisabled = 10,
        Cut = 11,
        CutDisabled = 12,
        Mac = 13,
        MacDisabled = 14,
        MultiplyComplex = 15,
        Sum = 16,
        Subtraction = 17,
        Intersection = 18,
        Round3D = 19,
        Chamfer3D = 20,
        Sweep = 21,
        Profil = 22,
        ProfilDisabled = 23,
        Dimension = 24,
        DimensionDisabled = 25,
        Connector = 26,
        ConnectorDisabled = 27,
        ShelveHole = 28,
        ShelveHoleDisabled = 29,
        Handle = 30,
        HandleDisabled = 31,
        Hinge = 32,
        HingeDisabled = 33,
        Silencer = 34,
        SilencerDisabled = 35,
        Lock = 36,
        LockDisabled = 37,
        Leg = 38,
        LegDisabled = 39,
        Lift = 40,
        LiftDisabled = 41,
        InteriorHole = 42,
        InteriorHoleDisabled = 43,
        SlideHole = 44,
        SlideHoleDisabled = 45,
        FreeHole = 46,
        FreeHoleDisabled = 47
    }

    public enum UndoType
    {
        SpecialForms = 0,
        HandleChannel = 1
    }

    public enum ViewTypes
    {
        /// <summary>
        /// Each DescriptionEx text is MTpro; followed by a key equal to the member name. Renaming a
        /// member without changing its text makes the two differ.
        /// </summary>
        [DescriptionEx("MTpro;None")]
        None = 0,
        [DescriptionEx("MTpro;TopView")]
        TopView = 1,
        [DescriptionEx("MTpro;BottomView")]
        BottomView = 2,
        [DescriptionEx("MTpro;FrontView")]
        FrontView = 3,
        [DescriptionEx("MTpro;BehindView")]
        BehindView = 4,
        [DescriptionEx("MTpro;LeftView")]
        LeftView = 5,
        [DescriptionEx("MTpro;RightView")]
        RightView = 6,
        [DescriptionEx("MTpro;Isometric")]
        Isometric = 7,
        [DescriptionEx("MTpro;Dimetric")]
        Dimetric = 8,
        [DescriptionEx("MTpro;IsometricBehind")]
        IsometricBehind = 9,
        [DescriptionEx("MTpro;DimetricBehind")]
        DimetricBehind = 10,
        [DescriptionEx("MTpro;UserDefined")]
        UserDefined = 11
    }
}
