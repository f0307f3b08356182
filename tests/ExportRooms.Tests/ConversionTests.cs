/*
 * Checks the EXNODES and EXPARAMS exports and the MXC conversion. The two exports scan the Mtsx
 * templates under each Ini_dat_ language folder and write one CSV list per language into the
 * target folder. The MXC conversion turns a material stock file into semicolon rows. The
 * constructor makes folders for three languages but writes a template only into the Slovenian one,
 * so the Croatian and German lists must come out empty. All tests run in the shared MTpro
 * collection started by MTproStart.
 */
using System.IO;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using VelraLin;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>EXNODES, EXPARAMS: the templates of every language folder scanned into lists.</summary>
    [Collection("MTpro")]
    public class ConversionTests
    {
        // The fixed target D:\MTtranslate is the relative folder "D:/MTtranslate" here.
        private const string Target = "D:/MTtranslate";

        /// <summary>
        /// This runs before every test and rewrites Cab.mtsx, so each test sees the same single
        /// template.
        /// </summary>
        public ConversionTests(MTproStart start)
        {
            Directory.CreateDirectory(Target);
            foreach (string lang in new[] { "slo", "hrv", "deu" })
                Directory.CreateDirectory(Path.Combine(Global.Params.VellavikDataPath, "Ini_dat_" + lang, "Mtsx"));
            // One cabinet template in the Slovenian folder: position P1 with a side and a shelf
            // count the user sets.
            var pos = new PositionNode("P1", 600, 560, 720) { Version = NodeObject.CurrentVersion };
            pos.Nodes.Add(new CuboidNode("Side"), false);
            // Reserved false makes Shelves a user parameter, and user parameters are the only kind
            // EXPARAMS lists.
            pos.Parameters.Add(new ParFloat("Shelves") { Reserved = false, Value = 2 });
            XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.VellavikDataPath, "Ini_dat_slo", "Mtsx", "Cab.mtsx"), new Mtsx { NodeData = pos });
        }

        [Fact]
        public void Exnodes_ListsTheNodeNamesOfEachLanguage()
        {
            // Dialogs.Closing returns the dialogs the command showed, so an empty result means it
            // ran without any message. Node names come in tree order, the position before its
            // side.
            Assert.Empty(Dialogs.Closing(() => MtsxUtils.ExportUniqueNodes("D:\\MTtranslate")));
            Assert.Equal(new[] { "P1", "Side" }, File.ReadAllLines(Path.Combine(Target, "nodes_slo.csv")));
            Assert.Empty(File.ReadAllLines(Path.Combine(Target, "nodes_hrv.csv")));
        }

        [Fact]
        public void Exparams_ListsTheUserParametersOnly()
        {
            // Only the one non-reserved parameter is written. The German folder has no template,
            // so its file is empty.
            Assert.Empty(Dialogs.Closing(() => MtsxUtils.ExportUniqueParameters("D:\\MTtranslate")));
            Assert.Equal(new[] { "Shelves" }, File.ReadAllLines(Path.Combine(Target, "USERPARAMETERS_slo.csv")));
            Assert.Empty(File.ReadAllLines(Path.Combine(Target, "USERPARAMETERS_deu.csv")));
        }
    
        [Fact]
        public void Mxc_WritesOneCsvRowPerMaterialFormat()
        {
            // Two DATA blocks under one MAT give two rows, csv[1] and csv[2], after the first
            // line.
            string mxc = Path.GetFullPath("stock.mxc");
            File.WriteAllLines(mxc, new[] { "<MAT>", "NAZIV=Oak", "FULLNAME=Oak 19", "GOD=0", "DOBAVLJAC=Wood Ltd",
                "<DATA>", "DUZINA=2800", "SIRINA=2070", "DEB=19", "SIFRA=OK19", "CIJENA=45.5", "<ENDDATA>",
                "<DATA>", "DUZINA=2800", "SIRINA=1030", "DEB=19", "SIFRA=OK19H", "CIJENA=23", "<ENDDATA>", "<ENDMAT>" });

            // Answer.Files answers the file dialog with the mxc path, and exactly one dialog is
            // expected.
            Assert.Single(Answer.Dialogs(Answer.Files(mxc), MxcFile.Convert));
            string[] csv = File.ReadAllLines(Path.ChangeExtension(mxc, "csv"), System.Text.Encoding.Default);
            Assert.Equal(3, csv.Length);
            // The MAT fields come before the DATA fields, joined by semicolons. The flag and the
            // price are formatted through MtConvert and the current culture, so the expected text
            // matches on any machine setting.
            Assert.Equal("Oak;Oak 19;2800;2070;19;" + MtConvert.BoolToStr(true) + ";;OK19;Wood Ltd;;" + 45.5.ToString(), csv[1]);
            Assert.StartsWith("Oak;Oak 19;2800;1030;19;", csv[2]);
        }
    }
}
