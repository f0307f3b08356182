using System.Linq;
using System.Windows.Forms;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The commands that change a position in the drawing: D.</summary>
    [Collection("MTpro")]
    public class EditTests
    {
        public EditTests(MTproStart start)
        {
        }

        /// <summary>Runs the command with its first choice box answered by the button named buttonName.</summary>
        private static string[] Choosing(string buttonName, System.Action command)
        {
            return Answer.Dialogs(form =>
            {
                if (!(form is VelraLin.CustomMessageBox)) return false;
                Answer.Controls(form).OfType<Button>().First(b => b.Name == buttonName).PerformClick();
                return true;
            }, command).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void D_DeletesThePickedPosition()
        {
            ConstructionTests.AddOutlinePosition("P1");
            Host.Picks("entity " + Host.Entities.First(e => e.type == AlsaZo.MegaType.MT_LINE).id, "cancel");

            Assert.Equal(new[] { "CustomMessageBox" }, Choosing("btn1", MTpro.Edit.Delete));
            Assert.Empty(Host.Entities);
        }

        /// <summary>Position P1 with one board; returns the id of the board's body.</summary>
        private static uint Cabinet()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            return Host.Entities.Single(e => e.type == AlsaZo.MegaType.MT_OBJ3D).id;
        }

        [Fact]
        public void DE_DeactivatesTheSelectedElement()
        {
            uint board = Cabinet();
            Host.Picks("select " + board, "cancel");

            Assert.Equal(new[] { "CustomMessageBox" }, Choosing("btn1", MTpro.Edit.DeactivateElements));
            Assert.Equal(0d, ConstructionTests.Tree().SingleOrNull<ElvoRix.MTpro.ElementNode>(n => n.Name == "Board").Act.Value);
            Assert.DoesNotContain(Host.Entities, e => e.type == AlsaZo.MegaType.MT_OBJ3D);
        }

        [Fact]
        public void HE_HidesTheSelectedElement_AndSAE_ShowsItAgain()
        {
            uint board = Cabinet();
            Host.Picks("select " + board, "cancel");
            MTpro.Edit.HideElements();
            Assert.Equal(0d, ConstructionTests.Tree().GetElements().Single().Vis.Value);
            Assert.True(Host.Entities.Single(e => e.type == AlsaZo.MegaType.MT_OBJ3D).IsInvisible);

            Host.Picks("entity " + Host.Entities.First(e => e.type == AlsaZo.MegaType.MT_LINE).id, "cancel");
            MTpro.Edit.ShowAllElements();
            Assert.Equal(1d, ConstructionTests.Tree().GetElements().Single().Vis.Value);
            Assert.False(Host.Entities.Single(e => e.type == AlsaZo.MegaType.MT_OBJ3D).IsInvisible);
        }
    }
}
