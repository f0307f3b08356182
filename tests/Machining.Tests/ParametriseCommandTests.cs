using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The parametrise commands (PEL, PEW, PET, PE, PEX, PEY, PEZ) as MegaMain calls them, on a
    /// cabinet drawn with its outline: the side is selected, "Element" answered, the borders picked
    /// on the outline's edges (and a size marker for a coordinate), each distance given as 50; the side
    /// gets the formula that ties it to the cabinet's size.
    /// </summary>
    [Collection("MTpro")]
    public class ParametriseCommandTests
    {
        public ParametriseCommandTests(MTproStart start)
        {
        }

        /// <summary>
        /// Builds the cabinet with its outline, runs the command with these picks (the side: "select"ed
        /// or picked as "side"; edge numbers as the outline's lines carry them; "marker": the first
        /// size marker the command draws), then cancel; returns what opened and the side as stored.
        /// </summary>
        private static List<string> Run(Action command, out ElementNode side, params string[] picks)
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(MachiningCommandTests.Cabinet(outline: true))));
            var lines = Host.Entities.Where(e => e.type == MegaType.MT_LINE).ToList();
            uint marker = (uint)Host.Field("sm_nextId");
            uint board = Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id;
            Host.Picks(picks.Select(p => p == "select" ? "select " + board : "entity " + (p == "side" ? board : p == "marker" ? marker : lines.Single(l => l.appl.L1 == uint.Parse(p)).id))
                .Concat(new[] { "cancel" }).ToArray());
            var shown = Command.Run(command, form =>
            {
                if (form is FormParamDistanceValue) Answer.Boxes(form)[0].Text = "50";
                Answer.Press(form, form.GetType().Name == "CustomMessageBox" ? "Element" : "OK");
                return true;
            });
            side = new MTproMacro(Host.Entities.OfType<CMegaMacro>().Single()).NodeData.GetElements().Single();
            return shown.Select(s => s.Split(':')[0]).ToList();
        }

        [Fact]
        public void PEL_TiesTheLengthToTheCabinetsHeight()
        {
            // Ks 4: the length runs along Z, from the bottom back edge (12) to the top back edge (10).
            var shown = Run(() => { ElementNode node = null; Parametrise.EditLen(true, ref node, false, true, null); }, out ElementNode side, "select", "12", "10");
            Assert.Equal(new[] { "CustomMessageBox", "FormParamDistanceValue", "FormParamDistanceValue" }, shown);
            Assert.Equal("ABS(POSH-(50)-(0+(50)))", side.L.Formula);
            Assert.Equal(620, side.L.Value);
            Assert.Equal("0+(50)", side.Z.Formula);
        }

        [Fact]
        public void PEW_TiesTheWidthToTheCabinetsWidth()
        {
            // Ks 4: the width runs along X, from the left bottom edge (8) to the right bottom edge (7).
            var shown = Run(() => { ElementNode node = null; Parametrise.EditWid(true, ref node, false, true, null, false); }, out ElementNode side, "select", "8", "7");
            Assert.Equal(new[] { "CustomMessageBox", "FormParamDistanceValue", "FormParamDistanceValue" }, shown);
            Assert.Equal("ABS(POSW-(50)-(0+(50)))", side.W.Formula);
            Assert.Equal(500, side.W.Value);
            Assert.Equal("0+(50)", side.X.Formula);
        }

        [Fact]
        public void PET_TiesTheThicknessToTheCabinetsDepth()
        {
            // Ks 4: the thickness runs along Y, from the back bottom edge (12) to the front bottom edge (4).
            var shown = Run(() => Parametrise.EditThk(true), out ElementNode side, "select", "12", "4");
            Assert.Equal(new[] { "CustomMessageBox" }, shown);
            Assert.Equal("ABS((-POSD)-(0))", side.T.Formula);
            Assert.Equal(560, side.T.Value);
            Assert.Equal("0", side.Y.Formula);
        }

        [Fact]
        public void PE_TiesLengthAndWidthInOneRun()
        {
            // Length, then width; the Y position's marker pick is cancelled.
            var shown = Run(() => Parametrise.ParametriseElementNode(true), out ElementNode side, "select", "12", "10", "8", "7");
            Assert.Equal(new[] { "CustomMessageBox" }.Concat(Enumerable.Repeat("FormParamDistanceValue", 4)), shown);
            Assert.Equal("ABS(POSH-(50)-(0+(50)))", side.L.Formula);
            Assert.Equal("ABS(POSW-(50)-(0+(50)))", side.W.Formula);
            Assert.Equal(new[] { 620d, 500d, 18d }, new[] { side.L.Value, side.W.Value, side.T.Value });
        }

        /// <summary>The side's first size marker, then an outline edge (left: 8, back bottom: 12) 50 away.</summary>
        [Theory]
        [InlineData("X", "8", "0+(50)", 50)]
        [InlineData("Y", "12", "0-(50)", -50)]
        [InlineData("Z", "12", "0+(50)", 50)]
        public void PEX_PEY_PEZ_TiesTheCoordinateToAnOutlineEdge(string axis, string edge, string formula, double value)
        {
            var shown = Run(() => Parametrise.EditT(axis), out ElementNode side, "side", "marker", edge);
            Assert.Equal(new[] { "CustomMessageBox", "FormParamDistanceValue" }, shown);
            var coordinate = axis == "X" ? side.X : axis == "Y" ? side.Y : side.Z;
            Assert.Equal(formula, coordinate.Formula);
            Assert.Equal(value, coordinate.Value);
        }
    }
}
