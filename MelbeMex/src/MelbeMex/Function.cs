/*
 * Suspends or resumes layout on the controls of a collection, so many controls can be changed
 * without a re-layout after each change. Call it with true before the changes and with false
 * afterward on the same collection.
 */
using System;
using System.Windows.Forms;

namespace MelbeMex
{
	public static class Function
	{
		internal static void SuspendOrResumeLayout(Control.ControlCollection control, bool suspend)
		{
			// Only the immediate controls are visited; children nested inside panels or group
			// boxes are not recursed into.
			foreach (Control item in control)
            {
                // GetType().Equals matches the exact runtime type only, so a class derived from,
                // say, Panel is skipped unless it is listed itself.
                if (item.GetType().Equals(typeof(DateTimePicker))
                    || item.GetType().Equals(typeof(DecimalTextBox))
                    || item.GetType().Equals(typeof(NumericTextBox))
                    || item.GetType().Equals(typeof(PanelDoubleBuffer))
                    || item.GetType().Equals(typeof(VellavikGridView))
                    || item.GetType().Equals(typeof(PlanlesListView))
                    || item.GetType().Equals(typeof(PlanlesMatDataGridView))
                    || item.GetType().Equals(typeof(PlanlesTreeView))
                    || item.GetType().Equals(typeof(TextBoxButton))
                    || item.GetType().Equals(typeof(TextBoxDate))
                    || item.GetType().Equals(typeof(TextBoxEmail))
                    || item.GetType().Equals(typeof(TextBoxWWW))
                    || item.GetType().Equals(typeof(Label))
                    || item.GetType().Equals(typeof(Button))
                    || item.GetType().Equals(typeof(CheckBox))
                    || item.GetType().Equals(typeof(ComboBox))
                    || item.GetType().Equals(typeof(RadioButton))
                    || item.GetType().Equals(typeof(GroupBox))
                    || item.GetType().Equals(typeof(MenuStrip))
                    || item.GetType().Equals(typeof(ToolStripMenuItem))
                    || item.GetType().Equals(typeof(TabControl))
                    || item.GetType().Equals(typeof(GroupBox))
                    || item.GetType().Equals(typeof(Panel))
                    || item.GetType().Equals(typeof(TextBoxButton)))
                {
                    // ResumeLayout() without arguments also performs any pending layout on that
                    // control.
                    if (suspend)
                        item.SuspendLayout();
                    else
                        item.ResumeLayout();
                }
            }
		}
	}
}
