using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace VelraLin
{
    /// <summary>
    /// First press tab twice to focus the tree, then arrow up/down to expand the initial selected path (if not already expanded).
    /// Then press shift-tab once to focus the path textbox.
    /// </summary>
    public class FolderNameEditor:UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Modal folder picker for a property grid; the grid shows a "..." button because of
            // the Modal style.
            using (FolderBrowserDialog f = new FolderBrowserDialog())
            {
                f.SelectedPath = (string)value;
                // The keys are queued before ShowDialog so they reach the dialog once it opens,
                // expanding the tree at the initial path.
                SendKeys.Send("{TAB}{TAB}{UP}{DOWN}");
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SendKeys.Send("{TAB}+{TAB}{F2}{END}");
                    // The returned path always ends in a backslash; on Cancel the value goes
                    // through the base editor, which returns it unchanged.
                    return f.SelectedPath + "\\";
                }
            }
            return base.EditValue(context, provider, value);
        }
    }
}
