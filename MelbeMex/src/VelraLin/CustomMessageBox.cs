/*
 * Modal question box whose number of buttons is the numeric value of a CustomMessageBoxTypes
 * value. The constructor builds that many buttons. The caller then sets Message, and each button's
 * text and ButtonActions tag through the Btn1 to Btn4 properties. A click copies that button's tag
 * into ButtonAction and closes the box with DialogResult.OK. Callers therefore read ButtonAction,
 * not the dialog result. Closing from the title bar leaves the Cancel default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelraLin;

namespace VelraLin
{
    /// <summary>
    /// Question with two to four answer buttons of the caller's own texts. Each button carries a
    /// ButtonActions tag; the pressed button's tag is ButtonAction (Cancel when the box is closed
    /// without a button).
    /// </summary>
    public class CustomMessageBox : Form
    {
        private Label lblMessage;
        private Button[] buttons;
        private FlowLayoutPanel panelButtons;

        public ButtonActions ButtonAction { get; private set; } = ButtonActions.Cancel;

        /// <summary>
        /// Height of the box's client area in pixels, for a message of many lines.
        /// </summary>
        public int SetClientSizeHeight { set { ClientSize = new Size(ClientSize.Width, value); } }

        public CustomMessageBox(CustomMessageBoxTypes type)
        {
            lblMessage = new Label();
            panelButtons = new FlowLayoutPanel();
            // The enum value is used as the button count, so each CustomMessageBoxTypes value must
            // equal the number of buttons it stands for. Buttons beyond the fourth have no
            // BtnNText or BtnNTag property to reach them.
            buttons = new Button[(int)type];
            SuspendLayout();

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Name = "lblMessage";
            lblMessage.Padding = new Padding(12);
            lblMessage.TextAlign = ContentAlignment.MiddleLeft;

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 40;
            panelButtons.Name = "panelButtons";
            // Buttons are built from the last index down and added to a right-to-left panel, so
            // the first one added sits at the far right. With three buttons the order on screen is
            // btn1, btn2, btn3, from left to right.
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                var button = new Button { Name = "btn" + (i + 1), AutoSize = true, MinimumSize = new Size(90, 27) };
                button.Click += (sender, e) =>
                {
                    // The click handler casts the Tag to ButtonActions, so every button needs its
                    // BtnNTag set before the box is shown.
                    ButtonAction = (ButtonActions)((Button)sender).Tag;
                    // Setting DialogResult closes the modal box. OK only signals that some button
                    // was pressed.
                    DialogResult = DialogResult.OK;
                };
                buttons[i] = button;
                panelButtons.Controls.Add(button);
            }

            // This is the default size. SetClientSizeHeight later changes only the height and
            // keeps this width of 460.
            ClientSize = new Size(460, 150);
            Controls.Add(lblMessage);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomMessageBox";
            StartPosition = FormStartPosition.CenterParent;
            Text = Application.ProductName;
            ResumeLayout(false);
        }

        public string Message { get { return lblMessage.Text; } set { lblMessage.Text = value; } }

        public string Btn1Text { get { return ButtonText(0); } set { SetText(0, value); } }
        public string Btn2Text { get { return ButtonText(1); } set { SetText(1, value); } }
        public string Btn3Text { get { return ButtonText(2); } set { SetText(2, value); } }
        public string Btn4Text { get { return ButtonText(3); } set { SetText(3, value); } }
        public ButtonActions Btn1Tag { get { return ButtonTag(0); } set { SetTag(0, value); } }
        public ButtonActions Btn2Tag { get { return ButtonTag(1); } set { SetTag(1, value); } }
        public ButtonActions Btn3Tag { get { return ButtonTag(2); } set { SetTag(2, value); } }
        public ButtonActions Btn4Tag { get { return ButtonTag(3); } set { SetTag(3, value); } }

        /// <summary>
        /// An index past the number of buttons is ignored on set, and on get it gives null or
        /// Cancel. Setting Btn3Text or Btn4Text on a two-button box therefore does nothing.
        /// </summary>
        private string ButtonText(int i) { return i < buttons.Length ? buttons[i].Text : null; }
        private void SetText(int i, string text) { if (i < buttons.Length) buttons[i].Text = text; }
        /// <summary>
        /// A button whose tag was never set reports Cancel here, the same value ButtonAction starts
        /// with.
        /// </summary>
        private ButtonActions ButtonTag(int i) { return i < buttons.Length && buttons[i].Tag != null ? (ButtonActions)buttons[i].Tag : ButtonActions.Cancel; }
        private void SetTag(int i, ButtonActions tag) { if (i < buttons.Length) buttons[i].Tag = tag; }
    }
}
