/*
 * Enumerations for cuboid geometry: base sides, the twelve edges, the six faces, the sides and a
 * three-by-three grid of face origins. Each member has an explicit number, so stored or cast
 * integers keep their meaning even if members are reordered.
 */
namespace AlsaZo
{
    public enum BaseFaceSides
    {
        Front = 0,
        Back = 1,
        Left = 2,
        Right = 3,
        /// <summary>
        /// 65535 is the largest ushort value and lies well outside the 0 to 3 range of the real
        /// sides.
        /// </summary>
        Invalid = 65535
    }

    /// <summary>
    /// Edges are numbered 1 to 12 with no zero member, so default(CuboidEdges) matches no named
    /// edge.
    /// </summary>
    public enum CuboidEdges
    {
        VerticalLeftFront = 1,
        FrontTop = 2,
        VerticalRightFront = 3,
        FrontBottom = 4,
        LeftTop = 5,
        RightTop = 6,
        RightBottom = 7,
        LeftBottom = 8,
        VerticalLeftBack = 9,
        BackTop = 10,
        VerticalRightBack = 11,
        BackBottom = 12
    }

    public enum CuboidFaces
    {
        Top = 0,
        Bottom = 1,
        Front = 2,
        Back = 3,
        Left = 4,
        Right = 5
    }

    public enum CuboidSides
    {
        BaseBack = 0,
        BaseFront = 1,
        EdgeFront = 2,
        EdgeBack = 3,
        EdgeLeft = 4,
        EdgeRight = 5
    }

    /// <summary>
    /// Numbered column by column, so value = column * 3 + row, with left, middle and right columns
    /// 0 to 2 and top, middle and bottom rows 0 to 2; for example MiddleBottom = 1 * 3 + 2 = 5.
    /// </summary>
    public enum FaceOrigins
    {
        LeftTop = 0,
        LeftMiddle = 1,
        LeftBottom = 2,
        MiddleTop = 3,
        MiddleMiddle = 4,
        MiddleBottom = 5,
        RightTop = 6,
        RightMiddle = 7,
        RightBottom = 8,
        /// <summary>
        /// 999 lies outside the 0 to 8 grid.
        /// </summary>
        Undefined = 999
    }
}
