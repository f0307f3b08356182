/*
 * Runs the template commands FINDMTSX, RPMF and TRANSMTSX on Shelf.mtsx. xUnit builds a new
 * instance for each test, so the constructor rewrites the template and the Shelves and Drawers
 * parameter rows every time. Dialog handlers return true for the forms they answer. Pick chooses a
 * row in FormParameters; the others press OK in the folder dialog or type into the form that asks
 * for a parameter. TRANSMTSX reads csv tables under D:/MTtranslate and records its file names in
 * mtsxfiles.csv there, so the tests delete that file first.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using VelraLin;
using VelraLin.LanguageSupport;
using Xunit;

namespace Imports.Tests
{
    /// <summary>
    /// FINDMTSX, RPMF, TRANSMTSX: templates (.mtsx) searched for a user parameter, the parameter
    /// replaced by another, a template translated into the other two languages.
    /// </summary>
    [Collection("MTpro")]
    public class MtsxTests
    {
        /// <summary>Template "Shelf.mtsx" in the templates folder: position P1 with a side and the user parameter Shelves.</summary>
        private readonly string shelf = Path.Combine(Global.Params.MtsxPath, "Shelf.mtsx");

        public MtsxTests(MTproStart start)
        {
            // The user parameters Shelves and Drawers (numbers).
            foreach (string key in new[] { "Shelves", "Drawers" })
                using (var row = new SqlHelper())
                {
                    row.Add("UP_KEY", key);
                    row.Add("UP_TYPE", 0);
                    row.Add("UP_DESC", key);
                    // The condition picks the row by its quoted key.
                    row.Execute("USERPARAMETERS", "UP_KEY = " + key.Quoted());
                }
            Directory.CreateDirectory(Global.Params.MtsxPath);
            var pos = new PositionNode("P1", 600, 560, 720) { Version = NodeObject.CurrentVersion };
            pos.Nodes.Add(new CuboidNode("Side"), false);
            // The value 2 is what the replacing parameter must carry after RPMF, and what each
            // translated template must carry under its translated name.
            pos.Parameters.Add(new ParFloat("Shelves") { Reserved = false, Value = 2 });
            XmlSettings.WriteToXmlFile(shelf, new Mtsx { NodeData = pos });
        }

        /// <summary>Picks the user parameter with this key in the parameters dialog.</summary>
        private static bool Pick(Form form, string key)
        {
            if (!(form is FormParameters)) return false;
            var grid = Answer.Controls(form).OfType<DataGridView>().Single();
            grid.ClearSelection();
            // First throws if no row has the key, so a missing parameter fails the test here.
            grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["UP_KEY"].Value.ToString() == key).Selected = true;
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void FINDMTSX_ListsTheTemplatesWithThePickedParameter()
        {
            var shown = Command.Run(MtsxUtils.FindMtsxOnParameter, f => Pick(f, "Shelves"));
            // The parameters dialog comes first and then one message, whose text ends with the
            // template's path.
            Assert.Equal(new[] { "FormParameters", "MessageBox" }, shown.Select(s => s.Split(':')[0]));
            Assert.EndsWith("Shelf.mtsx", shown[1]);
        }

        [Fact]
        public void RPMF_ReplacesTheParameterInTheTemplatesOfTheFolder()
        {
            var shown = Command.Run(MtsxUtils.ReplaceParameterInMtsxFolder, f =>
            {
                // The folder dialog is confirmed, and "Vnesite parameter" is the form asking which
                // parameter to replace. Any other form gets Drawers picked as the replacement.
                if (f.GetType().Name == "DialogForm") Answer.Press(f, "OK");
                else if (f.Text == "Vnesite parameter") { Answer.Boxes(f)[0].Text = "Shelves"; f.AcceptButton.PerformClick(); }
                else return Pick(f, "Drawers");
                return true;
            });

            Assert.Equal("MessageBox: Zamenjava končana!", shown.Last());
            NodeObject pos = Mtsx.Create(shelf).NodeData;
            // Shelves is gone and Drawers has taken over its value of 2.
            Assert.Null(pos.Parameters["Shelves"]);
            Assert.Equal(2d, pos.Parameters["Drawers"].Value);
        }

        /// <summary>A parameter that no template has: FINDMTSX says so, RPMF says so and changes nothing.</summary>
        [Fact]
        public void FINDMTSX_RPMF_ReportAParameterNoTemplateHas()
        {
            Assert.Equal("MessageBox: No mtsx include parameter Drawers", Command.Run(MtsxUtils.FindMtsxOnParameter, f => Pick(f, "Drawers")).Last());

            var shown = Command.Run(MtsxUtils.ReplaceParameterInMtsxFolder, f =>
            {
                if (f.GetType().Name == "DialogForm") Answer.Press(f, "OK");
                else if (f.Text != "Vnesite parameter") return false;
                else { Answer.Boxes(f)[0].Text = "Drawers"; f.AcceptButton.PerformClick(); }
                return true;
            });
            Assert.StartsWith("MessageBox: Parameter Drawers ne obstaja v nobenem mtsx-u v mapi ", shown.Last());
            // Three entries in all, so the run ends at the message before any replacement is
            // picked.
            Assert.Equal(3, shown.Count);
            // The template still holds Shelves, so nothing was written.
            Assert.NotNull(Mtsx.Create(shelf).NodeData.Parameters["Shelves"]);
        }

        /// <summary>TRANSMTSX in English (no source language of the tables) translates nothing.</summary>
        [Fact]
        public void TRANSMTSX_TranslatesNothingFromEnglish()
        {
            File.Delete("D:/MTtranslate/mtsxfiles.csv");
            var shown = Command.Run(() => MtsxUtils.InteractiveTranslation("D:\\MTtranslate"), Answer.Files(shelf));
            // Only the file dialog and one message appear, and no file list is written.
            Assert.Equal(new[] { "DialogForm", "MessageBox" }, shown.Select(s => s.Split(':')[0]));
            Assert.False(File.Exists("D:/MTtranslate/mtsxfiles.csv"));
        }

        /// <summary>
        /// TRANSMTSX in Slovenian: node and parameter names from the tables in D:\MTtranslate, each
        /// translation saved where its save dialog says.
        /// </summary>
        [Fact]
        public void TRANSMTSX_SavesTheTemplateInCroatianAndGerman()
        {
            // Each row is the name, then its Croatian and German forms, as the checks below read
            // them.
            Files.Provide(Path.Combine(@"D:\MTtranslate", "translations.csv"), "P1;O1;S1", "Side;Bok;Seite");
            Files.Provide(Path.Combine(@"D:\MTtranslate", "userparameters.csv"), "Shelves;Police;Boeden");
            File.Delete("D:/MTtranslate/mtsxfiles.csv");
            string[] saved = { Path.GetFullPath("tr/hrv/Shelf.mtsx"), Path.GetFullPath("tr/deu/Shelf.mtsx") };
            foreach (string file in saved)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Delete(file);
            }

            // The language is global, so finally restores English even when the run fails.
            Global.Params.Language = Languages.Slovenski;
            try
            {
                // Answer.Files answers the dialogs in order: the template to open, then the
                // Croatian save path, then the German one.
                var shown = Command.Run(() => MtsxUtils.InteractiveTranslation("D:\\MTtranslate"), Answer.Files(shelf, saved[0], saved[1]));
                Assert.Equal("MessageBox: Prevajanje končano!", shown.Last());
            }
            finally
            {
                Global.Params.Language = Languages.English;
            }
            foreach (var names in new[] { new[] { "O1", "Bok", "Police" }, new[] { "S1", "Seite", "Boeden" } })
            {
                // The Croatian names belong to the first save path and the German names to the
                // second.
                NodeObject pos = Mtsx.Create(names[0] == "O1" ? saved[0] : saved[1]).NodeData;
                Assert.Equal(names.Take(2), new[] { pos.Name, pos.Nodes.Single().Name });
                Assert.Equal(2d, pos.Parameters[names[2]].Value);
            }
            // The file names are kept for the next translation of the template.
            Assert.Single(File.ReadAllLines("D:/MTtranslate/mtsxfiles.csv"));
        }
    }
}
