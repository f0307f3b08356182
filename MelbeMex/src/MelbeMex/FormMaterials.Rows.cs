using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormMaterials
    {
        /// <summary>
        /// Removes the selected rows (or the current row when none is selected) of the hole grid
        /// that sent the key, and marks the material changed.
        /// </summary>
        private void DeleteSelectedRows(object sender)
        {
            var dgv = sender as DataGridView;
            if (dgv == null)
                return;
            if (dgv.SelectedRows.Count == 0 && dgv.CurrentRow != null && !dgv.CurrentRow.IsNewRow)
                dgv.Rows.Remove(dgv.CurrentRow);
            foreach (DataGridViewRow row in dgv.SelectedRows)
            {
                if (!row.IsNewRow)
                    dgv.Rows.Remove(row);
            }
            btnSave.Enabled = true;
        }
    
        /// <summary>
        /// After a supplier was moved up or down and the list reloaded, selects it again.
        /// </summary>
        private void SetPosMsSuppUp(string suppKey)
        {
            int i = mATSUPPBindingSource.Find("MS_SUPP_KEY", suppKey);
            if (i >= 0)
                mATSUPPBindingSource.Position = i;
        }

        private void SetPosMsSuppDown(string suppKey)
        {
            SetPosMsSuppUp(suppKey);
        }
    }
}
