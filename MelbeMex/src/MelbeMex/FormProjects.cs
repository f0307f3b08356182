using System;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Projects (PROJECTS). PrKey is the project to open on; SelectedPrKey the one chosen or
    /// saved. TranslateRoomMatrix holds the room matrix side names of the current language.
    /// </summary>
    public class FormProjects : TableEditForm
    {
        /// <summary>
        /// Texts of the room matrix sides.
        /// </summary>
        public class RoomMatrixTexts
        {
            public string Left { get; set; } = "L";
            public string Right { get; set; } = "D";
            public string Neutral { get; set; } = "N";
        }

        public string PrKey { get; set; }
        public string SelectedPrKey { get; set; }
        public RoomMatrixTexts TranslateRoomMatrix { get; set; } = new RoomMatrixTexts();

        public FormProjects()
            : base("FormProjects", "Projekti", "PROJECTS", "PR_KEY", "PR_DESC", LookupTypes.LookupProjects)
        {
            Load += FormProjects_Load;
        }

        /// <summary>
        /// A double click or Enter in the list chooses the project.
        /// </summary>
        public void ProjectsDataGridViewDobleClick()
        {
            TakeCurrent();
            SelectedPrKey = KeyValue;
            DialogResult = DialogResult.OK;
        }

        private void FormProjects_Load(object sender, EventArgs e)
        {
            LoadTable();
            if (!string.IsNullOrEmpty(PrKey))
                bindingSource.Position = bindingSource.Find(keyField, PrKey);
        }

        /// <summary>
        /// The projects that FormLookup.LoadProjects lists for the lookup's tab or search: those of
        /// the year date of PR_DATE; without it, those whose description contains desc (case-sensitive,
        /// as the database's LIKE), within the year tab chosen (Filter1.TabPageName; 0: all years).
        /// </summary>
        public void LoadProjects(string date = null, string desc = null)
        {
            if (table == null)
                LoadTable();
            int year = !string.IsNullOrEmpty(date) ? int.Parse(date) : Filter1.TabPageName;
            string filter = year == 0 ? null : "PR_DATE >= #01/01/" + year + "# AND PR_DATE < #01/01/" + (year + 1) + "#";
            if (string.IsNullOrEmpty(date) && !string.IsNullOrEmpty(desc))
                filter = "PR_DESC LIKE '%" + Escape(desc) + "%'" + (filter == null ? string.Empty : " AND " + filter);
            table.CaseSensitive = true;
            SetListFilter(filter);
        }

        protected override void OnSaved()
        {
            SelectedPrKey = CurrentKey;
        }
    }
}
