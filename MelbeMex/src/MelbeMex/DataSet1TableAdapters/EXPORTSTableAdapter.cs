/*
 * Moves rows of the Firebird table EXPORTS between the database and the typed EXPORTS table of
 * DataSet1, identifying each row by its EXP_NAME value. A connection, a data adapter with INSERT,
 * UPDATE and DELETE commands, and a one-entry array holding a full-table SELECT are each created
 * on the first read of their property, then shared by every method. Fill and GetData attach that
 * SELECT to the adapter and load all rows ordered by EXP_ID. The Update overloads for tables, data
 * sets and rows let the adapter pick INSERT, UPDATE or DELETE from each row's state. The typed
 * Insert, Update and Delete methods instead write their arguments into the shared command
 * parameters by position and run one command directly, opening the connection only when it was
 * closed and closing it again afterwards. Setting Connection or Transaction creates any missing
 * commands and rebinds all of them, so assign both before starting work that must share them.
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
    public class EXPORTSTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Holds the adapter built by InitAdapter. Outside that method and the Adapter getter,
        /// every member reaches it through Adapter, so it is created before first use whichever
        /// method runs first. Its InsertCommand, UpdateCommand and DeleteCommand are fixed when it
        /// is created. Its SelectCommand stays unset until Fill or GetData assigns
        /// CommandCollection[0].
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        /// <summary>
        /// The single connection object shared by the SELECT and all three adapter commands,
        /// because each command is bound to whatever Connection returns when that command is
        /// created. It stays null until the Connection getter builds one from settings or the
        /// setter stores one supplied by the caller.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        /// <summary>
        /// Null until the Transaction setter runs. Until then the commands run without an explicit
        /// transaction.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        /// <summary>
        /// Holds the query commands. InitCommandCollection creates it with exactly one slot, and
        /// index 0 is the full-table SELECT used by Fill and GetData. The Connection and
        /// Transaction setters loop over the whole array, so a command placed in another slot would
        /// be rebound together with that one.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;

        /// <summary>
        /// Read by Fill only. GetData always starts from an empty table.
        /// </summary>
        private bool _clearBeforeFill;
        
        /// <summary>
        /// Creating an instance reads no settings and touches no database. The connection, adapter
        /// and commands are built later, on the first call that needs one of them. Only the fill
        /// behaviour is set here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public EXPORTSTableAdapter() {
            // With ClearBeforeFill on, Fill empties the table first, so calling it again replaces
            // the loaded profiles instead of appending to them. Set it to false only when rows
            // should be merged into ones already loaded.
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Protected internal, so derived adapters and code in the same assembly can reach the
        /// commands and their parameters directly. Every Fill, GetData, Update, Insert and Delete
        /// method reads this property. The first call of any of them therefore builds the adapter
        /// and its three write commands, and through them the connection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                // The adapter and its commands are built on first use. That first use also creates
                // a connection from settings if none was assigned.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                // The same instance is returned on every later call. Nothing in this class
                // replaces or resets it, so the commands and their parameter objects live as long
                // as this adapter object does.
                return this._adapter;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can read or replace it. Reading and writing have
        /// different side effects. A read may create a connection from the application settings. A
        /// write forces the adapter and the SELECT to exist so that they can be rebound.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            get {
                // A connection assigned through the setter is kept as it is. One is created from
                // settings only when nothing was assigned before the first read.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // The field is set before Adapter is touched. If the adapter is created here for the
            // first time, InitAdapter reads Connection and so already gets the new value. Swapping
            // these two steps would bind the new commands to a connection built from settings.
            set {
                // The previous connection is neither closed nor disposed here. A caller that
                // replaces a connection it had opened still has to close the old one.
                this._connection = value;
                // Reading Adapter here builds it on first use, so once this setter returns all
                // three write commands exist and point at the new value. The null checks matter
                // only if a command was removed from the adapter through the Adapter property.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // The select command lives only in CommandCollection, so it has to be rebound here
                // as well. Otherwise Fill and GetData would keep using the old connection.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    // InitCommandCollection fills every slot, so this check is only a guard. With
                    // the single-entry array the loop runs once, for the SELECT at index 0.
                    if ((this.CommandCollection[i] != null)) {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Holds the transaction last assigned. Neither the getter nor the setter begins, commits
        /// or rolls back anything, so the caller owns the transaction's lifetime. The caller opens
        /// the connection, begins the transaction on it, assigns it here, and commits or rolls back
        /// when done. The typed Insert, Update and Delete then run inside it as well. They leave
        /// the caller's open connection open, because they close only connections they opened
        /// themselves.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                // Returns the stored field only. If a command's Transaction is later changed
                // directly through Adapter, this value no longer matches that command.
                return this._transaction;
            }
            // Setting a transaction binds every command, including the select in
            // CommandCollection[0], so Fill and GetData also run inside it. The transaction has to
            // belong to the connection these commands use. Setting null detaches them again.
            // Reading Adapter and CommandCollection here creates them, together with a connection
            // from settings if none was assigned yet.
            set {
                // The field is stored first so that every command receives the same object the
                // getter reports.
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    // No null check is needed because InitCommandCollection fills every slot of
                    // the array it creates.
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // The Adapter getter never returns null, so these checks only guard the individual
                // commands.
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    // After these three blocks every write command holds the same transaction as
                    // the SELECT. Fill, Adapter.Update and the typed methods all run in it until
                    // another value, or null, is assigned.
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
        
        /// <summary>
        /// Protected, so derived adapters can add or change queries. The getter returns the array
        /// itself rather than a copy, so changes made through it reach the commands that Fill and
        /// GetData use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                // The command array is created lazily, like the adapter. Its only entry is bound
                // to whatever Connection returns at that moment.
                if ((this._commandCollection == null)) {
                    // InitCommandCollection reads Connection, so the first call here may also
                    // create the connection from settings.
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        /// <summary>
        /// Public switch read once at the start of each Fill call, so changing it affects only
        /// later fills. The constructor sets it to true.
        /// </summary>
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
        
        /// <summary>
        /// Runs once, from the Adapter getter. It adds the table mapping and then builds the
        /// DELETE, INSERT and UPDATE commands. The position of each parameter comes only from the
        /// order of the Add calls below. All three commands get the same Connection. No transaction
        /// is set here. The Transaction setter reads Adapter before assigning, so this method has
        /// already run by then, and the setter binds the transaction afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            // The mapping lets the adapter match result columns to the typed table's columns by
            // name when filling. When saving, it lets the adapter match table columns back to each
            // parameter's source column.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name DbDataAdapter gives the first result set it reads. So this
            // mapping is the one Fill applies to the SELECT below.
            tableMapping.SourceTable = "Table";
            // Naming the typed table here ties the mapping to EXPORTS. Fill with an
            // EXPORTSDataTable loads into that table directly, and the column mappings below
            // decide which column receives each result value.
            tableMapping.DataSetTable = "EXPORTS";
            // Each source column maps to a data set column of the same name. Renaming a column
            // means changing it here, in the SELECT, INSERT and UPDATE texts, and in the parameter
            // SourceColumn values.
            tableMapping.ColumnMappings.Add("EXP_NAME", "EXP_NAME");
            tableMapping.ColumnMappings.Add("EXP_PATH", "EXP_PATH");
            tableMapping.ColumnMappings.Add("EXP_EXTENSION", "EXP_EXTENSION");
            tableMapping.ColumnMappings.Add("EXP_DATASEPARATOR", "EXP_DATASEPARATOR");
            tableMapping.ColumnMappings.Add("EXP_CULTUREINFO", "EXP_CULTUREINFO");
            tableMapping.ColumnMappings.Add("EXP_SPLITFILEONMATERIALS", "EXP_SPLITFILEONMATERIALS");
            tableMapping.ColumnMappings.Add("EXP_SQL", "EXP_SQL");
            tableMapping.ColumnMappings.Add("EXP_CHK_DIM", "EXP_CHK_DIM");
            tableMapping.ColumnMappings.Add("EXP_MIN_DIM", "EXP_MIN_DIM");
            tableMapping.ColumnMappings.Add("EXP_SPECIAL_CHARS", "EXP_SPECIAL_CHARS");
            tableMapping.ColumnMappings.Add("EXP_SUB_FOLDER", "EXP_SUB_FOLDER");
            tableMapping.ColumnMappings.Add("EXP_NOT_EXPORT_NOT_CUT", "EXP_NOT_EXPORT_NOT_CUT");
            tableMapping.ColumnMappings.Add("EXP_FNAME_MAT_KEY2", "EXP_FNAME_MAT_KEY2");
            tableMapping.ColumnMappings.Add("EXP_FNAME_OR_KEY", "EXP_FNAME_OR_KEY");
            tableMapping.ColumnMappings.Add("EXP_FNAME_OR_ORDER_NR", "EXP_FNAME_OR_ORDER_NR");
            tableMapping.ColumnMappings.Add("EXP_FNAME_OR_CUST", "EXP_FNAME_OR_CUST");
            tableMapping.ColumnMappings.Add("EXP_FNAME_OR_SUBJ", "EXP_FNAME_OR_SUBJ");
            tableMapping.ColumnMappings.Add("EXP_FNAME_HYPHEN", "EXP_FNAME_HYPHEN");
            tableMapping.ColumnMappings.Add("EXP_HEADER", "EXP_HEADER");
            tableMapping.ColumnMappings.Add("EXP_BSEL_BASE", "EXP_BSEL_BASE");
            tableMapping.ColumnMappings.Add("EXP_BSEL_EDGE", "EXP_BSEL_EDGE");
            tableMapping.ColumnMappings.Add("EXP_BSEL_SUR", "EXP_BSEL_SUR");
            tableMapping.ColumnMappings.Add("EXP_BSEL_SO", "EXP_BSEL_SO");
            tableMapping.ColumnMappings.Add("EXP_BSEL_BLOK_EL", "EXP_BSEL_BLOK_EL");
            tableMapping.ColumnMappings.Add("EXP_BSEL_BLOK", "EXP_BSEL_BLOK");
            tableMapping.ColumnMappings.Add("EXP_BSEL_SOH", "EXP_BSEL_SOH");
            tableMapping.ColumnMappings.Add("EXP_SUBFOLDER_TYPE", "EXP_SUBFOLDER_TYPE");
            tableMapping.ColumnMappings.Add("EXP_USE_MAT_KEY2", "EXP_USE_MAT_KEY2");
            tableMapping.ColumnMappings.Add("EXP_USE_ELEM_NR", "EXP_USE_ELEM_NR");
            tableMapping.ColumnMappings.Add("EXP_USE_MAT_DESC", "EXP_USE_MAT_DESC");
            tableMapping.ColumnMappings.Add("EXP_CMD_LINE", "EXP_CMD_LINE");
            tableMapping.ColumnMappings.Add("EXP_MATART", "EXP_MATART");
            tableMapping.ColumnMappings.Add("EXP_EXCHANGE_EDGES", "EXP_EXCHANGE_EDGES");
            tableMapping.ColumnMappings.Add("EXP_BSEL_CONTI", "EXP_BSEL_CONTI");
            tableMapping.ColumnMappings.Add("EXP_DOUBLE_QUOTE", "EXP_DOUBLE_QUOTE");
            tableMapping.ColumnMappings.Add("EXP_SAVE_UTF", "EXP_SAVE_UTF");
            tableMapping.ColumnMappings.Add("EXP_SPLIT_FILE_LIMIT", "EXP_SPLIT_FILE_LIMIT");
            tableMapping.ColumnMappings.Add("EXP_REMOVE_SPACES", "EXP_REMOVE_SPACES");
            // The mapping lists 38 columns, one for each column written by the INSERT and the
            // UPDATE. EXP_ID, the 39th column of the SELECT, is not among them.
            this._adapter.TableMappings.Add(tableMapping);
            // The delete, insert and update commands are built once, on first access to Adapter,
            // and reused for every call. Each typed method overwrites the parameter values it
            // needs before it runs.
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reading Connection here creates the connection from settings if none was assigned.
            // This is why the Connection setter assigns the field before touching Adapter.
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Rows are found only by the name they had when loaded. No other column is compared,
            // so a row changed in the database since it was read is overwritten without notice. If
            // the name is no longer present, no row is affected.
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"EXPORTS\" WHERE ((\"EXP_NAME\" = @Original_EXP_NAME))";
            // With CommandType.Text the string above is sent as SQL. Each @ name in it has to
            // match a ParameterName added below, or its value never reaches the statement.
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // IsNullable is true even for the key, so rows saved through Adapter.Update pass
            // whatever the row holds. Only the typed Insert, Update and Delete methods reject a
            // null name.
            global::FirebirdSql.Data.FirebirdClient.FbParameter parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // The Original_ prefix keeps the old key apart from the new @EXP_NAME value in the
            // UPDATE. The DELETE needs only the old one.
            parameter.ParameterName = "@Original_EXP_NAME";
            // Every EXP_NAME parameter in the three commands uses size 30. Keep them equal so that
            // matching by name and renaming use the same width.
            parameter.Size = 30;
            parameter.IsNullable = true;
            // SourceColumn lets Adapter.Update take the value from a row's EXP_NAME column. The
            // typed Delete method ignores it and sets Value directly.
            parameter.SourceColumn = "EXP_NAME";
            // Original version is needed because the key may have been edited. Without it, a
            // renamed row would be looked up under its new name and not found.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            // The DELETE has only this one parameter, which is why the typed Delete method writes
            // its argument to index 0.
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Bound to the same connection object as the DELETE. A later assignment to Connection
            // replaces this binding too.
            this._adapter.InsertCommand.Connection = this.Connection;
            // The order in which parameters are added below must match the indexes 0 to 37 used by
            // the typed Insert and Update methods. Moving, adding or removing one parameter shifts
            // every later index and puts values into the wrong columns. EXP_ID is not in the
            // column list, so this adapter never writes it.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""EXPORTS"" (""EXP_NAME"", ""EXP_PATH"", ""EXP_EXTENSION"", ""EXP_DATASEPARATOR"", ""EXP_CULTUREINFO"", ""EXP_SPLITFILEONMATERIALS"", ""EXP_SQL"", ""EXP_CHK_DIM"", ""EXP_MIN_DIM"", ""EXP_SPECIAL_CHARS"", ""EXP_SUB_FOLDER"", ""EXP_NOT_EXPORT_NOT_CUT"", ""EXP_FNAME_MAT_KEY2"", ""EXP_FNAME_OR_KEY"", ""EXP_FNAME_OR_ORDER_NR"", ""EXP_FNAME_OR_CUST"", ""EXP_FNAME_OR_SUBJ"", ""EXP_FNAME_HYPHEN"", ""EXP_HEADER"", ""EXP_BSEL_BASE"", ""EXP_BSEL_EDGE"", ""EXP_BSEL_SUR"", ""EXP_BSEL_SO"", ""EXP_BSEL_BLOK_EL"", ""EXP_BSEL_BLOK"", ""EXP_BSEL_SOH"", ""EXP_SUBFOLDER_TYPE"", ""EXP_USE_MAT_KEY2"", ""EXP_USE_ELEM_NR"", ""EXP_USE_MAT_DESC"", ""EXP_CMD_LINE"", ""EXP_MATART"", ""EXP_EXCHANGE_EDGES"", ""EXP_BSEL_CONTI"", ""EXP_DOUBLE_QUOTE"", ""EXP_SAVE_UTF"", ""EXP_SPLIT_FILE_LIMIT"", ""EXP_REMOVE_SPACES"") VALUES (@EXP_NAME, @EXP_PATH, @EXP_EXTENSION, @EXP_DATASEPARATOR, @EXP_CULTUREINFO, @EXP_SPLITFILEONMATERIALS, @EXP_SQL, @EXP_CHK_DIM, @EXP_MIN_DIM, @EXP_SPECIAL_CHARS, @EXP_SUB_FOLDER, @EXP_NOT_EXPORT_NOT_CUT, @EXP_FNAME_MAT_KEY2, @EXP_FNAME_OR_KEY, @EXP_FNAME_OR_ORDER_NR, @EXP_FNAME_OR_CUST, @EXP_FNAME_OR_SUBJ, @EXP_FNAME_HYPHEN, @EXP_HEADER, @EXP_BSEL_BASE, @EXP_BSEL_EDGE, @EXP_BSEL_SUR, @EXP_BSEL_SO, @EXP_BSEL_BLOK_EL, @EXP_BSEL_BLOK, @EXP_BSEL_SOH, @EXP_SUBFOLDER_TYPE, @EXP_USE_MAT_KEY2, @EXP_USE_ELEM_NR, @EXP_USE_MAT_DESC, @EXP_CMD_LINE, @EXP_MATART, @EXP_EXCHANGE_EDGES, @EXP_BSEL_CONTI, @EXP_DOUBLE_QUOTE, @EXP_SAVE_UTF, @EXP_SPLIT_FILE_LIMIT, @EXP_REMOVE_SPACES)";
            // Like the DELETE, the INSERT is plain SQL text that refers to its values by @ name.
            // Its column list and VALUES list have to stay in step with each other and with the
            // Add calls below, which fix the index of each name.
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Insert parameters use the default Current version, so a new row is written with the
            // values it holds now.
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 0 of the insert list. It is the only insert value the typed Insert method
            // refuses to leave null.
            parameter.ParameterName = "@EXP_NAME";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_NAME";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            // EXP_PATH sits at index 1 in both the insert list and the update list. The typed
            // Insert and Update methods fill that slot from their second argument.
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_PATH";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_PATH";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_EXTENSION";
            // Each string size here matches the size set again for the same column in the UPDATE
            // list. Changing a column's width means changing both places.
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_EXTENSION";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_DATASEPARATOR";
            parameter.Size = 5;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_DATASEPARATOR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_CULTUREINFO";
            parameter.Size = 10;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_CULTUREINFO";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SPLITFILEONMATERIALS";
            // The string parameters above carry no DbType and take their type from the value
            // assigned. Numeric flags like this one are declared Int16 with size 2, the byte width
            // of a short.
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SPLITFILEONMATERIALS";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SQL";
            // The query text, header and material data are sent as binary blobs of unlimited size,
            // as byte arrays. Binary with int.MaxValue is used for all three of them in the insert
            // and the update.
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SQL";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_CHK_DIM";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_CHK_DIM";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_MIN_DIM";
            // EXP_MIN_DIM is the only Decimal parameter. The typed methods fill index 8 from a
            // nullable decimal.
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_MIN_DIM";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SPECIAL_CHARS";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SPECIAL_CHARS";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SUB_FOLDER";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SUB_FOLDER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_NOT_EXPORT_NOT_CUT";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_NOT_EXPORT_NOT_CUT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_MAT_KEY2";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_MAT_KEY2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_KEY";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_KEY";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_ORDER_NR";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_ORDER_NR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_CUST";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_CUST";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_SUBJ";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_SUBJ";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_HYPHEN";
            // EXP_FNAME_HYPHEN is a string at index 17. It sits between the Int16 flags at indexes
            // 12 to 16 and the EXP_HEADER blob at 18.
            parameter.Size = 5;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_HYPHEN";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 18 is the second of the three blob parameters. EXP_SQL is at index 6 and
            // EXP_MATART at 31.
            parameter.ParameterName = "@EXP_HEADER";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_HEADER";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Indexes 19 to 25 hold the seven EXP_BSEL_ flags in the order of the INSERT column
            // list. EXP_BSEL_CONTI comes later, at index 33.
            parameter.ParameterName = "@EXP_BSEL_BASE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_BASE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_EDGE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_EDGE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_SUR";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_SUR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_SO";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_SO";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_BLOK_EL";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_BLOK_EL";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_BLOK";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_BLOK";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_SOH";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_SOH";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Indexes 26 to 29 are four more Int16 flags. Each is set from a nullable short
            // argument at the same position in the typed methods.
            parameter.ParameterName = "@EXP_SUBFOLDER_TYPE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SUBFOLDER_TYPE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_USE_MAT_KEY2";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_USE_MAT_KEY2";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_USE_ELEM_NR";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_USE_ELEM_NR";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_USE_MAT_DESC";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_USE_MAT_DESC";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 30. It has size 300 like EXP_PATH, and the typed methods send a null argument
            // as NULL.
            parameter.ParameterName = "@EXP_CMD_LINE";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_CMD_LINE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 31, the last of the three binary parameters.
            parameter.ParameterName = "@EXP_MATART";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_MATART";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 32, a string of size 60, set from the string argument at the same position.
            parameter.ParameterName = "@EXP_EXCHANGE_EDGES";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_EXCHANGE_EDGES";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Indexes 33 to 35 are Int16 flags again, set from the arguments at the same
            // positions.
            parameter.ParameterName = "@EXP_BSEL_CONTI";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_CONTI";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_DOUBLE_QUOTE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_DOUBLE_QUOTE";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SAVE_UTF";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SAVE_UTF";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SPLIT_FILE_LIMIT";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 5;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SPLIT_FILE_LIMIT";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 37 is the last insert parameter, which makes 38 entries, one for each column
            // named in the INSERT text.
            parameter.ParameterName = "@EXP_REMOVE_SPACES";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_REMOVE_SPACES";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            // The UPDATE uses the same connection object. Its list repeats the 38 insert
            // parameters in the same order and then adds the original key, so indexes 0 to 37 name
            // the same column in both commands.
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // The SET list includes EXP_NAME and the WHERE uses the original name. So a row whose
            // name was edited in the table is renamed in the database, not inserted again. EXP_ID
            // is neither set nor matched here.
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""EXPORTS"" SET ""EXP_NAME"" = @EXP_NAME, ""EXP_PATH"" = @EXP_PATH, ""EXP_EXTENSION"" = @EXP_EXTENSION, ""EXP_DATASEPARATOR"" = @EXP_DATASEPARATOR, ""EXP_CULTUREINFO"" = @EXP_CULTUREINFO, ""EXP_SPLITFILEONMATERIALS"" = @EXP_SPLITFILEONMATERIALS, ""EXP_SQL"" = @EXP_SQL, ""EXP_CHK_DIM"" = @EXP_CHK_DIM, ""EXP_MIN_DIM"" = @EXP_MIN_DIM, ""EXP_SPECIAL_CHARS"" = @EXP_SPECIAL_CHARS, ""EXP_SUB_FOLDER"" = @EXP_SUB_FOLDER, ""EXP_NOT_EXPORT_NOT_CUT"" = @EXP_NOT_EXPORT_NOT_CUT, ""EXP_FNAME_MAT_KEY2"" = @EXP_FNAME_MAT_KEY2, ""EXP_FNAME_OR_KEY"" = @EXP_FNAME_OR_KEY, ""EXP_FNAME_OR_ORDER_NR"" = @EXP_FNAME_OR_ORDER_NR, ""EXP_FNAME_OR_CUST"" = @EXP_FNAME_OR_CUST, ""EXP_FNAME_OR_SUBJ"" = @EXP_FNAME_OR_SUBJ, ""EXP_FNAME_HYPHEN"" = @EXP_FNAME_HYPHEN, ""EXP_HEADER"" = @EXP_HEADER, ""EXP_BSEL_BASE"" = @EXP_BSEL_BASE, ""EXP_BSEL_EDGE"" = @EXP_BSEL_EDGE, ""EXP_BSEL_SUR"" = @EXP_BSEL_SUR, ""EXP_BSEL_SO"" = @EXP_BSEL_SO, ""EXP_BSEL_BLOK_EL"" = @EXP_BSEL_BLOK_EL, ""EXP_BSEL_BLOK"" = @EXP_BSEL_BLOK, ""EXP_BSEL_SOH"" = @EXP_BSEL_SOH, ""EXP_SUBFOLDER_TYPE"" = @EXP_SUBFOLDER_TYPE, ""EXP_USE_MAT_KEY2"" = @EXP_USE_MAT_KEY2, ""EXP_USE_ELEM_NR"" = @EXP_USE_ELEM_NR, ""EXP_USE_MAT_DESC"" = @EXP_USE_MAT_DESC, ""EXP_CMD_LINE"" = @EXP_CMD_LINE, ""EXP_MATART"" = @EXP_MATART, ""EXP_EXCHANGE_EDGES"" = @EXP_EXCHANGE_EDGES, ""EXP_BSEL_CONTI"" = @EXP_BSEL_CONTI, ""EXP_DOUBLE_QUOTE"" = @EXP_DOUBLE_QUOTE, ""EXP_SAVE_UTF"" = @EXP_SAVE_UTF, ""EXP_SPLIT_FILE_LIMIT"" = @EXP_SPLIT_FILE_LIMIT, ""EXP_REMOVE_SPACES"" = @EXP_REMOVE_SPACES  WHERE ((""EXP_NAME"" = @Original_EXP_NAME))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Update parameters without a SourceVersion send the row's Current values. Only the
            // key at the end reads the Original value.
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 0 holds the new name. The typed Update overload without an EXP_NAME argument
            // fills this slot with its Original_EXP_NAME. On that path the name written equals the
            // name matched.
            parameter.ParameterName = "@EXP_NAME";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_NAME";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_PATH";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_PATH";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_EXTENSION";
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_EXTENSION";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_DATASEPARATOR";
            parameter.Size = 5;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_DATASEPARATOR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_CULTUREINFO";
            parameter.Size = 10;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_CULTUREINFO";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SPLITFILEONMATERIALS";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SPLITFILEONMATERIALS";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SQL";
            // EXP_SQL is again at index 6. From index 0 to 37, each parameter in this list has the
            // same name, size and type as the insert parameter at the same index.
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SQL";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_CHK_DIM";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_CHK_DIM";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // EXP_MIN_DIM is the only Decimal parameter in this list too, at index 8.
            parameter.ParameterName = "@EXP_MIN_DIM";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.Size = 4;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_MIN_DIM";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SPECIAL_CHARS";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SPECIAL_CHARS";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SUB_FOLDER";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SUB_FOLDER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_NOT_EXPORT_NOT_CUT";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_NOT_EXPORT_NOT_CUT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_MAT_KEY2";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_MAT_KEY2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_KEY";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_KEY";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_ORDER_NR";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_ORDER_NR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_CUST";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_CUST";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_OR_SUBJ";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_OR_SUBJ";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_FNAME_HYPHEN";
            parameter.Size = 5;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_FNAME_HYPHEN";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_HEADER";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_HEADER";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_BASE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_BASE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_EDGE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_EDGE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_SUR";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_SUR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_SO";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_SO";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_BLOK_EL";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_BLOK_EL";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_BLOK";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_BLOK";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_SOH";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_SOH";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SUBFOLDER_TYPE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SUBFOLDER_TYPE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_USE_MAT_KEY2";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_USE_MAT_KEY2";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_USE_ELEM_NR";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_USE_ELEM_NR";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_USE_MAT_DESC";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_USE_MAT_DESC";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_CMD_LINE";
            parameter.Size = 300;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_CMD_LINE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Index 31, the third blob, filled from a byte array by the typed Update in the same
            // way as by Insert.
            parameter.ParameterName = "@EXP_MATART";
            parameter.DbType = global::System.Data.DbType.Binary;
            parameter.Size = 2147483647;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_MATART";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_EXCHANGE_EDGES";
            parameter.Size = 60;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_EXCHANGE_EDGES";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_BSEL_CONTI";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_BSEL_CONTI";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_DOUBLE_QUOTE";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_DOUBLE_QUOTE";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SAVE_UTF";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SAVE_UTF";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_SPLIT_FILE_LIMIT";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 5;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_SPLIT_FILE_LIMIT";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@EXP_REMOVE_SPACES";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.Size = 2;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_REMOVE_SPACES";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            // This parameter must stay last, at index 38, because the typed Update method sets it
            // by that position. It reads the row's Original version so that a renamed row still
            // matches its stored name.
            parameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.ParameterName = "@Original_EXP_NAME";
            parameter.Size = 30;
            parameter.IsNullable = true;
            parameter.SourceColumn = "EXP_NAME";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        /// <summary>
        /// Runs only from the Connection getter, while the field is null. The new connection is
        /// left closed. The adapter opens and closes it for Fill and Update, and the typed methods
        /// open it themselves.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            // The connection string is read from application settings once, when the connection is
            // first created. Changing the setting later does not affect an adapter that already
            // has a connection. Assign Connection to switch.
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        /// <summary>
        /// Runs once, from the CommandCollection getter. The Transaction setter reads
        /// CommandCollection before assigning, so this method has already run before any
        /// transaction reaches the SELECT.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // There is only one query, the full table read. It is used by both Fill and GetData.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Bound to Connection as it is at creation time. If Connection is assigned later, its
            // setter rebinds this command too.
            this._commandCollection[0].Connection = this.Connection;
            // EXP_ID is read here but has no entry in the table mapping and is never written by
            // the INSERT or UPDATE. Ordering by EXP_ID ascending makes Fill and GetData return the
            // profiles in that order, not by name.
            this._commandCollection[0].CommandText = "SELECT        EXP_NAME, EXP_PATH, EXP_EXTENSION, EXP_DATASEPARATOR, EXP_C" +
                "ULTUREINFO, EXP_SPLITFILEONMATERIALS, EXP_SQL, EXP_CHK_DIM, EXP_MIN_DIM, EXP_SP" +
                "ECIAL_CHARS, EXP_SUB_FOLDER, \r\n                         EXP_NOT_EXPORT_NOT_" +
                "CUT, EXP_FNAME_MAT_KEY2, EXP_FNAME_OR_KEY, EXP_FNAME_OR_ORDER_NR, EXP_FNAME_OR_" +
                "CUST, EXP_FNAME_OR_SUBJ, EXP_FNAME_HYPHEN, EXP_HEADER, EXP_BSEL_BASE, \r\n        " +
                "                 EXP_BSEL_EDGE, EXP_BSEL_SUR, EXP_BSEL_SO, EXP_BSEL_BLOK_EL, " +
                "EXP_BSEL_BLOK, EXP_BSEL_SOH, EXP_SUBFOLDER_TYPE, EXP_USE_MAT_KEY2, EXP_USE_ELEM" +
                "_NR, EXP_USE_MAT_DESC, EXP_CMD_LINE, \r\n                         EXP_MATART, E" +
                "XP_EXCHANGE_EDGES, EXP_BSEL_CONTI, EXP_DOUBLE_QUOTE, EXP_SAVE_UTF, EXP_ID, EXP_S" +
                "PLIT_FILE_LIMIT, EXP_REMOVE_SPACES\r\nFROM            EXPORTS\r\norder by EXP_ID " +
                "asc";
            // The SELECT takes no parameters, so Fill and GetData can reuse the same command
            // object without resetting any values.
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Loads every EXPORTS row, in EXP_ID order, into the given typed table. DbDataAdapter.Fill
        /// opens the connection if it is closed and closes it again afterwards, and leaves an open
        /// connection open. A null table throws. Rows come back with the names they have in the
        /// database, so they are ready to be edited and passed to one of the Update overloads.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.EXPORTSDataTable dataTable) {
            // The adapter has no select command until Fill or GetData runs. Each call assigns
            // CommandCollection[0] again before reading.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // Clearing also discards unsaved edits in the table, so save pending changes before a
            // refresh.
            if ((this.ClearBeforeFill == true)) {
                // Clear removes the rows but keeps the table's columns and constraints, so the
                // refill uses the same schema.
                dataTable.Clear();
            }
            // Returns the number of rows read, which is 0 for an empty EXPORTS table. The return
            // value does not say how many rows the table holds afterwards when it was not cleared.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new EXPORTSDataTable holding every row, in EXP_ID order. The count returned by
        /// Adapter.Fill is dropped here, and the table's Rows.Count gives the same number.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual DataSet1.EXPORTSDataTable GetData() {
            // GetData always fills a new, empty table, so ClearBeforeFill has no effect here and
            // the caller's existing tables stay as they were.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.EXPORTSDataTable dataTable = new DataSet1.EXPORTSDataTable();
            // Fill marks each loaded row as Unchanged. An Update right after this therefore sends
            // nothing until rows are edited, added or deleted.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// After each row is saved, DbDataAdapter accepts its changes, so calling this twice sends
        /// each change only once. The overloads that take a table, a data set or rows all go
        /// through the same three adapter commands.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.EXPORTSDataTable dataTable) {
            // Sends every added, modified and deleted row of the table through the INSERT, UPDATE
            // and DELETE commands. It returns the number of rows affected. If an UPDATE or DELETE
            // affects no row, DbDataAdapter throws DBConcurrencyException, for example when the
            // profile was already deleted in the database.
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Use this overload when the caller holds the whole DataSet1. The EXPORTS rows behave as
        /// in the table overload, including the concurrency exception when an UPDATE or DELETE
        /// matches no row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            // Saves only the rows of the data set's EXPORTS table. Other tables in the data set
            // are left untouched.
            return this.Adapter.Update(dataSet, "EXPORTS");
        }
        
        /// <summary>
        /// The row's state picks the command. Added runs the INSERT, Modified runs the UPDATE and
        /// Deleted runs the DELETE.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // Wraps the single row in an array so it goes through the same path as the array
            // overload. A row that is unchanged produces no command and returns 0.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// An empty array sends nothing and returns 0. Each row gets the command that matches its
        /// state, as in the single-row overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Rows are processed in array order. An exception from one row stops the rest unless
            // the adapter is set to continue on errors.
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes by name with one direct DELETE rather than through a DataRow, so no table in
        /// memory changes. A loaded row with that name stays in its table until the table is filled
        /// again. The command reuses the shared parameter at index 0, so the value from this call
        /// stays there until the next call or Adapter.Update replaces it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_EXP_NAME) {
            // A null name throws before the connection is touched. An empty string is sent as it
            // is. The return value is the number of rows deleted, which is 0 when no profile has
            // that name. Unlike Adapter.Update, this method raises no concurrency error in that
            // case.
            if ((Original_EXP_NAME == null)) {
                throw new global::System.ArgumentNullException("Original_EXP_NAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((string)(Original_EXP_NAME));
            }
            // The state is remembered before opening, so the finally block can tell whether this
            // method opened the connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // State is a flags value. Testing the Open bit treats a connection that is open and
            // busy as open, so it is not opened a second time.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // ExecuteNonQuery returns the count of rows the DELETE removed, at most 1 per
                // matching name.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // The connection is closed only if it was Closed on entry. A connection the caller
                // opened, for example around a transaction, stays open after this call. If Open
                // itself throws, the try is never entered and nothing is closed.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Adds one row from 38 arguments, one per column of the INSERT, writing each into the
        /// insert parameter at the same position before running the command. The parameter objects
        /// are shared between calls, but each call sets all 38 values, so nothing is carried over
        /// from the previous call. The result is the row count that ExecuteNonQuery reports. A
        /// failure in the database surfaces as an exception from ExecuteNonQuery, after the
        /// connection state has been restored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string EXP_NAME, string EXP_PATH, string EXP_EXTENSION, string EXP_DATASEPARATOR, string EXP_CULTUREINFO, global::System.Nullable<short> EXP_SPLITFILEONMATERIALS, byte[] EXP_SQL, global::System.Nullable<short> EXP_CHK_DIM, global::System.Nullable<decimal> EXP_MIN_DIM, global::System.Nullable<short> EXP_SPECIAL_CHARS, global::System.Nullable<short> EXP_SUB_FOLDER, global::System.Nullable<short> EXP_NOT_EXPORT_NOT_CUT, global::System.Nullable<short> EXP_FNAME_MAT_KEY2, global::System.Nullable<short> EXP_FNAME_OR_KEY, global::System.Nullable<short> EXP_FNAME_OR_ORDER_NR, global::System.Nullable<short> EXP_FNAME_OR_CUST, global::System.Nullable<short> EXP_FNAME_OR_SUBJ, string EXP_FNAME_HYPHEN, byte[] EXP_HEADER, global::System.Nullable<short> EXP_BSEL_BASE, global::System.Nullable<short> EXP_BSEL_EDGE, global::System.Nullable<short> EXP_BSEL_SUR, global::System.Nullable<short> EXP_BSEL_SO, global::System.Nullable<short> EXP_BSEL_BLOK_EL, global::System.Nullable<short> EXP_BSEL_BLOK, global::System.Nullable<short> EXP_BSEL_SOH, global::System.Nullable<short> EXP_SUBFOLDER_TYPE, global::System.Nullable<short> EXP_USE_MAT_KEY2, global::System.Nullable<short> EXP_USE_ELEM_NR, global::System.Nullable<short> EXP_USE_MAT_DESC, string EXP_CMD_LINE, byte[] EXP_MATART, string EXP_EXCHANGE_EDGES, global::System.Nullable<short> EXP_BSEL_CONTI, global::System.Nullable<short> EXP_DOUBLE_QUOTE, global::System.Nullable<short> EXP_SAVE_UTF, global::System.Nullable<int> EXP_SPLIT_FILE_LIMIT, global::System.Nullable<short> EXP_REMOVE_SPACES) {
            // EXP_NAME is the only argument that may not be null, because it is the key the UPDATE
            // and DELETE match on. Every other argument may be null and is stored as NULL.
            if ((EXP_NAME == null)) {
                throw new global::System.ArgumentNullException("EXP_NAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EXP_NAME));
            }
            // A null reference becomes DBNull, so the column is stored as NULL rather than as an
            // empty string.
            if ((EXP_PATH == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(EXP_PATH));
            }
            // From index 2 onward, each block writes one argument to the next index, up to 37, in
            // the same order as the Add calls in InitAdapter.
            if ((EXP_EXTENSION == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(EXP_EXTENSION));
            }
            if ((EXP_DATASEPARATOR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(EXP_DATASEPARATOR));
            }
            if ((EXP_CULTUREINFO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(EXP_CULTUREINFO));
            }
            // A Nullable with no value is stored as NULL. A value of 0 is stored as 0, so "unset"
            // and "off" remain distinct in the database.
            if ((EXP_SPLITFILEONMATERIALS.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((short)(EXP_SPLITFILEONMATERIALS.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // The blob columns take raw bytes. The caller decides how any text in them is encoded
            // and must decode it the same way when reading it back.
            if ((EXP_SQL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((byte[])(EXP_SQL));
            }
            // Value is read only after HasValue is true, so unwrapping it cannot throw. The cast
            // to short changes nothing, because the argument is already a short.
            if ((EXP_CHK_DIM.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((short)(EXP_CHK_DIM.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // Index 8 is the only slot that receives a decimal. The same HasValue rule turns a
            // missing value into NULL.
            if ((EXP_MIN_DIM.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((decimal)(EXP_MIN_DIM.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // Indexes 9 to 16 are eight Int16 flags, each handled by the same HasValue rule as
            // index 5.
            if ((EXP_SPECIAL_CHARS.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((short)(EXP_SPECIAL_CHARS.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SUB_FOLDER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((short)(EXP_SUB_FOLDER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((EXP_NOT_EXPORT_NOT_CUT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((short)(EXP_NOT_EXPORT_NOT_CUT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_MAT_KEY2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((short)(EXP_FNAME_MAT_KEY2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_KEY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((short)(EXP_FNAME_OR_KEY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_ORDER_NR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((short)(EXP_FNAME_OR_ORDER_NR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_CUST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((short)(EXP_FNAME_OR_CUST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_SUBJ.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((short)(EXP_FNAME_OR_SUBJ.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            // EXP_FNAME_HYPHEN is a string, so it is tested with == null rather than with HasValue
            // like the flags around it.
            if ((EXP_FNAME_HYPHEN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((string)(EXP_FNAME_HYPHEN));
            }
            // The byte array is passed as it is. Only null becomes DBNull, so an empty array is
            // not turned into NULL.
            if ((EXP_HEADER == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((byte[])(EXP_HEADER));
            }
            // Indexes 19 to 29 are eleven more Int16 flags under the same HasValue rule.
            if ((EXP_BSEL_BASE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((short)(EXP_BSEL_BASE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_EDGE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((short)(EXP_BSEL_EDGE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_SUR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((short)(EXP_BSEL_SUR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_SO.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((short)(EXP_BSEL_SO.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_BLOK_EL.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((short)(EXP_BSEL_BLOK_EL.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_BLOK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((short)(EXP_BSEL_BLOK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_SOH.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((short)(EXP_BSEL_SOH.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SUBFOLDER_TYPE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = ((short)(EXP_SUBFOLDER_TYPE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            if ((EXP_USE_MAT_KEY2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = ((short)(EXP_USE_MAT_KEY2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            if ((EXP_USE_ELEM_NR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = ((short)(EXP_USE_ELEM_NR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            if ((EXP_USE_MAT_DESC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = ((short)(EXP_USE_MAT_DESC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            // Index 30 switches back to a string. Indexes 31 and 32 follow with a blob and another
            // string before the last flags.
            if ((EXP_CMD_LINE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = ((string)(EXP_CMD_LINE));
            }
            if ((EXP_MATART == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = ((byte[])(EXP_MATART));
            }
            if ((EXP_EXCHANGE_EDGES == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = ((string)(EXP_EXCHANGE_EDGES));
            }
            // Indexes 33 to 35 are Int16 flags again. Index 36 carries the limit and 37 ends the
            // list.
            if ((EXP_BSEL_CONTI.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = ((short)(EXP_BSEL_CONTI.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            if ((EXP_DOUBLE_QUOTE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = ((short)(EXP_DOUBLE_QUOTE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SAVE_UTF.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = ((short)(EXP_SAVE_UTF.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            // This limit is passed as an int, while all other flag columns are passed as short.
            if ((EXP_SPLIT_FILE_LIMIT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = ((int)(EXP_SPLIT_FILE_LIMIT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            if ((EXP_REMOVE_SPACES.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = ((short)(EXP_REMOVE_SPACES.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            // This follows the same rule as in Delete. A connection that was already open is left
            // open, and one opened here is closed again even when the INSERT fails.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if ((
                        (this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Runs inside the transaction assigned through Transaction, if one was assigned.
                // This method begins, commits and rolls back nothing.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Rewrites every column of the row whose EXP_NAME equals Original_EXP_NAME, EXP_NAME
        /// included, so passing a different EXP_NAME renames the row. Example: EXP_NAME "B" with
        /// Original_EXP_NAME "A" puts "B" at index 0 and "A" at index 38. The row named A becomes
        /// B, and the result counts the rows that had the name A. If no row is named A, the result
        /// is 0 and no exception is raised, unlike Adapter.Update.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string EXP_NAME, string EXP_PATH, string EXP_EXTENSION, string EXP_DATASEPARATOR, string EXP_CULTUREINFO, global::System.Nullable<short> EXP_SPLITFILEONMATERIALS, byte[] EXP_SQL, global::System.Nullable<short> EXP_CHK_DIM, global::System.Nullable<decimal> EXP_MIN_DIM, global::System.Nullable<short> EXP_SPECIAL_CHARS, global::System.Nullable<short> EXP_SUB_FOLDER, global::System.Nullable<short> EXP_NOT_EXPORT_NOT_CUT, global::System.Nullable<short> EXP_FNAME_MAT_KEY2, global::System.Nullable<short> EXP_FNAME_OR_KEY, global::System.Nullable<short> EXP_FNAME_OR_ORDER_NR, global::System.Nullable<short> EXP_FNAME_OR_CUST, global::System.Nullable<short> EXP_FNAME_OR_SUBJ, string EXP_FNAME_HYPHEN, byte[] EXP_HEADER, global::System.Nullable<short> EXP_BSEL_BASE, global::System.Nullable<short> EXP_BSEL_EDGE, global::System.Nullable<short> EXP_BSEL_SUR, global::System.Nullable<short> EXP_BSEL_SO, global::System.Nullable<short> EXP_BSEL_BLOK_EL, global::System.Nullable<short> EXP_BSEL_BLOK, global::System.Nullable<short> EXP_BSEL_SOH, global::System.Nullable<short> EXP_SUBFOLDER_TYPE, global::System.Nullable<short> EXP_USE_MAT_KEY2, global::System.Nullable<short> EXP_USE_ELEM_NR, global::System.Nullable<short> EXP_USE_MAT_DESC, string EXP_CMD_LINE, byte[] EXP_MATART, string EXP_EXCHANGE_EDGES, global::System.Nullable<short> EXP_BSEL_CONTI, global::System.Nullable<short> EXP_DOUBLE_QUOTE, global::System.Nullable<short> EXP_SAVE_UTF, global::System.Nullable<int> EXP_SPLIT_FILE_LIMIT, global::System.Nullable<short> EXP_REMOVE_SPACES, string Original_EXP_NAME) {
            // A null new name throws before anything else is set. Every other argument may be
            // null, and a null argument becomes a database NULL. An empty string stays an empty
            // string and is not turned into NULL.
            if ((EXP_NAME == null)) {
                throw new global::System.ArgumentNullException("EXP_NAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((string)(EXP_NAME));
            }
            // Every column is rewritten, so a null here sets EXP_PATH to NULL in the database. To
            // keep a column as it is, pass its current value. No argument means "leave unchanged".
            if ((EXP_PATH == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(EXP_PATH));
            }
            if ((EXP_EXTENSION == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(EXP_EXTENSION));
            }
            if ((EXP_DATASEPARATOR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(EXP_DATASEPARATOR));
            }
            if ((EXP_CULTUREINFO == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(EXP_CULTUREINFO));
            }
            // Index 5 is the first flag. From here on, flags, strings and blobs alternate exactly
            // as in Insert.
            if ((EXP_SPLITFILEONMATERIALS.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((short)(EXP_SPLITFILEONMATERIALS.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // A null blob argument likewise sets the stored EXP_SQL to NULL instead of keeping its
            // old content.
            if ((EXP_SQL == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((byte[])(EXP_SQL));
            }
            if ((EXP_CHK_DIM.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((short)(EXP_CHK_DIM.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((EXP_MIN_DIM.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((decimal)(EXP_MIN_DIM.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // Indexes 9 to 16 follow the same HasValue rule as in Insert, and the index of each
            // argument matches its insert counterpart exactly.
            if ((EXP_SPECIAL_CHARS.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((short)(EXP_SPECIAL_CHARS.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SUB_FOLDER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((short)(EXP_SUB_FOLDER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((EXP_NOT_EXPORT_NOT_CUT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((short)(EXP_NOT_EXPORT_NOT_CUT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_MAT_KEY2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((short)(EXP_FNAME_MAT_KEY2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_KEY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((short)(EXP_FNAME_OR_KEY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_ORDER_NR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((short)(EXP_FNAME_OR_ORDER_NR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_CUST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((short)(EXP_FNAME_OR_CUST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_OR_SUBJ.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((short)(EXP_FNAME_OR_SUBJ.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            if ((EXP_FNAME_HYPHEN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((string)(EXP_FNAME_HYPHEN));
            }
            // EXP_HEADER at index 18 follows the blob rule. Null becomes NULL, and any array,
            // empty or not, is sent as it is.
            if ((EXP_HEADER == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((byte[])(EXP_HEADER));
            }
            // Indexes 19 to 29 are the eleven Int16 flags before EXP_CMD_LINE at 30.
            if ((EXP_BSEL_BASE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((short)(EXP_BSEL_BASE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_EDGE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((short)(EXP_BSEL_EDGE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_SUR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((short)(EXP_BSEL_SUR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_SO.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((short)(EXP_BSEL_SO.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_BLOK_EL.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((short)(EXP_BSEL_BLOK_EL.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_BLOK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((short)(EXP_BSEL_BLOK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            if ((EXP_BSEL_SOH.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((short)(EXP_BSEL_SOH.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SUBFOLDER_TYPE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((short)(EXP_SUBFOLDER_TYPE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            if ((EXP_USE_MAT_KEY2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((short)(EXP_USE_MAT_KEY2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            if ((EXP_USE_ELEM_NR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((short)(EXP_USE_ELEM_NR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            if ((EXP_USE_MAT_DESC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((short)(EXP_USE_MAT_DESC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            // Index 30 is a string, so an empty string is written as an empty string, while null
            // clears the column.
            if ((EXP_CMD_LINE == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = ((string)(EXP_CMD_LINE));
            }
            if ((EXP_MATART == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((byte[])(EXP_MATART));
            }
            if ((EXP_EXCHANGE_EDGES == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = ((string)(EXP_EXCHANGE_EDGES));
            }
            // Indexes 33 to 37 finish the column values. The key at 38 is handled after them.
            if ((EXP_BSEL_CONTI.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((short)(EXP_BSEL_CONTI.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            if ((EXP_DOUBLE_QUOTE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = ((short)(EXP_DOUBLE_QUOTE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SAVE_UTF.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((short)(EXP_SAVE_UTF.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            if ((EXP_SPLIT_FILE_LIMIT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = ((int)(EXP_SPLIT_FILE_LIMIT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            if ((EXP_REMOVE_SPACES.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((short)(EXP_REMOVE_SPACES.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            // The original name is checked only after all 38 new values have been written into the
            // shared UpdateCommand. If this throws, those values stay on the command until the
            // next call overwrites them. No SQL is run in that case.
            if ((Original_EXP_NAME == null)) {
                throw new global::System.ArgumentNullException("Original_EXP_NAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = ((string)(Original_EXP_NAME));
            }
            // This follows the same rule as in Delete. The caller's connection state is restored
            // after the UPDATE, whether it succeeds or throws.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if ((
                        (this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // The count is the number of rows whose EXP_NAME equalled the original name. A
                // count of 0 means no row matched and nothing was changed.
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
        public virtual int Update(string EXP_PATH, string EXP_EXTENSION, string EXP_DATASEPARATOR, string EXP_CULTUREINFO, global::System.Nullable<short> EXP_SPLITFILEONMATERIALS, byte[] EXP_SQL, global::System.Nullable<short> EXP_CHK_DIM, global::System.Nullable<decimal> EXP_MIN_DIM, global::System.Nullable<short> EXP_SPECIAL_CHARS, global::System.Nullable<short> EXP_SUB_FOLDER, global::System.Nullable<short> EXP_NOT_EXPORT_NOT_CUT, global::System.Nullable<short> EXP_FNAME_MAT_KEY2, global::System.Nullable<short> EXP_FNAME_OR_KEY, global::System.Nullable<short> EXP_FNAME_OR_ORDER_NR, global::System.Nullable<short> EXP_FNAME_OR_CUST, global::System.Nullable<short> EXP_FNAME_OR_SUBJ, string EXP_FNAME_HYPHEN, byte[] EXP_HEADER, global::System.Nullable<short> EXP_BSEL_BASE, global::System.Nullable<short> EXP_BSEL_EDGE, global::System.Nullable<short> EXP_BSEL_SUR, global::System.Nullable<short> EXP_BSEL_SO, global::System.Nullable<short> EXP_BSEL_BLOK_EL, global::System.Nullable<short> EXP_BSEL_BLOK, global::System.Nullable<short> EXP_BSEL_SOH, global::System.Nullable<short> EXP_SUBFOLDER_TYPE, global::System.Nullable<short> EXP_USE_MAT_KEY2, global::System.Nullable<short> EXP_USE_ELEM_NR, global::System.Nullable<short> EXP_USE_MAT_DESC, string EXP_CMD_LINE, byte[] EXP_MATART, string EXP_EXCHANGE_EDGES, global::System.Nullable<short> EXP_BSEL_CONTI, global::System.Nullable<short> EXP_DOUBLE_QUOTE, global::System.Nullable<short> EXP_SAVE_UTF, global::System.Nullable<int> EXP_SPLIT_FILE_LIMIT, global::System.Nullable<short> EXP_REMOVE_SPACES, string Original_EXP_NAME) {
            // This overload cannot rename a profile. It passes Original_EXP_NAME as the new
            // EXP_NAME as well as the key, so the UPDATE writes the name back unchanged. Every
            // other column is taken from the arguments. A null Original_EXP_NAME throws
            // ArgumentNullException on "EXP_NAME", because it is checked first as the new name.
            return this.Update(Original_EXP_NAME, EXP_PATH, EXP_EXTENSION, EXP_DATASEPARATOR, EXP_CULTUREINFO, EXP_SPLITFILEONMATERIALS, EXP_SQL, EXP_CHK_DIM, EXP_MIN_DIM, EXP_SPECIAL_CHARS, EXP_SUB_FOLDER, EXP_NOT_EXPORT_NOT_CUT, EXP_FNAME_MAT_KEY2, EXP_FNAME_OR_KEY, EXP_FNAME_OR_ORDER_NR, EXP_FNAME_OR_CUST, EXP_FNAME_OR_SUBJ, EXP_FNAME_HYPHEN, EXP_HEADER, EXP_BSEL_BASE, EXP_BSEL_EDGE, EXP_BSEL_SUR, EXP_BSEL_SO, EXP_BSEL_BLOK_EL, EXP_BSEL_BLOK, EXP_BSEL_SOH, EXP_SUBFOLDER_TYPE, EXP_USE_MAT_KEY2, EXP_USE_ELEM_NR, EXP_USE_MAT_DESC, EXP_CMD_LINE, EXP_MATART, EXP_EXCHANGE_EDGES, EXP_BSEL_CONTI, EXP_DOUBLE_QUOTE, EXP_SAVE_UTF, EXP_SPLIT_FILE_LIMIT, EXP_REMOVE_SPACES, Original_EXP_NAME);
        }
    }
}
