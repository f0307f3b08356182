/*
 * Moves order position lines between the Firebird table ORPOSITIONS and DataSet1's ORPOSITIONS
 * table through one FbDataAdapter, one FbConnection and two select commands, each built on first
 * use. The fill and get methods point the adapter's SelectCommand at the all-lines query or the
 * one-order query, then let the adapter fill a typed table. The table, data set and row Update
 * overloads let the adapter pick the insert, update or delete command by row state. Insert, Delete
 * and the typed Update overloads instead set those same commands' parameters by position and run
 * them directly. The Connection and Transaction setters push one connection and transaction into
 * every command.
 */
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
    public class ORPOSITIONSTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// The adapter, connection and commands are created lazily, each on first access through
        /// its property, and never in the constructor. Code in this class reads them through the
        /// properties rather than the fields so that it never meets an unbuilt one.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        /// <summary>
        /// One connection is shared by all commands. The Connection setter keeps every existing
        /// command pointing at it.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        /// <summary>
        /// Held only to pass on to the commands; this class never begins, commits or rolls back a
        /// transaction itself.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        /// <summary>
        /// Stays null until CommandCollection is first read, and then holds two commands: index 0
        /// selects every line and index 1 the lines of one order. Nothing in the class replaces the
        /// array or its slots afterwards. The Connection and Transaction setters and the four fill
        /// and get methods therefore all work on the same two command objects.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        /// <summary>
        /// Read only by Fill and FillByOrKey. GetData and GetDataByOrKey always fill a table they
        /// create themselves, so this flag has no effect on them.
        /// </summary>
        private bool _clearBeforeFill;

        /// <summary>
        /// DebuggerNonUserCode marks this member as not user code, so a debugger with Just My Code
        /// turned on steps over it. Each of the other members below carries the same attribute, so
        /// stepping into a fill or an update skips this plumbing unless that debugger option is
        /// off.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ORPOSITIONSTableAdapter() {
            // Fills replace the table's contents by default; callers switch this off to accumulate
            // rows across several fills.
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Being protected internal, the adapter can be reached by subclasses and by code in the
        /// same assembly. Anything they change on it, such as SelectCommand or a parameter value,
        /// is seen by every method of this instance, because all of them go through this one
        /// adapter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    // InitAdapter assigns _adapter before it builds the commands, and it reads
                    // this.Connection for each of the three write commands. The first read of
                    // Adapter can therefore also create the connection from the settings.
                    this.InitAdapter();
                }
                // Every later read returns the same adapter. Its commands, parameters and table
                // mapping are built once per instance and reused by every call.
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            // Being internal, the connection can be read or replaced from elsewhere in the
            // assembly. Reading it never opens it; the connection comes back in whatever state it
            // was last left.
            get {
                if ((this._connection == null)) {
                    // InitConnection runs only while the field is null. A connection assigned
                    // through the setter before first use therefore keeps the settings from being
                    // read at all.
                    this.InitConnection();
                }
                // Every command built so far holds this same object, since each was given this
                // property's value when it was created.
                return this._connection;
            }
            set {
                // The field is assigned before Adapter is read. If the adapter does not exist yet,
                // reading it runs InitAdapter, which hands this.Connection to each write command,
                // and by then that already returns the new value. With the two steps swapped, a
                // connection from the settings would be built first, only to be replaced in the
                // lines below.
                this._connection = value;
                // Every command that already exists must follow the new connection. Each FbCommand
                // keeps its own Connection reference, so a command left out would still run
                // against the old one.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds both select commands if they are missing, so
                // this loop always covers both of them. The SelectCommand used by Fill is one of
                // these two, so it is covered as well.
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
                // Returns null until a transaction is assigned. Assigning one brings both the
                // selects and the write commands into existence, so no command created afterwards
                // can miss it.
                return this._transaction;
            }
            set {
                // One transaction is handed to every command, so fills, typed writes and
                // DataAdapter updates through this instance all run inside it. Assigning null
                // detaches them again. This class never commits or rolls back; whoever supplied
                // the transaction ends it.
                this._transaction = value;
                // Unlike the Connection setter, this loop has no null test. CommandCollection
                // fills both slots whenever it builds the array, so each element exists by the
                // time it is read here.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Reading Adapter here builds it, with its three write commands, if it did not
                // exist yet. A transaction assigned before any write therefore still reaches the
                // delete, insert and update commands.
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
        
        /// <summary>
        /// Holds the two select queries only; the write commands live on Adapter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            // Being protected, the two select commands can be reached from a subclass. The fill
            // and get methods address them by the fixed indices 0 and 1, so a subclass that
            // rearranges the array changes which query each of those methods runs.
            get {
                if ((this._commandCollection == null)) {
                    // Because the array is built on first read, the selects exist before the first
                    // fill. They also exist before the Connection or Transaction setter loops over
                    // them, since both setters read this property.
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// A plain stored flag with no side effects. Setting it changes only how the next Fill or
        /// FillByOrKey treats rows already in the table.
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
        /// Builds the table mapping and the Delete, Insert and Update commands with their
        /// parameters. The typed methods below set parameter values by index, so the order
        /// parameters are added in here is part of the contract. Inserting or removing one shifts
        /// every later index those methods use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            // The adapter is assigned to the field at once. The commands built below read
            // this.Connection, which never reads Adapter, so building them cannot reenter this
            // method.
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            // The select's result arrives under the name "Table", which a DataAdapter gives the
            // first result set. This mapping routes it into DataSet1's ORPOSITIONS table and lets
            // Update(dataSet) find that table by name. Columns are matched by name, so their order
            // in this list or in either SELECT has no effect.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ORPOSITIONS";
            // Each pair maps a column name in the query result to the column of the same name in
            // the typed table. If a database column is renamed, its name in the select text and
            // the first name of its pair here must change together. The second name must stay
            // equal to the typed table's column.
            tableMapping.ColumnMappings.Add("OP_OR_KEY", "OP_OR_KEY");
            tableMapping.ColumnMappings.Add("OP_POS_KEY", "OP_POS_KEY");
            tableMapping.ColumnMappings.Add("OP_POS_DESC", "OP_POS_DESC");
            tableMapping.ColumnMappings.Add("OP_MEMO_CUST", "OP_MEMO_CUST");
            tableMapping.ColumnMappings.Add("OP_MEMO_PROD", "OP_MEMO_PROD");
            tableMapping.ColumnMappings.Add("OP_QTY", "OP_QTY");
            tableMapping.ColumnMappings.Add("OP_UNIT", "OP_UNIT");
            tableMapping.ColumnMappings.Add("OP_NR_DELIVERY", "OP_NR_DELIVERY");
            tableMapping.ColumnMappings.Add("OP_DATE_DELIVERY", "OP_DATE_DELIVERY");
            tableMapping.ColumnMappings.Add("OP_NR_INVOICE", "OP_NR_INVOICE");
            tableMapping.ColumnMappings.Add("OP_DATE_INVOICE", "OP_DATE_INVOICE");
            tableMapping.ColumnMappings.Add("OP_PRICE_MAT", "OP_PRICE_MAT");
            tableMapping.ColumnMappings.Add("OP_PRICE_WORK", "OP_PRICE_WORK");
            tableMapping.ColumnMappings.Add("OP_PRICE_WORKP", "OP_PRICE_WORKP");
            tableMapping.ColumnMappings.Add("OP_WORK_H", "OP_WORK_H");
            tableMapping.ColumnMappings.Add("OP_DISCOUNT", "OP_DISCOUNT");
            tableMapping.ColumnMappings.Add("OP_DISCOUNTP", "OP_DISCOUNTP");
            tableMapping.ColumnMappings.Add("OP_PIC", "OP_PIC");
            tableMapping.ColumnMappings.Add("OP_VAT", "OP_VAT");
            tableMapping.ColumnMappings.Add("OP_OPTION", "OP_OPTION");
            tableMapping.ColumnMappings.Add("OP_HEAD_POS", "OP_HEAD_POS");
            tableMapping.ColumnMappings.Add("OP_PROD_POS", "OP_PROD_POS");
            tableMapping.ColumnMappings.Add("OP_QTY_IN_DRAWING", "OP_QTY_IN_DRAWING");
            tableMapping.ColumnMappings.Add("OP_POS_W", "OP_POS_W");
            tableMapping.ColumnMappings.Add("OP_POS_D", "OP_POS_D");
            tableMapping.ColumnMappings.Add("OP_POS_H", "OP_POS_H");
            tableMapping.ColumnMappings.Add("OP_ARTIKEL", "OP_ARTIKEL");
            tableMapping.ColumnMappings.Add("OP_ART", "OP_ART");
            tableMapping.ColumnMappings.Add("OP_ROOM", "OP_ROOM");
            tableMapping.ColumnMappings.Add("OP_CATEGORY1", "OP_CATEGORY1");
            tableMapping.ColumnMappings.Add("OP_CATEGORY2", "OP_CATEGORY2");
            tableMapping.ColumnMappings.Add("OP_IS_MACRO", "OP_IS_MACRO");
            tableMapping.ColumnMappings.Add("OP_IS_MODIFIED", "OP_IS_MODIFIED");
            tableMapping.ColumnMappings.Add("OP_MC3D", "OP_MC3D");
            tableMapping.ColumnMappings.Add("OP_QTY_PRODUCTION", "OP_QTY_PRODUCTION");
            tableMapping.ColumnMappings.Add("OP_QTY_DELIVERY", "OP_QTY_DELIVERY");
            tableMapping.ColumnMappings.Add("OP_WH_PLACE", "OP_WH_PLACE");
            // OP_POS_VALUE, OP_POS_VALUE_DISC, OP_DISCOUNT_VAL, OP_DISCOUNTP_CALC,
            // OP_POS_VALUE_VAT and OP_PRICE_WORK_CALC are selected and mapped, but no INSERT or
            // UPDATE here writes them. They only flow from the database into the table.
            tableMapping.ColumnMappings.Add("OP_POS_VALUE", "OP_POS_VALUE");
            tableMapping.ColumnMappings.Add("OP_POS_VALUE_DISC", "OP_POS_VALUE_DISC");
            tableMapping.ColumnMappings.Add("OP_DISCOUNT_VAL", "OP_DISCOUNT_VAL");
            tableMapping.ColumnMappings.Add("OP_DISCOUNTP_CALC", "OP_DISCOUNTP_CALC");
            tableMapping.ColumnMappings.Add("OP_POS_VALUE_VAT", "OP_POS_VALUE_VAT");
            tableMapping.ColumnMappings.Add("OP_CUSTOM01", "OP_CUSTOM01");
            tableMapping.ColumnMappings.Add("OP_CUSTOM02", "OP_CUSTOM02");
            tableMapping.ColumnMappings.Add("OP_CUSTOM03", "OP_CUSTOM03");
            tableMapping.ColumnMappings.Add("OP_CUSTOM04", "OP_CUSTOM04");
            tableMapping.ColumnMappings.Add("OP_CUSTOM05", "OP_CUSTOM05");
            tableMapping.ColumnMappings.Add("OP_CUSTOM06", "OP_CUSTOM06");
            tableMapping.ColumnMappings.Add("OP_CUSTOM07", "OP_CUSTOM07");
            tableMapping.ColumnMappings.Add("OP_CUSTOM08", "OP_CUSTOM08");
            tableMapping.ColumnMappings.Add("OP_CUSTOM10", "OP_CUSTOM10");
            tableMapping.ColumnMappings.Add("OP_CUSTOM09", "OP_CUSTOM09");
            tableMapping.ColumnMappings.Add("OP_PRICE_WORK_CALC", "OP_PRICE_WORK_CALC");
            // InitAdapter runs only while _adapter is null. This mapping is therefore added
            // exactly once per instance and is never duplicated in TableMappings.
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reading this.Connection rather than _connection means the command gets a connection
            // even when none was assigned yet, because the getter builds one from the settings.
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Delete matches on the two key columns only, compared against the row's Original
            // values. A line whose key was edited in memory is therefore still found under the key
            // it was loaded with. Quoted names are case-sensitive in Firebird. They match the
            // unquoted names used in the INSERT because both are in upper case, the form in which
            // unquoted names are stored.
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"ORPOSITIONS\" WHERE ((\"OP_OR_KEY\" = @Original_OP_OR_KEY) AND (\"OP_POS_K"+
                "EY\" = @Original_OP_POS_KEY))";
            // CommandType Text sends the string above as SQL. Its @ placeholders are bound from
            // the command's Parameters collection.
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // The parameter name must match the @Original_OP_OR_KEY placeholder in the DELETE
            // text, because the value is bound to the placeholder of that name.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OP_OR_KEY";
            // 20 for the order key and 13 for the position key are the sizes used for these keys
            // in every command here, including the order filter in InitCommandCollection. Keep
            // them in step when the key columns change.
            param.Size = 20;
            // IsNullable only describes the parameter. The typed Delete still throws on a null key
            // before any value reaches it.
            param.IsNullable = true;
            param.SourceColumn = "OP_OR_KEY";
            // The Original version is required for deletes: a row marked Deleted has no Current
            // version, so binding the current value would throw instead of sending the key.
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            // Added first, so the typed Delete writes the order key into Parameters[0]. The
            // position key follows as Parameters[1].
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OP_POS_KEY";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The insert runs on the same shared connection as every other command. The
            // open-and-close handling in the typed Insert therefore changes the state that the
            // other commands see while it runs.
            this._adapter.InsertCommand.Connection = this.Connection;
            // Only these columns are written on insert. Quantity, prices, discounts, dimensions,
            // the flag columns and the value columns are not in the list, so a new line gets
            // whatever the database supplies for them. They can be set afterwards only through an
            // update.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ORPOSITIONS
                         (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC, OP_MEMO_CUST, OP_MEMO_PROD, OP_UNIT, OP_NR_DELIVERY, OP_DATE_DELIVERY, OP_NR_INVOICE, OP_DATE_INVOICE, OP_PIC, OP_VAT, OP_ARTIKEL, OP_ART, 
                         OP_ROOM, OP_CATEGORY1, OP_CATEGORY2, OP_WH_PLACE, OP_CUSTOM01, OP_CUSTOM02, OP_CUSTOM03, OP_CUSTOM04, OP_CUSTOM05, OP_CUSTOM06, OP_CUSTOM07, OP_CUSTOM08, OP_CUSTOM10, 
                         OP_CUSTOM09)
VALUES        (@OP_OR_KEY, @OP_POS_KEY, @OP_POS_DESC, @OP_MEMO_CUST, @OP_MEMO_PROD, @OP_UNIT, @OP_NR_DELIVERY, @OP_DATE_DELIVERY, @OP_NR_INVOICE, @OP_DATE_INVOICE, @OP_PIC, 
                         @OP_VAT, @OP_ARTIKEL, @OP_ART, @OP_ROOM, @OP_CATEGORY1, @OP_CATEGORY2, @OP_WH_PLACE, @OP_CUSTOM01, @OP_CUSTOM02, @OP_CUSTOM03, @OP_CUSTOM04, @OP_CUSTOM05, @OP_CUSTOM06, 
                         @OP_CUSTOM07, @OP_CUSTOM08, @OP_CUSTOM10, @OP_CUSTOM09)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // With no SourceVersion set, insert parameters take the row's Current values when
            // DataAdapter.Update sends an added row.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Parameter 0 of the insert. Insert checks its order key argument before anything else
            // and throws ArgumentNullException before any parameter value is assigned.
            param.ParameterName = "@OP_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "OP_OR_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_KEY";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_DESC";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_DESC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_MEMO_CUST";
            // Binary blobs are bound from byte[] values. The typed Insert passes each memo as its
            // byte array or, when the argument is null, as DBNull.
            param.DbType = global::System.Data.DbType.Binary;
            // 2147483647 is int.MaxValue, so blob values bound here are not cut to any length.
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "OP_MEMO_CUST";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_MEMO_PROD";
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "OP_MEMO_PROD";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_UNIT";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "OP_UNIT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_NR_DELIVERY";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "OP_NR_DELIVERY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_DATE_DELIVERY";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_DATE_DELIVERY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_NR_INVOICE";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "OP_NR_INVOICE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_DATE_INVOICE";
            param.DbType = global::System.Data.DbType.DateTime;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_DATE_INVOICE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_PIC";
            // The picture is bound as Binary with the same int.MaxValue size as the memos. Insert
            // passes it as byte[] into Parameters[10].
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "OP_PIC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_VAT";
            // OP_VAT is the only Decimal among the insert parameters. Insert receives it as
            // decimal?, and a missing value is sent as DBNull.
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_VAT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_ARTIKEL";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_ARTIKEL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_ART";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_ART";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_ROOM";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_ROOM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CATEGORY1";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_CATEGORY1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CATEGORY2";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_CATEGORY2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_WH_PLACE";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_WH_PLACE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM01";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM01";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM02";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM02";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM03";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM03";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM04";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM04";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM05";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM05";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM06";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM06";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM07";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM07";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM08";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM08";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM10";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM10";
            // In the insert, OP_CUSTOM10 is Parameters[26] and OP_CUSTOM09 is Parameters[27]. This
            // matches their swapped order in the INSERT column list and in the VALUES list.
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM09";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM09";
            // The insert now holds 28 parameters, indices 0 to 27, in the same order as the VALUES
            // list and as the Insert arguments. Insert assigns them by those indices, so the three
            // lists must stay in step.
            this._adapter.InsertCommand.Parameters.Add(param);
            // The update command is created last. It holds 49 parameters: 47 for the SET list at
            // indices 0 to 46, and the two original key values at 47 and 48.
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // Every selected column except the six value columns is rewritten on each update.
            // Callers must pass all of them, including values they did not change, and a null
            // argument clears that column. The WHERE clause compares only the key, so values
            // another session changed since the row was loaded are replaced rather than detected.
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""ORPOSITIONS"" SET ""OP_OR_KEY"" = @OP_OR_KEY, ""OP_POS_KEY"" = @OP_POS_KEY, ""OP_POS_DESC"" = @OP_POS_DESC, ""OP_MEMO_CUST"" = @OP_MEMO_CUST, ""OP_MEMO_PROD"" = @OP_MEMO_PROD, ""OP_QTY"" = @OP_QTY, ""OP_UNIT"" = @OP_UNIT, ""OP_NR_DELIVERY"" = @OP_NR_DELIVERY, ""OP_DATE_DELIVERY"" = @OP_DATE_DELIVERY, ""OP_NR_INVOICE"" = @OP_NR_INVOICE, ""OP_DATE_INVOICE"" = @OP_DATE_INVOICE, ""OP_PRICE_MAT"" = @OP_PRICE_MAT, ""OP_PRICE_WORK"" = @OP_PRICE_WORK, ""OP_PRICE_WORKP"" = @OP_PRICE_WORKP, ""OP_WORK_H"" = @OP_WORK_H, ""OP_DISCOUNT"" = @OP_DISCOUNT, ""OP_DISCOUNTP"" = @OP_DISCOUNTP, ""OP_PIC"" = @OP_PIC, ""OP_VAT"" = @OP_VAT, ""OP_OPTION"" = @OP_OPTION, ""OP_HEAD_POS"" = @OP_HEAD_POS, ""OP_PROD_POS"" = @OP_PROD_POS, ""OP_QTY_IN_DRAWING"" = @OP_QTY_IN_DRAWING, ""OP_POS_W"" = @OP_POS_W, ""OP_POS_D"" = @OP_POS_D, ""OP_POS_H"" = @OP_POS_H, ""OP_ARTIKEL"" = @OP_ARTIKEL, ""OP_ART"" = @OP_ART, ""OP_ROOM"" = @OP_ROOM, ""OP_CATEGORY1"" = @OP_CATEGORY1, ""OP_CATEGORY2"" = @OP_CATEGORY2, ""OP_IS_MACRO"" = @OP_IS_MACRO, ""OP_IS_MODIFIED"" = @OP_IS_MODIFIED, ""OP_MC3D"" = @OP_MC3D, ""OP_QTY_PRODUCTION"" = @OP_QTY_PRODUCTION, ""OP_QTY_DELIVERY"" = @OP_QTY_DELIVERY, ""OP_WH_PLACE"" = @OP_WH_PLACE, ""OP_CUSTOM01"" = @OP_CUSTOM01, ""OP_CUSTOM02"" = @OP_CUSTOM02, ""OP_CUSTOM03"" = @OP_CUSTOM03, ""OP_CUSTOM04"" = @OP_CUSTOM04, ""OP_CUSTOM05"" = @OP_CUSTOM05, ""OP_CUSTOM06"" = @OP_CUSTOM06, ""OP_CUSTOM07"" = @OP_CUSTOM07, ""OP_CUSTOM08"" = @OP_CUSTOM08, ""OP_CUSTOM10"" = @OP_CUSTOM10, ""OP_CUSTOM09"" = @OP_CUSTOM09 WHERE ((""OP_OR_KEY"" = @Original_OP_OR_KEY) AND (""OP_POS_KEY"" = @Original_OP_POS_KEY))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameters 0 and 1 carry the new key from the row's Current version. Parameters 47
            // and 48 at the end carry the Original key for the WHERE clause. The typed Update
            // method addresses both pairs by these positions.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "OP_OR_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_KEY";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_DESC";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_DESC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_MEMO_CUST";
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "OP_MEMO_CUST";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_MEMO_PROD";
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "OP_MEMO_PROD";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Parameters[5]. From here the update covers columns the insert leaves out, such as
            // the quantity, prices, discounts, dimensions and flag columns. Each is bound with an
            // explicit Decimal or Int16 DbType.
            param.ParameterName = "@OP_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_QTY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_UNIT";
            param.Size = 3;
            param.IsNullable = true;
            param.SourceColumn = "OP_UNIT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_NR_DELIVERY";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "OP_NR_DELIVERY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_DATE_DELIVERY";
            param.DbType = global::System.Data.DbType.Date;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_DATE_DELIVERY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_NR_INVOICE";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "OP_NR_INVOICE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_DATE_INVOICE";
            param.DbType = global::System.Data.DbType.Date;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_DATE_INVOICE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Prices and discounts are Decimal parameters. The typed Update takes them as
            // decimal?, so each is sent either as a number or as DBNull.
            param.ParameterName = "@OP_PRICE_MAT";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OP_PRICE_MAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_PRICE_WORK";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OP_PRICE_WORK";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_PRICE_WORKP";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_PRICE_WORKP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_WORK_H";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_WORK_H";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_DISCOUNT";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OP_DISCOUNT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_DISCOUNTP";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_DISCOUNTP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_PIC";
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "OP_PIC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_VAT";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_VAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_OPTION";
            // The Int16 parameters hold short values, from -32768 to 32767; the typed Update takes
            // them as short?.
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OP_OPTION";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_HEAD_POS";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OP_HEAD_POS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_PROD_POS";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OP_PROD_POS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // OP_QTY_IN_DRAWING, OP_POS_W, OP_POS_D and OP_POS_H fill Parameters[22] to [25], all
            // as Decimal. The typed Update takes each of them as decimal?.
            param.ParameterName = "@OP_QTY_IN_DRAWING";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_QTY_IN_DRAWING";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_W";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_W";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_D";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_D";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_POS_H";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_H";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_ARTIKEL";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_ARTIKEL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_ART";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_ART";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_ROOM";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_ROOM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CATEGORY1";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_CATEGORY1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CATEGORY2";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_CATEGORY2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_IS_MACRO";
            // OP_IS_MACRO, OP_IS_MODIFIED and OP_MC3D are Parameters[31] to [33]. They are bound
            // as Int16 like the other short columns.
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OP_IS_MACRO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_IS_MODIFIED";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OP_IS_MODIFIED";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_MC3D";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OP_MC3D";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_QTY_PRODUCTION";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_QTY_PRODUCTION";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_QTY_DELIVERY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OP_QTY_DELIVERY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_WH_PLACE";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "OP_WH_PLACE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // Parameters[37] to [44] carry OP_CUSTOM01 to OP_CUSTOM08 in numeric order. Only 09
            // and 10 are swapped after them.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM01";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM01";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM02";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM02";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM03";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM03";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM04";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM04";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM05";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM05";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM06";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM06";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM07";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM07";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM08";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM08";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // CUSTOM10 comes before CUSTOM09 here, in the SET list and in the Update arguments, so
            // Parameters[45] is CUSTOM10 and [46] is CUSTOM09. Keep that order wherever
            // index-based code refers to them.
            param.ParameterName = "@OP_CUSTOM10";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM10";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OP_CUSTOM09";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "OP_CUSTOM09";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // These two must stay last, because the typed Update fills them as Parameters[47] and
            // [48]. Their Original source version keeps the WHERE clause on the key the row was
            // read with, even after the key columns were edited.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OP_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "OP_OR_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OP_POS_KEY";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OP_POS_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            // The update now holds 49 parameters. The typed Update fills every one of them before
            // it executes, so no value left over from an earlier call is sent.
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            // The connection string is copied from the setting when this connection is built.
            // Changing that setting later does not reach a connection that already exists; only a
            // newly built one picks it up.
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            // The connection string comes from the application settings. The connection is created
            // closed; Fill opens and closes it itself, and the typed methods open it only around
            // their own call.
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // Slot 0 selects all lines and slot 1 the lines of one order. Fill and GetData use
            // index 0, FillByOrKey and GetDataByOrKey index 1. Adding a query means growing this
            // array and keeping those indices.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[2];
            // Each select gets the connection current at this moment. A later Connection
            // assignment rebinds both through the setter's loop.
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Slot 0 has no WHERE clause and no ORDER BY. Fill and GetData therefore bring in
            // every line of every order, in whatever order the database returns them.
            this._commandCollection[0].CommandText = "SELECT        OP_OR_KEY, OP_POS_KEY, OP_POS_DESC,  OP_QTY, OP_UNIT, OP_NR_DELIVERY" +
                ", OP_DATE_DELIVERY, OP_NR_INVOICE, OP_DATE_INVOICE, OP_PRICE_MAT, OP_PRICE_WORK, "+
                "\r\n                         OP_PRICE_WORKP, OP_WORK_H, OP_DISCOUNT, OP_DISCO" +
                "UNTP, OP_PIC, OP_VAT, OP_OPTION, OP_HEAD_POS, OP_PROD_POS, OP_QTY_IN_DRAWING, OP" +
                "_POS_W, OP_POS_D, OP_POS_H, OP_ARTIKEL, OP_ART, \r\n                         OP" +
                "_ROOM, OP_CATEGORY1, OP_CATEGORY2, OP_IS_MACRO, OP_IS_MODIFIED, OP_MC3D, OP_QTY_" +
                "PRODUCTION, OP_QTY_DELIVERY, OP_WH_PLACE, OP_POS_VALUE, OP_POS_VALUE_DISC, OP_DIS" +
                "COUNT_VAL, \r\n                         OP_DISCOUNTP_CALC, OP_POS_VALUE_VAT, OP_CU" +
                "STOM01, OP_CUSTOM02, OP_CUSTOM03, OP_CUSTOM04, OP_CUSTOM05, OP_CUSTOM06, OP_CUSTO" +
                "M07, OP_C" +
                "USTOM08, OP_CUSTOM10, OP_CUSTOM09, \r\n                         OP_PRICE_WORK_CA" +
                "LC\r\nFROM            ORPOSITIONS";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            // Slot 1 also has no ORDER BY, so the lines of one order arrive in whatever order the
            // database returns them.
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            // This SELECT returns the same columns as slot 0 in a different order. Because the
            // table mapping matches by name, the filled table is the same either way.
            this._commandCollection[1].CommandText = "SELECT OP_ART, OP_ARTIKEL, OP_CATEGORY1, OP_CATEGORY2, OP_CUSTOM01, OP_CUSTOM02, OP" +
                "_CUSTOM03, OP_CUSTOM04, OP_CUSTOM05, OP_CUSTOM06, OP_CUSTOM07, OP_CUSTOM08, OP_CUS" +
                "TOM09, OP_CUSTOM10, OP_DATE_DELIVERY, OP_DATE_INVOICE, OP_DISCOUNT, OP_DISCOUNTP, OP" +
                "_DISCOUNTP_CALC, OP_DISCOUNT_VAL, OP_HEAD_POS, OP_IS_MACRO, OP_IS_MODIFIED, OP_MC3D, " +
                "OP_NR_" +
                "DELIVERY, OP_NR_INVOICE, OP_OPTION, OP_OR_KEY, OP_PIC, OP_POS_D, OP_POS_DESC, OP" +
                "_POS_H, OP_POS_KEY, OP_POS_VALUE, OP_POS_VALUE_DISC, OP_POS_VALUE_VAT, OP_POS_W, OP_P" +
                "RICE_MAT, OP_PRICE_WORK, OP_PRICE_WORKP, OP_PRICE_WORK_CALC, OP_PROD_POS, OP_QTY, OP_Q" +
                "TY_DELIVERY, OP_QTY_IN_DRAWING, OP_QTY_PRODUCTION, OP_ROOM, OP_UNIT, OP_VAT, OP_WH_PL" +
                "ACE, OP_WORK_H FROM ORPOSITIONS WHERE (OP_OR_KEY = @OP_OR_KEY)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            // The filter methods set this parameter's Value directly. SourceColumn matters only
            // when a DataAdapter copies row values into parameters during Update, which never
            // happens for a select.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Named @OP_OR_KEY to match the placeholder in the WHERE clause. It is Parameters[0]
            // of slot 1, the index both filter methods write to.
            param.ParameterName = "@OP_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "OP_OR_KEY";
            // This is the only parameter of either select. Slot 0 has none, so Fill and GetData
            // set no values before filling.
            this._commandCollection[1].Parameters.Add(param);
        }
        
        /// <summary>
        /// The DataObjectMethod attribute tags Fill as the default fill method for components that
        /// find data methods through that attribute. It does not change how the method runs.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.ORPOSITIONSDataTable dataTable) {
            // Fill and FillByOrKey share SelectCommand, so each call points it at its own query
            // before filling. It stays on whichever query ran last.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill off, fetched rows are added to the rows already in the table.
            // DataAdapter.Fill refreshes a row in place only when the table has a primary key that
            // matches it.
            if ((this.ClearBeforeFill == true)) {
                // Clear drops every row at once, including added, edited or deleted rows that were
                // not saved yet, and sends none of them. Example: a table with 5 rows and a
                // database with 3 lines ends with 3 rows, and Fill returns 3.
                dataTable.Clear();
            }
            // Returns the number of rows added or refreshed, which is 0 when the database has no
            // lines.
            int returnValue = this.Adapter.Fill(dataTable);
            // The count from the adapter is returned unchanged. It does not include rows removed
            // by Clear.
            return returnValue;
        }
        
        /// <summary>
        /// Unlike Fill, GetData always creates and returns its own table. Fill is the variant that
        /// keeps the caller's existing table object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSet1.ORPOSITIONSDataTable GetData() {
            // Like Fill, this points the shared SelectCommand at slot 0 and leaves it there
            // afterwards.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A new table is filled, so ClearBeforeFill plays no part here.
            DataSet1.ORPOSITIONSDataTable dataTable = new DataSet1.ORPOSITIONSDataTable();
            // The count Fill returns is not kept; only the table is returned.
            this.Adapter.Fill(dataTable);
            // A new table is returned on every call, so edits made to one result do not show up in
            // the next.
            return dataTable;
        }
        
        /// <summary>
        /// Loads the lines of one order into an existing table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByOrKey(DataSet1.ORPOSITIONSDataTable dataTable, string OP_OR_KEY) {
            // SelectCommand is switched to the filtered query before the null check, so it stays
            // switched even when the call throws.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // A null order key throws before any query runs. A key that matches no order fills
            // nothing and returns 0.
            if ((OP_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OP_OR_KEY");
            }
            else {
                // The cast to string changes nothing at run time. The key is stored as the
                // parameter value and stays on the shared slot 1 command until the next filtered
                // call replaces it.
                this.Adapter.SelectCommand.Parameters[0].Value = ((string)(OP_OR_KEY));
            }
            // The same ClearBeforeFill rule as in Fill: with it on, lines of other orders already
            // in the table are removed.
            if ((this.ClearBeforeFill == true)) {
                // Example: a table holding 6 lines of order A is filled with order B's 2 lines. It
                // ends with 2 rows when the flag is on, and with 8 when the flag is off and no row
                // of order B was already present.
                dataTable.Clear();
            }
            // Returns the count of lines of that order that were added or refreshed. It is 0 for
            // an unknown key or for an order with no lines.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new table holding only the lines of one order. A null key throws, and an
        /// unknown key gives an empty table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DataSet1.ORPOSITIONSDataTable GetDataByOrKey(string OP_OR_KEY) {
            // Uses the same slot 1 command as FillByOrKey, so the two share its parameter and both
            // leave SelectCommand switched to it.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // The same null rule as in FillByOrKey: the exception comes after SelectCommand was
            // switched and before any query runs.
            if ((OP_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OP_OR_KEY");
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = ((string)(OP_OR_KEY));
            }
            // A fresh table, so neither an earlier result nor the ClearBeforeFill flag plays any
            // part.
            DataSet1.ORPOSITIONSDataTable dataTable = new DataSet1.ORPOSITIONSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Returns the count of rows the adapter sent successfully, which is 0 when the table has
        /// no pending changes. The adapter copies each row's values into the same parameter objects
        /// that the typed Insert, Update and Delete use, overwriting the values those calls left
        /// behind.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.ORPOSITIONSDataTable dataTable) {
            // DataAdapter.Update sends each changed row according to its RowState. Added rows use
            // InsertCommand, Modified rows UpdateCommand and Deleted rows DeleteCommand, and
            // unchanged rows are skipped. A command that affects no row raises
            // DBConcurrencyException, for example when the line was deleted elsewhere. Rows that
            // succeed are accepted, so their Original values become the current ones.
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Only the table reached through the mapping named ORPOSITIONS is sent. Other tables in
        /// the data set are not sent here, even when they hold changes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            // "ORPOSITIONS" must match the DataSetTable name given to the mapping in InitAdapter,
            // or the table is not found.
            return this.Adapter.Update(dataSet, "ORPOSITIONS");
        }
        
        /// <summary>
        /// A row whose RowState is Unchanged sends nothing, and the call returns 0. An Added,
        /// Modified or Deleted row runs the matching write command once.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // The single row is wrapped in an array so it takes the same path as a batch of rows.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// The rows are sent in array order, each with the command for its RowState, and the total
        /// count is returned. An empty array returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes one line by its full key. Both key parts are required, and a null one throws
        /// before the connection is touched. The call returns the number of rows deleted, which is
        /// 0 when no line has that key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_OP_OR_KEY, string Original_OP_POS_KEY) {
            // The order key is checked first. With both keys null, the exception therefore names
            // Original_OP_OR_KEY.
            if ((Original_OP_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_OP_OR_KEY");
            }
            else {
                // The values are set directly here, so the Original source version on these
                // parameters plays no part. It matters only when the adapter copies values from a
                // row.
                this.Adapter.DeleteCommand.Parameters[0].Value = ((string)(Original_OP_OR_KEY));
            }
            if ((Original_OP_POS_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_OP_POS_KEY");
            }
            else {
                // If the position key is null, the order key has already been written into
                // Parameters[0] and stays there, but nothing has run.
                this.Adapter.DeleteCommand.Parameters[1].Value = ((string)(Original_OP_POS_KEY));
            }
            // The earlier state is saved so that the finally block closes only a connection this
            // method opened itself. A connection the caller opened, for instance to run several
            // calls in one transaction, stays open. The test uses a bitwise and because
            // ConnectionState is a flags enum.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // The connection opened here is shared by every command, so the other commands see
                // it open until the finally block closes it again.
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // ExecuteNonQuery returns the count the DELETE removed. A database error leaves
                // through the finally block, which still restores the connection state.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Only a connection found exactly Closed is closed again; one found in any other
                // state is left as it was.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Adds one line. Both keys are required and throw ArgumentNullException when null. A null
        /// reference argument, or a Nullable with no value, is sent as DBNull so the column is
        /// stored as NULL. The call returns the number of rows inserted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string OP_OR_KEY, string OP_POS_KEY, string OP_POS_DESC, byte[] OP_MEMO_CUST, byte[] OP_MEMO_PROD, string OP_UNIT, string OP_NR_DELIVERY, global::System.Nullable<System.DateTime> OP_DATE_DELIVERY, string OP_NR_INVOICE, global::System.Nullable<System.DateTime> OP_DATE_INVOICE, byte[] OP_PIC, global::System.Nullable<decimal> OP_VAT, string OP_ARTIKEL, string OP_ART, string OP_ROOM, string OP_CATEGORY1, string OP_CATEGORY2, string OP_WH_PLACE, string OP_CUSTOM01, string OP_CUSTOM02, string OP_CUSTOM03, string OP_CUSTOM04, string OP_CUSTOM05, string OP_CUSTOM06, string OP_CUSTOM07, string OP_CUSTOM08, string OP_CUSTOM10, string OP_CUSTOM09) {
            // The arguments map one to one onto Parameters[0] to [27] in declaration order. The
            // argument list, the VALUES list and the parameter list must stay in step.
            if ((OP_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OP_OR_KEY");
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(OP_OR_KEY));
            }
            // When OP_POS_KEY is null, the order key is already stored in Parameters[0]. The
            // exception leaves it there without running the insert.
            if ((OP_POS_KEY == null)) {
                throw new global::System.ArgumentNullException("OP_POS_KEY");
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(OP_POS_KEY));
            }
            // A null optional string, blob or date is sent as DBNull rather than as an empty
            // value.
            if ((OP_POS_DESC == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(OP_POS_DESC));
            }
            // A null memo becomes DBNull. An empty byte array is not null, so it is passed on as
            // the array itself.
            if ((OP_MEMO_CUST == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((byte[])(OP_MEMO_CUST));
            }
            if ((OP_MEMO_PROD == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((byte[])(OP_MEMO_PROD));
            }
            // An empty string is not null either, so it is passed on as the empty string, not as
            // DBNull.
            if ((OP_UNIT == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(OP_UNIT));
            }
            if ((OP_NR_DELIVERY == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(OP_NR_DELIVERY));
            }
            // Nullable dates are tested with HasValue, the reverse of the null tests above: a
            // value goes through, and no value becomes DBNull.
            if ((OP_DATE_DELIVERY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((System.DateTime)(OP_DATE_DELIVERY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((OP_NR_INVOICE == null)) {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((string)(OP_NR_INVOICE));
            }
            if ((OP_DATE_INVOICE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((System.DateTime)(OP_DATE_INVOICE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((OP_PIC == null)) {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((byte[])(OP_PIC));
            }
            // Example: OP_VAT given as 19.0m is sent as that decimal, while OP_VAT given as null
            // is sent as DBNull.
            if ((OP_VAT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((decimal)(OP_VAT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((OP_ARTIKEL == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(OP_ARTIKEL));
            }
            if ((OP_ART == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((string)(OP_ART));
            }
            if ((OP_ROOM == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(OP_ROOM));
            }
            if ((OP_CATEGORY1 == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((string)(OP_CATEGORY1));
            }
            if ((OP_CATEGORY2 == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(OP_CATEGORY2));
            }
            if ((OP_WH_PLACE == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(OP_WH_PLACE));
            }
            // Custom fields 01 to 08 fill Parameters[18] to [25] in order.
            if ((OP_CUSTOM01 == null)) {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((string)(OP_CUSTOM01));
            }
            if ((OP_CUSTOM02 == null)) {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = ((string)(OP_CUSTOM02));
            }
            if ((OP_CUSTOM03 == null)) {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = ((string)(OP_CUSTOM03));
            }
            if ((OP_CUSTOM04 == null)) {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = ((string)(OP_CUSTOM04));
            }
            if ((OP_CUSTOM05 == null)) {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((string)(OP_CUSTOM05));
            }
            if ((OP_CUSTOM06 == null)) {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = ((string)(OP_CUSTOM06));
            }
            if ((OP_CUSTOM07 == null)) {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((string)(OP_CUSTOM07));
            }
            if ((OP_CUSTOM08 == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(OP_CUSTOM08));
            }
            if ((OP_CUSTOM10 == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(OP_CUSTOM10));
            }
            if ((OP_CUSTOM09 == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((string)(OP_CUSTOM09));
            }
            // The same rule as in Delete: the connection is opened only if needed and closed only
            // if this call opened it.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Any database error, such as a rejected key, leaves ExecuteNonQuery as an
                // exception after the finally block has restored the connection state.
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
        /// Declared virtual like the other public methods, so a subclass can replace it. The
        /// key-preserving overload below calls this one through this.Update, so an override changes
        /// both.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string OP_OR_KEY, string OP_POS_KEY, string OP_POS_DESC, byte[] OP_MEMO_CUST, byte[] OP_MEMO_PROD, decimal OP_QTY, string OP_UNIT, string OP_NR_DELIVERY, global::System.Nullable<System.DateTime> OP_DATE_DELIVERY, string OP_NR_INVOICE, global::System.Nullable<System.DateTime> OP_DATE_INVOICE, global::System.Nullable<decimal> OP_PRICE_MAT, global::System.Nullable<decimal> OP_PRICE_WORK, global::System.Nullable<decimal> OP_PRICE_WORKP, global::System.Nullable<decimal> OP_WORK_H, global::System.Nullable<decimal> OP_DISCOUNT, global::System.Nullable<decimal> OP_DISCOUNTP, byte[] OP_PIC, global::System.Nullable<decimal> OP_VAT, global::System.Nullable<short> OP_OPTION, global::System.Nullable<short> OP_HEAD_POS, global::System.Nullable<short> OP_PROD_POS, global::System.Nullable<decimal> OP_QTY_IN_DRAWING, global::System.Nullable<decimal> OP_POS_W, global::System.Nullable<decimal> OP_POS_D, global::System.Nullable<decimal> OP_POS_H, string OP_ARTIKEL, string OP_ART, string OP_ROOM, string OP_CATEGORY1, string OP_CATEGORY2, global::System.Nullable<short> OP_IS_MACRO, global::System.Nullable<short> OP_IS_MODIFIED, global::System.Nullable<short> OP_MC3D, global::System.Nullable<decimal> OP_QTY_PRODUCTION, global::System.Nullable<decimal> OP_QTY_DELIVERY, string OP_WH_PLACE, string OP_CUSTOM01, string OP_CUSTOM02, string OP_CUSTOM03, string OP_CUSTOM04, string OP_CUSTOM05, string OP_CUSTOM06, string OP_CUSTOM07, string OP_CUSTOM08, string OP_CUSTOM10, string OP_CUSTOM09, string Original_OP_OR_KEY, string Original_OP_POS_KEY) {
            // Writes every column of one line in a single statement. The first two arguments are
            // the new key and the last two find the row. For example, to move position "A" of an
            // order to "B", pass OP_POS_KEY "B" and Original_OP_POS_KEY "A", with the order key
            // the same in both places. The call returns the number of rows changed. That is 0 when
            // no line has the original key, and no exception is raised for it here, unlike the
            // DataAdapter path.
            if ((OP_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OP_OR_KEY");
            }
            else {
                // Parameters[0] and [1] feed the SET clause, so the key columns are written on
                // every call, even when the new key equals the original one.
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(OP_OR_KEY));
            }
            if ((OP_POS_KEY == null)) {
                throw new global::System.ArgumentNullException("OP_POS_KEY");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(OP_POS_KEY));
            }
            // From here each argument lands in the parameter with the same position, up to
            // Parameters[46], following the SET clause order.
            if ((OP_POS_DESC == null)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(OP_POS_DESC));
            }
            if ((OP_MEMO_CUST == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((byte[])(OP_MEMO_CUST));
            }
            if ((OP_MEMO_PROD == null)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((byte[])(OP_MEMO_PROD));
            }
            // OP_QTY is a plain decimal, so an update through this method always writes a quantity
            // and cannot set it to NULL.
            this.Adapter.UpdateCommand.Parameters[5].Value = ((decimal)(OP_QTY));
            if ((OP_UNIT == null)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((string)(OP_UNIT));
            }
            if ((OP_NR_DELIVERY == null)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((string)(OP_NR_DELIVERY));
            }
            // A DateTime? without a value is sent as DBNull, which clears the stored date.
            if ((OP_DATE_DELIVERY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((System.DateTime)(OP_DATE_DELIVERY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((OP_NR_INVOICE == null)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(OP_NR_INVOICE));
            }
            if ((OP_DATE_INVOICE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((System.DateTime)(OP_DATE_INVOICE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // Each decimal? without a value is sent as DBNull, so omitting a price or discount
            // clears it rather than keeping the old amount.
            if ((OP_PRICE_MAT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((decimal)(OP_PRICE_MAT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((OP_PRICE_WORK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((decimal)(OP_PRICE_WORK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((OP_PRICE_WORKP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((decimal)(OP_PRICE_WORKP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((OP_WORK_H.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((decimal)(OP_WORK_H.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OP_DISCOUNT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((decimal)(OP_DISCOUNT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OP_DISCOUNTP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((decimal)(OP_DISCOUNTP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            // Example: passing null for OP_PIC on a line that has a picture sends DBNull, and
            // after the update that line's picture column is NULL.
            if ((OP_PIC == null)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((byte[])(OP_PIC));
            }
            if ((OP_VAT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(OP_VAT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            // A short? without a value is sent as DBNull, in the same way as the decimals above.
            if ((OP_OPTION.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((short)(OP_OPTION.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((OP_HEAD_POS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((short)(OP_HEAD_POS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((OP_PROD_POS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((short)(OP_PROD_POS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((OP_QTY_IN_DRAWING.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((decimal)(OP_QTY_IN_DRAWING.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((OP_POS_W.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((decimal)(OP_POS_W.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((OP_POS_D.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((decimal)(OP_POS_D.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((OP_POS_H.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((decimal)(OP_POS_H.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((OP_ARTIKEL == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(OP_ARTIKEL));
            }
            if ((OP_ART == null)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(OP_ART));
            }
            if ((OP_ROOM == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(OP_ROOM));
            }
            if ((OP_CATEGORY1 == null)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(OP_CATEGORY1));
            }
            if ((OP_CATEGORY2 == null)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((string)(OP_CATEGORY2));
            }
            // The three short flags at [31] to [33] follow the same HasValue rule as OP_OPTION.
            if ((OP_IS_MACRO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((short)(OP_IS_MACRO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((OP_IS_MODIFIED.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((short)(OP_IS_MODIFIED.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((OP_MC3D.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((short)(OP_MC3D.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((OP_QTY_PRODUCTION.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((decimal)(OP_QTY_PRODUCTION.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((OP_QTY_DELIVERY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((decimal)(OP_QTY_DELIVERY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((OP_WH_PLACE == null)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((string)(OP_WH_PLACE));
            }
            if ((OP_CUSTOM01 == null)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((string)(OP_CUSTOM01));
            }
            if ((OP_CUSTOM02 == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(OP_CUSTOM02));
            }
            if ((OP_CUSTOM03 == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(OP_CUSTOM03));
            }
            if ((OP_CUSTOM04 == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((string)(OP_CUSTOM04));
            }
            if ((OP_CUSTOM05 == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((string)(OP_CUSTOM05));
            }
            if ((OP_CUSTOM06 == null)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((string)(OP_CUSTOM06));
            }
            if ((OP_CUSTOM07 == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((string)(OP_CUSTOM07));
            }
            if ((OP_CUSTOM08 == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(OP_CUSTOM08));
            }
            if ((OP_CUSTOM10 == null)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((string)(OP_CUSTOM10));
            }
            if ((OP_CUSTOM09 == null)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((string)(OP_CUSTOM09));
            }
            // The original key is checked only after all other parameters have been assigned. A
            // null here throws with those values already written into the command, but before
            // anything is executed.
            if ((Original_OP_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_OP_OR_KEY");
            }
            else {
                // Example: with Original_OP_OR_KEY "A" and Original_OP_POS_KEY "1", only the line
                // with exactly that key pair is rewritten, and the call returns 1 if it exists.
                this.Adapter.UpdateCommand.Parameters[47].Value = ((string)(Original_OP_OR_KEY));
            }
            if ((Original_OP_POS_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_OP_POS_KEY");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((string)(Original_OP_POS_KEY));
            }
            // The same open-and-restore rule as in Delete and Insert applies to the update
            // command's connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // Any database error, for instance from a constraint on a changed key, leaves
                // ExecuteNonQuery as an exception after the finally block has closed any
                // connection this call opened.
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Takes the same column values as the full Update overload, without the two new key
        /// values. Use it when a line's order key and position key do not change. The result is the
        /// same count of affected rows: 0 when no line has the given original key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string OP_POS_DESC, byte[] OP_MEMO_CUST, byte[] OP_MEMO_PROD, decimal OP_QTY, string OP_UNIT, string OP_NR_DELIVERY, global::System.Nullable<System.DateTime> OP_DATE_DELIVERY, string OP_NR_INVOICE, global::System.Nullable<System.DateTime> OP_DATE_INVOICE, global::System.Nullable<decimal> OP_PRICE_MAT, global::System.Nullable<decimal> OP_PRICE_WORK, global::System.Nullable<decimal> OP_PRICE_WORKP, global::System.Nullable<decimal> OP_WORK_H, global::System.Nullable<decimal> OP_DISCOUNT, global::System.Nullable<decimal> OP_DISCOUNTP, byte[] OP_PIC, global::System.Nullable<decimal> OP_VAT, global::System.Nullable<short> OP_OPTION, global::System.Nullable<short> OP_HEAD_POS, global::System.Nullable<short> OP_PROD_POS, global::System.Nullable<decimal> OP_QTY_IN_DRAWING, global::System.Nullable<decimal> OP_POS_W, global::System.Nullable<decimal> OP_POS_D, global::System.Nullable<decimal> OP_POS_H, string OP_ARTIKEL, string OP_ART, string OP_ROOM, string OP_CATEGORY1, string OP_CATEGORY2, global::System.Nullable<short> OP_IS_MACRO, global::System.Nullable<short> OP_IS_MODIFIED, global::System.Nullable<short> OP_MC3D, global::System.Nullable<decimal> OP_QTY_PRODUCTION, global::System.Nullable<decimal> OP_QTY_DELIVERY, string OP_WH_PLACE, string OP_CUSTOM01, string OP_CUSTOM02, string OP_CUSTOM03, string OP_CUSTOM04, string OP_CUSTOM05, string OP_CUSTOM06, string OP_CUSTOM07, string OP_CUSTOM08, string OP_CUSTOM10, string OP_CUSTOM09, string Original_OP_OR_KEY, string Original_OP_POS_KEY) {
            // This overload keeps the line's key unchanged. The original key values are passed
            // again as the new OP_OR_KEY and OP_POS_KEY, so the SET clause writes the same key
            // back. Because the called overload checks its first argument first, a null
            // Original_OP_OR_KEY is reported there under the name "OP_OR_KEY", not
            // "Original_OP_OR_KEY".
            return this.Update(Original_OP_OR_KEY, Original_OP_POS_KEY, OP_POS_DESC, OP_MEMO_CUST, OP_MEMO_PROD, OP_QTY, OP_UNIT, OP_NR_DELIVERY, OP_DATE_DELIVERY, OP_NR_INVOICE, OP_DATE_INVOICE, OP_PRICE_MAT, OP_PRICE_WORK, OP_PRICE_WORKP, OP_WORK_H, OP_DISCOUNT, OP_DISCOUNTP, OP_PIC, OP_VAT, OP_OPTION, OP_HEAD_POS, OP_PROD_POS, OP_QTY_IN_DRAWING, OP_POS_W, OP_POS_D, OP_POS_H, OP_ARTIKEL, OP_ART, OP_ROOM, OP_CATEGORY1, OP_CATEGORY2, OP_IS_MACRO, OP_IS_MODIFIED, OP_MC3D, OP_QTY_PRODUCTION, OP_QTY_DELIVERY, OP_WH_PLACE, OP_CUSTOM01, OP_CUSTOM02, OP_CUSTOM03, OP_CUSTOM04, OP_CUSTOM05, OP_CUSTOM06, OP_CUSTOM07, OP_CUSTOM08, OP_CUSTOM10, OP_CUSTOM09, Original_OP_OR_KEY, Original_OP_POS_KEY);
        }
    }
}

#pragma warning restore 1591
