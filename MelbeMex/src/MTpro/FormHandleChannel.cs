using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Dialog of the handle channel: the element key of the profile and whether the channel is
    /// cut on the left and right. TopPosition tells whether the channel is under the topmost
    /// front. The values stay with the form between runs.
    /// </summary>
    public class FormHandleChannel : FormPlain
    {
        private static string lastElement = "";
        private static bool lastLeft = true, lastRight = true;

        public bool TopPosition { get; set; }
        public string Element { get { return txtElement.Text; } }
        public bool CutLeft { get { return chkLeft.Checked; } }
        public bool CutRight { get { return chkRight.Checked; } }

        private TextBox txtElement;
        private CheckBox chkLeft, chkRight;
        private Label lblPosition;

        public FormHandleChannel() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("HandleChannel", "Ročajni kanal"))
        {
            lblPosition = AddRow("Position", new Label { AutoSize = true });
            txtElement = AddRow("Element", new TextBox { Text = lastElement });
            chkLeft = AddWide(new CheckBox { Text = "Cut left", AutoSize = true, Checked = lastLeft });
            chkRight = AddWide(new CheckBox { Text = "Cut right", AutoSize = true, Checked = lastRight });
            AddButtons();
            Shown += (s, e) => lblPosition.Text = TopPosition ? "Topmost front" : "Lower front";
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                lastElement = txtElement.Text; lastLeft = chkLeft.Checked; lastRight = chkRight.Checked;
            };
        }
    }
}
