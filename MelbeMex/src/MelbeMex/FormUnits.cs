/*
 * Edits the UNITS table with key and description columns through the table edit base form. The
 * table is loaded once, on first use, and the list can be shown whole or filtered on the
 * description.
 */
using System;

namespace MelbeMex
{
    /// <summary>
    /// Units of measure (UNITS).
    /// </summary>
    public class FormUnits : TableEditForm
    {
        public FormUnits()
            : base("FormUnits", "Enote", "UNITS", "UN_KEY", "UN_DESC", LookupTypes.LookupUnits)
        {
            Load += (sender, e) => LoadUnits();
        }

        public void LoadUnits()
        {
            // Loads the table only on first use; later calls reuse it and only change the filter.
            if (table == null)
                LoadTable();
            // A null filter shows every row.
            SetListFilter(null);
        }

        /// <summary>
        /// The units whose description contains filter.
        /// </summary>
        public void LoadUnitsName(string filter)
        {
            if (table == null)
                LoadTable();
            // Contains match: filter kg gives UN_DESC LIKE '%kg%' after Escape; an empty filter
            // matches every row.
            SetListFilter("UN_DESC LIKE '%" + Escape(filter) + "%'");
        }
    }
}
