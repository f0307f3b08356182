/*
 * Writes one row to a Firebird table from queued column/value pairs, as an UPDATE when a row
 * matches the WHERE clause and as an INSERT otherwise. Callers queue values with Add and then call
 * Execute. Execute probes the table with a SELECT FIRST 1 that both loads column types into a
 * static schema table and checks whether a row exists. It then binds each queued value as a typed
 * parameter and runs the statement in its own transaction on the connection opened by the
 * constructor.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class SqlHelper : IDisposable
    {
        private FbConnection FbConnect;
        /// <summary>
        /// One queued column name with the value to bind for it.
        /// </summary>
        struct FieldsAndValues
        {
            public string Column;
            public Object Value;
            public FieldsAndValues(string Column, object Value) { this.Column = Column; this.Value = Value; }
        }



        /// <summary>
        /// Static, so all instances share it; AddFiledWithValue reads whatever the last
        /// GetShemaTable call stored.
        /// </summary>
        private static System.Data.DataTable shemaTable;
        /// <summary>
        /// The default WHERE matches every row, so Execute(sTable) updates all rows if the table
        /// has any and inserts otherwise.
        /// </summary>
        private string sWhere = "1=1";
        private Queue parameters = new Queue();
        private StringBuilder sCmdUpdate = new StringBuilder();
        private StringBuilder sCmdPrepareUpdate = new StringBuilder();
        private StringBuilder sCmdEndPrepareUpdate = new StringBuilder();
        private StringBuilder sCmdInsert = new StringBuilder();
        private StringBuilder sCmdPrepareInsert = new StringBuilder();
        private StringBuilder sCmdEndPrepareInsert = new StringBuilder();

        public SqlHelper()
        {
            // The connection opens here and stays open for every Execute until Dispose.
            FbConnect = new FbConnection(Global.DB.ConnectionString);
            OpenGeneralConnection();
        }

        private void OpenGeneralConnection()
        {
            if (FbConnect.State != System.Data.ConnectionState.Open)
                FbConnect.Open();
        }
        public void CloseGeneralConnection()
        {
            if (FbConnect.State == System.Data.ConnectionState.Open)
                FbConnect.Dispose();
        }

        /// <summary>
        /// An empty string is queued as DBNull, so Add("NAME", "") writes NULL rather than an empty
        /// value.
        /// </summary>
        public void Add(string Column, Object Value)
        {
            if (Value != null && Value is string && (Value as string) == "")
            {
                Value = DBNull.Value;
            }
            parameters.Enqueue(new FieldsAndValues(Column, Value));
        }

        public void ClearParameter()
        {
            parameters.Clear();
        }

        /// <summary>
        /// True when the command yields at least one row; SingleRow stops after the first.
        /// </summary>
        private Boolean RecordExist(System.Data.IDbCommand cmd)
        {
            Boolean exist = false;
            FbDataReader r = (FbDataReader)cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
            if (r.Read()) exist = true;
            else exist = false;
            r.Close();
            return exist;
        }

        /// <summary>
        /// SchemaOnly returns column metadata without reading rows.
        /// </summary>
        private void GetShemaTable(System.Data.IDbCommand cmd)
        {
            FbDataReader r = (FbDataReader)cmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            shemaTable = r.GetSchemaTable();
            r.Close();
        }

        public void Execute(String sTable)
        {
            Execute(sTable, sWhere, parameters);
        }

        public void Execute(String sTable, String sWhere)
        {
            Execute(sTable, sWhere, parameters);
        }

        /// <summary>
        /// An empty queue returns without touching the database; the queue is not cleared
        /// afterwards, so callers use ClearParameter between writes.
        /// </summary>
        public void Execute(String sTable, String sWhere, Queue parameters)
        {
            if (parameters.Count == 0) return;

            FbCommand cmd = new FbCommand(String.Format("SELECT FIRST 1 * FROM {0} WHERE {1}", sTable, sWhere), FbConnect);
            GetShemaTable(cmd);

            // The probe runs before the transaction starts; the same command object is then
            // rewritten to hold the write.
            Boolean exist = RecordExist(cmd);
            FbTransaction FbTrans = cmd.Connection.BeginTransaction();
            cmd.Transaction = FbTrans;
            // The builders are reset on every call, so the statement text is always rebuilt from
            // the current queue.
            sCmdUpdate = new StringBuilder();
            sCmdPrepareUpdate = new StringBuilder();
            sCmdEndPrepareUpdate = new StringBuilder();
            sCmdInsert = new StringBuilder();
            sCmdPrepareInsert = new StringBuilder();
            sCmdEndPrepareInsert = new StringBuilder();

            if (exist)
            {
                if (sCmdUpdate.Length == 0)
                {
                    sCmdUpdate.AppendFormat("UPDATE {0} SET ", sTable);
                }
                foreach (FieldsAndValues field in parameters)
                {
                    if (sCmdEndPrepareUpdate.Length == 0)
                    {
                        // Each column adds a leading comma, e.g. NAME and AGE give
                        // ",NAME=@NAME,AGE=@AGE"; the first comma is removed below.
                        sCmdPrepareUpdate.AppendFormat(",{0}=@{0}", field.Column);
                    }
                    AddFiledWithValue(cmd, field);
                }
                if (sCmdEndPrepareUpdate.Length == 0)
                {
                    sCmdEndPrepareUpdate = sCmdPrepareUpdate;
                    sCmdUpdate.AppendFormat("{0}", sCmdEndPrepareUpdate.Remove(0, 1));
                }
                cmd.CommandText = sCmdUpdate.ToString() + " WHERE " + sWhere;
            }
            else
            {
                if (sCmdInsert.Length == 0)
                {
                    sCmdInsert.AppendFormat("INSERT INTO {0} ", sTable);
                }
                foreach (FieldsAndValues field in parameters)
                {
                    if (sCmdEndPrepareInsert.Length == 0)
                    {
                        // For NAME and AGE this builds ",@NAME,@AGE", which feeds both the column
                        // list and the values list.
                        sCmdPrepareInsert.AppendFormat(",@{0}", field.Column);
                    }
                    AddFiledWithValue(cmd, field);
                }
                if (sCmdEndPrepareInsert.Length == 0)
                {

                    sCmdEndPrepareInsert = sCmdPrepareInsert;
                    // Dropping "@" and the first comma gives "NAME,AGE", while the next line keeps
                    // "@NAME,@AGE" for VALUES.
                    string buffer1 = sCmdEndPrepareInsert.ToString().Replace("@", "").Remove(0, 1);
                    string buffer2 = sCmdEndPrepareInsert.ToString().Remove(0, 1);
                    sCmdInsert.AppendFormat("({0}) VALUES ({1})", buffer1, buffer2);
                    sCmdEndPrepareInsert = sCmdInsert;
                }
                cmd.CommandText = sCmdEndPrepareInsert.ToString();
            }
            try
            {
                cmd.ExecuteNonQuery();
                FbTrans.Commit();
            }
            catch (FbException ex)
            {
                FbTrans.Rollback();
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Finds the column's schema row by name and converts schema item 6 to an FbDbType. A
        /// column missing from the schema leaves the array empty, and dr[0] throws.
        /// </summary>
        private static void AddFiledWithValue(FbCommand cmd, FieldsAndValues fields)
        {
            System.Data.DataRow[] dr = shemaTable.Select("ColumnName = '" + fields.Column + "'");
            cmd.Parameters.Add("@" + fields.Column, (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(dr[0].ItemArray[6]))).Value = fields.Value;
        }

        /// <summary>
        /// Example: {A:"X", B:"Y"} with tables T and S gives " INSERT INTO T ( A,B ) SELECT X,Y
        /// FROM S ". An empty dictionary makes Remove(0, 1) throw.
        /// </summary>
        public static string PrepareInsertSelectSql(string insertTable, string selectTable, Dictionary<string, string> fields)
        {
            string bufferField = string.Empty;
            string bufferSelect = string.Empty;
            foreach (KeyValuePair<string, string> field in fields)
            {
                // Joining with the running buffer prepends a comma each time, giving ",A" then
                // ",A,B".
                bufferField = string.Join(",", new string[] { bufferField, field.Key });
                bufferSelect = string.Join(",", new string[] { bufferSelect, field.Value });
            }
            return " INSERT INTO " + insertTable + " ( " + bufferField.Remove(0, 1) + " ) SELECT " + bufferSelect.Remove(0, 1) + " FROM " + selectTable + " ";

        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the connection and drops the queue, so Add and the parameterless Execute
        /// overloads fail after disposal.
        /// </summary>
        private void Dispose(Boolean end)
        {
            CloseGeneralConnection();
            parameters = null;
        }

        /// <summary>
        /// The finalizer runs the same close as Dispose.
        /// </summary>
        ~SqlHelper()
        {
            Dispose(false);
            CloseGeneralConnection();
        }
        #endregion
    }
}
