/*
 * Binds WinForms controls to object properties and adds form-wide keyboard shortcuts. Numeric text
 * boxes keep their decimal count and sign rule in the control's Tag as BindingParams, and the
 * Format and Parse handlers read that Tag on every conversion. The F10 shortcut likewise stores
 * its button in the form's Tag. The key handlers rely on KeyPreview so the form sees keys before
 * the focused control does.
 */
using System.Windows.Forms;

namespace ElvoRix
{
    public static class WinForm
    {
        private static void DoubleToString(object sender, ConvertEventArgs cevent)
        {
            string format = "";
            // Adds one optional digit per decimal place: dec 2 gives "0.##", so 3.456 shows as
            // "3.46" and 3.5 as "3.5".
            for(int i = 0; i < ((BindingParams)((Binding)sender).Control.Tag).dec; i++)
                format += "#";
            cevent.Value = ((double)cevent.Value).ToString("0." + format);
        }

        private static void StringToDouble(object sender, ConvertEventArgs cevent)
        {
            double value;
            // If parsing fails, value stays 0, so unreadable text is stored as zero.
            double.TryParse(cevent.Value.ToString(), out value);
            if (((BindingParams)((Binding)sender).Control.Tag).isUnsigned && value < 0)
            {
                MessageBox.Show("Negative values not allowed!");
                ((Binding)sender).Control.Focus();
                // The field's own value is handed back, so the data field stays unchanged and
                // focus on the box (a string left here the binding would convert itself).
                BindingManagerBase manager = ((Binding)sender).BindingManagerBase;
                cevent.Value = manager.GetItemProperties()[((Binding)sender).BindingMemberInfo.BindingField].GetValue(manager.Current);
                return;
            }
            cevent.Value = value;
        }

        public static void BindingNum(TextBox tBox, object obj, string prop, int dec, bool isUnsigned)
        {
            // The handlers cast this Tag back to BindingParams, so nothing else may overwrite the
            // box's Tag.
            tBox.Tag = new BindingParams(dec, isUnsigned);
            Binding bind = new Binding("Text", obj, prop);
            bind.Format += DoubleToString;
            bind.Parse += StringToDouble;
            tBox.DataBindings.Add(bind);
        }

        public static void BindingPic(PictureBox pBox, object obj, string prop)
        {
            pBox.DataBindings.Add("Tag", obj, prop);
        }

        public static void BindingStr(TextBox tBox, object obj, string prop)
        {
            tBox.DataBindings.Add("Text", obj, prop);
        }

        public static void BindingBool(CheckBox cBox, object obj, string prop)
        {
            cBox.DataBindings.Add("Checked", obj, prop);
        }

        public static void EnterIsTab(Form frm)
        {
            frm.KeyPreview = true;
            frm.KeyDown += frm_KeyDown;
        }

        private static void frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marking the key handled keeps Enter from reaching the focused control, and the
                // queued Tab moves focus onward.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        public static void CommitF10(Form frm, Button btn)
        {
            // Only one F10 button per form can be set this way, and the handler casts the form's
            // Tag back to a Button.
            frm.Tag = btn;
            frm.KeyPreview = true;
            frm.KeyDown += frm_KeyDownF10;
        }

        private static void frm_KeyDownF10(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                ((Button)((Form)sender).Tag).PerformClick();
            }
        }

        public static void CloseOnEsc(Form frm)
        {
            frm.KeyPreview = true;
            frm.KeyDown += frm_KeyDownEsc;
        }

        private static void frm_KeyDownEsc(object sender, KeyEventArgs e)
        {
            // Setting DialogResult closes a modal form.
            if (e.KeyCode == Keys.Escape)
            {
                ((Form)sender).DialogResult = DialogResult.Cancel;
            }
        }
    }
}
