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
                Answer.Press(form, "OK");
                return true;
            });

            Assert.Equal(new[] { "FormOval3D" }, shown.Select(s => s.Split(':')[0]));
            // One step (the second is 0 x 0): the form's pocket, 10 deep, drawn as a free hole.
            var pocket = (CMegaObj3D)Bodies().Single();
            Assert.Equal(1, pocket.appl.id);
            Assert.Equal(4u, pocket.appl.GetFlag());
            CBox3D box = pocket.GetBodyBox();
            Assert.Equal(10, box.UpperRight.x - box.LowerLeft.x, 3);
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
