/*
 * Ushort type tags: TT_Invalid is 0, the others take 1 to 2 and 20 to 25, and 3 to 19 are unused.
 */
namespace AlsaZo
{
    public enum TraverseTypes : ushort
    {
        TT_Invalid = 0,
        TT_Line3D = 1,
        TT_Ellipse = 2,
        TT_Plane = 20,
        TT_Cone = 21,
        TT_Sphere = 22,
        TT_Torus = 23,
        TT_Spline = 24,
        TT_Other = 25,

        // Other names the callers use
        ENT_TRAV_TYPE_LINE = TT_Line3D,
        ENT_TRAV_TYPE_ARC = TT_Ellipse,
        ENT_TRAV_TYPE_CONE = TT_Cone,
        /// <summary>
        /// All eight of these names are TT_Plane (20), so a switch statement can use only one of
        /// them as a case label.
        /// </summary>
        ENT_TRAV_TYPE_PLANE = TT_Plane, Plane = TT_Plane, TP_PLANE = TT_Plane, OBJ_SURFACE = TT_Plane, Face = TT_Plane, SubFace = TT_Plane, surfColour = TT_Plane, linesurfColour = TT_Plane,
        SubLoop = TT_Other,
    }
}
