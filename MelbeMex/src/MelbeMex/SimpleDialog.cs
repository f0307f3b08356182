/*
 * Builds a fixed-size dialog with a two-column field table filling the client area and a
 * right-to-left button strip docked below it. Derived dialogs call AddField or AddText after this
 * base constructor has set the form's Name, which AddField uses as the translation prefix. OK or
 * Enter runs Accept, and only a true result sets DialogResult to OK.
 */
using System.Drawing;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// The layout the small input dialogs share: labelled fields one under the other and OK and
    /// Cancel at the bottom.
    /// </summary>
    public class SimpleDialog : Form
    {
        protected TableLayoutPanel panelFields;
        protected Button btnOK;
        protected Button btnCancel;
        private FlowLayoutPanel panelButtons;

        /// <summary>
        /// The name is both the form's Name and the title's translation key; title is used when
        /// LangSupp.Data or its result is null.
        /// </summary>
        protected SimpleDialog(string name, string title)
        {
            panelFields = new TableLayoutPanel();
            panelButtons = new FlowLayoutPanel();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            panelFields.AutoScroll = true;
            // Column 0 grows to the widest label and column 1 takes the remaining width.
            panelFields.ColumnCount = 2;
            panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelFields.Dock = DockStyle.Fill;
            panelFields.Name = "panelFields";
            panelFields.Padding = new Padding(8);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = LangSupp.Common?.LoadString("Cancel", "Prekliči") ?? "Prekliči";

            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            // OK has no DialogResult of its own, so a false Accept leaves a modal dialog open.
            btnOK.Click += (sender, e) => { if (Accept()) DialogResult = DialogResult.OK; };

            // With right-to-left flow the first control added sits rightmost, so Cancel ends up
            // right of OK.
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOK);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 38;
            panelButtons.Name = "panelButtons";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(420, 200);
            Controls.Add(panelFields);
            // Added after the fill panel, the bottom strip is docked first, and panelFields gets
            // only the space above it.
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = name;
            StartPosition = FormStartPosition.CenterParent;
            Text = LangSupp.Data?.LoadString(name, title) ?? title;
            ResumeLayout(false);
        }

        /// <summary>
        /// A label (translated under the form's name and key) and the control beside it.
        /// </summary>
        protected T AddField<T>(string key, string label, T control) where T : Control
        {
            var lbl = new Label();
            lbl.Anchor = AnchorStyles.Left;
            lbl.AutoSize = true;
            lbl.Name = "lbl" + key;
            lbl.Text = LangSupp.Data?.LoadString(Name + "." + key, label) ?? label;
            control.Dock = DockStyle.Fill;
            control.Name = "text" + key;
            // The table fills cells left to right, so the label lands in column 0 and its control
            // in column 1 of the same row; key "Code" on form "dlgX" gives "lblCode", "textCode"
            // and the translation key "dlgX.Code".
            panelFields.Controls.Add(lbl);
            panelFields.Controls.Add(control);
            return control;
        }

        protected TextBox AddText(string key, string label, bool readOnly = false)
        {
            return AddField(key, label, new TextBox { ReadOnly = readOnly });
        }

        /// <summary>
        /// Checks and takes over the input when OK is pressed; false keeps the dialog open.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }
    }
}
