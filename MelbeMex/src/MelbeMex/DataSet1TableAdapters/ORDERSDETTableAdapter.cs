/*
 * Reads and writes rows of the Firebird table ORDERSDET through the typed ORDERSDETDataTable of
 * DataSet1. The connection, the adapter with its DELETE, INSERT and UPDATE commands, and the
 * one-entry SELECT array are each built on first use. Fill and GetData run the SELECT. The table,
 * dataset and row overloads of Update let the adapter write pending row changes. Delete, Insert
 * and the scalar Update overloads fill command parameters by position and run one statement each.
 * Setting Connection or Transaction pushes the value into every command, and DELETE and UPDATE
 * only match a row whose columns all still hold the values first read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;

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
    public class ORDERSDETTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Adapter that carries the table mapping and the three write commands; it stays null until
        /// the Adapter getter first runs InitAdapter. Its SelectCommand is not set during
        /// initialisation; Fill and GetData assign the SELECT from CommandCollection on every call,
        /// so nothing else should rely on SelectCommand having a value.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        /// <summary>
        /// Connection shared by every command of this class. It is null until the Connection getter
        /// calls InitConnection, and the Connection setter can replace it at any time. It is never
        /// opened here in advance: Delete, Insert and Update open it only for the length of one
        /// statement, and the adapter handles it during Fill and batch updates.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        /// <summary>
        /// Transaction that the Transaction setter copies into every command. Nothing in this class
        /// begins, commits or rolls it back; the caller owns its lifetime. While it is null, the
        /// commands carry no explicit transaction.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        /// <summary>
        /// Lazily built array of query commands; InitCommandCollection creates exactly one entry,
        /// index 0, holding the full-table SELECT. Fill and GetData both read that index directly,
        /// so any new query added here needs its own index and its own calling method.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        /// <summary>
        /// Backing flag for ClearBeforeFill. The constructor sets it to true, and only Fill reads
        /// it; GetData always fills a brand-new table, so the flag has no effect there.
        /// </summary>
        private bool _clearBeforeFill;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ORDERSDETTableAdapter() {
            // With true as the default, each Fill call empties the target table first, so repeated
            // Fill calls replace the rows instead of adding the same rows again.
            this.ClearBeforeFill = true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            // Lazy getter. Building the adapter reads the Connection property for each command, so
            // the first access to Adapter also creates the connection if no one has set or read it
            // yet.
            get {
                // The null test means InitAdapter runs only once per instance. Later reads return
                // the same adapter, so parameter values left by an earlier Delete, Insert or
                // Update stay in the commands until the next call overwrites them.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            // Lazy getter. When the caller has not assigned a connection, InitConnection builds
            // one from the application's ConnectionString setting on the first read.
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before anything else on purpose. If this is the first touch
                // of Adapter, reading it runs InitAdapter, which takes this.Connection for each
                // new command. Because _connection already holds the new value, those freshly
                // built commands get it too instead of a connection built from the settings.
                this._connection = value;
                // Each of the three adapter commands is checked for null before it is rewired.
                // InitAdapter always creates all three, so in this class the checks only matter if
                // other code removes one of them.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds the SELECT array if needed; that builder also
                // reads this.Connection, which now returns the new value. The loop then assigns
                // the connection to every non-null entry, so the SELECT used by Fill and GetData
                // follows the same connection as the write commands.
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
                // The field is stored first, then the SELECT commands and the three adapter
                // commands each receive the same transaction. The setter never touches the
                // connection, so the caller must supply a transaction that matches the connection
                // those commands already use.
                this._transaction = value;
                // Unlike the Connection setter, this loop assigns to each array entry without a
                // null test. It relies on InitCommandCollection having filled every slot, which
                // holds for the single SELECT it creates.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Reading Adapter here builds it on first use, and in that case the getter never
                // returns null. The three checks then copy the transaction into whichever of the
                // DELETE, INSERT and UPDATE commands exist.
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
        /// Protected so that code extending this class can reach the query commands by index; entry
        /// 0 is the SELECT used by Fill and GetData.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                // Lazy initialisation, the same pattern as Adapter and Connection. The first read
                // builds the SELECT command and binds it to the current Connection value.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        /// <summary>
        /// Only Fill reads this flag. When it is false, Fill adds the fetched rows to whatever the
        /// table already holds and does not empty it first.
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            // Builds the adapter in one pass: one table mapping, then the DELETE, INSERT and
            // UPDATE commands with their parameters. Delete, Insert and the scalar Update address
            // parameters by index, so the order of every Parameters.Add call below is part of the
            // contract with those methods.
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            // When DbDataAdapter.Fill reads a result set it calls it "Table" by default. This
            // mapping redirects that name to the ORDERSDET table of the typed dataset.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ORDERSDET";
            // All 15 columns map to columns of the same name, in the same order as the SELECT
            // list. A column added to the database table needs a new mapping here, a new entry in
            // the SELECT, and new parameters in all three write commands.
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("OSD_ORDER", "OSD_ORDER");
            tableMapping.ColumnMappings.Add("OSD_SUPP", "OSD_SUPP");
            tableMapping.ColumnMappings.Add("OSD_MAT", "OSD_MAT");
            tableMapping.ColumnMappings.Add("OSD_QTY", "OSD_QTY");
            tableMapping.ColumnMappings.Add("OSD_PRICE_CUST", "OSD_PRICE_CUST");
            tableMapping.ColumnMappings.Add("OSD_DISC1", "OSD_DISC1");
            tableMapping.ColumnMappings.Add("OSD_DISC2", "OSD_DISC2");
            tableMapping.ColumnMappings.Add("OSD_DISC3", "OSD_DISC3");
            tableMapping.ColumnMappings.Add("OSD_DISC4", "OSD_DISC4");
            tableMapping.ColumnMappings.Add("OSD_PRICE", "OSD_PRICE");
            tableMapping.ColumnMappings.Add("OSD_QTY_GET", "OSD_QTY_GET");
            tableMapping.ColumnMappings.Add("OSD_LINE", "OSD_LINE");
            tableMapping.ColumnMappings.Add("OSD_WORK", "OSD_WORK");
            tableMapping.ColumnMappings.Add("OSD_IDMAT", "OSD_IDMAT");
            this._adapter.TableMappings.Add(tableMapping);
            // The DELETE command is bound to the current Connection value; the Connection setter
            // rewires it later if the caller swaps connections.
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Optimistic concurrency: a row is deleted only if every column still holds the value
            // read earlier. ID, OSD_ORDER, OSD_SUPP and OSD_MAT are compared directly, so they
            // must not be null. The other eleven columns use a guard, because X = NULL is never
            // true in SQL. If OSD_QTY was read as null, @IsNull_OSD_QTY is 1 and the IS NULL
            // branch matches. If it was read as 5, the flag is 0 and only OSD_QTY = 5 matches.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM ""ORDERSDET"" WHERE ((""ID"" = @Original_ID) AND (""OSD_ORDER"" = @Original_OSD_ORDER) AND (""OSD_SUPP"" = @Original_OSD_SUPP) AND (""OSD_MAT"" = @Original_OSD_MAT) AND ((@IsNull_OSD_QTY = 1 AND ""OSD_QTY"" IS NULL) OR (""OSD_QTY"" = @Original_OSD_QTY)) AND ((@IsNull_OSD_PRICE_CUST = 1 AND ""OSD_PRICE_CUST"" IS NULL) OR (""OSD_PRICE_CUST"" = @Original_OSD_PRICE_CUST)) AND ((@IsNull_OSD_DISC1 = 1 AND ""OSD_DISC1"" IS NULL) OR (""OSD_DISC1"" = @Original_OSD_DISC1)) AND ((@IsNull_OSD_DISC2 = 1 AND ""OSD_DISC2"" IS NULL) OR (""OSD_DISC2"" = @Original_OSD_DISC2)) AND ((@IsNull_OSD_DISC3 = 1 AND ""OSD_DISC3"" IS NULL) OR (""OSD_DISC3"" = @Original_OSD_DISC3)) AND ((@IsNull_OSD_DISC4 = 1 AND ""OSD_DISC4"" IS NULL) OR (""OSD_DISC4"" = @Original_OSD_DISC4)) AND ((@IsNull_OSD_PRICE = 1 AND ""OSD_PRICE"" IS NULL) OR (""OSD_PRICE"" = @Original_OSD_PRICE)) AND ((@IsNull_OSD_QTY_GET = 1 AND ""OSD_QTY_GET"" IS NULL) OR (""OSD_QTY_GET"" = @Original_OSD_QTY_GET)) AND ((@IsNull_OSD_LINE = 1 AND ""OSD_LINE"" IS NULL) OR (""OSD_LINE"" = @Original_OSD_LINE)) AND ((@IsNull_OSD_WORK = 1 AND ""OSD_WORK"" IS NULL) OR (""OSD_WORK"" = @Original_OSD_WORK)) AND ((@IsNull_OSD_IDMAT = 1 AND ""OSD_IDMAT"" IS NULL) OR (""OSD_IDMAT"" = @Original_OSD_IDMAT)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // One variable is reused for every parameter; each block creates a new FbParameter
            // before setting it up. DELETE ends up with 26 parameters: indexes 0 to 3 for the four
            // unguarded columns, then an IsNull flag and an Original value for each of the eleven
            // guarded columns, at indexes 4 to 25.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ID";
            // Original version: when the adapter saves a deleted DataRow, this parameter takes the
            // value the row held when it was loaded or last accepted, not any later edit. That is
            // what lets the WHERE clause find the database row as it was read.
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_ORDER";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_ORDER";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_SUPP";
            // No DbType is assigned to this text parameter, only a size of 25. The same holds for
            // OSD_MAT and OSD_WORK, here and in the INSERT and UPDATE commands.
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_SUPP";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_MAT";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_MAT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // First of the IsNull flags. The SQL compares it with the literal 1, so it is typed as
            // Int32 even though its source column holds a decimal.
            param.ParameterName = "@IsNull_OSD_QTY";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            // SourceColumnNullMapping makes the adapter, during Update, put 1 in this parameter
            // when the row's original OSD_QTY is DBNull and 0 otherwise, instead of the column
            // value itself. That supplies the flag the WHERE clause tests. The scalar Delete
            // method sets the same flag by hand.
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // This value parameter pairs with the flag added just before it. When the flag is 1
            // this parameter carries DBNull, so the equality branch cannot match; the IS NULL
            // branch decides instead.
            param.ParameterName = "@Original_OSD_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_PRICE_CUST";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE_CUST";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_PRICE_CUST";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE_CUST";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC1";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC2";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC3";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC4";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_PRICE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_QTY_GET";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY_GET";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_QTY_GET";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY_GET";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // The OSD_LINE pair breaks the decimal pattern: its value parameter below is Int16,
            // matching the short that Delete and Update pass at indexes 21 and 36.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_LINE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OSD_LINE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_LINE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OSD_LINE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // The OSD_WORK pair guards a text column. Its value parameter has no DbType, and the
            // scalar methods test it for null with == null rather than HasValue.
            param.ParameterName = "@IsNull_OSD_WORK";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OSD_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_WORK";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OSD_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // Last guarded pair. Its Int32 value parameter is the final entry, index 25 in DELETE;
            // the UPDATE command ends with the same pair at index 40.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_IDMAT";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_IDMAT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_IDMAT";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_IDMAT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // INSERT has 15 parameters, at indexes 0 to 14, one per column in table order. None of
            // them set SourceVersion, so during Update the adapter reads each row's current
            // values, which is what a new row needs.
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // ID is written explicitly. This statement gives the database no way to generate it,
            // so each row or Insert call must carry a valid ID of its own.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""ORDERSDET"" (""ID"", ""OSD_ORDER"", ""OSD_SUPP"", ""OSD_MAT"", ""OSD_QTY"", ""OSD_PRICE_CUST"", ""OSD_DISC1"", ""OSD_DISC2"", ""OSD_DISC3"", ""OSD_DISC4"", ""OSD_PRICE"", ""OSD_QTY_GET"", ""OSD_LINE"", ""OSD_WORK"", ""OSD_IDMAT"") VALUES (@ID, @OSD_ORDER, @OSD_SUPP, @OSD_MAT, @OSD_QTY, @OSD_PRICE_CUST, @OSD_DISC1, @OSD_DISC2, @OSD_DISC3, @OSD_DISC4, @OSD_PRICE, @OSD_QTY_GET, @OSD_LINE, @OSD_WORK, @OSD_IDMAT)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_ORDER";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_ORDER";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_SUPP";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_SUPP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_MAT";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_MAT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_PRICE_CUST";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE_CUST";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC3";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC4";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_QTY_GET";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY_GET";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_LINE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OSD_LINE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_WORK";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OSD_WORK";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_IDMAT";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_IDMAT";
            this._adapter.InsertCommand.Parameters.Add(param);
            // UPDATE has 41 parameters. Indexes 0 to 14 carry the new values for the SET list, and
            // indexes 15 to 40 repeat DELETE's 26 Original and IsNull parameters for the WHERE
            // clause. The scalar Update method fills them in exactly that order.
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // ID appears in the SET list, so an update can change a row's key. The WHERE clause
            // still finds the row by its original ID and its other original values.
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""ORDERSDET"" SET ""ID"" = @ID, ""OSD_ORDER"" = @OSD_ORDER, ""OSD_SUPP"" = @OSD_SUPP, ""OSD_MAT"" = @OSD_MAT, ""OSD_QTY"" = @OSD_QTY, ""OSD_PRICE_CUST"" = @OSD_PRICE_CUST, ""OSD_DISC1"" = @OSD_DISC1, ""OSD_DISC2"" = @OSD_DISC2, ""OSD_DISC3"" = @OSD_DISC3, ""OSD_DISC4"" = @OSD_DISC4, ""OSD_PRICE"" = @OSD_PRICE, ""OSD_QTY_GET"" = @OSD_QTY_GET, ""OSD_LINE"" = @OSD_LINE, ""OSD_WORK"" = @OSD_WORK, ""OSD_IDMAT"" = @OSD_IDMAT WHERE ((""ID"" = @Original_ID) AND (""OSD_ORDER"" = @Original_OSD_ORDER) AND (""OSD_SUPP"" = @Original_OSD_SUPP) AND (""OSD_MAT"" = @Original_OSD_MAT) AND ((@IsNull_OSD_QTY = 1 AND ""OSD_QTY"" IS NULL) OR (""OSD_QTY"" = @Original_OSD_QTY)) AND ((@IsNull_OSD_PRICE_CUST = 1 AND ""OSD_PRICE_CUST"" IS NULL) OR (""OSD_PRICE_CUST"" = @Original_OSD_PRICE_CUST)) AND ((@IsNull_OSD_DISC1 = 1 AND ""OSD_DISC1"" IS NULL) OR (""OSD_DISC1"" = @Original_OSD_DISC1)) AND ((@IsNull_OSD_DISC2 = 1 AND ""OSD_DISC2"" IS NULL) OR (""OSD_DISC2"" = @Original_OSD_DISC2)) AND ((@IsNull_OSD_DISC3 = 1 AND ""OSD_DISC3"" IS NULL) OR (""OSD_DISC3"" = @Original_OSD_DISC3)) AND ((@IsNull_OSD_DISC4 = 1 AND ""OSD_DISC4"" IS NULL) OR (""OSD_DISC4"" = @Original_OSD_DISC4)) AND ((@IsNull_OSD_PRICE = 1 AND ""OSD_PRICE"" IS NULL) OR (""OSD_PRICE"" = @Original_OSD_PRICE)) AND ((@IsNull_OSD_QTY_GET = 1 AND ""OSD_QTY_GET"" IS NULL) OR (""OSD_QTY_GET"" = @Original_OSD_QTY_GET)) AND ((@IsNull_OSD_LINE = 1 AND ""OSD_LINE"" IS NULL) OR (""OSD_LINE"" = @Original_OSD_LINE)) AND ((@IsNull_OSD_WORK = 1 AND ""OSD_WORK"" IS NULL) OR (""OSD_WORK"" = @Original_OSD_WORK)) AND ((@IsNull_OSD_IDMAT = 1 AND ""OSD_IDMAT"" IS NULL) OR (""OSD_IDMAT"" = @Original_OSD_IDMAT)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // These SET parameters, like INSERT's, keep the default source version, so the adapter
            // fills them from the row's current, edited values.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_ORDER";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_ORDER";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_SUPP";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_SUPP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_MAT";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_MAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_PRICE_CUST";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE_CUST";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_DISC4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC4";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_QTY_GET";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY_GET";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_LINE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OSD_LINE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_WORK";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OSD_WORK";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@OSD_IDMAT";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_IDMAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // From here on the WHERE parameters are added. Each takes the Original row version and
            // matches DELETE's setup one for one, including SourceColumnNullMapping on every
            // IsNull flag.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "ID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_ORDER";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_ORDER";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_SUPP";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_SUPP";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_MAT";
            param.Size = 25;
            param.IsNullable = true;
            param.SourceColumn = "OSD_MAT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_QTY";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_QTY";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_PRICE_CUST";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE_CUST";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_PRICE_CUST";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE_CUST";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC1";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC1";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC2";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC2";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC3";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC3";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_DISC4";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_DISC4";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_DISC4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_PRICE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_PRICE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_QTY_GET";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY_GET";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_QTY_GET";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "OSD_QTY_GET";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_LINE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OSD_LINE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_LINE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "OSD_LINE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_WORK";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OSD_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_WORK";
            param.Size = 13;
            param.IsNullable = true;
            param.SourceColumn = "OSD_WORK";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_OSD_IDMAT";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_IDMAT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_OSD_IDMAT";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "OSD_IDMAT";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            // The connection string is copied once, when this method runs. Changing the setting
            // afterwards does not affect a connection that already exists. The connection is
            // created here but not opened.
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // The array has exactly one slot; Fill and GetData both hard-code index 0.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // The SELECT has no WHERE clause, so Fill and GetData always load the whole ORDERSDET
            // table. Its column order matches the column mappings and the INSERT column list.
            this._commandCollection[0].CommandText = @"SELECT ""ID"", ""OSD_ORDER"", ""OSD_SUPP"", ""OSD_MAT"", ""OSD_QTY"", ""OSD_PRICE_CUST"", ""OSD_DISC1"", ""OSD_DISC2"", ""OSD_DISC3"", ""OSD_DISC4"", ""OSD_PRICE"", ""OSD_QTY_GET"", ""OSD_LINE"", ""OSD_WORK"", ""OSD_IDMAT"" FROM ""ORDERSDET""";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.ORDERSDETDataTable dataTable) {
            // The SELECT is assigned on each call, not during InitAdapter. Adapter.Fill opens the
            // connection itself if it is closed and closes it again afterwards. It returns the
            // number of rows it added or refreshed in dataTable.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                // When ClearBeforeFill is false this step is skipped, and the fetched rows are
                // added to the table's existing contents.
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSet1.ORDERSDETDataTable GetData() {
            // ClearBeforeFill is ignored here: the rows go into a new, empty table, so there is
            // nothing to clear. Any table the caller already holds is left untouched.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.ORDERSDETDataTable dataTable = new DataSet1.ORDERSDETDataTable();
            // The row count that Fill returns is discarded; the caller gets only the filled table.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.ORDERSDETDataTable dataTable) {
            // The adapter walks the table's rows and, for each Added, Modified or Deleted row,
            // runs INSERT, UPDATE or DELETE with parameters taken from that row. It returns the
            // total number of rows affected. If an UPDATE or DELETE affects no rows because the
            // database row changed after it was read, DbDataAdapter treats that as a concurrency
            // conflict by default.
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            // Passes the table name "ORDERSDET" so the adapter picks that table out of the dataset
            // and saves its changes in the same way as the table overload.
            return this.Adapter.Update(dataSet, "ORDERSDET");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // Wraps the single row in a one-element array and uses the array overload, so the row
            // is saved according to its RowState.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Only the rows passed in are sent to the database; other changed rows in the same
            // table are left pending.
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_ID, int Original_OSD_ORDER, string Original_OSD_SUPP, string Original_OSD_MAT, global::System.Nullable<decimal> Original_OSD_QTY, global::System.Nullable<decimal> Original_OSD_PRICE_CUST, global::System.Nullable<decimal> Original_OSD_DISC1, global::System.Nullable<decimal> Original_OSD_DISC2, global::System.Nullable<decimal> Original_OSD_DISC3, global::System.Nullable<decimal> Original_OSD_DISC4, global::System.Nullable<decimal> Original_OSD_PRICE, global::System.Nullable<decimal> Original_OSD_QTY_GET, global::System.Nullable<short> Original_OSD_LINE, string Original_OSD_WORK, global::System.Nullable<int> Original_OSD_IDMAT) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_ID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_OSD_ORDER));
            // Indexes 0 and 1 were already filled above. The two text keys are compared without a
            // null guard in the WHERE clause, so null is refused with ArgumentNullException before
            // anything executes. The two integer parameters keep the values just assigned.
            if ((Original_OSD_SUPP == null)) {
                throw new global::System.ArgumentNullException("Original_OSD_SUPP");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_OSD_SUPP));
            }
            if ((Original_OSD_MAT == null)) {
                throw new global::System.ArgumentNullException("Original_OSD_MAT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((string)(Original_OSD_MAT));
            }
            // Each nullable original value fills two parameters. With a value, the flag gets 0 and
            // the value goes in as is; without one, the flag gets 1 and the value becomes DBNull.
            // For example, Original_OSD_QTY null gives index 4 = 1 and index 5 = DBNull, so only a
            // row whose OSD_QTY IS NULL matches.
            if ((Original_OSD_QTY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((decimal)(Original_OSD_QTY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_PRICE_CUST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((decimal)(Original_OSD_PRICE_CUST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((decimal)(Original_OSD_DISC1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((decimal)(Original_OSD_DISC2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = ((decimal)(Original_OSD_DISC3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = ((decimal)(Original_OSD_DISC4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[16])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[17])).Value = ((decimal)(Original_OSD_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[16])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_QTY_GET.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[18])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[19])).Value = ((decimal)(Original_OSD_QTY_GET.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[18])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            // OSD_LINE follows the same pattern, but its value is cast to short to fit the Int16
            // parameter at index 21.
            if ((Original_OSD_LINE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[20])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[21])).Value = ((short)(Original_OSD_LINE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[20])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            // The text column uses the inverse test: a null string sets flag 1 and DBNull, and any
            // other string, including an empty one, sets flag 0 and the string itself.
            if ((Original_OSD_WORK == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[22])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[22])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[23])).Value = ((string)(Original_OSD_WORK));
            }
            if ((Original_OSD_IDMAT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[24])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[25])).Value = ((int)(Original_OSD_IDMAT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[24])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            // The state is saved before any change so the finally block can restore it. A
            // connection the caller opened, for example for a transaction, stays open after the
            // call.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // The Open bit is tested with a mask rather than equality, so a state that includes
            // Open alongside another flag still counts as open and is not opened a second time.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows deleted. A result of 0 means no row
                // still matched every original value; this method reports that only through the
                // return value and does not throw for it.
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                // The connection is closed only if it was Closed before the call, and this runs
                // even when ExecuteNonQuery throws. A connection in any other starting state is
                // left as it is.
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
        public virtual int Insert(int ID, int OSD_ORDER, string OSD_SUPP, string OSD_MAT, global::System.Nullable<decimal> OSD_QTY, global::System.Nullable<decimal> OSD_PRICE_CUST, global::System.Nullable<decimal> OSD_DISC1, global::System.Nullable<decimal> OSD_DISC2, global::System.Nullable<decimal> OSD_DISC3, global::System.Nullable<decimal> OSD_DISC4, global::System.Nullable<decimal> OSD_PRICE, global::System.Nullable<decimal> OSD_QTY_GET, global::System.Nullable<short> OSD_LINE, string OSD_WORK, global::System.Nullable<int> OSD_IDMAT) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(ID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((int)(OSD_ORDER));
            // As in Delete, indexes 0 and 1 are already set when a null OSD_SUPP or OSD_MAT throws
            // ArgumentNullException, but the INSERT never runs.
            if ((OSD_SUPP == null)) {
                throw new global::System.ArgumentNullException("OSD_SUPP");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(OSD_SUPP));
            }
            if ((OSD_MAT == null)) {
                throw new global::System.ArgumentNullException("OSD_MAT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(OSD_MAT));
            }
            // Nullable values map straight to a single parameter: Value when present, DBNull
            // otherwise. INSERT has no IsNull flags, so each column uses exactly one index, here 4
            // through 14.
            if ((OSD_QTY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((decimal)(OSD_QTY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((OSD_PRICE_CUST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((decimal)(OSD_PRICE_CUST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((decimal)(OSD_DISC1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((decimal)(OSD_DISC2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((decimal)(OSD_DISC3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((decimal)(OSD_DISC4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((OSD_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((decimal)(OSD_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((OSD_QTY_GET.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((decimal)(OSD_QTY_GET.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((OSD_LINE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((short)(OSD_LINE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            // A null OSD_WORK is stored as SQL NULL. An empty string is passed unchanged, so it is
            // stored as an empty string and not as NULL.
            if ((OSD_WORK == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((string)(OSD_WORK));
            }
            if ((OSD_IDMAT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((int)(OSD_IDMAT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            // Same open-if-needed, close-only-if-it-was-closed handling as in Delete, here applied
            // to the INSERT command's connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The value returned is the count ExecuteNonQuery reports, normally 1 for a
                // single-row INSERT. Database errors such as a duplicate ID come out of this call
                // as exceptions, after the finally block has restored the connection state.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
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
        public virtual int Update(int ID, int OSD_ORDER, string OSD_SUPP, string OSD_MAT, global::System.Nullable<decimal> OSD_QTY, global::System.Nullable<decimal> OSD_PRICE_CUST, global::System.Nullable<decimal> OSD_DISC1, global::System.Nullable<decimal> OSD_DISC2, global::System.Nullable<decimal> OSD_DISC3, global::System.Nullable<decimal> OSD_DISC4, global::System.Nullable<decimal> OSD_PRICE, global::System.Nullable<decimal> OSD_QTY_GET, global::System.Nullable<short> OSD_LINE, string OSD_WORK, global::System.Nullable<int> OSD_IDMAT, int Original_ID, int Original_OSD_ORDER, string Original_OSD_SUPP, string Original_OSD_MAT, global::System.Nullable<decimal> Original_OSD_QTY, global::System.Nullable<decimal> Original_OSD_PRICE_CUST, global::System.Nullable<decimal> Original_OSD_DISC1, global::System.Nullable<decimal> Original_OSD_DISC2, global::System.Nullable<decimal> Original_OSD_DISC3, global::System.Nullable<decimal> Original_OSD_DISC4, global::System.Nullable<decimal> Original_OSD_PRICE, global::System.Nullable<decimal> Original_OSD_QTY_GET, global::System.Nullable<short> Original_OSD_LINE, string Original_OSD_WORK, global::System.Nullable<int> Original_OSD_IDMAT) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(ID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(OSD_ORDER));
            // The first 15 arguments fill the SET parameters, at indexes 0 to 14, in the same way
            // Insert fills its parameters: null text keys throw, and a missing nullable value
            // becomes DBNull.
            if ((OSD_SUPP == null)) {
                throw new global::System.ArgumentNullException("OSD_SUPP");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(OSD_SUPP));
            }
            if ((OSD_MAT == null)) {
                throw new global::System.ArgumentNullException("OSD_MAT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(OSD_MAT));
            }
            // These checks mirror Insert: HasValue decides between the unwrapped value and DBNull,
            // with no IsNull flag on the SET side.
            if ((OSD_QTY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((decimal)(OSD_QTY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((OSD_PRICE_CUST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((decimal)(OSD_PRICE_CUST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((decimal)(OSD_DISC1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((decimal)(OSD_DISC2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((decimal)(OSD_DISC3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((OSD_DISC4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((decimal)(OSD_DISC4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((OSD_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((decimal)(OSD_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((OSD_QTY_GET.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((decimal)(OSD_QTY_GET.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((OSD_LINE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((short)(OSD_LINE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((OSD_WORK == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((string)(OSD_WORK));
            }
            if ((OSD_IDMAT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((int)(OSD_IDMAT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((int)(Original_ID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((int)(Original_OSD_ORDER));
            // The original key values start at index 15, just after the SET block. Indexes 15 and
            // 16 are already set when a null Original_OSD_SUPP or Original_OSD_MAT throws here.
            if ((Original_OSD_SUPP == null)) {
                throw new global::System.ArgumentNullException("Original_OSD_SUPP");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((string)(Original_OSD_SUPP));
            }
            if ((Original_OSD_MAT == null)) {
                throw new global::System.ArgumentNullException("Original_OSD_MAT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((string)(Original_OSD_MAT));
            }
            // From index 19 the eleven guarded columns fill flag and value pairs, 19 and 20
            // through 39 and 40, with the same 0 or 1 rule as Delete. For example,
            // Original_OSD_DISC1 = 2.5 gives index 23 = 0 and index 24 = 2.5.
            if ((Original_OSD_QTY.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((decimal)(Original_OSD_QTY.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_PRICE_CUST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((decimal)(Original_OSD_PRICE_CUST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC1.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((decimal)(Original_OSD_DISC1.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((decimal)(Original_OSD_DISC2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((decimal)(Original_OSD_DISC3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_DISC4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = ((decimal)(Original_OSD_DISC4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = ((decimal)(Original_OSD_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_QTY_GET.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = ((decimal)(Original_OSD_QTY_GET.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            if ((Original_OSD_LINE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = ((short)(Original_OSD_LINE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            // For the original OSD_WORK, a null string sets flag 37 to 1 and value 38 to DBNull;
            // any other string sets flag 0 and passes the string.
            if ((Original_OSD_WORK == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = ((string)(Original_OSD_WORK));
            }
            if ((Original_OSD_IDMAT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = ((int)(Original_OSD_IDMAT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            // Connection handling follows the same rule as in Delete and Insert: the connection is
            // opened only if it is not already open, and closed afterwards only if it started
            // Closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows the UPDATE changed. It returns 0 when
                // the row was changed or removed in the database after it was read, and that case
                // raises no exception in this method.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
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
        public virtual int Update(int OSD_ORDER, string OSD_SUPP, string OSD_MAT, global::System.Nullable<decimal> OSD_QTY, global::System.Nullable<decimal> OSD_PRICE_CUST, global::System.Nullable<decimal> OSD_DISC1, global::System.Nullable<decimal> OSD_DISC2, global::System.Nullable<decimal> OSD_DISC3, global::System.Nullable<decimal> OSD_DISC4, global::System.Nullable<decimal> OSD_PRICE, global::System.Nullable<decimal> OSD_QTY_GET, global::System.Nullable<short> OSD_LINE, string OSD_WORK, global::System.Nullable<int> OSD_IDMAT, int Original_ID, int Original_OSD_ORDER, string Original_OSD_SUPP, string Original_OSD_MAT, global::System.Nullable<decimal> Original_OSD_QTY, global::System.Nullable<decimal> Original_OSD_PRICE_CUST, global::System.Nullable<decimal> Original_OSD_DISC1, global::System.Nullable<decimal> Original_OSD_DISC2, global::System.Nullable<decimal> Original_OSD_DISC3, global::System.Nullable<decimal> Original_OSD_DISC4, global::System.Nullable<decimal> Original_OSD_PRICE, global::System.Nullable<decimal> Original_OSD_QTY_GET, global::System.Nullable<short> Original_OSD_LINE, string Original_OSD_WORK, global::System.Nullable<int> Original_OSD_IDMAT) {
            // This overload takes no new ID. It passes Original_ID in the new-ID position, so the
            // SET clause writes back the same key and only the other columns can change. Every
            // other argument is forwarded in order to the full Update, which fills all 41
            // parameters.
            return this.Update(Original_ID, OSD_ORDER, OSD_SUPP, OSD_MAT, OSD_QTY, OSD_PRICE_CUST, OSD_DISC1, OSD_DISC2, OSD_DISC3, OSD_DISC4, OSD_PRICE, OSD_QTY_GET, OSD_LINE, OSD_WORK, OSD_IDMAT, Original_ID, Original_OSD_ORDER, Original_OSD_SUPP, Original_OSD_MAT, Original_OSD_QTY, Original_OSD_PRICE_CUST, Original_OSD_DISC1, Original_OSD_DISC2, Original_OSD_DISC3, Original_OSD_DISC4, Original_OSD_PRICE, Original_OSD_QTY_GET, Original_OSD_LINE, Original_OSD_WORK, Original_OSD_IDMAT);
        }
    }
}
