using Obdevan;
using Telvoro;
using Xunit;

namespace SideParts.Tests
{
    /// <summary>
    /// Room planning keeps each cut of a wall as text in the wall's data and places it in the wall
    /// from its offsets; the door module works out where the handle milling goes.
    /// </summary>
    public class SidePartsTests
    {
        private static IzrezOkno Window(Wall wall)
        {
            // Corner cuts, macro, mirror: the fields the window stores after the common ones.
            var okno = new IzrezOkno(new[] { "10", "20", "30", "40", @"Okna\Okno1.mac", "1" })
            {
                Width = 800, Height = 1200, Odmik = 500, OdmikT = 950, Wall = wall
            };
            return okno;
        }

        [Fact]
        public void AWindowReadBackFromItsTextIsTheSameWindowOnTheSameWall()
        {
            IzrezOkno okno = Window(new Wall { name = "W1" });

            var read = Assert.IsType<IzrezOkno>(IzrezBase.GetFromString(okno.ToString(), null, null));

            Assert.Equal(IzreziTypes.Okno, read.Type);
            Assert.Equal(800, read.Width);
            Assert.Equal(1200, read.Height);
            Assert.Equal(500, read.Odmik);
            Assert.Equal(950, read.OdmikT);
            Assert.Equal(new[] { 10.0, 20, 30, 40 }, new[] { read.OdrSD, read.OdrVD, read.OdrSL, read.OdrVL });
            Assert.Equal(@"Okna\Okno1.mac", read.MacName);
            Assert.True(read.Mirror);
            Assert.Equal("W1", read.Wall.name);
        }

        [Fact]
        public void AWindowMeasuredFromTheWallsEndIsPlacedFromThatEnd()
        {
            var wall = new Wall { name = "W1", DolTelvoro = 3000, DebTelvoro = 100 };
            IzrezOkno fromStart = Window(wall);
            IzrezOkno fromEnd = Window(wall);
            fromEnd.Side = true;

            fromStart.PrepareData();
            fromEnd.PrepareData();

            Assert.Equal(500, fromStart.EcsSubst.Origin.x);
            Assert.Equal(3000 - 800 - 500, fromEnd.EcsSubst.Origin.x);
            Assert.Equal(950, fromEnd.EcsSubst.Origin.z);
            Assert.Equal(100, fromEnd.DebIzreza);
        }

        [Fact]
        public void TheHandleMillingSitsAroundTheLockHeight()
        {
            // Without a lock height the lock sits at half the door's height.
            Assert.Equal("105;700;1300;1895;105;695", ObdevanDataHelper.GetPrijemala("800", "2000", 0));
            Assert.Equal("105;750;1350;1895;105;695", ObdevanDataHelper.GetPrijemala("800", "2000", 1050));
        }
    }
}
