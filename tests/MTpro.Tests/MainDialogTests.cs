using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The screens that read their own resources (blank placeholder images): the main dialog (any
    /// command MegaMain does not name), EW's element wizard and CROP.
    /// </summary>
    [Collection("MTpro")]
    public class MainDialogTests
    {
        private readonly MTproStart start;

        public MainDialogTests(MTproStart start)
        {
            this.start = start;
        }

        /// <summary>AP: an outline position P1 placed at the origin; returns the id of its first line.</summary>
        private static uint Position()
        {
            Host.Reset("point 0 0 0");
            Answer.Dialogs(form =>
            {
                if (!(form is FormPosition)) return false;
                Answer.Boxes(form)[0].Text = "P1";
                Answer.Controls(form).OfType<CheckBox>().First(c => c.Text == "Outline only").Checked = true;
                Answer.Press(form, "OK");
                return true;
            }, Construction.AddPosition);
            return Host.Entities.First(e => e.type == MegaType.MT_LINE).id;
        }

        [Fact]
        public void MainDialog_OpensWithItsImages_AndCancelDrawsNothing()
        {
            Host.Reset();
            var images = new System.Collections.Generic.List<int>();

            var shown = Command.Run(() => typeof(MegaInvoke).GetMethod("MainDialog", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(start.Invoke, null),
                form => { images.Add(((ImageList)typeof(FormMain).GetField("imageList16X16", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Images.Count); return false; });

            // No message box: the form's resources and its menu texts are there.
            Assert.Equal(new[] { "FormMain" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { 48 }, images);
            // Only the order data that every command keeps in the drawing.
            Assert.All(Host.Entities, e => Assert.EndsWith(".mgt", ((CMegaEmbeddedFile)e).fname));
        }

        [Fact]
        public void EW_OpensTheWizardOnThePickedPosition_UntilCancelled()
        {
            uint line = Position();
            Host.Picks("entity " + line);
            string posName = null;

            var shown = Command.Run(Construction.ElementWizard, form => { posName = ((FormElemWizard)form).lblMacName.Text; return false; });

            Assert.Equal(new[] { "FormElemWizard" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal("P1", posName);
            // Nothing added to the position.
            Assert.Single(Host.Entities.OfType<CMegaMacro>());
            Assert.Equal(12, Host.Entities.Count(e => e.type == MegaType.MT_LINE));
            Assert.Empty(Host.Entities.Where(e => e.type == MegaType.MT_OBJ3D));
        }

        [Fact]
        public void EW_CancelledPick_OpensNothing()
        {
            Position();
            Host.Picks("cancel");

            Assert.Empty(Command.Run(Construction.ElementWizard));
        }

        [Fact]
        public void CROP_OpensTheCropScreen()
        {
            Assert.Equal(new[] { "FormCrop" }, Command.Run(() => { using (var form = new MelbeMex.FormCrop()) form.ShowDialog(); }).Select(s => s.Split(':')[0]));
        }
    }
}
