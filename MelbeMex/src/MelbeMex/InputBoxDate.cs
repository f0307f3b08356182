/*
 * Shows a modal date-entry prompt built in code: a label, a TextBoxDate prefilled from value, and
 * OK/Cancel buttons bound to dialog results. Show blocks until the form closes, then copies the
 * box text back through value whichever button was pressed, so callers must check the returned
 * DialogResult. The Shown handler preselects the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace MelbeMex
{
    public static class InputBoxDate
    {
        public static DialogResult Show(Form parent, string title, string promptText, ref string value, bool inCorner = false)
        {
            Form form = new Form();
            Label label = new Label();
            TextBoxDate textBox = new TextBoxDate();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 19, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width grows to fit the auto-sized label: a label ending at x=250 gives the 300
            // minimum, and one ending at x=400 gives 410.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            // inCorner puts the dialog at the top-left screen corner; otherwise it centers on the
            // parent, replacing the earlier CenterScreen setting.
            if (inCorner)
            {
                form.Location = new Point(0, 0);
                form.StartPosition = FormStartPosition.Manual;
            }
            else
                form.StartPosition = FormStartPosition.CenterParent;

            form.Shown += new EventHandler(form_Shown);

            DialogResult dialogResult = form.ShowDialog(parent);
            value = textBox.Text;
            return dialogResult;
        }

        private static void form_Shown(object sender, EventArgs e)
        {
            Form f = sender as Form;
            TextBox tb = null;
            // Takes the first TextBox among the form's top-level controls and selects all its
            // text, so typing replaces the prefilled value.
            foreach (Control c in f.Controls)
            {
                if (c is TextBox)
                {
                    tb = c as TextBox;
                    break;
                }
            }
            tb.SelectAll();
        }
    }
}
