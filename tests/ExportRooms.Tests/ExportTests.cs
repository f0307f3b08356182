/*
 * Runs the exporters and importers against a scripted host. EXML writes the drawing to
 * F:/poppro.xml and IXML rebuilds entities from it. MR writes a renderer job, PR a POV-Ray scene,
 * ExportToOff an OFF mesh and EXSTL an STL of a picked polygon. Each test resets the host, builds
 * its drawing with Drawing.Cabinet or entity calls, and answers dialogs through Answer, whose
 * returned list records each dialog and message shown, in order. Several tests delete their output
 * first, so that a file left over from an earlier run cannot pass a check.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;
using MTpro;
using MTpro.Tests;
using VelraLin;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>EXML, MR, PR, EXSTL: the drawing written out.</summary>
    [Collection("MTpro")]
    public class ExportTests
    {
        /// <summary>
        /// xUnit hands in the collection's shared MTproStart instance here.
        /// </summary>
        public ExportTests(MTproStart start) { }

        [Fact]
        public void Exml_WritesTheCabinetMacroWithItsBodyAndTree()
        {
            // The fixed path F:\poppro.xml is the relative path "F:/poppro.xml" here.
            Directory.CreateDirectory("F:");
            File.Delete("F:/poppro.xml");
            Host.Reset();
            // Dialogs.Closing returns the dialogs shown, so an empty list means the cabinet was
            // built and saved without any prompt.
            Assert.Empty(Dialogs.Closing(() => { Drawing.Cabinet("P1"); new MegacadXml().Save(); }));

            // Read back as IXML reads it: one MTpro macro holding its tree file and the side's body.
            var xml = (MegacadXml)XmlSettings.ReadFromXmlFile("F:/poppro.xml", typeof(MegacadXml));
            // Exactly one item in the file holds an MTpro macro, and it keeps the position's name
            // and its 600 width.
            MTproMacro mac = Assert.Single(xml.Items).MTproMac;
            Assert.Equal("P1", mac.name);
            Assert.Equal(600, mac.BasicInfo.Width);
            Assert.Equal("Side", Assert.Single(mac.NodeData.Nodes).Name);
            CMegaObj3D side = mac.XmlItems.Select(i => i.Ent).OfType<CMegaObj3D>().Single();
            // The expected x and z are half the side's 720 length and half its 18 thickness; y is
            // minus half its 560 width.
            Assert.Equal(new[] { 360.0, -280, 9 }, new[] { side.ecs.Translation.x, side.ecs.Translation.y, side.ecs.Translation.z });
            Assert.Single(mac.XmlItems.Select(i => i.Ent).OfType<CMegaEmbeddedFile>());
        }

        [Fact]
        public void Ixml_RebuildsTheCabinetMacroFromAnExmlFile()
        {
            Directory.CreateDirectory("F:");
            Host.Reset();
            // This first pass only writes the file; the second Reset empties the drawing, so that
            // only what Read creates is counted below.
            Dialogs.Closing(() => { Drawing.Cabinet("P1"); new MegacadXml().Save(); });
            Host.Reset();

            // Answer.Files answers the file dialog with the saved path, and that selection dialog
            // must be the only one shown.
            Assert.Equal(new[] { "DialogForm: Select MegaCAD XML file" }, Answer.Dialogs(Answer.Files(Path.GetFullPath("F:/poppro.xml")), MegacadXml.Read));
            // The bodies come back through the host's kernel (AdfToBody); the macro and its tree file through the code.
            var ents = Host.Entities;
            Assert.Equal("P1", ents.OfType<CMegaMacro>().Single().name);
            string tree = ents.OfType<CMegaEmbeddedFile>().Single().oname;
            var pos = (PositionNode)XmlSettings.ReadFromXmlFile(tree, typeof(PositionNode));
            Assert.Equal("Side", Assert.Single(pos.Nodes).Name);
            // The rebuilt macro must also be closed by a MAC_END entity.
            Assert.Contains(ents, e => e.type == MegaType.MAC_END);
        }

        [Fact]
        public void Mr_WritesTheSceneOfTheCabinetForTheRenderer()
        {
            Host.Reset();
            Drawing.Cabinet("P1");
            // The trailing slash is needed because Job.tgf is appended straight onto this folder.
            string jobs = Path.GetFullPath("mr-jobs") + "/";
            Directory.CreateDirectory(jobs);
            File.Delete(jobs + "Job.tgf");
            var shown = Render(jobs);
            // The last entry must be the localized Ready message that MR shows once its data is
            // written.
            Assert.Equal("MessageBox: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ready", "Podatki so pripravljeni!"), shown.Last());
            Assert.True(new FileInfo(jobs + "Job.tgf").Length > 0);
        }

        [Fact]
        public void Pr_WritesTheCabinetAsAPovRayScene()
        {
            Host.Reset();
            Drawing.Cabinet("P1");
            // The element table in its fixed folder (here relative): no element types.
            Directory.CreateDirectory("D:/MegaCAD_3D_2023_64/Vellavik/Ini_dat_slo");
            File.WriteAllText("D:/MegaCAD_3D_2023_64/Vellavik/Ini_dat_slo/Element.dat", "");
            string pov = Path.GetFullPath("pr-scene.pov");
            File.Delete(pov);
            // The only dialog shown is the file dialog; it is answered with the .pov path.
            Assert.Equal(new[] { "DialogForm: Open" }, Answer.Dialogs(Answer.Files(pov), () => new MTpro.PovRay.PovRay().Export()));
            // The side's box (720 x 560 x 18) is in the scene as its faces' triangles.
            Assert.Contains("mesh", File.ReadAllText(pov));
            // The scene camera's field of view is π/4, which POV-Ray takes as 45 degrees.
            Assert.Contains("angle 45", File.ReadAllLines(pov));
        }

        [Fact]
        public void Off_StartsEachFaceLineWithItsVertexCount()
        {
            Host.Reset();
            string off = Path.GetFullPath("box.off");
            // The cuboid is written directly, with no drawing and no dialogs.
            MTpro.PovRay.PovRay.ExportToOff(Obj3D.CreateCuboid(100, 200, 300, new CMat44()), off);
            // "OFF", the counts, the vertices, then the faces: each a count of 3 and three indices.
            var lines = File.ReadAllLines(off);
            int vertices = int.Parse(lines[1].Split(' ')[0]);
            var faces = lines.Skip(2 + vertices).Select(l => l.Split(' ')).ToList();
            Assert.Equal(int.Parse(lines[1].Split(' ')[1]), faces.Count);
            Assert.All(faces, f => Assert.Equal("3", f[0]));
        }

        [Fact]
        public void MrAndPr_OnADrawingWithoutBodies_SayThereAreNoObjects()
        {
            Host.Reset();
            string noObjects = "MessageBox: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NoObjects", "Na risbi ni 3D objektov!");

            // MR: after its settings dialog; PR: before its file dialog, which it then no longer opens.
            var mr = Answer.Dialogs(form =>
            {
                // The handler answers only the MegaRAY settings form, and it returns false for any
                // other form.
                if (!(form is global::MTpro.FormMegaRAY)) return false;
                form.DialogResult = DialogResult.OK;
                return true;
            }, () => new global::MTpro.MegaRAY().RenderAllEntities());
            // MR shows its settings first and only then reports that there is nothing to render.
            Assert.StartsWith("FormMegaRAY:", mr[0]);
            Assert.Equal(noObjects, mr[1]);
            string pov = Path.GetFullPath("pr-empty.pov");
            File.Delete(pov);
            Assert.Equal(new[] { noObjects }, Answer.Dialogs(Answer.Files(pov), () => new MTpro.PovRay.PovRay().Export()));
            // PR stops at the message, so no scene file is written.
            Assert.False(File.Exists(pov));
        }

        [Fact]
        public void Exstl_WritesTheSelectedPolygonAsTriangles()
        {
            Host.Reset();
            var poly = new CMegaPolyLine();
            // A 100 x 50 rectangle in the x = 0 plane, closed by repeating its first corner; its
            // four corners split into two triangles.
            poly.ppt = new[] { new CPolyPt(0, 0, 0), new CPolyPt(0, 100, 0), new CPolyPt(0, 100, 50), new CPolyPt(0, 0, 50), new CPolyPt(0, 0, 0) };
            poly.CreateEntity();
            // The queued pick selects the polygon by its id when EXSTL asks for a selection.
            Host.Picks("select " + poly.id);
            string stl = Path.GetFullPath("exstl.stl");
            File.Delete(stl);
            var file = Answer.Files(stl);
            Answer.Dialogs(form =>
            {
                // Any form other than the STL settings goes to the file answerer, which supplies
                // the STL path.
                if (!(form is FormExportStl)) return file(form);
                form.DialogResult = DialogResult.OK;
                return true;
            }, WriteStl.Save);
            // A text STL: the rectangle as two facets.
            Assert.Equal(2, File.ReadAllLines(stl).Count(l => l.Trim().StartsWith("facet normal")));
        }

        [Fact]
        public void Exstl_WithNoPolygonSelected_EndsAfterItsSettings()
        {
            // The selection request is answered with a bare select that names no entity.
            Host.Reset("select");
            Assert.Equal(new[] { "FormExportStl: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ExportStl", "Izvoz STL") },
                Answer.Dialogs(form =>
                {
                    if (!(form is FormExportStl)) return false;
                    form.DialogResult = DialogResult.OK;
                    return true;
                }, WriteStl.Save));
            // The log shows that the selection prompt was actually reached and answered.
            Assert.Contains("pick select: select", Host.Log);
        }

        [Fact]
        public void Ixml_RebuildsAPlainMacroWithItsBodysOwnAttributes()
        {
            // A 3D macro that is no cabinet, holding a body on layer 7, written by EXML.
            Directory.CreateDirectory("F:");
            // The queued point answers the placement of the macro.
            Host.Reset("point 0 0 0");
            var box = new ElvoRix.Macro3D("Box");
            box.CreateEmptyMacro();
            var body = Obj3D.CreateCuboid(100, 200, 300, new CMat44());
            body.attr.lay = 7;
            // The body is created inside the macro given by its id, and it carries layer 7 into
            // the file.
            body.CreateAndDispose(box.id);
            Assert.Empty(Dialogs.Closing(() => new MegacadXml().Save()));
            Host.Reset("point 0 0 0");

            Assert.Equal(new[] { "DialogForm: Select MegaCAD XML file" }, Answer.Dialogs(Answer.Files(Path.GetFullPath("F:/poppro.xml")), MegacadXml.Read));
            // The layer of the rebuilt body shows that the body's own attributes were read back,
            // not defaults.
            Assert.Equal(7, Host.Entities.OfType<CMegaObj3D>().Single().attr.lay);
        }

        [Fact]
        public void Ixml_RebuildsAPlainMacroInsideThePlainMacroThatHoldsIt()
        {
            // A 3D macro holding another, which holds a line, written by EXML.
            Directory.CreateDirectory("F:");
            // Two placement points are queued, one for each macro.
            Host.Reset("point 0 0 0", "point 0 0 0");
            var outer = new ElvoRix.Macro3D("Outer");
            outer.CreateEmptyMacro();
            var inner = new ElvoRix.Macro3D("Inner");
            inner.CreateEmptyMacro(outer.id);
            new CMegaLine(0, 0, 100, 0).CreateEntity(inner.id);
            Assert.Empty(Dialogs.Closing(() => new MegacadXml().Save()));
            Host.Reset("point 0 0 0", "point 0 0 0");

            Assert.Equal(new[] { "DialogForm: Select MegaCAD XML file" }, Answer.Dialogs(Answer.Files(Path.GetFullPath("F:/poppro.xml")), MegacadXml.Read));
            // Nesting is kept as order: both macro headers, then the line, then two MAC_END
            // entities closing the inner macro and then the outer one.
            Assert.Equal(new[] { MegaType.MACRO, MegaType.MACRO, MegaType.LINE, MegaType.MAC_END, MegaType.MAC_END }, Host.Entities.Select(e => e.type).ToArray());
            Assert.Equal(new[] { "Outer", "Inner" }, Host.Entities.OfType<CMegaMacro>().Select(m => m.name));
        }

        [Fact]
        public void Mr_InANewJobsFolder_WritesTheProjectSettings_AndAsksOnlyTheNextTime()
        {
            Host.Reset();
            Drawing.Cabinet("P1");
            string jobs = Path.GetFullPath("mr-new-jobs") + "/";
            // Emptying the folder removes any Job.par, so the first render is the one that writes
            // it.
            if (Directory.Exists(jobs)) Directory.Delete(jobs, true);
            Directory.CreateDirectory(jobs);
            string exists = "MessageBox: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ProjectExists1", "Projekt s tem imenom že obstaja!") + "\n" +
                VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ProjectExists2", "Želite uporabiti prejšnje nastavitve projekta?");

            // The first run finds no project settings and so does not ask; the second finds
            // Job.par and asks whether to reuse it.
            Assert.DoesNotContain(exists, Render(jobs));
            Assert.True(File.Exists(jobs + "Job.par"));
            Assert.Contains(exists, Render(jobs));
        }

        // The renderer's settings answered: the jobs folder, without starting the renderer (not installed here).
        private static System.Collections.Generic.List<string> Render(string jobs)
        {
            return Answer.Dialogs(form =>
            {
                if (!(form is global::MTpro.FormMegaRAY)) return false;
                // The first text box takes the jobs folder, and the form must have exactly one
                // check box.
                Answer.Boxes(form)[0].Text = jobs;
                Answer.Controls(form).OfType<CheckBox>().Single().Checked = false;
                form.DialogResult = DialogResult.OK;
                return true;
            }, () => new global::MTpro.MegaRAY().RenderAllEntities());
        }
    }
}
