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
    public class MATERIALSTableAdapter : global::System.ComponentModel.Component {
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public MATERIALSTableAdapter() {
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
                    ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Transaction = this._transaction;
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
            tableMapping.DataSetTable = "MATERIALS";
            tableMapping.ColumnMappings.Add("MAT_KEY", "MAT_KEY");
            tableMapping.ColumnMappings.Add("MAT_KEY2", "MAT_KEY2");
            tableMapping.ColumnMappings.Add("MAT_DESC", "MAT_DESC");
            tableMapping.ColumnMappings.Add("MAT_DESC2", "MAT_DESC2");
            tableMapping.ColumnMappings.Add("MAT_DESCS", "MAT_DESCS");
            tableMapping.ColumnMappings.Add("MAT_THICK", "MAT_THICK");
            tableMapping.ColumnMappings.Add("MAT_COL", "MAT_COL");
            tableMapping.ColumnMappings.Add("MAT_COL2", "MAT_COL2");
            tableMapping.ColumnMappings.Add("MAT_ART1", "MAT_ART1");
            tableMapping.ColumnMappings.Add("MAT_ART2", "MAT_ART2");
            tableMapping.ColumnMappings.Add("MAT_ART3", "MAT_ART3");
            tableMapping.ColumnMappings.Add("MAT_ART4", "MAT_ART4");
            tableMapping.ColumnMappings.Add("MAT_ART5", "MAT_ART5");
            tableMapping.ColumnMappings.Add("MAT_W_UN", "MAT_W_UN");
            tableMapping.ColumnMappings.Add("MAT_O_UN", "MAT_O_UN");
            tableMapping.ColumnMappings.Add("MAT_ROT", "MAT_ROT");
            tableMapping.ColumnMappings.Add("MAT_WEIGHT", "MAT_WEIGHT");
            tableMapping.ColumnMappings.Add("MAT_W_PRICE", "MAT_W_PRICE");
            tableMapping.ColumnMappings.Add("MAT_BM_L", "MAT_BM_L");
            tableMapping.ColumnMappings.Add("MAT_BM_W", "MAT_BM_W");
            tableMapping.ColumnMappings.Add("MAT_BM_T", "MAT_BM_T");
            tableMapping.ColumnMappings.Add("MAT_ED_L", "MAT_ED_L");
            tableMapping.ColumnMappings.Add("MAT_ED_W", "MAT_ED_W");
            tableMapping.ColumnMappings.Add("MAT_ED_T", "MAT_ED_T");
            tableMapping.ColumnMappings.Add("MAT_ED_M", "MAT_ED_M");
            tableMapping.ColumnMappings.Add("MAT_DRILL", "MAT_DRILL");
            tableMapping.ColumnMappings.Add("MAT_DATE", "MAT_DATE");
            tableMapping.ColumnMappings.Add("MAT_MC_MAT", "MAT_MC_MAT");
            tableMapping.ColumnMappings.Add("MAT_MR_MAT", "MAT_MR_MAT");
            tableMapping.ColumnMappings.Add("MAT_MP_MAT", "MAT_MP_MAT");
            tableMapping.ColumnMappings.Add("MAT_DECORE", "MAT_DECORE");
            tableMapping.ColumnMappings.Add("MAT_LEVEL1", "MAT_LEVEL1");
            tableMapping.ColumnMappings.Add("MAT_LEVEL2", "MAT_LEVEL2");
            tableMapping.ColumnMappings.Add("MAT_LEVEL3", "MAT_LEVEL3");
            tableMapping.ColumnMappings.Add("MAT_LEVEL_TMP", "MAT_LEVEL_TMP");
            tableMapping.ColumnMappings.Add("MAT_LEVEL_ABAND", "MAT_LEVEL_ABAND");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM01", "MAT_CUSTOM01");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM02", "MAT_CUSTOM02");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM03", "MAT_CUSTOM03");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM04", "MAT_CUSTOM04");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM05", "MAT_CUSTOM05");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM06", "MAT_CUSTOM06");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM07", "MAT_CUSTOM07");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM08", "MAT_CUSTOM08");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM09", "MAT_CUSTOM09");
            tableMapping.ColumnMappings.Add("MAT_CUSTOM10", "MAT_CUSTOM10");
            tableMapping.ColumnMappings.Add("MAT_NO_ORDER", "MAT_NO_ORDER");
            tableMapping.ColumnMappings.Add("MAT_MEMO", "MAT_MEMO");
            tableMapping.ColumnMappings.Add("MAT_ID", "MAT_ID");
            tableMapping.ColumnMappings.Add("MAT_F_LEN", "MAT_F_LEN");
            tableMapping.ColumnMappings.Add("MAT_F_WID", "MAT_F_WID");
            tableMapping.ColumnMappings.Add("MAT_F_THK", "MAT_F_THK");
            tableMapping.ColumnMappings.Add("MAT_FACT", "MAT_FACT");
            tableMapping.ColumnMappings.Add("MAT_REST", "MAT_REST");
            tableMapping.ColumnMappings.Add("MAT_MAC", "MAT_MAC");
            tableMapping.ColumnMappings.Add("MST_QTY", "MST_QTY");
            tableMapping.ColumnMappings.Add("MAT_ROUTER_GROUP", "MAT_ROUTER_GROUP");
            tableMapping.ColumnMappings.Add("MAT_IMAGE_ID", "MAT_IMAGE_ID");
            tableMapping.ColumnMappings.Add("MAT_MANUF_KEY", "MAT_MANUF_KEY");
            tableMapping.ColumnMappings.Add("MAT_ROUTER_DATA", "MAT_ROUTER_DATA");
            tableMapping.ColumnMappings.Add("MAT_LAYER", "MAT_LAYER");
            tableMapping.ColumnMappings.Add("MAT_GROUP", "MAT_GROUP");
            tableMapping.ColumnMappings.Add("MAT_MATHATCH", "MAT_MATHATCH");
            tableMapping.ColumnMappings.Add("MAT_MC_MAT_NO_EDGE", "MAT_MC_MAT_NO_EDGE");
            tableMapping.ColumnMappings.Add("MAT_COL_RAL", "MAT_COL_RAL");
            tableMapping.ColumnMappings.Add("MAT_COL_NCS", "MAT_COL_NCS");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"MATERIALS\" WHERE ((\"MAT_KEY\" = @Original_MAT_KEY))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@Original_MAT_KEY";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_KEY";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""MATERIALS"" (""MAT_KEY"", ""MAT_KEY2"", ""MAT_DESC"", ""MAT_DESC2"", ""MAT_DESCS"", ""MAT_THICK"", ""MAT_COL"", ""MAT_COL2"", ""MAT_ART1"", ""MAT_ART2"", ""MAT_ART3"", ""MAT_ART4"", ""MAT_ART5"", ""MAT_W_UN"", ""MAT_O_UN"", ""MAT_ROT"", ""MAT_WEIGHT"", ""MAT_W_PRICE"", ""MAT_BM_L"", ""MAT_BM_W"", ""MAT_BM_T"", ""MAT_ED_L"", ""MAT_ED_W"", ""MAT_ED_T"", ""MAT_ED_M"", ""MAT_MEMO"", ""MAT_DRILL"", ""MAT_DATE"", ""MAT_MC_MAT"", ""MAT_MR_MAT"", ""MAT_MP_MAT"", ""MAT_DECORE"", ""MAT_LEVEL1"", ""MAT_LEVEL2"", ""MAT_LEVEL3"", ""MAT_LEVEL_TMP"", ""MAT_LEVEL_ABAND"", ""MAT_CUSTOM01"", ""MAT_CUSTOM02"", ""MAT_CUSTOM03"", ""MAT_CUSTOM04"", ""MAT_CUSTOM05"", ""MAT_CUSTOM06"", ""MAT_CUSTOM07"", ""MAT_CUSTOM08"", ""MAT_CUSTOM09"", ""MAT_CUSTOM10"", 
 ""MAT_NO_ORDER"", ""MAT_ID"", ""MAT_F_LEN"", ""MAT_F_WID"", ""MAT_F_THK"", ""MAT_FACT"", ""MAT_REST"", ""MAT_MAC"", ""MAT_ROUTER_GROUP"", ""MAT_IMAGE_ID"", ""MAT_MANUF_KEY"", ""MAT_ROUTER_DATA"", ""MAT_LAYER"", ""MAT_GROUP"", ""MAT_MATHATCH"", ""MAT_MC_MAT_NO_EDGE"", ""MAT_COL_RAL"", ""MAT_COL_NCS"") VALUES (@MAT_KEY, @MAT_KEY2, @MAT_DESC, @MAT_DESC2, @MAT_DESCS, @MAT_THICK, @MAT_COL, @MAT_COL2, @MAT_ART1, @MAT_ART2, @MAT_ART3, @MAT_ART4, @MAT_ART5, @MAT_W_UN, @MAT_O_UN, @MAT_ROT, @MAT_WEIGHT, @MAT_W_PRICE, @MAT_BM_L, @MAT_BM_W, @MAT_BM_T, @MAT_ED_L, @MAT_ED_W, @MAT_ED_T, @MAT_ED_M, @MAT_MEMO, @MAT_DRILL, @MAT_DATE, @MAT_MC_MAT, @MAT_MR_MAT, @MAT_MP_MAT, @MAT_DECORE, @MAT_LEVEL1, @MAT_LEVEL2, @MAT_LEVEL3, @MAT_LEVEL_TMP, @MAT_LEVEL_ABAND, @MAT_CUSTOM01, @MAT_CUSTOM02, @MAT_CUSTOM03, @MAT_CUSTOM04, @MAT_CUSTOM05, @MAT_CUSTOM06, @MAT_CUSTOM07, @MAT_CUSTOM08, @MAT_CUSTOM09, @MAT_CUSTOM10, @MAT_NO_ORDER, @MAT_ID, @MAT_F_LEN, @MAT_F_WID, @MAT_F_THK, @MAT_FACT, @MAT_REST, @MAT_MAC, @MAT_ROUTER_GROUP, @MAT_IMAGE_ID, @MAT_MANUF_KEY, @MAT_ROUTER_DATA, @MAT_LAYER, @MAT_GROUP, @MAT_MATHATCH, @MAT_MC_MAT_NO_EDGE, @MAT_COL_RAL, @MAT_COL_NCS)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_KEY";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_KEY";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_KEY2";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_KEY2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DESC";
            parameter.Size = 100;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DESC";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DESC2";
            parameter.Size = 100;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DESC2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DESCS";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DESCS";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_THICK";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_THICK";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL2";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART1";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART1";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART2";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART3";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART3";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART4";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART4";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART5";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART5";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_W_UN";
            parameter.Size = 3;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_W_UN";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_O_UN";
            parameter.Size = 3;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_O_UN";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ROT";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ROT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_WEIGHT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_WEIGHT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_W_PRICE";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 8;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_W_PRICE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_BM_L";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_BM_L";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_BM_W";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_BM_W";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_BM_T";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_BM_T";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_L";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_L";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_W";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_W";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_T";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_T";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_M";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_M";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MEMO";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MEMO";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DRILL";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DRILL";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DATE";
            parameter.DbType = global::System.Data.DbType.Date;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DATE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MC_MAT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MC_MAT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MR_MAT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MR_MAT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MP_MAT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MP_MAT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DECORE";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DECORE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL1";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL1";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL2";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL3";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL3";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL_TMP";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL_TMP";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL_ABAND";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL_ABAND";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM01";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM01";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM02";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM02";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM03";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM03";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM04";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM04";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM05";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM05";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM06";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM06";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM07";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM07";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM08";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM08";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM09";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM09";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM10";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM10";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_NO_ORDER";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_NO_ORDER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_F_LEN";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_F_LEN";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_F_WID";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_F_WID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_F_THK";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_F_THK";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_FACT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_FACT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_REST";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_REST";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MAC";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MAC";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ROUTER_GROUP";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ROUTER_GROUP";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_IMAGE_ID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_IMAGE_ID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MANUF_KEY";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MANUF_KEY";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ROUTER_DATA";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ROUTER_DATA";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LAYER";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LAYER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_GROUP";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_GROUP";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MATHATCH";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MATHATCH";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MC_MAT_NO_EDGE";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MC_MAT_NO_EDGE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL_RAL";
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL_RAL";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL_NCS";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL_NCS";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UPDATE \"MATERIALS\" SET \"MAT_KEY\" = @MAT_KEY, \"MAT_KEY2\" = @MAT_KEY2, \"MAT_DESC" +
                "\" = @MAT_DESC, \"MAT_DESC2\" = @MAT_DESC2, \"MAT_DESCS\" = @MAT_DESCS, \"MAT_THICK\"" +
                " = @MAT_THICK, \"MAT_COL\" = @MAT_COL, \"MAT_COL2\" = @MAT_COL2, \"MAT_ART1\" = @MAT_" +
                "ART1, \"MAT_ART2\" = @MAT_ART2, \"MAT_ART3\" = @MAT_ART3, \"MAT_ART4\" = @MAT_ART4, \"M" +
                "AT_ART5\" = @MAT_ART5, \"MAT_W_UN\" = @MAT_W_UN, \"MAT_O_UN\" = @MAT_O_UN, \"MAT_ROT\" =" +
                " @MAT_ROT, \"MAT_WEIGHT\" = @MAT_WEIGHT, \"MAT_W_PRICE\" = @MAT_W_PRICE, \"MAT_BM_L\" = " +
                "@MAT_BM_L, \"MAT_BM_W\" = @MAT_BM_W, \"MAT_BM_T\" = @MAT_BM_T, \"MAT_ED_L\" = @MAT_ED_L" +
                ", \"MAT_ED_W\" = @MAT_ED_W, \"MAT_ED_T\" = @MAT_ED_T, \"MAT_ED_M\" = @MAT_ED_M,  \"MAT_DRIL" +
                "L\" = @MAT_DRILL, \"MAT_DATE\" = @MAT_DATE, \"MAT_MC_MAT\" = @MAT_MC_MAT, \"MAT_MR_MAT\" =" +
                " @MAT_MR_MAT, \"MAT_MP_MAT\" = @MAT_MP_MAT, \"MAT_DECORE\" = @MAT_DECORE, \"MAT_LEVEL1\" " +
                "= @MAT_LEVEL1, \"MAT_LEVEL2\" = @MAT_LEVEL2, \"MAT_LEVEL3\" = @MAT_LEVEL3, \"MAT_LEVEL_TMP" +
                "\" = @MAT_LEVEL_TMP, \"MAT_LEVEL_ABAND\" = @MAT_LEVEL_ABAND, \"MAT_CUSTOM01\" = @MAT_CUSTOM" +
                "01, \"MAT_CUSTOM02\" = @MAT_CUSTOM02, \"MAT_CUSTOM03\" = @MAT_CUSTOM03, \"MAT_CUSTOM04\" =" +
                " @MAT_CUSTOM04, \"MAT_CUSTOM05\" = @MAT_CUSTOM05, \"MAT_CUSTOM06\" = @MAT_CUSTOM06, \"MAT" +
                "_CUSTOM07\" = @MAT_CUSTOM07, \"MAT_CUSTOM08\" = @MAT_CUSTOM08, \"MAT_CUSTOM09\" = @MAT_CUSTOM" +
                "09, \"MAT_CUSTOM10\" = @MAT_CUSTOM10, \"MAT_NO_ORDER\" = @MAT_NO_ORDER, \"MAT_ID\" = @MAT_I" +
                "D, \"MAT_F_LEN\" = @MAT_F_LEN, \"MAT_F_WID\" = @MAT_F_WID, \"MAT_F_THK\" = @MAT_F_THK, \"MAT_" +
                "FACT\" = @MAT_FACT, \"MAT_REST\" = @MAT_REST, \"MAT_MAC\" = @MAT_MAC, \"MAT_ROUTER_GROUP\" =" +
                " @MAT_ROUTER_GROUP, \"MAT_IMAGE_ID\" = @MAT_IMAGE_ID, \"MAT_MANUF_KEY\" = @MAT_MANUF_KEY, \"MA" +
                "T_ROUTER_DATA\" = @MAT_ROUTER_DATA , \"MAT_LAYER\" = @MAT_LAYER,  \"MAT_GROUP\" = @MAT_GROUP, " +
                "\"MAT_MATHATCH\" = @MAT_MATHATCH, \"MAT_MC_MAT_NO_EDGE\" = @MAT_MC_MAT_NO_EDGE,  \"MAT_COL_RAL\"" +
                " = @MAT_COL_RAL, \"MAT_COL_NCS\" = @MAT_COL_NCS \tWHERE ((\"MAT_KEY\" = @Original_MAT_KEY))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_KEY";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_KEY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_KEY2";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_KEY2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DESC";
            parameter.Size = 100;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DESC";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DESC2";
            parameter.Size = 100;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DESC2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DESCS";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DESCS";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_THICK";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_THICK";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL2";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART1";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART1";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART2";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART3";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART3";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART4";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART4";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ART5";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ART5";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_W_UN";
            parameter.Size = 3;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_W_UN";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_O_UN";
            parameter.Size = 3;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_O_UN";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ROT";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ROT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_WEIGHT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_WEIGHT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_W_PRICE";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 8;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_W_PRICE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_BM_L";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_BM_L";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_BM_W";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_BM_W";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_BM_T";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_BM_T";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_L";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_L";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_W";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_W";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_T";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_T";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ED_M";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ED_M";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DRILL";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DRILL";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DATE";
            parameter.DbType = global::System.Data.DbType.Date;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DATE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MC_MAT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MC_MAT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MR_MAT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MR_MAT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MP_MAT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MP_MAT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_DECORE";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_DECORE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL1";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL1";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL2";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL3";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL3";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL_TMP";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL_TMP";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LEVEL_ABAND";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LEVEL_ABAND";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM01";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM01";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM02";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM02";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM03";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM03";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM04";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM04";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM05";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM05";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM06";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM06";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM07";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM07";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM08";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM08";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM09";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM09";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_CUSTOM10";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_CUSTOM10";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_NO_ORDER";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_NO_ORDER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_F_LEN";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_F_LEN";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_F_WID";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_F_WID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_F_THK";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_F_THK";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_FACT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_FACT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_REST";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_REST";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MAC";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MAC";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ROUTER_GROUP";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ROUTER_GROUP";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_IMAGE_ID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_IMAGE_ID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MANUF_KEY";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MANUF_KEY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_ROUTER_DATA";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_ROUTER_DATA";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_LAYER";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_LAYER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_GROUP";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_GROUP";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MATHATCH";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MATHATCH";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_MC_MAT_NO_EDGE";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_MC_MAT_NO_EDGE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL_RAL";
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL_RAL";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@MAT_COL_NCS";
            parameter.Size = 15;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_COL_NCS";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@Original_MAT_KEY";
            parameter.Size = 25;
            parameter.IsNullable = true;
            parameter.SourceColumn = "MAT_KEY";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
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
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[4];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[0])).Connection = this.Connection;
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[0])).CommandText = @"SELECT        MAT_KEY, MAT_KEY2, MAT_DESC, MAT_DESC2, MAT_DESCS, MAT_THICK, MAT_COL, MAT_COL2, MAT_ART1, MAT_ART2, MAT_ART3, MAT_ART4, MAT_ART5, MAT_W_UN, MAT_O_UN, MAT_ROT, MAT_WEIGHT, 
                         MAT_W_PRICE, MAT_BM_L, MAT_BM_W, MAT_BM_T, MAT_ED_L, MAT_ED_W, MAT_ED_T, MAT_ED_M, MAT_MEMO, MAT_DRILL, MAT_DATE, MAT_MC_MAT, MAT_MR_MAT, MAT_MP_MAT, MAT_DECORE, MAT_LEVEL1, 
                         MAT_LEVEL2, MAT_LEVEL3, MAT_LEVEL_TMP, MAT_LEVEL_ABAND, MAT_CUSTOM01, MAT_CUSTOM02, MAT_CUSTOM03, MAT_CUSTOM04, MAT_CUSTOM05, MAT_CUSTOM06, MAT_CUSTOM07, MAT_CUSTOM08, 
                         MAT_CUSTOM09, MAT_CUSTOM10, MAT_NO_ORDER, MAT_ID, MAT_F_LEN, MAT_F_WID, MAT_F_THK, MAT_FACT, MAT_REST, MAT_MAC, MAT_ROUTER_GROUP, MAT_IMAGE_ID,MAT_MANUF_KEY, MAT_ROUTER_DATA , MAT_LAYER, MAT_GROUP, MAT_MATHATCH, MAT_MC_MAT_NO_EDGE, MAT_COL_RAL, MAT_COL_NCS 
FROM            MATERIALS
ORDER BY MAT_KEY";
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[0])).CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[1])).Connection = this.Connection;
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[1])).CommandText = @"SELECT MATERIALS.MAT_ART1, MATERIALS.MAT_ART2, MATERIALS.MAT_ART3, MATERIALS.MAT_ART4, MATERIALS.MAT_ART5, MATERIALS.MAT_BM_L, MATERIALS.MAT_BM_T, MATERIALS.MAT_BM_W, MATERIALS.MAT_COL, MATERIALS.MAT_COL2, MATERIALS.MAT_CUSTOM01, MATERIALS.MAT_CUSTOM02, MATERIALS.MAT_CUSTOM03, MATERIALS.MAT_CUSTOM04, MATERIALS.MAT_CUSTOM05, MATERIALS.MAT_CUSTOM06, MATERIALS.MAT_CUSTOM07, MATERIALS.MAT_CUSTOM08, MATERIALS.MAT_CUSTOM09, MATERIALS.MAT_CUSTOM10, MATERIALS.MAT_DATE, MATERIALS.MAT_DESC, MATERIALS.MAT_DESC2, MATERIALS.MAT_DESCS, MATERIALS.MAT_DRILL, MATERIALS.MAT_DECORE, MATERIALS.MAT_ED_L, MATERIALS.MAT_ED_M, MATERIALS.MAT_ED_T, MATERIALS.MAT_ED_W, MATERIALS.MAT_LEVEL_ABAND, MATERIALS.MAT_FACT, MATERIALS.MAT_F_LEN, MATERIALS.MAT_F_THK, MATERIALS.MAT_F_WID, MATERIALS.MAT_ID, MATERIALS.MAT_IMAGE_ID, MATERIALS.MAT_KEY, MATERIALS.MAT_KEY2, MATERIALS.MAT_LEVEL1, MATERIALS.MAT_LEVEL2, MATERIALS.MAT_LEVEL3, MATERIALS.MAT_LEVEL_TMP, MATERIALS.MAT_MAC, MATERIALS.MAT_MC_MAT, MATERIALS.MAT_MEMO, MATERIALS.MAT_MP_MAT, MATERIALS.MAT_MR_MAT, MATERIALS.MAT_NO_ORDER, MATERIALS.MAT_O_UN, MATERIALS.MAT_REST, MATERIALS.MAT_ROT, MATERIALS.MAT_ROUTER_GROUP, MATERIALS.MAT_THICK, MATERIALS.MAT_WEIGHT, MATERIALS.MAT_W_PRICE, MATERIALS.MAT_W_UN, MATERIALS.MAT_MANUF_KEY, MATERIALS.MAT_ROUTER_DATA,MATERIALS.MAT_LAYER, MATERIALS.MAT_GROUP, MATERIALS.MAT_MATHATCH, MATERIALS.MAT_MC_MAT_NO_EDGE, MATERIALS.MAT_COL_RAL, MATERIALS.MAT_COL_NCS 
FROM MATERIALS LEFT OUTER JOIN MATSTOCK ON MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY WHERE (MATERIALS.MAT_KEY <> @MAT_KEY)";
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[1])).CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MAT_KEY";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MAT_KEY";
            this._commandCollection[1].Parameters.Add(param);
            this._commandCollection[2] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[2])).Connection = this.Connection;
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[2])).CommandText = @"SELECT MATERIALS.MAT_ART1, MATERIALS.MAT_ART2, MATERIALS.MAT_ART3, MATERIALS.MAT_ART4, MATERIALS.MAT_ART5, MATERIALS.MAT_BM_L, MATERIALS.MAT_BM_T, MATERIALS.MAT_BM_W, MATERIALS.MAT_COL, MATERIALS.MAT_COL2, MATERIALS.MAT_CUSTOM01, MATERIALS.MAT_CUSTOM02, MATERIALS.MAT_CUSTOM03, MATERIALS.MAT_CUSTOM04, MATERIALS.MAT_CUSTOM05, MATERIALS.MAT_CUSTOM06, MATERIALS.MAT_CUSTOM07, MATERIALS.MAT_CUSTOM08, MATERIALS.MAT_CUSTOM09, MATERIALS.MAT_CUSTOM10, MATERIALS.MAT_DATE, MATERIALS.MAT_DESC, MATERIALS.MAT_DESC2, MATERIALS.MAT_DESCS, MATERIALS.MAT_DRILL, MATERIALS.MAT_DECORE, MATERIALS.MAT_ED_L, MATERIALS.MAT_ED_M, MATERIALS.MAT_ED_T, MATERIALS.MAT_ED_W, MATERIALS.MAT_LEVEL_ABAND, MATERIALS.MAT_FACT, MATERIALS.MAT_F_LEN, MATERIALS.MAT_F_THK, MATERIALS.MAT_F_WID, MATERIALS.MAT_ID, MATERIALS.MAT_IMAGE_ID, MATERIALS.MAT_KEY, MATERIALS.MAT_KEY2, MATERIALS.MAT_LEVEL1, MATERIALS.MAT_LEVEL2, MATERIALS.MAT_LEVEL3, MATERIALS.MAT_LEVEL_TMP, MATERIALS.MAT_MAC, MATERIALS.MAT_MC_MAT, MATERIALS.MAT_MEMO, MATERIALS.MAT_MP_MAT, MATERIALS.MAT_MR_MAT, MATERIALS.MAT_NO_ORDER, MATERIALS.MAT_O_UN, MATERIALS.MAT_REST, MATERIALS.MAT_ROT, MATERIALS.MAT_ROUTER_GROUP, MATERIALS.MAT_THICK, MATERIALS.MAT_WEIGHT, MATERIALS.MAT_W_PRICE, MATERIALS.MAT_W_UN, MATERIALS.MAT_MANUF_KEY, MATERIALS.MAT_ROUTER_DATA,MATERIALS.MAT_LAYER, MATERIALS.MAT_GROUP, MATERIALS.MAT_MATHATCH, MATERIALS.MAT_MC_MAT_NO_EDGE, MATERIALS.MAT_COL_RAL, MATERIALS.MAT_COL_NCS 
FROM MATERIALS LEFT OUTER JOIN MATSTOCK ON MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY WHERE (MATERIALS.MAT_KEY = @MAT_KEY)";
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[2])).CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MAT_KEY";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MAT_KEY";
            this._commandCollection[2].Parameters.Add(param);
            this._commandCollection[3] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[3])).Connection = this.Connection;
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[3])).CommandText = @"SELECT MATERIALS.MAT_ART1, MATERIALS.MAT_ART2, MATERIALS.MAT_ART3, MATERIALS.MAT_ART4, MATERIALS.MAT_ART5, MATERIALS.MAT_BM_L, MATERIALS.MAT_BM_T, MATERIALS.MAT_BM_W, MATERIALS.MAT_COL, MATERIALS.MAT_COL2, MATERIALS.MAT_CUSTOM01, MATERIALS.MAT_CUSTOM02, MATERIALS.MAT_CUSTOM03, MATERIALS.MAT_CUSTOM04, MATERIALS.MAT_CUSTOM05, MATERIALS.MAT_CUSTOM06, MATERIALS.MAT_CUSTOM07, MATERIALS.MAT_CUSTOM08, MATERIALS.MAT_CUSTOM09, MATERIALS.MAT_CUSTOM10, MATERIALS.MAT_DATE, MATERIALS.MAT_DESC, MATERIALS.MAT_DESC2, MATERIALS.MAT_DESCS, MATERIALS.MAT_DRILL, MATERIALS.MAT_DECORE, MATERIALS.MAT_ED_L, MATERIALS.MAT_ED_M, MATERIALS.MAT_ED_T, MATERIALS.MAT_ED_W, MATERIALS.MAT_LEVEL_ABAND, MATERIALS.MAT_FACT, MATERIALS.MAT_F_LEN, MATERIALS.MAT_F_THK, MATERIALS.MAT_F_WID, MATERIALS.MAT_ID, MATERIALS.MAT_IMAGE_ID, MATERIALS.MAT_KEY, MATERIALS.MAT_KEY2, MATERIALS.MAT_LEVEL1, MATERIALS.MAT_LEVEL2, MATERIALS.MAT_LEVEL3, MATERIALS.MAT_LEVEL_TMP, MATERIALS.MAT_MAC, MATERIALS.MAT_MC_MAT, MATERIALS.MAT_MEMO, MATERIALS.MAT_MP_MAT, MATERIALS.MAT_MR_MAT, MATERIALS.MAT_NO_ORDER, MATERIALS.MAT_O_UN, MATERIALS.MAT_REST, MATERIALS.MAT_ROT, MATERIALS.MAT_ROUTER_GROUP, MATERIALS.MAT_THICK, MATERIALS.MAT_WEIGHT, MATERIALS.MAT_W_PRICE, MATERIALS.MAT_W_UN, MATERIALS.MAT_MANUF_KEY, MATERIALS.MAT_ROUTER_DATA,MATERIALS.MAT_LAYER, MATERIALS.MAT_GROUP, MATERIALS.MAT_MATHATCH, MATERIALS.MAT_MC_MAT_NO_EDGE, MATERIALS.MAT_COL_RAL, MATERIALS.MAT_COL_NCS 
FROM MATERIALS LEFT OUTER JOIN MATSTOCK ON MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY";
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this._commandCollection[3])).CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.MATERIALSDataTable dataTable) {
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
        public virtual DataSet1.MATERIALSDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.MATERIALSDataTable dataTable = new DataSet1.MATERIALSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByDiffKey(DataSet1.MATERIALSDataTable dataTable, string MAT_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.SelectCommand)).Parameters[0].Value = ((string)(MAT_KEY));
            }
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
        public virtual DataSet1.MATERIALSDataTable GetDataByDiffKey(string MAT_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.SelectCommand)).Parameters[0].Value = ((string)(MAT_KEY));
            }
            DataSet1.MATERIALSDataTable dataTable = new DataSet1.MATERIALSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByMatKey(DataSet1.MATERIALSDataTable dataTable, string MAT_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.SelectCommand)).Parameters[0].Value = ((string)(MAT_KEY));
            }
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
        public virtual DataSet1.MATERIALSDataTable GetDataByMatKey(string MAT_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.SelectCommand)).Parameters[0].Value = ((string)(MAT_KEY));
            }
            DataSet1.MATERIALSDataTable dataTable = new DataSet1.MATERIALSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByWithMatStock(DataSet1.MATERIALSDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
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
        public virtual DataSet1.MATERIALSDataTable GetDataByWithMatStock() {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            DataSet1.MATERIALSDataTable dataTable = new DataSet1.MATERIALSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.MATERIALSDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "MATERIALS");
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
        public virtual int Delete(string Original_MAT_KEY) {
            if ((Original_MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.DeleteCommand)).Parameters[0].Value = ((string)(Original_MAT_KEY));
            }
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
        public virtual int Insert(string MAT_KEY, string MAT_KEY2, string MAT_DESC, string MAT_DESC2, string MAT_DESCS, System.Nullable<decimal> MAT_THICK, System.Nullable<int> MAT_COL, System.Nullable<int> MAT_COL2, System.Nullable<int> MAT_ART1, System.Nullable<int> MAT_ART2, System.Nullable<int> MAT_ART3, System.Nullable<int> MAT_ART4, System.Nullable<int> MAT_ART5, string MAT_W_UN, string MAT_O_UN, System.Nullable<short> MAT_ROT, System.Nullable<decimal> MAT_WEIGHT, System.Nullable<decimal> MAT_W_PRICE, System.Nullable<decimal> MAT_BM_L, System.Nullable<decimal> MAT_BM_W, System.Nullable<decimal> MAT_BM_T, System.Nullable<decimal> MAT_ED_L, System.Nullable<decimal> MAT_ED_W, System.Nullable<decimal> MAT_ED_T, System.Nullable<decimal> MAT_ED_M, byte[] MAT_MEMO, System.Nullable<short> MAT_DRILL, System.Nullable<System.DateTime> MAT_DATE, string MAT_MC_MAT, string MAT_MR_MAT, string MAT_MP_MAT, string MAT_DECORE, System.Nullable<short> MAT_LEVEL1, System.Nullable<short> MAT_LEVEL2, System.Nullable<short> MAT_LEVEL3, System.Nullable<short> MAT_LEVEL_TMP, System.Nullable<short> MAT_LEVEL_ABAND, string MAT_CUSTOM01, string MAT_CUSTOM02, string MAT_CUSTOM03, string MAT_CUSTOM04, string MAT_CUSTOM05, string MAT_CUSTOM06, string MAT_CUSTOM07, string MAT_CUSTOM08, string MAT_CUSTOM09, string MAT_CUSTOM10, System.Nullable<short> MAT_NO_ORDER, int MAT_ID, System.Nullable<decimal> MAT_F_LEN, System.Nullable<decimal> MAT_F_WID, System.Nullable<decimal> MAT_F_THK, decimal MAT_FACT, decimal MAT_REST, string MAT_MAC, string MAT_ROUTER_GROUP, System.Nullable<int> MAT_IMAGE_ID, string MAT_MANUF_KEY, string MAT_ROUTER_DATA, System.Nullable<long> MAT_LAYER, System.Nullable<long> MAT_GROUP, string MAT_MATHATCH, string MAT_MC_MAT_NO_EDGE, string MAT_COL_RAL, string MAT_COL_NCS) {
            if ((MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[0].Value = ((string)(MAT_KEY));
            }
            if ((MAT_KEY2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[1].Value = ((string)(MAT_KEY2));
            }
            if ((MAT_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[2].Value = ((string)(MAT_DESC));
            }
            if ((MAT_DESC2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[3].Value = ((string)(MAT_DESC2));
            }
            if ((MAT_DESCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[4].Value = ((string)(MAT_DESCS));
            }
            if ((MAT_THICK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[5].Value = ((decimal)(MAT_THICK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((MAT_COL.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[6].Value = ((int)(MAT_COL.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MAT_COL2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[7].Value = ((int)(MAT_COL2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[8].Value = ((int)(MAT_ART1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[9].Value = ((int)(MAT_ART2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[10].Value = ((int)(MAT_ART3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[11].Value = ((int)(MAT_ART4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART5.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[12].Value = ((int)(MAT_ART5.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((MAT_W_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[13].Value = ((string)(MAT_W_UN));
            }
            if ((MAT_O_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[14].Value = ((string)(MAT_O_UN));
            }
            if ((MAT_ROT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[15].Value = ((short)(MAT_ROT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((MAT_WEIGHT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[16].Value = ((decimal)(MAT_WEIGHT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((MAT_W_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[17].Value = ((decimal)(MAT_W_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((MAT_BM_L.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[18].Value = ((decimal)(MAT_BM_L.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((MAT_BM_W.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[19].Value = ((decimal)(MAT_BM_W.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((MAT_BM_T.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[20].Value = ((decimal)(MAT_BM_T.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_L.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[21].Value = ((decimal)(MAT_ED_L.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_W.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[22].Value = ((decimal)(MAT_ED_W.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_T.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[23].Value = ((decimal)(MAT_ED_T.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_M.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[24].Value = ((decimal)(MAT_ED_M.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((MAT_MEMO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[25].Value = ((byte[])(MAT_MEMO));
            }
            if ((MAT_DRILL.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[26].Value = ((short)(MAT_DRILL.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((MAT_DATE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[27].Value = ((System.DateTime)(MAT_DATE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((MAT_MC_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[28].Value = ((string)(MAT_MC_MAT));
            }
            if ((MAT_MR_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[29].Value = ((string)(MAT_MR_MAT));
            }
            if ((MAT_MP_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[30].Value = ((string)(MAT_MP_MAT));
            }
            if ((MAT_DECORE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[31].Value = ((string)(MAT_DECORE));
            }
            if ((MAT_LEVEL1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[32].Value = ((short)(MAT_LEVEL1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[33].Value = ((short)(MAT_LEVEL2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[34].Value = ((short)(MAT_LEVEL3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL_TMP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[35].Value = ((short)(MAT_LEVEL_TMP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL_ABAND.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[36].Value = ((short)(MAT_LEVEL_ABAND.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((MAT_CUSTOM01 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[37].Value = ((string)(MAT_CUSTOM01));
            }
            if ((MAT_CUSTOM02 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[38].Value = ((string)(MAT_CUSTOM02));
            }
            if ((MAT_CUSTOM03 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[39].Value = ((string)(MAT_CUSTOM03));
            }
            if ((MAT_CUSTOM04 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[40].Value = ((string)(MAT_CUSTOM04));
            }
            if ((MAT_CUSTOM05 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[41].Value = ((string)(MAT_CUSTOM05));
            }
            if ((MAT_CUSTOM06 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[42].Value = ((string)(MAT_CUSTOM06));
            }
            if ((MAT_CUSTOM07 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[43].Value = ((string)(MAT_CUSTOM07));
            }
            if ((MAT_CUSTOM08 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[44].Value = ((string)(MAT_CUSTOM08));
            }
            if ((MAT_CUSTOM09 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[45].Value = ((string)(MAT_CUSTOM09));
            }
            if ((MAT_CUSTOM10 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[46].Value = ((string)(MAT_CUSTOM10));
            }
            if ((MAT_NO_ORDER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[47].Value = ((short)(MAT_NO_ORDER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[47].Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[48].Value = ((int)(MAT_ID));
            if ((MAT_F_LEN.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[49].Value = ((decimal)(MAT_F_LEN.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((MAT_F_WID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[50].Value = ((decimal)(MAT_F_WID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((MAT_F_THK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[51].Value = ((decimal)(MAT_F_THK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[51].Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[52].Value = ((decimal)(MAT_FACT));
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[53].Value = ((decimal)(MAT_REST));
            if ((MAT_MAC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[54].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[54].Value = ((string)(MAT_MAC));
            }
            if ((MAT_ROUTER_GROUP == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[55].Value = ((string)(MAT_ROUTER_GROUP));
            }
            if ((MAT_IMAGE_ID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[56].Value = ((int)(MAT_IMAGE_ID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((MAT_MANUF_KEY == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[57].Value = ((string)(MAT_MANUF_KEY));
            }
            if ((MAT_ROUTER_DATA == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[58].Value = ((string)(MAT_ROUTER_DATA));
            }
            if ((MAT_LAYER.HasValue == false)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[59].Value = ((long)(MAT_LAYER.Value));
            }
            if ((MAT_GROUP.HasValue == false)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[60].Value = ((long)(MAT_GROUP.Value));
            }
            if ((MAT_MATHATCH == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[61].Value = ((string)(MAT_MATHATCH));
            }
            if ((MAT_MC_MAT_NO_EDGE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[62].Value = ((string)(MAT_MC_MAT_NO_EDGE));
            }
            if ((MAT_COL_RAL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[63].Value = ((string)(MAT_COL_RAL));
            }
            if ((MAT_COL_NCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.InsertCommand)).Parameters[64].Value = ((string)(MAT_COL_NCS));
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
        public virtual int Update(string MAT_KEY, string MAT_KEY2, string MAT_DESC, string MAT_DESC2, string MAT_DESCS, System.Nullable<decimal> MAT_THICK, System.Nullable<int> MAT_COL, System.Nullable<int> MAT_COL2, System.Nullable<int> MAT_ART1, System.Nullable<int> MAT_ART2, System.Nullable<int> MAT_ART3, System.Nullable<int> MAT_ART4, System.Nullable<int> MAT_ART5, string MAT_W_UN, string MAT_O_UN, System.Nullable<short> MAT_ROT, System.Nullable<decimal> MAT_WEIGHT, System.Nullable<decimal> MAT_W_PRICE, System.Nullable<decimal> MAT_BM_L, System.Nullable<decimal> MAT_BM_W, System.Nullable<decimal> MAT_BM_T, System.Nullable<decimal> MAT_ED_L, System.Nullable<decimal> MAT_ED_W, System.Nullable<decimal> MAT_ED_T, System.Nullable<decimal> MAT_ED_M, byte[] MAT_MEMO, System.Nullable<short> MAT_DRILL, System.Nullable<System.DateTime> MAT_DATE, string MAT_MC_MAT, string MAT_MR_MAT, string MAT_MP_MAT, string MAT_DECORE, System.Nullable<short> MAT_LEVEL1, System.Nullable<short> MAT_LEVEL2, System.Nullable<short> MAT_LEVEL3, System.Nullable<short> MAT_LEVEL_TMP, System.Nullable<short> MAT_LEVEL_ABAND, string MAT_CUSTOM01, string MAT_CUSTOM02, string MAT_CUSTOM03, string MAT_CUSTOM04, string MAT_CUSTOM05, string MAT_CUSTOM06, string MAT_CUSTOM07, string MAT_CUSTOM08, string MAT_CUSTOM09, string MAT_CUSTOM10, System.Nullable<short> MAT_NO_ORDER, int MAT_ID, System.Nullable<decimal> MAT_F_LEN, System.Nullable<decimal> MAT_F_WID, System.Nullable<decimal> MAT_F_THK, decimal MAT_FACT, decimal MAT_REST, string MAT_MAC, string MAT_ROUTER_GROUP, System.Nullable<int> MAT_IMAGE_ID, string MAT_MANUF_KEY, string MAT_ROUTER_DATA, System.Nullable<long> MAT_LAYER, System.Nullable<long> MAT_GROUP, string MAT_MATHATCH, string MAT_MC_MAT_NO_EDGE, string MAT_COL_RAL, string MAT_COL_NCS, string Original_MAT_KEY) {
            if ((MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[0].Value = ((string)(MAT_KEY));
            }
            if ((MAT_KEY2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[1].Value = ((string)(MAT_KEY2));
            }
            if ((MAT_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[2].Value = ((string)(MAT_DESC));
            }
            if ((MAT_DESC2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[3].Value = ((string)(MAT_DESC2));
            }
            if ((MAT_DESCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[4].Value = ((string)(MAT_DESCS));
            }
            if ((MAT_THICK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[5].Value = ((decimal)(MAT_THICK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((MAT_COL.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[6].Value = ((int)(MAT_COL.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MAT_COL2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[7].Value = ((int)(MAT_COL2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[8].Value = ((int)(MAT_ART1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[9].Value = ((int)(MAT_ART2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[10].Value = ((int)(MAT_ART3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[11].Value = ((int)(MAT_ART4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((MAT_ART5.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[12].Value = ((int)(MAT_ART5.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((MAT_W_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[13].Value = ((string)(MAT_W_UN));
            }
            if ((MAT_O_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[14].Value = ((string)(MAT_O_UN));
            }
            if ((MAT_ROT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[15].Value = ((short)(MAT_ROT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((MAT_WEIGHT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[16].Value = ((decimal)(MAT_WEIGHT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((MAT_W_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[17].Value = ((decimal)(MAT_W_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((MAT_BM_L.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[18].Value = ((decimal)(MAT_BM_L.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((MAT_BM_W.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[19].Value = ((decimal)(MAT_BM_W.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((MAT_BM_T.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[20].Value = ((decimal)(MAT_BM_T.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_L.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[21].Value = ((decimal)(MAT_ED_L.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_W.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[22].Value = ((decimal)(MAT_ED_W.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_T.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[23].Value = ((decimal)(MAT_ED_T.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((MAT_ED_M.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[24].Value = ((decimal)(MAT_ED_M.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((MAT_MEMO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[25].Value = ((byte[])(MAT_MEMO));
            }
            if ((MAT_DRILL.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[26].Value = ((short)(MAT_DRILL.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((MAT_DATE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[27].Value = ((System.DateTime)(MAT_DATE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((MAT_MC_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[28].Value = ((string)(MAT_MC_MAT));
            }
            if ((MAT_MR_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[29].Value = ((string)(MAT_MR_MAT));
            }
            if ((MAT_MP_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[30].Value = ((string)(MAT_MP_MAT));
            }
            if ((MAT_DECORE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[31].Value = ((string)(MAT_DECORE));
            }
            if ((MAT_LEVEL1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[32].Value = ((short)(MAT_LEVEL1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[33].Value = ((short)(MAT_LEVEL2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[34].Value = ((short)(MAT_LEVEL3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL_TMP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[35].Value = ((short)(MAT_LEVEL_TMP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((MAT_LEVEL_ABAND.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[36].Value = ((short)(MAT_LEVEL_ABAND.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((MAT_CUSTOM01 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[37].Value = ((string)(MAT_CUSTOM01));
            }
            if ((MAT_CUSTOM02 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[38].Value = ((string)(MAT_CUSTOM02));
            }
            if ((MAT_CUSTOM03 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[39].Value = ((string)(MAT_CUSTOM03));
            }
            if ((MAT_CUSTOM04 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[40].Value = ((string)(MAT_CUSTOM04));
            }
            if ((MAT_CUSTOM05 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[41].Value = ((string)(MAT_CUSTOM05));
            }
            if ((MAT_CUSTOM06 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[42].Value = ((string)(MAT_CUSTOM06));
            }
            if ((MAT_CUSTOM07 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[43].Value = ((string)(MAT_CUSTOM07));
            }
            if ((MAT_CUSTOM08 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[44].Value = ((string)(MAT_CUSTOM08));
            }
            if ((MAT_CUSTOM09 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[45].Value = ((string)(MAT_CUSTOM09));
            }
            if ((MAT_CUSTOM10 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[46].Value = ((string)(MAT_CUSTOM10));
            }
            if ((MAT_NO_ORDER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[47].Value = ((short)(MAT_NO_ORDER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[47].Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[48].Value = ((int)(MAT_ID));
            if ((MAT_F_LEN.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[49].Value = ((decimal)(MAT_F_LEN.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((MAT_F_WID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[50].Value = ((decimal)(MAT_F_WID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((MAT_F_THK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[51].Value = ((decimal)(MAT_F_THK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[51].Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[52].Value = ((decimal)(MAT_FACT));
            ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[53].Value = ((decimal)(MAT_REST));
            if ((MAT_MAC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[54].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[54].Value = ((string)(MAT_MAC));
            }
            if ((MAT_ROUTER_GROUP == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[55].Value = ((string)(MAT_ROUTER_GROUP));
            }
            if ((MAT_IMAGE_ID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[56].Value = ((int)(MAT_IMAGE_ID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((MAT_MANUF_KEY == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[57].Value = ((string)(MAT_MANUF_KEY));
            }
            if ((MAT_ROUTER_DATA == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[58].Value = ((string)(MAT_ROUTER_DATA));
            }
            if ((MAT_LAYER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[59].Value = ((long)(MAT_LAYER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((MAT_GROUP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[60].Value = ((long)(MAT_GROUP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((MAT_MATHATCH == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[61].Value = ((string)(MAT_MATHATCH));
            }
            if ((MAT_MC_MAT_NO_EDGE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[62].Value = ((string)(MAT_MC_MAT_NO_EDGE));
            }
            if ((MAT_COL_RAL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[63].Value = ((string)(MAT_COL_RAL));
            }
            if ((MAT_COL_NCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[64].Value = ((string)(MAT_COL_NCS));
            }
            if ((Original_MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.Adapter.UpdateCommand)).Parameters[65].Value = ((string)(Original_MAT_KEY));
            }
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
        public virtual int Update(string MAT_KEY2, string MAT_DESC, string MAT_DESC2, string MAT_DESCS, System.Nullable<decimal> MAT_THICK, System.Nullable<int> MAT_COL, System.Nullable<int> MAT_COL2, System.Nullable<int> MAT_ART1, System.Nullable<int> MAT_ART2, System.Nullable<int> MAT_ART3, System.Nullable<int> MAT_ART4, System.Nullable<int> MAT_ART5, string MAT_W_UN, string MAT_O_UN, System.Nullable<short> MAT_ROT, System.Nullable<decimal> MAT_WEIGHT, System.Nullable<decimal> MAT_W_PRICE, System.Nullable<decimal> MAT_BM_L, System.Nullable<decimal> MAT_BM_W, System.Nullable<decimal> MAT_BM_T, System.Nullable<decimal> MAT_ED_L, System.Nullable<decimal> MAT_ED_W, System.Nullable<decimal> MAT_ED_T, System.Nullable<decimal> MAT_ED_M, byte[] MAT_MEMO, System.Nullable<short> MAT_DRILL, System.Nullable<System.DateTime> MAT_DATE, string MAT_MC_MAT, string MAT_MR_MAT, string MAT_MP_MAT, string MAT_DECORE, System.Nullable<short> MAT_LEVEL1, System.Nullable<short> MAT_LEVEL2, System.Nullable<short> MAT_LEVEL3, System.Nullable<short> MAT_LEVEL_TMP, System.Nullable<short> MAT_LEVEL_ABAND, string MAT_CUSTOM01, string MAT_CUSTOM02, string MAT_CUSTOM03, string MAT_CUSTOM04, string MAT_CUSTOM05, string MAT_CUSTOM06, string MAT_CUSTOM07, string MAT_CUSTOM08, string MAT_CUSTOM09, string MAT_CUSTOM10, System.Nullable<short> MAT_NO_ORDER, int MAT_ID, System.Nullable<decimal> MAT_F_LEN, System.Nullable<decimal> MAT_F_WID, System.Nullable<decimal> MAT_F_THK, decimal MAT_FACT, decimal MAT_REST, string MAT_MAC, string MAT_ROUTER_GROUP, System.Nullable<int> MAT_IMAGE_ID, string MAT_MANUF_KEY, string MAT_ROUTER_DATA, System.Nullable<long> MAT_LAYER, System.Nullable<long> MAT_GROUP, string MAT_MATHATCH, string MAT_MC_MAT_NO_EDGE, string MAT_COL_RAL, string MAT_COL_NCS, string Original_MAT_KEY) {
            return this.Update(Original_MAT_KEY, MAT_KEY2, MAT_DESC, MAT_DESC2, MAT_DESCS, MAT_THICK, MAT_COL, MAT_COL2, MAT_ART1, MAT_ART2, MAT_ART3, MAT_ART4, MAT_ART5, MAT_W_UN, MAT_O_UN, MAT_ROT, MAT_WEIGHT, MAT_W_PRICE, MAT_BM_L, MAT_BM_W, MAT_BM_T, MAT_ED_L, MAT_ED_W, MAT_ED_T, MAT_ED_M, MAT_MEMO, MAT_DRILL, MAT_DATE, MAT_MC_MAT, MAT_MR_MAT, MAT_MP_MAT, MAT_DECORE, MAT_LEVEL1, MAT_LEVEL2, MAT_LEVEL3, MAT_LEVEL_TMP, MAT_LEVEL_ABAND, MAT_CUSTOM01, MAT_CUSTOM02, MAT_CUSTOM03, MAT_CUSTOM04, MAT_CUSTOM05, MAT_CUSTOM06, MAT_CUSTOM07, MAT_CUSTOM08, MAT_CUSTOM09, MAT_CUSTOM10, MAT_NO_ORDER, MAT_ID, MAT_F_LEN, MAT_F_WID, MAT_F_THK, MAT_FACT, MAT_REST, MAT_MAC, MAT_ROUTER_GROUP, MAT_IMAGE_ID, MAT_MANUF_KEY, MAT_ROUTER_DATA, MAT_LAYER, MAT_GROUP, MAT_MATHATCH, MAT_MC_MAT_NO_EDGE, MAT_COL_RAL, MAT_COL_NCS, Original_MAT_KEY);
        }
    }
}
