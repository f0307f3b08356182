/*
 * Shows long text in a modal 520 by 320 window, centred on its parent, where a read-only multiline
 * box with both scroll bars fills the space above a bottom strip of buttons. ShowMessage and
 * ShowDelete both go through Show with OK or Yes/No buttons, and each button closes the window
 * with its own DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Message boxes for texts too long for a plain one: the text is shown in a scrollable box.
    /// </summary>
    public static class VellavikDialog
    {
        /// <summary>
        /// Shows text with an OK button.
        /// </summary>
        public static void ShowMessage(string text, string caption)
        {
            Show(text, caption, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Asks whether to go on with a deletion; Yes or No.
        /// </summary>
        public static DialogResult ShowDelete(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.YesNo);
        }

        private static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            using (var form = new Form())
            {
                var textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = text };
                var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 38 };
                // The strip flows right to left, so the first button added sits rightmost: No ends
                // up to the right of Yes.
                if (buttons == MessageBoxButtons.YesNo)
                {
                    panelButtons.Controls.Add(new Button { Text = LangSupp.Common?.LoadString("No", "Ne") ?? "Ne", DialogResult = DialogResult.No });
                    panelButtons.Controls.Add(new Button { Text = LangSupp.Common?.LoadString("Yes", "Da") ?? "Da", DialogResult = DialogResult.Yes });
                }
                else
                {
                    var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                    panelButtons.Controls.Add(ok);
                    // Only the OK box gets an accept button, so Enter closes it with OK; the
                    // Yes/No box sets none.
                    form.AcceptButton = ok;
                }
                form.ClientSize = new Size(520, 320);
                form.Controls.Add(textBox);
                form.Controls.Add(panelButtons);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = caption;
                DialogResult result = form.ShowDialog();
                // Closing the window without a button gives Cancel; for Yes/No that becomes No, so
                // ShowDelete returns only Yes or No.
                return result == DialogResult.Cancel && buttons == MessageBoxButtons.YesNo ? DialogResult.No : result;
            }
        }
    }
}
