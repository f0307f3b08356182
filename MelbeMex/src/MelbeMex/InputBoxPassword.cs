/*
 * Builds a modal dialog at run time with a prompt label, a text box and OK/Cancel buttons, and
 * returns the pressed button's result while passing the edited text back through the ref
 * parameter. The text box is masked only once the form is shown: the Shown handler finds the first
 * TextBox among the form's controls, selects its text and sets the password character.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MelbeMex
{
    public static class InputBoxPassword
    {
        public static DialogResult Show(Form parent, string title, string promptText, ref string value, bool inCorner = false)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            // The incoming value pre-fills the box, and whatever the box holds when the dialog
            // closes is written back after ShowDialog returns, on Cancel as well as OK.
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
            // Width follows the auto-sized label: at least 300 pixels, otherwise the label's right
            // edge plus 10, so a label ending at 450 gives a 460-wide client area.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            // inCorner puts the dialog at the screen's top-left with Manual positioning; otherwise
            // CenterParent replaces the CenterScreen set above.
            if (inCorner)
            {
                form.Location = new Point(0, 0);
                form.StartPosition = FormStartPosition.Manual;
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterParent;
            }

            form.Shown += form_Shown;

            DialogResult dialogResult = form.ShowDialog(parent);
            value = textBox.Text;
            return dialogResult;
        }

        private static void form_Shown(object sender, EventArgs e)
        {
            Form f = sender as Form;
            TextBox box = null;
            // Controls are searched in the order they were added, so the first TextBox found is
            // the prompt's input box.
            foreach (Control c in f.Controls)
            {
                if (c is TextBox)
                {
                    box = c as TextBox;
                    break;
                }
            }
            box.SelectAll();
            box.PasswordChar = '*';
        }
    }
}
