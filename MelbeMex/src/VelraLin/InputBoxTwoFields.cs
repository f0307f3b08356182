/*
 * Shows a modal dialog built in code, with two labelled text boxes and OK and Cancel buttons, and
 * returns the edited strings through the ref parameters. Show lays out the controls through
 * Global.DpiRecalc and picks the button captions from the current culture name. It also hooks
 * form_Shown, which selects the text of the first box when the dialog appears.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MelbeMex;

namespace VelraLin
{
    public static class InputBoxTwoFields
    {
        /// <summary>
        /// Both ref values are overwritten with the box contents however the dialog closes, so the
        /// returned DialogResult tells whether they were confirmed.
        /// </summary>
        public static DialogResult Show(Form parent, string title, string promptText, ref string value, ref string value2, bool inCorner = false, int maxLen = 0, string promptText2 = "")
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            Label label2 = new Label();
            TextBox textBox2 = new TextBox();

            form.Text = title;
            label.Text = promptText;
            label2.Text = promptText2;
            textBox.Text = value;
            textBox2.Text = value2;

            // A maxLen of 0 keeps the TextBox default, and only the first box is limited.
            if (maxLen != 0)
            {
                textBox.MaxLength = maxLen;
            }

            // Captions depend on an exact culture-name match, so any other culture, for example
            // plain "sl" or "de-LI", gets the English captions.
            CultureInfo info = System.Globalization.CultureInfo.CurrentCulture;
            if (info.Name == "sl-SI")
            {
                buttonOk.Text = "Potrdi";
                buttonCancel.Text = "Prekliči";
            }
            else if (info.Name == "de-AT" || info.Name == "de-DE" || info.Name == "de-CH")
            {
                buttonOk.Text = "OK";
                buttonCancel.Text = "Abbrechen";
            }
            else if (info.Name == "hr-HR" || info.Name == "bs-Latn-BA" || info.Name == "sr-Latn-RS")
            {
                buttonOk.Text = "Potvrdi";
                buttonCancel.Text = "Otkaži";
            }
            else
            {
                buttonOk.Text = "OK";
                buttonCancel.Text = "Cancel";
            }
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Base-scale positions and sizes go through Global.DpiRecalc, stacking the first label
            // and box, then the second label and box, then the two buttons on one row.
            label.SetBounds(Global.DpiRecalc(9), Global.DpiRecalc(16), Global.DpiRecalc(372), Global.DpiRecalc(13));
            textBox.SetBounds(Global.DpiRecalc(12), Global.DpiRecalc(36), Global.DpiRecalc(372), Global.DpiRecalc(20));
            label2.SetBounds(Global.DpiRecalc(9), Global.DpiRecalc(60), Global.DpiRecalc(372), Global.DpiRecalc(13));
            textBox2.SetBounds(Global.DpiRecalc(12), Global.DpiRecalc(80), Global.DpiRecalc(276), Global.DpiRecalc(20));
            buttonOk.SetBounds(Global.DpiRecalc(228), Global.DpiRecalc(112), Global.DpiRecalc(75), Global.DpiRecalc(23));
            buttonCancel.SetBounds(Global.DpiRecalc(309), Global.DpiRecalc(112), Global.DpiRecalc(75), Global.DpiRecalc(23));

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(Global.DpiRecalc(396), Global.DpiRecalc(157));
            form.Controls.AddRange(new Control[] { label, textBox, label2, textBox2, buttonOk, buttonCancel });
            // The width grows to fit the auto-sized first label plus 10, but never drops below the
            // scaled 300, while the height stays as set above.
            form.ClientSize = new Size(Math.Max(Global.DpiRecalc(300), Global.DpiRecalc(label.Right + 10)), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            // inCorner places the dialog at the screen origin with manual positioning. Otherwise
            // the dialog is centred on parent, which replaces the CenterScreen set above.
            if (inCorner)
            {
                form.Location = new Point(0, 0);
                form.StartPosition = FormStartPosition.Manual;
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterParent;
            }

            form.Shown += new EventHandler(form_Shown);

            DialogResult dialogResult = form.ShowDialog(parent);
            value = textBox.Text;
            value2 = textBox2.Text;
            return dialogResult;
        }

        /// <summary>
        /// Picks the first TextBox in Controls order, which is the first box because it was added
        /// before the second. Selecting all of its text means typing replaces the old value.
        /// </summary>
        static void form_Shown(object sender, EventArgs e)
        {
            Form form = sender as Form;
            TextBox textBox = null;
            foreach (Control c in form.Controls)
            {
                if (c is TextBox)
                {
                    textBox = c as TextBox;
                    break;
                }
            }
            textBox.SelectAll();
        }
    }
}
