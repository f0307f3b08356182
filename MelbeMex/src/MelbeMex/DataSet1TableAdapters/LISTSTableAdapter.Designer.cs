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
    public class LISTSTableAdapter : global::System.ComponentModel.Component {
        
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public LISTSTableAdapter() {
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
                        this.CommandCollection[i].Connection = value;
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
            tableMapping.DataSetTable = "LISTS";
            tableMapping.ColumnMappings.Add("LIST_ID", "LIST_ID");
            tableMapping.ColumnMappings.Add("LIST_ART", "LIST_ART");
            tableMapping.ColumnMappings.Add("LIST_FRX", "LIST_FRX");
            tableMapping.ColumnMappings.Add("LIST_SQL1", "LIST_SQL1");
            tableMapping.ColumnMappings.Add("LIST_SQL2", "LIST_SQL2");
            tableMapping.ColumnMappings.Add("LIST_TYPE", "LIST_TYPE");
            tableMapping.ColumnMappings.Add("LIST_DATA2_DETAIL", "LIST_DATA2_DETAIL");
            tableMapping.ColumnMappings.Add("LIST_ADD_EMPTY", "LIST_ADD_EMPTY");
            tableMapping.ColumnMappings.Add("LIST_BSEL_BASE", "LIST_BSEL_BASE");
            tableMapping.ColumnMappings.Add("LIST_BSEL_EDGE", "LIST_BSEL_EDGE");
            tableMapping.ColumnMappings.Add("LIST_BSEL_SUR", "LIST_BSEL_SUR");
            tableMapping.ColumnMappings.Add("LIST_BSEL_SO", "LIST_BSEL_SO");
            tableMapping.ColumnMappings.Add("LIST_BSEL_BLOK_EL", "LIST_BSEL_BLOK_EL");
            tableMapping.ColumnMappings.Add("LIST_BSEL_BLOK", "LIST_BSEL_BLOK");
            tableMapping.ColumnMappings.Add("LIST_BSEL_SOH", "LIST_BSEL_SOH");
            tableMapping.ColumnMappings.Add("LIST_NAME_SLO", "LIST_NAME_SLO");
            tableMapping.ColumnMappings.Add("LIST_NAME_HRV", "LIST_NAME_HRV");
            tableMapping.ColumnMappings.Add("LIST_NAME_DEU", "LIST_NAME_DEU");
            tableMapping.ColumnMappings.Add("LIST_NAME_ENG", "LIST_NAME_ENG");
            tableMapping.ColumnMappings.Add("LIST_DESC_SLO", "LIST_DESC_SLO");
            tableMapping.ColumnMappings.Add("LIST_DESC_HRV", "LIST_DESC_HRV");
            tableMapping.ColumnMappings.Add("LIST_DESC_DEU", "LIST_DESC_DEU");
            tableMapping.ColumnMappings.Add("LIST_DESC_ENG", "LIST_DESC_ENG");
            tableMapping.ColumnMappings.Add("LIST_MATART_SLO", "LIST_MATART_SLO");
            tableMapping.ColumnMappings.Add("LIST_MATART_HRV", "LIST_MATART_HRV");
            tableMapping.ColumnMappings.Add("LIST_MATART_DEU", "LIST_MATART_DEU");
            tableMapping.ColumnMappings.Add("LIST_MATART_ENG", "LIST_MATART_ENG");
            tableMapping.ColumnMappings.Add("LIST_EXTENSION", "LIST_EXTENSION");
            tableMapping.ColumnMappings.Add("LIST_DATASEPARATOR", "LIST_DATASEPARATOR");
            tableMapping.ColumnMappings.Add("LIST_FNAME_FROM_ORDER", "LIST_FNAME_FROM_ORDER");
            tableMapping.ColumnMappings.Add("LIST_BSEL_CONTI", "LIST_BSEL_CONTI");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"LISTS\" WHERE ((\"LIST_ID\" = @Original_LIST_ID))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@Original_LIST_ID";
            dbParameter.DbType = global::System.Data.DbType.Int32;
            dbParameter.Size = 4;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ID";
            dbParameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(dbParameter);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO \"LISTS\" (\"LIST_ID\", \"LIST_ART\", \"LIST_FRX\", \"LIST_SQL1\", \"LIST_S" +
                "QL2\", \"LIST_TYPE\", \"LIST_DATA2_DETAIL\", \"LIST_ADD_EMPTY\", \"LIST_BSEL_BASE\", \"" +
                "LIST_BSEL_EDGE\", \"LIST_BSEL_SUR\", \"LIST_BSEL_SO\", \"LIST_BSEL_BLOK_EL\", \"LIST_B" +
                "SEL_BLOK\", \"LIST_BSEL_SOH\", \"LIST_NAME_SLO\", \"LIST_NAME_HRV\", \"LIST_NAME_DEU" +
                "\", \"LIST_NAME_ENG\", \"LIST_DESC_SLO\", \"LIST_DESC_HRV\", \"LIST_DESC_DEU\", \"LIST" +
                "_DESC_ENG\", \"LIST_MATART_SLO\", \"LIST_MATART_HRV\", \"LIST_MATART_DEU\", \"LIST_M" +
                "ATART_ENG\", \"LIST_EXTENSION\", \"LIST_DATASEPARATOR\", \"LIST_FNAME_FROM_ORDER\", \"" +
                "LIST_BSEL_CONTI\") VALUES (@LIST_ID, @LIST_ART, @LIST_FRX, @LIST_SQL1, @LIST_SQL2" +
                ", @LIST_TYPE, @LIST_DATA2_DETAIL, @LIST_ADD_EMPTY, @LIST_BSEL_BASE, @LIST_BSEL_ED" +
                "GE, @LIST_BSEL_SUR, @LIST_BSEL_SO, @LIST_BSEL_BLOK_EL, @LIST_BSEL_BLOK, @LIST_BSEL" +
                "_SOH, @LIST_NAME_SLO, @LIST_NAME_HRV, @LIST_NAME_DEU, @LIST_NAME_ENG, @LIST_DESC_S" +
                "LO, @LIST_DESC_HRV, @LIST_DESC_DEU, @LIST_DESC_ENG, @LIST_MATART_SLO, @LIST_MATART_H" +
                "RV, @LIST_MATART_DEU, @LIST_MATART_ENG, @LIST_EXTENSION, @LIST_DATASEPARATOR, @LIST" +
                "_FNAME_FROM_ORDER,@LIST_BSEL_CONTI)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_ID";
            dbParameter.DbType = global::System.Data.DbType.Int32;
            dbParameter.Size = 4;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ID";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_ART";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ART";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_FRX";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_FRX";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_SQL1";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_SQL1";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_SQL2";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_SQL2";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_TYPE";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_TYPE";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DATA2_DETAIL";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DATA2_DETAIL";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_ADD_EMPTY";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ADD_EMPTY";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_BASE";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_BASE";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_EDGE";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_EDGE";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_SUR";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_SUR";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_SO";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_SO";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_BLOK_EL";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_BLOK_EL";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_BLOK";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_BLOK";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_SOH";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_SOH";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_SLO";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_SLO";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_HRV";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_HRV";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_DEU";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_DEU";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_ENG";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_ENG";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_SLO";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_SLO";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_HRV";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_HRV";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_DEU";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_DEU";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_ENG";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_ENG";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_SLO";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_SLO";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_HRV";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_HRV";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_DEU";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_DEU";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_ENG";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_ENG";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_EXTENSION";
            dbParameter.Size = 5;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_EXTENSION";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DATASEPARATOR";
            dbParameter.Size = 1;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DATASEPARATOR";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_FNAME_FROM_ORDER";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_FNAME_FROM_ORDER";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_CONTI";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_CONTI";
            this._adapter.InsertCommand.Parameters.Add(dbParameter);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""LISTS"" SET ""LIST_ID"" = @LIST_ID, ""LIST_ART"" = @LIST_ART, ""LIST_FRX"" = @LIST_FRX, ""LIST_SQL1"" = @LIST_SQL1, ""LIST_SQL2"" = @LIST_SQL2, ""LIST_TYPE"" = @LIST_TYPE, ""LIST_DATA2_DETAIL"" = @LIST_DATA2_DETAIL, ""LIST_ADD_EMPTY"" = @LIST_ADD_EMPTY, ""LIST_BSEL_BASE"" = @LIST_BSEL_BASE, ""LIST_BSEL_EDGE"" = @LIST_BSEL_EDGE, ""LIST_BSEL_SUR"" = @LIST_BSEL_SUR, ""LIST_BSEL_SO"" = @LIST_BSEL_SO, ""LIST_BSEL_BLOK_EL"" = @LIST_BSEL_BLOK_EL, ""LIST_BSEL_BLOK"" = @LIST_BSEL_BLOK, ""LIST_BSEL_SOH"" = @LIST_BSEL_SOH, ""LIST_NAME_SLO"" = @LIST_NAME_SLO, ""LIST_NAME_HRV"" = @LIST_NAME_HRV, ""LIST_NAME_DEU"" = @LIST_NAME_DEU, ""LIST_NAME_ENG"" = @LIST_NAME_ENG, ""LIST_DESC_SLO"" = @LIST_DESC_SLO, ""LIST_DESC_HRV"" = @LIST_DESC_HRV, ""LIST_DESC_DEU"" = @LIST_DESC_DEU, ""LIST_DESC_ENG"" = @LIST_DESC_ENG, ""LIST_MATART_SLO"" = @LIST_MATART_SLO, ""LIST_MATART_HRV"" = @LIST_MATART_HRV, ""LIST_MATART_DEU"" = @LIST_MATART_DEU, ""LIST_MATART_ENG"" = @LIST_MATART_ENG, ""LIST_EXTENSION"" = @LIST_EXTENSION, ""LIST_DATASEPARATOR"" = @LIST_DATASEPARATOR, ""LIST_FNAME_FROM_ORDER"" = @LIST_FNAME_FROM_ORDER, ""LIST_BSEL_CONTI"" = @LIST_BSEL_CONTI WHERE ((""LIST_ID"" = @Original_LIST_ID))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_ID";
            dbParameter.DbType = global::System.Data.DbType.Int32;
            dbParameter.Size = 4;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ID";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_ART";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ART";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_FRX";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_FRX";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_SQL1";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_SQL1";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_SQL2";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_SQL2";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_TYPE";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_TYPE";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DATA2_DETAIL";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DATA2_DETAIL";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_ADD_EMPTY";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ADD_EMPTY";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_BASE";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_BASE";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_EDGE";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_EDGE";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_SUR";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_SUR";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_SO";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_SO";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_BLOK_EL";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_BLOK_EL";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_BLOK";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_BLOK";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_SOH";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_SOH";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_SLO";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_SLO";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_HRV";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_HRV";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_DEU";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_DEU";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_NAME_ENG";
            dbParameter.Size = 60;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_NAME_ENG";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_SLO";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_SLO";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_HRV";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_HRV";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_DEU";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_DEU";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DESC_ENG";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DESC_ENG";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_SLO";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_SLO";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_HRV";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_HRV";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_DEU";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_DEU";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_MATART_ENG";
            dbParameter.DbType = global::System.Data.DbType.Binary;
            dbParameter.Size = 2147483647;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_MATART_ENG";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_EXTENSION";
            dbParameter.Size = 5;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_EXTENSION";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_DATASEPARATOR";
            dbParameter.Size = 1;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_DATASEPARATOR";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_FNAME_FROM_ORDER";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_FNAME_FROM_ORDER";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@LIST_BSEL_CONTI";
            dbParameter.DbType = global::System.Data.DbType.Int16;
            dbParameter.Size = 2;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_BSEL_CONTI";
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
            dbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            dbParameter.ParameterName = "@Original_LIST_ID";
            dbParameter.DbType = global::System.Data.DbType.Int32;
            dbParameter.Size = 4;
            dbParameter.IsNullable = true;
            dbParameter.SourceColumn = "LIST_ID";
            dbParameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(dbParameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT        LIST_ID, LIST_ART, LIST_FRX, LIST_SQL1, LIST_SQL2, LIST_TYPE, LIST_DATA2_DETAIL, LIST_ADD_EMPTY, LIST_BSEL_BASE, LIST_BSEL_EDGE, LIST_BSEL_SUR, LIST_BSEL_SO, LIST_BSEL_BLOK_EL, LIST_BSEL_BLOK, 
                         LIST_BSEL_SOH, LIST_NAME_SLO, LIST_NAME_HRV, LIST_NAME_DEU, LIST_NAME_ENG, LIST_DESC_SLO, LIST_DESC_HRV, LIST_DESC_DEU, LIST_DESC_ENG, LIST_MATART_SLO, LIST_MATART_HRV, 
                         LIST_MATART_DEU, LIST_MATART_ENG, LIST_EXTENSION, LIST_DATASEPARATOR, LIST_FNAME_FROM_ORDER, LIST_BSEL_CONTI
FROM            LISTS
ORDER BY LIST_ID";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.LISTSDataTable dataTable) {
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
        public virtual DataSet1.LISTSDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.LISTSDataTable dataTable = new DataSet1.LISTSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.LISTSDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "LISTS");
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
        public virtual int Delete(int Original_LIST_ID) {
            this.Adapter.DeleteCommand.Parameters[0].Value = ((int)(Original_LIST_ID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int LIST_ID, short LIST_ART, string LIST_FRX, byte[] LIST_SQL1, byte[] LIST_SQL2, short LIST_TYPE, global::System.Nullable<short> LIST_DATA2_DETAIL, global::System.Nullable<short> LIST_ADD_EMPTY, global::System.Nullable<short> LIST_BSEL_BASE, global::System.Nullable<short> LIST_BSEL_EDGE, global::System.Nullable<short> LIST_BSEL_SUR, global::System.Nullable<short> LIST_BSEL_SO, global::System.Nullable<short> LIST_BSEL_BLOK_EL, global::System.Nullable<short> LIST_BSEL_BLOK, global::System.Nullable<short> LIST_BSEL_SOH, string LIST_NAME_SLO, string LIST_NAME_HRV, string LIST_NAME_DEU, string LIST_NAME_ENG, byte[] LIST_DESC_SLO, byte[] LIST_DESC_HRV, byte[] LIST_DESC_DEU, byte[] LIST_DESC_ENG, byte[] LIST_MATART_SLO, byte[] LIST_MATART_HRV, byte[] LIST_MATART_DEU, byte[] LIST_MATART_ENG, string LIST_EXTENSION, string LIST_DATASEPARATOR, global::System.Nullable<short> LIST_FNAME_FROM_ORDER, global::System.Nullable<short> LIST_BSEL_CONTI) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((int)(LIST_ID));
            this.Adapter.InsertCommand.Parameters[1].Value = ((short)(LIST_ART));
            if ((LIST_FRX == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(LIST_FRX));
            }
            if ((LIST_SQL1 == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((byte[])(LIST_SQL1));
            }
            if ((LIST_SQL2 == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((byte[])(LIST_SQL2));
            }
            this.Adapter.InsertCommand.Parameters[5].Value = ((short)(LIST_TYPE));
            if ((LIST_DATA2_DETAIL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((short)(LIST_DATA2_DETAIL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((LIST_ADD_EMPTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((short)(LIST_ADD_EMPTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_BASE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((short)(LIST_BSEL_BASE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_EDGE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((short)(LIST_BSEL_EDGE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_SUR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((short)(LIST_BSEL_SUR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_SO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((short)(LIST_BSEL_SO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_BLOK_EL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((short)(LIST_BSEL_BLOK_EL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_BLOK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((short)(LIST_BSEL_BLOK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_SOH.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((short)(LIST_BSEL_SOH.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((LIST_NAME_SLO == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((string)(LIST_NAME_SLO));
            }
            if ((LIST_NAME_HRV == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(LIST_NAME_HRV));
            }
            if ((LIST_NAME_DEU == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(LIST_NAME_DEU));
            }
            if ((LIST_NAME_ENG == null)) {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((string)(LIST_NAME_ENG));
            }
            if ((LIST_DESC_SLO == null)) {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = ((byte[])(LIST_DESC_SLO));
            }
            if ((LIST_DESC_HRV == null)) {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = ((byte[])(LIST_DESC_HRV));
            }
            if ((LIST_DESC_DEU == null)) {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = ((byte[])(LIST_DESC_DEU));
            }
            if ((LIST_DESC_ENG == null)) {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((byte[])(LIST_DESC_ENG));
            }
            if ((LIST_MATART_SLO == null)) {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = ((byte[])(LIST_MATART_SLO));
            }
            if ((LIST_MATART_HRV == null)) {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((byte[])(LIST_MATART_HRV));
            }
            if ((LIST_MATART_DEU == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((byte[])(LIST_MATART_DEU));
            }
            if ((LIST_MATART_ENG == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((byte[])(LIST_MATART_ENG));
            }
            if ((LIST_EXTENSION == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((string)(LIST_EXTENSION));
            }
            if ((LIST_DATASEPARATOR == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(LIST_DATASEPARATOR));
            }
            if ((LIST_FNAME_FROM_ORDER.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((short)(LIST_FNAME_FROM_ORDER.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_CONTI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((short)(LIST_BSEL_CONTI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int LIST_ID, short LIST_ART, string LIST_FRX, byte[] LIST_SQL1, byte[] LIST_SQL2, short LIST_TYPE, global::System.Nullable<short> LIST_DATA2_DETAIL, global::System.Nullable<short> LIST_ADD_EMPTY, global::System.Nullable<short> LIST_BSEL_BASE, global::System.Nullable<short> LIST_BSEL_EDGE, global::System.Nullable<short> LIST_BSEL_SUR, global::System.Nullable<short> LIST_BSEL_SO, global::System.Nullable<short> LIST_BSEL_BLOK_EL, global::System.Nullable<short> LIST_BSEL_BLOK, global::System.Nullable<short> LIST_BSEL_SOH, string LIST_NAME_SLO, string LIST_NAME_HRV, string LIST_NAME_DEU, string LIST_NAME_ENG, byte[] LIST_DESC_SLO, byte[] LIST_DESC_HRV, byte[] LIST_DESC_DEU, byte[] LIST_DESC_ENG, byte[] LIST_MATART_SLO, byte[] LIST_MATART_HRV, byte[] LIST_MATART_DEU, byte[] LIST_MATART_ENG, string LIST_EXTENSION, string LIST_DATASEPARATOR, global::System.Nullable<short> LIST_FNAME_FROM_ORDER, global::System.Nullable<short> LIST_BSEL_CONTI, int Original_LIST_ID) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(LIST_ID));
            this.Adapter.UpdateCommand.Parameters[1].Value = ((short)(LIST_ART));
            if ((LIST_FRX == null)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(LIST_FRX));
            }
            if ((LIST_SQL1 == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((byte[])(LIST_SQL1));
            }
            if ((LIST_SQL2 == null)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((byte[])(LIST_SQL2));
            }
            this.Adapter.UpdateCommand.Parameters[5].Value = ((short)(LIST_TYPE));
            if ((LIST_DATA2_DETAIL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((short)(LIST_DATA2_DETAIL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((LIST_ADD_EMPTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((short)(LIST_ADD_EMPTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_BASE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((short)(LIST_BSEL_BASE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_EDGE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((short)(LIST_BSEL_EDGE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_SUR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((short)(LIST_BSEL_SUR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_SO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((short)(LIST_BSEL_SO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_BLOK_EL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((short)(LIST_BSEL_BLOK_EL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_BLOK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((short)(LIST_BSEL_BLOK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_SOH.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((short)(LIST_BSEL_SOH.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((LIST_NAME_SLO == null)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((string)(LIST_NAME_SLO));
            }
            if ((LIST_NAME_HRV == null)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(LIST_NAME_HRV));
            }
            if ((LIST_NAME_DEU == null)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(LIST_NAME_DEU));
            }
            if ((LIST_NAME_ENG == null)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((string)(LIST_NAME_ENG));
            }
            if ((LIST_DESC_SLO == null)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((byte[])(LIST_DESC_SLO));
            }
            if ((LIST_DESC_HRV == null)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((byte[])(LIST_DESC_HRV));
            }
            if ((LIST_DESC_DEU == null)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((byte[])(LIST_DESC_DEU));
            }
            if ((LIST_DESC_ENG == null)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((byte[])(LIST_DESC_ENG));
            }
            if ((LIST_MATART_SLO == null)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((byte[])(LIST_MATART_SLO));
            }
            if ((LIST_MATART_HRV == null)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((byte[])(LIST_MATART_HRV));
            }
            if ((LIST_MATART_DEU == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((byte[])(LIST_MATART_DEU));
            }
            if ((LIST_MATART_ENG == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((byte[])(LIST_MATART_ENG));
            }
            if ((LIST_EXTENSION == null)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(LIST_EXTENSION));
            }
            if ((LIST_DATASEPARATOR == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(LIST_DATASEPARATOR));
            }
            if ((LIST_FNAME_FROM_ORDER.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((short)(LIST_FNAME_FROM_ORDER.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((LIST_BSEL_CONTI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((short)(LIST_BSEL_CONTI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[31].Value = ((int)(Original_LIST_ID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(short LIST_ART, string LIST_FRX, byte[] LIST_SQL1, byte[] LIST_SQL2, short LIST_TYPE, global::System.Nullable<short> LIST_DATA2_DETAIL, global::System.Nullable<short> LIST_ADD_EMPTY, global::System.Nullable<short> LIST_BSEL_BASE, global::System.Nullable<short> LIST_BSEL_EDGE, global::System.Nullable<short> LIST_BSEL_SUR, global::System.Nullable<short> LIST_BSEL_SO, global::System.Nullable<short> LIST_BSEL_BLOK_EL, global::System.Nullable<short> LIST_BSEL_BLOK, global::System.Nullable<short> LIST_BSEL_SOH, string LIST_NAME_SLO, string LIST_NAME_HRV, string LIST_NAME_DEU, string LIST_NAME_ENG, byte[] LIST_DESC_SLO, byte[] LIST_DESC_HRV, byte[] LIST_DESC_DEU, byte[] LIST_DESC_ENG, byte[] LIST_MATART_SLO, byte[] LIST_MATART_HRV, byte[] LIST_MATART_DEU, byte[] LIST_MATART_ENG, string LIST_EXTENSION, string LIST_DATASEPARATOR, global::System.Nullable<short> LIST_FNAME_FROM_ORDER, global::System.Nullable<short> LIST_BSEL_CONTI, int Original_LIST_ID) {
            return this.Update(Original_LIST_ID, LIST_ART, LIST_FRX, LIST_SQL1, LIST_SQL2, LIST_TYPE, LIST_DATA2_DETAIL, LIST_ADD_EMPTY, LIST_BSEL_BASE, LIST_BSEL_EDGE, LIST_BSEL_SUR, LIST_BSEL_SO, LIST_BSEL_BLOK_EL, LIST_BSEL_BLOK, LIST_BSEL_SOH, LIST_NAME_SLO, LIST_NAME_HRV, LIST_NAME_DEU, LIST_NAME_ENG, LIST_DESC_SLO, LIST_DESC_HRV, LIST_DESC_DEU, LIST_DESC_ENG, LIST_MATART_SLO, LIST_MATART_HRV, LIST_MATART_DEU, LIST_MATART_ENG, LIST_EXTENSION, LIST_DATASEPARATOR, LIST_FNAME_FROM_ORDER, LIST_BSEL_CONTI, Original_LIST_ID);
        }
    }
}

#pragma warning restore 1591
