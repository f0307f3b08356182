using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The free machining commands on plain bodies: MCH makes a selected body a free hole, COP draws
    /// an oval pocket or marks a picked body as one.
    /// </summary>
    [Collection("MTpro")]
    public class HolesCommandTests
    {
        public HolesCommandTests(MTproStart start)
        {
        }

        /// <summary>An empty drawing with one plain body of 100 x 50 x 20; returns its id.</summary>
        private static uint Body()
        {
            Host.Reset();
            Obj3D.CreateCuboid(100, 50, 20, new CMat44()).CreateEntity();
            return Bodies().Single().id;
        }

        private static System.Collections.Generic.List<CMegaEntity> Bodies()
        {
            return Host.Entities.Where(e => e.type == MegaType.MT_OBJ3D).ToList();
        }

        [Fact]
        public void MCH_MakesTheSelectedBodyAFreeHole()
        {
            uint id = Body();
            Host.Picks("select " + id);
            Assert.Empty(Command.Run(Holes.MC_hole));

            var hole = Bodies().Single();
            Assert.Equal(1, hole.appl.id);
            Assert.Equal(5u, hole.appl.GetFlag());
            Assert.Equal(Color.Red.ToArgb(), hole.attr.rgb.ToArgb());
        }

        [Fact]
        public void COP_DrawsTheOvalPocket()
        {
            Host.Reset();
            var shown = Command.Run(Holes.CreateOvalPocket, form =>
            {
                // Index 7; L 160, W 40, R 20, H 12; step 2: L 80, W 30, R 15, H 5.
                var numbers = Answer.Controls(form).OfType<NumericUpDown>().ToList();
                decimal[] values = { 7, 160, 40, 20, 12, 80, 30, 15, 5 };
                for (int i = 0; i < values.Length; i++) numbers[i].Value = values[i];
                Answer.Press(form, "OK");
                return true;
            });

            Assert.Equal(new[] { "FormOval3D" }, shown.Select(s => s.Split(':')[0]));
            // Two steps (x: depth, y: width, z: length), each as long and wide as typed with its rounded ends, drawn as free holes.
            var boxes = Bodies().Cast<CMegaObj3D>().Select(Host.PlacedBox).ToList();
            Assert.All(Bodies(), b => Assert.Equal(4u, b.appl.GetFlag()));
            Assert.Equal(new[] { 12d, 40d, 160d, 5d, 30d, 80d }, boxes.SelectMany(b => new[] { b.UpperRight.x - b.LowerLeft.x, b.UpperRight.y - b.LowerLeft.y, b.UpperRight.z - b.LowerLeft.z }).Select(d => System.Math.Round(d, 3)));
        }

        [Fact]
        public void COP_WritesThePocketsDataToThePickedBody()
        {
            uint id = Body();
            Host.Picks("entity " + id);
            var shown = Command.Run(Holes.CreateOvalPocket, form =>
            {
                Answer.Press(form, "Write CAM data");
                return true;
            });

            Assert.Equal(new[] { "FormOval3D" }, shown.Select(s => s.Split(':')[0]));
            // The body is marked a pocket (a free hole, red).
            var pocket = Bodies().Single();
            Assert.Equal(1, pocket.appl.id);
            Assert.Equal(4u, pocket.appl.GetFlag());
            Assert.Equal(Color.Red.ToArgb(), pocket.attr.rgb.ToArgb());
        }
    }
}
