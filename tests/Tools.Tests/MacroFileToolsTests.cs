/*
 * Tests the save tools that write macro and body files to disk. Folder empties a "macros" folder
 * and stores it in the insert-macro settings, so the folder dialog opens there. Confirm then only
 * has to press OK. The names of the files to expect come from MTproMacroList, read before each
 * tool runs. Each test checks both the forms shown and the files the tool left behind.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using MelbeMex;
using MTpro;
using MTpro.Tests;
using VelraLin;
using Xunit;

namespace Tools.Tests
{
    /// <summary>The tools that write macro and body files: STM, STMA, STMEX, SAT.</summary>
    [Collection("MTpro")]
    public class MacroFileToolsTests
    {
        public MacroFileToolsTests(MTproStart start)
        {
        }

        /// <summary>An empty folder, set as the folder the save commands last used.</summary>
        private static string Folder()
        {
            // The folder is deleted and made again so files from earlier runs cannot satisfy the
            // asserts.
            string dir = Path.GetFullPath("macros");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // Writing this settings file makes the dialog open on dir, so pressing OK picks it.
            XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsInsertMacro.xml"), new SettingsInsertMacro { FolderPath = dir });
            return dir;
        }

        /// <summary>The folder dialog, confirmed as it opens (on the folder last used).</summary>
        private static bool Confirm(Form form)
        {
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void STM_SavesThePickedPositionAsAMacroFile()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            string dir = Folder();
            // The macro name is read before the save so the expected file name is known.
            string name = new ElvoRix.MTpro.MTproMacroList(true, true, false).Single().name;
            Host.Picks("entity " + board.id, "cancel");

            // Confirm answers every form, including the closing message.
            var shown = Command.Run(ElvoRix.Tools.SaveToMacro, Confirm);

            string file = Path.Combine(dir, name + ".mac");
            // Two forms are expected: the folder dialog and the message naming the saved file.
            Assert.Equal(2, shown.Count);
            // The message that tells of the file saved.
            Assert.EndsWith(file, shown[1]);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void STMA_SavesEveryPositionAsAMacroFile()
        {
            ElementToolsTests.Cabinet();
            ElementToolsTests.Position(1000);
            string dir = Folder();
            // There are two positions, so two names are expected; their distinctness is checked
            // below.
            var names = new ElvoRix.MTpro.MTproMacroList(true, true, false).Select(m => m.name + ".mac").ToArray();

            var shown = Command.Run(ElvoRix.Tools.SaveAllMacrosToMacFiles, Confirm);

            Assert.Equal(2, shown.Count);
            Assert.Equal(2, names.Distinct().Count());
            // Both sides are sorted, so the folder must hold exactly these files whatever order
            // they were written in.
            Assert.Equal(names.OrderBy(n => n), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void STMEX_SavesTheBodiesAsAMacroBesideTheDrawing_AndDeletesTheDrawing()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            string dir = Folder(), drawing = Path.Combine(dir, "part.prt");
            // An empty drawing file and a .sat file are placed beside it so the test can check
            // what is removed.
            File.WriteAllText(drawing, "");
            File.WriteAllText(Path.ChangeExtension(drawing, ".sat"), "");
            // The current file is set so the macro takes the drawing's folder and name.
            Host.SetField("sm_currentFile", drawing);

            Assert.Empty(Command.Run(ElvoRix.Tools.SaveToMacroEx));

            // Only part.mac remains, so the .prt and .sat files were deleted.
            Assert.Equal(new[] { "part.mac" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            // The macro text is expected to record the one board as a single entity.
            Assert.Contains("1 entities", File.ReadAllText(Path.Combine(dir, "part.mac")));
        }

        [Fact]
        public void SAT_WritesTheBodiesLeftOfTheOrigin_MovedToThePickedPoint()
        {
            // The reset queues the point -500 0 0 for the tool to pick.
            Host.Reset("point -500 0 0");
            var left = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44(new CPoint3D(-500, 0, 0)));
            left.CreateEntity();
            var right = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44(new CPoint3D(500, 0, 0)));
            right.CreateEntity();
            // The drawing name "rail" gives the output name rail.sat.
            Host.SetField("sm_currentFile", Path.GetFullPath("rail.prt"));
            // The fixed folder the command writes to, which MONO_IOMAP finds below this folder.
            string dir = "d:/MegaCAD_3D_2023_64/Mac/Okovje/Gtv/Vodila";
            Directory.CreateDirectory(dir);
            // Any earlier rail.sat is removed so the file read below must come from this run.
            File.Delete(Path.Combine(dir, "rail.sat"));

            Assert.Empty(Command.Run(ElvoRix.Tools.ExportSat));

            // The body right of the origin is deleted; the other one, turned and moved, is written.
            Assert.Equal(new[] { left.id }, Host.Entities.OfType<CMegaObj3D>().Select(e => e.id));
            // The left body starts at x -500 and the picked point is -500, so its origin ends at
            // 0.
            Assert.Equal(0, CMegaEntity.GetEntity(left.id).ecs.Origin.x, 6);
            string[] sat = File.ReadAllLines(Path.Combine(dir, "rail.sat"));
            // Exactly one body line means only the remaining body was written.
            Assert.Single(sat, l => l.StartsWith("body "));
        }

        [Fact]
        public void STM_CancelledFolder_SavesNothing()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            string dir = Folder();
            Host.Picks("entity " + board.id);

            // The folder dialog is shown and left unanswered, which stops the save.
            Assert.Single(Command.Run(ElvoRix.Tools.SaveToMacro));

            Assert.Empty(Directory.GetFiles(dir));
            // No entity pick was asked after the folder was refused.
            Assert.DoesNotContain(Host.Log, l => l.StartsWith("pick entity"));
        }
    }
}
