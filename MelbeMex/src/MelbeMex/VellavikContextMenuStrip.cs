using System;
using System.Data;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Context menu for the forms' text boxes. Dist lets the user pick a distance in the drawing
    /// for the box: it marks the form (IFormContextMenuAction) and closes it with OK, and the
    /// caller opens the distance picker and shows the form again. AssignAll writes the box's value
    /// into the same field of every row of the binding source the box is bound to.
    /// </summary>
    public class VellavikContextMenuStrip : ContextMenuStrip
    {
        public enum MenuItem
        {
            Dist,
            AssignAll
        }

        private readonly Form form;

        public VellavikContextMenuStrip(Form form, MenuItem menuItem)
        {
            this.form = form;

            if (menuItem == MenuItem.Dist)
                Items.Add(LangSupp.Common?.LoadString("ContextMenu.Distance", "Razdalja") ?? "Razdalja", null, Dist_Click);
            else if (menuItem == MenuItem.AssignAll)
                Items.Add(LangSupp.Common?.LoadString("ContextMenu.AssignAll", "Dodeli vsem") ?? "Dodeli vsem", null, AssignAll_Click);
        }

        private void Dist_Click(object sender, EventArgs e)
        {
            var action = form as IFormContextMenuAction;
            var textBox = SourceControl as TextBox;
            if (action == null || textBox == null)
                return;

            action.CurrentTextBox = textBox;
            action.ActionContext = true;
            form.DialogResult = DialogResult.OK;
        }

        private void AssignAll_Click(object sender, EventArgs e)
        {
            var textBox = SourceControl as TextBox;
            Binding binding = textBox?.DataBindings["Text"];
            var bindingSource = binding?.DataSource as BindingSource;
            if (bindingSource == null)
                return;

            string field = binding.BindingMemberInfo.BindingField;
            bindingSource.EndEdit();
            foreach (object item in bindingSource.List)
            {
                var row = item as DataRowView;
                if (row == null)
                    continue;
                row[field] = string.IsNullOrEmpty(textBox.Text) ? DBNull.Value : textBox.Text;
                row.EndEdit();
            }
        }
    }
}
