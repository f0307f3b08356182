/*
 * Reads, inserts, updates and deletes rows of the Firebird ACTIVITIES table through one
 * FbDataAdapter, and loads them into a typed ACTIVITIESDataTable. The connection, the adapter and
 * the array of SELECT commands are each created on first access. Building the adapter's insert,
 * update and delete commands pulls in the shared connection. Fill, GetData and their ByActType
 * forms pick one of two SELECT statements by assigning it as the adapter's SelectCommand before
 * filling, so the adapter keeps whichever query the last such call chose. The parameterised
 * Insert, Update and Delete methods write values into the shared commands' parameters by position,
 * and open the connection for the call only if it was closed.
 */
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
    public class ACTIVITIESTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Created by InitAdapter on the first read of Adapter. It holds the table mapping and the
        /// INSERT, UPDATE and DELETE commands, and also keeps whichever SELECT command the most
        /// recent Fill or GetData call assigned.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        /// <summary>
        /// Null until Connection is first read or set. Every command built in this class is bound
        /// to this object, so replacing it has to go through the Connection setter, which rebinds
        /// the commands.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        /// <summary>
        /// Not created lazily: it stays null until a caller assigns Transaction. Until then, every
        /// command runs without an explicit transaction.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        /// <summary>
        /// Holds two SELECT commands built by InitCommandCollection. Index 0 reads ACTIVITIES alone
        /// and index 1 joins ACTTYPE to add AT_DESC. The Fill and GetData methods choose a query by
        /// its index.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        /// <summary>
        /// Read by Fill and FillByActType. When true, the target table is emptied before rows are
        /// loaded; the GetData methods ignore it because they always fill a new table.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ACTIVITIESTableAdapter() {
            // With this default of true, a repeated Fill starts from an empty table instead of
            // adding to the rows already loaded.
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Visible to subclasses and to code in the same assembly, so they can reach the raw
        /// adapter and its commands. Every typed method below goes through this property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                // The first read builds the adapter together with its mapping and modifying
                // commands. Later reads return the same instance, so parameter values written by
                // an earlier Insert, Update or Delete call stay on its commands.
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
                // On first use a connection is created from the application settings. It is not
                // opened here, because the methods below open it only when they need it.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before any command is touched. Reading Adapter or
                // CommandCollection can trigger their lazy creation, and those builders read
                // Connection, so they pick up the new value instead of creating a default
                // connection.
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
                // InitCommandCollection fills both slots, so both SELECT commands are moved to the
                // new connection along with the modifying commands above.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Assigning this property spreads one FbTransaction over every command this adapter uses.
        /// The getter only returns what was last assigned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                // No object is created for a null value. Assigning null therefore detaches every
                // command from any earlier transaction.
                this._transaction = value;
                // The SELECT commands live in CommandCollection, and the adapter's SelectCommand
                // is always one of these same objects. This loop is therefore what puts Fill and
                // GetData inside the transaction.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Reading Adapter here builds it if needed, so the DELETE, INSERT and UPDATE
                // commands exist by this point and receive the transaction as well.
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
                // Built once, on first access. Later changes made through Connection and
                // Transaction are applied to these same command objects by the setters above.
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
            // Maps the provider's default result name "Table" onto the typed ACTIVITIES table.
            // Because of this, both Fill(dataTable) and Update(dataSet, "ACTIVITIES") resolve to
            // the same columns.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ACTIVITIES";
            // Each column maps to the same name. AT_DESC is listed even though only the ByActType
            // query returns it and no modifying command writes it.
            tableMapping.ColumnMappings.Add("ACT_KEY", "ACT_KEY");
            tableMapping.ColumnMappings.Add("ACT_DESC", "ACT_DESC");
            tableMapping.ColumnMappings.Add("ACT_OPERAT", "ACT_OPERAT");
            tableMapping.ColumnMappings.Add("ACT_TYPE", "ACT_TYPE");
            tableMapping.ColumnMappings.Add("ACT_COSTS", "ACT_COSTS");
            tableMapping.ColumnMappings.Add("ACT_UNIT", "ACT_UNIT");
            tableMapping.ColumnMappings.Add("ACT_PREP_TIME", "ACT_PREP_TIME");
            tableMapping.ColumnMappings.Add("ACT_OP_T_UN", "ACT_OP_T_UN");
            tableMapping.ColumnMappings.Add("ACT_OP_T_PCS", "ACT_OP_T_PCS");
            tableMapping.ColumnMappings.Add("ACT_MEMO", "ACT_MEMO");
            tableMapping.ColumnMappings.Add("ACT_INS_EL", "ACT_INS_EL");
            tableMapping.ColumnMappings.Add("AT_DESC", "AT_DESC");
            tableMapping.ColumnMappings.Add("ACT_ART1", "ACT_ART1");
            tableMapping.ColumnMappings.Add("ACT_ART2", "ACT_ART2");
            tableMapping.ColumnMappings.Add("ACT_ART3", "ACT_ART3");
            this._adapter.TableMappings.Add(tableMapping);
            // The DELETE matches on the row's Original key version. A row whose ACT_KEY was edited
            // in memory is therefore still found by the key it had when it was read from the
            // database.
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"ACTIVITIES\" WHERE ((\"ACT_KEY\" = @Original_ACT_KEY))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_ACT_KEY";
            // Size 15 is used for ACT_KEY in every command of this class, both for the original
            // and the current value.
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "ACT_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // The order of the parameters added below must stay in step with Insert, which assigns
            // values by position 0 to 13 rather than by name. AT_DESC is not part of the INSERT.
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO \"ACTIVITIES\" (\"ACT_KEY\", \"ACT_DESC\", \"ACT_OPERAT\", \"ACT_TYPE\", \"ACT_COST" +
                "S\", \"ACT_UNIT\", \"ACT_PREP_TIME\", \"ACT_OP_T_UN\", \"ACT_OP_T_PCS\", \"ACT_MEMO\", \"ACT_I" +
                "NS_EL\", \"ACT_ART1\", \"ACT_ART2\", \"ACT_ART3\") VALUES (@ACT_KEY, @ACT_DESC, @ACT_OPERAT" +
                ", @ACT_TYPE, @ACT_COSTS, @ACT_UNIT, @ACT_PREP_TIME, @ACT_OP_T_UN, @ACT_OP_T_PCS, @AC" +
                "T_MEMO, @ACT_INS_EL, @ACT_ART1, @ACT_ART2, @ACT_ART3)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // SourceColumn ties this parameter to a DataRow column, and no SourceVersion is set.
            // When the adapter inserts a row, it therefore sends the row's current values.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_KEY";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "ACT_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_DESC";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "ACT_DESC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_OPERAT";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "ACT_OPERAT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_TYPE";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "ACT_TYPE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_COSTS";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "ACT_COSTS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_UNIT";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "ACT_UNIT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_PREP_TIME";
            // ACT_PREP_TIME, ACT_OP_T_UN and ACT_OP_T_PCS are sent as Decimal. This matches the
            // decimal? arguments of Insert and Update.
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_PREP_TIME";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_OP_T_UN";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_OP_T_UN";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_OP_T_PCS";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_OP_T_PCS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_MEMO";
            param.DbType = global::System.Data.DbType.Binary;
            // The size is int.MaxValue (2147483647), so no practical length limit applies to the
            // ACT_MEMO bytes.
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "ACT_MEMO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_INS_EL";
            // Int16 matches the short? argument for ACT_INS_EL. The three ACT_ART parameters below
            // are Int32, matching the int? arguments.
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "ACT_INS_EL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_ART1";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_ART1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_ART2";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_ART2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_ART3";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_ART3";
            this._adapter.InsertCommand.Parameters.Add(param);
            // The UPDATE sets every stored column, including the key, and finds the row by its
            // original key. If a row's key was changed in memory from A to B, it sends ACT_KEY =
            // 'B' WHERE ACT_KEY = 'A'.
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""ACTIVITIES"" SET ""ACT_KEY"" = @ACT_KEY, ""ACT_DESC"" = @ACT_DESC, ""ACT_OPERAT"" = @ACT_OPERAT, ""ACT_TYPE"" = @ACT_TYPE, ""ACT_COSTS"" = @ACT_COSTS, ""ACT_UNIT"" = @ACT_UNIT, ""ACT_PREP_TIME"" = @ACT_PREP_TIME, ""ACT_OP_T_UN"" = @ACT_OP_T_UN, ""ACT_OP_T_PCS"" = @ACT_OP_T_PCS, ""ACT_MEMO"" = @ACT_MEMO, ""ACT_INS_EL"" = @ACT_INS_EL, ""ACT_ART1"" = @ACT_ART1, ""ACT_ART2"" = @ACT_ART2, ""ACT_ART3"" = @ACT_ART3 WHERE ((""ACT_KEY"" = @Original_ACT_KEY))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_KEY";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "ACT_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_DESC";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "ACT_DESC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_OPERAT";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "ACT_OPERAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_TYPE";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "ACT_TYPE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_COSTS";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "ACT_COSTS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_UNIT";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "ACT_UNIT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_PREP_TIME";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_PREP_TIME";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_OP_T_UN";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_OP_T_UN";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_OP_T_PCS";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_OP_T_PCS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_MEMO";
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "ACT_MEMO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_INS_EL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "ACT_INS_EL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_ART1";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_ART1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_ART2";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_ART2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ACT_ART3";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ACT_ART3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // Kept last, at position 14, so that positions 0 to 13 line up with the INSERT
            // parameters. It reads the Original row version, while @ACT_KEY at position 0 reads
            // the Current version; the two differ only when the key was edited.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_ACT_KEY";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "ACT_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            // The connection string is read from the application settings when the connection is
            // first needed. Changing that setting later does not affect a connection already
            // created here.
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // Exactly two slots. The plain methods read index 0 and the ByActType methods read
            // index 1, so reordering this array changes which query each method runs.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[2];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Plain select of the 14 stored columns. AT_DESC is absent, so after a Fill with this
            // query that column carries no value from the database.
            this._commandCollection[0].CommandText = "SELECT        ACT_KEY, ACT_DESC, ACT_OPERAT, ACT_TYPE, ACT_COSTS, ACT_UNIT, ACT_PREP_TIME" +
                ", ACT_OP_T_UN, ACT_OP_T_PCS, ACT_MEMO, ACT_INS_EL, ACT_ART1, ACT_ART2, ACT_ART3\r\nFR" +
                "OM            ACTIVITIES";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            // The LEFT OUTER JOIN keeps every activity, even when ACT_TYPE is null or matches no
            // ACTTYPE.AT_KEY; AT_DESC then comes back null. An activity whose type has no ACTTYPE
            // row still appears, with an empty AT_DESC.
            this._commandCollection[1].CommandText = "SELECT        ACTIVITIES.ACT_KEY, ACTIVITIES.ACT_DESC, ACTIVITIES.ACT_OPERAT, ACTIVITIES.ACT_TYPE, ACTIVITIES.ACT_COSTS, ACTIVITIES.ACT_UNIT, ACTIVITIES.ACT_PREP_TIME, ACTIVITIES.ACT_OP_T_UN, \r\n" +
                "                         ACTIVITIES.ACT_OP_T_PCS, ACTIVITIES.ACT_MEMO, ACTIVITIES.ACT_INS_EL, ACTTYPE.AT_DESC, ACTIVITIES.ACT_ART1, ACTIVITIES.ACT_ART2, ACTIVITIES.ACT_ART3\r\n" +
                "FROM            ACTIVITIES LEFT OUTER JOIN\r\n" +
                "                         ACTTYPE ON ACTIVITIES.ACT_TYPE = ACTTYPE.AT_KEY";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.ACTIVITIESDataTable dataTable) {
            // Assigning SelectCommand first matters: the adapter runs whichever query was set
            // last, and the GetDataByActType method may have left the joined one in place.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill false, loaded rows join the existing ones. Where the table has
            // a primary key, DbDataAdapter.Fill refreshes matching rows instead of adding
            // duplicates.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // DbDataAdapter.Fill opens the connection if it is closed and closes it again
            // afterwards. It returns the number of rows added or refreshed, which is 0 for an
            // empty ACTIVITIES table.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSet1.ACTIVITIESDataTable GetData() {
            // ClearBeforeFill is not consulted, because the table is new. The row count returned
            // by Fill is discarded, and the filled table is returned instead.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.ACTIVITIESDataTable dataTable = new DataSet1.ACTIVITIESDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByActType(DataSet1.ACTIVITIESDataTable dataTable) {
            // Selects the joined query at index 1 so that AT_DESC is filled. Apart from that, this
            // works like Fill.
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
        public virtual DataSet1.ACTIVITIESDataTable GetDataByActType() {
            // Same as GetData but with the joined query. The returned table carries AT_DESC
            // values, which no modifying command writes back.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            DataSet1.ACTIVITIESDataTable dataTable = new DataSet1.ACTIVITIESDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.ACTIVITIESDataTable dataTable) {
            // DbDataAdapter.Update runs DeleteCommand, InsertCommand or UpdateCommand for each
            // changed row according to its RowState, and returns the number of rows written. If an
            // UPDATE or DELETE affects no row, for example because the original key no longer
            // exists, DBConcurrencyException is raised.
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            // The name "ACTIVITIES" matches the DataSetTable of the mapping built in InitAdapter.
            // Other tables in the DataSet are not written.
            return this.Adapter.Update(dataSet, "ACTIVITIES");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // Wraps the single row in a one-element array for DbDataAdapter.Update. The result is
            // 1 when a change was written and 0 when the row was unchanged.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Only the given rows are written. Unchanged rows are skipped and do not count toward
            // the returned total.
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_ACT_KEY) {
            // A null key is rejected before the parameter is touched. A rejected call therefore
            // leaves the DeleteCommand's previous value in place.
            if ((Original_ACT_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_ACT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((string)(Original_ACT_KEY));
            }
            // The state is saved so that the finally block can restore it. A connection the caller
            // had already opened, for example around a transaction, stays open, while one opened
            // here is closed again.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags value, so this test masks out the Open bit instead of
            // comparing for equality.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // Returns the number of rows whose ACT_KEY equals the argument, so 0 when none
                // does. A missing key raises no exception here.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Runs whether ExecuteNonQuery succeeds or throws, so a failed statement does not
                // leave open a connection that this call opened.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string ACT_KEY, string ACT_DESC, string ACT_OPERAT, string ACT_TYPE, string ACT_COSTS, string ACT_UNIT, global::System.Nullable<decimal> ACT_PREP_TIME, global::System.Nullable<decimal> ACT_OP_T_UN, global::System.Nullable<decimal> ACT_OP_T_PCS, byte[] ACT_MEMO, global::System.Nullable<short> ACT_INS_EL, global::System.Nullable<int> ACT_ART1, global::System.Nullable<int> ACT_ART2, global::System.Nullable<int> ACT_ART3) {
            // ACT_KEY is the only insert argument that may not be null. The check runs first, so a
            // rejected call changes no parameter values.
            if ((ACT_KEY == null)) {
                throw new global::System.ArgumentNullException("ACT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(ACT_KEY));
            }
            // Each remaining argument maps null to DBNull.Value, so that column is stored as SQL
            // NULL. Because parameters keep their values between calls, every position is assigned
            // on every call, not only when the argument is non-null.
            if ((ACT_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(ACT_DESC));
            }
            if ((ACT_OPERAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(ACT_OPERAT));
            }
            if ((ACT_TYPE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(ACT_TYPE));
            }
            if ((ACT_COSTS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(ACT_COSTS));
            }
            if ((ACT_UNIT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(ACT_UNIT));
            }
            // For a Nullable argument, == null tests HasValue, and the cast unwraps the value.
            // ACT_PREP_TIME = 1.5m sends 1.5, while ACT_PREP_TIME = null sends NULL.
            if ((ACT_PREP_TIME == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((decimal)(ACT_PREP_TIME));
            }
            if ((ACT_OP_T_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((decimal)(ACT_OP_T_UN));
            }
            if ((ACT_OP_T_PCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((decimal)(ACT_OP_T_PCS));
            }
            // An empty byte array is not null, so it is sent as a zero-length value rather than as
            // NULL.
            if ((ACT_MEMO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((byte[])(ACT_MEMO));
            }
            if ((ACT_INS_EL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((short)(ACT_INS_EL));
            }
            if ((ACT_ART1 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((int)(ACT_ART1));
            }
            if ((ACT_ART2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((int)(ACT_ART2));
            }
            if ((ACT_ART3 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((int)(ACT_ART3));
            }
            // The connection is read from InsertCommand rather than from the field. The Connection
            // setter keeps the two the same.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Returns the number of rows inserted, 1 for a successful INSERT. A database
                // error, such as a violated constraint, surfaces as an exception from the
                // provider, and the finally block still closes a connection opened here.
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
        public virtual int Update(string ACT_KEY, string ACT_DESC, string ACT_OPERAT, string ACT_TYPE, string ACT_COSTS, string ACT_UNIT, global::System.Nullable<decimal> ACT_PREP_TIME, global::System.Nullable<decimal> ACT_OP_T_UN, global::System.Nullable<decimal> ACT_OP_T_PCS, byte[] ACT_MEMO, global::System.Nullable<short> ACT_INS_EL, global::System.Nullable<int> ACT_ART1, global::System.Nullable<int> ACT_ART2, global::System.Nullable<int> ACT_ART3, string Original_ACT_KEY) {
            // Positions 0 to 13 hold the same values as in Insert, and position 14 carries the key
            // used in the WHERE clause. Passing ACT_KEY "B" with Original_ACT_KEY "A" moves row A
            // to key B.
            if ((ACT_KEY == null)) {
                throw new global::System.ArgumentNullException("ACT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((string)(ACT_KEY));
            }
            if ((ACT_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(ACT_DESC));
            }
            if ((ACT_OPERAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(ACT_OPERAT));
            }
            if ((ACT_TYPE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(ACT_TYPE));
            }
            if ((ACT_COSTS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(ACT_COSTS));
            }
            if ((ACT_UNIT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((string)(ACT_UNIT));
            }
            if ((ACT_PREP_TIME == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((decimal)(ACT_PREP_TIME));
            }
            if ((ACT_OP_T_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((decimal)(ACT_OP_T_UN));
            }
            if ((ACT_OP_T_PCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((decimal)(ACT_OP_T_PCS));
            }
            if ((ACT_MEMO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((byte[])(ACT_MEMO));
            }
            if ((ACT_INS_EL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((short)(ACT_INS_EL));
            }
            if ((ACT_ART1 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((int)(ACT_ART1));
            }
            if ((ACT_ART2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((int)(ACT_ART2));
            }
            if ((ACT_ART3 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((int)(ACT_ART3));
            }
            // Checked only after positions 0 to 13 are written. A null here throws with those new
            // values already on the UpdateCommand's parameters, but without running the statement.
            if ((Original_ACT_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_ACT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((string)(Original_ACT_KEY));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // Returns the number of rows whose ACT_KEY equalled Original_ACT_KEY. Unlike the
                // adapter-driven Update, a result of 0 raises no exception here.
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
        public virtual int Update(string ACT_DESC, string ACT_OPERAT, string ACT_TYPE, string ACT_COSTS, string ACT_UNIT, global::System.Nullable<decimal> ACT_PREP_TIME, global::System.Nullable<decimal> ACT_OP_T_UN, global::System.Nullable<decimal> ACT_OP_T_PCS, byte[] ACT_MEMO, global::System.Nullable<short> ACT_INS_EL, global::System.Nullable<int> ACT_ART1, global::System.Nullable<int> ACT_ART2, global::System.Nullable<int> ACT_ART3, string Original_ACT_KEY) {
            // Passes Original_ACT_KEY as both the new and the original key, so the key stays the
            // same while the other 13 columns are overwritten. With Original_ACT_KEY "A7", it
            // sends SET ACT_KEY = 'A7' ... WHERE ACT_KEY = 'A7'. A null Original_ACT_KEY fails the
            // first check of the full overload and is reported under the name ACT_KEY.
            return this.Update(Original_ACT_KEY, ACT_DESC, ACT_OPERAT, ACT_TYPE, ACT_COSTS, ACT_UNIT, ACT_PREP_TIME, ACT_OP_T_UN, ACT_OP_T_PCS, ACT_MEMO, ACT_INS_EL, ACT_ART1, ACT_ART2, ACT_ART3, Original_ACT_KEY);
        }
    }
}
