/*
 * Keeps an in-memory scene that is built by successive calls and writes it out as line-based text.
 * Geometry definitions, cameras, OpenGL cameras, lights and materials each live in a list. For
 * each kind, a current record collects property calls until its Add call appends it and puts a
 * fresh record in its place. Geometry calls need an order: DefinitionStart, then for each facet
 * FacetStart, the vertex and move/draw calls, FacetSetIndex and FacetEnd, and finally
 * DefinitionEnd. All state is static and shared, and the Initialize calls reset it; Write turns
 * the lists into either a tgf file with geometry or a par file without it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using static GammaRayTgf.Definitions;

namespace GammaRayTgf
{
    /// <summary>
    /// The module's own state behind the wrapper classes: geometry definitions, cameras, lights and
    /// materials, each kind with a "current" record that its Add call stores, and the two writers.
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>
        /// First is the index of the facet's first vertex in its definition's Vertices list, and
        /// Count is how many vertices follow from there; Material is the value given to
        /// FacetSetIndex.
        /// </summary>
        private class Facet { public int First, Count, Material; }
        private class Definition
        {
            public List<TGF_VERTEX> Vertices = new List<TGF_VERTEX>();
            public List<bool> Draws = new List<bool>();
            public List<Facet> Facets = new List<Facet>();
        }
        private class Camera { public string Name = ""; public bool Parallel; public double Focal = 50, Angle = 45; public TGF_VECTOR Position, Viewpoint, Up = new TGF_VECTOR { z = 1 }; }
        private class Lamp
        {
            public string Name = "", Type = "point"; public bool Shadow = true, FromCamera;
            public TGF_COLOR Color = new TGF_COLOR { red = 1, green = 1, blue = 1 };
            public TGF_VECTOR Position, Direction; public double Cone, Attenuation, Spot;
        }
        private class Mat
        {
            public string Name = ""; public bool Catalog; public int Index;
            public TGF_COLOR Emission, Surface, Specular, Reflection, Transparency;
            public double SpecularIntensity, ReflectionIntensity, TransparencyIntensity, USize = 1, VSize = 1, UOffset, VOffset;
        }

        private static List<Definition> definitions = new List<Definition>();
        /// <summary>
        /// Null outside DefinitionStart..DefinitionEnd, so vertex, move/draw and FacetStart calls
        /// made then throw a NullReferenceException.
        /// </summary>
        private static Definition definition;
        private static Facet facet;
        private static double unitFactor = 1;
        private static int vertexType;
        private static string originTag = "";
        private static List<Camera> cameras = new List<Camera>(), glCameras = new List<Camera>();
        private static Camera camera = new Camera(), glCamera = new Camera();
        private static List<Lamp> lights = new List<Lamp>();
        private static Lamp light = new Lamp();
        private static List<Mat> materials = new List<Mat>();
        private static Mat material = NewMaterial(false);
        private static Stopwatch timer = new Stopwatch();
        private static IntPtr nameText, textureText;

        // Geometry: a definition holds vertices, move/draw marks and facets; a facet is the run of
        // vertices added between FacetStart and FacetEnd, with a material index.
        internal static void GeometryInitialize() { definitions.Clear(); definition = null; facet = null; }
        /// <summary>
        /// The shorter overloads fill the missing normal and texture values with zeros.
        /// </summary>
        internal static void GeometryVertexAdd(double x, double y, double z) { GeometryVertexAdd(x, y, z, 0, 0, 0, 0, 0); }
        internal static void GeometryVertexAdd(double x, double y, double z, double u, double v) { GeometryVertexAdd(x, y, z, 0, 0, 0, u, v); }
        internal static void GeometryVertexAdd(double x, double y, double z, double nx, double ny, double nz) { GeometryVertexAdd(x, y, z, nx, ny, nz, 0, 0); }
        internal static void GeometryVertexAdd(double x, double y, double z, double nx, double ny, double nz, double u, double v)
        {
            definition.Vertices.Add(new TGF_VERTEX { x = x, y = y, z = z, nx = nx, ny = ny, nz = nz, u = u, v = v });
        }
        internal static void GeometryMoveDrawAddMove() { definition.Draws.Add(false); }
        internal static void GeometryMoveDrawAddDraw() { definition.Draws.Add(true); }
        /// <summary>
        /// Records where the facet begins, so vertices added before this call are not part of it.
        /// </summary>
        internal static void GeometryFacetStart() { facet = new Facet { First = definition.Vertices.Count }; }
        internal static void GeometryFacetSetIndex(int index) { facet.Material = index; }
        /// <summary>
        /// Count is the number of vertices added since FacetStart: with 8 vertices already present
        /// and 4 added after it, First is 8 and Count is 4. Without a preceding FacetStart, facet
        /// is null and this throws.
        /// </summary>
        internal static void GeometryFacetEnd() { facet.Count = definition.Vertices.Count - facet.First; definition.Facets.Add(facet); facet = null; }
        /// <summary>
        /// The definition joins the list as soon as it starts, so its index stays valid after
        /// DefinitionEnd clears the current one.
        /// </summary>
        internal static void GeometryDefinitionStart() { definition = new Definition(); definitions.Add(definition); }
        internal static void GeometryDefinitionEnd() { definition = null; }
        /// <summary>
        /// Gives the index of the most recently started definition, or -1 when there is none.
        /// </summary>
        internal static int GeometryGetCurrentDefinitionIndex() { return definitions.Count - 1; }

        /// <summary>Writes min x, max x, min y, max y, min z, max z of all vertices (zeros when there are none).</summary>
        internal static void GeometryGetExtent(TGF_EXTENT* extent)
        {
            // Treats the extent as six doubles laid out in order.
            double* e = (double*)extent;
            var all = definitions.SelectMany(d => d.Vertices).ToList();
            // Zeroed first, so an empty scene reports 0..0 on every axis.
            for (int i = 0; i < 6; i++) e[i] = 0;
            if (all.Count == 0) return;
            e[0] = all.Min(p => p.x); e[1] = all.Max(p => p.x);
            e[2] = all.Min(p => p.y); e[3] = all.Max(p => p.y);
            e[4] = all.Min(p => p.z); e[5] = all.Max(p => p.z);
        }

        /// <summary>Gives every vertex of a facet the facet's unit normal (Newell's method over its polygon).</summary>
        internal static void GeometryCalculatePointNormals(int definitionIndex)
        {
            var vs = definitions[definitionIndex].Vertices;
            foreach (Facet f in definitions[definitionIndex].Facets)
            {
                double nx = 0, ny = 0, nz = 0;
                for (int i = 0; i < f.Count; i++)
                {
                    // The modulo pairs the last vertex with the first, closing the polygon.
                    TGF_VERTEX a = vs[f.First + i], b = vs[f.First + (i + 1) % f.Count];
                    // Newell's sums. For the square (0,0,0), (1,0,0), (1,1,0), (0,1,0), only the
                    // third edge adds to nz: (1-0)*(1+1) = 2, and nx and ny stay 0. Dividing by
                    // the length 2 gives (0, 0, 1), so counter-clockwise order seen from +z yields
                    // +z.
                    nx += (a.y - b.y) * (a.z + b.z); ny += (a.z - b.z) * (a.x + b.x); nz += (a.x - b.x) * (a.y + b.y);
                }
                double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
                // A facet with no vertices, or with collinear or coincident points, has zero
                // length; its vertices keep their old normals rather than having their normals
                // divided by zero.
                if (len == 0) continue;
                for (int i = f.First; i < f.First + f.Count; i++)
                {
                    // Each vertex is read out, changed and written back into the list at the same
                    // index.
                    TGF_VERTEX p = vs[i];
                    p.nx = nx / len; p.ny = ny / len; p.nz = nz / len;
                    vs[i] = p;
                }
            }
        }

        /// <summary>
        /// The factor is only stored and written to the file header; it does not scale any vertex.
        /// </summary>
        internal static void GeometrySetUnitFactor(double factor) { unitFactor = factor; }
        internal static double GeometryGetUnitFactor() { return unitFactor; }
        /// <summary>
        /// Multiplies positions only, leaving normals and u, v untouched; with a factor of 1000, a
        /// corner at 1 moves to 1000. It does not change unitFactor.
        /// </summary>
        internal static void GeometryVerticesScale(double factor)
        {
            foreach (Definition d in definitions)
                for (int i = 0; i < d.Vertices.Count; i++)
                {
                    TGF_VERTEX p = d.Vertices[i];
                    p.x *= factor; p.y *= factor; p.z *= factor;
                    d.Vertices[i] = p;
                }
        }

        // Cameras and OpenGL cameras
        internal static void CamerasInitialize() { cameras.Clear(); camera = new Camera(); }
        /// <summary>
        /// Stores the current object itself and replaces it with a new one, so later property calls
        /// cannot alter a camera that has already been added.
        /// </summary>
        internal static void CameraAdd() { cameras.Add(camera); camera = new Camera(); }
        internal static void CameraPropertiesInitialize() { camera = new Camera(); }
        internal static void CameraPropertiesName(string name) { camera.Name = name; }
        internal static void CameraPropertiesPosition(double x, double y, double z) { camera.Position = Vec(x, y, z); }
        internal static void CameraPropertiesViewpoint(double x, double y, double z) { camera.Viewpoint = Vec(x, y, z); }
        internal static void CameraPropertiesFocalLength(double focalLength) { camera.Focal = focalLength; }
        internal static void CameraPropertiesUpVector(double x, double y, double z) { camera.Up = Vec(x, y, z); }
        internal static void CameraPropertiesTypeParallel() { camera.Parallel = true; }
        internal static void CameraPropertiesTypePerspective() { camera.Parallel = false; }
        /// <summary>
        /// OpenGL cameras have their own list and current record; the file records only their
        /// position, viewpoint and angle.
        /// </summary>
        internal static void OpenGLCamerasInitialize() { glCameras.Clear(); glCamera = new Camera(); }
        internal static void OpenGLCameraAdd() { glCameras.Add(glCamera); glCamera = new Camera(); }
        internal static void OpenGLCameraPropertiesInitialize() { glCamera = new Camera(); }
        internal static void OpenGLCameraPropertiesPosition(double x, double y, double z) { glCamera.Position = Vec(x, y, z); }
        internal static void OpenGLCameraPropertiesViewpoint(double x, double y, double z) { glCamera.Viewpoint = Vec(x, y, z); }
        internal static void OpenGLCameraPropertiesAngle(double angle) { glCamera.Angle = angle; }

        // Lights
        internal static void LightsInitialize() { lights.Clear(); light = new Lamp(); }
        /// <summary>
        /// Same hand-over as CameraAdd; a new Lamp starts white, of type point, with shadows on.
        /// </summary>
        internal static void LightAdd() { lights.Add(light); light = new Lamp(); }
        internal static void LightPropertiesInitialize() { light = new Lamp(); }
        internal static void LightPropertiesName(string name) { light.Name = name; }
        internal static void LightPropertiesColor(double r, double g, double b) { light.Color = Col(r, g, b); }
        internal static void LightPropertiesPosition(double x, double y, double z) { light.Position = Vec(x, y, z); }
        internal static void LightPropertiesDirection(double x, double y, double z) { light.Direction = Vec(x, y, z); }
        /// <summary>
        /// The type string is written to the file verbatim.
        /// </summary>
        internal static void LightPropertiesTypeAmbient() { light.Type = "ambient"; }
        internal static void LightPropertiesTypePoint() { light.Type = "point"; }
        internal static void LightPropertiesTypeSun() { light.Type = "sun"; }
        internal static void LightPropertiesTypeSpot() { light.Type = "spot"; }
        internal static void LightPropertiesCone(double cone) { light.Cone = cone; }
        internal static void LightPropertiesAttenuation(double attenuation) { light.Attenuation = attenuation; }
        internal static void LightPropertiesSpot(double spot) { light.Spot = spot; }
        internal static void LightPropertiesShadowOff() { light.Shadow = false; }
        internal static void LightPropertiesIsLightFromCamera() { light.FromCamera = true; }

        // Materials: Properties.Initialize sets every colour but the emission to 0.8; a catalog
        // material is named from the renderer's catalog and its texture file is found by that name.
        private static Mat NewMaterial(bool catalog)
        {
            TGF_COLOR grey = Col(0.8, 0.8, 0.8);
            // Emission is left at its default, while the other four colours start at 0.8 grey.
            return new Mat { Catalog = catalog, Surface = grey, Specular = grey, Reflection = grey, Transparency = grey };
        }
        internal static void MaterialInitialize() { materials.Clear(); material = NewMaterial(false); }
        /// <summary>
        /// Adding does not check names, so two materials may share one.
        /// </summary>
        internal static void MaterialAdd() { materials.Add(material); material = NewMaterial(false); }
        internal static bool MaterialAlreadyExists(string name) { return materials.Any(m => m.Name == name); }
        /// <summary>
        /// Returns the Index property stored on the material, not its position in the list. Names
        /// are compared exactly, the first match wins, and -1 means no match.
        /// </summary>
        internal static int MaterialGetIndex(string name) { Mat m = materials.FirstOrDefault(x => x.Name == name); return m == null ? -1 : m.Index; }
        internal static void MaterialPropertiesInitialize() { material = NewMaterial(false); }
        internal static void MaterialPropertiesInitializeCatalogMaterial() { material = NewMaterial(true); }
        internal static void MaterialPropertiesName(string name) { material.Name = name; }
        /// <summary>
        /// Reads the current record being edited, not the added materials.
        /// </summary>
        internal static char* MaterialPropertiesGetName() { return Text(ref nameText, material.Name); }
        /// <summary>
        /// Uses its own buffer, separate from the name's, so fetching one does not free the other.
        /// </summary>
        internal static char* MaterialPropertiesGetTextureFilename() { return Text(ref textureText, Texture(material)); }
        internal static void MaterialPropertiesEmissionColor(double r, double g, double b) { material.Emission = Col(r, g, b); }
        internal static void MaterialPropertiesSurfaceColor(double r, double g, double b) { material.Surface = Col(r, g, b); }
        internal static void MaterialPropertiesSpecularColor(double r, double g, double b) { material.Specular = Col(r, g, b); }
        internal static void MaterialPropertiesReflectionColor(double r, double g, double b) { material.Reflection = Col(r, g, b); }
        internal static void MaterialPropertiesTransparencyColor(double r, double g, double b) { material.Transparency = Col(r, g, b); }
        internal static void MaterialPropertiesSpecularIntensity(double i) { material.SpecularIntensity = i; }
        internal static void MaterialPropertiesReflectionIntensity(double i) { material.ReflectionIntensity = i; }
        internal static void MaterialPropertiesTransparencyIntensity(double i) { material.TransparencyIntensity = i; }
        internal static void MaterialPropertiesIndex(int index) { material.Index = index; }
        internal static void MaterialPropertiesUSize(double size) { material.USize = size; }
        internal static void MaterialPropertiesVSize(double size) { material.VSize = size; }
        internal static void MaterialPropertiesUOffset(double offset) { material.UOffset = offset; }
        internal static void MaterialPropertiesVOffset(double offset) { material.VOffset = offset; }

        // File operations: vertex type 0 = position, 1 = + normal, 2 = + normal and texture, 3 = + texture
        internal static void FileOperationsSetVertexTypeVertexOnly() { vertexType = 0; }
        internal static void FileOperationsSetVertexTypeVertexWithNormal() { vertexType = 1; }
        internal static void FileOperationsSetVertexTypeVertexWithNormalAndTexture() { vertexType = 2; }
        internal static void FileOperationsSetVertexTypeVertexWithoutNormalWithTexture() { vertexType = 3; }
        internal static int FileOperationsGetVertexType() { return vertexType; }
        internal static void FileOperationsSetOriginTag(string tag) { originTag = tag; }
        /// <summary>
        /// Both writers share Write; the flag selects whether geometry follows the settings.
        /// </summary>
        internal static void FileOperationsWriteTgfFile(string path) { Write(path, true); }
        internal static void FileOperationsWriteParFile(string path) { Write(path, false); }

        // Utilities: the timer measures seconds.
        internal static void UtilitiesProcessMessages() { System.Windows.Forms.Application.DoEvents(); }
        /// <summary>
        /// Restart resets the elapsed time, so UtilitiesTimerEnd measures from the most recent
        /// start.
        /// </summary>
        internal static void UtilitiesTimerStart() { timer.Restart(); }
        internal static double UtilitiesTimerEnd() { timer.Stop(); return timer.Elapsed.TotalSeconds; }

        private static TGF_VECTOR Vec(double x, double y, double z) { return new TGF_VECTOR { x = x, y = y, z = z }; }
        private static TGF_COLOR Col(double r, double g, double b) { return new TGF_COLOR { red = r, green = g, blue = b }; }
        /// <summary>
        /// Only catalog materials have a texture name, and it equals the material's name.
        /// </summary>
        private static string Texture(Mat m) { return m.Catalog ? m.Name : ""; }

        /// <summary>Keeps one unmanaged copy of the text per caller, freed when the next one is made.</summary>
        private static char* Text(ref IntPtr buffer, string text)
        {
            // Frees the previous copy, so a pointer returned earlier for this buffer is no longer
            // valid once the next call is made.
            if (buffer != IntPtr.Zero) Marshal.FreeHGlobal(buffer);
            // UTF-16 with a terminating zero, matching the char* return.
            buffer = Marshal.StringToHGlobalUni(text);
            return (char*)buffer;
        }

        /// <summary>
        /// The scene as plain text, one record a line: the tgf file holds everything, the par file
        /// only the settings (cameras, lights, materials) without the geometry.
        /// </summary>
        private static void Write(string path, bool geometry)
        {
            // The round-trip format with the invariant culture always writes '.' as the decimal
            // point and gives back the same double when it is parsed.
            Func<double, string> n = d => d.ToString("R", CultureInfo.InvariantCulture);
            Func<TGF_VECTOR, string> v = p => n(p.x) + " " + n(p.y) + " " + n(p.z);
            Func<TGF_COLOR, string> c = p => n(p.red) + " " + n(p.green) + " " + n(p.blue);
            // StreamWriter creates or overwrites the file, and disposing it at the end of the
            // using block flushes its content, including on the early return.
            using (var w = new StreamWriter(path))
            {
                // Settings are written in a fixed order: header, origin, unit factor, then
                // materials, cameras, OpenGL cameras and lights.
                w.WriteLine(geometry ? "TGF 1" : "PAR 1");
                w.WriteLine("origin \"" + originTag + "\"");
                w.WriteLine("unitfactor " + n(unitFactor));
                foreach (Mat m in materials)
                    w.WriteLine("material " + m.Index + " \"" + m.Name + "\" catalog " + (m.Catalog ? 1 : 0) + " surface " + c(m.Surface)
                        + " emission " + c(m.Emission) + " specular " + c(m.Specular) + " " + n(m.SpecularIntensity)
                        + " reflection " + c(m.Reflection) + " " + n(m.ReflectionIntensity) + " transparency " + c(m.Transparency)
                        + " " + n(m.TransparencyIntensity) + " uv " + n(m.USize) + " " + n(m.VSize) + " " + n(m.UOffset) + " " + n(m.VOffset)
                        + " texture \"" + Texture(m) + "\"");
                foreach (Camera k in cameras)
                    w.WriteLine("camera \"" + k.Name + "\" " + (k.Parallel ? "parallel" : "perspective") + " position " + v(k.Position)
                        + " viewpoint " + v(k.Viewpoint) + " up " + v(k.Up) + " focal " + n(k.Focal));
                foreach (Camera k in glCameras)
                    w.WriteLine("glcamera position " + v(k.Position) + " viewpoint " + v(k.Viewpoint) + " angle " + n(k.Angle));
                foreach (Lamp l in lights)
                    w.WriteLine("light \"" + l.Name + "\" " + l.Type + " color " + c(l.Color) + " position " + v(l.Position)
                        + " direction " + v(l.Direction) + " cone " + n(l.Cone) + " attenuation " + n(l.Attenuation) + " spot " + n(l.Spot)
                        + " shadow " + (l.Shadow ? 1 : 0) + " fromcamera " + (l.FromCamera ? 1 : 0));
                // A par file ends here, after the lights.
                if (!geometry) return;
                w.WriteLine("vertextype " + vertexType);
                for (int i = 0; i < definitions.Count; i++)
                {
                    Definition d = definitions[i];
                    w.WriteLine("definition " + i + " vertices " + d.Vertices.Count + " facets " + d.Facets.Count);
                    foreach (TGF_VERTEX p in d.Vertices)
                        w.WriteLine("v " + n(p.x) + " " + n(p.y) + " " + n(p.z)
                            + (vertexType == 1 || vertexType == 2 ? " " + n(p.nx) + " " + n(p.ny) + " " + n(p.nz) : "")
                            + (vertexType >= 2 ? " " + n(p.u) + " " + n(p.v) : ""));
                    // One character per mark, d for draw and m for move; the example cube gives a
                    // run of 24 d's.
                    w.WriteLine("movedraw " + new string(d.Draws.Select(b => b ? 'd' : 'm').ToArray()));
                    foreach (Facet f in d.Facets)
                        w.WriteLine("f " + f.Material + " " + string.Join(" ", Enumerable.Range(f.First, f.Count)));
                    w.WriteLine("end");
                }
            }
        }
    }
}
