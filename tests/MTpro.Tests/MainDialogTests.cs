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
        public void CROP_SavesTheDraggedPartOfTheOpenedPicture()
        {
            string picture = System.IO.Path.GetFullPath("crop-in.png"), part = System.IO.Path.GetFullPath("crop-out.png");
            System.IO.File.Delete(part);
            using (var bitmap = new System.Drawing.Bitmap(40, 20))
            {
                bitmap.SetPixel(5, 5, System.Drawing.Color.Red);
                bitmap.Save(picture);
            }
            var files = Answer.Files(picture, part);

            var shown = Command.Run(() => { using (var form = new MelbeMex.FormCrop()) form.ShowDialog(); }, form =>
            {
                if (!(form is MelbeMex.FormCrop)) return files(form);
                // After this tick, so that the timer answers the file dialogs the buttons open.
                form.BeginInvoke((MethodInvoker)(() =>
                {
                    Answer.Press(form, "Odpri");
                    // A drag over the left half of the zoomed picture box: the picture's left half.
                    var box = Answer.Controls(form).OfType<PictureBox>().Single();
                    var handlers = typeof(MelbeMex.FormCrop).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);
                    handlers.Single(m => m.Name == "pictureBox1_MouseDown").Invoke(form, new object[] { box, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    handlers.Single(m => m.Name == "pictureBox1_MouseMove").Invoke(form, new object[] { box, new MouseEventArgs(MouseButtons.Left, 0, box.ClientSize.Width / 2, box.ClientSize.Height, 0) });
                    Answer.Press(form, "Shrani");
                    form.DialogResult = DialogResult.Cancel;
                }));
                return true;
            });

            Assert.Equal(new[] { "FormCrop", "DialogForm", "DialogForm" }, shown.Select(s => s.Split(':')[0]));
            using (var saved = new System.Drawing.Bitmap(part))
            {
                Assert.Equal(new System.Drawing.Size(20, 20), saved.Size);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), saved.GetPixel(5, 5).ToArgb());
            }
        }
    }
}
