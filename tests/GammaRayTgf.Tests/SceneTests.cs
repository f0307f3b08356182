/*
 * Checks the TGF scene library, which keeps one scene in static state. A scene is geometry
 * definitions, materials, cameras and lights, and it is written out as a TGF file or as a PAR file
 * without geometry. NewScene resets all four parts. Materials, cameras and lights are set up by
 * initializing their Properties, setting fields and then calling Add. Geometry is built between
 * DefinitionStart and DefinitionEnd, with facets between FacetStart and FacetEnd. Checks read the
 * extent through GetExtent and parse the written lines.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GammaRayTgf;
using Xunit;

namespace GammaRayTgf.Tests
{
    /// <summary>
    /// The library keeps one scene in static state, so all its tests live in this one class and
    /// run one after another.
    /// </summary>
    public class SceneTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary file name, and Dispose deletes it.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "tgf-test-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// The extent struct is read as six consecutive doubles in the order min x, max x, min y,
        /// max y, min z, max z. The scaled points (2, 4, 6) and (−2, −4, −6) give −2, 2, −4, 4, −6,
        /// 6.
        /// </summary>
        private static unsafe double[] Extent()
        {
            TGF_EXTENT extent;
            Geometry.GetExtent(&extent);
            double* e = (double*)&extent;
            return new[] { e[0], e[1], e[2], e[3], e[4], e[5] };
        }

        private static double[] Numbers(string line)
        {
            // Drops the leading tag and parses the rest with the invariant culture, to match the
            // dot decimals in the file.
            return line.Split(' ').Skip(1).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        private static void NewScene()
        {
            Geometry.Initialize();
            Material.Initialize();
            Cameras.Initialize();
            Light.Initialize();
        }

        private static void AddMaterial(string name, int index)
        {
            // Initialize first, so no field is carried over from the previous material.
            Material.Properties.Initialize();
            Material.Properties.Name(name);
            Material.Properties.SurfaceColor(new Definitions.TGF_COLOR { red = 1, green = 0.5, blue = 0 });
            Material.Properties.Index(index);
            Material.Add();
        }

        [Fact]
        public void SceneBuiltThroughTheWrapperGivesExtentNormalsAndFile()
        {
            NewScene();
            AddMaterial("Mat_FF8000", 10);
            Geometry.DefinitionStart();
            Geometry.FacetStart();
            Geometry.VertexAdd(1, 0, 0, 0, 0); Geometry.MoveDrawAddDraw();
            // The last two arguments are texture u and v, so this vertex's texture reads 1 0 in
            // the file.
            Geometry.VertexAdd(0, 1, 0, 1, 0); Geometry.MoveDrawAddMove();
            Geometry.VertexAdd(0, 0, 1, 0, 1); Geometry.MoveDrawAddDraw();
            // The facet takes material index 10, so it is written as "f 10 0 1 2".
            Geometry.FacetSetIndex(Material.GetIndex("Mat_FF8000"));
            Geometry.FacetEnd();
            Geometry.DefinitionEnd();
            // All three points lie on the plane x + y + z = 1, so every point normal is (1, 1,
            // 1)/√3, which is k in each component.
            Geometry.CalculatePointNormals(Geometry.GetCurrentDefinitionIndex());
            Cameras.Properties.Initialize();
            Cameras.Properties.Name("Kamera1");
            Cameras.Properties.Position(new Definitions.TGF_VECTOR { x = 2, y = -2, z = 1.7 });
            Cameras.Properties.FocalLength(50);
            Cameras.Add();
            Light.Properties.Initialize();
            Light.Properties.Name("Umgebungslicht");
            Light.Properties.TypeAmbient();
            Light.Properties.ShadowOff();
            Light.Add();
            FileOperations.SetVertexTypeVertexWithNormalAndTexture();
            FileOperations.SetOriginTag("test");
            FileOperations.WriteTgfFile(file);

            Assert.Equal(new double[] { 0, 1, 0, 1, 0, 1 }, Extent());
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("TGF 1", lines[0]);
            Assert.Contains("origin \"test\"", lines);
            Assert.StartsWith("material 10 \"Mat_FF8000\" catalog 0 surface 1 0.5 0 ", lines.Single(l => l.StartsWith("material")));
            Assert.StartsWith("camera \"Kamera1\" perspective position 2 -2 1.7 ", lines.Single(l => l.StartsWith("camera")));
            Assert.StartsWith("light \"Umgebungslicht\" ambient ", lines.Single(l => l.StartsWith("light")));
            Assert.EndsWith("shadow 0 fromcamera 0", lines.Single(l => l.StartsWith("light")));
            double[][] vertices = lines.Where(l => l.StartsWith("v ")).Select(Numbers).ToArray();
            double k = 1 / Math.Sqrt(3);
            Assert.Equal(3, vertices.Length);
            foreach (double[] v in vertices)
                for (int i = 3; i < 6; i++)
                    Assert.Equal(k, v[i], 9);
            Assert.Equal(new double[] { 1, 0 }, vertices[1].Skip(6));
            // Draw, move, draw are written as "movedraw dmd".
            Assert.Contains("movedraw dmd", lines);
            Assert.Contains("f 10 0 1 2", lines);
        }

        [Fact]
        public void InitializeStartsAnEmptyScene()
        {
            NewScene();
            AddMaterial("Oak", 10);
            Geometry.DefinitionStart();
            Geometry.VertexAdd(5, 6, 7);
            Geometry.DefinitionEnd();

            NewScene();
            FileOperations.WriteTgfFile(file);

            // After a second NewScene the extent is all zero, and the file has no material or
            // definition lines.
            Assert.Equal(new double[6], Extent());
            Assert.False(Material.AlreadyExists("Oak"));
            Assert.DoesNotContain(File.ReadAllLines(file), l => l.StartsWith("material") || l.StartsWith("definition"));
        }

        /// <summary>
        /// Type 0 writes xyz only, 1 adds the normal, 2 adds the normal and texture, and 3 writes
        /// xyz with texture 7 8 but skips the normal 4 5 6.
        /// </summary>
        [Theory]
        [InlineData(0, "v 1 2 3")]
        [InlineData(1, "v 1 2 3 4 5 6")]
        [InlineData(2, "v 1 2 3 4 5 6 7 8")]
        [InlineData(3, "v 1 2 3 7 8")]
        public void VertexTypeChoosesTheWrittenFields(int type, string written)
        {
            NewScene();
            Geometry.DefinitionStart();
            Geometry.VertexAdd(1, 2, 3, 4, 5, 6, 7, 8);
            Geometry.DefinitionEnd();
            new Action[]
            {
                FileOperations.SetVertexTypeVertexOnly, FileOperations.SetVertexTypeVertexWithNormal,
                FileOperations.SetVertexTypeVertexWithNormalAndTexture, FileOperations.SetVertexTypeVertexWithoutNormalWithTexture,
            }[type]();
            FileOperations.WriteTgfFile(file);

            Assert.Equal(type, FileOperations.GetVertexType());
            Assert.Equal(written, File.ReadAllLines(file).Single(l => l.StartsWith("v ")));
        }

        [Fact]
        public void VerticesScaleScalesEveryDefinition()
        {
            NewScene();
            Geometry.DefinitionStart();
            Geometry.VertexAdd(1, 2, 3);
            Geometry.DefinitionEnd();
            Geometry.DefinitionStart();
            Geometry.VertexAdd(-1, -2, -3);
            Geometry.DefinitionEnd();

            Geometry.VerticesScale(2);

            // Two definitions give 1 as the current index, so indices start at 0.
            Assert.Equal(1, Geometry.GetCurrentDefinitionIndex());
            Assert.Equal(new double[] { -2, 2, -4, 4, -6, 6 }, Extent());
        }

        [Fact]
        public void MaterialsAreFoundByNameAndStartFromTheirDefaults()
        {
            NewScene();
            Assert.False(Material.AlreadyExists("Bukev"));
            // An unknown name is not found, and GetIndex returns −1 for it.
            Assert.Equal(-1, Material.GetIndex("Bukev"));
            AddMaterial("Bukev", 15);
            // A catalog material takes its name as its texture file name; a plain Initialize
            // leaves the texture name empty.
            Material.Properties.InitializeCatalogMaterial();
            Material.Properties.Name("Kiefer natur ä");
            Assert.Equal("Kiefer natur ä", Material.Properties.GetName());
            Assert.Equal("Kiefer natur ä", Material.Properties.GetTextureFilename());
            Material.Add();
            Material.Properties.Initialize();
            Material.Properties.Name("Grey");
            Assert.Equal("", Material.Properties.GetTextureFilename());
            Material.Add();
            FileOperations.WriteTgfFile(file);

            Assert.True(Material.AlreadyExists("Bukev"));
            Assert.Equal(15, Material.GetIndex("Bukev"));
            string[] lines = File.ReadAllLines(file);
            // Without an Index call a material is written with index 0 and the default surface 0.8
            // 0.8 0.8.
            Assert.Contains(lines, l => l.StartsWith("material 0 \"Kiefer natur ä\" catalog 1 surface 0.8 0.8 0.8 ") && l.EndsWith("texture \"Kiefer natur ä\""));
            Assert.Contains(lines, l => l.StartsWith("material 0 \"Grey\" catalog 0 surface 0.8 0.8 0.8 emission 0 0 0 "));
        }

        [Fact]
        public void ParFileHoldsTheSettingsWithoutGeometry()
        {
            NewScene();
            AddMaterial("Oak", 10);
            Cameras.Properties.Initialize();
            Cameras.Properties.Name("Kamera1");
            Cameras.Add();
            Geometry.DefinitionStart();
            Geometry.VertexAdd(1, 2, 3);
            Geometry.DefinitionEnd();

            // The PAR file keeps materials and cameras but leaves out definitions and vertices.
            FileOperations.WriteParFile(file);

            string[] lines = File.ReadAllLines(file);
            Assert.Equal("PAR 1", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("material 10 \"Oak\""));
            Assert.Contains(lines, l => l.StartsWith("camera \"Kamera1\""));
            Assert.DoesNotContain(lines, l => l.StartsWith("definition") || l.StartsWith("v "));
        }
    }
}
