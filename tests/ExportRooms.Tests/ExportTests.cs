using System.IO;
using System.Linq;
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
        public ExportTests(MTproStart start) { }

        [Fact]
        public void Exml_WritesTheCabinetMacroWithItsBodyAndTree()
        {
            // The fixed path F:\poppro.xml is the relative path "F:/poppro.xml" here.
            Directory.CreateDirectory("F:");
            File.Delete("F:/poppro.xml");
            Host.Reset();
            Assert.Empty(Dialogs.Closing(() => { Host.Cabinet("P1"); new MegacadXml().Save(); }));

            // Read back as IXML reads it: one MTpro macro holding its tree file and the side's body.
            var xml = (MegacadXml)XmlSettings.ReadFromXmlFile("F:/poppro.xml", typeof(MegacadXml));
            MTproMacro mac = Assert.Single(xml.Items).MTproMac;
            Assert.Equal("P1", mac.name);
            Assert.Equal(600, mac.BasicInfo.Width);
            Assert.Equal("Side", Assert.Single(mac.NodeData.Nodes).Name);
            CMegaObj3D side = mac.XmlItems.Select(i => i.Ent).OfType<CMegaObj3D>().Single();
            Assert.Equal(new[] { 360.0, -280, 9 }, new[] { side.ecs.Translation.x, side.ecs.Translation.y, side.ecs.Translation.z });
            Assert.Single(mac.XmlItems.Select(i => i.Ent).OfType<CMegaEmbeddedFile>());
        }

        [Fact]
        public void Ixml_RebuildsTheCabinetMacroFromAnExmlFile()
        {
            Directory.CreateDirectory("F:");
            Host.Reset();
            Dialogs.Closing(() => { Host.Cabinet("P1"); new MegacadXml().Save(); });
            Host.Reset();
            Answer.File = Path.GetFullPath("F:/poppro.xml");

            Assert.Equal(new[] { "DialogForm: Select MegaCAD XML file" }, Answer.Accepting(MegacadXml.Read, "DialogForm"));
            // The bodies come back through the host's kernel (AdfToBody); the macro and its tree file through the code.
            var ents = Host.Entities();
            Assert.Equal("P1", ents.OfType<CMegaMacro>().Single().name);
            string tree = ents.OfType<CMegaEmbeddedFile>().Single().oname;
            var pos = (PositionNode)XmlSettings.ReadFromXmlFile(tree, typeof(PositionNode));
            Assert.Equal("Side", Assert.Single(pos.Nodes).Name);
            Assert.Contains(ents, e => e.type == MegaType.MAC_END);
        }

        [Fact]
        public void MrAndPr_OnADrawingWithoutBodies_SayThereAreNoObjects()
        {
            Host.Reset();
            string noObjects = "MessageBox: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NoObjects", "Na risbi ni 3D objektov!");

            // MR: after its settings dialog; PR: before its file dialog, whose cancel needs a name.
            var mr = Answer.Accepting(() => new global::MTpro.MegaRAY().RenderAllEntities(), "FormMegaRAY");
            Assert.StartsWith("FormMegaRAY:", mr[0]);
            Assert.Equal(noObjects, mr[1]);
            var pr = Answer.Accepting(() => new MTpro.PovRay.PovRay().Export());
            Assert.Equal(noObjects, pr[0]);
            Assert.Equal("MessageBox: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NoFile", "Vnesti morate ime datoteke!"), pr.Last());
        }

        [Fact]
        public void Exstl_WithNoPolygonSelected_EndsAfterItsSettings()
        {
            Host.Reset("select");
            Assert.Equal(new[] { "FormExportStl: " + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ExportStl", "Izvoz STL") },
                Answer.Accepting(WriteStl.Save, "FormExportStl"));
            Assert.Contains("pick select: select", Host.Log());
        }
    }
}
