/*
 * A TextBox that lets only typed digits and Backspace through and swallows every other key press.
 */
using System.Windows.Forms;

namespace MelbeMex
{
    public class NumericTextBox : TextBox
    {
        public NumericTextBox()
        {
            this.KeyPress += new KeyPressEventHandler (NumericTextBox_KeyPress);
        }

        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var ch = e.KeyChar;
            if ((ch == '@'))
            {
                e.Handled = true;
                return;
            }

            // Character code 8 is Backspace, allowed so that entered digits can be deleted.
            if (!char.IsDigit(ch) && ch != 8)
            {
                e.Handled = true;
            }
        }
    }
}
