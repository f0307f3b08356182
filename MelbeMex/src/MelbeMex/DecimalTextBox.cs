using System.Globalization;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Text box for decimal numbers: lets through digits, one decimal separator, a leading minus
    /// and backspace; pasting is not filtered here.
    /// </summary>
    public class DecimalTextBox : TextBox
    {
        public DecimalTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var ch = e.KeyChar;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            if (char.IsDigit(ch) || ch == 8)
            {
            }
            else if ((ch == '.' || ch == ',') && !Text.Contains(separator))
            {
                // Either key types the culture's separator.
                e.KeyChar = separator[0];
            }
            else if (ch == '-' && SelectionStart == 0 && !Text.Contains("-"))
            {
            }
            else
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }
    }
}
