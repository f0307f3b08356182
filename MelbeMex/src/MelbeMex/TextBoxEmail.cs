using System.Diagnostics;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Text box for an e-mail address; a double click opens a new mail to it.
    /// </summary>
    public class TextBoxEmail : TextBox
    {
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (Text.Trim().Contains("@"))
                Process.Start("mailto:" + Text.Trim());
        }
    }
}
