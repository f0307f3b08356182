using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Material lookups of the order element fields, as on the element screen.
    /// </summary>
    public partial class FormOrders
    {
        /// <summary>
        /// Opens the material lookup starting from value (CellValue2); on OK returns the chosen
        /// key and thickness and marks the elements changed. For the main material box the
        /// lookup's filter name is set only while the box is empty.
        /// </summary>
        private void showPage(string value, object sender, ref string keyValue, ref string matThick)
        {
            CellValue2.Value2 = value;
            using (FormLookup ulp = new FormLookup(LookupTypes.LookupMaterials))
            {
                if (((TextBoxButton)sender).Name == "textOE_MAT1_KEY")
                {
                    if (string.IsNullOrEmpty(textOE_MAT1_KEY.Text))
                        ulp.LookUpSettings = "textOE_MAT1_KEY";
                }
                else
                {
                    ulp.LookUpSettings = ((TextBoxButton)sender).Name;
                }

                if (ulp.ShowDialog() == DialogResult.OK)
                {
                    keyValue = ulp.KeyValue;
                    matThick = ulp.MatThick;
                    btnSaveOrElements.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Like showPage, with the list narrowed to boards and veneers (FilterPloseFurnir).
        /// </summary>
        private void ShowPageFB(string value, object sender, ref string keyValue, ref string matThick)
        {
            CellValue2.Value2 = value;
            using (FormLookup ulp = new FormLookup(LookupTypes.LookupMaterials))
            {
                ulp.LookUpSettings = ((TextBoxButton)sender).Name;
                ulp.Filter = ulp.FilterPloseFurnir();
                if (ulp.ShowDialog() == DialogResult.OK)
                {
                    keyValue = ulp.KeyValue;
                    matThick = ulp.MatThick;
                    btnSaveOrElements.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Writes value into column of the current order element row and marks the elements
        /// changed.
        /// </summary>
        private void SetValueOrElements(string column, string value)
        {
            if (dgvORELEMENTS.CurrentCell == null)
                return;
            // A value its column cannot hold (an empty number) is dropped, as Windows' grid hands it to
            // DataError, which ignores it; Mono's grid throws.
            try { dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells[column].Value = value; }
            catch (System.ArgumentException) { }
            btnSaveOrElements.Enabled = true;
        }
    
        // Leaving a material box checks the key against the row and takes the material's
        // thickness; the edge boxes also redraw the edge picture.
        private void textOE_EF_MAT_Leave(object sender, System.EventArgs e) { ValidateTextBox(sender, true, true); }
        private void textOE_EB_MAT_Leave(object sender, System.EventArgs e) { ValidateTextBox(sender, true, true); }
        private void textOE_EL_MAT_Leave(object sender, System.EventArgs e) { ValidateTextBox(sender, true, true); }
        private void textOE_ER_MAT_Leave(object sender, System.EventArgs e) { ValidateTextBox(sender, true, true); }
        private void TextOE_MAT1_KEY_Leave(object sender, System.EventArgs e) { ValidateTextBox(sender, true); }
        private void TextOE_MAT2_KEY_Leave(object sender, System.EventArgs e) { ValidateTextBox(sender, true); }
    }
}
