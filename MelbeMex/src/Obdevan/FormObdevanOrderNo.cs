/*
 * Fixed-size dialog that asks for a single text key. The caller sets OrKey to propose a value,
 * shows the dialog, and reads OrKey back afterwards. OrKey reads and writes the text box directly,
 * so it works both before the form is shown and after it closes. Enter and Escape press OK and
 * Cancel.
 */
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace Obdevan
{
    /// <summary>
    /// Asks for the key of a new offer; OrKey is proposed by the caller and holds the typed key.
    /// </summary>
    public class FormObdevanOrderNo : Form
    {
        private readonly TextBox textKey;

        public FormObdevanOrderNo()
        {
            Name = "FormObdevanOrderNo";
            Text = LangSupp.Data.LoadString("FormObdevanOrderNo", "Šifra ponudbe");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            textKey = new TextBox { Dock = DockStyle.Top, Width = 240 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LangSupp.Data.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            // As in the other dialogs, the docked box is added before the Bottom button panel, so
            // the panel is laid out first and the text box sits above it.
            Controls.Add(textKey);
            Controls.Add(buttons);
        }

        public string OrKey
        {
            // The text is returned exactly as typed, with no trimming or check. It is also still
            // there after Cancel, so callers must test DialogResult before using the key.
            get { return textKey.Text; }
            set { textKey.Text = value; }
        }
    }
}
