using System;

namespace MelbeMex
{
    /// <summary>
    /// Workers (WORKERS), listed by work group and searched by any field.
    /// </summary>
    public class FormWorkers : TableEditForm
    {
        public FormWorkers()
            : base("FormWorkers", "Delavci", "WORKERS", "WORK_KEY", "WORK_NAME1", LookupTypes.Workers)
        {
            Load += (sender, e) => { if (table == null) LoadTable(); };
        }

        /// <summary>
        /// Only the workers of work group workGroup (all without one).
        /// </summary>
        public void LoadWorkers(string workGroup)
        {
            if (table == null)
                LoadTable();
            SetListFilter(string.IsNullOrEmpty(workGroup) ? null : "WORK_GROUP = '" + Escape(workGroup) + "'");
        }

        /// <summary>
        /// The workers whose field contains desc (all without one).
        /// </summary>
        public void LoadWorkersName(string field, string desc)
        {
            if (table == null)
                LoadTable();
            SetListFilter(string.IsNullOrEmpty(desc) ? null : field + " LIKE '%" + Escape(desc) + "%'");
        }

        public void LoadWorkersWorkGroupName(string workGroup, string field, string desc)
        {
            if (table == null)
                LoadTable();
            SetListFilter(field + " LIKE '%" + Escape(desc) + "%' AND WORK_GROUP = '" + Escape(workGroup) + "'");
        }

        public void WorkersDataGridViewDobleClick()
        {
            TakeCurrent();
        }
    }
}
