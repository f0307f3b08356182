using System.Collections.Generic;
using NetTopologySuite.Geometries;


namespace ElvoRix.MTpro.Locator
{
    /// <summary>
    /// Extracts the segments of the LineStrings (and <see cref="LinearRing"/>s) of a <see cref="Geometry"/>
    /// as two-point LineStrings.
    /// You can then inspect the list of lines using standard list / collection
    /// operations.
    /// </summary>
    public class LineStringExtractor : List<LineString>
    {
        GeometryFactory factory;
        public LineStringExtractor(GeometryFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Recursively flattens g into two-point LineStrings; a null geometry adds nothing.
        /// </summary>
        public void Filter(Geometry g)
        {
            if (g == null) return;
            // Collections are caught here first, so the multi-line and multi-polygon branches
            // below are reached only for types that are not GeometryCollection.
            if (g is GeometryCollection)
            {
                var gc = (GeometryCollection)g;
                for (int i = 0; i < gc.NumGeometries; i++)
                    Filter(gc.GetGeometryN(i));
            }
            else if (g is LineString)
            {
                var line = (LineString)g;
                // Converts a ring into a plain LineString. factory is dereferenced unconditionally
                // just below, so a null factory throws once a line has at least two points.
                if (factory != null && line is LinearRing)
                    line = factory.CreateLineString(line.Coordinates);
                Coordinate[] cor = line.Coordinates;
                for (int i = 0; i < cor.Length - 1; i++)
                {
                    Add(factory.CreateLineString(new Coordinate[] { cor[i], cor[i + 1] }));
                }
            }
            else if (g is MultiLineString)
            {
                var ml = (MultiLineString)g;
                for (int i = 0; i < ml.NumGeometries; i++)
                    Filter(ml.GetGeometryN(i));
            }
            else if (g is Polygon)
            {
                var p = (Polygon)g;
                Filter(p.ExteriorRing);
                for (int i = 0; i < p.NumInteriorRings; i++)
                    Filter(p.GetInteriorRingN(i));
            }
            else if (g is MultiPolygon)
            {
                var mp = (MultiPolygon)g;
                for (int i = 0; i < mp.NumGeometries; i++)
                    Filter(mp.GetGeometryN(i));
            }
        }
    }
}
