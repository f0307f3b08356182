/*
 * Lists every value of one of four enums, chosen by the mode, and exchanges the choice with the
 * caller as the value's number. The incoming SelectedIndex is preselected when the form is shown;
 * double-click or closing takes the selected item back.
 */
using System;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Choice of one value of the enum the mode names; SelectedIndex is the value's number.
    /// </summary>
    public class FormSelectEnum : FormPlain
    {
        public int SelectedIndex { get; set; }

        private ListBox lst;

        public FormSelectEnum(FormSelectEnumModes mode) : base(mode.ToString())
        {
            // Any mode other than the first three falls through to ComplexOperations.
            Type type = mode == FormSelectEnumModes.ElementType ? typeof(ElementTypes)
                : mode == FormSelectEnumModes.ComplexType ? typeof(ComplexTypes)
                : mode == FormSelectEnumModes.Operation ? typeof(Operations)
                : typeof(ComplexOperations);
            lst = AddWide(new ListBox { Width = 260, Height = 300 });
            foreach (object v in Enum.GetValues(type)) lst.Items.Add(v);
            lst.DoubleClick += (s, e) => { if (lst.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
            AddButtons();
            Shown += (s, e) =>
            {
                foreach (object v in lst.Items)
                    if (Convert.ToInt32(v) == SelectedIndex) lst.SelectedItem = v;
            };
            // Runs on every close with a selected item, whatever the dialog result.
            FormClosing += (s, e) => { if (lst.SelectedItem != null) SelectedIndex = Convert.ToInt32(lst.SelectedItem); };
        }
    }
}
