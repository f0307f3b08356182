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
        public class WORKERSTableAdapter : global::System.ComponentModel.Component {
            
            private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
            
            private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
            
            private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
            
            private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;

            private bool _clearBeforeFill;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WORKERSTableAdapter() {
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
            internal FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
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
                tableMapping.DataSetTable = "WORKERS";
                tableMapping.ColumnMappings.Add("WORK_KEY", "WORK_KEY");
                tableMapping.ColumnMappings.Add("WORK_NAME1", "WORK_NAME1");
                tableMapping.ColumnMappings.Add("WORK_NAME2", "WORK_NAME2");
                tableMapping.ColumnMappings.Add("WORK_ADDRESS", "WORK_ADDRESS");
                tableMapping.ColumnMappings.Add("WORK_POST", "WORK_POST");
                tableMapping.ColumnMappings.Add("WORK_TOWN", "WORK_TOWN");
                tableMapping.ColumnMappings.Add("WORK_PHONE1", "WORK_PHONE1");
                tableMapping.ColumnMappings.Add("WORK_GSM", "WORK_GSM");
                tableMapping.ColumnMappings.Add("WORK_EMAIL", "WORK_EMAIL");
                tableMapping.ColumnMappings.Add("WORK_BIRTH_DATE", "WORK_BIRTH_DATE");
                tableMapping.ColumnMappings.Add("WORK_FIRST_DATE", "WORK_FIRST_DATE");
                tableMapping.ColumnMappings.Add("WORK_LAST_DATE", "WORK_LAST_DATE");
                tableMapping.ColumnMappings.Add("WORK_MEMO", "WORK_MEMO");
                tableMapping.ColumnMappings.Add("WORK_ID_VAT", "WORK_ID_VAT");
                tableMapping.ColumnMappings.Add("WORK_PIC", "WORK_PIC");
                tableMapping.ColumnMappings.Add("WORK_GROUP", "WORK_GROUP");
                tableMapping.ColumnMappings.Add("WORK_SUM_H", "WORK_SUM_H");
                tableMapping.ColumnMappings.Add("WORK_LAST_LEAVE", "WORK_LAST_LEAVE");
                tableMapping.ColumnMappings.Add("WORK_YEAR_LEAVE", "WORK_YEAR_LEAVE");
                tableMapping.ColumnMappings.Add("WORK_LAST_START", "WORK_LAST_START");
                tableMapping.ColumnMappings.Add("WORK_LAST_OPER", "WORK_LAST_OPER");
                tableMapping.ColumnMappings.Add("WORK_SCH", "WORK_SCH");
                tableMapping.ColumnMappings.Add("WORK_TRR1", "WORK_TRR1");
                tableMapping.ColumnMappings.Add("WORK_DISTANCE", "WORK_DISTANCE");
                tableMapping.ColumnMappings.Add("WORK_DATE_MEDEX", "WORK_DATE_MEDEX");
                tableMapping.ColumnMappings.Add("WORK_DATE_WG", "WORK_DATE_WG");
                tableMapping.ColumnMappings.Add("WORK_DATE_GENLIM", "WORK_DATE_GENLIM");
                tableMapping.ColumnMappings.Add("WORK_DESC_GENLIM", "WORK_DESC_GENLIM");
                tableMapping.ColumnMappings.Add("WORK_DATE_CONTR", "WORK_DATE_CONTR");
                tableMapping.ColumnMappings.Add("WORK_MEMO_LOAN", "WORK_MEMO_LOAN");
                tableMapping.ColumnMappings.Add("WORK_LEVEL", "WORK_LEVEL");
                tableMapping.ColumnMappings.Add("WORK_PASS", "WORK_PASS");
                tableMapping.ColumnMappings.Add("WORK_NR", "WORK_NR");
                tableMapping.ColumnMappings.Add("WORK_OCCUP_NR1", "WORK_OCCUP_NR1");
                tableMapping.ColumnMappings.Add("WORK_OCCUP_NR2", "WORK_OCCUP_NR2");
                tableMapping.ColumnMappings.Add("WORK_CAR_NR", "WORK_CAR_NR");
                tableMapping.ColumnMappings.Add("WORK_ACTIVE", "WORK_ACTIVE");
                tableMapping.ColumnMappings.Add("WORK_FINGER1", "WORK_FINGER1");
                tableMapping.ColumnMappings.Add("WORK_FINGER2", "WORK_FINGER2");
                tableMapping.ColumnMappings.Add("WORK_WG_RIGHTS", "WORK_WG_RIGHTS");
                tableMapping.ColumnMappings.Add("WORK_START_ORIG", "WORK_START_ORIG");
                tableMapping.ColumnMappings.Add("WORK_LAST_BREAK", "WORK_LAST_BREAK");
                tableMapping.ColumnMappings.Add("WORK_DUR_BREAK", "WORK_DUR_BREAK");
                tableMapping.ColumnMappings.Add("SUM_CALC_DUR", "SUM_CALC_DUR");
                this._adapter.TableMappings.Add(tableMapping);
                this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._adapter.DeleteCommand.Connection = this.Connection;
                this._adapter.DeleteCommand.CommandText = "DELETE FROM \"WORKERS\" WHERE ((\"WORK_KEY\" = @Original_WORK_KEY))";
                this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
                global::FirebirdSql.Data.FirebirdClient.FbParameter param;
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@Original_WORK_KEY";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_KEY";
                param.SourceVersion = System.Data.DataRowVersion.Original;
                this._adapter.DeleteCommand.Parameters.Add(param);
                this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._adapter.InsertCommand.Connection = this.Connection;
                this._adapter.InsertCommand.CommandText = @"INSERT INTO WORKERS
                         (WORK_KEY, WORK_NAME1, WORK_NAME2, WORK_ADDRESS, WORK_POST, WORK_TOWN, WORK_PHONE1, WORK_GSM, WORK_EMAIL, WORK_BIRTH_DATE, WORK_FIRST_DATE, WORK_LAST_DATE, WORK_MEMO, 
                         WORK_ID_VAT, WORK_PIC, WORK_GROUP, WORK_SUM_H, WORK_LAST_LEAVE, WORK_YEAR_LEAVE, WORK_LAST_START, WORK_LAST_OPER, WORK_SCH, WORK_TRR1, WORK_DISTANCE, WORK_DATE_MEDEX, 
                         WORK_DATE_WG, WORK_DATE_GENLIM, WORK_DESC_GENLIM, WORK_DATE_CONTR, WORK_MEMO_LOAN, WORK_LEVEL, WORK_NR, WORK_OCCUP_NR1, WORK_OCCUP_NR2, WORK_CAR_NR, WORK_ACTIVE, 
                         WORK_FINGER1, WORK_FINGER2, WORK_WG_RIGHTS, WORK_START_ORIG, WORK_LAST_BREAK, WORK_DUR_BREAK)
VALUES        (@WORK_KEY, @WORK_NAME1, @WORK_NAME2, @WORK_ADDRESS, @WORK_POST, @WORK_TOWN, @WORK_PHONE1, @WORK_GSM, @WORK_EMAIL, @WORK_BIRTH_DATE, @WORK_FIRST_DATE, 
                         @WORK_LAST_DATE, @WORK_MEMO, @WORK_ID_VAT, @WORK_PIC, @WORK_GROUP, @WORK_SUM_H, @WORK_LAST_LEAVE, @WORK_YEAR_LEAVE, @WORK_LAST_START, @WORK_LAST_OPER, @WORK_SCH, 
                         @WORK_TRR1, @WORK_DISTANCE, @WORK_DATE_MEDEX, @WORK_DATE_WG, @WORK_DATE_GENLIM, @WORK_DESC_GENLIM, @WORK_DATE_CONTR, @WORK_MEMO_LOAN, @WORK_LEVEL, @WORK_NR, 
                         @WORK_OCCUP_NR1, @WORK_OCCUP_NR2, @WORK_CAR_NR, @WORK_ACTIVE, @WORK_FINGER1, @WORK_FINGER2, @WORK_WG_RIGHTS, @WORK_START_ORIG, @WORK_LAST_BREAK, @WORK_DUR_BREAK)";
                this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_KEY";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_KEY";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NAME1";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NAME1";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NAME2";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NAME2";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_ADDRESS";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_ADDRESS";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_POST";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_POST";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_TOWN";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_TOWN";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_PHONE1";
                param.Size = 25;
                param.IsNullable = true;
                param.SourceColumn = "WORK_PHONE1";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_GSM";
                param.Size = 25;
                param.IsNullable = true;
                param.SourceColumn = "WORK_GSM";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_EMAIL";
                param.Size = 60;
                param.IsNullable = true;
                param.SourceColumn = "WORK_EMAIL";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_BIRTH_DATE";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_BIRTH_DATE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_FIRST_DATE";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_FIRST_DATE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_DATE";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_DATE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_MEMO";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_MEMO";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_ID_VAT";
                param.Size = 15;
                param.IsNullable = true;
                param.SourceColumn = "WORK_ID_VAT";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_PIC";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_PIC";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_GROUP";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_GROUP";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_SUM_H";
                param.DbType = System.Data.DbType.Decimal;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_SUM_H";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_LEAVE";
                param.DbType = System.Data.DbType.Decimal;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_LEAVE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_YEAR_LEAVE";
                param.DbType = System.Data.DbType.Decimal;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_YEAR_LEAVE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_START";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_START";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_OPER";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_OPER";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_SCH";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_SCH";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_TRR1";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_TRR1";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DISTANCE";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DISTANCE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_MEDEX";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_MEDEX";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_WG";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_WG";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_GENLIM";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_GENLIM";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DESC_GENLIM";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DESC_GENLIM";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_CONTR";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_CONTR";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_MEMO_LOAN";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_MEMO_LOAN";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LEVEL";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LEVEL";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NR";
                param.Size = 13;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NR";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_OCCUP_NR1";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_OCCUP_NR1";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_OCCUP_NR2";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_OCCUP_NR2";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_CAR_NR";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_CAR_NR";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_ACTIVE";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_ACTIVE";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_FINGER1";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_FINGER1";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_FINGER2";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_FINGER2";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_WG_RIGHTS";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_WG_RIGHTS";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_START_ORIG";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_START_ORIG";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_BREAK";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_BREAK";
                this._adapter.InsertCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DUR_BREAK";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DUR_BREAK";
                this._adapter.InsertCommand.Parameters.Add(param);
                this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._adapter.UpdateCommand.Connection = this.Connection;
                this._adapter.UpdateCommand.CommandText = @"UPDATE       WORKERS
SET                WORK_KEY = @WORK_KEY, WORK_NAME1 = @WORK_NAME1, WORK_NAME2 = @WORK_NAME2, WORK_ADDRESS = @WORK_ADDRESS, WORK_POST = @WORK_POST, WORK_TOWN = @WORK_TOWN, 
                         WORK_PHONE1 = @WORK_PHONE1, WORK_GSM = @WORK_GSM, WORK_EMAIL = @WORK_EMAIL, WORK_BIRTH_DATE = @WORK_BIRTH_DATE, WORK_FIRST_DATE = @WORK_FIRST_DATE, 
                         WORK_LAST_DATE = @WORK_LAST_DATE, WORK_MEMO = @WORK_MEMO, WORK_ID_VAT = @WORK_ID_VAT, WORK_PIC = @WORK_PIC, WORK_GROUP = @WORK_GROUP, WORK_SUM_H = @WORK_SUM_H, 
                         WORK_LAST_LEAVE = @WORK_LAST_LEAVE, WORK_YEAR_LEAVE = @WORK_YEAR_LEAVE, WORK_LAST_START = @WORK_LAST_START, WORK_LAST_OPER = @WORK_LAST_OPER, WORK_SCH = @WORK_SCH, 
                         WORK_TRR1 = @WORK_TRR1, WORK_DISTANCE = @WORK_DISTANCE, WORK_DATE_MEDEX = @WORK_DATE_MEDEX, WORK_DATE_WG = @WORK_DATE_WG, WORK_DATE_GENLIM = @WORK_DATE_GENLIM, 
                         WORK_DESC_GENLIM = @WORK_DESC_GENLIM, WORK_DATE_CONTR = @WORK_DATE_CONTR, WORK_MEMO_LOAN = @WORK_MEMO_LOAN, WORK_LEVEL = @WORK_LEVEL, WORK_NR = @WORK_NR, 
                         WORK_OCCUP_NR1 = @WORK_OCCUP_NR1, WORK_OCCUP_NR2 = @WORK_OCCUP_NR2, WORK_CAR_NR = @WORK_CAR_NR, WORK_ACTIVE = @WORK_ACTIVE, WORK_FINGER1 = @WORK_FINGER1, 
                         WORK_FINGER2 = @WORK_FINGER2, WORK_WG_RIGHTS = @WORK_WG_RIGHTS, WORK_START_ORIG = @WORK_START_ORIG, WORK_LAST_BREAK = @WORK_LAST_BREAK, 
                         WORK_DUR_BREAK = @WORK_DUR_BREAK
WHERE        (WORK_KEY = @Original_WORK_KEY)";
                this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_KEY";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_KEY";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NAME1";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NAME1";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NAME2";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NAME2";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_ADDRESS";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_ADDRESS";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_POST";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_POST";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_TOWN";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_TOWN";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_PHONE1";
                param.Size = 25;
                param.IsNullable = true;
                param.SourceColumn = "WORK_PHONE1";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_GSM";
                param.Size = 25;
                param.IsNullable = true;
                param.SourceColumn = "WORK_GSM";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_EMAIL";
                param.Size = 60;
                param.IsNullable = true;
                param.SourceColumn = "WORK_EMAIL";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_BIRTH_DATE";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_BIRTH_DATE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_FIRST_DATE";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_FIRST_DATE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_DATE";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_DATE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_MEMO";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_MEMO";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_ID_VAT";
                param.Size = 15;
                param.IsNullable = true;
                param.SourceColumn = "WORK_ID_VAT";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_PIC";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_PIC";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_GROUP";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_GROUP";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_SUM_H";
                param.DbType = System.Data.DbType.Decimal;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_SUM_H";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_LEAVE";
                param.DbType = System.Data.DbType.Decimal;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_LEAVE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_YEAR_LEAVE";
                param.DbType = System.Data.DbType.Decimal;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_YEAR_LEAVE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_START";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_START";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_OPER";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_OPER";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_SCH";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_SCH";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_TRR1";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_TRR1";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DISTANCE";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DISTANCE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_MEDEX";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_MEDEX";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_WG";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_WG";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_GENLIM";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_GENLIM";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DESC_GENLIM";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DESC_GENLIM";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DATE_CONTR";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DATE_CONTR";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_MEMO_LOAN";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_MEMO_LOAN";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LEVEL";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LEVEL";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NR";
                param.Size = 13;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NR";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_OCCUP_NR1";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_OCCUP_NR1";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_OCCUP_NR2";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_OCCUP_NR2";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_CAR_NR";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_CAR_NR";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_ACTIVE";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 2;
                param.IsNullable = true;
                param.SourceColumn = "WORK_ACTIVE";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_FINGER1";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_FINGER1";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_FINGER2";
                param.DbType = System.Data.DbType.Binary;
                param.Size = 2147483647;
                param.IsNullable = true;
                param.SourceColumn = "WORK_FINGER2";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_WG_RIGHTS";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_WG_RIGHTS";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_START_ORIG";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_START_ORIG";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_LAST_BREAK";
                param.DbType = System.Data.DbType.DateTime;
                param.Size = 8;
                param.IsNullable = true;
                param.SourceColumn = "WORK_LAST_BREAK";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_DUR_BREAK";
                param.DbType = System.Data.DbType.Int32;
                param.Size = 4;
                param.IsNullable = true;
                param.SourceColumn = "WORK_DUR_BREAK";
                this._adapter.UpdateCommand.Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@Original_WORK_KEY";
                param.Size = 10;
                param.IsNullable = true;
                param.SourceColumn = "WORK_KEY";
                param.SourceVersion = System.Data.DataRowVersion.Original;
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
                this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[5];
                this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._commandCollection[0].Connection = this.Connection;
                this._commandCollection[0].CommandText = "SELECT WORK_KEY, WORK_NAME1, WORK_NAME2, WORK_ADDRESS, WORK_POST, WORK_TOWN, WORK_PH" +
                    "ONE1, WORK_GSM, WORK_EMAIL, WORK_BIRTH_DATE, WORK_FIRST_DATE, WORK_LAST_DATE, W" +
                    "ORK_MEMO, WORK_ID_VAT, WORK_PIC, WORK_GROUP, WORK_SUM_H, WORK_LAST_LEAVE, WORK_" +
                    "YEAR_LEAVE, WORK_LAST_START, WORK_LAST_OPER, WORK_SCH, WORK_TRR1, WORK_DISTANCE" +
                    ", WORK_DATE_MEDEX, WORK_DATE_WG, WORK_DATE_GENLIM, WORK_DESC_GENLIM, WORK_DATE_C" +
                    "ONTR, WORK_MEMO_LOAN, WORK_LEVEL, WORK_PASS, WORK_NR, WORK_OCCUP_NR1, WORK_OCCUP" +
                    "_NR2, WORK_CAR_NR, WORK_ACTIVE, WORK_FINGER1, WORK_FINGER2, WORK_WG_RIGHTS, WORK" +
                    "_START_ORIG, WORK_LAST_BREAK, WORK_DUR_BREAK FROM WORKERS ORDER BY WORK_KEY";
                this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
                this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._commandCollection[1].Connection = this.Connection;
                this._commandCollection[1].CommandText = @"SELECT WORK_ACTIVE, WORK_ADDRESS, WORK_BIRTH_DATE, WORK_CAR_NR, WORK_DATE_CONTR, WORK_DATE_GENLIM, WORK_DATE_MEDEX, WORK_DATE_WG, WORK_DESC_GENLIM, WORK_DISTANCE, WORK_DUR_BREAK, WORK_EMAIL, WORK_FINGER1, WORK_FINGER2, WORK_FIRST_DATE, WORK_GROUP, WORK_GSM, WORK_ID_VAT, WORK_KEY, WORK_LAST_BREAK, WORK_LAST_DATE, WORK_LAST_LEAVE, WORK_LAST_OPER, WORK_LAST_START, WORK_LEVEL, WORK_MEMO, WORK_MEMO_LOAN, WORK_NAME1, WORK_NAME2, WORK_NR, WORK_OCCUP_NR1, WORK_OCCUP_NR2, WORK_PASS, WORK_PHONE1, WORK_PIC, WORK_POST, WORK_SCH, WORK_START_ORIG, WORK_SUM_H, WORK_TOWN, WORK_TRR1, WORK_WG_RIGHTS, WORK_YEAR_LEAVE FROM WORKERS WHERE (WORK_NAME1 LIKE @WORK_NAME1)";
                this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
                global::FirebirdSql.Data.FirebirdClient.FbParameter param;
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NAME1";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NAME1";
                this._commandCollection[1].Parameters.Add(param);
                this._commandCollection[2] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._commandCollection[2].Connection = this.Connection;
                this._commandCollection[2].CommandText = @"SELECT WORKERS.WORK_KEY, WORKERS.WORK_NAME1, WORKERS.WORK_NAME2, WORKERS.WORK_ADDRESS, WORKERS.WORK_POST, WORKERS.WORK_TOWN, WORKERS.WORK_PHONE1, WORKERS.WORK_GSM, 
                  WORKERS.WORK_EMAIL, WORKERS.WORK_BIRTH_DATE, WORKERS.WORK_FIRST_DATE, WORKERS.WORK_LAST_DATE, WORKERS.WORK_MEMO, WORKERS.WORK_ID_VAT, WORKERS.WORK_PIC, WORKERS.WORK_GROUP, 
                  WORKERS.WORK_SUM_H, WORKERS.WORK_LAST_LEAVE, WORKERS.WORK_YEAR_LEAVE, WORKERS.WORK_LAST_START, WORKERS.WORK_LAST_OPER, WORKERS.WORK_SCH, WORKERS.WORK_TRR1, 
                  WORKERS.WORK_DISTANCE, WORKERS.WORK_DATE_MEDEX, WORKERS.WORK_DATE_WG, WORKERS.WORK_DATE_GENLIM, WORKERS.WORK_DESC_GENLIM, WORKERS.WORK_DATE_CONTR, WORKERS.WORK_MEMO_LOAN, 
                  WORKERS.WORK_LEVEL, WORKERS.WORK_PASS, WORKERS.WORK_NR, WORKERS.WORK_OCCUP_NR1, WORKERS.WORK_OCCUP_NR2, WORKERS.WORK_CAR_NR, WORKERS.WORK_ACTIVE, WORKERS.WORK_FINGER1, 
                  WORKERS.WORK_FINGER2, WORKERS.WORK_WG_RIGHTS, WORKERS.WORK_START_ORIG, WORKERS.WORK_LAST_BREAK, WORKERS.WORK_DUR_BREAK, WORKGROUP.WG_DESC
FROM     WORKERS LEFT OUTER JOIN
                  WORKGROUP ON WORKERS.WORK_GROUP = WORKGROUP.WG_KEY
ORDER BY WORKERS.WORK_KEY";
                this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
                this._commandCollection[3] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._commandCollection[3].Connection = this.Connection;
                this._commandCollection[3].CommandText = @"SELECT WORK_ACTIVE, WORK_ADDRESS, WORK_BIRTH_DATE, WORK_CAR_NR, WORK_DATE_CONTR, WORK_DATE_GENLIM, WORK_DATE_MEDEX, WORK_DATE_WG, WORK_DESC_GENLIM, WORK_DISTANCE, WORK_DUR_BREAK, WORK_EMAIL, WORK_FINGER1, WORK_FINGER2, WORK_FIRST_DATE, WORK_GROUP, WORK_GSM, WORK_ID_VAT, WORK_KEY, WORK_LAST_BREAK, WORK_LAST_DATE, WORK_LAST_LEAVE, WORK_LAST_OPER, WORK_LAST_START, WORK_LEVEL, WORK_MEMO, WORK_MEMO_LOAN, WORK_NAME1, WORK_NAME2, WORK_NR, WORK_OCCUP_NR1, WORK_OCCUP_NR2, WORK_PASS, WORK_PHONE1, WORK_PIC, WORK_POST, WORK_SCH, WORK_START_ORIG, WORK_SUM_H, WORK_TOWN, WORK_TRR1, WORK_WG_RIGHTS, WORK_YEAR_LEAVE FROM WORKERS WHERE (WORK_GROUP = @WORK_GROUP)";
                this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_GROUP";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_GROUP";
                this._commandCollection[3].Parameters.Add(param);
                this._commandCollection[4] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
                this._commandCollection[4].Connection = this.Connection;
                this._commandCollection[4].CommandText = @"SELECT WORK_ACTIVE, WORK_ADDRESS, WORK_BIRTH_DATE, WORK_CAR_NR, WORK_DATE_CONTR, WORK_DATE_GENLIM, WORK_DATE_MEDEX, WORK_DATE_WG, WORK_DESC_GENLIM, WORK_DISTANCE, WORK_DUR_BREAK, WORK_EMAIL, WORK_FINGER1, WORK_FINGER2, WORK_FIRST_DATE, WORK_GROUP, WORK_GSM, WORK_ID_VAT, WORK_KEY, WORK_LAST_BREAK, WORK_LAST_DATE, WORK_LAST_LEAVE, WORK_LAST_OPER, WORK_LAST_START, WORK_LEVEL, WORK_MEMO, WORK_MEMO_LOAN, WORK_NAME1, WORK_NAME2, WORK_NR, WORK_OCCUP_NR1, WORK_OCCUP_NR2, WORK_PASS, WORK_PHONE1, WORK_PIC, WORK_POST, WORK_SCH, WORK_START_ORIG, WORK_SUM_H, WORK_TOWN, WORK_TRR1, WORK_WG_RIGHTS, WORK_YEAR_LEAVE FROM WORKERS WHERE (WORK_NAME1 LIKE @WORK_NAME1) AND (WORK_GROUP = @WORK_GROUP)";
                this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_NAME1";
                param.Size = 30;
                param.IsNullable = true;
                param.SourceColumn = "WORK_NAME1";
                this._commandCollection[4].Parameters.Add(param);
                param = new FirebirdSql.Data.FirebirdClient.FbParameter();
                param.ParameterName = "@WORK_GROUP";
                param.Size = 3;
                param.IsNullable = true;
                param.SourceColumn = "WORK_GROUP";
                this._commandCollection[4].Parameters.Add(param);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int Fill(DataSet1.WORKERSDataTable dataTable) {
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
            public virtual DataSet1.WORKERSDataTable GetData() {
                this.Adapter.SelectCommand = this.CommandCollection[0];
                DataSet1.WORKERSDataTable dataTable = new DataSet1.WORKERSDataTable();
                this.Adapter.Fill(dataTable);
                return dataTable;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int FillByName(DataSet1.WORKERSDataTable dataTable, string WORK_NAME1) {
                this.Adapter.SelectCommand = this.CommandCollection[1];
                if ((WORK_NAME1 == null)) {
                    this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[0].Value = ((string)(WORK_NAME1));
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
            public virtual DataSet1.WORKERSDataTable GetDataByName(string WORK_NAME1) {
                this.Adapter.SelectCommand = this.CommandCollection[1];
                if ((WORK_NAME1 == null)) {
                    this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[0].Value = ((string)(WORK_NAME1));
                }
                DataSet1.WORKERSDataTable dataTable = new DataSet1.WORKERSDataTable();
                this.Adapter.Fill(dataTable);
                return dataTable;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int FillByWithWorkGroup(DataSet1.WORKERSDataTable dataTable) {
                this.Adapter.SelectCommand = this.CommandCollection[2];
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
            public virtual DataSet1.WORKERSDataTable GetDataByWithWorkGroup() {
                this.Adapter.SelectCommand = this.CommandCollection[2];
                DataSet1.WORKERSDataTable dataTable = new DataSet1.WORKERSDataTable();
                this.Adapter.Fill(dataTable);
                return dataTable;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int FillByWorkGroup(DataSet1.WORKERSDataTable dataTable, string WORK_GROUP) {
                this.Adapter.SelectCommand = this.CommandCollection[3];
                if ((WORK_GROUP == null)) {
                    this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[0].Value = ((string)(WORK_GROUP));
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
            public virtual DataSet1.WORKERSDataTable GetDataByWorkGroup(string WORK_GROUP) {
                this.Adapter.SelectCommand = this.CommandCollection[3];
                if ((WORK_GROUP == null)) {
                    this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[0].Value = ((string)(WORK_GROUP));
                }
                DataSet1.WORKERSDataTable dataTable = new DataSet1.WORKERSDataTable();
                this.Adapter.Fill(dataTable);
                return dataTable;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int FillByWorkGroupName(DataSet1.WORKERSDataTable dataTable, string WORK_NAME1, string WORK_GROUP) {
                this.Adapter.SelectCommand = this.CommandCollection[4];
                if ((WORK_NAME1 == null)) {
                    this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[0].Value = ((string)(WORK_NAME1));
                }
                if ((WORK_GROUP == null)) {
                    this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[1].Value = ((string)(WORK_GROUP));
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
            public virtual DataSet1.WORKERSDataTable GetDataByWorkGroupName(string WORK_NAME1, string WORK_GROUP) {
                this.Adapter.SelectCommand = this.CommandCollection[4];
                if ((WORK_NAME1 == null)) {
                    this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[0].Value = ((string)(WORK_NAME1));
                }
                if ((WORK_GROUP == null)) {
                    this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.SelectCommand.Parameters[1].Value = ((string)(WORK_GROUP));
                }
                DataSet1.WORKERSDataTable dataTable = new DataSet1.WORKERSDataTable();
                this.Adapter.Fill(dataTable);
                return dataTable;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int Update(DataSet1.WORKERSDataTable dataTable) {
                return this.Adapter.Update(dataTable);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int Update(DataSet1 dataSet) {
                return this.Adapter.Update(dataSet, "WORKERS");
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int Update(global::System.Data.DataRow dataRow) {
                return this.Adapter.Update(new System.Data.DataRow[] {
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
            public virtual int Delete(string Original_WORK_KEY) {
                if ((Original_WORK_KEY == null)) {
                    throw new global::System.ArgumentNullException("Original_WORK_KEY");
                }
                else {
                    this.Adapter.DeleteCommand.Parameters[0].Value = ((string)(Original_WORK_KEY));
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
            public virtual int Insert(string WORK_KEY, string WORK_NAME1, string WORK_NAME2, string WORK_ADDRESS, string WORK_POST, string WORK_TOWN, string WORK_PHONE1, string WORK_GSM, string WORK_EMAIL, System.Nullable<System.DateTime> WORK_BIRTH_DATE, System.Nullable<System.DateTime> WORK_FIRST_DATE, System.Nullable<System.DateTime> WORK_LAST_DATE, byte[] WORK_MEMO, string WORK_ID_VAT, byte[] WORK_PIC, string WORK_GROUP, System.Nullable<decimal> WORK_SUM_H, System.Nullable<decimal> WORK_LAST_LEAVE, System.Nullable<decimal> WORK_YEAR_LEAVE, System.Nullable<System.DateTime> WORK_LAST_START, System.Nullable<System.DateTime> WORK_LAST_OPER, string WORK_SCH, string WORK_TRR1, System.Nullable<int> WORK_DISTANCE, System.Nullable<System.DateTime> WORK_DATE_MEDEX, System.Nullable<System.DateTime> WORK_DATE_WG, System.Nullable<System.DateTime> WORK_DATE_GENLIM, string WORK_DESC_GENLIM, System.Nullable<System.DateTime> WORK_DATE_CONTR, byte[] WORK_MEMO_LOAN, System.Nullable<int> WORK_LEVEL, string WORK_NR, System.Nullable<int> WORK_OCCUP_NR1, System.Nullable<int> WORK_OCCUP_NR2, string WORK_CAR_NR, System.Nullable<int> WORK_ACTIVE, byte[] WORK_FINGER1, byte[] WORK_FINGER2, string WORK_WG_RIGHTS, System.Nullable<System.DateTime> WORK_START_ORIG, System.Nullable<System.DateTime> WORK_LAST_BREAK, System.Nullable<int> WORK_DUR_BREAK) {
                if ((WORK_KEY == null)) {
                    throw new global::System.ArgumentNullException("WORK_KEY");
                }
                else {
                    this.Adapter.InsertCommand.Parameters[0].Value = ((string)(WORK_KEY));
                }
                if ((WORK_NAME1 == null)) {
                    this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[1].Value = ((string)(WORK_NAME1));
                }
                if ((WORK_NAME2 == null)) {
                    this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[2].Value = ((string)(WORK_NAME2));
                }
                if ((WORK_ADDRESS == null)) {
                    this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[3].Value = ((string)(WORK_ADDRESS));
                }
                if ((WORK_POST == null)) {
                    this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[4].Value = ((string)(WORK_POST));
                }
                if ((WORK_TOWN == null)) {
                    this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[5].Value = ((string)(WORK_TOWN));
                }
                if ((WORK_PHONE1 == null)) {
                    this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[6].Value = ((string)(WORK_PHONE1));
                }
                if ((WORK_GSM == null)) {
                    this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[7].Value = ((string)(WORK_GSM));
                }
                if ((WORK_EMAIL == null)) {
                    this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[8].Value = ((string)(WORK_EMAIL));
                }
                if ((WORK_BIRTH_DATE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[9].Value = ((System.DateTime)(WORK_BIRTH_DATE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
                }
                if ((WORK_FIRST_DATE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[10].Value = ((System.DateTime)(WORK_FIRST_DATE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_DATE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[11].Value = ((System.DateTime)(WORK_LAST_DATE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
                }
                if ((WORK_MEMO == null)) {
                    this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[12].Value = ((byte[])(WORK_MEMO));
                }
                if ((WORK_ID_VAT == null)) {
                    this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[13].Value = ((string)(WORK_ID_VAT));
                }
                if ((WORK_PIC == null)) {
                    this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[14].Value = ((byte[])(WORK_PIC));
                }
                if ((WORK_GROUP == null)) {
                    this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[15].Value = ((string)(WORK_GROUP));
                }
                if ((WORK_SUM_H.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[16].Value = ((decimal)(WORK_SUM_H.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_LEAVE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[17].Value = ((decimal)(WORK_LAST_LEAVE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
                }
                if ((WORK_YEAR_LEAVE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(WORK_YEAR_LEAVE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_START.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[19].Value = ((System.DateTime)(WORK_LAST_START.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_OPER.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[20].Value = ((System.DateTime)(WORK_LAST_OPER.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
                }
                if ((WORK_SCH == null)) {
                    this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[21].Value = ((string)(WORK_SCH));
                }
                if ((WORK_TRR1 == null)) {
                    this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[22].Value = ((string)(WORK_TRR1));
                }
                if ((WORK_DISTANCE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[23].Value = ((int)(WORK_DISTANCE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
                }
                if ((WORK_DATE_MEDEX.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[24].Value = ((System.DateTime)(WORK_DATE_MEDEX.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
                }
                if ((WORK_DATE_WG.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[25].Value = ((System.DateTime)(WORK_DATE_WG.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
                }
                if ((WORK_DATE_GENLIM.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[26].Value = ((System.DateTime)(WORK_DATE_GENLIM.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
                }
                if ((WORK_DESC_GENLIM == null)) {
                    this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[27].Value = ((string)(WORK_DESC_GENLIM));
                }
                if ((WORK_DATE_CONTR.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[28].Value = ((System.DateTime)(WORK_DATE_CONTR.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
                }
                if ((WORK_MEMO_LOAN == null)) {
                    this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[29].Value = ((byte[])(WORK_MEMO_LOAN));
                }
                if ((WORK_LEVEL.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[30].Value = ((int)(WORK_LEVEL.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
                }
                if ((WORK_NR == null)) {
                    this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[31].Value = ((string)(WORK_NR));
                }
                if ((WORK_OCCUP_NR1.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[32].Value = ((int)(WORK_OCCUP_NR1.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
                }
                if ((WORK_OCCUP_NR2.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[33].Value = ((int)(WORK_OCCUP_NR2.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
                }
                if ((WORK_CAR_NR == null)) {
                    this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[34].Value = ((string)(WORK_CAR_NR));
                }
                if ((WORK_ACTIVE.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[35].Value = ((int)(WORK_ACTIVE.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
                }
                if ((WORK_FINGER1 == null)) {
                    this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[36].Value = ((byte[])(WORK_FINGER1));
                }
                if ((WORK_FINGER2 == null)) {
                    this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[37].Value = ((byte[])(WORK_FINGER2));
                }
                if ((WORK_WG_RIGHTS == null)) {
                    this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[38].Value = ((string)(WORK_WG_RIGHTS));
                }
                if ((WORK_START_ORIG.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[39].Value = ((System.DateTime)(WORK_START_ORIG.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_BREAK.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[40].Value = ((System.DateTime)(WORK_LAST_BREAK.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
                }
                if ((WORK_DUR_BREAK.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[41].Value = ((int)(WORK_DUR_BREAK.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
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
            public virtual int Update(string WORK_KEY, string WORK_NAME1, string WORK_NAME2, string WORK_ADDRESS, string WORK_POST, string WORK_TOWN, string WORK_PHONE1, string WORK_GSM, string WORK_EMAIL, System.Nullable<System.DateTime> WORK_BIRTH_DATE, System.Nullable<System.DateTime> WORK_FIRST_DATE, System.Nullable<System.DateTime> WORK_LAST_DATE, byte[] WORK_MEMO, string WORK_ID_VAT, byte[] WORK_PIC, string WORK_GROUP, System.Nullable<decimal> WORK_SUM_H, System.Nullable<decimal> WORK_LAST_LEAVE, System.Nullable<decimal> WORK_YEAR_LEAVE, System.Nullable<System.DateTime> WORK_LAST_START, System.Nullable<System.DateTime> WORK_LAST_OPER, string WORK_SCH, string WORK_TRR1, System.Nullable<int> WORK_DISTANCE, System.Nullable<System.DateTime> WORK_DATE_MEDEX, System.Nullable<System.DateTime> WORK_DATE_WG, System.Nullable<System.DateTime> WORK_DATE_GENLIM, string WORK_DESC_GENLIM, System.Nullable<System.DateTime> WORK_DATE_CONTR, byte[] WORK_MEMO_LOAN, System.Nullable<int> WORK_LEVEL, string WORK_NR, System.Nullable<int> WORK_OCCUP_NR1, System.Nullable<int> WORK_OCCUP_NR2, string WORK_CAR_NR, System.Nullable<int> WORK_ACTIVE, byte[] WORK_FINGER1, byte[] WORK_FINGER2, string WORK_WG_RIGHTS, System.Nullable<System.DateTime> WORK_START_ORIG, System.Nullable<System.DateTime> WORK_LAST_BREAK, System.Nullable<int> WORK_DUR_BREAK, string Original_WORK_KEY) {
                if ((WORK_KEY == null)) {
                    throw new global::System.ArgumentNullException("WORK_KEY");
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(WORK_KEY));
                }
                if ((WORK_NAME1 == null)) {
                    this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(WORK_NAME1));
                }
                if ((WORK_NAME2 == null)) {
                    this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(WORK_NAME2));
                }
                if ((WORK_ADDRESS == null)) {
                    this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(WORK_ADDRESS));
                }
                if ((WORK_POST == null)) {
                    this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[4].Value = ((string)(WORK_POST));
                }
                if ((WORK_TOWN == null)) {
                    this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[5].Value = ((string)(WORK_TOWN));
                }
                if ((WORK_PHONE1 == null)) {
                    this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[6].Value = ((string)(WORK_PHONE1));
                }
                if ((WORK_GSM == null)) {
                    this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[7].Value = ((string)(WORK_GSM));
                }
                if ((WORK_EMAIL == null)) {
                    this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[8].Value = ((string)(WORK_EMAIL));
                }
                if ((WORK_BIRTH_DATE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[9].Value = ((System.DateTime)(WORK_BIRTH_DATE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
                }
                if ((WORK_FIRST_DATE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[10].Value = ((System.DateTime)(WORK_FIRST_DATE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_DATE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[11].Value = ((System.DateTime)(WORK_LAST_DATE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
                }
                if ((WORK_MEMO == null)) {
                    this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[12].Value = ((byte[])(WORK_MEMO));
                }
                if ((WORK_ID_VAT == null)) {
                    this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[13].Value = ((string)(WORK_ID_VAT));
                }
                if ((WORK_PIC == null)) {
                    this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[14].Value = ((byte[])(WORK_PIC));
                }
                if ((WORK_GROUP == null)) {
                    this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[15].Value = ((string)(WORK_GROUP));
                }
                if ((WORK_SUM_H.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[16].Value = ((decimal)(WORK_SUM_H.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_LEAVE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[17].Value = ((decimal)(WORK_LAST_LEAVE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
                }
                if ((WORK_YEAR_LEAVE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(WORK_YEAR_LEAVE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_START.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[19].Value = ((System.DateTime)(WORK_LAST_START.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_OPER.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[20].Value = ((System.DateTime)(WORK_LAST_OPER.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
                }
                if ((WORK_SCH == null)) {
                    this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[21].Value = ((string)(WORK_SCH));
                }
                if ((WORK_TRR1 == null)) {
                    this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[22].Value = ((string)(WORK_TRR1));
                }
                if ((WORK_DISTANCE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[23].Value = ((int)(WORK_DISTANCE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
                }
                if ((WORK_DATE_MEDEX.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[24].Value = ((System.DateTime)(WORK_DATE_MEDEX.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
                }
                if ((WORK_DATE_WG.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[25].Value = ((System.DateTime)(WORK_DATE_WG.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
                }
                if ((WORK_DATE_GENLIM.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[26].Value = ((System.DateTime)(WORK_DATE_GENLIM.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
                }
                if ((WORK_DESC_GENLIM == null)) {
                    this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(WORK_DESC_GENLIM));
                }
                if ((WORK_DATE_CONTR.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[28].Value = ((System.DateTime)(WORK_DATE_CONTR.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
                }
                if ((WORK_MEMO_LOAN == null)) {
                    this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[29].Value = ((byte[])(WORK_MEMO_LOAN));
                }
                if ((WORK_LEVEL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[30].Value = ((int)(WORK_LEVEL.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
                }
                if ((WORK_NR == null)) {
                    this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(WORK_NR));
                }
                if ((WORK_OCCUP_NR1.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[32].Value = ((int)(WORK_OCCUP_NR1.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
                }
                if ((WORK_OCCUP_NR2.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[33].Value = ((int)(WORK_OCCUP_NR2.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
                }
                if ((WORK_CAR_NR == null)) {
                    this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[34].Value = ((string)(WORK_CAR_NR));
                }
                if ((WORK_ACTIVE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[35].Value = ((int)(WORK_ACTIVE.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
                }
                if ((WORK_FINGER1 == null)) {
                    this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[36].Value = ((byte[])(WORK_FINGER1));
                }
                if ((WORK_FINGER2 == null)) {
                    this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[37].Value = ((byte[])(WORK_FINGER2));
                }
                if ((WORK_WG_RIGHTS == null)) {
                    this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(WORK_WG_RIGHTS));
                }
                if ((WORK_START_ORIG.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[39].Value = ((System.DateTime)(WORK_START_ORIG.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
                }
                if ((WORK_LAST_BREAK.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[40].Value = ((System.DateTime)(WORK_LAST_BREAK.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
                }
                if ((WORK_DUR_BREAK.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[41].Value = ((int)(WORK_DUR_BREAK.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
                }
                if ((Original_WORK_KEY == null)) {
                    throw new global::System.ArgumentNullException("Original_WORK_KEY");
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[42].Value = ((string)(Original_WORK_KEY));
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
            public virtual int Update(string WORK_NAME1, string WORK_NAME2, string WORK_ADDRESS, string WORK_POST, string WORK_TOWN, string WORK_PHONE1, string WORK_GSM, string WORK_EMAIL, System.Nullable<System.DateTime> WORK_BIRTH_DATE, System.Nullable<System.DateTime> WORK_FIRST_DATE, System.Nullable<System.DateTime> WORK_LAST_DATE, byte[] WORK_MEMO, string WORK_ID_VAT, byte[] WORK_PIC, string WORK_GROUP, System.Nullable<decimal> WORK_SUM_H, System.Nullable<decimal> WORK_LAST_LEAVE, System.Nullable<decimal> WORK_YEAR_LEAVE, System.Nullable<System.DateTime> WORK_LAST_START, System.Nullable<System.DateTime> WORK_LAST_OPER, string WORK_SCH, string WORK_TRR1, System.Nullable<int> WORK_DISTANCE, System.Nullable<System.DateTime> WORK_DATE_MEDEX, System.Nullable<System.DateTime> WORK_DATE_WG, System.Nullable<System.DateTime> WORK_DATE_GENLIM, string WORK_DESC_GENLIM, System.Nullable<System.DateTime> WORK_DATE_CONTR, byte[] WORK_MEMO_LOAN, System.Nullable<int> WORK_LEVEL, string WORK_NR, System.Nullable<int> WORK_OCCUP_NR1, System.Nullable<int> WORK_OCCUP_NR2, string WORK_CAR_NR, System.Nullable<int> WORK_ACTIVE, byte[] WORK_FINGER1, byte[] WORK_FINGER2, string WORK_WG_RIGHTS, System.Nullable<System.DateTime> WORK_START_ORIG, System.Nullable<System.DateTime> WORK_LAST_BREAK, System.Nullable<int> WORK_DUR_BREAK, string Original_WORK_KEY) {
                return this.Update(Original_WORK_KEY, WORK_NAME1, WORK_NAME2, WORK_ADDRESS, WORK_POST, WORK_TOWN, WORK_PHONE1, WORK_GSM, WORK_EMAIL, WORK_BIRTH_DATE, WORK_FIRST_DATE, WORK_LAST_DATE, WORK_MEMO, WORK_ID_VAT, WORK_PIC, WORK_GROUP, WORK_SUM_H, WORK_LAST_LEAVE, WORK_YEAR_LEAVE, WORK_LAST_START, WORK_LAST_OPER, WORK_SCH, WORK_TRR1, WORK_DISTANCE, WORK_DATE_MEDEX, WORK_DATE_WG, WORK_DATE_GENLIM, WORK_DESC_GENLIM, WORK_DATE_CONTR, WORK_MEMO_LOAN, WORK_LEVEL, WORK_NR, WORK_OCCUP_NR1, WORK_OCCUP_NR2, WORK_CAR_NR, WORK_ACTIVE, WORK_FINGER1, WORK_FINGER2, WORK_WG_RIGHTS, WORK_START_ORIG, WORK_LAST_BREAK, WORK_DUR_BREAK, Original_WORK_KEY);
            }
        }
}

#pragma warning restore 1591
