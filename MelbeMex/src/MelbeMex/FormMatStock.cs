using System;
using System.Data;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Material stock (MATSTOCK): quantity and price per material. A double click on the list
    /// opens the material's stock card.
    /// </summary>
    public class FormMatStock : TableEditForm
    {
        public FormMatStock()
            : base("FormMatStock", "Zaloga", "MATSTOCK", "MST_MAT_KEY", null, LookupTypes.Stock)
        {
            Load += (sender, e) => { if (table == null) LoadTable(); };
        }

        /// <summary>
        /// The quantities the lookup tab lists (positive or negative ones; null: all).
        /// </summary>
        private string tabFilter;

        /// <summary>
        /// The stock of the materials whose key contains code (or desc, when no code is given),
        /// of the quantities the lookup tab lists.
        /// </summary>
        public void LoadFromLookUp(string desc, string code)
        {
            if (table == null)
                LoadTable();
            string search = string.IsNullOrEmpty(code) ? desc : code;
            string filter = string.IsNullOrEmpty(search) ? null : "MST_MAT_KEY LIKE '%" + Escape(search) + "%'";
            SetListFilter(tabFilter == null ? filter : filter == null ? tabFilter : filter + " AND " + tabFilter);
        }

        /// <summary>
        /// Search from a lookup tab: the positive and the negative quantities' tabs list only those,
        /// the search texts filter it.
        /// </summary>
        public void SetFilter(string tabPageName, string desc, string code)
        {
            tabFilter = tabPageName == "PozStock" ? "MST_QTY > 0" : tabPageName == "NegStock" ? "MST_QTY < 0" : null;
            LoadFromLookUp(desc, code);
        }

        /// <summary>
        /// The lookup's click on a row: the row becomes the current record.
        /// </summary>
        public void CellClick()
        {
            TakeCurrent();
        }

        /// <summary>
        /// Opens the stock card of the current material (modal when modal is set).
        /// </summary>
        public void ShowFormMatStockCard(bool modal)
        {
            string matKey = CurrentKey;
            if (string.IsNullOrEmpty(matKey))
                return;
            var card = new FormMatStockCard(matKey, Data.ReadString("MATERIALS", "MAT_DESC", matKey));
            if (modal)
            {
                using (card)
                    card.ShowDialog(this);
            }
            else
            {
                card.Show(this);
            }
        }
    }
}
