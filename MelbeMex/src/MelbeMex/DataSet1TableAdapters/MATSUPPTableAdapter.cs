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
    public class MATSUPPTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created on first read of Adapter and reused afterwards. It holds the table mapping and
        /// the INSERT, UPDATE and DELETE commands. Its SelectCommand is reassigned by every Fill
        /// and GetData call, so at any moment it holds whichever of the three queries ran last.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        /// <summary>
        /// Shared by every command in the class. It stays null until Connection is first read,
        /// unless the caller assigns one through the setter before that.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        /// <summary>
        /// Null until the caller assigns Transaction. Only the setter copies it onto the commands;
        /// the commands are never given it when they are built.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        /// <summary>
        /// Three SELECT commands. Index 0 reads the plain table, index 1 returns the same rows
        /// joined with supplier names, and index 2 is that join filtered by one material key. The
        /// Fill and GetData pairs select a query by these indexes, so reordering the array would
        /// swap their queries.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;

        /// <summary>
        /// Read only by the three Fill methods. The GetData methods always load into a new table,
        /// so this flag has no effect on them.
        /// </summary>
        private bool _clearBeforeFill;
        
        /// <summary>
        /// Sets only the clearing default. No connection, adapter or command exists until a
        /// property or method first needs it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public MATSUPPTableAdapter() {
            // By default the target table is emptied before each Fill, so a repeated fill shows
            // only the latest query result. Set this to false to keep the rows already in the
            // table when filling.
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Built on first access and reused from then on. Derived classes and other types in the
        /// assembly reach the same instance and the same commands.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                // InitAdapter runs only once. It reads Connection itself, so the connection is
                // created before any modification command is attached to it.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        /// <summary>
        /// Internal, so only code in the same assembly can read or replace the connection.
        /// Replacing it redirects every command in the class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            get {
                // The default connection is built here from the settings connection string. If a
                // connection was assigned through the setter before the first read, this step
                // never runs.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before Adapter is touched. If the adapter does not exist
                // yet, reading it runs InitAdapter, which reads Connection and so picks up this
                // new value instead of building a default connection.
                this._connection = value;
                // Each modification command is pointed at the new connection, so rows saved
                // through the adapter go to the same database that the queries read from.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds the three SELECT commands if they do not exist
                // yet. After this loop every command in the class uses the new connection. The
                // adapter's SelectCommand needs no separate step, because it is only ever set to
                // one of these array entries.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Internal like Connection. The getter returns whatever was last assigned, which is null
        /// by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                // Assigning a value forces the adapter and the three queries to be built, then
                // places the same transaction, or null, on all six commands. Later Fill, Update,
                // Insert and Delete calls therefore all run under it until it is replaced.
                this._transaction = value;
                // This loop has no per-entry null check. InitCommandCollection fills all three
                // slots, so no entry is null here.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Adapter is never null at this point because its getter builds it on demand, so
                // only the individual commands can be null.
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
        /// Protected, so subclasses can reach the three queries by index. Reading it builds them on
        /// first use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    // All three SELECT commands are built together on the first read.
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
        
        /// <summary>
        /// Builds the mapping from query columns to the MATSUPP DataTable and the three statements
        /// the adapter uses when saving rows. The INSERT and UPDATE parameters are bound by
        /// SourceColumn. When Update is given rows, each parameter takes its value from the column
        /// of the same name in the row being saved.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name DbDataAdapter gives the first result set when no source table is
            // named. Through this mapping, every Fill result is routed into the DataSet table
            // MATSUPP.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "MATSUPP";
            // Every column keeps the same name on both sides. Twenty-five columns are mapped here,
            // including MS_PRICE_DISC, MS_PRICE_WU and MS_PRICE_DISC_WU, which the queries read
            // but the INSERT and UPDATE below never write.
            tableMapping.ColumnMappings.Add("MS_ID", "MS_ID");
            tableMapping.ColumnMappings.Add("MS_MAT_KEY", "MS_MAT_KEY");
            tableMapping.ColumnMappings.Add("MS_SUPP_KEY", "MS_SUPP_KEY");
            tableMapping.ColumnMappings.Add("MS_SUPP_NR", "MS_SUPP_NR");
            tableMapping.ColumnMappings.Add("MS_PRICE_DISC", "MS_PRICE_DISC");
            tableMapping.ColumnMappings.Add("MS_PRICE", "MS_PRICE");
            tableMapping.ColumnMappings.Add("MS_DATE", "MS_DATE");
            tableMapping.ColumnMappings.Add("MS_DISCOUNT", "MS_DISCOUNT");
            tableMapping.ColumnMappings.Add("MS_MAT_DESC", "MS_MAT_DESC");
            tableMapping.ColumnMappings.Add("MS_DISCOUNT_2", "MS_DISCOUNT_2");
            tableMapping.ColumnMappings.Add("MS_DISCOUNT_3", "MS_DISCOUNT_3");
            tableMapping.ColumnMappings.Add("MS_DISCOUNT_4", "MS_DISCOUNT_4");
            tableMapping.ColumnMappings.Add("MS_FACT", "MS_FACT");
            tableMapping.ColumnMappings.Add("MS_O_UN", "MS_O_UN");
            tableMapping.ColumnMappings.Add("MS_PRICE_WU", "MS_PRICE_WU");
            tableMapping.ColumnMappings.Add("MS_PRICE_DISC_WU", "MS_PRICE_DISC_WU");
            tableMapping.ColumnMappings.Add("MS_ADDCHGP", "MS_ADDCHGP");
            tableMapping.ColumnMappings.Add("MS_SUPP_COST", "MS_SUPP_COST");
            tableMapping.ColumnMappings.Add("MS_F_LEN", "MS_F_LEN");
            tableMapping.ColumnMappings.Add("MS_F_WID", "MS_F_WID");
            tableMapping.ColumnMappings.Add("MS_F_THK", "MS_F_THK");
            tableMapping.ColumnMappings.Add("MS_SUPPCO_ID", "MS_SUPPCO_ID");
            tableMapping.ColumnMappings.Add("MS_PRICE_CALC", "MS_PRICE_CALC");
            tableMapping.ColumnMappings.Add("MS_CONT_ID", "MS_CONT_ID");
            tableMapping.ColumnMappings.Add("MS_SUPP_NR2", "MS_SUPP_NR2");
            // SUPP_NAME1, which the two joined queries return, has no entry in this mapping.
            this._adapter.TableMappings.Add(tableMapping);
            // The DELETE compares only MS_ID. A row is removed even if its other columns changed
            // in the database after it was read.
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // The quoted upper-case identifiers name the same objects as the unquoted names in the
            // SELECT statements, because Firebird folds unquoted identifiers to upper case.
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"MATSUPP\" WHERE ((\"MS_ID\" = @Original_MS_ID))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@Original_MS_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            // IsNullable is set on every parameter here. Even so, the Insert and value-list Update
            // methods reject a null MS_MAT_KEY or MS_SUPP_KEY themselves before any statement
            // runs.
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_ID";
            // Original means the key as it was loaded, not as it was edited. A row read with MS_ID
            // 7, changed to 9 and then marked deleted still deletes MS_ID 7.
            fbParameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(fbParameter);
            // The INSERT lists 22 columns and leaves out MS_PRICE_DISC, MS_PRICE_WU and
            // MS_PRICE_DISC_WU. Values the DataTable holds in those three columns are not written,
            // and their stored values come from the database side.
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // The parameters below are added in the column order of this statement: index 0 is
            // @MS_ID and index 21 is @MS_SUPP_NR2. Insert writes its arguments to these same
            // indexes, so adding or moving a parameter here shifts every index that Insert uses.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""MATSUPP"" (""MS_ID"", ""MS_MAT_KEY"", ""MS_SUPP_KEY"", ""MS_SUPP_NR"", ""MS_PRICE"", ""MS_DATE"", ""MS_DISCOUNT"", ""MS_MAT_DESC"", ""MS_DISCOUNT_2"", ""MS_DISCOUNT_3"", ""MS_DISCOUNT_4"", ""MS_FACT"", ""MS_O_UN"", ""MS_ADDCHGP"", ""MS_SUPP_COST"", ""MS_F_LEN"", ""MS_F_WID"", ""MS_F_THK"", ""MS_SUPPCO_ID"", ""MS_PRICE_CALC"", ""MS_CONT_ID"", ""MS_SUPP_NR2"") VALUES (@MS_ID, @MS_MAT_KEY, @MS_SUPP_KEY, @MS_SUPP_NR, @MS_PRICE, @MS_DATE, @MS_DISCOUNT, @MS_MAT_DESC, @MS_DISCOUNT_2, @MS_DISCOUNT_3, @MS_DISCOUNT_4, @MS_FACT, @MS_O_UN, @MS_ADDCHGP, @MS_SUPP_COST, @MS_F_LEN, @MS_F_WID, @MS_F_THK, @MS_SUPPCO_ID, @MS_PRICE_CALC, @MS_CONT_ID, @MS_SUPP_NR2)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // MS_ID comes from the caller or from the row being saved. Nothing in this class
            // generates a key value.
            fbParameter.ParameterName = "@MS_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_ID";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // String parameters get a Size but no DbType. The sizes are 25 for the key and number
            // columns, 100 for MS_MAT_DESC and 3 for MS_O_UN.
            fbParameter.ParameterName = "@MS_MAT_KEY";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_MAT_KEY";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_KEY";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_KEY";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_NR";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_NR";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_PRICE";
            // Decimal parameters have Size 8 for the price and cost columns and Size 4 for the
            // discount, factor and dimension columns. The UPDATE copies below use the same sizes.
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_PRICE";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DATE";
            // MS_DATE is bound as DbType.Date, which carries the date without a time of day.
            fbParameter.DbType = global::System.Data.DbType.Date;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DATE";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_MAT_DESC";
            fbParameter.Size = 100;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_MAT_DESC";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT_2";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT_2";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT_3";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT_3";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT_4";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT_4";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_FACT";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_FACT";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_O_UN";
            fbParameter.Size = 3;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_O_UN";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_ADDCHGP";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_ADDCHGP";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_COST";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_COST";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_F_LEN";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_F_LEN";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_F_WID";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_F_WID";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_F_THK";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_F_THK";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPPCO_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPPCO_ID";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_PRICE_CALC";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_PRICE_CALC";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_CONT_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_CONT_ID";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_NR2";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_NR2";
            this._adapter.InsertCommand.Parameters.Add(fbParameter);
            // The UPDATE rewrites all 22 writable columns, MS_ID included, and finds the target
            // row by its original MS_ID. This is how an edited key gets saved.
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // A row loaded with MS_ID 7 and edited to 9 runs as SET "MS_ID" = 9 … WHERE "MS_ID" =
            // 7, so the stored row takes the new key.
            this._adapter.UpdateCommand.CommandText = "UPDATE \"MATSUPP\" SET \"MS_ID\" = @MS_ID, \"MS_MAT_KEY\" = @MS_MAT_KEY, \"MS_SUPP_KEY\" = @MS_SU" +
                "PP_KEY, \"MS_SUPP_NR\" = @MS_SUPP_NR, \"MS_PRICE\" = @MS_PRICE, \"MS_DATE\" = @MS_DATE, " +
                "\"MS_DISCOUNT\" = @MS_DISCOUNT, \"MS_MAT_DESC\" = @MS_MAT_DESC, \"MS_DISCOUNT_2\" = @MS_" +
                "DISCOUNT_2, \"MS_DISCOUNT_3\" = @MS_DISCOUNT_3, \"MS_DISCOUNT_4\" = @MS_DISCOUNT_4, \"M" +
                "S_FACT\" = @MS_FACT, \"MS_O_UN\" = @MS_O_UN, \"MS_ADDCHGP\" = @MS_ADDCHGP, \"MS_SUPP_COS" +
                "T\" = @MS_SUPP_COST, \"MS_F_LEN\" = @MS_F_LEN, \"MS_F_WID\" = @MS_F_WID, \"MS_F_THK\" = @M" +
                "S_F_THK, \"MS_SUPPCO_ID\" = @MS_SUPPCO_ID, \"MS_PRICE_CALC\" = @MS_PRICE_CALC, \"MS_CONT_" +
                "ID\" = @MS_CONT_ID, \"MS_SUPP_NR2\" = @MS_SUPP_NR2 WHERE ((\"MS_ID\" = @Original_MS_ID))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            // Indexes 0 to 21 match the INSERT parameters one for one. The key lookup comes last
            // at index 22, and the value-list Update depends on that position.
            fbParameter.ParameterName = "@MS_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_ID";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_MAT_KEY";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_MAT_KEY";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_KEY";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_KEY";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_NR";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_NR";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_PRICE";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_PRICE";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DATE";
            fbParameter.DbType = global::System.Data.DbType.Date;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DATE";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_MAT_DESC";
            fbParameter.Size = 100;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_MAT_DESC";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT_2";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT_2";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT_3";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT_3";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_DISCOUNT_4";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_DISCOUNT_4";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_FACT";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_FACT";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_O_UN";
            fbParameter.Size = 3;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_O_UN";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_ADDCHGP";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_ADDCHGP";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_COST";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_COST";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_F_LEN";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_F_LEN";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_F_WID";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_F_WID";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_F_THK";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_F_THK";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPPCO_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPPCO_ID";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_PRICE_CALC";
            fbParameter.DbType = global::System.Data.DbType.Decimal;
            fbParameter.Size = 8;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_PRICE_CALC";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_CONT_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_CONT_ID";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_SUPP_NR2";
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_SUPP_NR2";
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
            // This parameter uses the same column as @MS_ID but reads the Original row version.
            // The old key therefore finds the row, while @MS_ID writes the new one.
            fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@Original_MS_ID";
            fbParameter.DbType = global::System.Data.DbType.Int32;
            fbParameter.Size = 4;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_ID";
            fbParameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(fbParameter);
        }
        
        /// <summary>
        /// Only configures the connection and does not open it. The adapter and the
        /// direct-execution methods open it when they need it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            // The connection string is read once, when the connection is first needed. A later
            // change to the setting does not reach a connection that already exists.
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        
        /// <summary>
        /// Builds the three queries and attaches each one to the shared connection. Only the third
        /// query takes a parameter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // The array has a fixed size of three. The Fill and GetData methods address the
            // entries by index, and the Connection and Transaction setters loop over the whole
            // array.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[3];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Reads every mapped MATSUPP column, including the three price columns the INSERT and
            // UPDATE skip. Rows arrive ordered by MS_ID.
            this._commandCollection[0].CommandText = @"SELECT        MS_ID, MS_MAT_KEY, MS_SUPP_KEY, MS_SUPP_NR, MS_PRICE_DISC, MS_PRICE, MS_DATE, MS_DISCOUNT, MS_MAT_DESC, MS_DISCOUNT_2, MS_DISCOUNT_3, MS_DISCOUNT_4, MS_FACT, MS_O_UN, MS_PRICE_WU, 
                         MS_PRICE_DISC_WU, MS_ADDCHGP, MS_SUPP_COST, MS_F_LEN, MS_F_WID, MS_F_THK, MS_SUPPCO_ID, MS_PRICE_CALC, MS_CONT_ID, MS_SUPP_NR2
FROM            MATSUPP
ORDER BY MS_ID";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Adds SUPP_NAME1 from SUPPLIERS through a LEFT OUTER JOIN on the supplier key. A
            // MATSUPP row whose MS_SUPP_KEY matches no supplier still appears, with a null name,
            // instead of being dropped. Rows are ordered by MS_ID.
            this._commandCollection[1].CommandText = @"SELECT        SUPPLIERS.SUPP_NAME1, MATSUPP.MS_MAT_KEY, MATSUPP.MS_SUPP_KEY, MATSUPP.MS_SUPP_NR, MATSUPP.MS_PRICE, MATSUPP.MS_DATE, MATSUPP.MS_DISCOUNT, MATSUPP.MS_MAT_DESC, 
                         MATSUPP.MS_DISCOUNT_2, MATSUPP.MS_DISCOUNT_3, MATSUPP.MS_DISCOUNT_4, MATSUPP.MS_PRICE_DISC, MATSUPP.MS_ID, MATSUPP.MS_O_UN, MATSUPP.MS_FACT, MATSUPP.MS_PRICE_WU, 
                         MATSUPP.MS_PRICE_DISC_WU, MATSUPP.MS_ADDCHGP, MATSUPP.MS_SUPP_COST, MATSUPP.MS_F_LEN, MATSUPP.MS_F_WID, MATSUPP.MS_F_THK, MATSUPP.MS_SUPPCO_ID, MATSUPP.MS_PRICE_CALC, 
                         MATSUPP.MS_CONT_ID, MATSUPP.MS_SUPP_NR2
FROM            MATSUPP LEFT OUTER JOIN
                         SUPPLIERS ON MATSUPP.MS_SUPP_KEY = SUPPLIERS.SUPP_KEY
ORDER BY MATSUPP.MS_ID";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[2].Connection = this.Connection;
            // The same join as query 1, limited to one material key. When no row has that key, the
            // fill adds nothing and the call still succeeds.
            this._commandCollection[2].CommandText = @"SELECT        SUPPLIERS.SUPP_NAME1, MATSUPP.MS_MAT_KEY, MATSUPP.MS_SUPP_KEY, MATSUPP.MS_SUPP_NR, MATSUPP.MS_PRICE, MATSUPP.MS_DATE, MATSUPP.MS_DISCOUNT, MATSUPP.MS_MAT_DESC, 
                         MATSUPP.MS_DISCOUNT_2, MATSUPP.MS_DISCOUNT_3, MATSUPP.MS_DISCOUNT_4, MATSUPP.MS_PRICE_DISC, MATSUPP.MS_ID, MATSUPP.MS_O_UN, MATSUPP.MS_FACT, MATSUPP.MS_PRICE_WU, 
                         MATSUPP.MS_PRICE_DISC_WU, MATSUPP.MS_ADDCHGP, MATSUPP.MS_SUPP_COST, MATSUPP.MS_F_LEN, MATSUPP.MS_F_WID, MATSUPP.MS_F_THK, MATSUPP.MS_SUPPCO_ID, MATSUPP.MS_PRICE_CALC, 
                         MATSUPP.MS_CONT_ID, MATSUPP.MS_SUPP_NR2
FROM            MATSUPP LEFT OUTER JOIN
                         SUPPLIERS ON MATSUPP.MS_SUPP_KEY = SUPPLIERS.SUPP_KEY
WHERE        (MATSUPP.MS_MAT_KEY = @MS_MAT_KEY)
ORDER BY MATSUPP.MS_ID";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            // This is the only parameter in the three queries, at index 0. FillBySupplierMatSup
            // and GetDataBySupplierMatSup write the key there.
            global::FirebirdSql.Data.FirebirdClient.FbParameter fbParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            fbParameter.ParameterName = "@MS_MAT_KEY";
            // Size 25, the same as @MS_MAT_KEY in the INSERT and UPDATE.
            fbParameter.Size = 25;
            fbParameter.IsNullable = true;
            fbParameter.SourceColumn = "MS_MAT_KEY";
            this._commandCollection[2].Parameters.Add(fbParameter);
        }
        
        /// <summary>
        /// Loads every MATSUPP row into the caller's table with query 0 and returns the number of
        /// rows the adapter added or refreshed. The adapter opens a closed connection for the fill
        /// and closes it again afterwards, so the caller does not need to open it first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(global::MelbeMex.DataSet1.MATSUPPDataTable dataTable) {
            // SelectCommand is shared adapter state. Setting it on every call means a query left
            // there by another fill method is never reused by mistake.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                // The table is cleared after the query is chosen and before loading. With
                // ClearBeforeFill false, the fetched rows are merged into whatever the table
                // already holds.
                dataTable.Clear();
            }
            // After a clear, this count equals the rows fetched. For example, 40 rows in MATSUPP
            // give 40.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Runs the same query as Fill but loads into a new table, so ClearBeforeFill plays no
        /// part. An empty MATSUPP gives an empty table, not null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual global::MelbeMex.DataSet1.MATSUPPDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            global::MelbeMex.DataSet1.MATSUPPDataTable dataTable = new global::MelbeMex.DataSet1.MATSUPPDataTable();
            // The count returned by Fill is discarded here. Callers read the row count from the
            // table that is returned.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Fills with query 1, which also brings back SUPP_NAME1 from the supplier join. The
        /// clearing rule and the return value work as in Fill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySupplier(global::MelbeMex.DataSet1.MATSUPPDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new table loaded with query 1. ClearBeforeFill has no effect here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual global::MelbeMex.DataSet1.MATSUPPDataTable GetDataBySupplier() {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            global::MelbeMex.DataSet1.MATSUPPDataTable dataTable = new global::MelbeMex.DataSet1.MATSUPPDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Fills with the rows for one material key. A null key throws ArgumentNullException before
        /// the table is cleared or the database is read, so the caller's rows stay untouched. The
        /// key stays stored in the shared parameter until the next filtered call overwrites it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySupplierMatSup(global::MelbeMex.DataSet1.MATSUPPDataTable dataTable, string MS_MAT_KEY) {
            // The query is switched before the argument check. A call that throws therefore still
            // leaves query 2 in SelectCommand until another fill method replaces it.
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((MS_MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MS_MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(MS_MAT_KEY));
            }
            if ((this.ClearBeforeFill == true)) {
                // Clearing happens only after the key is known to be non-null.
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Uses the same filter and null check as FillBySupplierMatSup but returns a new table. A
        /// key with no rows gives an empty table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual global::MelbeMex.DataSet1.MATSUPPDataTable GetDataBySupplierMatSup(string MS_MAT_KEY) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((MS_MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MS_MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(MS_MAT_KEY));
            }
            // The parameter is set before the table is created, so a null key fails without
            // allocating anything.
            global::MelbeMex.DataSet1.MATSUPPDataTable dataTable = new global::MelbeMex.DataSet1.MATSUPPDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Sends every pending change in the table to the database. The adapter chooses INSERT,
        /// UPDATE or DELETE for each row from its RowState, fills the parameters from the row's
        /// columns, and returns the number of rows saved. Unchanged rows are skipped. If an UPDATE
        /// or DELETE affects no row, for example because the key was removed elsewhere, the adapter
        /// raises DBConcurrencyException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::MelbeMex.DataSet1.MATSUPPDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Saves only the DataSet's MATSUPP table, the name set as DataSetTable in the mapping.
        /// Other tables in the set are not touched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::MelbeMex.DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "MATSUPP");
        }
        
        /// <summary>
        /// Wraps the single row in a one-element array so it follows the same row-array path. The
        /// result is 1 when the row had a change that was saved and 0 when it was unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Saves only the given rows, in array order. An empty array saves nothing and returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes the row whose MS_ID equals the argument and returns the affected-row count: 1
        /// when the row existed and 0 when no such key was found, with no exception in that case.
        /// It works directly on the database and leaves every DataTable as it was.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_MS_ID) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_MS_ID));
            // The state is captured before opening so the finally block can restore it. A
            // connection the caller had already opened, for example to hold a transaction, stays
            // open, while one opened here is closed again even if the statement fails.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags enumeration, so Open is tested with a bitwise AND instead
            // of an equality check.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Inserts one row from separate values and returns the affected-row count, 1 on success.
        /// The caller must supply MS_ID, and MS_MAT_KEY and MS_SUPP_KEY must be non-null. Every
        /// other null string or nullable argument is stored as SQL NULL. Each value goes into the
        /// InsertCommand parameter at the fixed index built in InitAdapter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int MS_ID, string MS_MAT_KEY, string MS_SUPP_KEY, string MS_SUPP_NR, decimal? MS_PRICE, global::System.DateTime? MS_DATE, decimal? MS_DISCOUNT, string MS_MAT_DESC, decimal? MS_DISCOUNT_2, decimal? MS_DISCOUNT_3, decimal? MS_DISCOUNT_4, decimal? MS_FACT, string MS_O_UN, decimal? MS_ADDCHGP, decimal? MS_SUPP_COST, decimal? MS_F_LEN, decimal? MS_F_WID, decimal? MS_F_THK, int? MS_SUPPCO_ID, decimal? MS_PRICE_CALC, int? MS_CONT_ID, string MS_SUPP_NR2) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(MS_ID));
            // A null material key throws before the connection is opened, but parameter 0 has
            // already been overwritten. The command is shared, so its parameters keep their last
            // values between calls.
            if ((MS_MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MS_MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(MS_MAT_KEY));
            }
            if ((MS_SUPP_KEY == null)) {
                throw new global::System.ArgumentNullException("MS_SUPP_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(MS_SUPP_KEY));
            }
            // Optional strings are sent as DBNull.Value, the ADO.NET value for SQL NULL.
            if ((MS_SUPP_NR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(MS_SUPP_NR));
            }
            // Nullable numbers are checked with HasValue. For example, MS_PRICE 12.50 is bound as
            // the decimal 12.50 at index 4, while a null MS_PRICE binds DBNull and the column is
            // stored as NULL.
            if ((MS_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((decimal)(MS_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            // Index 5 holds the date. The DateTime is passed to a Date-typed parameter.
            if ((MS_DATE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((global::System.DateTime)(MS_DATE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((MS_DISCOUNT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((decimal)(MS_DISCOUNT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((MS_MAT_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((string)(MS_MAT_DESC));
            }
            // Indexes 8, 9 and 10 take MS_DISCOUNT_2, MS_DISCOUNT_3 and MS_DISCOUNT_4 in that
            // order.
            if ((MS_DISCOUNT_2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((decimal)(MS_DISCOUNT_2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((MS_DISCOUNT_3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((decimal)(MS_DISCOUNT_3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((MS_DISCOUNT_4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((decimal)(MS_DISCOUNT_4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((MS_FACT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((decimal)(MS_FACT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            // MS_O_UN at index 12 sits between MS_FACT and MS_ADDCHGP. That follows the INSERT
            // column list, not the mapping order, because the price columns the INSERT skips are
            // absent.
            if ((MS_O_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((string)(MS_O_UN));
            }
            if ((MS_ADDCHGP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((decimal)(MS_ADDCHGP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((MS_SUPP_COST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((decimal)(MS_SUPP_COST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((MS_F_LEN.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((decimal)(MS_F_LEN.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((MS_F_WID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((decimal)(MS_F_WID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            if ((MS_F_THK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((decimal)(MS_F_THK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            // MS_SUPPCO_ID at index 18 and MS_CONT_ID at index 20 are Int32 parameters. A null
            // value leaves the column NULL.
            if ((MS_SUPPCO_ID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((int)(MS_SUPPCO_ID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            if ((MS_PRICE_CALC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((decimal)(MS_PRICE_CALC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            if ((MS_CONT_ID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((int)(MS_CONT_ID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            // Index 21 is the last parameter of the INSERT.
            if ((MS_SUPP_NR2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((string)(MS_SUPP_NR2));
            }
            // Uses the same open-if-needed, close-if-it-was-closed handling as Delete.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                // Any error from the database reaches the caller after the finally block has
                // restored the connection state.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Rewrites the one row found by Original_MS_ID, setting all 22 writable columns including
        /// MS_ID, so passing a different MS_ID moves the row to a new key. Returns the affected-row
        /// count, which is 0 with no exception when no row has Original_MS_ID. The null rules are
        /// the same as in Insert.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int MS_ID, string MS_MAT_KEY, string MS_SUPP_KEY, string MS_SUPP_NR, decimal? MS_PRICE, global::System.DateTime? MS_DATE, decimal? MS_DISCOUNT, string MS_MAT_DESC, decimal? MS_DISCOUNT_2, decimal? MS_DISCOUNT_3, decimal? MS_DISCOUNT_4, decimal? MS_FACT, string MS_O_UN, decimal? MS_ADDCHGP, decimal? MS_SUPP_COST, decimal? MS_F_LEN, decimal? MS_F_WID, decimal? MS_F_THK, int? MS_SUPPCO_ID, decimal? MS_PRICE_CALC, int? MS_CONT_ID, string MS_SUPP_NR2, int Original_MS_ID) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(MS_ID));
            // This check runs before anything is opened, so a throw leaves the database untouched.
            if ((MS_MAT_KEY == null)) {
                throw new global::System.ArgumentNullException("MS_MAT_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(MS_MAT_KEY));
            }
            if ((MS_SUPP_KEY == null)) {
                throw new global::System.ArgumentNullException("MS_SUPP_KEY");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(MS_SUPP_KEY));
            }
            // From here on, the pattern and the indexes 3 to 21 mirror Insert exactly, because the
            // UPDATE parameters were built in the same order.
            if ((MS_SUPP_NR == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(MS_SUPP_NR));
            }
            if ((MS_PRICE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((decimal)(MS_PRICE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((MS_DATE.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((global::System.DateTime)(MS_DATE.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((MS_DISCOUNT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((decimal)(MS_DISCOUNT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((MS_MAT_DESC == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((string)(MS_MAT_DESC));
            }
            if ((MS_DISCOUNT_2.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((decimal)(MS_DISCOUNT_2.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((MS_DISCOUNT_3.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((decimal)(MS_DISCOUNT_3.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((MS_DISCOUNT_4.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((decimal)(MS_DISCOUNT_4.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((MS_FACT.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((decimal)(MS_FACT.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((MS_O_UN == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((string)(MS_O_UN));
            }
            if ((MS_ADDCHGP.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((decimal)(MS_ADDCHGP.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((MS_SUPP_COST.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((decimal)(MS_SUPP_COST.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((MS_F_LEN.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((decimal)(MS_F_LEN.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            if ((MS_F_WID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((decimal)(MS_F_WID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            if ((MS_F_THK.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((decimal)(MS_F_THK.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            if ((MS_SUPPCO_ID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((int)(MS_SUPPCO_ID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            if ((MS_PRICE_CALC.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((decimal)(MS_PRICE_CALC.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            if ((MS_CONT_ID.HasValue == true)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((int)(MS_CONT_ID.Value));
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            if ((MS_SUPP_NR2 == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((string)(MS_SUPP_NR2));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((int)(Original_MS_ID));
            // Index 22, set just above, is the WHERE key. The connection handling that follows
            // matches Insert and Delete.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // A result of 0 means no row had Original_MS_ID. It is not treated as an error.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Keeps the key unchanged by passing Original_MS_ID both as the new MS_ID and as the
        /// lookup key. For example, Update("M1", "S1", …, 42) runs SET "MS_ID" = 42 … WHERE "MS_ID"
        /// = 42. The null rules and the return value are those of the full Update.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string MS_MAT_KEY, string MS_SUPP_KEY, string MS_SUPP_NR, decimal? MS_PRICE, global::System.DateTime? MS_DATE, decimal? MS_DISCOUNT, string MS_MAT_DESC, decimal? MS_DISCOUNT_2, decimal? MS_DISCOUNT_3, decimal? MS_DISCOUNT_4, decimal? MS_FACT, string MS_O_UN, decimal? MS_ADDCHGP, decimal? MS_SUPP_COST, decimal? MS_F_LEN, decimal? MS_F_WID, decimal? MS_F_THK, int? MS_SUPPCO_ID, decimal? MS_PRICE_CALC, int? MS_CONT_ID, string MS_SUPP_NR2, int Original_MS_ID) {
            // The argument list shifts by one: Original_MS_ID goes first, then the 21 data values
            // in their original order, then Original_MS_ID again as the key.
            return this.Update(Original_MS_ID, MS_MAT_KEY, MS_SUPP_KEY, MS_SUPP_NR, MS_PRICE, MS_DATE, MS_DISCOUNT, MS_MAT_DESC, MS_DISCOUNT_2, MS_DISCOUNT_3, MS_DISCOUNT_4, MS_FACT, MS_O_UN, MS_ADDCHGP, MS_SUPP_COST, MS_F_LEN, MS_F_WID, MS_F_THK, MS_SUPPCO_ID, MS_PRICE_CALC, MS_CONT_ID, MS_SUPP_NR2, Original_MS_ID);
        }
    }
}

#pragma warning restore 1591
