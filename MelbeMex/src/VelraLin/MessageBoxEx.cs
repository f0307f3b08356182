/*
 * Builds and shows a modal two-button dialog at call time. It returns OK when the yes button is
 * chosen and Cancel for the no button. Each call creates a new form and three new controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelraLin {
    public static class MessageBoxEx {
        public static DialogResult Show(Form parent, String title, 
            String promptText, String yesText, String noText) {
            Form form = new Form();
            Label label = new Label();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            buttonOk.Text = yesText;
            buttonCancel.Text = noText;

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 19, 372, 13);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, buttonOk, buttonCancel });
            // Widens the client area to the label's right edge plus 10 pixels, with 300 as the
            // minimum; the height of 107 set above is kept.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // With these two settings, Enter presses the yes button and Escape presses the no
            // button.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            // This replaces the CenterScreen set above; together with ShowDialog(parent) it
            // centres the dialog on that parent.
            form.StartPosition = FormStartPosition.CenterParent;

            return form.ShowDialog(parent);
        }
    }
}
