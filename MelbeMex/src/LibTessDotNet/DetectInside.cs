namespace LibTessDotNet {
	/// <summary>
	/// Called to build a new vertex when edges intersect; the returned object becomes that vertex's
	/// data, with weights giving each source vertex's share.
	/// </summary>
	public delegate object CombineCallback( Vec3 position, object[] data, float[] weights );
}

namespace LibTessDotNet
{
    /// <summary>
    /// Selects what the tessellator outputs; only ConnectedPolygons depends on the polySize
    /// argument.
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// A polygon with more than 3 vertices can be either convex or non convex and given 
        /// polygon vertices can be specified in CW or CCW order.
        /// </summary>
        Polygons = 0,

        /// <summary>
        /// Connected polygons are the interior parts of the tessellated polygon.
        /// This element type needs polySize parameter when calling Tesselate method.
        /// </summary>
        ConnectedPolygons = 1,

        /// <summary>
        /// Boundary contours define the boundary of the tesselated polygon and can be used to determine if given vertex is interior or exterior of the polygon.
        /// Given connectivity info is undefined and applications should not rely on any of it.
        /// </summary>
        BoundaryContours = 2
    }

    /// <summary>
    /// Decides which regions count as inside, from the winding number of each region.
    /// </summary>
    public enum WindingRule
    {
        EvenOdd,

        NonZero,

        Positive,

        Negative,

        AbsGeqTwo
    }

    /// <summary>
    /// Lets callers reuse objects instead of allocating; each object from Get should go back
    /// through Return.
    /// </summary>
    public interface ITypePool
    {
        object Get();
        void Return( object obj );
    }

    /// <summary>
    /// Original keeps the input vertex order; the other values force a single direction.
    /// </summary>
    public enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise,
    }
}
