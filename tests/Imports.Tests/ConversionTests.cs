using System.IO;
using System.Linq;
using ElvoRix.MTpro;
using MTpro.Tests;
using VelraLin;
using Xunit;

namespace Imports.Tests
{
    /// <summary>
    /// ConvMtsFile, ConvMtsFolder, ConvMtsFolders: old .mts construction files (ini-like sections
    /// of keys, parameters as "key=value=formula|...") converted to .mtsx trees beside them; CONV:
    /// old position macros of the drawing converted.
    /// </summary>
    [Collection("MTpro")]
    public class ConversionTests
    {
        /// <summary>A cabinet "Cab" of 600 x 500 x 720 with one 18 mm side.</summary>
        private static readonly string[] Cabinet =
        {
            "[CONFIG]", "Makro desc=Test cabinet",
            "[N1]", "Name=Cab", "Type=0", "Param=W=600=|D=500=|H=720=|INFO=Cab=", "Oper=0", "Mtype=50",
            "[N2]", "Name=Side", "Parent=root.Cab", "Type=2", "Param=Tx=0=|Ty=0=|Tz=0=[.Z]|L=720=|W=500=[.D]|T=18=", "Eid=1", "Stype=0", "Etype=50",
        };

        public ConversionTests(MTproStart start)
        {
            // The templates folder, where the file dialog opens (Mono's waits on a missing one).
            Directory.CreateDirectory(MelbeMex.Global.Params.MtsxPath);
        }

        /// <summary>Writes an .mts file (folders made as needed); returns its full path.</summary>
        private static string Mts(string path, params string[] lines)
        {
            path = Path.GetFullPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines, System.Text.Encoding.Default);
            File.Delete(Path.ChangeExtension(path, ".mtsx"));
            return path;
        }

        /// <summary>The tree of a converted file.</summary>
        private static Mtsx Read(string mts)
        {
            return (Mtsx)XmlSettings.ReadFromXmlFile(Path.ChangeExtension(mts, ".mtsx"), typeof(Mtsx));
        }

        [Fact]
        public void ConvMtsFile_WritesTheTreeOfThePickedFile()
        {
            string mts = Mts("mts/Cab.mts", Cabinet);
            Assert.Single(Command.Run(ConvertMts.ConvertMtsFile, Answer.Files(mts)));

            Mtsx mtsx = Read(mts);
            Assert.Equal("Test cabinet", mtsx.Description);
            var cab = Assert.IsType<ComplexNode>(mtsx.NodeData);
            Assert.Equal(new[] { "Cab", "600", "720" }, new[] { cab.Name, cab.W.Value.ToString(), cab.H.Value.ToString() });
            var side = Assert.IsType<CuboidNode>(cab.Nodes.Single());
            Assert.Equal(new object[] { "Side", 720d, 500d, "[.D]", 18d }, new object[] { side.Name, side.L.Value, side.W.Value, side.W.Formula, side.T.Value });
        }

        /// <summary>
        /// A key the converter doesn't know is reported with the file's name and left out; a parameter
        /// outside the user parameter table is kept as a number.
        /// </summary>
        [Fact]
        public void ConvMtsFile_ReportsUnknownKeys()
        {
            string mts = Mts("mts/Odd.mts", Cabinet.Take(7).Concat(new[] { "Foo=1", "Param=W=600=|Zz=1=", "Oper=0", "Mtype=50" }).ToArray());
            var shown = Command.Run(ConvertMts.ConvertMtsFile, Answer.Files(mts));

            Assert.Equal(new[] { "MessageBox: " + mts + "\n\nUnknown key: Foo in section [N1]" }, shown.Skip(1));
            var cab = Read(mts).NodeData;
            Assert.Equal(new object[] { 600d, 1d }, new[] { cab.Parameters["W"].Value, cab.Parameters["Zz"].Value });
        }

        /// <summary>
        /// A top-level last element id (LEID) is left out of a file's tree (it is a position's), and a negative
        /// RotY without a formula turns positive and keeps no formula.
        /// </summary>
        [Fact]
        public void ConvMtsFile_TakesTheLastEidAndAnUnformulatedRotY()
        {
            string mts = Mts("mts/Leid.mts", Cabinet.Take(8).Concat(new[] { "LEID=5" }).Concat(Cabinet.Skip(8))
                .Select(l => l.Replace("|T=18=", "|T=18=|RotY=-30=")).ToArray());
            Assert.Single(Command.Run(ConvertMts.ConvertMtsFile, Answer.Files(mts)));

            var rotY = Read(mts).NodeData.Nodes.Single().Parameters["RotY"];
            Assert.Equal(30d, rotY.Value);
            Assert.True(string.IsNullOrEmpty(rotY.Formula), rotY.Formula);
        }

        /// <summary>
        /// ConvMtsFolder (top folder only) or ConvMtsFolders (with subfolders) on the templates
        /// folder, the folder dialog's start, confirmed; returns the top and the nested file.
        /// </summary>
        private static string[] ConvertFolder(System.Action command)
        {
            string top = Mts(Path.Combine(MelbeMex.Global.Params.MtsxPath, "Top.mts"), Cabinet);
            string nested = Mts(Path.Combine(MelbeMex.Global.Params.MtsxPath, "Sub", "Nested.MTS"), Cabinet);
            Assert.Single(Command.Run(command, f =>
            {
                if (f.GetType().Name != "DialogForm") return false;
                Answer.Press(f, "OK");
                return true;
            }));
            return new[] { top, nested };
        }

        [Fact]
        public void ConvMtsFolder_ConvertsTheFilesOfThePickedFolderOnly()
        {
            string[] files = ConvertFolder(() => ConvertMts.ConvertMtsFolder(true));
            Assert.Equal("Cab", Read(files[0]).NodeData.Name);
            Assert.False(File.Exists(Path.ChangeExtension(files[1], ".mtsx")));
        }

        [Fact]
        public void ConvMtsFolders_ConvertsTheSubfoldersToo()
        {
            string[] files = ConvertFolder(ConvertMts.ConvertMtsFolders);
            Assert.All(files, f => Assert.Equal("Side", Read(f).NodeData.Nodes.Single().Name));
        }

        /// <summary>
        /// An empty drawing with one old position macro "Old.mac": its info points at the embedded
        /// file, which holds 22 info lines and then the cabinet as .mts sections.
        /// </summary>
        private static void OldMacro(System.Collections.Generic.IEnumerable<string> info)
        {
            Host.Reset();
            string minfo = Path.GetFullPath("old.minfo");
            File.WriteAllLines(minfo, info.Concat(Cabinet), System.Text.Encoding.Default);
            var old = new AlsaZo.Macro("Old.mac");
            old.Info.Add("minfo file link");
            old.AddItem(new AlsaZo.CMegaEmbeddedFile(minfo));
            old.Pmac.flags = AlsaZo.PlaceMacFlags.PMF_TAKE_DPT;
            old.CreateMacro();
        }

        /// <summary>
        /// CONV on an old position macro of version 57 (info lines: description, prices, room ...).
        /// </summary>
        [Fact]
        public void CONV_TurnsTheOldInfoOfAMacroIntoBasicInfo()
        {
            OldMacro(new[] { "Ver=57", "Old cabinet", "100", "50", "", "0", "0", "K", "A1", "Kitchen", "2", "KOS" }
                .Concat(Enumerable.Repeat("", 7)).Concat(new[] { "10", "", "" }));

            Assert.Equal(new[] { "MessageBox: Conversion finished!" }, Command.Run(ConvertMTproMacro.ConvertMacros));
            Assert.Contains(@"MegaCMD CallDll .\Planles\Convert.dll", Host.Log);
            // The info is the position's basic info now: the old fields and the sizes of the tree.
            string[] info = Host.Entities.OfType<AlsaZo.CMegaMacro>().Single().info;
            Assert.Equal("<Basic>", info[0]);
            foreach (string line in new[] { "<PosName>Old</PosName>", "<Description>Old cabinet</Description>", "<Room>Kitchen</Room>",
                "<PriceWork>50</PriceWork>", "<QtyOrdered>2</QtyOrdered>", "<IsMacro>true</IsMacro>", "<Width>600</Width>", "<Height>720</Height>" })
                Assert.Contains("  " + line, info);
        }

        /// <summary>An old macro whose embedded info is not of version 57 stays as it was.</summary>
        [Fact]
        public void CONV_LeavesAMacroOfAnotherVersionAlone()
        {
            OldMacro(new[] { "Ver=56" }.Concat(Enumerable.Repeat("", 21)));

            Assert.Equal(new[] { "MessageBox: Conversion finished!" }, Command.Run(ConvertMTproMacro.ConvertMacros));
            Assert.Equal(new[] { "minfo file link" }, Host.Entities.OfType<AlsaZo.CMegaMacro>().Single().info);
        }
    }
}