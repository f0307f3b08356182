using System;

namespace MelbeMex
{
    /// <summary>
    /// Customers (CUSTOMERS). CustKey is the key of the last saved customer, so a caller that
    /// opened the form for a new customer can pick it up.
    /// </summary>
    public class FormCustomers : TableEditForm
    {
        public string CustKey { get; set; }

        public FormCustomers()
            : base("FormCustomers", "Kupci", "CUSTOMERS", "CUST_KEY", "CUST_NAME1", LookupTypes.Customers)
        {
            Load += (sender, e) => { if (table == null) LoadTable(); };
        }

        /// <summary>
        /// Lists the customers whose name contains filter (all without one).
        /// </summary>
        public void LoadCustomer(string filter = null)
        {
            if (table == null)
                LoadTable();
            SetListFilter(string.IsNullOrEmpty(filter) ? null : "CUST_NAME1 LIKE '%" + Escape(filter) + "%'");
        }

        public void cUSTOMERSDataGridViewDobleClick()
        {
            TakeCurrent();
        }

        protected override void OnSaved()
        {
            CustKey = CurrentKey;
        }
    }
}
