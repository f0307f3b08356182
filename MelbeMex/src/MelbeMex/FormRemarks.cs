/*
 * Edits one remark text through the simple dialog base. The caller sets RemType and RemText before
 * showing it. On load RemType is appended to the title and the text is copied into the box. Accept
 * copies the box back into RemText.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// A remark text for the field RemType names.
    /// </summary>
    public class FormRemarks : SimpleDialog
    {
        private TextBox textRemark;

        public string RemType { get; set; }
        public string RemText { get; set; }

        public FormRemarks()
            : base("FormRemarks", "Opomba")
        {
            textRemark = AddField("Remark", "Opomba:", new TextBox { Multiline = true, Height = 120, ScrollBars = ScrollBars.Vertical });
            ClientSize = new Size(460, 220);
            // No default button, so Enter in the multiline box is not taken to close the dialog.
            AcceptButton = null;
            Load += (sender, e) => { Text = Text + " " + RemType; textRemark.Text = RemText; };
        }

        protected override bool Accept()
        {
            // Always accepts, so even an empty remark is returned.
            RemText = textRemark.Text;
            return true;
        }
    }
}
