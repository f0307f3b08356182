using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    [HelpKeyword("vs.data.TableAdapter")]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [DataObject(true)]
    [System.ComponentModel.Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class DRILLTYPETableAdapter : Component
    {
        private FbDataAdapter _adapter;
        private FbConnection _connection;
        private FbTransaction _transaction;
        private FbCommand[] _commandCollection;
        private bool _clearBeforeFill;

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DRILLTYPETableAdapter()
        {
            ClearBeforeFill = true;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal FbDataAdapter Adapter
        {
            get
            {
                if ((object)_adapter == null)
                    InitAdapter();
                return _adapter;
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal FbConnection Connection
        {
            get
            {
                if ((object)_connection == null)
                    InitConnection();
                return _connection;
            }
            set
            {
                _connection = value;
                if ((object)Adapter.InsertCommand != null)
                    Adapter.InsertCommand.Connection = value;
                if ((object)Adapter.DeleteCommand != null)
                    Adapter.DeleteCommand.Connection = value;
                if ((object)Adapter.UpdateCommand != null)
                    Adapter.UpdateCommand.Connection = value;
                for (int i = 0; i < CommandCollection.Length; i++)
                {
                    if ((object)CommandCollection[i] != null)
                        CommandCollection[i].Connection = value;
                }
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal FbTransaction Transaction
        {
            get
            {
                return _transaction;
            }
            set
            {
                _transaction = value;
                for (int i = 0; i < CommandCollection.Length; i++)
                    CommandCollection[i].Transaction = _transaction;
                if ((object)Adapter != null && (object)Adapter.DeleteCommand != null)
                    Adapter.DeleteCommand.Transaction = _transaction;
                if ((object)Adapter != null && (object)Adapter.InsertCommand != null)
                    Adapter.InsertCommand.Transaction = _transaction;
                if ((object)Adapter != null && (object)Adapter.UpdateCommand != null)
                    Adapter.UpdateCommand.Transaction = _transaction;
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected FbCommand[] CommandCollection
        {
            get
            {
                if (_commandCollection == null)
                    InitCommandCollection();
                return _commandCollection;
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill
        {
            get
            {
                return _clearBeforeFill;
            }
            set
            {
                _clearBeforeFill = value;
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter()
        {
            _adapter = new FbDataAdapter();
            System.Data.Common.DataTableMapping tableMapping = new System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "DRILLTYPE";
            tableMapping.ColumnMappings.Add("DT_ID", "DT_ID");
            tableMapping.ColumnMappings.Add("DT_DESC", "DT_DESC");
            _adapter.TableMappings.Add(tableMapping);
            _adapter.DeleteCommand = new FbCommand();
            _adapter.DeleteCommand.Connection = Connection;
            _adapter.DeleteCommand.CommandText = "DELETE FROM \"DRILLTYPE\" WHERE ((\"DT_ID\" = @Original_DT_ID) AND ((@IsNull_DT_DES" +
"C = 1 AND \"DT_DESC\" IS NULL) OR (\"DT_DESC\" = @Original_DT_DESC)))";
            _adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _adapter.DeleteCommand.Parameters.Add(new FbParameter { ParameterName = "@Original_DT_ID", DbType = DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "DT_ID", SourceVersion = System.Data.DataRowVersion.Original });
            _adapter.DeleteCommand.Parameters.Add(new FbParameter { ParameterName = "@IsNull_DT_DESC", DbType = DbType.Int32, Size = 30, IsNullable = true, SourceColumn = "DT_DESC", SourceVersion = System.Data.DataRowVersion.Original, SourceColumnNullMapping = true });
            _adapter.DeleteCommand.Parameters.Add(new FbParameter { ParameterName = "@Original_DT_DESC", Size = 30, IsNullable = true, SourceColumn = "DT_DESC", SourceVersion = System.Data.DataRowVersion.Original });
            _adapter.InsertCommand = new FbCommand();
            _adapter.InsertCommand.Connection = Connection;
            _adapter.InsertCommand.CommandText = "INSERT INTO \"DRILLTYPE\" (\"DT_ID\", \"DT_DESC\") VALUES (@DT_ID, @DT_DESC)";
            _adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _adapter.InsertCommand.Parameters.Add(new FbParameter { ParameterName = "@DT_ID", DbType = DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "DT_ID" });
            _adapter.InsertCommand.Parameters.Add(new FbParameter { ParameterName = "@DT_DESC", Size = 30, IsNullable = true, SourceColumn = "DT_DESC" });
            _adapter.UpdateCommand = new FbCommand();
            _adapter.UpdateCommand.Connection = Connection;
            _adapter.UpdateCommand.CommandText = "UPDATE \"DRILLTYPE\" SET \"DT_ID\" = @DT_ID, \"DT_DESC\" = @DT_DESC WHERE ((\"DT_ID" +
"\" = @Original_DT_ID) AND ((@IsNull_DT_DESC = 1 AND \"DT_DESC\" IS NULL) OR (\"DT_DESC\" =" +
" @Original_DT_DESC)))";
            _adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _adapter.UpdateCommand.Parameters.Add(new FbParameter { ParameterName = "@DT_ID", DbType = DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "DT_ID" });
            _adapter.UpdateCommand.Parameters.Add(new FbParameter { ParameterName = "@DT_DESC", Size = 30, IsNullable = true, SourceColumn = "DT_DESC" });
            _adapter.UpdateCommand.Parameters.Add(new FbParameter { ParameterName = "@Original_DT_ID", DbType = DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "DT_ID", SourceVersion = System.Data.DataRowVersion.Original });
            _adapter.UpdateCommand.Parameters.Add(new FbParameter { ParameterName = "@IsNull_DT_DESC", DbType = DbType.Int32, Size = 30, IsNullable = true, SourceColumn = "DT_DESC", SourceVersion = System.Data.DataRowVersion.Original, SourceColumnNullMapping = true });
            _adapter.UpdateCommand.Parameters.Add(new FbParameter { ParameterName = "@Original_DT_DESC", Size = 30, IsNullable = true, SourceColumn = "DT_DESC", SourceVersion = System.Data.DataRowVersion.Original });
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection()
        {
            _connection = new FbConnection();
            _connection.ConnectionString = MelbeMex.Properties.Settings.Default.ConnectionString;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection()
        {
            _commandCollection = new FbCommand[1];
            _commandCollection[0] = new FbCommand();
            _commandCollection[0].Connection = Connection;
            _commandCollection[0].CommandText = "SELECT \"DT_ID\", \"DT_DESC\" FROM \"DRILLTYPE\"";
            _commandCollection[0].CommandType = System.Data.CommandType.Text;
        }
        
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.DRILLTYPEDataTable dataTable)
        {
            Adapter.SelectCommand = CommandCollection[0];
            if ((ClearBeforeFill == true))
            {
                dataTable.Clear();
            }
            int returnValue = Adapter.Fill(dataTable);
            return returnValue;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public virtual DataSet1.DRILLTYPEDataTable GetData()
        {
            Adapter.SelectCommand = CommandCollection[0];
            DataSet1.DRILLTYPEDataTable dataTable = new DataSet1.DRILLTYPEDataTable();
            Adapter.Fill(dataTable);
            return dataTable;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.DRILLTYPEDataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet)
        {
            return Adapter.Update(dataSet, "DRILLTYPE");
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(System.Data.DataRow dataRow)
        {
            return Adapter.Update(new System.Data.DataRow[] {
                        dataRow});
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(System.Data.DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public virtual int Delete(short Original_DT_ID, string Original_DT_DESC)
        {
            ((FbParameter)(Adapter.DeleteCommand.Parameters[0])).Value = ((short)(Original_DT_ID));
            if ((Original_DT_DESC == null))
            {
                ((FbParameter)(Adapter.DeleteCommand.Parameters[1])).Value = ((object)(1));
                ((FbParameter)(Adapter.DeleteCommand.Parameters[2])).Value = System.DBNull.Value;
            }
            else
            {
                ((FbParameter)(Adapter.DeleteCommand.Parameters[1])).Value = ((object)(0));
                ((FbParameter)(Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_DT_DESC));
            }
            System.Data.ConnectionState previousConnectionState = Adapter.DeleteCommand.Connection.State;
            if (((Adapter.DeleteCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open))
            {
                Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try
            {
                returnValue = Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally
            {
                if ((previousConnectionState == System.Data.ConnectionState.Closed))
                {
                    Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Insert, true)]
        public virtual int Insert(short DT_ID, string DT_DESC)
        {
            ((FbParameter)(Adapter.InsertCommand.Parameters[0])).Value = ((short)(DT_ID));
            if ((DT_DESC == null))
            {
                ((FbParameter)(Adapter.InsertCommand.Parameters[1])).Value = System.DBNull.Value;
            }
            else
            {
                ((FbParameter)(Adapter.InsertCommand.Parameters[1])).Value = ((string)(DT_DESC));
            }
            System.Data.ConnectionState previousConnectionState = Adapter.InsertCommand.Connection.State;
            if (((Adapter.InsertCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open))
            {
                Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try
            {
                returnValue = Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally
            {
                if ((previousConnectionState == System.Data.ConnectionState.Closed))
                {
                    Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public virtual int Update(short DT_ID, string DT_DESC, short Original_DT_ID, string Original_DT_DESC)
        {
            ((FbParameter)(Adapter.UpdateCommand.Parameters[0])).Value = ((short)(DT_ID));
            if ((DT_DESC == null))
            {
                ((FbParameter)(Adapter.UpdateCommand.Parameters[1])).Value = System.DBNull.Value;
            }
            else
            {
                ((FbParameter)(Adapter.UpdateCommand.Parameters[1])).Value = ((string)(DT_DESC));
            }
            ((FbParameter)(Adapter.UpdateCommand.Parameters[2])).Value = ((short)(Original_DT_ID));
            if ((Original_DT_DESC == null))
            {
                ((FbParameter)(Adapter.UpdateCommand.Parameters[3])).Value = ((object)(1));
                ((FbParameter)(Adapter.UpdateCommand.Parameters[4])).Value = System.DBNull.Value;
            }
            else
            {
                ((FbParameter)(Adapter.UpdateCommand.Parameters[3])).Value = ((object)(0));
                ((FbParameter)(Adapter.UpdateCommand.Parameters[4])).Value = ((string)(Original_DT_DESC));
            }
            System.Data.ConnectionState previousConnectionState = Adapter.UpdateCommand.Connection.State;
            if (((Adapter.UpdateCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open))
            {
                Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try
            {
                returnValue = Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally
            {
                if ((previousConnectionState == System.Data.ConnectionState.Closed))
                {
                    Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public virtual int Update(string DT_DESC, short Original_DT_ID, string Original_DT_DESC)
        {
            return Update(Original_DT_ID, DT_DESC, Original_DT_ID, Original_DT_DESC);
        }
    }
}
