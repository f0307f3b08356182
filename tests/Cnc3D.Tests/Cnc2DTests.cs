using System.Linq;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace Cnc3D.Tests
{
    /// <summary>
    /// The 2D side of the CNC commands: contour segments and the hole info command.
    /// </summary>
    public class Cnc2DTests
    {
        [Fact]
        public void TwoParallelSidesOfDifferentLengthAreTheirDistanceApart()
        {
            // The same direction, once five times as long: the unit vectors differ in the last digit.
            var line1 = new CLin3D(new CPoint3D(0, 0, 0), new CPoint3D(100, 30, 0));
            var line2 = new CLin3D(new CPoint3D(0, 50, 0), new CPoint3D(500, 200, 0));
            var side1 = new MtcKonturaData();
            side1.SetLineData(line1.pntStart, line1.pntEnd);
            var side2 = new MtcKonturaData();
            side2.SetLineData(line2.pntStart, line2.pntEnd);

            Assert.Equal(47.8913, line1.ParallelDistanceTo(line2), 4);
            Assert.Equal(47.8913, side1.ParallelDistanceTo(side2), 4);
        }

        [Fact]
        public void ACutOutsLeadArcTakesTheCuttingArcRadius()
        {
            // The radius is a percent of the tool radius: 50 with a 10 mm tool gives 2.5.
            var cutOut = new MtcKontura { Type = KonturaTypes.IZREZ, Tool = new Router { Dia = 10 } };
            var settings = new CncSettingsMach3 { CuttingArcRad = 50, CuttingArcAngle = 90 };

            EntryArc arc = EntryArc.Create(cutOut, settings);

            Assert.Equal(2.5, arc.r_loka, 6);
        }

        [Fact]
        public void HoleInfoLabelsAPickedVerticalHole()
        {
            Host.Reset();
            Megacad.Call = new CMegaInterface(new CMegaEnvironment(0, 0));
            var info = new ElvoRix.ElemInfo();
            info.Info.Add("VER;12");
            var hole = new CMegaCircle(new CPoint2D(100, 50), 4);
            hole.attr.iID = info.StoreInfo();
            hole.CreateEntity();
            Host.Picks("entity " + hole.id, "point 0 0 0");

            Cnc.InfoHole();

            Assert.Equal(new[] { "Ø8x12" }, Host.Entities.OfType<CMegaTextLine>().Select(t => t.str));
        }
    }
}
