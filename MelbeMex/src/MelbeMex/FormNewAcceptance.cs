/*
 * Shows a dialog for the number and date of a new acceptance document. On load the number is
 * prefilled with the next free one, and both values are handed back through MdKey and MdDate once
 * Accept succeeds.
 */
using System;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Number and date of a new acceptance document; the number starts as the next free one.
    /// </summary>
    public class FormNewAcceptance : SimpleDialog
    {
        private TextBox textMdKey;
        private DateTimePicker dtpMdDate;

        public string MdKey { get; set; }
        public string MdDate { get; set; }

        public FormNewAcceptance()
            : base("FormNewAcceptance", "Nova prevzemnica")
        {
            textMdKey = AddText("MdKey", "Številka:");
            dtpMdDate = AddField("MdDate", "Datum:", new DateTimePicker { Format = DateTimePickerFormat.Short });
            // The number is fetched when the form loads, not when it is built. It is only a
            // suggestion, and the user may overwrite it.
            Load += (sender, e) => textMdKey.Text = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Prevzemnica);
        }

        protected override bool Accept()
        {
            // A blank or whitespace-only number rejects the dialog, and MdKey and MdDate are left
            // as they were.
            if (string.IsNullOrEmpty(textMdKey.Text.Trim()))
                return false;
            MdKey = textMdKey.Text.Trim();
            MdDate = dtpMdDate.Value.ToShortDateString();
            return true;
        }
    }
}
