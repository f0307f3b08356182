using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AlsaZo;
using ElvoRix.Locator;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate.Polygon;

namespace MTpro.PovRay
{
    /// <summary>
    /// One body read from its ADF data and turned into an <see cref="Object3D"/>: every face of
    /// the body becomes a planar mesh of triangles indexing the body's vertex list.
    /// </summary>
    class AdfObject
    {
        private CAdf adf;

        public void parse(CAdf adf)
        {
            this.adf = adf;
        }

        /// <summary>
        /// Appends the object to objects. With applyEcs the points are taken to world coordinates;
        /// the object's vertices are then scaled and, with toGL, turned to the scene's Y-up axes,
        /// while its original vertices keep the unscaled drawing coordinates.
        /// </summary>
        public void convertToObject3D(ObjectList objects, double scale, bool applyEcs, bool toGL)
        {
            CPoint3D[] points = adf.pnt_lst.Select(p => applyEcs ? adf.ecs * p : p.Clone()).ToArray();
            List<CVector3D> originalVertices = points.Select(p => p.ToVector3D()).ToList();
            List<CVector3D> vertices = originalVertices.Select(v => toGL ? CAD.toGL(v, scale) : v * scale).ToList();

            Object3D obj = new Object3D();
            obj.setEcs(adf.ecs);
            MeshList meshes = new MeshList();
            foreach (Surface surface in ElvoRix.Locator.Utils.toSurfaces(adf, false))
            {
                CVector3D normal = ElvoRix.Locator.Utils.getNormal(surface, points);
                TriangleList triangles = Triangulate(surface, points, normal, toGL ? normal.ToGL() : normal);
                if (triangles.Count == 0) continue;
                meshes.Add(new PlanarMesh(obj).set(vertices[triangles[0].a], triangles));
            }
            obj.set(originalVertices, vertices, meshes, Color.Empty);
            objects.Add(obj);
        }

        /// <summary>
        /// Triangulates the face with its holes in the plane of its largest normal component; each
        /// triangle is turned to follow the face normal.
        /// </summary>
        private static TriangleList Triangulate(Surface surface, CPoint3D[] points, CVector3D normal, CVector3D meshNormal)
        {
            TriangleList result = new TriangleList();
            int axis = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(normal);
            var index = new Dictionary<Coordinate, int>();
            GeometryFactory factory = new GeometryFactory();
            List<LinearRing> rings = new List<LinearRing>();
            foreach (IndexList ring in surface.getAllRings())
            {
                if (ring.Count < 3) continue;
                List<Coordinate> coords = new List<Coordinate>();
                foreach (int i in ring)
                {
                    Coordinate c = Project(points[i], axis);
                    index[c] = i;
                    coords.Add(c);
                }
                coords.Add(coords[0].Copy());
                rings.Add(factory.CreateLinearRing(coords.ToArray()));
            }
            if (rings.Count == 0) return result;

            Geometry triangles = PolygonTriangulator.Triangulate(factory.CreatePolygon(rings[0], rings.Skip(1).ToArray()));
            for (int g = 0; g < triangles.NumGeometries; g++)
            {
                Coordinate[] tc = triangles.GetGeometryN(g).Coordinates;
                int a, b, c;
                if (tc.Length < 3 || !index.TryGetValue(tc[0], out a) || !index.TryGetValue(tc[1], out b) || !index.TryGetValue(tc[2], out c))
                    continue;
                CVector3D cross = (points[b] - points[a]) * (points[c] - points[a]);
                if (cross.DotProduct(normal) < 0)
                {
                    int t = b; b = c; c = t;
                }
                result.Add(new Triangle(a, b, c, meshNormal.Clone()));
            }
            return result;
        }

        /// <summary>
        /// Drops the given axis: X gives (y, z), Y gives (x, z), Z gives (x, y).
        /// </summary>
        private static Coordinate Project(CPoint3D p, int axis)
        {
            if (axis == 0) return new Coordinate(p.y, p.z);
            if (axis == 1) return new Coordinate(p.x, p.z);
            return new Coordinate(p.x, p.y);
        }
    }
}
