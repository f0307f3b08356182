/*
 * Moves rows between the LOGIN table of a Firebird database and the typed LOGIN table of DataSet1
 * through one FbDataAdapter that carries a select, an insert, an update and a delete command. The
 * connection, the adapter and the select command are each built lazily on first use. The
 * Connection and Transaction setters push their value into every command, so all of them share it.
 * Reads go through Fill or GetData, and writes go either through the row-based Update overloads or
 * through Insert, Delete and the parameterised Update, which run one statement directly and match
 * every original column value so that a row changed by someone else since it was read is left
 * alone.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class LOGINTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// The lazily created adapter that holds the insert, update and delete commands, and the
        /// select command once Fill or GetData has run. Code should read it through the Adapter
        /// property, because the field stays null until that property first builds it.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;

        /// <summary>
        /// The connection shared by every command of this adapter. It is null until the Connection
        /// getter creates it from the application settings, or until a caller assigns one. It is
        /// only opened for the length of a call, or left to the caller if it was already open.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;

        /// <summary>
        /// The transaction last assigned through the Transaction property. The commands are given
        /// it as it is set; this field only remembers it for the getter and is never opened or
        /// committed here.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;

        /// <summary>
        /// The select commands, built on first read of CommandCollection. Index 0 is the only entry
        /// and reads the whole table, and both Fill and GetData rely on that position.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
         
        /// <summary>
        /// Decides whether Fill empties the target table before loading, so that rows already in
        /// the table are dropped rather than kept next to the fresh ones.
        /// </summary>
        private bool _clearBeforeFill;

        /// <summary>
        /// Sets ClearBeforeFill to true, so by default every Fill replaces the table's contents
        /// instead of adding to them. Nothing else is built here: the connection, the adapter and
        /// the commands wait until first use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public LOGINTableAdapter()
        {
            this.ClearBeforeFill = true;
        }

        /// <summary>
        /// Returns the shared data adapter, building it with all its commands and parameters on
        /// first access. Every insert, update, delete and fill in this class goes through this
        /// property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter
        {
            get
            {
                // InitAdapter sets _adapter itself, so after this check the field is never null
                // when it is returned. A second read reuses the same adapter and the same
                // parameter objects.
                if ((this._adapter == null))
                {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        /// <summary>
        /// Exposes the single connection used by every command. Reading it creates an unopened
        /// connection from the settings string if none exists yet; writing it rewires every command
        /// that already exists.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection
        {
            get
            {
                // InitConnection only creates the object and sets its connection string; the
                // connection is opened later, by the adapter during Fill or by the Delete, Insert
                // and Update methods.
                if ((this._connection == null))
                {
                    this.InitConnection();
                }
                return this._connection;
            }
            // Moves every command to the given connection, so a caller can run this adapter on a
            // connection that it opened and owns, for example one that other adapters share inside
            // one transaction.
            set
            {
                // The field is assigned before Adapter is read on the next line. If the adapter
                // has not been built yet, that read runs InitAdapter, which reads Connection and
                // so already picks up the new value.
                this._connection = value;
                // Each write command is checked for null before it is rewired, since the adapter's
                // InsertCommand, DeleteCommand and UpdateCommand properties can be null.
                if ((this.Adapter.InsertCommand != null))
                {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null))
                {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null))
                {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds the select command if needed, so it also ends
                // up on the new connection; otherwise Fill and GetData would still read through
                // the old one.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1))
                {
                    if ((this.CommandCollection[i] != null))
                    {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Binds every command to the caller's transaction, so that fills and writes made through
        /// this adapter commit or roll back together with the caller's other work. The caller owns
        /// the transaction and must start, commit or roll it back.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction
        {
            get
            {
                return this._transaction;
            }
            set
            {
                this._transaction = value;
                // The select command is bound first; reading CommandCollection builds it if
                // needed, so even a transaction set before any fill reaches it.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1))
                {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Each write command receives the same transaction as the select command. A
                // command that ran on the connection without the connection's current transaction
                // would not be part of it.
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null)))
                {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null)))
                {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null)))
                {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }

        /// <summary>
        /// Holds the select commands that Fill and GetData hand to the adapter. The array is
        /// created on the first read and then kept, so the Connection and Transaction setters can
        /// reach its commands.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection
        {
            get
            {
                if ((this._commandCollection == null))
                {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// When true, which is the value set by the constructor, Fill clears the target table
        /// first; when false, Fill merges the read rows into whatever the table already holds.
        /// GetData ignores it, as it always fills a new table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill
        {
            get
            {
                return this._clearBeforeFill;
            }
            set
            {
                this._clearBeforeFill = value;
            }
        }
        
        /// <summary>
        /// Builds the adapter: a mapping from the result set to the LOGIN table, then the delete,
        /// insert and update commands with all their parameters. The select command is not set
        /// here; Fill and GetData attach it each time they run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter()
        {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            // Maps result columns onto the LOGIN table of the data set. Without the mapping, a
            // fill or update through a data set would use a table named after the source table
            // rather than LOGIN.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the default source table name that DbDataAdapter gives the first result
            // set, so this mapping applies to every fill and to Update(dataSet, "LOGIN").
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "LOGIN";
            // Each of the seven columns maps to a column of the same name, so the result set's
            // column names must keep matching the LOGIN table's column names for the rows to load
            // into the right places.
            tableMapping.ColumnMappings.Add("LOG_IDX", "LOG_IDX");
            tableMapping.ColumnMappings.Add("LOG_TYPE", "LOG_TYPE");
            tableMapping.ColumnMappings.Add("LOG_1", "LOG_1");
            tableMapping.ColumnMappings.Add("LOG_2", "LOG_2");
            tableMapping.ColumnMappings.Add("LOG_3", "LOG_3");
            tableMapping.ColumnMappings.Add("LOG_4", "LOG_4");
            tableMapping.ColumnMappings.Add("LOG_5", "LOG_5");
            this._adapter.TableMappings.Add(tableMapping);
            // The delete command receives its parameter values in two ways: the adapter copies
            // them from a row's original values during Update, and the Delete method below sets
            // them by hand.
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // A row is deleted only if every column still holds the value it had when it was read.
            // For LOG_1 read as 5, the parameters are @IsNull_LOG_1 = 0 and @Original_LOG_1 = 5,
            // so the test reduces to LOG_1 = 5. For LOG_1 read as null they are 1 and null, and (1
            // = 1 AND LOG_1 IS NULL) decides, because LOG_1 = NULL is never true in SQL. If no row
            // matches, zero rows are affected.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM ""LOGIN"" WHERE ((""LOG_IDX"" = @Original_LOG_IDX) AND ((@IsNull_LOG_TYPE = 1 AND ""LOG_TYPE"" IS NULL) OR (""LOG_TYPE"" = @Original_LOG_TYPE)) AND ((@IsNull_LOG_1 = 1 AND ""LOG_1"" IS NULL) OR (""LOG_1"" = @Original_LOG_1)) AND ((@IsNull_LOG_2 = 1 AND ""LOG_2"" IS NULL) OR (""LOG_2"" = @Original_LOG_2)) AND ((@IsNull_LOG_3 = 1 AND ""LOG_3"" IS NULL) OR (""LOG_3"" = @Original_LOG_3)) AND ((@IsNull_LOG_4 = 1 AND ""LOG_4"" IS NULL) OR (""LOG_4"" = @Original_LOG_4)) AND ((@IsNull_LOG_5 = 1 AND ""LOG_5"" IS NULL) OR (""LOG_5"" = @Original_LOG_5)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // The key parameter reads the row's Original version, so a row whose LOG_IDX was
            // edited in memory is still found by the key it had in the database.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "LOG_IDX";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // Each nullable column gets a flag parameter before its value parameter. The flag
            // turns a null original into an IS NULL test; otherwise a null original value could
            // never match.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_TYPE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "LOG_TYPE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            // With SourceColumnNullMapping set, the adapter fills this parameter with 1 when the
            // original LOG_TYPE is null and 0 when it is not, rather than copying the column's
            // value. That matches the @IsNull_LOG_TYPE = 1 test in the WHERE clause.
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // Carries the original LOG_TYPE text. Unlike the numeric columns, no DbType is set on
            // it here.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_TYPE";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "LOG_TYPE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // The same flag-and-value pair repeats for LOG_1 through LOG_5. Each flag is an Int32
            // holding 0 or 1, and each value is an Int16 read from the row's Original version.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_1";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_2";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_2";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_3";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_3";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_4";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_4";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_5";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_5";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_5";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_5";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // The insert command writes all seven columns, including LOG_IDX. The key is therefore
            // supplied by the row or by the caller of Insert and is not produced by this
            // statement.
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // The seven placeholders correspond to the seven parameters added below, each of which
            // names its source column, so the adapter fills them from a row during Update.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""LOGIN"" (""LOG_IDX"", ""LOG_TYPE"", ""LOG_1"", ""LOG_2"", ""LOG_3"", ""LOG_4"", ""LOG_5"") VALUES (@LOG_IDX, @LOG_TYPE, @LOG_1, @LOG_2, @LOG_3, @LOG_4, @LOG_5)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // No SourceVersion is set on the insert parameters, so they take the ADO.NET default,
            // the row's Current version: the values as they stand after any edits in memory.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "LOG_IDX";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_TYPE";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "LOG_TYPE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_2";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_3";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_3";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_4";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_4";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_5";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_5";
            this._adapter.InsertCommand.Parameters.Add(param);
            // The update command writes every column from the row's current values and guards the
            // write with the same original-value test as the delete command.
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // The SET list includes LOG_IDX, so a row whose key was edited in memory moves to the
            // new key, while the WHERE clause still finds it by @Original_LOG_IDX. A row changed
            // or removed in the database since it was read matches nothing, and zero rows are
            // affected.
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""LOGIN"" SET ""LOG_IDX"" = @LOG_IDX, ""LOG_TYPE"" = @LOG_TYPE, ""LOG_1"" = @LOG_1, ""LOG_2"" = @LOG_2, ""LOG_3"" = @LOG_3, ""LOG_4"" = @LOG_4, ""LOG_5"" = @LOG_5 WHERE ((""LOG_IDX"" = @Original_LOG_IDX) AND ((@IsNull_LOG_TYPE = 1 AND ""LOG_TYPE"" IS NULL) OR (""LOG_TYPE"" = @Original_LOG_TYPE)) AND ((@IsNull_LOG_1 = 1 AND ""LOG_1"" IS NULL) OR (""LOG_1"" = @Original_LOG_1)) AND ((@IsNull_LOG_2 = 1 AND ""LOG_2"" IS NULL) OR (""LOG_2"" = @Original_LOG_2)) AND ((@IsNull_LOG_3 = 1 AND ""LOG_3"" IS NULL) OR (""LOG_3"" = @Original_LOG_3)) AND ((@IsNull_LOG_4 = 1 AND ""LOG_4"" IS NULL) OR (""LOG_4"" = @Original_LOG_4)) AND ((@IsNull_LOG_5 = 1 AND ""LOG_5"" IS NULL) OR (""LOG_5"" = @Original_LOG_5)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // The new-value parameters come first and use the Current version; the original-value
            // and flag parameters follow from @Original_LOG_IDX onwards.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "LOG_IDX";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_TYPE";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "LOG_TYPE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_2";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_3";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_4";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_4";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@LOG_5";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_5";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // From here on every parameter reads the Original row version, mirroring the delete
            // command, so the WHERE clause compares against what was read rather than against the
            // edits.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_IDX";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "LOG_IDX";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_TYPE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "LOG_TYPE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_TYPE";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "LOG_TYPE";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_1";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_1";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_2";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_2";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_2";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_3";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_3";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_3";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_4";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_4";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_4";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@IsNull_LOG_5";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_5";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_LOG_5";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "LOG_5";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        /// <summary>
        /// Creates the shared connection without opening it. Opening is left to each operation so
        /// that the connection is held only for the length of a call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection()
        {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            // The connection string comes from the application's ConnectionString setting, so
            // pointing this adapter at another database means changing that setting or assigning
            // Connection before use.
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        /// <summary>
        /// Builds the select commands. Only one exists, and it goes on the shared connection so
        /// that the Connection and Transaction setters can move it together with the write
        /// commands.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection()
        {
            // A one-element array; Fill and GetData both use index 0, so any further select placed
            // here must take a later index.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Reads every row of LOGIN with no filter and no ORDER BY, so Fill and GetData load
            // the whole table in whatever order the database returns.
            this._commandCollection[0].CommandText = "SELECT \"LOG_IDX\", \"LOG_TYPE\", \"LOG_1\", \"LOG_2\", \"LOG_3\", \"LOG_4\", \"LOG_5\" FROM " +
                "\"LOGIN\"";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Loads the whole LOGIN table into the given typed table and returns the number of rows
        /// the adapter added or refreshed. Whether old rows are removed first depends on
        /// ClearBeforeFill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.LOGINDataTable dataTable)
        {
            // The select command is attached on every call, because InitAdapter leaves the
            // adapter's SelectCommand unset and the adapter needs it to fill.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill true, an empty table receives only the rows now in the
            // database. With it false, the existing rows stay, and rows whose primary key matches
            // a read row are refreshed instead of duplicated.
            if ((this.ClearBeforeFill == true))
            {
                dataTable.Clear();
            }
            // The adapter opens the connection if it is closed and closes it again afterwards, so
            // Fill needs no explicit open here.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new typed table holding every row of LOGIN. It shares the select command with
        /// Fill, but since the table is new, ClearBeforeFill has nothing to clear and is not
        /// consulted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSet1.LOGINDataTable GetData()
        {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.LOGINDataTable dataTable = new DataSet1.LOGINDataTable();
            // The count returned by Fill is not needed, since the caller can read the table's row
            // count.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Writes every added, modified and deleted row of the table back to LOGIN, choosing the
        /// insert, update or delete command by each row's RowState, and returns the number of rows
        /// written. A row whose update or delete matches no database row makes the adapter raise a
        /// concurrency exception.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.LOGINDataTable dataTable)
        {
            // Unchanged rows are skipped. After a successful write the adapter accepts the row's
            // changes, so the next Update does not write it again.
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Writes the pending changes of the data set's LOGIN table only; changes in other tables
        /// of the data set are untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet)
        {
            // "LOGIN" must match the DataSetTable name set in InitAdapter's table mapping, or the
            // adapter would not find the table to write.
            return this.Adapter.Update(dataSet, "LOGIN");
        }
        
        /// <summary>
        /// Writes the pending change of one row, using the same command choice and concurrency
        /// check as the table overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow)
        {
            // The row is wrapped in a one-element array so that it goes through the adapter's
            // array overload.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Writes only the given rows, in the order given, which lets a caller control ordering,
        /// for example deleting before inserting a row that reuses a key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows)
        {
            // Each row is written with the command that matches its RowState; the return value
            // counts the rows written.
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes a single row by its key and its original column values, without going through a
        /// data table. It returns the number of rows deleted, which is 0 when nothing matches.
        /// Unlike the adapter's Update, this method raises no concurrency exception in that case.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_LOG_IDX, string Original_LOG_TYPE, global::System.Nullable<short> Original_LOG_1, global::System.Nullable<short> Original_LOG_2, global::System.Nullable<short> Original_LOG_3, global::System.Nullable<short> Original_LOG_4, global::System.Nullable<short> Original_LOG_5)
        {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_IDX"])).Value = ((int)(Original_LOG_IDX));
            // A null string maps to flag 1 with a database null value, so the WHERE clause tests
            // LOG_TYPE IS NULL. Any other string, including an empty one, maps to flag 0 and an
            // equality test.
            if ((Original_LOG_TYPE == null))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_TYPE"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_TYPE"])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_TYPE"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_TYPE"])).Value = ((string)(Original_LOG_TYPE));
            }
            // A nullable with a value sets flag 0 and the value. Without a value it sets flag 1
            // and DBNull, which the WHERE clause turns into an IS NULL test; for example, null for
            // Original_LOG_1 only deletes a row whose LOG_1 is null.
            if ((Original_LOG_1.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_1"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_1"])).Value = ((short)(Original_LOG_1.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_1"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_1"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_2.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_2"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_2"])).Value = ((short)(Original_LOG_2.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_2"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_2"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_3.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_3"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_3"])).Value = ((short)(Original_LOG_3.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_3"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_3"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_4.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_4"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_4"])).Value = ((short)(Original_LOG_4.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_4"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_4"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_5.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_5"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_5"])).Value = ((short)(Original_LOG_5.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@IsNull_LOG_5"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters["@Original_LOG_5"])).Value = global::System.DBNull.Value;
            }
            // The state is saved before any open, so that the finally block can restore it: a
            // connection the caller left open stays open, and one opened here is closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // State is a flag set, so the Open bit is tested rather than compared for equality; a
            // connection that is open and busy still counts as open and is not opened a second
            // time.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open))
            {
                // Opening only here means the database is contacted only for the statement itself.
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try
            {
                // ExecuteNonQuery returns the number of rows the DELETE removed: 0 when the row
                // was already gone or any original value no longer matches, and more than 1 only
                // if several rows share the key and all the original values.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally
            {
                // The close runs even when the statement throws. Only a connection that was
                // exactly Closed beforehand is closed, so a caller's open connection and any
                // transaction on it are left alone.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed))
                {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Inserts one row from the given values and returns the number of rows inserted. Every
        /// nullable argument left empty is stored as a database null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int LOG_IDX, string LOG_TYPE, global::System.Nullable<short> LOG_1, global::System.Nullable<short> LOG_2, global::System.Nullable<short> LOG_3, global::System.Nullable<short> LOG_4, global::System.Nullable<short> LOG_5)
        {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_IDX"])).Value = ((int)(LOG_IDX));
            // A null LOG_TYPE is sent as DBNull.Value, since the parameter needs that to send a
            // database null; an empty string is sent as an empty string.
            if ((LOG_TYPE == null))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_TYPE"])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_TYPE"])).Value = ((string)(LOG_TYPE));
            }
            // The same pattern repeats for LOG_1 through LOG_5: the short value when present,
            // otherwise DBNull.
            if ((LOG_1.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_1"])).Value = ((short)(LOG_1.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_1"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_2.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_2"])).Value = ((short)(LOG_2.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_2"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_3.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_3"])).Value = ((short)(LOG_3.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_3"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_4.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_4"])).Value = ((short)(LOG_4.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_4"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_5.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_5"])).Value = ((short)(LOG_5.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters["@LOG_5"])).Value = global::System.DBNull.Value;
            }
            // Same open-and-restore handling as in Delete: remember the state, open only if the
            // connection is not open, and close it afterwards only if it was Closed to begin with.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open))
            {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try
            {
                // Returns the count from ExecuteNonQuery; any error raised by the database, such
                // as a duplicate key, propagates to the caller after the finally block has run.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally
            {
                // Closing only a connection that was Closed before keeps a caller's connection,
                // and any transaction on it, open for further work.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed))
                {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Updates one row identified by its original key and original column values, setting all
        /// seven columns to the new values, including the key itself. It returns the number of rows
        /// changed, which is 0 if the row was changed or removed since it was read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int LOG_IDX, string LOG_TYPE, global::System.Nullable<short> LOG_1, global::System.Nullable<short> LOG_2, global::System.Nullable<short> LOG_3, global::System.Nullable<short> LOG_4, global::System.Nullable<short> LOG_5, int Original_LOG_IDX, string Original_LOG_TYPE, global::System.Nullable<short> Original_LOG_1, global::System.Nullable<short> Original_LOG_2, global::System.Nullable<short> Original_LOG_3, global::System.Nullable<short> Original_LOG_4, global::System.Nullable<short> Original_LOG_5)
        {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_IDX"])).Value = ((int)(LOG_IDX));
            // The new values use the plain null-to-DBNull mapping with no flags, because the SET
            // list needs no IS NULL test.
            if ((LOG_TYPE == null))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_TYPE"])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_TYPE"])).Value = ((string)(LOG_TYPE));
            }
            if ((LOG_1.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_1"])).Value = ((short)(LOG_1.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_1"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_2.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_2"])).Value = ((short)(LOG_2.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_2"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_3.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_3"])).Value = ((short)(LOG_3.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_3"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_4.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_4"])).Value = ((short)(LOG_4.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_4"])).Value = global::System.DBNull.Value;
            }
            if ((LOG_5.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_5"])).Value = ((short)(LOG_5.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@LOG_5"])).Value = global::System.DBNull.Value;
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_IDX"])).Value = ((int)(Original_LOG_IDX));
            // The original values use the flag pairs, exactly as in Delete; for example,
            // Original_LOG_TYPE null sends @IsNull_LOG_TYPE = 1, so only a row whose LOG_TYPE is
            // still null is updated.
            if ((Original_LOG_TYPE == null))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_TYPE"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_TYPE"])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_TYPE"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_TYPE"])).Value = ((string)(Original_LOG_TYPE));
            }
            if ((Original_LOG_1.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_1"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_1"])).Value = ((short)(Original_LOG_1.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_1"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_1"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_2.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_2"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_2"])).Value = ((short)(Original_LOG_2.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_2"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_2"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_3.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_3"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_3"])).Value = ((short)(Original_LOG_3.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_3"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_3"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_4.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_4"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_4"])).Value = ((short)(Original_LOG_4.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_4"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_4"])).Value = global::System.DBNull.Value;
            }
            if ((Original_LOG_5.HasValue == true))
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_5"])).Value = ((object)(0));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_5"])).Value = ((short)(Original_LOG_5.Value));
            }
            else
            {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@IsNull_LOG_5"])).Value = ((object)(1));
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters["@Original_LOG_5"])).Value = global::System.DBNull.Value;
            }
            // Same open-and-restore handling as in Delete and Insert: the connection is opened
            // only if it is not open, and closed afterwards only if it was Closed before.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open))
            {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try
            {
                // Returns the number of rows updated. Like Delete, this method raises no
                // concurrency exception when the count is 0, so a caller that needs that check
                // must test the result.
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally
            {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed))
                {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Updates a row without changing its key: the same statement as the full overload, but the
        /// new LOG_IDX is not taken as an argument.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string LOG_TYPE, global::System.Nullable<short> LOG_1, global::System.Nullable<short> LOG_2, global::System.Nullable<short> LOG_3, global::System.Nullable<short> LOG_4, global::System.Nullable<short> LOG_5, int Original_LOG_IDX, string Original_LOG_TYPE, global::System.Nullable<short> Original_LOG_1, global::System.Nullable<short> Original_LOG_2, global::System.Nullable<short> Original_LOG_3, global::System.Nullable<short> Original_LOG_4, global::System.Nullable<short> Original_LOG_5)
        {
            // Original_LOG_IDX is passed both as the new key and as the original key, so the SET
            // writes LOG_IDX back to the value it already holds. For key 7, the statement sets
            // LOG_IDX = 7 on the row whose original key is 7.
            return this.Update(Original_LOG_IDX, LOG_TYPE, LOG_1, LOG_2, LOG_3, LOG_4, LOG_5, Original_LOG_IDX, Original_LOG_TYPE, Original_LOG_1, Original_LOG_2, Original_LOG_3, Original_LOG_4, Original_LOG_5);
        }
        
    }
}

#pragma warning restore 1591
