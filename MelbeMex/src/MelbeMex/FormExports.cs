using System;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Export definitions (EXPORTS). Opened from an order's export screen (FromOrder) it starts
    /// on SelectExport.
    /// </summary>
    public class FormExports : TableEditForm
    {
        public bool FromOrder { get; set; }
        public string SelectExport { get; set; }

        public FormExports()
            : base("FormExports", "Izvozi", "EXPORTS", "EXP_NAME", "EXP_NAME", LookupTypes.Exports)
        {
            Load += FormExports_Load;
        }

        private void FormExports_Load(object sender, EventArgs e)
        {
            LoadTable();
            if (FromOrder && !string.IsNullOrEmpty(SelectExport))
                bindingSource.Position = bindingSource.Find(keyField, SelectExport);
        }

        /// <summary>
        /// The exports whose name contains filter.
        /// </summary>
        public void LoadData(string filter)
        {
            if (table == null)
                LoadTable();
            SetListFilter(string.IsNullOrEmpty(filter) ? null : "EXP_NAME LIKE '%" + Escape(filter) + "%'");
        }

        public void exportDataGridViewDobleClick()
        {
            TakeCurrent();
            if (FromOrder)
                DialogResult = DialogResult.OK;
        }
    }
}
