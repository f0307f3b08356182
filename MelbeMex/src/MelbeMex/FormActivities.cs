using System;

namespace MelbeMex
{
    /// <summary>
    /// Activities (ACTIVITIES), grouped into three levels of activity types (ACT_ART1..3).
    /// </summary>
    public class FormActivities : TableEditForm
    {
        public FormActivities()
            : base("FormActivities", "Dejavnosti", "ACTIVITIES", "ACT_KEY", "ACT_DESC", LookupTypes.Activities)
        {
            Load += (sender, e) => { if (table == null) LoadTable(); };
        }

        /// <summary>
        /// level 0 lists all activities; 1 to 3 those whose type of that level is tabPage. search
        /// is a LIKE pattern on the description.
        /// </summary>
        public void LoadActivites(int level = 0, int tabPage = 0, string search = "")
        {
            if (table == null)
                LoadTable();
            string filter = level == 0 ? "ACT_KEY <> ''" : "ACT_ART" + level + " = " + tabPage;
            if (!string.IsNullOrEmpty(search))
                filter += " AND ACT_DESC LIKE '" + Escape(search) + "'";
            SetListFilter(filter);
        }

        public void aCTIVITIESDataGridViewDobleClick()
        {
            TakeCurrent();
        }
    }
}
