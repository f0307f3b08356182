using System.Diagnostics;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Text box for a web address; a double click opens it in the browser.
    /// </summary>
    public class TextBoxWWW : TextBox
    {
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            string url = Text.Trim();
            if (url.Length == 0)
                return;
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                url = "http://" + url;
            Process.Start(url);
        }
    }
}
