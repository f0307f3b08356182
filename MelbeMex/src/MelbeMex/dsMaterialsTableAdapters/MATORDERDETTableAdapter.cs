/*
 * Reads and writes the order lines kept in the MATORDERDET table of a Firebird database. It does
 * this through one FbDataAdapter, one FbConnection and an array of four SELECT commands, and each
 * of these is built only when first asked for. Every Fill or GetData method first points the
 * adapter's SelectCommand at its own query from that array and then fills a typed DataTable; three
 * of the four queries join material, supplier, stock and contact tables to add columns that are
 * only read. Saving goes one of two ways: the table, DataSet and row overloads of Update let
 * DataAdapter.Update choose insert, update or delete for each row from its RowState, while Insert,
 * the two argument-list Update overloads and Delete set parameters by position and open and close
 * the shared connection themselves. The Connection and Transaction setters push their value into
 * every command, and they build the adapter and the command array on the way if these do not exist
 * yet.
 */
#pragma warning disable 1591

namespace MelbeMex.dsMaterialsTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class MATORDERDETTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// These fields are shared by all methods. The adapter, the connection and the array of
        /// query commands are each created once, on first use, and then reused.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        /// <summary>
        /// Stays null until the Connection getter or setter first runs. After that, the insert,
        /// update and delete commands and all four query commands are given this same object, so
        /// opening it for one command opens it for all of them until Connection is assigned again.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        /// <summary>
        /// Starts null and is written only by the Transaction setter. The getter hands back the
        /// stored object unchanged, and nothing in this class clears it when the transaction ends,
        /// so the commands keep it until another value or null is assigned.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        /// <summary>
        /// Once built it holds four commands at fixed indexes and is never rebuilt. Whatever is set
        /// on those commands, such as a connection, a transaction or the last key written to
        /// command 3, therefore carries over from one fill to the next.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        /// <summary>
        /// This field backs ClearBeforeFill, which the constructor sets to true.
        /// </summary>
        private bool _clearBeforeFill;
        
        /// <summary>
        /// The constructor only sets ClearBeforeFill. No connection, adapter or command exists
        /// until a property or method first asks for one, so constructing an instance does not read
        /// the connection string from the settings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public MATORDERDETTableAdapter() {
            // By default each Fill empties the table first, so the table ends up holding only the
            // rows of the last query.
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Access is protected internal so code in the same assembly, or a derived adapter, can set
        /// extra options such as timeouts on the commands.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                // The adapter and its insert, update and delete commands are built on first
                // access, not in the constructor. A component created only to set properties opens
                // nothing.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        /// <summary>
        /// The getter builds the connection from the settings on first use. The setter rebinds
        /// every command, building the adapter and the command array first if needed. Neither of
        /// them opens or closes the connection; the fill methods, DataAdapter.Update and the
        /// Insert, Update and Delete methods do that when they run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            get {
                // When the connection is built here, InitAdapter and InitCommandCollection both
                // read it through this getter, so all commands share one FbConnection.
                if ((this._connection == null)) {
                    // InitConnection only creates the object and assigns its connection string, so
                    // reading this getter does not open a database session.
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is set before Adapter is read. Reading Adapter the first time runs
                // InitAdapter, which takes this.Connection, so its commands already get the new
                // connection. If the order is swapped, a lazily built adapter would create and
                // bind a connection from the settings first.
                this._connection = value;
                // InitAdapter creates all three write commands, so after the Adapter read these
                // tests pass unless code with access to Adapter has since set one of the commands
                // to null. A command keeps the connection it was given when it was built until it
                // is reassigned here.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // The four query commands are kept apart from the adapter's commands, so they have
                // to be rebound one by one. The loop forces the collection to be built if it did
                // not exist yet.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Internal, like Connection. Assigning a transaction reaches the four query commands and
        /// the three write commands, so fills, DataAdapter.Update and the direct Insert, Update and
        /// Delete calls all run inside it. Assigning null takes all seven commands back out of it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                // Every command must carry the transaction, or it runs outside it. ADO.NET
                // requires the transaction to belong to the same connection the commands use, so
                // set Connection first.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    // Reading CommandCollection here builds the four query commands if they did
                    // not exist yet, and each one takes the Connection that is current at that
                    // moment. That connection is the one the transaction has to belong to.
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Reading Adapter here builds it if needed. Because of that, the insert, update
                // and delete commands receive the transaction even when they did not exist before.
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
        /// The array is built on first read. Indexes 0 to 3 are the four SELECT statements used by
        /// the Fill and GetData methods.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    // InitCommandCollection reads this.Connection, so the first read of this
                    // property can also create the connection from the settings.
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// Only the four Fill methods read this flag; the GetData methods always start from a new
        /// table. With the flag set to false, fills add up in one table. For example,
        /// FillBySuppMatStocMatKey for an order with three lines and then for one with two lines
        /// leaves five rows, given one stock row per material, and the second call returns 2.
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
        /// Builds the adapter in one pass: the table mapping first, then DeleteCommand,
        /// InsertCommand and UpdateCommand with their parameters. The Insert, Update and Delete
        /// methods rely on the order of parameters set here when they assign Parameters[n] by
        /// position. DataAdapter.Update instead fills the same parameters from a DataRow, using
        /// SourceColumn and SourceVersion.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            // Fill reads its result set as source table "Table". This mapping routes it into the
            // MATORDERDET DataTable and binds each result column to the DataColumn of the same
            // name. A result column with no mapping is handled according to the adapter's
            // MissingMappingAction, which is not changed here.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "MATORDERDET";
            tableMapping.ColumnMappings.Add("MOD_ID", "MOD_ID");
            tableMapping.ColumnMappings.Add("MOD_MO_KEY", "MOD_MO_KEY");
            tableMapping.ColumnMappings.Add("MOD_SUPP", "MOD_SUPP");
            tableMapping.ColumnMappings.Add("MOD_MAT", "MOD_MAT");
            tableMapping.ColumnMappings.Add("MOD_QTY", "MOD_QTY");
            tableMapping.ColumnMappings.Add("MOD_DISC1", "MOD_DISC1");
            tableMapping.ColumnMappings.Add("MOD_DISC2", "MOD_DISC2");
            tableMapping.ColumnMappings.Add("MOD_DISC3", "MOD_DISC3");
            tableMapping.ColumnMappings.Add("MOD_DISC4", "MOD_DISC4");
            tableMapping.ColumnMappings.Add("MOD_PRICE", "MOD_PRICE");
            tableMapping.ColumnMappings.Add("MOD_IDX", "MOD_IDX");
            tableMapping.ColumnMappings.Add("MOD_ORDER_NR", "MOD_ORDER_NR");
            // MOD_PRICE_DISC is read by every SELECT but has no insert or update parameter, so its
            // value is never sent to the database from here.
            tableMapping.ColumnMappings.Add("MOD_PRICE_DISC", "MOD_PRICE_DISC");
            tableMapping.ColumnMappings.Add("MOD_MAT_SUPP_NR", "MOD_MAT_SUPP_NR");
            // MAT_DESC, SUPP_NAME1, MST_QTY, MAT_O_UN, MAT_KEY2, MST_QTY_MIN, MS_O_UN and the
            // SUPPCO columns come only from the join queries. No insert or update parameter reads
            // them, so edits to them in the DataTable are never written back.
            tableMapping.ColumnMappings.Add("MAT_DESC", "MAT_DESC");
            tableMapping.ColumnMappings.Add("SUPP_NAME1", "SUPP_NAME1");
            tableMapping.ColumnMappings.Add("MOD_STATUS", "MOD_STATUS");
            tableMapping.ColumnMappings.Add("MST_QTY", "MST_QTY");
            tableMapping.ColumnMappings.Add("MAT_O_UN", "MAT_O_UN");
            tableMapping.ColumnMappings.Add("MOD_QTY_ORDER", "MOD_QTY_ORDER");
            tableMapping.ColumnMappings.Add("MOD_QTY_CALC", "MOD_QTY_CALC");
            tableMapping.ColumnMappings.Add("MOD_ADDCHGP", "MOD_ADDCHGP");
            tableMapping.ColumnMappings.Add("MOD_SUPP_COST", "MOD_SUPP_COST");
            tableMapping.ColumnMappings.Add("MOD_QTY_STR", "MOD_QTY_STR");
            tableMapping.ColumnMappings.Add("MOD_SUPP_REM", "MOD_SUPP_REM");
            tableMapping.ColumnMappings.Add("MOD_DESCS", "MOD_DESCS");
            tableMapping.ColumnMappings.Add("MOD_REMARK", "MOD_REMARK");
            tableMapping.ColumnMappings.Add("MOD_DEL_TERM", "MOD_DEL_TERM");
            tableMapping.ColumnMappings.Add("MAT_KEY2", "MAT_KEY2");
            tableMapping.ColumnMappings.Add("MOD_BATCH_NR", "MOD_BATCH_NR");
            tableMapping.ColumnMappings.Add("MST_QTY_MIN", "MST_QTY_MIN");
            tableMapping.ColumnMappings.Add("MOD_QTY_DELIVERY", "MOD_QTY_DELIVERY");
            tableMapping.ColumnMappings.Add("MS_O_UN", "MS_O_UN");
            tableMapping.ColumnMappings.Add("MOD_PRICE_CALC", "MOD_PRICE_CALC");
            tableMapping.ColumnMappings.Add("SUPPCO_DEP", "SUPPCO_DEP");
            tableMapping.ColumnMappings.Add("SUPPCO_ID", "SUPPCO_ID");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // This read of this.Connection inside InitAdapter creates the connection from the
            // settings if none was assigned earlier, and the insert and update commands below
            // receive the same object.
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Rows are deleted by key alone. Deleting a key that no longer exists affects 0 rows.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM ""MATORDERDET"" WHERE ((""MOD_ID"" = @Original_MOD_ID))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // One variable is reused for every parameter, but a new FbParameter is created before
            // each one is set up. No parameter object is therefore shared between two commands,
            // which ADO.NET would refuse when adding it to the second collection.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // The name has to match the placeholder in CommandText, because the value is bound to
            // that placeholder by this name.
            param.ParameterName = "@Original_MOD_ID";
            // Int32 with size 4 matches the int argument of Delete and the MOD_ID column mapping.
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            // SourceColumn tells DataAdapter.Update which DataRow column feeds this parameter.
            // Delete(int) does not use it and writes Value directly.
            param.SourceColumn = "MOD_ID";
            // The Original version is used because a deleted DataRow has no Current version to
            // read the key from.
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO MATORDERDET\r\n                         (MOD_ID, MOD_MO_KEY, MOD_SUPP, MOD_MAT, MOD_QTY, MOD_DISC1, MOD_DISC2, MOD_DISC3, MOD_DISC4, MOD_PRICE, MOD_IDX, MOD_ORDER_NR, MOD_MAT_SUPP_NR, MOD_STATUS, MOD_ADDCHGP, \r\n" +
                "                         MOD_SUPP_COST, MOD_QTY_STR, MOD_SUPP_REM, MOD_DESCS, MOD_REMARK, MOD_DEL_TERM, MOD_QTY_ORDER, MOD_QTY_CALC, MOD_BATCH_NR, MOD_QTY_DELIVERY, MOD_PRICE_CALC)\r\n" +
                "VALUES        (@MOD_ID, @MOD_MO_KEY, @MOD_SUPP, @MOD_MAT, @MOD_QTY, @MOD_DISC1, @MOD_DISC2, @MOD_DISC3, @MOD_DISC4, @MOD_PRICE, @MOD_IDX, @MOD_ORDER_NR, @MOD_MAT_SUPP_NR, \r\n" +
                "                         @MOD_STATUS, @MOD_ADDCHGP, @MOD_SUPP_COST, @MOD_QTY_STR, @MOD_SUPP_REM, @MOD_DESCS, @MOD_REMARK, @MOD_DEL_TERM, @MOD_QTY_ORDER, @MOD_QTY_CALC, @MOD_BATCH_NR, \r\n" +
                "                         @MOD_QTY_DELIVERY, @MOD_PRICE_CALC)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // MOD_ID is supplied by the caller, not generated here. A key that already exists is
            // passed to the database as it is.
            param.ParameterName = "@MOD_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            // No SourceVersion is set on the insert parameters, so DataAdapter.Update reads each
            // row's Current version, the only version an Added row has.
            param.SourceColumn = "MOD_ID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // String parameters such as this one get a Size but no DbType. Size 20 here matches
            // @MOD_MO_KEY on UpdateCommand and on query command 3, so all three take keys of the
            // same length.
            param.ParameterName = "@MOD_MO_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MOD_MO_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_SUPP";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MOD_SUPP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_MAT";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MOD_MAT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // The same DbType and Size pairs are repeated for each column in the UpdateCommand
            // list below. A change to a column's type or length has to be made in both lists, and
            // in the matching method argument.
            param.ParameterName = "@MOD_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC3";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC4";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            // This parameter reads its row value from the MOD_PRICE column of the DataTable.
            param.SourceColumn = "MOD_PRICE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_IDX";
            // On InsertCommand, MOD_IDX and MOD_STATUS are Int32 with Size 2, matching the int?
            // arguments of Insert. UpdateCommand declares the same two columns as Int16 to match
            // the short? arguments of Update.
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MOD_IDX";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_ORDER_NR";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MOD_ORDER_NR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_MAT_SUPP_NR";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MOD_MAT_SUPP_NR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_STATUS";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MOD_STATUS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_ADDCHGP";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_ADDCHGP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_SUPP_COST";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_SUPP_COST";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_STR";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_STR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_SUPP_REM";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MOD_SUPP_REM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DESCS";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DESCS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_REMARK";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MOD_REMARK";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DEL_TERM";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DEL_TERM";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_ORDER";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_ORDER";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_CALC";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_CALC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_BATCH_NR";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_BATCH_NR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_DELIVERY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_DELIVERY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_PRICE_CALC";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            // MOD_PRICE_CALC is the 26th and last InsertCommand parameter, at index 25.
            // DataAdapter.Update fills it from the row's own MOD_PRICE_CALC column, while the
            // Insert method copies the MOD_PRICE value into it.
            param.SourceColumn = "MOD_PRICE_CALC";
            this._adapter.InsertCommand.Parameters.Add(param);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // Every writable column, MOD_ID included, is set on each update, so one changed field
            // still rewrites all 26 columns with the row's current values. The double-quoted names
            // are case-sensitive in Firebird; they match the unquoted names used in the INSERT and
            // SELECT texts because those names are all upper case already.
            this._adapter.UpdateCommand.CommandText = "UPDATE \"MATORDERDET\" SET \"MOD_ID\" = @MOD_ID, \"MOD_MO_KEY\" = @MOD_MO_KEY, \"MOD_SU" +
                "PP\" = @MOD_SUPP, \"MOD_MAT\" = @MOD_MAT, \"MOD_QTY\" = @MOD_QTY, \"MOD_DISC1\" = @M" +
                "OD_DISC1, \"MOD_DISC2\" = @MOD_DISC2, \"MOD_DISC3\" = @MOD_DISC3, \"MOD_DISC4\" = @MOD" +
                "_DISC4, \"MOD_PRICE\" = @MOD_PRICE, \"MOD_IDX\" = @MOD_IDX, \"MOD_ORDER_NR\" = @MOD_" +
                "ORDER_NR, \"MOD_MAT_SUPP_NR\" = @MOD_MAT_SUPP_NR, \"MOD_STATUS\" = @MOD_STATUS, \"M" +
                "OD_ADDCHGP\" = @MOD_ADDCHGP, \"MOD_SUPP_COST\" = @MOD_SUPP_COST, \"MOD_QTY_STR\" = @" +
                "MOD_QTY_STR, \"MOD_SUPP_REM\" = @MOD_SUPP_REM, \"MOD_DESCS\" = @MOD_DESCS, \"MOD_REM" +
                "ARK\" = @MOD_REMARK, \"MOD_DEL_TERM\" = @MOD_DEL_TERM, \"MOD_QTY_ORDER\" = @MOD_QTY_O" +
                "RDER, \"MOD_QTY_CALC\" = @MOD_QTY_CALC, \"MOD_BATCH_NR\" = @MOD_BATCH_NR, \"MOD_QTY_" +
                "DELIVERY\" = @MOD_QTY_DELIVERY, \"MOD_PRICE_CALC\" = @MOD_PRICE_CALC WHERE ((\"MOD_ID" +
                "\" = @Original_MOD_ID))";
            // The WHERE clause compares only the original MOD_ID and no other column. The row is
            // written with whatever values it holds in the database now, and a change saved
            // elsewhere since the fill is replaced. If no row has that key, ExecuteNonQuery
            // returns 0 and nothing is written.
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Parameters 0 to 25 follow the same columns in the same order as the InsertCommand
            // list, and @Original_MOD_ID is added last as index 26. The Update method uses exactly
            // these positions.
            param.ParameterName = "@MOD_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_ID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_MO_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MOD_MO_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_SUPP";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MOD_SUPP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_MAT";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MOD_MAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DISC4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DISC4";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_PRICE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_IDX";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MOD_IDX";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_ORDER_NR";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MOD_ORDER_NR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_MAT_SUPP_NR";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "MOD_MAT_SUPP_NR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_STATUS";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MOD_STATUS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_ADDCHGP";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_ADDCHGP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_SUPP_COST";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_SUPP_COST";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_STR";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_STR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_SUPP_REM";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MOD_SUPP_REM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DESCS";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DESCS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_REMARK";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MOD_REMARK";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_DEL_TERM";
            param.Size = 15;
            param.IsNullable = true;
            param.SourceColumn = "MOD_DEL_TERM";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_ORDER";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_ORDER";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_CALC";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_CALC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_BATCH_NR";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_BATCH_NR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_QTY_DELIVERY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_QTY_DELIVERY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MOD_PRICE_CALC";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MOD_PRICE_CALC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // @MOD_ID and @Original_MOD_ID both read the MOD_ID column and differ only in row
            // version. For a row whose key was not edited both carry the same value, for example
            // 42 and 42, so the SET writes back the key the row already has.
            param.ParameterName = "@Original_MOD_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MOD_ID";
            // SourceVersion Original makes DataAdapter.Update take the key as it was when the row
            // was loaded. This lets an edited MOD_ID still find its row; the new value travels in
            // @MOD_ID.
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            // Being added last puts this parameter at index 26, where the Update method expects
            // it.
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        /// <summary>
        /// Only the connection string is set here. The connection stays closed until a fill,
        /// DataAdapter.Update, Insert, Update or Delete opens it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            // Each new adapter instance reads the connection string from the application settings
            // at the time it first needs the connection. To use another database, assign
            // Connection before any query or command runs.
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        /// <summary>
        /// Builds the four SELECT commands in index order, and each takes this.Connection at that
        /// moment. They share the connection but nothing else, so switching SelectCommand among
        /// them needs no other change. Only command 3 gets a parameter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // The command indexes are fixed. Fill/GetData use 0, the SuppMat pair uses 1, the
            // SuppMatStoc pair uses 2 and the SuppMatStocMatKey pair uses 3. Reordering the array
            // changes which query each method runs.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[4];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // This query has no ORDER BY, so the database returns rows in no guaranteed order. It
            // reads only MATORDERDET, so the joined columns of rows it loads stay DBNull.
            this._commandCollection[0].CommandText = "SELECT        MOD_ID, MOD_MO_KEY, MOD_SUPP, MOD_MAT, MOD_QTY, MOD_DISC1, MOD_DISC2, MOD_DISC3, MOD_DISC4, MOD_PRICE, MOD_IDX, MOD_ORDER_NR, MOD_PRICE_DISC, MOD_MAT_SUPP_NR, MOD_STATUS, \r\n" +
                "                         MOD_ADDCHGP, MOD_SUPP_COST, MOD_QTY_STR, MOD_SUPP_REM, MOD_DESCS, MOD_REMARK, MOD_DEL_TERM, MOD_QTY_ORDER, MOD_QTY_CALC, MOD_BATCH_NR, MOD_QTY_DELIVERY, \r\n" +
                "                         MOD_PRICE_CALC\r\n" +
                "FROM            MATORDERDET";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            // Apart from MAT_DESC, SUPP_NAME1 and MAT_O_UN, this query selects no joined column,
            // so MST_QTY, MAT_KEY2, MST_QTY_MIN, MS_O_UN and the SUPPCO columns stay DBNull in the
            // rows it loads. Its text has no WHERE clause, so it returns the lines of every order.
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Both joins are LEFT OUTER, so every order line is returned even when its material or
            // supplier key matches nothing. In that case MAT_DESC, MAT_O_UN and SUPP_NAME1 come
            // back as DBNull. Rows come sorted by MOD_IDX; rows with equal MOD_IDX have no fixed
            // order among themselves.
            this._commandCollection[1].CommandText = "SELECT        MATORDERDET.MOD_ID, MATORDERDET.MOD_MO_KEY, MATORDERDET.MOD_SUPP, MATORDERDET.MOD_MAT, MATORDERDET.MOD_QTY, MATORDERDET.MOD_DISC1, MATORDERDET.MOD_DISC2, \r\n" +
                "                         MATORDERDET.MOD_DISC3, MATORDERDET.MOD_DISC4, MATORDERDET.MOD_PRICE, MATORDERDET.MOD_IDX, MATORDERDET.MOD_ORDER_NR, MATORDERDET.MOD_PRICE_DISC, \r\n" +
                "                         MATORDERDET.MOD_MAT_SUPP_NR, MATERIALS.MAT_DESC, SUPPLIERS.SUPP_NAME1, MATORDERDET.MOD_STATUS, MATERIALS.MAT_O_UN, MATORDERDET.MOD_ADDCHGP, MATORDERDET.MOD_QTY_STR, \r\n" +
                "                         MATORDERDET.MOD_SUPP_COST, MATORDERDET.MOD_SUPP_REM, MATORDERDET.MOD_DESCS, MATORDERDET.MOD_REMARK, MATORDERDET.MOD_DEL_TERM, MATORDERDET.MOD_QTY_ORDER, \r\n" +
                "                         MATORDERDET.MOD_QTY_CALC, MATORDERDET.MOD_QTY_DELIVERY, MATORDERDET.MOD_BATCH_NR, MATORDERDET.MOD_PRICE_CALC\r\n" +
                "FROM            MATORDERDET LEFT OUTER JOIN\r\n" +
                "                         MATERIALS ON MATORDERDET.MOD_MAT = MATERIALS.MAT_KEY LEFT OUTER JOIN\r\n" +
                "                         SUPPLIERS ON MATORDERDET.MOD_SUPP = SUPPLIERS.SUPP_KEY\r\n" +
                "ORDER BY MATORDERDET.MOD_IDX";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            // This query is command 1 with MATSTOCK, MATSUPP and SUPPCONTACTS added, and it still
            // has no WHERE clause, so it returns every order line in the table. A line appears
            // once, or once for each matching combination of stock and MATSUPP rows. SUPPCONTACTS
            // is reached only through MATSUPP.MS_CONT_ID, so when MATSUPP matches nothing,
            // SUPPCO_DEP and SUPPCO_ID are DBNull as well.
            this._commandCollection[2] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[2].Connection = this.Connection;
            // MATSTOCK is matched on the material alone. Every stock row for that material yields
            // its own copy of the order line; for example, two stock rows give two copies that
            // carry the same MOD_ID. MATSUPP has to match on supplier, material and
            // MOD_MAT_SUPP_NR together. A NULL in any of the three never compares equal in SQL, so
            // MS_O_UN is then DBNull.
            this._commandCollection[2].CommandText = "SELECT        MATORDERDET.MOD_ID, MATORDERDET.MOD_MO_KEY, MATORDERDET.MOD_SUPP, MATORDERDET.MOD_MAT, MATORDERDET.MOD_QTY, MATORDERDET.MOD_DISC1, MATORDERDET.MOD_DISC2, \r\n" +
                "                         MATORDERDET.MOD_DISC3, MATORDERDET.MOD_DISC4, MATORDERDET.MOD_PRICE, MATORDERDET.MOD_IDX, MATORDERDET.MOD_ORDER_NR, MATORDERDET.MOD_PRICE_DISC, \r\n" +
                "                         MATORDERDET.MOD_MAT_SUPP_NR, MATERIALS.MAT_DESC, SUPPLIERS.SUPP_NAME1, MATORDERDET.MOD_STATUS, MATSTOCK.MST_QTY, MATERIALS.MAT_O_UN, MATERIALS.MAT_KEY2, \r\n" +
                "                         MATORDERDET.MOD_QTY_ORDER, MATORDERDET.MOD_QTY_CALC, MATORDERDET.MOD_SUPP_COST, MATORDERDET.MOD_ADDCHGP, MATORDERDET.MOD_QTY_STR, MATORDERDET.MOD_SUPP_REM, \r\n" +
                "                         MATORDERDET.MOD_DESCS, MATORDERDET.MOD_REMARK, MATORDERDET.MOD_DEL_TERM, MATORDERDET.MOD_QTY_DELIVERY, MATSTOCK.MST_QTY_MIN, MATORDERDET.MOD_BATCH_NR, MATSUPP.MS_O_UN, \r\n" +
                "                         MATORDERDET.MOD_PRICE_CALC, SUPPCONTACTS.SUPPCO_DEP, SUPPCONTACTS.SUPPCO_ID\r\n" +
                "FROM            MATORDERDET LEFT OUTER JOIN\r\n" +
                "                         MATERIALS ON MATORDERDET.MOD_MAT = MATERIALS.MAT_KEY LEFT OUTER JOIN\r\n" +
                "                         SUPPLIERS ON MATORDERDET.MOD_SUPP = SUPPLIERS.SUPP_KEY LEFT OUTER JOIN\r\n" +
                "                         MATSTOCK ON MATORDERDET.MOD_MAT = MATSTOCK.MST_MAT_KEY LEFT OUTER JOIN\r\n" +
                "                         MATSUPP ON MATORDERDET.MOD_SUPP = MATSUPP.MS_SUPP_KEY AND MATORDERDET.MOD_MAT = MATSUPP.MS_MAT_KEY AND MATORDERDET.MOD_MAT_SUPP_NR = MATSUPP.MS_SUPP_NR LEFT OUTER JOIN\r\n" +
                "                         SUPPCONTACTS ON MATSUPP.MS_CONT_ID = SUPPCONTACTS.SUPPCO_ID\r\n" +
                "ORDER BY MATORDERDET.MOD_IDX";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            // Apart from the RIGHT OUTER JOIN at the start and the WHERE clause, this command
            // selects the same columns through the same joins as command 2. The same
            // multiplication by stock rows therefore applies within the one order. The column
            // order differs slightly, which Fill ignores because it matches columns by name.
            this._commandCollection[3] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[3].Connection = this.Connection;
            // The RIGHT OUTER JOIN from MATERIALS keeps every MATORDERDET row, the same as the
            // left joins in the other queries. A line whose MOD_MAT matches no material still
            // appears, with MAT_DESC, MAT_O_UN and MAT_KEY2 as DBNull.
            this._commandCollection[3].CommandText = "SELECT        MATORDERDET.MOD_ID, MATORDERDET.MOD_MO_KEY, MATORDERDET.MOD_SUPP, MATORDERDET.MOD_MAT, MATORDERDET.MOD_QTY, MATORDERDET.MOD_DISC1, MATORDERDET.MOD_DISC2, \r\n" +
                "                         MATORDERDET.MOD_DISC3, MATORDERDET.MOD_DISC4, MATORDERDET.MOD_PRICE, MATORDERDET.MOD_IDX, MATORDERDET.MOD_ORDER_NR, MATORDERDET.MOD_PRICE_DISC, \r\n" +
                "                         MATORDERDET.MOD_MAT_SUPP_NR, MATERIALS.MAT_DESC, SUPPLIERS.SUPP_NAME1, MATORDERDET.MOD_STATUS, MATSTOCK.MST_QTY, MATERIALS.MAT_O_UN, MATERIALS.MAT_KEY2, \r\n" +
                "                         MATORDERDET.MOD_QTY_ORDER, MATORDERDET.MOD_QTY_CALC, MATORDERDET.MOD_ADDCHGP, MATORDERDET.MOD_SUPP_COST, MATORDERDET.MOD_QTY_STR, MATORDERDET.MOD_DESCS, \r\n" +
                "                         MATORDERDET.MOD_SUPP_REM, MATORDERDET.MOD_REMARK, MATORDERDET.MOD_DEL_TERM, MATORDERDET.MOD_QTY_DELIVERY, MATSTOCK.MST_QTY_MIN, MATORDERDET.MOD_BATCH_NR, \r\n" +
                "                         MATSUPP.MS_O_UN, MATORDERDET.MOD_PRICE_CALC, SUPPCONTACTS.SUPPCO_DEP, SUPPCONTACTS.SUPPCO_ID\r\n" +
                "FROM            MATERIALS RIGHT OUTER JOIN\r\n" +
                "                         MATORDERDET ON MATERIALS.MAT_KEY = MATORDERDET.MOD_MAT LEFT OUTER JOIN\r\n" +
                "                         SUPPLIERS ON MATORDERDET.MOD_SUPP = SUPPLIERS.SUPP_KEY LEFT OUTER JOIN\r\n" +
                "                         MATSTOCK ON MATORDERDET.MOD_MAT = MATSTOCK.MST_MAT_KEY LEFT OUTER JOIN\r\n" +
                "                         MATSUPP ON MATORDERDET.MOD_SUPP = MATSUPP.MS_SUPP_KEY AND MATORDERDET.MOD_MAT = MATSUPP.MS_MAT_KEY AND MATORDERDET.MOD_MAT_SUPP_NR = MATSUPP.MS_SUPP_NR LEFT OUTER JOIN\r\n" +
                "                         SUPPCONTACTS ON MATSUPP.MS_CONT_ID = SUPPCONTACTS.SUPPCO_ID\r\n" +
                "WHERE        (MATORDERDET.MOD_MO_KEY = @MOD_MO_KEY)\r\n" +
                "ORDER BY MATORDERDET.MOD_IDX";
            // The WHERE clause limits the result to the lines of a single order key. The key must
            // be bound through Parameters[0] before each fill.
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            // This is the only query that takes a parameter. The method pair using command 3
            // relies on it being at Parameters[0].
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // No Value is set here. FillBySuppMatStocMatKey and GetDataBySuppMatStocMatKey assign
            // it on each call, and the parameter keeps the last key until the next call.
            param.ParameterName = "@MOD_MO_KEY";
            param.Size = 20;
            param.IsNullable = true;
            // SourceColumn is set, but Fill never reads parameter values from DataRows, so only
            // the Value written by the calling method matters.
            param.SourceColumn = "MOD_MO_KEY";
            this._commandCollection[3].Parameters.Add(param);
        }
        
        /// <summary>
        /// Loads every line of MATORDERDET with its own columns only, into the caller's table, and
        /// returns the count from DataAdapter.Fill. The connection, and any transaction assigned
        /// through Transaction, are the ones command 0 carries.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(dsMaterials.MATORDERDETDataTable dataTable) {
            // The single shared adapter is pointed at this method's query on every call.
            // SelectCommand then keeps whichever query ran last.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill false, rows already in the table are kept. Fill adds the new
            // rows, and where the table has a primary key, it refreshes rows with a matching key
            // instead of adding duplicates.
            if ((this.ClearBeforeFill == true)) {
                // Clear removes the rows outright instead of marking them Deleted. A later Update
                // therefore sends no DELETE for them, and any unsaved edits in the table are lost.
                dataTable.Clear();
            }
            // DataAdapter.Fill opens a closed connection itself and closes it again afterwards. It
            // returns the number of rows it added or refreshed, which is 0 for an empty result.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Runs the same query as Fill, but into a new table that it returns, and drops the count
        /// from Adapter.Fill. The caller owns the returned table, and the adapter keeps no
        /// reference to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual dsMaterials.MATORDERDETDataTable GetData() {
            // GetData also repoints SelectCommand first, so a call to it between two Fill calls
            // makes no difference to them: each method sets its own command before filling.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A new table is always empty, so ClearBeforeFill plays no part here.
            dsMaterials.MATORDERDETDataTable dataTable = new dsMaterials.MATORDERDETDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Runs command 1, the order lines joined to materials and suppliers and sorted by MOD_IDX,
        /// into the caller's table. The steps, the ClearBeforeFill rule and the return value are
        /// those of Fill; only the command index differs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySuppMat(dsMaterials.MATORDERDETDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // With ClearBeforeFill false and rows from another fill already present, a table
            // without a primary key gets each line a second time, while a table with a key on
            // MOD_ID refreshes the existing row instead.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // Rows are appended in the ORDER BY sequence, so after a clear the table lists the
            // lines by MOD_IDX.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Command 1 into a new table; ClearBeforeFill plays no part. SelectCommand is left on
        /// command 1 after the call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual dsMaterials.MATORDERDETDataTable GetDataBySuppMat() {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            dsMaterials.MATORDERDETDataTable dataTable = new dsMaterials.MATORDERDETDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Runs command 2 over all orders into the caller's table. Because stock rows multiply
        /// lines, the returned count can exceed the number of order lines; for example, two lines
        /// whose materials each have three stock rows give 6. If the table has a primary key on
        /// MOD_ID, copies with the same key merge into one row holding the values of whichever copy
        /// was read last, and each copy still counts in the result.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySuppMatStoc(dsMaterials.MATORDERDETDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Command 2 into a new table. The same duplicate rule applies, so the table holds one row
        /// per copy without a primary key and one per MOD_ID with one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual dsMaterials.MATORDERDETDataTable GetDataBySuppMatStoc() {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            dsMaterials.MATORDERDETDataTable dataTable = new dsMaterials.MATORDERDETDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Loads the lines of one order key with all the joined columns. The key is checked and
        /// stored in the command's parameter before the table is cleared, so a null key throws
        /// while the table is still untouched. A key with no lines returns 0 and, when
        /// ClearBeforeFill is true, leaves the table empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySuppMatStocMatKey(dsMaterials.MATORDERDETDataTable dataTable, string MOD_MO_KEY) {
            // SelectCommand is switched to command 3 before Parameters[0] is written.
            // Parameters[0] therefore means @MOD_MO_KEY of this query and not of whichever query
            // ran last.
            this.Adapter.SelectCommand = this.CommandCollection[3];
            // A null key is refused with ArgumentNullException before the database is reached.
            // NULL would never match with "=" in the WHERE clause anyway, so the fill could only
            // return no rows.
            if ((MOD_MO_KEY == null)) {
                throw new global::System.ArgumentNullException("MOD_MO_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(MOD_MO_KEY));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Works like FillBySuppMatStocMatKey but returns a new table. A key with no lines gives an
        /// empty table, not null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual dsMaterials.MATORDERDETDataTable GetDataBySuppMatStocMatKey(string MOD_MO_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            // The same null rule applies as in FillBySuppMatStocMatKey. An empty string is passed
            // on as it is and is treated as an ordinary key.
            if ((MOD_MO_KEY == null)) {
                throw new global::System.ArgumentNullException("MOD_MO_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(MOD_MO_KEY));
            }
            dsMaterials.MATORDERDETDataTable dataTable = new dsMaterials.MATORDERDETDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Saves every changed row of the table. Each row that succeeds has its changes accepted,
        /// so it turns Unchanged, or is removed if it was deleted. On the first failing row the
        /// call throws, and the rows sent before it stay written in the database, and accepted in
        /// the table, unless a transaction they ran in is rolled back.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(dsMaterials.MATORDERDETDataTable dataTable) {
            // DataAdapter.Update runs InsertCommand, UpdateCommand or DeleteCommand for each row
            // according to its RowState. Unchanged rows send nothing. It returns the total rows
            // affected and throws DBConcurrencyException when an update or delete affects 0 rows.
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(dsMaterials dataSet) {
            // Only the MATORDERDET table of the DataSet is processed; other tables are left
            // untouched.
            return this.Adapter.Update(dataSet, "MATORDERDET");
        }
        
        /// <summary>
        /// The commands read their values from the row by the SourceColumn names, so the row has to
        /// come from a table with the MATORDERDET columns. An Unchanged row sends nothing and
        /// returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // The row is wrapped in a one-element array, so the same RowState rules apply as for a
            // whole table.
            return this.Adapter.Update(new System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Rows in different states run their matching commands in array order. For example, a
        /// Deleted row listed before an Added row with the same MOD_ID is removed before the new
        /// row is inserted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Only the rows given are sent, in array order. An empty array sends nothing and
            // returns 0.
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes one line directly by key, outside any DataTable. The argument goes into
        /// DeleteCommand's only parameter, and ExecuteNonQuery runs under whatever transaction that
        /// command carries. No DataRow changes, so a table filled earlier still shows the line
        /// until it is refilled or the row is removed there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_MOD_ID) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_MOD_ID));
            // The state is captured before Open. If it were read afterwards it would always be
            // Open, and the finally block would never close a connection this method opened
            // itself.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with a mask rather than
            // by equality. A value such as Open | Executing still counts as open.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            // Open is called before the try block, so if it throws, no close is attempted and the
            // exception reaches the caller directly.
            try {
                // ExecuteNonQuery returns the rows affected, which is 1 when the key exists and 0
                // when it does not.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // The connection is closed only if it was Closed before the call. A connection the
                // caller opened, for example to run several calls in one transaction, stays open.
                // A state recorded as anything other than Closed is left as it is.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Writes one new line from explicit arguments rather than from a DataRow. It fills all 26
        /// InsertCommand parameters by index, opens the connection only if it is not open, runs the
        /// INSERT, and closes the connection again only if this call found it Closed. The values
        /// stay on the parameters afterwards; a later DataAdapter.Update overwrites them from each
        /// row it sends.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int MOD_ID, string MOD_MO_KEY, string MOD_SUPP, string MOD_MAT, decimal? MOD_QTY, decimal? MOD_DISC1, decimal? MOD_DISC2, decimal? MOD_DISC3, decimal? MOD_DISC4, decimal? MOD_PRICE, int? MOD_IDX, string MOD_ORDER_NR, string MOD_MAT_SUPP_NR, int? MOD_STATUS, decimal? MOD_ADDCHGP, decimal? MOD_SUPP_COST, string MOD_QTY_STR, string MOD_SUPP_REM, string MOD_DESCS, string MOD_REMARK, string MOD_DEL_TERM, decimal? MOD_QTY_ORDER, decimal? MOD_QTY_CALC, int? MOD_BATCH_NR, decimal? MOD_QTY_DELIVERY) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(MOD_ID));
            // MOD_MO_KEY is the only string argument that may not be null; the other strings
            // become DBNull. @MOD_ID has already been set when the exception is thrown, but
            // nothing has been sent to the database.
            if ((MOD_MO_KEY == null)) {
                throw new global::System.ArgumentNullException("MOD_MO_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(MOD_MO_KEY));
            }
            // Parameters are addressed by position. Each index here must match the order in which
            // InitAdapter added the parameter to InsertCommand, or the values land in the wrong
            // column.
            if ((MOD_SUPP == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(MOD_SUPP));
            }
            if ((MOD_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(MOD_MAT));
            }
            // A nullable value without a value is sent as DBNull.Value. Assigning a null reference
            // to an ADO.NET parameter does not mean SQL NULL.
            if ((MOD_QTY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((decimal)(MOD_QTY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((decimal)(MOD_DISC1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((decimal)(MOD_DISC2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((decimal)(MOD_DISC3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((decimal)(MOD_DISC4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // Parameter 9 also feeds @MOD_PRICE_CALC at the end of this method, which copies its
            // Value. A price of 12.50 here gives 12.50 there, and DBNull here gives DBNull there.
            if ((MOD_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((decimal)(MOD_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((MOD_IDX.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((int)(MOD_IDX.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((MOD_ORDER_NR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((string)(MOD_ORDER_NR));
            }
            if ((MOD_MAT_SUPP_NR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((string)(MOD_MAT_SUPP_NR));
            }
            if ((MOD_STATUS.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((int)(MOD_STATUS.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((MOD_ADDCHGP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((decimal)(MOD_ADDCHGP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((MOD_SUPP_COST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((decimal)(MOD_SUPP_COST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((MOD_QTY_STR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((string)(MOD_QTY_STR));
            }
            if ((MOD_SUPP_REM == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((string)(MOD_SUPP_REM));
            }
            if ((MOD_DESCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((string)(MOD_DESCS));
            }
            if ((MOD_REMARK == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((string)(MOD_REMARK));
            }
            if ((MOD_DEL_TERM == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((string)(MOD_DEL_TERM));
            }
            if ((MOD_QTY_ORDER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((decimal)(MOD_QTY_ORDER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((MOD_QTY_CALC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((decimal)(MOD_QTY_CALC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((MOD_BATCH_NR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((int)(MOD_BATCH_NR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((MOD_QTY_DELIVERY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((decimal)(MOD_QTY_DELIVERY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            // This method has no MOD_PRICE_CALC argument, so the calculated price starts as the price.
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value;
            // The connection is opened only if it is not already open, and the prior state is
            // recorded before that.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // The returned count is the number of rows the INSERT reported, normally 1 for a
                // single VALUES row.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // This close also runs when ExecuteNonQuery throws, so a failed insert does not
                // leave open a connection that this call opened.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Rewrites one line by key from explicit arguments. MOD_ID and Original_MOD_ID are
        /// separate, so the key itself can change: Update(9, ..., 7) runs SET MOD_ID = 9 WHERE
        /// MOD_ID = 7. Every column is written, so an argument left null clears that column instead
        /// of keeping its old value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int MOD_ID, string MOD_MO_KEY, string MOD_SUPP, string MOD_MAT, decimal? MOD_QTY, decimal? MOD_DISC1, decimal? MOD_DISC2, decimal? MOD_DISC3, decimal? MOD_DISC4, decimal? MOD_PRICE, short? MOD_IDX, string MOD_ORDER_NR, string MOD_MAT_SUPP_NR, short? MOD_STATUS, decimal? MOD_ADDCHGP, decimal? MOD_SUPP_COST, string MOD_QTY_STR, string MOD_SUPP_REM, string MOD_DESCS, string MOD_REMARK, string MOD_DEL_TERM, decimal? MOD_QTY_ORDER, decimal? MOD_QTY_CALC, int? MOD_BATCH_NR, decimal? MOD_QTY_DELIVERY, decimal? MOD_PRICE_CALC, int Original_MOD_ID) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(MOD_ID));
            // The same rule applies as in Insert: a null MOD_MO_KEY throws before the connection
            // is touched, while every other null argument is written as DBNull.
            if ((MOD_MO_KEY == null)) {
                throw new global::System.ArgumentNullException("MOD_MO_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(MOD_MO_KEY));
            }
            // These indexes follow the order of the UpdateCommand parameters in InitAdapter, from
            // 0 for @MOD_ID to 26 for @Original_MOD_ID. Adding or moving a parameter there shifts
            // every index after it.
            if ((MOD_SUPP == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(MOD_SUPP));
            }
            if ((MOD_MAT == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(MOD_MAT));
            }
            if ((MOD_QTY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((decimal)(MOD_QTY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((decimal)(MOD_DISC1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((decimal)(MOD_DISC2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((decimal)(MOD_DISC3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((MOD_DISC4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((decimal)(MOD_DISC4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((MOD_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((decimal)(MOD_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            // MOD_IDX and MOD_STATUS arrive as short here and are bound as Int16, matching the
            // DbType set for these two UpdateCommand parameters.
            if ((MOD_IDX.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((short)(MOD_IDX.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((MOD_ORDER_NR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((string)(MOD_ORDER_NR));
            }
            if ((MOD_MAT_SUPP_NR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((string)(MOD_MAT_SUPP_NR));
            }
            if ((MOD_STATUS.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((short)(MOD_STATUS.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((MOD_ADDCHGP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((decimal)(MOD_ADDCHGP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((MOD_SUPP_COST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((decimal)(MOD_SUPP_COST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((MOD_QTY_STR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((string)(MOD_QTY_STR));
            }
            if ((MOD_SUPP_REM == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((string)(MOD_SUPP_REM));
            }
            if ((MOD_DESCS == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((string)(MOD_DESCS));
            }
            if ((MOD_REMARK == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((string)(MOD_REMARK));
            }
            if ((MOD_DEL_TERM == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((string)(MOD_DEL_TERM));
            }
            if ((MOD_QTY_ORDER.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((decimal)(MOD_QTY_ORDER.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((MOD_QTY_CALC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((decimal)(MOD_QTY_CALC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((MOD_BATCH_NR.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((int)(MOD_BATCH_NR.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((MOD_QTY_DELIVERY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((decimal)(MOD_QTY_DELIVERY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            // Unlike Insert, this method takes MOD_PRICE_CALC as its own argument at index 25.
            // Changing MOD_PRICE here leaves the calculated price as passed, not copied from the
            // price.
            if ((MOD_PRICE_CALC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((decimal)(MOD_PRICE_CALC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((int)(Original_MOD_ID));
            // Open and close follow the same rule as Delete: the connection is opened only if
            // needed, and closed only if this call found it Closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // A count of 0 means no row carried Original_MOD_ID; nothing is thrown in that
                // case.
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
        /// Passes Original_MOD_ID twice: first as the new key at index 0, then as the WHERE key at
        /// index 26. For key 7 the SQL becomes SET MOD_ID = 7 ... WHERE MOD_ID = 7. Everything
        /// else, including the exception for a null MOD_MO_KEY, is the behaviour of the full
        /// overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string MOD_MO_KEY, string MOD_SUPP, string MOD_MAT, decimal? MOD_QTY, decimal? MOD_DISC1, decimal? MOD_DISC2, decimal? MOD_DISC3, decimal? MOD_DISC4, decimal? MOD_PRICE, short? MOD_IDX, string MOD_ORDER_NR, string MOD_MAT_SUPP_NR, short? MOD_STATUS, decimal? MOD_ADDCHGP, decimal? MOD_SUPP_COST, string MOD_QTY_STR, string MOD_SUPP_REM, string MOD_DESCS, string MOD_REMARK, string MOD_DEL_TERM, decimal? MOD_QTY_ORDER, decimal? MOD_QTY_CALC, int? MOD_BATCH_NR, decimal? MOD_QTY_DELIVERY, decimal? MOD_PRICE_CALC, int Original_MOD_ID) {
            // The original key is passed as the new MOD_ID, so this overload never moves a row to
            // another key. Callers who need to change MOD_ID must use the overload that takes both
            // values.
            return this.Update(Original_MOD_ID, MOD_MO_KEY, MOD_SUPP, MOD_MAT, MOD_QTY, MOD_DISC1, MOD_DISC2, MOD_DISC3, MOD_DISC4, MOD_PRICE, MOD_IDX, MOD_ORDER_NR, MOD_MAT_SUPP_NR, MOD_STATUS, MOD_ADDCHGP, MOD_SUPP_COST, MOD_QTY_STR, MOD_SUPP_REM, MOD_DESCS, MOD_REMARK, MOD_DEL_TERM, MOD_QTY_ORDER, MOD_QTY_CALC, MOD_BATCH_NR, MOD_QTY_DELIVERY, MOD_PRICE_CALC, Original_MOD_ID);
        }
    }
}

#pragma warning restore 1591
