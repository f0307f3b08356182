/*
 * Gives a table adapter its SQL from two name lists instead of hand-written statements. The
 * constructor splits the column and key lists, and InitAdapter turns them into parameterized
 * INSERT, UPDATE and DELETE commands the first time Adapter is read. Reads go through FillBy,
 * which builds a fresh select command with positional parameters on each call, and Fill and
 * GetData are FillBy over the whole table. All commands share one connection taken from the
 * settings, and assigning Connection repoints those already built.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    /// <summary>
    /// Base of the table adapters that have no designer code. Insert, update and delete are built
    /// from the table's columns and key with parameters; Fill and the FillBy queries read into the
    /// typed table. The connection is the program's database (Properties.Settings).
    /// </summary>
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public abstract class TableAdapterBase<TTable> : Component where TTable : DataTable, new()
    {
        private readonly string _table;
        private readonly string[] _columns;
        private readonly string[] _keys;
        private FbDataAdapter _adapter;
        private FbConnection _connection;

        protected TableAdapterBase(string table, string columns, string keys)
        {
            _table = table;
            // The lists must be separated by a comma and one space: "A, B" gives A and B, while
            // "A,B" stays a single name.
            _columns = columns.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            _keys = keys.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal FbDataAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                    InitAdapter();
                return _adapter;
            }
        }

        internal FbConnection Connection
        {
            get
            {
                if (_connection == null)
                    _connection = new FbConnection(MelbeMex.Properties.Settings.Default.ConnectionString);
                return _connection;
            }
            set
            {
                _connection = value;
                // Before the adapter exists there is nothing to repoint. InitAdapter later builds
                // its commands through the Connection getter, which returns the value set here.
                if (_adapter == null)
                    return;
                foreach (FbCommand command in new[] { _adapter.SelectCommand, _adapter.InsertCommand, _adapter.UpdateCommand, _adapter.DeleteCommand })
                {
                    if (command != null)
                        command.Connection = value;
                }
            }
        }

        private void InitAdapter()
        {
            _adapter = new FbDataAdapter();
            _adapter.TableMappings.Add(new DataTableMapping("Table", _table));
            // Keys K1 and K2 give "K1 = @Original_K1 AND K2 = @Original_K2". With an empty key
            // list this is empty, and the UPDATE and DELETE text ends in WHERE.
            string where = string.Join(" AND ", _keys.Select(c => c + " = @Original_" + c));
            // Columns A and B on table T give INSERT INTO T (A, B) VALUES (@A, @B). The UPDATE
            // below likewise sets every listed column, key columns included.
            _adapter.InsertCommand = NewCommand("INSERT INTO " + _table + " (" + string.Join(", ", _columns) + ") VALUES (" + string.Join(", ", _columns.Select(c => "@" + c)) + ")", _columns, false);
            _adapter.UpdateCommand = NewCommand("UPDATE " + _table + " SET " + string.Join(", ", _columns.Select(c => c + " = @" + c)) + " WHERE " + where, _columns, true);
            // DELETE needs only the key values, so it gets no column parameters, just the
            // @Original_ ones.
            _adapter.DeleteCommand = NewCommand("DELETE FROM " + _table + " WHERE " + where, new string[0], true);
        }

        private FbCommand NewCommand(string sql, string[] columns, bool withKeys)
        {
            FbCommand command = new FbCommand(sql, Connection);
            foreach (string c in columns)
                command.Parameters.Add(new FbParameter { ParameterName = "@" + c, SourceColumn = c });
            if (withKeys)
            {
                foreach (string c in _keys)
                    command.Parameters.Add(new FbParameter { ParameterName = "@Original_" + c, SourceColumn = c, SourceVersion = DataRowVersion.Original });
            }
            return command;
        }

        /// <summary>Fills the table from a query whose values @p0, @p1 ... are given in order.</summary>
        protected int FillBy(TTable dataTable, string sql, params object[] values)
        {
            // A new command is built on each call, so parameters from an earlier query never carry
            // over; the one used last stays on the adapter.
            Adapter.SelectCommand = new FbCommand(sql, Connection);
            for (int i = 0; i < values.Length; i++)
                Adapter.SelectCommand.Parameters.Add(new FbParameter("@p" + i, values[i] ?? DBNull.Value));
            if (ClearBeforeFill)
                dataTable.Clear();
            return Adapter.Fill(dataTable);
        }

        public virtual int Fill(TTable dataTable)
        {
            return FillBy(dataTable, "SELECT * FROM " + _table);
        }

        public virtual TTable GetData()
        {
            TTable dataTable = new TTable();
            // ClearBeforeFill has no effect here because the table is new and empty.
            Fill(dataTable);
            return dataTable;
        }

        public virtual int Update(TTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        public virtual int Update(DataSet dataSet)
        {
            return Adapter.Update(dataSet, _table);
        }

        public virtual int Update(DataRow dataRow)
        {
            return Adapter.Update(new[] { dataRow });
        }

        public virtual int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }
    }
}
