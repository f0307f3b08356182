/*
 * Writes the pending changes of a dsMaterials data set to the database through up to five table
 * adapters, one per table. UpdateAll runs an insert pass and an update pass in the order
 * UpdateOrder picks, then always runs the delete pass last. Each pass walks the tables in a fixed
 * order, selects the rows in the matching row state and hands them to that table's adapter,
 * summing the counts the adapters return. The update pass leaves out any row that the insert pass
 * collected.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MelbeMex.dsMaterialsTableAdapters
{
    public partial class TableAdapterManager : System.ComponentModel.Component
    {
        /// <summary>
        /// Each adapter field may be null; every pass then skips that table, so UpdateAll leaves
        /// its pending rows unwritten.
        /// </summary>
        private IDbConnection _connection;
        private MATORDERTableAdapter _mATORDERTableAdapter;
        private MATORDERDETTableAdapter _mATORDERDETTableAdapter;
        private MATERIALDOCTableAdapter _mATERIALDOCTableAdapter;
        private MATERIALDOCLINETableAdapter _mATERIALDOCLINETableAdapter;
        private MATSTOCKTableAdapter _mATSTOCKTableAdapter;
        public MATORDERTableAdapter MATORDERTableAdapter { get { return _mATORDERTableAdapter; } set { _mATORDERTableAdapter = value; } }
        public MATORDERDETTableAdapter MATORDERDETTableAdapter { get { return _mATORDERDETTableAdapter; } set { _mATORDERDETTableAdapter = value; } }
        public MATERIALDOCTableAdapter MATERIALDOCTableAdapter { get { return _mATERIALDOCTableAdapter; } set { _mATERIALDOCTableAdapter = value; } }
        public MATERIALDOCLINETableAdapter MATERIALDOCLINETableAdapter { get { return _mATERIALDOCLINETableAdapter; } set { _mATERIALDOCLINETableAdapter = value; } }
        public MATSTOCKTableAdapter MATSTOCKTableAdapter { get { return _mATSTOCKTableAdapter; } set { _mATSTOCKTableAdapter = value; } }
        public IDbConnection Connection { get { return _connection; } set { _connection = value; } }
        /// <summary>
        /// InsertUpdateDelete has value 0, which is the default for UpdateOrder, so a new manager
        /// runs inserts before updates unless it is told otherwise.
        /// </summary>
        public enum UpdateOrderOption { InsertUpdateDelete = 0, UpdateInsertDelete = 1 }
        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }

        // Writes the changed rows of every table that has an adapter: parents first for added and
        // changed rows, children first for deleted rows.
        public virtual int UpdateAll(dsMaterials dataSet)
        {
            if (dataSet == null) throw new ArgumentNullException("dataSet");
            // A data set with no pending changes returns 0 without calling any adapter.
            if (!dataSet.HasChanges()) return 0;
            List<DataRow> allChangedRows = new List<DataRow>();
            List<DataRow> allAddedRows = new List<DataRow>();
            // The result is the sum of what every adapter Update call returned. For example, two
            // new MATORDER rows, three changed MATORDERDET rows and one deleted MATSTOCK row give
            // 6 when each row reports one affected row.
            int result = 0;
            // With UpdateInsertDelete, allAddedRows is still empty when the update pass runs, so
            // it excludes nothing. In the other order it holds every row the insert pass sent.
            if (UpdateOrder == UpdateOrderOption.UpdateInsertDelete)
            {
                result += UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows);
                result += UpdateInsertedRows(dataSet, allAddedRows);
            }
            else
            {
                result += UpdateInsertedRows(dataSet, allAddedRows);
                result += UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows);
            }
            // An exception from any adapter leaves UpdateAll at once, so the later tables and the
            // delete pass are not run.
            result += UpdateDeletedRows(dataSet, allChangedRows);
            return result;
        }

        /// <summary>
        /// Sends one table's modified rows through the given Update delegate, skipping rows the
        /// insert pass already sent, and records the sent rows in allChangedRows. When no rows are
        /// left, it returns 0 without calling the delegate.
        /// </summary>
        private static int UpdateModified(DataTable table, Func<DataRow[], int> update, List<DataRow> allChangedRows, List<DataRow> allAddedRows)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Select(null, null, DataViewRowState.ModifiedCurrent))
                if (!allAddedRows.Contains(row)) rows.Add(row);
            if (rows.Count == 0) return 0;
            allChangedRows.AddRange(rows);
            return update(rows.ToArray());
        }

        /// <summary>
        /// Tables are visited in the same order as in the insert pass, MATORDER first and MATSTOCK
        /// last.
        /// </summary>
        private int UpdateUpdatedRows(dsMaterials dataSet, List<DataRow> allChangedRows, List<DataRow> allAddedRows)
        {
            int result = 0;
            if (_mATORDERTableAdapter != null) result += UpdateModified(dataSet.MATORDER, _mATORDERTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATORDERDETTableAdapter != null) result += UpdateModified(dataSet.MATORDERDET, _mATORDERDETTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATERIALDOCTableAdapter != null) result += UpdateModified(dataSet.MATERIALDOC, _mATERIALDOCTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATERIALDOCLINETableAdapter != null) result += UpdateModified(dataSet.MATERIALDOCLINE, _mATERIALDOCLINETableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATSTOCKTableAdapter != null) result += UpdateModified(dataSet.MATSTOCK, _mATSTOCKTableAdapter.Update, allChangedRows, allAddedRows);
            return result;
        }

        /// <summary>
        /// Each table's added rows are captured in an array before its Update call. They are
        /// appended to allRows only after that call returns, so a failing call adds none of them.
        /// </summary>
        private int UpdateInsertedRows(dsMaterials dataSet, List<DataRow> allRows)
        {
            int result = 0;
            if (_mATORDERTableAdapter != null) { DataRow[] rows = dataSet.MATORDER.Select(null, null, DataViewRowState.Added); if (rows.Length > 0) { result += _mATORDERTableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATORDERDETTableAdapter != null) { DataRow[] rows = dataSet.MATORDERDET.Select(null, null, DataViewRowState.Added); if (rows.Length > 0) { result += _mATORDERDETTableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATERIALDOCTableAdapter != null) { DataRow[] rows = dataSet.MATERIALDOC.Select(null, null, DataViewRowState.Added); if (rows.Length > 0) { result += _mATERIALDOCTableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATERIALDOCLINETableAdapter != null) { DataRow[] rows = dataSet.MATERIALDOCLINE.Select(null, null, DataViewRowState.Added); if (rows.Length > 0) { result += _mATERIALDOCLINETableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATSTOCKTableAdapter != null) { DataRow[] rows = dataSet.MATSTOCK.Select(null, null, DataViewRowState.Added); if (rows.Length > 0) { result += _mATSTOCKTableAdapter.Update(rows); allRows.AddRange(rows); } }
            return result;
        }

        /// <summary>
        /// The table order here is the exact reverse of the other two passes: MATSTOCK first,
        /// MATORDER last. Deleted rows are appended to the same list the update pass filled.
        /// </summary>
        private int UpdateDeletedRows(dsMaterials dataSet, List<DataRow> allRows)
        {
            int result = 0;
            if (_mATSTOCKTableAdapter != null) { DataRow[] rows = dataSet.MATSTOCK.Select(null, null, DataViewRowState.Deleted); if (rows.Length > 0) { result += _mATSTOCKTableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATERIALDOCLINETableAdapter != null) { DataRow[] rows = dataSet.MATERIALDOCLINE.Select(null, null, DataViewRowState.Deleted); if (rows.Length > 0) { result += _mATERIALDOCLINETableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATERIALDOCTableAdapter != null) { DataRow[] rows = dataSet.MATERIALDOC.Select(null, null, DataViewRowState.Deleted); if (rows.Length > 0) { result += _mATERIALDOCTableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATORDERDETTableAdapter != null) { DataRow[] rows = dataSet.MATORDERDET.Select(null, null, DataViewRowState.Deleted); if (rows.Length > 0) { result += _mATORDERDETTableAdapter.Update(rows); allRows.AddRange(rows); } }
            if (_mATORDERTableAdapter != null) { DataRow[] rows = dataSet.MATORDER.Select(null, null, DataViewRowState.Deleted); if (rows.Length > 0) { result += _mATORDERTableAdapter.Update(rows); allRows.AddRange(rows); } }
            return result;
        }
    }
}
