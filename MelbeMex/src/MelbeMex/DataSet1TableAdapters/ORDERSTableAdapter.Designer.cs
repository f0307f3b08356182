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
    public class ORDERSTableAdapter : global::System.ComponentModel.Component {
        
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;

        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;

        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ORDERSTableAdapter() {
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
            tableMapping.DataSetTable = "ORDERS";
            tableMapping.ColumnMappings.Add("OR_KEY", "OR_KEY");
            tableMapping.ColumnMappings.Add("OR_ORDER_NR", "OR_ORDER_NR");
            tableMapping.ColumnMappings.Add("OR_SUBJ", "OR_SUBJ");
            tableMapping.ColumnMappings.Add("OR_CUST", "OR_CUST");
            tableMapping.ColumnMappings.Add("OR_CUST_CONT", "OR_CUST_CONT");
            tableMapping.ColumnMappings.Add("OR_DATE_OFF", "OR_DATE_OFF");
            tableMapping.ColumnMappings.Add("OR_DATE_OR", "OR_DATE_OR");
            tableMapping.ColumnMappings.Add("OR_MEMO_CUST", "OR_MEMO_CUST");
            tableMapping.ColumnMappings.Add("OR_MEMO_PROD", "OR_MEMO_PROD");
            tableMapping.ColumnMappings.Add("OR_DATE_DEL_TERM", "OR_DATE_DEL_TERM");
            tableMapping.ColumnMappings.Add("OR_DATE_END_OR", "OR_DATE_END_OR");
            tableMapping.ColumnMappings.Add("OR_DISCOUNT", "OR_DISCOUNT");
            tableMapping.ColumnMappings.Add("OR_DISCOUNTP", "OR_DISCOUNTP");
            tableMapping.ColumnMappings.Add("OR_SCONTO", "OR_SCONTO");
            tableMapping.ColumnMappings.Add("OR_PROFIT", "OR_PROFIT");
            tableMapping.ColumnMappings.Add("OR_NR_CON_OFF", "OR_NR_CON_OFF");
            tableMapping.ColumnMappings.Add("OR_DATE_CON_OFF", "OR_DATE_CON_OFF");
            tableMapping.ColumnMappings.Add("OR_CURRENCY", "OR_CURRENCY");
            tableMapping.ColumnMappings.Add("OR_PIC", "OR_PIC");
            tableMapping.ColumnMappings.Add("OR_VALID_DAY", "OR_VALID_DAY");
            tableMapping.ColumnMappings.Add("OR_PAY_COND", "OR_PAY_COND");
            tableMapping.ColumnMappings.Add("OR_WORK_H", "OR_WORK_H");
            tableMapping.ColumnMappings.Add("OR_BOOKED", "OR_BOOKED");
            tableMapping.ColumnMappings.Add("OR_MEMO_END", "OR_MEMO_END");
            tableMapping.ColumnMappings.Add("OR_CUST_ORDER", "OR_CUST_ORDER");
            tableMapping.ColumnMappings.Add("OR_WARRANTY", "OR_WARRANTY");
            tableMapping.ColumnMappings.Add("OR_ORDER_STATUS", "OR_ORDER_STATUS");
            tableMapping.ColumnMappings.Add("OR_OFFER_STATUS", "OR_OFFER_STATUS");
            tableMapping.ColumnMappings.Add("OR_CALC_VAL", "OR_CALC_VAL");
            tableMapping.ColumnMappings.Add("OR_COMMENT", "OR_COMMENT");
            tableMapping.ColumnMappings.Add("OR_CUSTOM01", "OR_CUSTOM01");
            tableMapping.ColumnMappings.Add("OR_CUSTOM02", "OR_CUSTOM02");
            tableMapping.ColumnMappings.Add("OR_CUSTOM03", "OR_CUSTOM03");
            tableMapping.ColumnMappings.Add("OR_CUSTOM04", "OR_CUSTOM04");
            tableMapping.ColumnMappings.Add("OR_CUSTOM05", "OR_CUSTOM05");
            tableMapping.ColumnMappings.Add("OR_CUSTOM06", "OR_CUSTOM06");
            tableMapping.ColumnMappings.Add("OR_CUSTOM07", "OR_CUSTOM07");
            tableMapping.ColumnMappings.Add("OR_CUSTOM08", "OR_CUSTOM08");
            tableMapping.ColumnMappings.Add("OR_CUSTOM09", "OR_CUSTOM09");
            tableMapping.ColumnMappings.Add("OR_CUSTOM10", "OR_CUSTOM10");
            tableMapping.ColumnMappings.Add("OR_CUSTOM11", "OR_CUSTOM11");
            tableMapping.ColumnMappings.Add("OR_CUSTOM12", "OR_CUSTOM12");
            tableMapping.ColumnMappings.Add("OR_CUSTOM13", "OR_CUSTOM13");
            tableMapping.ColumnMappings.Add("OR_CUSTOM14", "OR_CUSTOM14");
            tableMapping.ColumnMappings.Add("OR_CUSTOM15", "OR_CUSTOM15");
            tableMapping.ColumnMappings.Add("OR_SUM_VALUE", "OR_SUM_VALUE");
            tableMapping.ColumnMappings.Add("OR_SUM_VALUE_DISC", "OR_SUM_VALUE_DISC");
            tableMapping.ColumnMappings.Add("OR_SUM_POS_DISC", "OR_SUM_POS_DISC");
            tableMapping.ColumnMappings.Add("OR_SUM_DISC", "OR_SUM_DISC");
            tableMapping.ColumnMappings.Add("OR_SUM_DISCOUNT_VAL", "OR_SUM_DISCOUNT_VAL");
            tableMapping.ColumnMappings.Add("OR_SUM_DISCOUNTP_CALC", "OR_SUM_DISCOUNTP_CALC");
            tableMapping.ColumnMappings.Add("OR_SCONTO_VAL", "OR_SCONTO_VAL");
            tableMapping.ColumnMappings.Add("OR_SUM_VAT_VALUE", "OR_SUM_VAT_VALUE");
            tableMapping.ColumnMappings.Add("OR_SUM_VAT", "OR_SUM_VAT");
            tableMapping.ColumnMappings.Add("OR_SUM_DISC_SKONTO", "OR_SUM_DISC_SKONTO");
            tableMapping.ColumnMappings.Add("OR_SUM_VAT_VALUE_SKONTO", "OR_SUM_VAT_VALUE_SKONTO");
            tableMapping.ColumnMappings.Add("OR_SUM_VAT_SKONTO", "OR_SUM_VAT_SKONTO");
            tableMapping.ColumnMappings.Add("CUST_NAME_1", "CUST_NAME_1");
            tableMapping.ColumnMappings.Add("OR_SCONTO_COND", "OR_SCONTO_COND");
            tableMapping.ColumnMappings.Add("OR_WORK_OFFER", "OR_WORK_OFFER");
            tableMapping.ColumnMappings.Add("OR_WORK_LEADER", "OR_WORK_LEADER");
            tableMapping.ColumnMappings.Add("OR_PROJECT", "OR_PROJECT");
            tableMapping.ColumnMappings.Add("PR_DESC", "PR_DESC");
            tableMapping.ColumnMappings.Add("OR_CAD_FILE", "OR_CAD_FILE");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM ORDERS\r\nWHERE        (OR_KEY = @Original_OR_KEY)";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@Original_OR_KEY";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_KEY";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ORDERS
                         (OR_KEY, OR_ORDER_NR, OR_SUBJ, OR_CUST, OR_CUST_CONT, OR_DATE_OFF, OR_DATE_OR, OR_WORK_LEADER, OR_MEMO_CUST, OR_MEMO_PROD, OR_DATE_DEL_TERM, OR_DATE_END_OR, OR_DISCOUNT, 
                         OR_DISCOUNTP, OR_PROFIT, OR_NR_CON_OFF, OR_DATE_CON_OFF,  OR_PIC, OR_PAY_COND, OR_WORK_H, 
                           OR_BOOKED, OR_MEMO_END, OR_WORK_OFFER,   OR_CUST_ORDER, 
 OR_ORDER_STATUS, OR_OFFER_STATUS,  OR_COMMENT, OR_CUSTOM01, OR_CUSTOM02, OR_CUSTOM03, 
                         OR_CUSTOM04, OR_CUSTOM05, OR_CUSTOM06, OR_CUSTOM07, OR_CUSTOM08, OR_CUSTOM09, OR_CUSTOM10,OR_CUSTOM11,OR_CUSTOM12,OR_CUSTOM13,OR_CUSTOM14, OR_CUSTOM15,   OR_PROJECT,OR_CAD_FILE)
VALUES        (@OR_KEY, @OR_ORDER_NR, @OR_SUBJ, @OR_CUST, @OR_CUST_CONT, @OR_DATE_OFF, @OR_DATE_OR, @OR_WORK_LEADER, @OR_MEMO_CUST, @OR_MEMO_PROD, @OR_DATE_DEL_TERM, 
                         @OR_DATE_END_OR, @OR_DISCOUNT, @OR_DISCOUNTP, @OR_PROFIT, @OR_NR_CON_OFF, @OR_DATE_CON_OFF, @OR_PIC, @OR_PAY_COND, 
                         @OR_WORK_H, @OR_BOOKED, @OR_MEMO_END, @OR_WORK_OFFER,  
                          @OR_CUST_ORDER, @OR_ORDER_STATUS, 
                         @OR_OFFER_STATUS, @OR_COMMENT, @OR_CUSTOM01, @OR_CUSTOM02, @OR_CUSTOM03, @OR_CUSTOM04, @OR_CUSTOM05, @OR_CUSTOM06, @OR_CUSTOM07, @OR_CUSTOM08, 
                         @OR_CUSTOM09, @OR_CUSTOM10,@OR_CUSTOM11,@OR_CUSTOM12,@OR_CUSTOM13,@OR_CUSTOM14, @OR_CUSTOM15, @OR_PROJECT,@OR_CAD_FILE)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_KEY";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_KEY";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_ORDER_NR";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_NR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_SUBJ";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_SUBJ";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUST";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUST";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUST_CONT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUST_CONT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OR";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WORK_LEADER";
            parameter.Size = 10;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WORK_LEADER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_MEMO_CUST";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_MEMO_CUST";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_MEMO_PROD";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_MEMO_PROD";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_DEL_TERM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_DEL_TERM";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_END_OR";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_END_OR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DISCOUNT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 8;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DISCOUNT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DISCOUNTP";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DISCOUNTP";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PROFIT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PROFIT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_NR_CON_OFF";
            parameter.Size = 13;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_NR_CON_OFF";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_CON_OFF";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_CON_OFF";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PIC";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PIC";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PAY_COND";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PAY_COND";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WORK_H";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WORK_H";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_BOOKED";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_BOOKED";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_MEMO_END";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_MEMO_END";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WORK_OFFER";
            parameter.Size = 10;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WORK_OFFER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUST_ORDER";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUST_ORDER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_ORDER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_STATUS";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_OFFER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_OFFER_STATUS";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_COMMENT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_COMMENT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM01";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM01";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM02";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM02";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM03";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM03";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM04";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM04";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM05";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM05";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM06";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM06";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM07";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM07";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM08";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM08";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM09";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM09";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM10";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM10";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM11";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM11";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM12";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM12";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM13";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM13";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM14";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM14";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM15";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM15";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PROJECT";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PROJECT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CAD_FILE";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CAD_FILE";
            this._adapter.InsertCommand.Parameters.Add(parameter);

            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE       ORDERS
SET                OR_KEY = @OR_KEY, OR_ORDER_NR = @OR_ORDER_NR, OR_SUBJ = @OR_SUBJ, OR_CUST = @OR_CUST, OR_CUST_CONT = @OR_CUST_CONT, OR_DATE_OFF = @OR_DATE_OFF, OR_DATE_OR = @OR_DATE_OR, 
                         OR_WORK_LEADER = @OR_WORK_LEADER, OR_MEMO_CUST = @OR_MEMO_CUST, OR_MEMO_PROD = @OR_MEMO_PROD, OR_DATE_DEL_TERM = @OR_DATE_DEL_TERM, OR_DATE_END_OR = @OR_DATE_END_OR, 
                         OR_DISCOUNT = @OR_DISCOUNT, OR_DISCOUNTP = @OR_DISCOUNTP, OR_PROFIT = @OR_PROFIT, OR_NR_CON_OFF = @OR_NR_CON_OFF, OR_DATE_CON_OFF = @OR_DATE_CON_OFF, 
                         OR_CURRENCY = @OR_CURRENCY, OR_PIC = @OR_PIC, OR_VALID_DAY = @OR_VALID_DAY, OR_PAY_COND = @OR_PAY_COND,  
                         OR_WORK_H = @OR_WORK_H,   
                         OR_BOOKED = @OR_BOOKED, OR_MEMO_END = @OR_MEMO_END, OR_WORK_OFFER = @OR_WORK_OFFER, 
                          OR_CUST_ORDER = @OR_CUST_ORDER, OR_WARRANTY = @OR_WARRANTY,  
   OR_ORDER_STATUS = @OR_ORDER_STATUS, 
                         OR_OFFER_STATUS = @OR_OFFER_STATUS, OR_CALC_VAL = @OR_CALC_VAL, OR_COMMENT = @OR_COMMENT, OR_CUSTOM01 = @OR_CUSTOM01, OR_CUSTOM02 = @OR_CUSTOM02, 
                         OR_CUSTOM03 = @OR_CUSTOM03, OR_CUSTOM04 = @OR_CUSTOM04, OR_CUSTOM05 = @OR_CUSTOM05, OR_CUSTOM06 = @OR_CUSTOM06, OR_CUSTOM07 = @OR_CUSTOM07, OR_CUSTOM08 = @OR_CUSTOM08, 
                         OR_CUSTOM09 = @OR_CUSTOM09, OR_CUSTOM10 = @OR_CUSTOM10,OR_CUSTOM11 = @OR_CUSTOM11,OR_CUSTOM12 = @OR_CUSTOM12, 
						 OR_CUSTOM13 = @OR_CUSTOM13,OR_CUSTOM14 = @OR_CUSTOM14,OR_CUSTOM15 = @OR_CUSTOM15,OR_SCONTO_COND = @OR_SCONTO_COND, OR_SCONTO = @OR_SCONTO, OR_PROJECT = @OR_PROJECT, OR_CAD_FILE = @OR_CAD_FILE 
WHERE        (OR_KEY = @Original_OR_KEY) AND (@IsNull_OR_ORDER_NR = 1) AND (OR_ORDER_NR IS NULL) OR
                         (OR_KEY = @Original_OR_KEY) AND (OR_ORDER_NR = @Original_OR_ORDER_NR)";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_KEY";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_KEY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_ORDER_NR";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_NR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_SUBJ";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_SUBJ";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUST";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUST";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUST_CONT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUST_CONT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OR";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WORK_LEADER";
            parameter.Size = 10;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WORK_LEADER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_MEMO_CUST";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_MEMO_CUST";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_MEMO_PROD";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_MEMO_PROD";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_DEL_TERM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_DEL_TERM";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_END_OR";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_END_OR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DISCOUNT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 8;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DISCOUNT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DISCOUNTP";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DISCOUNTP";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PROFIT";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PROFIT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_NR_CON_OFF";
            parameter.Size = 13;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_NR_CON_OFF";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_CON_OFF";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_CON_OFF";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CURRENCY";
            parameter.Size = 3;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CURRENCY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PIC";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PIC";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_VALID_DAY";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_VALID_DAY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PAY_COND";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PAY_COND";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WORK_H";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WORK_H";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_BOOKED";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_BOOKED";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_MEMO_END";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_MEMO_END";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WORK_OFFER";
            parameter.Size = 10;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WORK_OFFER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUST_ORDER";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUST_ORDER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_WARRANTY";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_WARRANTY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_ORDER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_STATUS";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_OFFER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_OFFER_STATUS";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CALC_VAL";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 8;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CALC_VAL";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_COMMENT";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_COMMENT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM01";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM01";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM02";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM02";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM03";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM03";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM04";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM04";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM05";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM05";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM06";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM06";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM07";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM07";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM08";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM08";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM09";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM09";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM10";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM10";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM11";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM11";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM12";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM12";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM13";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM13";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM14";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM14";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CUSTOM15";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CUSTOM15";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_SCONTO_COND";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_SCONTO_COND";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_SCONTO";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_SCONTO";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_PROJECT";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_PROJECT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_CAD_FILE";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_CAD_FILE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@Original_OR_KEY";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_KEY";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@IsNull_OR_ORDER_NR";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 0;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_NR";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@Original_OR_ORDER_NR";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_NR";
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
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[9];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, O" +
                "RDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR,  \r\n                         ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROF" +
                "IT, ORDERS.OR_NR_CON_OFF, ORDERS.OR_DATE_CON_OFF, \r\n                         ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS." +
                "OR_WORK_H, \r\n                            ORDERS.OR_BOOKED,  \r\n                          ORDERS.OR_CUST_ORDER," +
                " ORDERS.OR_WARRANTY, \r\n                         ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_CO" +
                "MMENT, ORDERS.OR_CUSTOM01, ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, \r\n                         ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR" +
                "_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, ORDERS.OR_CUSTOM10, \r\n\t\t\t\t\t\t ORDERS.OR_CUSTOM11,ORDERS.OR_CUSTOM" +
                "12,ORDERS.OR_CUSTOM13,ORDERS.OR_CUSTOM14,ORDERS.OR_CUSTOM15,ORDERS.OR_SUM_VALUE, \r\n                         ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_PO" +
                "S_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, \r\n                         ORDERS.OR_S" +
                "UM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAM" +
                "E1 AS CUST_NAME_1, \r\n                         ORDERS.OR_SCONTO_COND, ORDERS.OR_WORK_OFFER, ORDERS.OR_WORK_LEADER, ORDERS.OR_PROJECT, PROJECTS.PR_DESC, ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY LEFT OUTER" +
                " JOIN\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, O" +
                "RDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, \r\n                        ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE" +
                "_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, \r\n                         ORDERS.O" +
                "R_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, \r\n                            ORDERS.OR_BOOKE" +
                "D, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, \r\n          ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY, \r\n                          ORDERS.OR_ORDER_STATU" +
                "S, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, \r\n                         ORDERS.OR_CUSTOM02, ORDER" +
                "S.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, \r" +
                "\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11, ORDERS.OR_CUSTOM12, ORDERS.OR_CUSTOM13,ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM1" +
                "5, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL" +
                ", \r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, O" +
                "RDERS.OR_SUM_VAT_VALUE_SKONTO, \r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJE" +
                "CT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE\r\nFROM            ORDERS LEFT OUTER JOIN\r\n                         CUSTOMERS ON " +
                "ORDERS.OR_CUST = CUSTOMERS.CUST_KEY\r\n LEFT OUTER JOIN\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_KEY = @OR_KEY)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_KEY";
            parameter.Size = 20;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_KEY";
            this._commandCollection[1].Parameters.Add(parameter);
            this._commandCollection[2] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[2].Connection = this.Connection;
            this._commandCollection[2].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, O" +
                "RDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, \r\n                        ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE" +
                "_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, \r\n                         ORDERS.O" +
                "R_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, \r\n                              ORDERS.OR_BOO" +
                "KED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, \r\n                            ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY, \r\n                   " +
                "         ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, \r\n                  " +
                "       ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.O" +
                "R_CUSTOM08, ORDERS.OR_CUSTOM09, \r\n                         ORDERS.OR_CUSTOM10,ORDERS.OR_CUSTOM11,ORDERS.OR_CUSTOM12, ORDERS.OR_CUSTOM13, O" +
                "RDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDER" +
                "S.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, \r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_V" +
                "AT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, \r\n                         ORDERS.OR_SUM_VAT_SKONTO," +
                " CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE\r\nFROM            ORDERS LEFT OUTE" +
                "R JOIN\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY  LEFT OUTER JOIN\r\n                         PROJECTS ON O" +
                "RDERS.OR_PROJECT = PROJECTS.PR_KEY \r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_" +
                "DATE_OFF_TO)";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[2].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[2].Parameters.Add(parameter);
            this._commandCollection[3] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[3].Connection = this.Connection;
            this._commandCollection[3].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, ORDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, " +
                "\r\n                         ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, " +
                "\r\n                         ORDERS.OR_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, " +
                "\r\n                             ORDERS.OR_BOOKED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, " +
                "\r\n                          ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY, " +
                "\r\n                            ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, " +
                "\r\n                         ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, " +
                "\r\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11, ORDERS.OR_CUSTOM12, ORDERS.OR_CUSTOM13, ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, " +
                "\r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, " +
                "\r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN" +
                "\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY" +
                "\r\n  LEFT OUTER JOIN" +
                "\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_DATE_OFF_TO) AND (ORDERS.OR_ORDER_NR IS NOT NULL)";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[3].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[3].Parameters.Add(parameter);
            this._commandCollection[4] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[4].Connection = this.Connection;
            this._commandCollection[4].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, ORDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, " +
                "\r\n                         ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, " +
                "\r\n                         ORDERS.OR_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, " +
                "\r\n                            ORDERS.OR_BOOKED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, " +
                "\r\n                            ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY, " +
                "\r\n                            ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, " +
                "\r\n                         ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, " +
                "\r\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11,ORDERS.OR_CUSTOM12,ORDERS.OR_CUSTOM13,ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15,ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, " +
                "\r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, " +
                "\r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN" +
                "\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY" +
                "\r\n  LEFT OUTER JOIN" +
                "\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_DATE_OFF_TO) AND (ORDERS.OR_ORDER_NR IS NOT NULL) AND (ORDERS.OR_OFFER_STATUS = @OR_OFFER_STATUS)";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[4].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[4].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_OFFER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_OFFER_STATUS";
            this._commandCollection[4].Parameters.Add(parameter);
            this._commandCollection[5] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[5].Connection = this.Connection;
            this._commandCollection[5].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, ORDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, " +
                "\r\n                         ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, " +
                "\r\n                         ORDERS.OR_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, " +
                "\r\n                             ORDERS.OR_BOOKED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, " +
                "\r\n                            ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY, " +
                "\r\n                            ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, " +
                "\r\n                         ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, " +
                "\r\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11,ORDERS.OR_CUSTOM12,ORDERS.OR_CUSTOM13,ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, " +
                "\r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, " +
                "\r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN" +
                "\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY    LEFT OUTER JOIN" +
                "\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_DATE_OFF_TO) AND (ORDERS.OR_ORDER_NR IS NOT NULL) AND (ORDERS.OR_ORDER_STATUS = @OR_ORDER_STATUS)";
            this._commandCollection[5].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[5].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[5].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_ORDER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_STATUS";
            this._commandCollection[5].Parameters.Add(parameter);
            this._commandCollection[6] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[6].Connection = this.Connection;
            this._commandCollection[6].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, ORDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, " +
                "\r\n                          ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, " +
                "\r\n                         ORDERS.OR_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, " +
                "\r\n                              ORDERS.OR_BOOKED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, " +
                "\r\n                            ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY,  " +
                "\r\n                          ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, " +
                "\r\n                         ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, " +
                "\r\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11,ORDERS.OR_CUSTOM12,ORDERS.OR_CUSTOM13, ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, " +
                "\r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, " +
                "\r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN" +
                "\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY    LEFT OUTER JOIN" +
                "\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_DATE_OFF_TO) AND (ORDERS.OR_ORDER_NR IS NULL)";
            this._commandCollection[6].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[6].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[6].Parameters.Add(parameter);
            this._commandCollection[7] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[7].Connection = this.Connection;
            this._commandCollection[7].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, ORDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, " +
                "\r\n                         ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, " +
                "\r\n                         ORDERS.OR_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, " +
                "\r\n                              ORDERS.OR_BOOKED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, " +
                "\r\n                            ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY,  " +
                "\r\n                           ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, " +
                "\r\n                         ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, " +
                "\r\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11,ORDERS.OR_CUSTOM12,ORDERS.OR_CUSTOM13, ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, " +
                "\r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, " +
                "\r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN" +
                "\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY  LEFT OUTER JOIN" +
                "\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_DATE_OFF_TO) AND (ORDERS.OR_ORDER_NR IS NULL) AND (ORDERS.OR_OFFER_STATUS = @OR_OFFER_STATUS)";
            this._commandCollection[7].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[7].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[7].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_OFFER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_OFFER_STATUS";
            this._commandCollection[7].Parameters.Add(parameter);
            this._commandCollection[8] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[8].Connection = this.Connection;
            this._commandCollection[8].CommandText = "SELECT        ORDERS.OR_KEY, ORDERS.OR_ORDER_NR, ORDERS.OR_SUBJ, ORDERS.OR_CUST, ORDERS.OR_CUST_CONT, ORDERS.OR_DATE_OFF, ORDERS.OR_DATE_OR, ORDERS.OR_WORK_LEADER, " +
                "\r\n                         ORDERS.OR_DATE_DEL_TERM, ORDERS.OR_DATE_END_OR, ORDERS.OR_DISCOUNT, ORDERS.OR_DISCOUNTP, ORDERS.OR_SCONTO, ORDERS.OR_PROFIT, ORDERS.OR_NR_CON_OFF, " +
                "\r\n                         ORDERS.OR_DATE_CON_OFF, ORDERS.OR_CURRENCY, ORDERS.OR_VALID_DAY, ORDERS.OR_PAY_COND, ORDERS.OR_WORK_H, " +
                "\r\n                              ORDERS.OR_BOOKED, ORDERS.OR_MEMO_END, ORDERS.OR_WORK_OFFER, " +
                "\r\n                           ORDERS.OR_CUST_ORDER, ORDERS.OR_WARRANTY,  " +
                "\r\n                            ORDERS.OR_ORDER_STATUS, ORDERS.OR_OFFER_STATUS, ORDERS.OR_CALC_VAL, ORDERS.OR_COMMENT, ORDERS.OR_CUSTOM01, " +
                "\r\n                         ORDERS.OR_CUSTOM02, ORDERS.OR_CUSTOM03, ORDERS.OR_CUSTOM04, ORDERS.OR_CUSTOM05, ORDERS.OR_CUSTOM06, ORDERS.OR_CUSTOM07, ORDERS.OR_CUSTOM08, ORDERS.OR_CUSTOM09, " +
                "\r\n                         ORDERS.OR_CUSTOM10, ORDERS.OR_CUSTOM11, ORDERS.OR_CUSTOM11, ORDERS.OR_CUSTOM12, ORDERS.OR_CUSTOM13, ORDERS.OR_CUSTOM14, ORDERS.OR_CUSTOM15, ORDERS.OR_SCONTO_COND, ORDERS.OR_SUM_VALUE, ORDERS.OR_SUM_VALUE_DISC, ORDERS.OR_SUM_POS_DISC, ORDERS.OR_SUM_DISC, ORDERS.OR_SUM_DISCOUNT_VAL, " +
                "\r\n                         ORDERS.OR_SUM_DISCOUNTP_CALC, ORDERS.OR_SCONTO_VAL, ORDERS.OR_SUM_VAT_VALUE, ORDERS.OR_SUM_VAT, ORDERS.OR_SUM_DISC_SKONTO, ORDERS.OR_SUM_VAT_VALUE_SKONTO, " +
                "\r\n                         ORDERS.OR_SUM_VAT_SKONTO, CUSTOMERS.CUST_NAME1 AS CUST_NAME_1, ORDERS.OR_PROJECT, PROJECTS.PR_DESC as PR_DESC,ORDERS.OR_CAD_FILE" +
                "\r\nFROM            ORDERS LEFT OUTER JOIN" +
                "\r\n                         CUSTOMERS ON ORDERS.OR_CUST = CUSTOMERS.CUST_KEY  LEFT OUTER JOIN" +
                "\r\n                         PROJECTS ON ORDERS.OR_PROJECT = PROJECTS.PR_KEY" +
                "\r\nWHERE        (ORDERS.OR_DATE_OFF >= @OR_DATE_OFF_FROM) AND (ORDERS.OR_DATE_OFF <= @OR_DATE_OFF_TO) AND (ORDERS.OR_ORDER_NR IS NULL) AND (ORDERS.OR_ORDER_STATUS = @OR_ORDER_STATUS)";
            this._commandCollection[8].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_FROM";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[8].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_DATE_OFF_TO";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_DATE_OFF";
            this._commandCollection[8].Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@OR_ORDER_STATUS";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "OR_ORDER_STATUS";
            this._commandCollection[8].Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.ORDERSDataTable dataTable) {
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
        public virtual DataSet1.ORDERSDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByDelNal(DataSet1.ORDERSDataTable dataTable, string OR_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OR_KEY");
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = ((string)(OR_KEY));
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
        public virtual DataSet1.ORDERSDataTable GetDataByDelNal(string OR_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OR_KEY");
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = ((string)(OR_KEY));
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYear(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYear(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYearOrderNrNotNull(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYearOrderNrNotNull(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYearOrderNrNotNullOrOfferStatus(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_OFFER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[4];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_OFFER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_OFFER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYearOrderNrNotNullOrOfferStatus(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_OFFER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[4];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_OFFER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_OFFER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYearOrderNrNotNullOrOrderStatus(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_ORDER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[5];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_ORDER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_ORDER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYearOrderNrNotNullOrOrderStatus(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_ORDER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[5];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_ORDER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_ORDER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYearOrderNrNull(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO) {
            this.Adapter.SelectCommand = this.CommandCollection[6];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYearOrderNrNull(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO) {
            this.Adapter.SelectCommand = this.CommandCollection[6];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYearOrderNrNullOrOfferStatus(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_OFFER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[7];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_OFFER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_OFFER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYearOrderNrNullOrOfferStatus(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_OFFER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[7];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_OFFER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_OFFER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByYearOrderNrNullOrOrderStatus(DataSet1.ORDERSDataTable dataTable, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_ORDER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[8];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_ORDER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_ORDER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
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
        public virtual DataSet1.ORDERSDataTable GetDataByYearOrderNrNullOrOrderStatus(global::System.Nullable<global::System.DateTime> OR_DATE_OFF_FROM, global::System.Nullable<global::System.DateTime> OR_DATE_OFF_TO, global::System.Nullable<int> OR_ORDER_STATUS) {
            this.Adapter.SelectCommand = this.CommandCollection[8];
            if ((OR_DATE_OFF_FROM.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(OR_DATE_OFF_FROM.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((OR_DATE_OFF_TO.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(OR_DATE_OFF_TO.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((OR_ORDER_STATUS.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(OR_ORDER_STATUS.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            DataSet1.ORDERSDataTable dataTable = new DataSet1.ORDERSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.ORDERSDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "ORDERS");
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
    }
}
