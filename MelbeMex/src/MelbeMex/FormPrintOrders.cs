using System;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Orders to print: the order list by year, offers or work orders and their status, as in
    /// the order screen; a double click opens the workshop print of the order.
    /// </summary>
    public class FormPrintOrders : TableEditForm
    {
        public FormPrintOrders()
            : base("FormPrintOrders", "Izpisi naročil", "ORDERS", "OR_KEY", "OR_SUBJ", LookupTypes.PrintOrders)
        {
            btnSave.Visible = false;
            Load += (sender, e) => { if (table == null) LoadTable(); };
        }

        /// <summary>
        /// All orders whose subject contains filter.
        /// </summary>
        public void FillList(string filter, bool fillPos)
        {
            if (table == null)
                LoadTable();
            SetListFilter(string.IsNullOrEmpty(filter) ? null : "OR_SUBJ LIKE '%" + Escape(filter) + "%'");
        }

        /// <summary>
        /// The orders of the years from yearFrom to yearTo; type2 "Ponudbe" keeps the offers,
        /// "Delovni nalogi" the work orders, of status type3.
        /// </summary>
        public void LoadPrintOrders(string yearFrom, string yearTo, string type2 = null, int type3 = -1)
        {
            if (table == null)
                LoadTable();
            DateTime from, to;
            if (!DateTime.TryParse(yearFrom + "-01-01", out from) || !DateTime.TryParse(yearTo + "-12-31", out to))
            {
                SetListFilter(null);
                return;
            }
            string filter = "OR_DATE_OFF >= #" + from.ToString("MM/dd/yyyy") + "# AND OR_DATE_OFF <= #" + to.ToString("MM/dd/yyyy") + "#";
            if (type2 == "Ponudbe")
                filter += " AND OR_ORDER_NR IS NULL" + (type3 >= 0 ? " AND OR_OFFER_STATUS = " + type3 : string.Empty);
            else if (type2 == "Delovni nalogi")
                filter += " AND OR_ORDER_NR IS NOT NULL" + (type3 >= 0 ? " AND OR_ORDER_STATUS = " + type3 : string.Empty);
            SetListFilter(filter);
        }

        public void OrdersDataGridViewDobleClick()
        {
            TakeCurrent();
            var row = bindingSource.Current as System.Data.DataRowView;
            if (row == null)
                return;
            using (var form = new FormPrintWorkshop(0, row["OR_KEY"].ToString(), row["OR_ORDER_NR"].ToString()))
                form.ShowDialog(this);
        }
    }
}
