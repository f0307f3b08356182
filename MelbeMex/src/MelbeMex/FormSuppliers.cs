using System;

namespace MelbeMex
{
    /// <summary>
    /// Suppliers (SUPPLIERS). SuppKey is the key of the last saved or chosen supplier;
    /// ShowBaseData opens the form on the supplier's base data only, without the list.
    /// </summary>
    public class FormSuppliers : TableEditForm
    {
        public string SuppKey { get; set; }
        public bool ShowBaseData { get; set; }

        public FormSuppliers()
            : base("FormSuppliers", "Dobavitelji", "SUPPLIERS", "SUPP_KEY", "SUPP_NAME1", LookupTypes.Suppliers)
        {
            Load += FormSuppliers_Load;
        }

        private void FormSuppliers_Load(object sender, EventArgs e)
        {
            if (table == null)
                LoadTable();
            if (ShowBaseData)
            {
                HideList();
                if (!string.IsNullOrEmpty(SuppKey))
                    bindingSource.Position = bindingSource.Find(keyField, SuppKey);
            }
        }

        /// <summary>
        /// Lists the suppliers whose name contains filter (all without one).
        /// </summary>
        public void LoadSuppliers(string filter = null)
        {
            if (table == null)
                LoadTable();
            SetListFilter(string.IsNullOrEmpty(filter) ? null : "SUPP_NAME1 LIKE '%" + Escape(filter) + "%'");
        }

        public void SuppliersDataGridViewDobleClick()
        {
            TakeCurrent();
            SuppKey = KeyValue;
        }

        protected override void OnSaved()
        {
            SuppKey = CurrentKey;
        }
    }
}
