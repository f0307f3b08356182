using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// The memo column's value and the supplier lookup of the supplier-price grid.
    /// </summary>
    public partial class FormMaterialEditor
    {
        /// <summary>
        /// The memo column (MAT_MEMO1) shows the material's memo, from the cached memo table when
        /// it holds the material, else from the row. Called directly (sender null), the cell is
        /// redrawn so it shows a memo just saved.
        /// </summary>
        private void dgvMaterialsEdit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName != "MAT_MEMO1") return;
            DataRowView drv = dgvMaterialsEdit.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null) return;

            DataRow cached = StoreDataTable.dtMatMemo.Columns.Contains("MAT_ID")
                ? StoreDataTable.dtMatMemo.Select("MAT_ID= '" + drv["MAT_ID"] + "'").FirstOrDefault()
                : null;
            byte[] data = cached != null ? cached["MAT_MEMO"] as byte[]
                : drv.Row.Table.Columns.Contains("MAT_MEMO") ? drv["MAT_MEMO"] as byte[] : null;
            e.Value = data == null ? string.Empty : Encoding.UTF8.GetString(data);

            if (sender == null)
                dgvMaterialsEdit.InvalidateCell(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Picks the supplier of the current supplier-price row.
        /// </summary>
        private void LookUpSuppliers()
        {
            try
            {
                if (dgvMATSUPP.CurrentCell == null) return;
                DataGridViewCell cell = dgvMATSUPP.CurrentCell;
                CellValue2.Value2 = Convert.ToString(cell.Value);
                using (FormLookup frmLookup = new FormLookup(LookupTypes.LookupSuppliers))
                {
                    if (frmLookup.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(frmLookup.KeyValue))
                    {
                        cell.Value = frmLookup.KeyValue;
                        dgvMATSUPP.NotifyCurrentCellDirty(true);
                        dgvMATSUPP.EndEdit();
                        mATERIALSBindingNavigatorSaveItem.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
