namespace AlsaZo
{
    /// <summary>
    /// Curve kinds sit at 1 and 2, surface kinds at 20 and up.
    /// </summary>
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
    }
}
