/*
 * Writes geometry as OFF text files under the ROOT directory: a header line, a line with vertex
 * and face counts, one coordinate line per vertex, then one line per triangle. DumpObjToOff and
 * VisitTriangles share one conversion: the object becomes ADF data, which is parsed into an
 * ObjectList of Object3D items. Each item's meshes hold triangles that index into that item's
 * vertex list. All numbers are formatted through fmt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AlsaZo;
using MTpro.PovRay;

namespace MelbeMex.MTpro.PovRay
{

    // dumps objects as OFF files into the ROOT directory
    internal class ObjDumper
    {
        public static string ROOT = @"D:\tmp\off\";

        /// <summary>
        /// Writes a square of the given side, centred on the plane origin and spanned by its X and
        /// Y vectors. side is halved so the corners lie at plus or minus half along each axis; a
        /// side of 2 puts them at ±1.
        /// </summary>
        public static void DumpPlaneToOff(CMat44 plane, double side, string baseName)
        {
            CPoint3D origin = plane.Origin;
            side *= 0.5;

            CPoint3D p1 = origin + plane.VectorX * -side + plane.VectorY * -side;
            CPoint3D p2 = origin + plane.VectorX * +side + plane.VectorY * -side;
            CPoint3D p3 = origin + plane.VectorX * +side + plane.VectorY * +side;
            CPoint3D p4 = origin + plane.VectorX * -side + plane.VectorY * +side;

            string path = ROOT + baseName + ".off";
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("OFF");
                // Four vertices and two triangular faces.
                sw.WriteLine("4 2");
                sw.WriteLine(fmt(p1.x) + " " + fmt(p1.y) + " " + fmt(p1.z));
                sw.WriteLine(fmt(p2.x) + " " + fmt(p2.y) + " " + fmt(p2.z));
                sw.WriteLine(fmt(p3.x) + " " + fmt(p3.y) + " " + fmt(p3.z));
                sw.WriteLine(fmt(p4.x) + " " + fmt(p4.y) + " " + fmt(p4.z));
                // The square is split into two triangles along the diagonal p1-p3; each face line
                // starts with its vertex count, 3.
                sw.WriteLine("3 0 1 2 -1");
                sw.WriteLine("3 2 3 0 -1");
            }
        }

        /// <summary>
        /// Scales first and applies the optional GL conversion afterwards, so scale acts on the
        /// source coordinates.
        /// </summary>
        private static CPoint3D Transform(CPoint3D src, double scale, bool toGL)
        {
            var p = src.ToVector3D();
            p *= scale;
            var r = toGL ? p.ToGL() : p;
            return r.ToPoint3D();
        }

        /// <summary>
        /// Vertices are not shared. Triangle i owns vertices 3i to 3i+2, so two triangles give 6
        /// vertices with faces "3 0 1 2" and "3 3 4 5" (each starting with its vertex count).
        /// </summary>
        public static void DumpTrianglesToOff(List<CPoint3D[]> triangles, string baseName, double scale = 1.0, bool toGL = false)
        {
            string path = ROOT + baseName + ".off";

            using (StreamWriter sw = new StreamWriter(path))
            {
                // Each entry of triangles must hold exactly three points: the counts and face
                // indices assume three, while the loop below writes every point of each entry.
                int vertexCount = triangles.Count() * 3;
                int faceCount = triangles.Count();

                sw.WriteLine("OFF");
                sw.WriteLine(vertexCount + " " + faceCount);
                foreach (CPoint3D[] triangle in triangles)
                    foreach (CPoint3D point in triangle)
                    {
                        CPoint3D p = Transform(point, scale, toGL);
                        sw.WriteLine(fmt(p.x) + " " + fmt(p.y) + " " + fmt(p.z));
                    }
                int index = 0;

                foreach (CPoint3D[] triangle in triangles)
                {
                    int a = index++;
                    int b = index++;
                    int c = index++;
                    sw.WriteLine("3 " + a + " " + b + " " + c + " -1");
                }
            }
        }

        public static string fmt(double v)
        {
            return global::MTpro.PovRay.Utils.fmt(v);
        }

        /// <summary>
        /// Writes one file per Object3D, named with the base name plus _0, _1 and so on; counter
        /// increases after each name is built.
        /// </summary>
        public static void DumpObjToOff(CMegaObj3D obj, string baseName, double scale = 1.0, bool toGL = false)
        {

            CAdf adf = obj.ToAdf();
            ObjectList list = new ObjectList();
            AdfObject pro = new AdfObject();
            pro.parse(adf);

            // Scaling and the optional GL conversion happen here, so the vertices written below
            // are already transformed.
            pro.convertToObject3D(list, scale, true, toGL);

            int counter = 0;
            foreach (Object3D o3 in list)
            {
                using (StreamWriter sw = new StreamWriter(ROOT + baseName + "_" + counter++ + ".off"))
                {
                    List<CVector3D> vertices = o3.getVertices(false);
                    // Sums the triangles of all meshes of the object, because the face count must
                    // be known before the header is written.
                    int faceCount = 0;
                    foreach (PlanarMesh mesh in o3.getMeshes())
                    {
                        faceCount += mesh.getTriangles().Count;
                    }

                    sw.WriteLine("OFF");
                    sw.WriteLine(vertices.Count + " " + faceCount);
                    foreach (CVector3D v in vertices)
                    {
                        sw.WriteLine(fmt(v.x) + " " + fmt(v.y) + " " + fmt(v.z));
                    }

                    foreach (PlanarMesh mesh in o3.getMeshes())
                    {
                        foreach (Triangle t in mesh.getTriangles())
                        {
                            // Each face line starts with its vertex count, 3; the triangle indices
                            // refer to positions in the getVertices(false) list written above.
                            sw.WriteLine("3 " + t.a + " " + t.b + " " + t.c + " -1");
                        }
                    }
                }
            }
        }

        public delegate void TriangleVisitor(CPoint3D a, CPoint3D b, CPoint3D c);

        /// <summary>
        /// Runs the same conversion as DumpObjToOff but writes no file. It resolves each triangle's
        /// indices into points and passes them to the visitor, in object, mesh and triangle order.
        /// </summary>
        public static void VisitTriangles(CMegaObj3D obj, TriangleVisitor triangleVisitor, double scale = 1.0, bool toGL = false)
        {

            CAdf adf = obj.ToAdf();
            ObjectList list = new ObjectList();
            AdfObject pro = new AdfObject();
            pro.parse(adf);
            pro.convertToObject3D(list, scale, true, toGL);

            foreach (Object3D o3 in list)
            {
                var vertices = o3.getVertices(false);
                foreach (var mesh in o3.getMeshes())
                {
                    foreach (Triangle t in mesh.getTriangles())
                    {
                        var p1 = vertices[t.a].ToPoint3D();
                        var p2 = vertices[t.b].ToPoint3D();
                        var p3 = vertices[t.c].ToPoint3D();

                        triangleVisitor(p1, p2, p3);
                    }
                }
            }
        }

    }
}
