/*
 * Implementers expose a writable flag, a context menu strip and a current TextBox, all readable
 * and settable.
 */
#region - Using Directives - #region

using System.Windows.Forms;

#endregion - Using Directives - #region

namespace MelbeMex
{
    public interface IFormContextMenuAction
    {
        bool ActionContext
        {
            set;
            get;
        }

        VellavikContextMenuStrip mtproContext { get; set; }

        TextBox CurrentTextBox { get; set; }
    }
}
