/*
 * Currency editing screen built on the shared table editor. On load it shows every row;
 * LoadCurrenciesName instead narrows the list to keys containing a given substring.
 */
using System;

namespace MelbeMex
{
    /// <summary>
    /// Currencies (CURRENCY).
    /// </summary>
    public class FormCurrency : TableEditForm
    {
        public FormCurrency()
            : base("FormCurrency", "Valute", "CURRENCY", "CUR_KEY", null, LookupTypes.LookupCurrency)
        {
            Load += (sender, e) => LoadCurrencies();
        }

        public void LoadCurrencies()
        {
            // The table is loaded only on first use; later calls reuse it and only replace the
            // list filter.
            if (table == null)
                LoadTable();
            SetListFilter(null);
        }

        /// <summary>
        /// The currencies whose key contains filter.
        /// </summary>
        public void LoadCurrenciesName(string filter)
        {
            if (table == null)
                LoadTable();
            SetListFilter("CUR_KEY LIKE '%" + Escape(filter) + "%'");
        }
    }
}
