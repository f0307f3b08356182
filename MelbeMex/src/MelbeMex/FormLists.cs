using System;
using System.Data;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Report lists (LISTS), by list type (LIST_ART). Opened from an order's print screen
    /// (FromOrder) it starts on SelectReportId and carries the order's print data.
    /// </summary>
    public class FormLists : TableEditForm
    {
        public bool FromOrder { get; set; }
        public int SelectReportId { get; set; }
        public DataTable MasterData { get; set; }
        public DataTable MasterData2 { get; set; }
        public DataTable OrderData { get; set; }
        public string OrKey { get; set; }
        public int SessionId { get; set; }

        private string listName;

        public FormLists()
            : base("FormLists", "Izpisi", "LISTS", "LIST_ID", null, LookupTypes.Lists)
        {
            string listDesc;
            ListHelper.GetListNameDesc(out listName, out listDesc);
            Load += FormLists_Load;
        }

        private void FormLists_Load(object sender, EventArgs e)
        {
            LoadTable();
            if (FromOrder && SelectReportId != 0)
                bindingSource.Position = bindingSource.Find(keyField, SelectReportId);
        }

        /// <summary>
        /// The lists of type listArt ("" or "-1" for all) whose name contains filter.
        /// </summary>
        public void LoadData(string listArt, string filter)
        {
            if (table == null)
                LoadTable();
            string flt = "1=1";
            int art;
            if (int.TryParse(listArt, out art) && art >= 0)
                flt += " AND LIST_ART = " + art;
            if (!string.IsNullOrEmpty(filter))
                flt += " AND " + listName + " LIKE '%" + Escape(filter) + "%'";
            SetListFilter(flt);
        }

        /// <summary>
        /// The lists of the type the lookup tab stands for (its name ends in the type number).
        /// </summary>
        public void SetFilter(string tabPageName)
        {
            string digits = string.Empty;
            for (int i = tabPageName.Length - 1; i >= 0 && char.IsDigit(tabPageName[i]); i--)
                digits = tabPageName[i] + digits;
            LoadData(digits, string.Empty);
        }

        public void listsDataGridViewDobleClick()
        {
            TakeCurrent();
            if (FromOrder)
                DialogResult = DialogResult.OK;
        }
    }
}
