using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Text box with a small button docked on its right edge, for picking a value from a lookup.
    /// Forms hook the button's Click; RightMargin keeps the text clear of the button.
    /// </summary>
    public class TextBoxButton : TextBox
    {
        private const int EM_SETMARGINS = 0xD3;
        private const int EC_RIGHTMARGIN = 2;

        private int rightMargin;

        public Button Button { get; }

        public TextBoxButton()
        {
            Button = new Button
            {
                Name = "btn",
                Text = "...",
                Dock = DockStyle.Right,
                Size = new System.Drawing.Size(14, 16),
                TabStop = false,
                Cursor = Cursors.Default
            };
            Controls.Add(Button);
        }

        /// <summary>
        /// Right text margin in pixels (the button's width is a good value).
        /// </summary>
        public int RightMargin
        {
            get { return rightMargin; }
            set
            {
                rightMargin = value;
                SetMargin();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetMargin();
        }

        private void SetMargin()
        {
            // The edit control's own margin message exists only on Windows.
            if (IsHandleCreated && Environment.OSVersion.Platform == PlatformID.Win32NT)
                SendMessage(Handle, EM_SETMARGINS, (IntPtr)EC_RIGHTMARGIN, (IntPtr)(rightMargin << 16));
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
