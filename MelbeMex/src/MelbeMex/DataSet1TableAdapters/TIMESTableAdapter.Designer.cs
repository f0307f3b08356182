#pragma warning disable 1591

namespace MelbeMex.DataSet1TableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class TIMESTableAdapter : global::System.ComponentModel.Component {
        
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;

        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public TIMESTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "TIMES";
            tableMapping.ColumnMappings.Add("T_IDX", "T_IDX");
            tableMapping.ColumnMappings.Add("T_WORK", "T_WORK");
            tableMapping.ColumnMappings.Add("T_ACT", "T_ACT");
            tableMapping.ColumnMappings.Add("T_ORDER", "T_ORDER");
            tableMapping.ColumnMappings.Add("T_BEGIN", "T_BEGIN");
            tableMapping.ColumnMappings.Add("T_END", "T_END");
            tableMapping.ColumnMappings.Add("T_PAUSE_P", "T_PAUSE_P");
            tableMapping.ColumnMappings.Add("T_PAUSE_N", "T_PAUSE_N");
            tableMapping.ColumnMappings.Add("T_REMARK", "T_REMARK");
            tableMapping.ColumnMappings.Add("T_SCH", "T_SCH");
            tableMapping.ColumnMappings.Add("T_FROM", "T_FROM");
            tableMapping.ColumnMappings.Add("T_TO", "T_TO");
            tableMapping.ColumnMappings.Add("T_P1_FROM", "T_P1_FROM");
            tableMapping.ColumnMappings.Add("T_P1_TO", "T_P1_TO");
            tableMapping.ColumnMappings.Add("T_P1_PAYED", "T_P1_PAYED");
            tableMapping.ColumnMappings.Add("T_P2_FROM", "T_P2_FROM");
            tableMapping.ColumnMappings.Add("T_P2_TO", "T_P2_TO");
            tableMapping.ColumnMappings.Add("T_P2_PAYED", "T_P2_PAYED");
            tableMapping.ColumnMappings.Add("T_P3_FROM", "T_P3_FROM");
            tableMapping.ColumnMappings.Add("T_P3_TO", "T_P3_TO");
            tableMapping.ColumnMappings.Add("T_P3_PAYED", "T_P3_PAYED");
            tableMapping.ColumnMappings.Add("T_ESTIMATED", "T_ESTIMATED");
            tableMapping.ColumnMappings.Add("T_BEGIN_ORIG", "T_BEGIN_ORIG");
            tableMapping.ColumnMappings.Add("T_END_ORIG", "T_END_ORIG");
            tableMapping.ColumnMappings.Add("T_BEGIN_TIME1", "T_BEGIN_TIME1");
            tableMapping.ColumnMappings.Add("T_END_TIME1", "T_END_TIME1");
            tableMapping.ColumnMappings.Add("WORK_NAME1", "WORK_NAME1");
            tableMapping.ColumnMappings.Add("ACT_DESC", "ACT_DESC");
            tableMapping.ColumnMappings.Add("OR_CUST", "OR_CUST");
            tableMapping.ColumnMappings.Add("CUST_NAME1", "CUST_NAME1");
            tableMapping.ColumnMappings.Add("T_CALC_DUR", "T_CALC_DUR");
            tableMapping.ColumnMappings.Add("T_QTY", "T_QTY");
            tableMapping.ColumnMappings.Add("AT_KEY", "AT_KEY");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"TIMES\" WHERE ((\"T_IDX\" = @Original_T_IDX) AND ((@IsNull_T_WORK = 1" +
                " AND \"T_WORK\" IS NULL) OR (\"T_WORK\" = @Original_T_WORK)) AND (\"T_ACT\" = @Original" +
                "_T_ACT) AND ((@IsNull_T_ORDER = 1 AND \"T_ORDER\" IS NULL) OR (\"T_ORDER\" = @Origi" +
                "nal_T_ORDER)) AND (\"T_BEGIN\" = @Original_T_BEGIN) AND (\"T_END\" = @Original_T_EN" +
                "D) AND ((@IsNull_T_PAUSE_P = 1 AND \"T_PAUSE_P\" IS NULL) OR (\"T_PAUSE_P\" = @Origina" +
                "l_T_PAUSE_P)) AND ((@IsNull_T_PAUSE_N = 1 AND \"T_PAUSE_N\" IS NULL) OR (\"T_PAUSE_" +
                "N\" = @Original_T_PAUSE_N)) AND ((@IsNull_T_REMARK = 1 AND \"T_REMARK\" IS NULL) OR" +
                " (\"T_REMARK\" = @Original_T_REMARK)) AND ((@IsNull_T_SCH = 1 AND \"T_SCH\" IS NULL) O" +
                "R (\"T_SCH\" = @Original_T_SCH)) AND ((@IsNull_T_FROM = 1 AND \"T_FROM\" IS NULL) OR (" +
                "\"T_FROM\" = @Original_T_FROM)) AND ((@IsNull_T_TO = 1 AND \"T_TO\" IS NULL) OR (\"T_TO\" =" +
                " @Original_T_TO)) AND ((@IsNull_T_P1_FROM = 1 AND \"T_P1_FROM\" IS NULL) OR (\"T_P1_FRO" +
                "M\" = @Original_T_P1_FROM)) AND ((@IsNull_T_P1_TO = 1 AND \"T_P1_TO\" IS NULL) OR (\"T_P1" +
                "_TO\" = @Original_T_P1_TO)) AND ((@IsNull_T_P1_PAYED = 1 AND \"T_P1_PAYED\" IS NULL)" +
                " OR (\"T_P1_PAYED\" = @Original_T_P1_PAYED)) AND ((@IsNull_T_P2_FROM = 1 AND \"T_P2_FRO" +
                "M\" IS NULL) OR (\"T_P2_FROM\" = @Original_T_P2_FROM)) AND ((@IsNull_T_P2_TO = 1 AND " +
                "\"T_P2_TO\" IS NULL) OR (\"T_P2_TO\" = @Original_T_P2_TO)) AND ((@IsNull_T_P2_PAYED = 1" +
                " AND \"T_P2_PAYED\" IS NULL) OR (\"T_P2_PAYED\" = @Original_T_P2_PAYED)) AND ((@IsNul" +
                "l_T_P3_FROM = 1 AND \"T_P3_FROM\" IS NULL) OR (\"T_P3_FROM\" = @Original_T_P3_FROM)) AN" +
                "D ((@IsNull_T_P3_TO = 1 AND \"T_P3_TO\" IS NULL) OR (\"T_P3_TO\" = @Original_T_P3_TO))" +
                " AND ((@IsNull_T_P3_PAYED = 1 AND \"T_P3_PAYED\" IS NULL) OR (\"T_P3_PAYED\" = @Origi" +
                "nal_T_P3_PAYED)) AND ((@IsNull_T_ESTIMATED = 1 AND \"T_ESTIMATED\" IS NULL) OR (\"T_ES" +
                "TIMATED\" = @Original_T_ESTIMATED)) AND ((@IsNull_T_BEGIN_ORIG = 1 AND \"T_BEGIN_ORI" +
                "G\" IS NULL) OR (\"T_BEGIN_ORIG\" = @Original_T_BEGIN_ORIG)) AND ((@IsNull_T_END_ORIG" +
                " = 1 AND \"T_END_ORIG\" IS NULL) OR (\"T_END_ORIG\" = @Original_T_END_ORIG)) AND ((@IsN" +
                "ull_T_CALC_DUR = 1 AND \"T_CALC_DUR\" IS NULL) OR (\"T_CALC_DUR\" = @Original_T_CALC_DUR" +
                ")) AND ((@IsNull_T_QTY = 1 AND \"T_QTY\" IS NULL) OR (\"T_QTY\" = @Original_T_QTY)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_IDX";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_WORK";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "T_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_WORK";
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "T_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_ACT";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "T_ACT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_ORDER";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "T_ORDER";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_ORDER";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "T_ORDER";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_BEGIN";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_END";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_PAUSE_P";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_P";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_PAUSE_P";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_P";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_PAUSE_N";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_N";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_PAUSE_N";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_N";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_REMARK";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "T_REMARK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_REMARK";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "T_REMARK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_SCH";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "T_SCH";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_SCH";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "T_SCH";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P1_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P1_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P1_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P1_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P1_PAYED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P1_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P2_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P2_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P2_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P2_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P2_PAYED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P2_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P3_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P3_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P3_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P3_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P3_PAYED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P3_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_ESTIMATED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_ESTIMATED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_ESTIMATED";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_ESTIMATED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_BEGIN_ORIG";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_BEGIN_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_END_ORIG";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_END_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_CALC_DUR";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_CALC_DUR";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_CALC_DUR";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_CALC_DUR";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_QTY";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_QTY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO \"TIMES\" (\"T_IDX\", \"T_WORK\", \"T_ACT\", \"T_ORDER\", \"T_BEGIN\", \"T_END\", \"T_PA" +
                "USE_P\", \"T_PAUSE_N\", \"T_REMARK\", \"T_SCH\", \"T_FROM\", \"T_TO\", \"T_P1_FROM\", \"T_P1_" +
                "TO\", \"T_P1_PAYED\", \"T_P2_FROM\", \"T_P2_TO\", \"T_P2_PAYED\", \"T_P3_FROM\", \"T_P3_TO" +
                "\", \"T_P3_PAYED\", \"T_BEGIN_ORIG\", \"T_END_ORIG\", \"T_QTY\") VALUES (@T_IDX, @T_WORK, @" +
                "T_ACT, @T_ORDER, @T_BEGIN, @T_END, @T_PAUSE_P, @T_PAUSE_N, @T_REMARK, @T_SCH, @T_FROM, @T_TO" +
                ", @T_P1_FROM, @T_P1_TO, @T_P1_PAYED, @T_P2_FROM, @T_P2_TO, @T_P2_PAYED, @T_P3_FROM, @T_P3_TO, @T_" +
                "P3_PAYED, @T_BEGIN_ORIG, @T_END_ORIG, @T_QTY)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_IDX";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_WORK";
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "T_WORK";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_ACT";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "T_ACT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_ORDER";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "T_ORDER";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_BEGIN";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_END";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_PAUSE_P";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_P";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_PAUSE_N";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_N";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_REMARK";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "T_REMARK";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_SCH";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "T_SCH";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_FROM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_TO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P1_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_FROM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P1_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_TO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P1_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_PAYED";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P2_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_FROM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P2_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_TO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P2_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_PAYED";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P3_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_FROM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P3_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_TO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P3_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_PAYED";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_BEGIN_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN_ORIG";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_END_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END_ORIG";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_QTY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_QTY";
            this._adapter.InsertCommand.Parameters.Add(param);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""TIMES"" SET ""T_IDX"" = @T_IDX, ""T_WORK"" = @T_WORK, ""T_ACT"" = @T_ACT, ""T_ORDER"" = @T_ORDER, ""T_BEGIN"" = @T_BEGIN, ""T_END"" = @T_END, ""T_PAUSE_P"" = @T_PAUSE_P, ""T_PAUSE_N"" = @T_PAUSE_N, ""T_REMARK"" = @T_REMARK, ""T_SCH"" = @T_SCH, ""T_FROM"" = @T_FROM, ""T_TO"" = @T_TO, ""T_P1_FROM"" = @T_P1_FROM, ""T_P1_TO"" = @T_P1_TO, ""T_P1_PAYED"" = @T_P1_PAYED, ""T_P2_FROM"" = @T_P2_FROM, ""T_P2_TO"" = @T_P2_TO, ""T_P2_PAYED"" = @T_P2_PAYED, ""T_P3_FROM"" = @T_P3_FROM, ""T_P3_TO"" = @T_P3_TO, ""T_P3_PAYED"" = @T_P3_PAYED, ""T_BEGIN_ORIG"" = @T_BEGIN_ORIG, ""T_END_ORIG"" = @T_END_ORIG, ""T_QTY"" = @T_QTY WHERE ((""T_IDX"" = @Original_T_IDX) AND ((@IsNull_T_WORK = 1 AND ""T_WORK"" IS NULL) OR (""T_WORK"" = @Original_T_WORK)) AND (""T_ACT"" = @Original_T_ACT) AND ((@IsNull_T_ORDER = 1 AND ""T_ORDER"" IS NULL) OR (""T_ORDER"" = @Original_T_ORDER)) AND (""T_BEGIN"" = @Original_T_BEGIN) AND (""T_END"" = @Original_T_END) AND ((@IsNull_T_PAUSE_P = 1 AND ""T_PAUSE_P"" IS NULL) OR (""T_PAUSE_P"" = @Original_T_PAUSE_P)) AND ((@IsNull_T_PAUSE_N = 1 AND ""T_PAUSE_N"" IS NULL) OR (""T_PAUSE_N"" = @Original_T_PAUSE_N)) AND ((@IsNull_T_REMARK = 1 AND ""T_REMARK"" IS NULL) OR (""T_REMARK"" = @Original_T_REMARK)) AND ((@IsNull_T_SCH = 1 AND ""T_SCH"" IS NULL) OR (""T_SCH"" = @Original_T_SCH)) AND ((@IsNull_T_FROM = 1 AND ""T_FROM"" IS NULL) OR (""T_FROM"" = @Original_T_FROM)) AND ((@IsNull_T_TO = 1 AND ""T_TO"" IS NULL) OR (""T_TO"" = @Original_T_TO)) AND ((@IsNull_T_P1_FROM = 1 AND ""T_P1_FROM"" IS NULL) OR (""T_P1_FROM"" = @Original_T_P1_FROM)) AND ((@IsNull_T_P1_TO = 1 AND ""T_P1_TO"" IS NULL) OR (""T_P1_TO"" = @Original_T_P1_TO)) AND ((@IsNull_T_P1_PAYED = 1 AND ""T_P1_PAYED"" IS NULL) OR (""T_P1_PAYED"" = @Original_T_P1_PAYED)) AND ((@IsNull_T_P2_FROM = 1 AND ""T_P2_FROM"" IS NULL) OR (""T_P2_FROM"" = @Original_T_P2_FROM)) AND ((@IsNull_T_P2_TO = 1 AND ""T_P2_TO"" IS NULL) OR (""T_P2_TO"" = @Original_T_P2_TO)) AND ((@IsNull_T_P2_PAYED = 1 AND ""T_P2_PAYED"" IS NULL) OR (""T_P2_PAYED"" = @Original_T_P2_PAYED)) AND ((@IsNull_T_P3_FROM = 1 AND ""T_P3_FROM"" IS NULL) OR (""T_P3_FROM"" = @Original_T_P3_FROM)) AND ((@IsNull_T_P3_TO = 1 AND ""T_P3_TO"" IS NULL) OR (""T_P3_TO"" = @Original_T_P3_TO)) AND ((@IsNull_T_P3_PAYED = 1 AND ""T_P3_PAYED"" IS NULL) OR (""T_P3_PAYED"" = @Original_T_P3_PAYED)) AND ((@IsNull_T_ESTIMATED = 1 AND ""T_ESTIMATED"" IS NULL) OR (""T_ESTIMATED"" = @Original_T_ESTIMATED)) AND ((@IsNull_T_BEGIN_ORIG = 1 AND ""T_BEGIN_ORIG"" IS NULL) OR (""T_BEGIN_ORIG"" = @Original_T_BEGIN_ORIG)) AND ((@IsNull_T_END_ORIG = 1 AND ""T_END_ORIG"" IS NULL) OR (""T_END_ORIG"" = @Original_T_END_ORIG)) AND ((@IsNull_T_CALC_DUR = 1 AND ""T_CALC_DUR"" IS NULL) OR (""T_CALC_DUR"" = @Original_T_CALC_DUR)) AND ((@IsNull_T_QTY = 1 AND ""T_QTY"" IS NULL) OR (""T_QTY"" = @Original_T_QTY)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_IDX";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_WORK";
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "T_WORK";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_ACT";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "T_ACT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_ORDER";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "T_ORDER";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_BEGIN";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_END";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_PAUSE_P";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_P";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_PAUSE_N";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_N";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_REMARK";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "T_REMARK";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_SCH";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "T_SCH";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_FROM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_TO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P1_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_FROM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P1_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_TO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P1_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_PAYED";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P2_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_FROM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P2_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_TO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P2_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_PAYED";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P3_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_FROM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P3_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_TO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_P3_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_PAYED";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_BEGIN_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN_ORIG";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_END_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END_ORIG";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@T_QTY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_QTY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_IDX";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_WORK";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "T_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_WORK";
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "T_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_ACT";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "T_ACT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_ORDER";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "T_ORDER";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_ORDER";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "T_ORDER";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_BEGIN";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_END";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_PAUSE_P";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_P";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_PAUSE_P";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_P";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_PAUSE_N";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_N";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_PAUSE_N";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_PAUSE_N";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_REMARK";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "T_REMARK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_REMARK";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "T_REMARK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_SCH";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "T_SCH";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_SCH";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "T_SCH";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P1_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P1_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P1_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P1_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P1_PAYED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P1_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P1_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P2_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P2_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P2_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P2_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P2_PAYED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P2_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P2_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P3_FROM";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P3_FROM";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_FROM";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P3_TO";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P3_TO";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_TO";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_P3_PAYED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_P3_PAYED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_P3_PAYED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_ESTIMATED";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_ESTIMATED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_ESTIMATED";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_ESTIMATED";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_BEGIN_ORIG";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_BEGIN_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_BEGIN_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_END_ORIG";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_END_ORIG";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "T_END_ORIG";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_CALC_DUR";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_CALC_DUR";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_CALC_DUR";
            param.DbType = global::System.Data.DbType.Time;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "T_CALC_DUR";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_T_QTY";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_T_QTY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "T_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            ((global::System.Data.Common.DbConnection)(this._connection)).ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[2];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT        T_IDX, T_WORK, T_ACT, T_ORDER, T_BEGIN, T_END, T_PAUSE_P, T_PAUSE_N," +
                " T_REMARK, T_SCH, T_FROM, T_TO, T_P1_FROM, T_P1_TO, T_P1_PAYED, T_P2_FROM, T_P2_TO, " +
                "T_P2_PAYED, T_P3_FROM, T_P3_TO, \r\n                         T_P3_PAYED, T_ESTIMA" +
                "TED, T_BEGIN_ORIG, T_END_ORIG, T_CALC_DUR, T_QTY\r\nFROM            TIMES";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SELECT TIMES.T_IDX, TIMES.T_WORK, TIMES.T_ACT, TIMES.T_ORDER, TIMES.T_BEGIN, TIMES" +
                ".T_END, TIMES.T_PAUSE_P, TIMES.T_PAUSE_N, TIMES.T_REMARK, \r\n                  TIMES" +
                ".T_SCH, TIMES.T_FROM, TIMES.T_TO, TIMES.T_P1_FROM, TIMES.T_P1_TO, TIMES.T_P1_PAYED, T" +
                "IMES.T_P2_FROM, TIMES.T_P2_TO, TIMES.T_P2_PAYED, TIMES.T_P3_FROM, TIMES.T_P3_TO, " +
                "\r\n                  TIMES.T_P3_PAYED, TIMES.T_ESTIMATED, TIMES.T_BEGIN_ORIG, TIM" +
                "ES.T_END_ORIG, TIMES.T_BEGIN AS T_BEGIN_TIME1, TIMES.T_END AS T_END_TIME1, WORKERS" +
                ".WORK_NAME1, ACTIVITIES.ACT_DESC,\r\n                  ORDERS.OR_CUST, CUSTOMERS.CUS" +
                "T_NAME1 ,TIMES.T_CALC_DUR, TIMES.T_QTY, ACTTYPE.AT_KEY\r\nFROM     TIMES\r\n\r\nINNER JOIN " +
                " WORKERS ON TIMES.T_WORK = WORKERS.WORK_KEY \r\n\r\nLEFT JOIN ACTIVITIES ON TIMES.T_ACT" +
                " = ACTIVITIES.ACT_KEY\r\n\r\nLEFT JOIN ORDERS ON TIMES.T_ORDER = ORDERS.OR_ORDER_NR\r\n\r\nLEFT" +
                " JOIN CUSTOMERS ON  ORDERS.OR_CUST = CUSTOMERS.CUST_KEY LEFT JOIN ACTTYPE ON ACTTYPE" +
                ".AT_KEY = ACTIVITIES.ACT_TYPE";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.TIMESDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSet1.TIMESDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.TIMESDataTable dataTable = new DataSet1.TIMESDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByWorkers(DataSet1.TIMESDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DataSet1.TIMESDataTable GetDataByWorkers() {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            DataSet1.TIMESDataTable dataTable = new DataSet1.TIMESDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.TIMESDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "TIMES");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_T_IDX, string Original_T_WORK, string Original_T_ACT, string Original_T_ORDER, System.DateTime Original_T_BEGIN, System.DateTime Original_T_END, System.Nullable<System.DateTime> Original_T_PAUSE_P, System.Nullable<System.DateTime> Original_T_PAUSE_N, string Original_T_REMARK, string Original_T_SCH, System.Nullable<System.DateTime> Original_T_FROM, System.Nullable<System.DateTime> Original_T_TO, System.Nullable<System.DateTime> Original_T_P1_FROM, System.Nullable<System.DateTime> Original_T_P1_TO, System.Nullable<short> Original_T_P1_PAYED, System.Nullable<System.DateTime> Original_T_P2_FROM, System.Nullable<System.DateTime> Original_T_P2_TO, System.Nullable<short> Original_T_P2_PAYED, System.Nullable<System.DateTime> Original_T_P3_FROM, System.Nullable<System.DateTime> Original_T_P3_TO, System.Nullable<short> Original_T_P3_PAYED, System.Nullable<decimal> Original_T_ESTIMATED, System.Nullable<System.DateTime> Original_T_BEGIN_ORIG, System.Nullable<System.DateTime> Original_T_END_ORIG, System.Nullable<System.DateTime> Original_T_CALC_DUR, System.Nullable<short> Original_T_QTY) {
            this.Adapter.DeleteCommand.Parameters[0].Value = ((int)(Original_T_IDX));
            if ((Original_T_WORK == null)) {
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[2].Value = ((string)(Original_T_WORK));
            }
            if ((Original_T_ACT == null)) {
                throw new global::System.ArgumentNullException("Original_T_ACT");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[3].Value = ((string)(Original_T_ACT));
            }
            if ((Original_T_ORDER == null)) {
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[5].Value = ((string)(Original_T_ORDER));
            }
            this.Adapter.DeleteCommand.Parameters[6].Value = ((System.DateTime)(Original_T_BEGIN));
            this.Adapter.DeleteCommand.Parameters[7].Value = ((System.DateTime)(Original_T_END));
            if ((Original_T_PAUSE_P.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[8].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[9].Value = ((System.DateTime)(Original_T_PAUSE_P.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[8].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((Original_T_PAUSE_N.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[10].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[11].Value = ((System.DateTime)(Original_T_PAUSE_N.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[10].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((Original_T_REMARK == null)) {
                this.Adapter.DeleteCommand.Parameters[12].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[12].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[13].Value = ((string)(Original_T_REMARK));
            }
            if ((Original_T_SCH == null)) {
                this.Adapter.DeleteCommand.Parameters[14].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[14].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[15].Value = ((string)(Original_T_SCH));
            }
            if ((Original_T_FROM.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[16].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[17].Value = ((System.DateTime)(Original_T_FROM.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[16].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((Original_T_TO.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[18].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[19].Value = ((System.DateTime)(Original_T_TO.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[18].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P1_FROM.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[20].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[21].Value = ((System.DateTime)(Original_T_P1_FROM.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[20].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P1_TO.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[22].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[23].Value = ((System.DateTime)(Original_T_P1_TO.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[22].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P1_PAYED.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[24].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[25].Value = ((short)(Original_T_P1_PAYED.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[24].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P2_FROM.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[26].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[27].Value = ((System.DateTime)(Original_T_P2_FROM.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[26].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P2_TO.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[28].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[29].Value = ((System.DateTime)(Original_T_P2_TO.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[28].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P2_PAYED.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[31].Value = ((short)(Original_T_P2_PAYED.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P3_FROM.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[33].Value = ((System.DateTime)(Original_T_P3_FROM.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P3_TO.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[35].Value = ((System.DateTime)(Original_T_P3_TO.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P3_PAYED.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[37].Value = ((short)(Original_T_P3_PAYED.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((Original_T_ESTIMATED.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[39].Value = ((decimal)(Original_T_ESTIMATED.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((Original_T_BEGIN_ORIG.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[41].Value = ((System.DateTime)(Original_T_BEGIN_ORIG.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((Original_T_END_ORIG.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[43].Value = ((System.DateTime)(Original_T_END_ORIG.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((Original_T_CALC_DUR.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[44].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[45].Value = ((System.DateTime)(Original_T_CALC_DUR.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[44].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((Original_T_QTY.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[46].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[47].Value = ((short)(Original_T_QTY.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[46].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = ((int)(this.Adapter.DeleteCommand.ExecuteNonQuery()));
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int T_IDX, string T_WORK, string T_ACT, string T_ORDER, System.DateTime T_BEGIN, System.DateTime T_END, System.Nullable<System.DateTime> T_PAUSE_P, System.Nullable<System.DateTime> T_PAUSE_N, string T_REMARK, string T_SCH, System.Nullable<System.DateTime> T_FROM, System.Nullable<System.DateTime> T_TO, System.Nullable<System.DateTime> T_P1_FROM, System.Nullable<System.DateTime> T_P1_TO, System.Nullable<short> T_P1_PAYED, System.Nullable<System.DateTime> T_P2_FROM, System.Nullable<System.DateTime> T_P2_TO, System.Nullable<short> T_P2_PAYED, System.Nullable<System.DateTime> T_P3_FROM, System.Nullable<System.DateTime> T_P3_TO, System.Nullable<short> T_P3_PAYED, System.Nullable<System.DateTime> T_BEGIN_ORIG, System.Nullable<System.DateTime> T_END_ORIG, System.Nullable<short> T_QTY) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((int)(T_IDX));
            if ((T_WORK == null)) {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(T_WORK));
            }
            if ((T_ACT == null)) {
                throw new global::System.ArgumentNullException("T_ACT");
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(T_ACT));
            }
            if ((T_ORDER == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(T_ORDER));
            }
            this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(T_BEGIN));
            this.Adapter.InsertCommand.Parameters[5].Value = ((System.DateTime)(T_END));
            if ((T_PAUSE_P.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((System.DateTime)(T_PAUSE_P.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((T_PAUSE_N.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((System.DateTime)(T_PAUSE_N.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((T_REMARK == null)) {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((string)(T_REMARK));
            }
            if ((T_SCH == null)) {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = ((string)(T_SCH));
            }
            if ((T_FROM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((System.DateTime)(T_FROM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((T_TO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((System.DateTime)(T_TO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((T_P1_FROM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((System.DateTime)(T_P1_FROM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((T_P1_TO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((System.DateTime)(T_P1_TO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((T_P1_PAYED.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((short)(T_P1_PAYED.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((T_P2_FROM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((System.DateTime)(T_P2_FROM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((T_P2_TO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((System.DateTime)(T_P2_TO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((T_P2_PAYED.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((short)(T_P2_PAYED.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((T_P3_FROM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((System.DateTime)(T_P3_FROM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((T_P3_TO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((System.DateTime)(T_P3_TO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((T_P3_PAYED.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((short)(T_P3_PAYED.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((T_BEGIN_ORIG.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((System.DateTime)(T_BEGIN_ORIG.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((T_END_ORIG.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((System.DateTime)(T_END_ORIG.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((T_QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((short)(T_QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = ((int)(this.Adapter.InsertCommand.ExecuteNonQuery()));
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int T_IDX, string T_WORK, string T_ACT, string T_ORDER, System.DateTime T_BEGIN, System.DateTime T_END, System.Nullable<System.DateTime> T_PAUSE_P, System.Nullable<System.DateTime> T_PAUSE_N, string T_REMARK, string T_SCH, System.Nullable<System.DateTime> T_FROM, System.Nullable<System.DateTime> T_TO, System.Nullable<System.DateTime> T_P1_FROM, System.Nullable<System.DateTime> T_P1_TO, System.Nullable<short> T_P1_PAYED, System.Nullable<System.DateTime> T_P2_FROM, System.Nullable<System.DateTime> T_P2_TO, System.Nullable<short> T_P2_PAYED, System.Nullable<System.DateTime> T_P3_FROM, System.Nullable<System.DateTime> T_P3_TO, System.Nullable<short> T_P3_PAYED, System.Nullable<System.DateTime> T_BEGIN_ORIG, System.Nullable<System.DateTime> T_END_ORIG, System.Nullable<short> T_QTY, int Original_T_IDX, string Original_T_WORK, string Original_T_ACT, string Original_T_ORDER, System.DateTime Original_T_BEGIN, System.DateTime Original_T_END, System.Nullable<System.DateTime> Original_T_PAUSE_P, System.Nullable<System.DateTime> Original_T_PAUSE_N, string Original_T_REMARK, string Original_T_SCH, System.Nullable<System.DateTime> Original_T_FROM, System.Nullable<System.DateTime> Original_T_TO, System.Nullable<System.DateTime> Original_T_P1_FROM, System.Nullable<System.DateTime> Original_T_P1_TO, System.Nullable<short> Original_T_P1_PAYED, System.Nullable<System.DateTime> Original_T_P2_FROM, System.Nullable<System.DateTime> Original_T_P2_TO, System.Nullable<short> Original_T_P2_PAYED, System.Nullable<System.DateTime> Original_T_P3_FROM, System.Nullable<System.DateTime> Original_T_P3_TO, System.Nullable<short> Original_T_P3_PAYED, System.Nullable<decimal> Original_T_ESTIMATED, System.Nullable<System.DateTime> Original_T_BEGIN_ORIG, System.Nullable<System.DateTime> Original_T_END_ORIG, System.Nullable<System.DateTime> Original_T_CALC_DUR, System.Nullable<short> Original_T_QTY) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(T_IDX));
            if ((T_WORK == null)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(T_WORK));
            }
            if ((T_ACT == null)) {
                throw new global::System.ArgumentNullException("T_ACT");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(T_ACT));
            }
            if ((T_ORDER == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(T_ORDER));
            }
            this.Adapter.UpdateCommand.Parameters[4].Value = ((System.DateTime)(T_BEGIN));
            this.Adapter.UpdateCommand.Parameters[5].Value = ((System.DateTime)(T_END));
            if ((T_PAUSE_P.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((System.DateTime)(T_PAUSE_P.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((T_PAUSE_N.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((System.DateTime)(T_PAUSE_N.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((T_REMARK == null)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((string)(T_REMARK));
            }
            if ((T_SCH == null)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(T_SCH));
            }
            if ((T_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((System.DateTime)(T_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((T_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((System.DateTime)(T_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((T_P1_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((System.DateTime)(T_P1_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((T_P1_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((System.DateTime)(T_P1_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((T_P1_PAYED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((short)(T_P1_PAYED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((T_P2_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((System.DateTime)(T_P2_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((T_P2_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((System.DateTime)(T_P2_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((T_P2_PAYED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((short)(T_P2_PAYED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((T_P3_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((System.DateTime)(T_P3_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((T_P3_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((System.DateTime)(T_P3_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((T_P3_PAYED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((short)(T_P3_PAYED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((T_BEGIN_ORIG.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((System.DateTime)(T_BEGIN_ORIG.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((T_END_ORIG.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((System.DateTime)(T_END_ORIG.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((T_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((short)(T_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[24].Value = ((int)(Original_T_IDX));
            if ((Original_T_WORK == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(Original_T_WORK));
            }
            if ((Original_T_ACT == null)) {
                throw new global::System.ArgumentNullException("Original_T_ACT");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(Original_T_ACT));
            }
            if ((Original_T_ORDER == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(Original_T_ORDER));
            }
            this.Adapter.UpdateCommand.Parameters[30].Value = ((System.DateTime)(Original_T_BEGIN));
            this.Adapter.UpdateCommand.Parameters[31].Value = ((System.DateTime)(Original_T_END));
            if ((Original_T_PAUSE_P.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[33].Value = ((System.DateTime)(Original_T_PAUSE_P.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((Original_T_PAUSE_N.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[35].Value = ((System.DateTime)(Original_T_PAUSE_N.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((Original_T_REMARK == null)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[37].Value = ((string)(Original_T_REMARK));
            }
            if ((Original_T_SCH == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(Original_T_SCH));
            }
            if ((Original_T_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[41].Value = ((System.DateTime)(Original_T_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((Original_T_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[43].Value = ((System.DateTime)(Original_T_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P1_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[45].Value = ((System.DateTime)(Original_T_P1_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P1_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[47].Value = ((System.DateTime)(Original_T_P1_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P1_PAYED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[49].Value = ((short)(Original_T_P1_PAYED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P2_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[51].Value = ((System.DateTime)(Original_T_P2_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P2_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[53].Value = ((System.DateTime)(Original_T_P2_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P2_PAYED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[55].Value = ((short)(Original_T_P2_PAYED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P3_FROM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[57].Value = ((System.DateTime)(Original_T_P3_FROM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P3_TO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[59].Value = ((System.DateTime)(Original_T_P3_TO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((Original_T_P3_PAYED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[61].Value = ((short)(Original_T_P3_PAYED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((Original_T_ESTIMATED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[63].Value = ((decimal)(Original_T_ESTIMATED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((Original_T_BEGIN_ORIG.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[65].Value = ((System.DateTime)(Original_T_BEGIN_ORIG.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((Original_T_END_ORIG.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[67].Value = ((System.DateTime)(Original_T_END_ORIG.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            if ((Original_T_CALC_DUR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[69].Value = ((System.DateTime)(Original_T_CALC_DUR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((Original_T_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[71].Value = ((short)(Original_T_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = ((int)(this.Adapter.UpdateCommand.ExecuteNonQuery()));
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string T_WORK, string T_ACT, string T_ORDER, System.DateTime T_BEGIN, System.DateTime T_END, System.Nullable<System.DateTime> T_PAUSE_P, System.Nullable<System.DateTime> T_PAUSE_N, string T_REMARK, string T_SCH, System.Nullable<System.DateTime> T_FROM, System.Nullable<System.DateTime> T_TO, System.Nullable<System.DateTime> T_P1_FROM, System.Nullable<System.DateTime> T_P1_TO, System.Nullable<short> T_P1_PAYED, System.Nullable<System.DateTime> T_P2_FROM, System.Nullable<System.DateTime> T_P2_TO, System.Nullable<short> T_P2_PAYED, System.Nullable<System.DateTime> T_P3_FROM, System.Nullable<System.DateTime> T_P3_TO, System.Nullable<short> T_P3_PAYED, System.Nullable<System.DateTime> T_BEGIN_ORIG, System.Nullable<System.DateTime> T_END_ORIG, System.Nullable<short> T_QTY, int Original_T_IDX, string Original_T_WORK, string Original_T_ACT, string Original_T_ORDER, System.DateTime Original_T_BEGIN, System.DateTime Original_T_END, System.Nullable<System.DateTime> Original_T_PAUSE_P, System.Nullable<System.DateTime> Original_T_PAUSE_N, string Original_T_REMARK, string Original_T_SCH, System.Nullable<System.DateTime> Original_T_FROM, System.Nullable<System.DateTime> Original_T_TO, System.Nullable<System.DateTime> Original_T_P1_FROM, System.Nullable<System.DateTime> Original_T_P1_TO, System.Nullable<short> Original_T_P1_PAYED, System.Nullable<System.DateTime> Original_T_P2_FROM, System.Nullable<System.DateTime> Original_T_P2_TO, System.Nullable<short> Original_T_P2_PAYED, System.Nullable<System.DateTime> Original_T_P3_FROM, System.Nullable<System.DateTime> Original_T_P3_TO, System.Nullable<short> Original_T_P3_PAYED, System.Nullable<decimal> Original_T_ESTIMATED, System.Nullable<System.DateTime> Original_T_BEGIN_ORIG, System.Nullable<System.DateTime> Original_T_END_ORIG, System.Nullable<System.DateTime> Original_T_CALC_DUR, System.Nullable<short> Original_T_QTY) {
            return this.Update(Original_T_IDX, T_WORK, T_ACT, T_ORDER, T_BEGIN, T_END, T_PAUSE_P, T_PAUSE_N, T_REMARK, T_SCH, T_FROM, T_TO, T_P1_FROM, T_P1_TO, T_P1_PAYED, T_P2_FROM, T_P2_TO, T_P2_PAYED, T_P3_FROM, T_P3_TO, T_P3_PAYED, T_BEGIN_ORIG, T_END_ORIG, T_QTY, Original_T_IDX, Original_T_WORK, Original_T_ACT, Original_T_ORDER, Original_T_BEGIN, Original_T_END, Original_T_PAUSE_P, Original_T_PAUSE_N, Original_T_REMARK, Original_T_SCH, Original_T_FROM, Original_T_TO, Original_T_P1_FROM, Original_T_P1_TO, Original_T_P1_PAYED, Original_T_P2_FROM, Original_T_P2_TO, Original_T_P2_PAYED, Original_T_P3_FROM, Original_T_P3_TO, Original_T_P3_PAYED, Original_T_ESTIMATED, Original_T_BEGIN_ORIG, Original_T_END_ORIG, Original_T_CALC_DUR, Original_T_QTY);
        }
    }
}

#pragma warning restore 1591
