/*
 * A dialog that lists every StatusMarOrder value by its description, preselects the status it was
 * given and returns the chosen value as MOD_STATUS.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Changes the state of a material order line; MOD_STATUS is the chosen state.
    /// </summary>
    public class FormCorrectMatOrder : SimpleDialog
    {
        private ComboBox cmbStatus;

        public int? MOD_STATUS { get; private set; }

        public FormCorrectMatOrder(int status)
            : base("FormCorrectMatOrder", "Popravek stanja")
        {
            cmbStatus = AddField("Status", "Stanje:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbStatus.DisplayMember = "Text";
            cmbStatus.ValueMember = "Value";
            cmbStatus.DataSource = Enum.GetValues(typeof(StatusMarOrder)).Cast<StatusMarOrder>()
                .Select(s => new { Value = (int)s, Text = InputBoxListType.GetDescription(s) }).ToList();
            // The incoming status is selected on Load, once the bound list is in place.
            Load += (sender, e) => cmbStatus.SelectedValue = status;
        }

        protected override bool Accept()
        {
            // SelectedValue holds the int Value of the chosen item; with nothing selected it is
            // null and Accept returns false.
            MOD_STATUS = cmbStatus.SelectedValue as int?;
            return MOD_STATUS.HasValue;
        }
    }
}
