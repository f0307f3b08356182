/*
 * Tests the CNC writers (Mach3, Hops, ImaWop, KDTdrill, TpaLannevex, WoodWop25) by building a 600
 * by 400 by 18 panel with holes or contours, calling WriteCode and reading the program file named
 * after the panel's fname. Other tests cover the field setting lookup, the hole optimizer and the
 * round trip of the settings list through XML. xUnit makes a new instance for each test, so each
 * test gets its own temporary folder from the constructor, and Dispose deletes it. Cnc.Settings is
 * static, though, so every test sets it again; those needing another machine replace the Mach3
 * profile with their own, pointed at the same folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AlsaZo;
using VelraLin;
using Xunit;

namespace Cnc3D.Tests
{
    /// <summary>
    /// The CNC export: a panel's machining written as a machine program into the profile's folder,
    /// and the machine profiles kept in the settings file.
    /// </summary>
    public class CncExportTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so parallel runs never share a
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cnc3d-" + Guid.NewGuid().ToString("N"));

        public CncExportTests()
        {
            Directory.CreateDirectory(dir);
            Cnc.Settings = new CncSettingsMach3 { Path = dir };
        }

        public void Dispose()
        {
            // The delete is recursive and takes the written programs with it.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// fname names the output file, for example P1.tap. The same three sizes, 600, 400 and 18,
        /// go to each hole's constructor in Hole.
        /// </summary>
        private static Mtc Panel(params MtcHole[] holes)
        {
            var mtc = new Mtc { fname = "P1", dol = 600, sir = 400, deb = 18 };
            mtc.pListHoles.AddRange(holes);
            return mtc;
        }

        private static MtcHole Hole(double x, double y, double dep, double dirZ)
        {
            // dirZ decides the side: -1 is drilled in this program and 1 is left for the other
            // side, as the second test shows.
            return new MtcHole(600, 400, 18) { type = MtcHoleTypes.Vertical, dia = 8, xm = x, ym = y, dep = dep, dir = new CVector3D(0, 0, dirZ) };
        }

        [Fact]
        public void TheProgramHoldsEachTopHoleAsADrillCycle()
        {
            Mtc mtc = Panel(Hole(100, 50, 12, -1));

            new Mach3(mtc).WriteCode();

            string[] lines = File.ReadAllLines(Path.Combine(dir, "P1.tap"));
            // Z is minus the hole's depth (12 gives Z-12). R6. is the same for depths 12 and 5.
            Assert.Equal("G21", lines[1]);
            Assert.Contains("G81 X100 Y50 Z-12 R6.", lines);
            Assert.Equal("M30", lines[lines.Length - 1]);
            // The writer takes the holes it has written out of pListHoles.
            Assert.Empty(mtc.pListHoles);
        }

        [Fact]
        public void AHoleDrilledFromBelowIsLeftForTheOtherSide()
        {
            Mtc mtc = Panel(Hole(100, 50, 12, 1), Hole(200, 60, 5, -1));

            new Mach3(mtc).WriteCode();

            string text = File.ReadAllText(Path.Combine(dir, "P1.tap"));
            Assert.DoesNotContain("X100", text);
            Assert.Contains("G81 X200 Y60 Z-5 R6.", text);
            Assert.Single(mtc.pListHoles);
            // The hole left in the list is the one drilled from below, with its direction
            // unchanged.
            Assert.Equal(1, mtc.pListHoles[0].dir.z);
        }

        [Fact]
        public void AFieldSettingMissingForTheTypeAndItsKsIsNone()
        {
            var table = new FieldSettingTable { new FieldSetting { Type = 5, Mirror = "1" } };

            // There is no entry for type 7, so the lookup gives null. Type 5 is found although its
            // entry says nothing about the second argument, 3.
            Assert.Null(table.Get(7, 3));
            Assert.Equal("1", table.Get(5, 3).Mirror);
        }

        [Fact]
        public void HopsLoadsTheRouterForAnAngledHoleInEveryPanelsProgram()
        {
            Cnc.Settings = new CncSettingsHops { Path = dir, HopsVer = 4.2 };
            foreach (string name in new[] { "P1", "P2" })
            {
                // The vector (0.6, 0.8, 0) has length 1 (0.36 + 0.64) and lies in the panel's
                // plane. zm 9 is half of the 18 thickness.
                MtcHole angled = Hole(100, 50, 20, 0);
                angled.type = MtcHoleTypes.Horizontal;
                angled.hor_dir = HorDirs.C;
                angled.zm = 9;
                angled.dir = new CVector3D(0.6, 0.8, 0);
                Mtc mtc = Panel(angled);
                mtc.fname = name;
                mtc.cur_einfo = new ElvoRix.EInfo();

                new Hops(mtc).WriteCode();

                // Running two panels checks that the router load appears in every program, not
                // only in the first one written.
                Assert.Contains("WZF (2201,_VE,_V,_VA,_SD,_ANF)", File.ReadAllLines(Path.Combine(dir, name + ".hop")));
            }
        }

        [Fact]
        public void ImaWopWritesARowOfEightHolesInTwoBlocksOfPositions()
        {
            Cnc.Settings = new CncSettingsImaWop { Path = dir };
            // A row of 8 holes 32 apart that starts at x 32 sits at 32 + 32·k for k from 0 to 7,
            // that is 32 to 256.
            MtcHole row = Hole(32, 50, 12, -1);
            row.rep = 8;
            row.dx = 32;
            Mtc mtc = Panel(row);
            mtc.pListConsoles = new List<MtcConsole>();

            new ImaWop(mtc).WriteCode();

            string text = File.ReadAllText(Path.Combine(dir, "P1.fmc"));
            // The first block holds six positions, 32 to 192. The second holds the remaining 224
            // and 256, followed by X3=0.
            Assert.Contains("X1=32\r\nX2=64\r\nX3=96\r\nX4=128\r\nX5=160\r\nX6=192\r\n", text);
            Assert.Contains("X1=224\r\nX2=256\r\nX3=0\r\n", text);
        }

        [Fact]
        public void KdtDrillsAThroughHoleFromTheTopAndFromTheBack()
        {
            Cnc.Settings = new CncSettingsKDTdrill { Path = dir };
            // The depth of 18 equals the panel's thickness, which makes this a through hole with
            // dirZ 1.
            Mtc mtc = Panel(Hole(100, 50, 18, 1));
            mtc.elem = "P1";

            new KDTdrill(mtc).WriteCode();

            // The job file is read back as XML into KDTPanelFormat.
            var job = (KDTPanelFormat)XmlSettings.ReadFromXmlFile(Path.Combine(dir, "P1.xml"), typeof(KDTPanelFormat));
            Assert.Equal(new byte[] { 1, 8 }, job.CAD.Select(c => c.TypeNo));
            // Two CAD entries come back, with type numbers 1 and 8, and each is 11 deep.
            Assert.All(job.CAD, c => Assert.Equal(11, c.Depth));
        }

        /// <summary>
        /// Each case is a list of holes in the form "x y diameter depth". After optimizing, every
        /// G81 line must keep the input order, x, y and depth.
        /// </summary>
        [Theory]
        // A row of 5 mm holes 32 apart, then two 12 deep ones 96 apart.
        [InlineData("100 50 5 10|132 50 5 10|164 50 5 10|196 50 5 12|292 50 5 12")]
        // A column of 8 mm holes 32 apart, then two 6 mm ones 96 apart in another column.
        [InlineData("100 50 8 10|100 82 8 10|100 114 8 10|300 50 6 10|300 146 6 10")]
        public void HolesJoinedIntoRowsAreDrilledWhereTheyAre(string holes)
        {
            // The invariant culture keeps "." as the decimal sign on any machine.
            double[][] list = holes.Split('|').Select(h => h.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
            // h[3] is the depth given to Hole, and h[2] overrides its default 8 mm diameter.
            Mtc mtc = Panel(list.Select(h => { MtcHole hole = Hole(h[0], h[1], h[3], -1); hole.dia = h[2]; return hole; }).ToArray());

            new MtcHoleOpti().OptimizeHoles(mtc.pListHoles);
            new Mach3(mtc).WriteCode();

            // Invariant formatting writes 100.0 as 100, which matches the program's text.
            Assert.Equal(list.Select(h => FormattableString.Invariant($"G81 X{h[0]} Y{h[1]} Z-{h[3]} R6.")),
                File.ReadAllLines(Path.Combine(dir, "P1.tap")).Where(l => l.StartsWith("G81")));
        }

        [Fact]
        public void ATpaHoleRecordNamesItsStepAndKeepsTheDrillFeedApart()
        {
            Cnc.Settings = new CncSettingsTpaLannevex { Path = dir };
            // The drill's 8, "1" and 2.5 show up in the record as #1002, #1001 and #2005.
            Cnc.Settings.Drills.Add(new Drill(8, "1", "T1", 4000, 2.5));
            Mtc mtc = Panel(Hole(100, 50, 12, -1));

            new TpaLannevex(mtc).WriteCode();

            string text = File.ReadAllText(Path.Combine(dir, "P1.cnc"));
            // Expected are the x, y and negative depth as #1, #2 and #3, with two spaces before
            // #2005.
            Assert.Contains("W#81{ ::WTp WS=1 #8015=0 #1=100 #2=50 #3=-12 #1002=8  #2005=2.5 #1001=1 }W", text);
        }

        [Fact]
        public void EachSuctionConsoleOfAWoodWopPanelGetsItsOwnLine()
        {
            Cnc.Settings = new CncSettingsWoodWop25
            {
                Path = dir, ParamLen = "L", ParamWid = "B", ParamThk = "D", InsertConsoles = true,
                ConsolesCnt = 6, ConsoleWid = 100, ConsoleMaxDist = 600, VakuumCnt = 4, VakuumX = 120, VakuumY = 120, VakuumMaxDist = 300,
            };
            Mtc mtc = Panel();
            mtc.pListConsoles = new List<MtcConsole>();

            new WoodWop25(mtc).WriteCode();

            // The .mpr lines end in '\r', as the contour test's texts also show.
            string[] lines = File.ReadAllText(Path.Combine(dir, "P1.mpr")).Split('\r');
            // Exactly one suction block header is expected, with two console lines, X0= and X1=.
            Assert.Single(lines, l => l == "<070 \\Sauger\\");
            Assert.Contains(lines, l => l.StartsWith("X0="));
            Assert.Contains(lines, l => l.StartsWith("X1="));
        }

        [Fact]
        public void AWoodWopContourFromTheLeftBackCornerIsMirroredInY()
        {
            // With the LeftBack null point, y becomes 400 − y while x stays: 50 gives 350 and 150
            // gives 250.
            Cnc.Settings = new CncSettingsWoodWop25 { Path = dir, ParamLen = "L", ParamWid = "B", ParamThk = "D", Nicla = WWnullpoints.LeftBack };
            var line = new MtcKonturaData();
            line.SetLineData(new CPoint3D(100, 50, 0), new CPoint3D(300, 50, 0));
            var cutOut = new MtcKontura(600, 400, 18) { Type = KonturaTypes.IZREZ, Tool = new Router { Key = "T1" } };
            var arc = new MtcKonturaData();
            // The arc runs from angle −π/2, at (300, 50) straight below the centre (300, 150) with
            // radius 100, to angle 0 at (400, 150), counter-clockwise.
            arc.SetArcData(new CPoint3D(300, 50, 0), new CPoint3D(400, 150, 0), new CPoint3D(300, 150, 0), 100, -Math.PI / 2, 0, ArcDirs.CCW);
            cutOut.Items.Add(line);
            cutOut.Items.Add(arc);
            Mtc mtc = Panel();
            mtc.pListKontura.Add(cutOut);
            mtc.pListConsoles = new List<MtcConsole>();

            new WoodWop25(mtc).WriteCode();

            string text = File.ReadAllText(Path.Combine(dir, "P1.mpr"));
            Assert.Contains("G00\rX=100\rY=350\rZ=0", text);
            Assert.Contains("G01.0\rX=300\rY=350\rZ=0", text);
            // Mirroring reverses the turning sense, so the counter-clockwise arc is written as
            // G02, the clockwise move in G-code.
            Assert.Contains("G02.0\rX=400\rY=250\rZ=0", text);
        }

        [Fact]
        public void TheProfilesComeBackFromTheSettingsFileWithTheirMachine()
        {
            var list = new CncSettingsList();
            list.Items.Add(new CncSettingsMach3 { Description = "Router", Path = dir });
            list.Items.Add(new CncSettingsXilog { Description = "Drill", Type = XilogTypes.XILOG_PLUS });
            // The last setting is recorded by the ToString of the Xilog profile.
            list.LastSetting = list.Items[1].ToString();
            string file = Path.Combine(dir, "Cnc3D.xml");

            XmlSettings.WriteToXmlFile(file, list);
            var read = (CncSettingsList)XmlSettings.ReadFromXmlFile(file, typeof(CncSettingsList));

            // The round trip keeps each item's concrete profile type.
            Assert.IsType<CncSettingsMach3>(read.Items[0]);
            Assert.Equal(dir, read.Items[0].Path);
            var last = Assert.IsType<CncSettingsXilog>(read.FindLastSetting());
            Assert.Equal("Drill", last.Description);
            Assert.Equal(XilogTypes.XILOG_PLUS, last.Type);
            // A name that no profile has gives null.
            Assert.Null(read.FindByName("Mach3 - Other"));
        }
    }
}
