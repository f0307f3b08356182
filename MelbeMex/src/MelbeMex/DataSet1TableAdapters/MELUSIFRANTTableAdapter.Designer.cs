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
    public class MELUSIFRANTTableAdapter : global::System.ComponentModel.Component {
        
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public MELUSIFRANTTableAdapter() {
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
            tableMapping.DataSetTable = "MELUSIFRANT";
            tableMapping.ColumnMappings.Add("MSF_IDX", "MSF_IDX");
            tableMapping.ColumnMappings.Add("MSF_TYPE", "MSF_TYPE");
            tableMapping.ColumnMappings.Add("MSF_KEY", "MSF_KEY");
            tableMapping.ColumnMappings.Add("MSF_COLOR", "MSF_COLOR");
            tableMapping.ColumnMappings.Add("MSF_DESC", "MSF_DESC");
            tableMapping.ColumnMappings.Add("MSF_DESC_DEU", "MSF_DESC_DEU");
            tableMapping.ColumnMappings.Add("MSF_DESC_HRV", "MSF_DESC_HRV");
            tableMapping.ColumnMappings.Add("MSF_CNC", "MSF_CNC");
            tableMapping.ColumnMappings.Add("MSF_TIME", "MSF_TIME");
            tableMapping.ColumnMappings.Add("MSF_TIME_SESTAVA", "MSF_TIME_SESTAVA");
            tableMapping.ColumnMappings.Add("MSF_CENA1", "MSF_CENA1");
            tableMapping.ColumnMappings.Add("MSF_CENA2", "MSF_CENA2");
            tableMapping.ColumnMappings.Add("MSF_CENA3", "MSF_CENA3");
            tableMapping.ColumnMappings.Add("MSF_CENA4", "MSF_CENA4");
            tableMapping.ColumnMappings.Add("MSF_CENA5", "MSF_CENA5");
            tableMapping.ColumnMappings.Add("MSF_CENA6", "MSF_CENA6");
            tableMapping.ColumnMappings.Add("MSF_CENA7", "MSF_CENA7");
            tableMapping.ColumnMappings.Add("MSF_CENA8", "MSF_CENA8");
            tableMapping.ColumnMappings.Add("MSF_CENA9", "MSF_CENA9");
            tableMapping.ColumnMappings.Add("MSF_CENA10", "MSF_CENA10");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA1", "MSF_CENA_SESTAVA1");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA2", "MSF_CENA_SESTAVA2");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA3", "MSF_CENA_SESTAVA3");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA4", "MSF_CENA_SESTAVA4");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA5", "MSF_CENA_SESTAVA5");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA6", "MSF_CENA_SESTAVA6");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA7", "MSF_CENA_SESTAVA7");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA8", "MSF_CENA_SESTAVA8");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA9", "MSF_CENA_SESTAVA9");
            tableMapping.ColumnMappings.Add("MSF_CENA_SESTAVA10", "MSF_CENA_SESTAVA10");
            tableMapping.ColumnMappings.Add("MSF_FLES", "MSF_FLES");
            tableMapping.ColumnMappings.Add("MSF_FTIP", "MSF_FTIP");
            tableMapping.ColumnMappings.Add("MSF_FMODEL", "MSF_FMODEL");
            tableMapping.ColumnMappings.Add("MSF_FKRTACENO", "MSF_FKRTACENO");
            tableMapping.ColumnMappings.Add("MSF_FLUZENJE", "MSF_FLUZENJE");
            tableMapping.ColumnMappings.Add("MSF_FPOVRSINSKA", "MSF_FPOVRSINSKA");
            tableMapping.ColumnMappings.Add("MSF_FLETVE", "MSF_FLETVE");
            tableMapping.ColumnMappings.Add("MSF_FREZKANJE", "MSF_FREZKANJE");
            tableMapping.ColumnMappings.Add("MSF_FZUNPROF", "MSF_FZUNPROF");
            tableMapping.ColumnMappings.Add("MSF_FTESNILO", "MSF_FTESNILO");
            tableMapping.ColumnMappings.Add("MSF_FKLJUCAV", "MSF_FKLJUCAV");
            tableMapping.ColumnMappings.Add("MSF_FNASADILA", "MSF_FNASADILA");
            tableMapping.ColumnMappings.Add("MSF_FSTEKLO", "MSF_FSTEKLO");
            tableMapping.ColumnMappings.Add("MSF_FKRIZI", "MSF_FKRIZI");
            tableMapping.ColumnMappings.Add("MSF_FPROFIL", "MSF_FPROFIL");
            tableMapping.ColumnMappings.Add("MSF_ORDER_IDX", "MSF_ORDER_IDX");
            tableMapping.ColumnMappings.Add("MSF_FODPIRANJE", "MSF_FODPIRANJE");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"MELUSIFRANT\" WHERE ((\"MSF_IDX\" = @Original_MSF_IDX))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MSF_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_IDX";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""MELUSIFRANT"" (""MSF_IDX"", ""MSF_TYPE"", ""MSF_KEY"", ""MSF_COLOR"", ""MSF_DESC"", ""MSF_DESC_DEU"", ""MSF_DESC_HRV"", ""MSF_CNC"", ""MSF_TIME"", ""MSF_TIME_SESTAVA"", ""MSF_CENA1"", ""MSF_CENA2"", ""MSF_CENA3"", ""MSF_CENA4"", ""MSF_CENA5"", ""MSF_CENA6"", ""MSF_CENA7"", ""MSF_CENA8"", ""MSF_CENA9"", ""MSF_CENA10"", ""MSF_CENA_SESTAVA1"", ""MSF_CENA_SESTAVA2"", ""MSF_CENA_SESTAVA3"", ""MSF_CENA_SESTAVA4"", ""MSF_CENA_SESTAVA5"", ""MSF_CENA_SESTAVA6"", ""MSF_CENA_SESTAVA7"", ""MSF_CENA_SESTAVA8"", ""MSF_CENA_SESTAVA9"", ""MSF_CENA_SESTAVA10"", ""MSF_FLES"", ""MSF_FTIP"", ""MSF_FMODEL"", ""MSF_FKRTACENO"", ""MSF_FLUZENJE"", ""MSF_FPOVRSINSKA"", ""MSF_FLETVE"", ""MSF_FREZKANJE"", ""MSF_FZUNPROF"", ""MSF_FTESNILO"", ""MSF_FKLJUCAV"", ""MSF_FNASADILA"", ""MSF_FSTEKLO"", ""MSF_FKRIZI"", ""MSF_FPROFIL"", ""MSF_ORDER_IDX"", ""MSF_FODPIRANJE"") VALUES (@MSF_IDX, @MSF_TYPE, @MSF_KEY, @MSF_COLOR, @MSF_DESC, @MSF_DESC_DEU, @MSF_DESC_HRV, @MSF_CNC, @MSF_TIME, @MSF_TIME_SESTAVA, @MSF_CENA1, @MSF_CENA2, @MSF_CENA3, @MSF_CENA4, @MSF_CENA5, @MSF_CENA6, @MSF_CENA7, @MSF_CENA8, @MSF_CENA9,@MSF_CENA10, @MSF_CENA_SESTAVA1, @MSF_CENA_SESTAVA2, @MSF_CENA_SESTAVA3, @MSF_CENA_SESTAVA4, @MSF_CENA_SESTAVA5, @MSF_CENA_SESTAVA6, @MSF_CENA_SESTAVA7, @MSF_CENA_SESTAVA8, @MSF_CENA_SESTAVA9,  @MSF_CENA_SESTAVA10, @MSF_FLES, @MSF_FTIP, @MSF_FMODEL, @MSF_FKRTACENO, @MSF_FLUZENJE, @MSF_FPOVRSINSKA, @MSF_FLETVE, @MSF_FREZKANJE, @MSF_FZUNPROF, @MSF_FTESNILO, @MSF_FKLJUCAV, @MSF_FNASADILA, @MSF_FSTEKLO, @MSF_FKRIZI, @MSF_FPROFIL,@MSF_ORDER_IDX,@MSF_FODPIRANJE)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_IDX";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_TYPE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MSF_TYPE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_KEY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MSF_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_COLOR";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_COLOR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_DESC";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MSF_DESC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_DESC_DEU";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MSF_DESC_DEU";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_DESC_HRV";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MSF_DESC_HRV";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CNC";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CNC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_TIME";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_TIME";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_TIME_SESTAVA";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_TIME_SESTAVA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA3";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA4";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA5";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA5";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA6";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA6";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA7";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA7";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA8";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA8";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA9";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA9";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA10";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA10";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA3";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA4";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA5";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA5";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA6";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA6";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA7";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA7";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA8";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA8";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA9";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA9";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA10";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA10";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FLES";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FLES";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FTIP";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FTIP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FMODEL";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FMODEL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FKRTACENO";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FKRTACENO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FLUZENJE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FLUZENJE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FPOVRSINSKA";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FPOVRSINSKA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FLETVE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FLETVE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FREZKANJE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FREZKANJE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FZUNPROF";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FZUNPROF";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FTESNILO";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FTESNILO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FKLJUCAV";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FKLJUCAV";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FNASADILA";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FNASADILA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FSTEKLO";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FSTEKLO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FKRIZI";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FKRIZI";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FPROFIL";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FPROFIL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_ORDER_IDX";
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_ORDER_IDX";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FODPIRANJE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FODPIRANJE";
            this._adapter.InsertCommand.Parameters.Add(param);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""MELUSIFRANT"" SET ""MSF_IDX"" = @MSF_IDX, ""MSF_TYPE"" = @MSF_TYPE, ""MSF_KEY"" = @MSF_KEY, ""MSF_COLOR"" = @MSF_COLOR, ""MSF_DESC"" = @MSF_DESC, ""MSF_DESC_DEU"" = @MSF_DESC_DEU, ""MSF_DESC_HRV"" = @MSF_DESC_HRV, ""MSF_CNC"" = @MSF_CNC, ""MSF_TIME"" = @MSF_TIME, ""MSF_TIME_SESTAVA"" = @MSF_TIME_SESTAVA, ""MSF_CENA1"" = @MSF_CENA1, ""MSF_CENA2"" = @MSF_CENA2, ""MSF_CENA3"" = @MSF_CENA3, ""MSF_CENA4"" = @MSF_CENA4, ""MSF_CENA5"" = @MSF_CENA5, ""MSF_CENA6"" = @MSF_CENA6, ""MSF_CENA7"" = @MSF_CENA7, ""MSF_CENA8"" = @MSF_CENA8, ""MSF_CENA9"" = @MSF_CENA9, ""MSF_CENA10"" = @MSF_CENA10, ""MSF_CENA_SESTAVA1"" = @MSF_CENA_SESTAVA1, ""MSF_CENA_SESTAVA2"" = @MSF_CENA_SESTAVA2, ""MSF_CENA_SESTAVA3"" = @MSF_CENA_SESTAVA3, ""MSF_CENA_SESTAVA4"" = @MSF_CENA_SESTAVA4, ""MSF_CENA_SESTAVA5"" = @MSF_CENA_SESTAVA5, ""MSF_CENA_SESTAVA6"" = @MSF_CENA_SESTAVA6, ""MSF_CENA_SESTAVA7"" = @MSF_CENA_SESTAVA7, ""MSF_CENA_SESTAVA8"" = @MSF_CENA_SESTAVA8, ""MSF_CENA_SESTAVA9"" = @MSF_CENA_SESTAVA9, ""MSF_CENA_SESTAVA10"" = @MSF_CENA_SESTAVA10, ""MSF_FLES"" = @MSF_FLES, ""MSF_FTIP"" = @MSF_FTIP, ""MSF_FMODEL"" = @MSF_FMODEL, ""MSF_FKRTACENO"" = @MSF_FKRTACENO, ""MSF_FLUZENJE"" = @MSF_FLUZENJE, ""MSF_FPOVRSINSKA"" = @MSF_FPOVRSINSKA, ""MSF_FLETVE"" = @MSF_FLETVE, ""MSF_FREZKANJE"" = @MSF_FREZKANJE, ""MSF_FZUNPROF"" = @MSF_FZUNPROF, ""MSF_FTESNILO"" = @MSF_FTESNILO, ""MSF_FKLJUCAV"" = @MSF_FKLJUCAV, ""MSF_FNASADILA"" = @MSF_FNASADILA, ""MSF_FSTEKLO"" = @MSF_FSTEKLO, ""MSF_FKRIZI"" = @MSF_FKRIZI, ""MSF_FPROFIL"" = @MSF_FPROFIL, ""MSF_ORDER_IDX"" = @MSF_ORDER_IDX, ""MSF_FODPIRANJE"" = @MSF_FODPIRANJE WHERE ((""MSF_IDX"" = @Original_MSF_IDX))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_IDX";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_TYPE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MSF_TYPE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_KEY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MSF_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_COLOR";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_COLOR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_DESC";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MSF_DESC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_DESC_DEU";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MSF_DESC_DEU";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_DESC_HRV";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MSF_DESC_HRV";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CNC";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CNC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_TIME";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_TIME";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_TIME_SESTAVA";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_TIME_SESTAVA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA4";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA5";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA5";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA6";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA6";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA7";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA7";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA8";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA8";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA9";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA9";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA10";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA10";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA4";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA5";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA5";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA6";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA6";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA7";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA7";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA8";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA8";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA9";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA9";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_CENA_SESTAVA10";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_CENA_SESTAVA10";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FLES";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FLES";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FTIP";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FTIP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FMODEL";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FMODEL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FKRTACENO";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FKRTACENO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FLUZENJE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FLUZENJE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FPOVRSINSKA";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FPOVRSINSKA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FLETVE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FLETVE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FREZKANJE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FREZKANJE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FZUNPROF";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FZUNPROF";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FTESNILO";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FTESNILO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FKLJUCAV";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FKLJUCAV";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FNASADILA";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FNASADILA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FSTEKLO";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FSTEKLO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FKRIZI";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FKRIZI";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FPROFIL";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FPROFIL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_ORDER_IDX";
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_ORDER_IDX";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MSF_FODPIRANJE";
            param.Size = 200;
            param.IsNullable = true;
            param.SourceColumn = "MSF_FODPIRANJE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MSF_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MSF_IDX";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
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
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[2];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT        MSF_IDX, MSF_TYPE, MSF_KEY, MSF_COLOR, MSF_DESC, MSF_DESC_DEU, MSF_DESC_HRV, MSF_CNC, MSF_TIME, MSF_TIME_SESTAVA, MSF_CENA1, MSF_CENA2, MSF_CENA3, MSF_CENA4, MSF_CENA5, MSF_CENA6, MSF_CENA7, MSF_CENA8,MSF_CENA9,MSF_CENA10, MSF_CENA_SESTAVA1,  MSF_CENA_SESTAVA2, MSF_CENA_SESTAVA3, MSF_CENA_SESTAVA4, MSF_CENA_SESTAVA5, MSF_CENA_SESTAVA6, MSF_CENA_SESTAVA7, MSF_CENA_SESTAVA8,MSF_CENA_SESTAVA9,MSF_CENA_SESTAVA10,
                         MSF_FLES, MSF_FTIP, MSF_FMODEL, MSF_FKRTACENO, MSF_FLUZENJE, MSF_FPOVRSINSKA, MSF_FLETVE, MSF_FREZKANJE, MSF_FZUNPROF, MSF_FTESNILO, MSF_FKLJUCAV, MSF_FNASADILA, MSF_FSTEKLO, 
                         MSF_FKRIZI, MSF_FPROFIL, MSF_ORDER_IDX, MSF_FODPIRANJE
FROM            MELUSIFRANT
ORDER BY MSF_IDX, MSF_KEY";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = @"SELECT        MSF_CENA1, MSF_CENA2, MSF_CENA3, MSF_CENA4, MSF_CENA5, MSF_CENA6, MSF_CENA7, MSF_CENA8,MSF_CENA9,MSF_CENA10, MSF_CENA_SESTAVA1, MSF_CENA_SESTAVA2, MSF_CENA_SESTAVA3, MSF_CENA_SESTAVA4, MSF_CENA_SESTAVA5, MSF_CENA_SESTAVA6, MSF_CENA_SESTAVA7, MSF_CENA_SESTAVA8, MSF_CENA_SESTAVA9, MSF_CENA_SESTAVA10, MSF_CNC, MSF_COLOR, MSF_DESC, MSF_DESC_DEU, MSF_DESC_HRV, MSF_FKLJUCAV, MSF_FKRIZI, MSF_FKRTACENO, 
                         MSF_FLES, MSF_FTESNILO, MSF_FLETVE, MSF_FLUZENJE, MSF_FMODEL, MSF_FSTEKLO, MSF_FNASADILA, MSF_FPOVRSINSKA, MSF_FREZKANJE, MSF_FTIP, MSF_FZUNPROF, MSF_IDX, MSF_KEY, MSF_TIME, MSF_TIME_SESTAVA,
                         MSF_TYPE, MSF_FPROFIL, MSF_ORDER_IDX, MSF_FODPIRANJE
FROM            MELUSIFRANT
ORDER BY MSF_KEY";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.MELUSIFRANTDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual DataSet1.MELUSIFRANTDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.MELUSIFRANTDataTable dataTable = new DataSet1.MELUSIFRANTDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByOrderByMsfKey(DataSet1.MELUSIFRANTDataTable dataTable) {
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
        public virtual DataSet1.MELUSIFRANTDataTable GetDataByOrderByMsfKey() {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            DataSet1.MELUSIFRANTDataTable dataTable = new DataSet1.MELUSIFRANTDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.MELUSIFRANTDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "MELUSIFRANT");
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(int Original_MSF_IDX) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_MSF_IDX));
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(int MSF_IDX, short MSF_TYPE, short MSF_KEY, System.Nullable<int> MSF_COLOR, string MSF_DESC, string MSF_DESC_DEU, string MSF_DESC_HRV, string MSF_CNC, System.Nullable<decimal> MSF_TIME, System.Nullable<decimal> MSF_TIME_SESTAVA, System.Nullable<decimal> MSF_CENA1, System.Nullable<decimal> MSF_CENA2, System.Nullable<decimal> MSF_CENA3, System.Nullable<decimal> MSF_CENA4, System.Nullable<decimal> MSF_CENA5, System.Nullable<decimal> MSF_CENA6, System.Nullable<decimal> MSF_CENA7, System.Nullable<decimal> MSF_CENA8, System.Nullable<decimal> MSF_CENA9, System.Nullable<decimal> MSF_CENA10, System.Nullable<decimal> MSF_CENA_SESTAVA1, System.Nullable<decimal> MSF_CENA_SESTAVA2, System.Nullable<decimal> MSF_CENA_SESTAVA3, System.Nullable<decimal> MSF_CENA_SESTAVA4, System.Nullable<decimal> MSF_CENA_SESTAVA5, System.Nullable<decimal> MSF_CENA_SESTAVA6, System.Nullable<decimal> MSF_CENA_SESTAVA7, System.Nullable<decimal> MSF_CENA_SESTAVA8, System.Nullable<decimal> MSF_CENA_SESTAVA9, System.Nullable<decimal> MSF_CENA_SESTAVA10, string MSF_FLES, string MSF_FTIP, string MSF_FMODEL, string MSF_FKRTACENO, string MSF_FLUZENJE, string MSF_FPOVRSINSKA, string MSF_FLETVE, string MSF_FREZKANJE, string MSF_FZUNPROF, string MSF_FTESNILO, string MSF_FKLJUCAV, string MSF_FNASADILA, string MSF_FSTEKLO, string MSF_FKRIZI, string MSF_FPROFIL, System.Nullable<int> MSF_ORDER_IDX, string MSF_FODPIRANJE) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(MSF_IDX));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((short)(MSF_TYPE));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((short)(MSF_KEY));
            if ((MSF_COLOR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((int)(MSF_COLOR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            if ((MSF_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(MSF_DESC));
            }
            if ((MSF_DESC_DEU == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(MSF_DESC_DEU));
            }
            if ((MSF_DESC_HRV == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((string)(MSF_DESC_HRV));
            }
            if ((MSF_CNC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((string)(MSF_CNC));
            }
            if ((MSF_TIME.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((decimal)(MSF_TIME.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((MSF_TIME_SESTAVA.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((decimal)(MSF_TIME_SESTAVA.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((decimal)(MSF_CENA1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((decimal)(MSF_CENA2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((decimal)(MSF_CENA3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((decimal)(MSF_CENA4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA5.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((decimal)(MSF_CENA5.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA6.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((decimal)(MSF_CENA6.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA7.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((decimal)(MSF_CENA7.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA8.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((decimal)(MSF_CENA8.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA9.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((decimal)(MSF_CENA9.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA10.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((decimal)(MSF_CENA10.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((decimal)(MSF_CENA_SESTAVA1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((decimal)(MSF_CENA_SESTAVA2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((decimal)(MSF_CENA_SESTAVA3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((decimal)(MSF_CENA_SESTAVA4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA5.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((decimal)(MSF_CENA_SESTAVA5.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA6.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((decimal)(MSF_CENA_SESTAVA6.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA7.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = ((decimal)(MSF_CENA_SESTAVA7.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA8.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = ((decimal)(MSF_CENA_SESTAVA8.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA9.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = ((decimal)(MSF_CENA_SESTAVA9.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA10.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = ((decimal)(MSF_CENA_SESTAVA10.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            if ((MSF_FLES == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = ((string)(MSF_FLES));
            }
            if ((MSF_FTIP == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = ((string)(MSF_FTIP));
            }
            if ((MSF_FMODEL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = ((string)(MSF_FMODEL));
            }
            if ((MSF_FKRTACENO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = ((string)(MSF_FKRTACENO));
            }
            if ((MSF_FLUZENJE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = ((string)(MSF_FLUZENJE));
            }
            if ((MSF_FPOVRSINSKA == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = ((string)(MSF_FPOVRSINSKA));
            }
            if ((MSF_FLETVE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = ((string)(MSF_FLETVE));
            }
            if ((MSF_FREZKANJE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = ((string)(MSF_FREZKANJE));
            }
            if ((MSF_FZUNPROF == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = ((string)(MSF_FZUNPROF));
            }
            if ((MSF_FTESNILO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = ((string)(MSF_FTESNILO));
            }
            if ((MSF_FKLJUCAV == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = ((string)(MSF_FKLJUCAV));
            }
            if ((MSF_FNASADILA == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = ((string)(MSF_FNASADILA));
            }
            if ((MSF_FSTEKLO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = ((string)(MSF_FSTEKLO));
            }
            if ((MSF_FKRIZI == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = ((string)(MSF_FKRIZI));
            }
            if ((MSF_FPROFIL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = ((string)(MSF_FPROFIL));
            }
            if ((MSF_ORDER_IDX.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = ((int)(MSF_ORDER_IDX.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = global::System.DBNull.Value;
            }
            if ((MSF_FODPIRANJE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = ((string)(MSF_FODPIRANJE));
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(int MSF_IDX, short MSF_TYPE, short MSF_KEY, System.Nullable<int> MSF_COLOR, string MSF_DESC, string MSF_DESC_DEU, string MSF_DESC_HRV, string MSF_CNC, System.Nullable<decimal> MSF_TIME, System.Nullable<decimal> MSF_TIME_SESTAVA, System.Nullable<decimal> MSF_CENA1, System.Nullable<decimal> MSF_CENA2, System.Nullable<decimal> MSF_CENA3, System.Nullable<decimal> MSF_CENA4, System.Nullable<decimal> MSF_CENA5, System.Nullable<decimal> MSF_CENA6, System.Nullable<decimal> MSF_CENA7, System.Nullable<decimal> MSF_CENA8, System.Nullable<decimal> MSF_CENA9, System.Nullable<decimal> MSF_CENA10, System.Nullable<decimal> MSF_CENA_SESTAVA1, System.Nullable<decimal> MSF_CENA_SESTAVA2, System.Nullable<decimal> MSF_CENA_SESTAVA3, System.Nullable<decimal> MSF_CENA_SESTAVA4, System.Nullable<decimal> MSF_CENA_SESTAVA5, System.Nullable<decimal> MSF_CENA_SESTAVA6, System.Nullable<decimal> MSF_CENA_SESTAVA7, System.Nullable<decimal> MSF_CENA_SESTAVA8, System.Nullable<decimal> MSF_CENA_SESTAVA9, System.Nullable<decimal> MSF_CENA_SESTAVA10, string MSF_FLES, string MSF_FTIP, string MSF_FMODEL, string MSF_FKRTACENO, string MSF_FLUZENJE, string MSF_FPOVRSINSKA, string MSF_FLETVE, string MSF_FREZKANJE, string MSF_FZUNPROF, string MSF_FTESNILO, string MSF_FKLJUCAV, string MSF_FNASADILA, string MSF_FSTEKLO, string MSF_FKRIZI, string MSF_FPROFIL, System.Nullable<int> MSF_ORDER_IDX, string MSF_FODPIRANJE, int Original_MSF_IDX) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(MSF_IDX));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((short)(MSF_TYPE));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((short)(MSF_KEY));
            if ((MSF_COLOR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((int)(MSF_COLOR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            if ((MSF_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(MSF_DESC));
            }
            if ((MSF_DESC_DEU == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((string)(MSF_DESC_DEU));
            }
            if ((MSF_DESC_HRV == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((string)(MSF_DESC_HRV));
            }
            if ((MSF_CNC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((string)(MSF_CNC));
            }
            if ((MSF_TIME.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((decimal)(MSF_TIME.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((MSF_TIME_SESTAVA.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((decimal)(MSF_TIME_SESTAVA.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((decimal)(MSF_CENA1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((decimal)(MSF_CENA2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((decimal)(MSF_CENA3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((decimal)(MSF_CENA4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA5.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((decimal)(MSF_CENA5.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA6.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((decimal)(MSF_CENA6.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA7.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((decimal)(MSF_CENA7.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA8.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((decimal)(MSF_CENA8.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA9.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((decimal)(MSF_CENA9.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA10.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((decimal)(MSF_CENA10.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((decimal)(MSF_CENA_SESTAVA1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((decimal)(MSF_CENA_SESTAVA2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((decimal)(MSF_CENA_SESTAVA3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((decimal)(MSF_CENA_SESTAVA4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA5.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((decimal)(MSF_CENA_SESTAVA5.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA6.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((decimal)(MSF_CENA_SESTAVA6.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA7.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((decimal)(MSF_CENA_SESTAVA7.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA8.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((decimal)(MSF_CENA_SESTAVA8.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA9.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((decimal)(MSF_CENA_SESTAVA9.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            if ((MSF_CENA_SESTAVA10.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((decimal)(MSF_CENA_SESTAVA10.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            if ((MSF_FLES == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = ((string)(MSF_FLES));
            }
            if ((MSF_FTIP == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((string)(MSF_FTIP));
            }
            if ((MSF_FMODEL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = ((string)(MSF_FMODEL));
            }
            if ((MSF_FKRTACENO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((string)(MSF_FKRTACENO));
            }
            if ((MSF_FLUZENJE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = ((string)(MSF_FLUZENJE));
            }
            if ((MSF_FPOVRSINSKA == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((string)(MSF_FPOVRSINSKA));
            }
            if ((MSF_FLETVE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = ((string)(MSF_FLETVE));
            }
            if ((MSF_FREZKANJE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((string)(MSF_FREZKANJE));
            }
            if ((MSF_FZUNPROF == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = ((string)(MSF_FZUNPROF));
            }
            if ((MSF_FTESNILO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = ((string)(MSF_FTESNILO));
            }
            if ((MSF_FKLJUCAV == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = ((string)(MSF_FKLJUCAV));
            }
            if ((MSF_FNASADILA == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[41])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[41])).Value = ((string)(MSF_FNASADILA));
            }
            if ((MSF_FSTEKLO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[42])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[42])).Value = ((string)(MSF_FSTEKLO));
            }
            if ((MSF_FKRIZI == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[43])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[43])).Value = ((string)(MSF_FKRIZI));
            }
            if ((MSF_FPROFIL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[44])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[44])).Value = ((string)(MSF_FPROFIL));
            }
            if ((MSF_ORDER_IDX.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[45])).Value = ((int)(MSF_ORDER_IDX.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[45])).Value = global::System.DBNull.Value;
            }
            if ((MSF_FODPIRANJE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[46])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[46])).Value = ((string)(MSF_FODPIRANJE));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[47])).Value = ((int)(Original_MSF_IDX));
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(short MSF_TYPE, short MSF_KEY, System.Nullable<int> MSF_COLOR, string MSF_DESC, string MSF_DESC_DEU, string MSF_DESC_HRV, string MSF_CNC, System.Nullable<decimal> MSF_TIME, System.Nullable<decimal> MSF_TIME_SESTAVA, System.Nullable<decimal> MSF_CENA1, System.Nullable<decimal> MSF_CENA2, System.Nullable<decimal> MSF_CENA3, System.Nullable<decimal> MSF_CENA4, System.Nullable<decimal> MSF_CENA5, System.Nullable<decimal> MSF_CENA6, System.Nullable<decimal> MSF_CENA7, System.Nullable<decimal> MSF_CENA8, System.Nullable<decimal> MSF_CENA9, System.Nullable<decimal> MSF_CENA10, System.Nullable<decimal> MSF_CENA_SESTAVA1, System.Nullable<decimal> MSF_CENA_SESTAVA2, System.Nullable<decimal> MSF_CENA_SESTAVA3, System.Nullable<decimal> MSF_CENA_SESTAVA4, System.Nullable<decimal> MSF_CENA_SESTAVA5, System.Nullable<decimal> MSF_CENA_SESTAVA6, System.Nullable<decimal> MSF_CENA_SESTAVA7, System.Nullable<decimal> MSF_CENA_SESTAVA8, System.Nullable<decimal> MSF_CENA_SESTAVA9, System.Nullable<decimal> MSF_CENA_SESTAVA10, string MSF_FLES, string MSF_FTIP, string MSF_FMODEL, string MSF_FKRTACENO, string MSF_FLUZENJE, string MSF_FPOVRSINSKA, string MSF_FLETVE, string MSF_FREZKANJE, string MSF_FZUNPROF, string MSF_FTESNILO, string MSF_FKLJUCAV, string MSF_FNASADILA, string MSF_FSTEKLO, string MSF_FKRIZI, string MSF_FPROFIL, System.Nullable<int> MSF_ORDER_IDX, string MSF_FODPIRANJE, int Original_MSF_IDX) {
            return this.Update(Original_MSF_IDX, MSF_TYPE, MSF_KEY, MSF_COLOR, MSF_DESC, MSF_DESC_DEU, MSF_DESC_HRV, MSF_CNC, MSF_TIME, MSF_TIME_SESTAVA, MSF_CENA1, MSF_CENA2, MSF_CENA3, MSF_CENA4, MSF_CENA5, MSF_CENA6, MSF_CENA7, MSF_CENA8, MSF_CENA9, MSF_CENA10, MSF_CENA_SESTAVA1, MSF_CENA_SESTAVA2, MSF_CENA_SESTAVA3, MSF_CENA_SESTAVA4, MSF_CENA_SESTAVA5, MSF_CENA_SESTAVA6, MSF_CENA_SESTAVA7, MSF_CENA_SESTAVA8, MSF_CENA_SESTAVA9, MSF_CENA_SESTAVA10, MSF_FLES, MSF_FTIP, MSF_FMODEL, MSF_FKRTACENO, MSF_FLUZENJE, MSF_FPOVRSINSKA, MSF_FLETVE, MSF_FREZKANJE, MSF_FZUNPROF, MSF_FTESNILO, MSF_FKLJUCAV, MSF_FNASADILA, MSF_FSTEKLO, MSF_FKRIZI, MSF_FPROFIL, MSF_ORDER_IDX, MSF_FODPIRANJE, Original_MSF_IDX);
        }
    }
}

#pragma warning restore 1591
