/*
 * Declares a delegate type nested in FormDebiting that takes one int status and returns nothing.
 */
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormDebiting : System.Windows.Forms.Form
    {
        delegate void UpdateProgressBarHandler(int status);
    }
}
