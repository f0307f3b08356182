/*
 * Builds a one-cube scene by calling the library in the order it needs and writes it to the path
 * given as the first argument, or to cube.tgf when none is given. The material is added first so
 * that each facet can look up its index by name. Each face is opened, filled with its four corners
 * and closed inside one definition, and normals are computed only after that definition has ended.
 * The camera and the light follow the same initialize, set properties, add pattern; then the file
 * is written and the extent is printed.
 */
using System;
using GammaRayTgf;

namespace TgfExample
{
    /// <summary>
    /// Writes a small scene as a caller of the library would: a unit cube with one material, a
    /// camera and a light. Usage: TgfExample.exe out.tgf
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The eight corners of the unit cube; Faces refers to them by position, so index 6 is (1,
        /// 1, 1) and index 3 is (0, 1, 0).
        /// </summary>
        private static readonly double[][] Corners =
        {
            new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 1, 1, 0 }, new double[] { 0, 1, 0 },
            new double[] { 0, 0, 1 }, new double[] { 1, 0, 1 }, new double[] { 1, 1, 1 }, new double[] { 0, 1, 1 },
        };

        // Each face lists its corners counter-clockwise seen from outside.
        private static readonly int[][] Faces =
        {
            new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 },
            new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 },
        };

        private static unsafe int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "cube.tgf";

            Material.Initialize();
            Material.Properties.Initialize();
            Material.Properties.Name("Oak");
            Material.Properties.SurfaceColor(0.6, 0.4, 0.2);
            Material.Properties.Index(10);
            Material.Add();

            Geometry.Initialize();
            Geometry.DefinitionStart();
            foreach (int[] face in Faces)
            {
                Geometry.FacetStart();
                foreach (int corner in face)
                {
                    // Each face adds its own copies of its four corners, so the definition ends up
                    // with 24 vertices rather than 8, and every face's vertices can carry that
                    // face's own normal.
                    Geometry.VertexAdd(Corners[corner][0], Corners[corner][1], Corners[corner][2]);
                    Geometry.MoveDrawAddDraw();
                }
                // The name lookup only succeeds because Oak was added before the geometry was
                // started.
                Geometry.FacetSetIndex(Material.GetIndex("Oak"));
                Geometry.FacetEnd();
            }
            Geometry.DefinitionEnd();
            Geometry.CalculatePointNormals(Geometry.GetCurrentDefinitionIndex());

            Cameras.Initialize();
            Cameras.Properties.Initialize();
            Cameras.Properties.Name("Front");
            Cameras.Properties.Position(3, -4, 2);
            Cameras.Properties.Viewpoint(0.5, 0.5, 0.5);
            Cameras.Properties.TypePerspective();
            Cameras.Add();

            Light.Initialize();
            Light.Properties.Initialize();
            Light.Properties.Name("Sun");
            Light.Properties.TypeSun();
            Light.Properties.Direction(-1, 1, -2);
            Light.Add();

            FileOperations.SetVertexTypeVertexWithNormal();
            FileOperations.SetOriginTag("TgfExample");
            FileOperations.WriteTgfFile(path);

            TGF_EXTENT extent;
            Geometry.GetExtent(&extent);
            // The extent is read as six consecutive doubles: the minimum and maximum of x, then of
            // y, then of z.
            double* e = (double*)&extent;
            Console.WriteLine("wrote {0}: extent x {1}..{2}, y {3}..{4}, z {5}..{6}", path, e[0], e[1], e[2], e[3], e[4], e[5]);
            return 0;
        }
    }
}
