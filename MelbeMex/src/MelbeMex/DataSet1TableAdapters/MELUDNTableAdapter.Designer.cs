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
    public class MELUDNTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// This adapter serves the MELUDN table of DataSet1. An order line is identified by
        /// MDN_OR_KEY, MDN_POS_KEY and MDN_PODBOJ together, and the delete and update match on
        /// exactly these three. The adapter, the connection and the two select commands are built
        /// lazily on first use, and all commands share one connection.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        /// <summary>
        /// This field stays null until the Transaction setter assigns it. While it is null, the
        /// commands carry no transaction of their own.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        /// <summary>
        /// This array holds two select commands, the plain select and the select with the shipped
        /// quantity.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;

        /// <summary>
        /// Read by Fill and FillByObdevanOdprema only; the GetData methods always return a new table.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public MELUDNTableAdapter() {
            // With ClearBeforeFill true, each Fill empties the table first, so repeated fills
            // replace its contents. When it is false, filled rows are merged by primary key if the
            // table has one, and otherwise added again.
            this.ClearBeforeFill = true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            // The adapter is built lazily. The first read also builds the connection if Connection
            // was not set first, because InitAdapter reads it.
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
            // The connection is built lazily from settings. Setting it before first use makes
            // every command take the assigned connection instead.
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // _connection is assigned before Adapter is read. Reading Adapter may build the
            // adapter for the first time, and InitAdapter reads Connection. With the field already
            // set, the new commands get this connection instead of a fresh one built from
            // settings. The same holds when CommandCollection is built through the loop below. The
            // adapter commands and every select command end up sharing the one connection.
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
            // Setting the transaction builds the command collection and the adapter if they do not
            // exist yet, then hands the transaction to all five commands. Passing null clears it
            // from all of them. The transaction is not checked against Connection here, so it has
            // to be one begun on the connection these commands use.
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    // This loop does not test for null entries; it relies on InitCommandCollection
                    // filling every slot of the array.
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
            // The select commands are built on first read, and they use Connection, so the shared
            // connection is created at the same moment if it does not exist yet.
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// Controls whether the two Fill methods empty the given table before loading it; the
        /// default set in the constructor is true.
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
            // Builds the adapter once, on the first read of Adapter. The table mapping and the
            // delete, insert and update commands with all their parameters are created here. The
            // select commands live in the command collection and are put into SelectCommand only
            // when a load method runs.
            this._adapter = ((global::FirebirdSql.Data.FirebirdClient.FbDataAdapter)(new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter()));
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name DbDataAdapter gives the first result set. This mapping sends
            // that result to the DataSet table MELUDN. Each column is mapped to the same name, so
            // a column added to a select without a mapping here passes through under its own name.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "MELUDN";
            tableMapping.ColumnMappings.Add("MDN_OR_KEY", "MDN_OR_KEY");
            tableMapping.ColumnMappings.Add("MDN_POS_KEY", "MDN_POS_KEY");
            tableMapping.ColumnMappings.Add("MDN_ST_NAROC", "MDN_ST_NAROC");
            tableMapping.ColumnMappings.Add("MDN_KOMISION", "MDN_KOMISION");
            tableMapping.ColumnMappings.Add("MDN_DAT_NAROC", "MDN_DAT_NAROC");
            tableMapping.ColumnMappings.Add("MDN_PODBOJ", "MDN_PODBOJ");
            tableMapping.ColumnMappings.Add("MDN_KOLEKCIJA", "MDN_KOLEKCIJA");
            tableMapping.ColumnMappings.Add("MDN_LES", "MDN_LES");
            tableMapping.ColumnMappings.Add("MDN_TIP", "MDN_TIP");
            tableMapping.ColumnMappings.Add("MDN_ODPIRANJE", "MDN_ODPIRANJE");
            tableMapping.ColumnMappings.Add("MDN_NORMA", "MDN_NORMA");
            tableMapping.ColumnMappings.Add("MDN_SIR", "MDN_SIR");
            tableMapping.ColumnMappings.Add("MDN_VIS", "MDN_VIS");
            tableMapping.ColumnMappings.Add("MDN_DEB", "MDN_DEB");
            tableMapping.ColumnMappings.Add("MDN_KOL", "MDN_KOL");
            tableMapping.ColumnMappings.Add("MDN_MODEL", "MDN_MODEL");
            tableMapping.ColumnMappings.Add("MDN_KRTACENO", "MDN_KRTACENO");
            tableMapping.ColumnMappings.Add("MDN_LUZENJE", "MDN_LUZENJE");
            tableMapping.ColumnMappings.Add("MDN_POVRSINSKA", "MDN_POVRSINSKA");
            tableMapping.ColumnMappings.Add("MDN_LETVE", "MDN_LETVE");
            tableMapping.ColumnMappings.Add("MDN_REZKANJE", "MDN_REZKANJE");
            tableMapping.ColumnMappings.Add("MDN_ZUNPROF", "MDN_ZUNPROF");
            tableMapping.ColumnMappings.Add("MDN_KLJUCAV", "MDN_KLJUCAV");
            tableMapping.ColumnMappings.Add("MDN_KLJPOS", "MDN_KLJPOS");
            tableMapping.ColumnMappings.Add("MDN_NASADILA", "MDN_NASADILA");
            tableMapping.ColumnMappings.Add("MDN_NASPOL", "MDN_NASPOL");
            tableMapping.ColumnMappings.Add("MDN_STEKLO", "MDN_STEKLO");
            tableMapping.ColumnMappings.Add("MDN_SAMOZAP", "MDN_SAMOZAP");
            tableMapping.ColumnMappings.Add("MDN_TALNOZAP", "MDN_TALNOZAP");
            tableMapping.ColumnMappings.Add("MDN_OPOMBA2", "MDN_OPOMBA2");
            tableMapping.ColumnMappings.Add("MDN_OPOMBA1", "MDN_OPOMBA1");
            tableMapping.ColumnMappings.Add("MDN_AB_KEY", "MDN_AB_KEY");
            tableMapping.ColumnMappings.Add("MDN_PRICE_GEN", "MDN_PRICE_GEN");
            tableMapping.ColumnMappings.Add("MDN_PRICE", "MDN_PRICE");
            tableMapping.ColumnMappings.Add("MDN_DISCOUNTP", "MDN_DISCOUNTP");
            tableMapping.ColumnMappings.Add("MDN_VAT", "MDN_VAT");
            tableMapping.ColumnMappings.Add("MDN_DESC", "MDN_DESC");
            tableMapping.ColumnMappings.Add("MDN_ODPREMA", "MDN_ODPREMA");
            tableMapping.ColumnMappings.Add("MDN_FAKTURA", "MDN_FAKTURA");
            tableMapping.ColumnMappings.Add("MDN_IZPIS", "MDN_IZPIS");
            tableMapping.ColumnMappings.Add("MDN_TIME", "MDN_TIME");
            tableMapping.ColumnMappings.Add("MDN_KRIZI", "MDN_KRIZI");
            tableMapping.ColumnMappings.Add("MDN_SIR_K", "MDN_SIR_K");
            tableMapping.ColumnMappings.Add("MDN_VIS_K", "MDN_VIS_K");
            tableMapping.ColumnMappings.Add("MDN_TEXT", "MDN_TEXT");
            tableMapping.ColumnMappings.Add("MDN_CNC_PAR", "MDN_CNC_PAR");
            tableMapping.ColumnMappings.Add("MDN_SESTAVA", "MDN_SESTAVA");
            tableMapping.ColumnMappings.Add("MDN_PROFIL", "MDN_PROFIL");
            tableMapping.ColumnMappings.Add("MDN_ETIK", "MDN_ETIK");
            tableMapping.ColumnMappings.Add("MDN_ETIK1", "MDN_ETIK1");
            tableMapping.ColumnMappings.Add("MDN_ETIK2", "MDN_ETIK2");
            tableMapping.ColumnMappings.Add("MDN_ETIK3", "MDN_ETIK3");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reading Connection may create it from settings if none was set. The delete, insert
            // and update commands all receive that one object.
            this._adapter.DeleteCommand.Connection = this.Connection;
            // The delete matches only on MDN_OR_KEY, MDN_POS_KEY and MDN_PODBOJ. Other columns
            // changed in the database since the line was loaded do not stop it.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM ""MELUDN"" WHERE ((""MDN_OR_KEY"" = @Original_MDN_OR_KEY) AND (""MDN_POS_KEY"" = @Original_MDN_POS_KEY) AND (""MDN_PODBOJ"" = @Original_MDN_PODBOJ))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MDN_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OR_KEY";
            // Delete parameters read DataRowVersion.Original. A deleted DataRow no longer has a
            // Current version, and reading it would throw DeletedRowInaccessibleException. Reading
            // Original also finds the stored row when the key was edited before the delete.
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MDN_POS_KEY";
            // Int16 limits positions to the range -32768 to 32767. The methods take short
            // arguments, so a larger value would have to be narrowed by the caller before it
            // reaches this parameter.
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_POS_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MDN_PODBOJ";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PODBOJ";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // The insert lists 48 columns, which are indexes 0 to 47 in the Insert method.
            // MDN_ETIK, MDN_ETIK1, MDN_ETIK2 and MDN_ETIK3 are not among them. A new line gets
            // whatever the table supplies for omitted columns, and values set for them in an Added
            // DataRow are not written by the insert. Only a later update writes them.
            this._adapter.InsertCommand.CommandText = "INSERT INTO MELUDN\r\n                         (MDN_OR_KEY, MDN_POS_KEY, MDN_ST_NAROC, MDN_KOMISION, MDN_DAT_NAROC, MDN_PODBOJ, MDN_KOLEKCIJA, MDN_LES, MDN_TIP, MDN_ODPIRANJE, MDN_NORMA, MDN_SIR, MDN_VIS, MDN_DEB, MDN_KOL, \r\n" +
                "                         MDN_MODEL, MDN_KRTACENO, MDN_LUZENJE, MDN_POVRSINSKA, MDN_LETVE, MDN_REZKANJE, MDN_ZUNPROF, MDN_KLJUCAV, MDN_KLJPOS, MDN_NASADILA, MDN_NASPOL, MDN_STEKLO, MDN_SAMOZAP, \r\n" +
                "                         MDN_TALNOZAP, MDN_OPOMBA2, MDN_OPOMBA1, MDN_AB_KEY, MDN_PRICE_GEN, MDN_PRICE, MDN_DISCOUNTP, MDN_VAT, MDN_DESC, MDN_ODPREMA, MDN_FAKTURA, MDN_IZPIS, MDN_TIME, MDN_KRIZI, \r\n" +
                "                         MDN_SIR_K, MDN_VIS_K, MDN_TEXT, MDN_CNC_PAR, MDN_SESTAVA, MDN_PROFIL)\r\n" +
                "VALUES        (@MDN_OR_KEY, @MDN_POS_KEY, @MDN_ST_NAROC, @MDN_KOMISION, @MDN_DAT_NAROC, @MDN_PODBOJ, @MDN_KOLEKCIJA, @MDN_LES, @MDN_TIP, @MDN_ODPIRANJE, @MDN_NORMA, @MDN_SIR, \r\n" +
                "                         @MDN_VIS, @MDN_DEB, @MDN_KOL, @MDN_MODEL, @MDN_KRTACENO, @MDN_LUZENJE, @MDN_POVRSINSKA, @MDN_LETVE, @MDN_REZKANJE, @MDN_ZUNPROF, @MDN_KLJUCAV, @MDN_KLJPOS, \r\n" +
                "                         @MDN_NASADILA, @MDN_NASPOL, @MDN_STEKLO, @MDN_SAMOZAP, @MDN_TALNOZAP, @MDN_OPOMBA2, @MDN_OPOMBA1, @MDN_AB_KEY, @MDN_PRICE_GEN, @MDN_PRICE, @MDN_DISCOUNTP, @MDN_VAT, \r\n" +
                "                         @MDN_DESC, @MDN_ODPREMA, @MDN_FAKTURA, @MDN_IZPIS, @MDN_TIME, @MDN_KRIZI, @MDN_SIR_K, @MDN_VIS_K, @MDN_TEXT, @MDN_CNC_PAR, @MDN_SESTAVA, @MDN_PROFIL)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameter order matters here. The Insert method sets values by index, 0 for
            // MDN_OR_KEY through 47 for MDN_PROFIL. The order of Add calls below must match the
            // column order in the statement and those indexes. Adding, removing or moving one
            // parameter shifts every later index.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OR_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_POS_KEY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_POS_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ST_NAROC";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ST_NAROC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KOMISION";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KOMISION";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DAT_NAROC";
            param.DbType = global::System.Data.DbType.Date;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DAT_NAROC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PODBOJ";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PODBOJ";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KOLEKCIJA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KOLEKCIJA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_LES";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_LES";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TIP";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TIP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ODPIRANJE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ODPIRANJE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_NORMA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_NORMA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SIR";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SIR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_VIS";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_VIS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DEB";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DEB";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KOL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KOL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_MODEL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_MODEL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KRTACENO";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KRTACENO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_LUZENJE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_LUZENJE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_POVRSINSKA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_POVRSINSKA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_LETVE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_LETVE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_REZKANJE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_REZKANJE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ZUNPROF";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ZUNPROF";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KLJUCAV";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KLJUCAV";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KLJPOS";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KLJPOS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_NASADILA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_NASADILA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_NASPOL";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MDN_NASPOL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_STEKLO";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_STEKLO";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SAMOZAP";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SAMOZAP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TALNOZAP";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TALNOZAP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_OPOMBA2";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OPOMBA2";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_OPOMBA1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OPOMBA1";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_AB_KEY";
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "MDN_AB_KEY";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PRICE_GEN";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PRICE_GEN";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PRICE";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DISCOUNTP";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DISCOUNTP";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_VAT";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_VAT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DESC";
            param.DbType = global::System.Data.DbType.Binary;
            // 2147483647 is int.MaxValue, so the parameter sets no practical length cap on the
            // MDN_DESC bytes.
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DESC";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ODPREMA";
            param.DbType = global::System.Data.DbType.Date;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ODPREMA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_FAKTURA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_FAKTURA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_IZPIS";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_IZPIS";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TIME";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TIME";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KRIZI";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KRIZI";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SIR_K";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SIR_K";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_VIS_K";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_VIS_K";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TEXT";
            param.Size = 300;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TEXT";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_CNC_PAR";
            param.Size = 300;
            param.IsNullable = true;
            param.SourceColumn = "MDN_CNC_PAR";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SESTAVA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SESTAVA";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PROFIL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PROFIL";
            this._adapter.InsertCommand.Parameters.Add(param);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // This statement sets every column, including the three key columns and the four
            // MDN_ETIK columns. It finds the row by the original key values, so a key edited in
            // memory rewrites the stored row under its new key instead of adding a second row.
            // Only the key columns take part in the match. The update goes ahead whatever the
            // other columns hold in the database at that moment.
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""MELUDN"" SET ""MDN_OR_KEY"" = @MDN_OR_KEY, ""MDN_POS_KEY"" = @MDN_POS_KEY, ""MDN_ST_NAROC"" = @MDN_ST_NAROC, ""MDN_KOMISION"" = @MDN_KOMISION, ""MDN_DAT_NAROC"" = @MDN_DAT_NAROC, ""MDN_PODBOJ"" = @MDN_PODBOJ, ""MDN_KOLEKCIJA"" = @MDN_KOLEKCIJA, ""MDN_LES"" = @MDN_LES, ""MDN_TIP"" = @MDN_TIP, ""MDN_ODPIRANJE"" = @MDN_ODPIRANJE, ""MDN_NORMA"" = @MDN_NORMA, ""MDN_SIR"" = @MDN_SIR, ""MDN_VIS"" = @MDN_VIS, ""MDN_DEB"" = @MDN_DEB, ""MDN_KOL"" = @MDN_KOL, ""MDN_MODEL"" = @MDN_MODEL, ""MDN_KRTACENO"" = @MDN_KRTACENO, ""MDN_LUZENJE"" = @MDN_LUZENJE, ""MDN_POVRSINSKA"" = @MDN_POVRSINSKA, ""MDN_LETVE"" = @MDN_LETVE, ""MDN_REZKANJE"" = @MDN_REZKANJE, ""MDN_ZUNPROF"" = @MDN_ZUNPROF, ""MDN_KLJUCAV"" = @MDN_KLJUCAV, ""MDN_KLJPOS"" = @MDN_KLJPOS, ""MDN_NASADILA"" = @MDN_NASADILA, ""MDN_NASPOL"" = @MDN_NASPOL, ""MDN_STEKLO"" = @MDN_STEKLO, ""MDN_SAMOZAP"" = @MDN_SAMOZAP, ""MDN_TALNOZAP"" = @MDN_TALNOZAP, ""MDN_OPOMBA2"" = @MDN_OPOMBA2, ""MDN_OPOMBA1"" = @MDN_OPOMBA1, ""MDN_AB_KEY"" = @MDN_AB_KEY, ""MDN_PRICE_GEN"" = @MDN_PRICE_GEN, ""MDN_PRICE"" = @MDN_PRICE, ""MDN_DISCOUNTP"" = @MDN_DISCOUNTP, ""MDN_VAT"" = @MDN_VAT, ""MDN_DESC"" = @MDN_DESC, ""MDN_ODPREMA"" = @MDN_ODPREMA, ""MDN_FAKTURA"" = @MDN_FAKTURA, ""MDN_IZPIS"" = @MDN_IZPIS, ""MDN_TIME"" = @MDN_TIME, ""MDN_KRIZI"" = @MDN_KRIZI, ""MDN_SIR_K"" = @MDN_SIR_K, ""MDN_VIS_K"" = @MDN_VIS_K, ""MDN_TEXT"" = @MDN_TEXT, ""MDN_CNC_PAR"" = @MDN_CNC_PAR, ""MDN_SESTAVA"" = @MDN_SESTAVA, ""MDN_PROFIL"" = @MDN_PROFIL, ""MDN_ETIK"" = @MDN_ETIK, ""MDN_ETIK1"" = @MDN_ETIK1, ""MDN_ETIK2"" = @MDN_ETIK2, ""MDN_ETIK3"" = @MDN_ETIK3 WHERE ((""MDN_OR_KEY"" = @Original_MDN_OR_KEY) AND (""MDN_POS_KEY"" = @Original_MDN_POS_KEY) AND (""MDN_PODBOJ"" = @Original_MDN_PODBOJ))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // The same rule applies to the update. The Update method sets indexes 0 to 51 for the
            // new values in this Add order, then 52 to 54 for the original key. Any change to the
            // statement's column list must be made here and in that method together.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OR_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_POS_KEY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_POS_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ST_NAROC";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ST_NAROC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KOMISION";
            param.Size = 30;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KOMISION";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DAT_NAROC";
            param.DbType = global::System.Data.DbType.Date;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DAT_NAROC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PODBOJ";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PODBOJ";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KOLEKCIJA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KOLEKCIJA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_LES";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_LES";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TIP";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TIP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ODPIRANJE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ODPIRANJE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_NORMA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_NORMA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SIR";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SIR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_VIS";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_VIS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DEB";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DEB";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KOL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KOL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_MODEL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_MODEL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KRTACENO";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KRTACENO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_LUZENJE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_LUZENJE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_POVRSINSKA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_POVRSINSKA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_LETVE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_LETVE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_REZKANJE";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_REZKANJE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ZUNPROF";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ZUNPROF";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KLJUCAV";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KLJUCAV";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KLJPOS";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KLJPOS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_NASADILA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_NASADILA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_NASPOL";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MDN_NASPOL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_STEKLO";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_STEKLO";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SAMOZAP";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SAMOZAP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TALNOZAP";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TALNOZAP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_OPOMBA2";
            param.Size = 60;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OPOMBA2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_OPOMBA1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OPOMBA1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_AB_KEY";
            param.Size = 10;
            param.IsNullable = true;
            param.SourceColumn = "MDN_AB_KEY";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PRICE_GEN";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PRICE_GEN";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PRICE";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 8;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PRICE";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DISCOUNTP";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DISCOUNTP";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_VAT";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_VAT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_DESC";
            param.DbType = global::System.Data.DbType.Binary;
            param.Size = 2147483647;
            param.IsNullable = true;
            param.SourceColumn = "MDN_DESC";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ODPREMA";
            param.DbType = global::System.Data.DbType.Date;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ODPREMA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_FAKTURA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_FAKTURA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_IZPIS";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_IZPIS";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TIME";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TIME";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_KRIZI";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_KRIZI";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SIR_K";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SIR_K";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_VIS_K";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 4;
            param.IsNullable = true;
            param.SourceColumn = "MDN_VIS_K";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_TEXT";
            param.Size = 300;
            param.IsNullable = true;
            param.SourceColumn = "MDN_TEXT";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_CNC_PAR";
            param.Size = 300;
            param.IsNullable = true;
            param.SourceColumn = "MDN_CNC_PAR";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_SESTAVA";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_SESTAVA";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_PROFIL";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PROFIL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ETIK";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ETIK";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ETIK1";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ETIK1";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ETIK2";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ETIK2";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@MDN_ETIK3";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_ETIK3";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // The three Original_ parameters come last, at indexes 52 to 54 of the update. They
            // read DataRowVersion.Original, so a row whose key columns were edited in memory is
            // still found by the key it had when it was loaded or last saved.
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MDN_OR_KEY";
            param.Size = 20;
            param.IsNullable = true;
            param.SourceColumn = "MDN_OR_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MDN_POS_KEY";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_POS_KEY";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            param.ParameterName = "@Original_MDN_PODBOJ";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.IsNullable = true;
            param.SourceColumn = "MDN_PODBOJ";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            // The connection string is read from application settings when a connection is first
            // built. The connection is created closed; the calls below open it and restore its
            // state afterwards.
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // Index 0 is the plain select, used by Fill and GetData. Index 1 is the select with
            // the shipped quantity, used by FillByObdevanOdprema and GetDataByObdevanOdprema. The array
            // length must equal the number of commands placed in it, because the Transaction
            // setter walks the whole array without a null test.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[2];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // There is no WHERE and no ORDER BY here, so every line in MELUDN is returned in
            // whatever order the server yields.
            this._commandCollection[0].CommandText = "SELECT        MDN_OR_KEY, MDN_POS_KEY, MDN_ST_NAROC, MDN_KOMISION, MDN_DAT_NAROC, MDN_PODBOJ, MDN_KOLEKCIJA, MDN_LES, MDN_TIP, MDN_ODPIRANJE, MDN_NORMA, MDN_SIR, MDN_VIS, MDN_DEB, MDN_KOL, \r\n" +
                "                         MDN_MODEL, MDN_KRTACENO, MDN_LUZENJE, MDN_POVRSINSKA, MDN_LETVE, MDN_REZKANJE, MDN_ZUNPROF, MDN_KLJUCAV, MDN_KLJPOS, MDN_NASADILA, MDN_NASPOL, MDN_STEKLO, MDN_SAMOZAP, \r\n" +
                "                         MDN_TALNOZAP, MDN_OPOMBA2, MDN_OPOMBA1, MDN_AB_KEY, MDN_PRICE_GEN, MDN_PRICE, MDN_DISCOUNTP, MDN_VAT, MDN_DESC, MDN_ODPREMA, MDN_FAKTURA, MDN_IZPIS, MDN_TIME, MDN_KRIZI, \r\n" +
                "                         MDN_SIR_K, MDN_VIS_K, MDN_TEXT, MDN_CNC_PAR, MDN_SESTAVA, MDN_PROFIL, MDN_ETIK, MDN_ETIK1, MDN_ETIK2, MDN_ETIK3\r\n" +
                "FROM            MELUDN";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[1].Connection = this.Connection;
            // This is the plain select plus one extra column, MOD_KOL_MELUODPREMA. It is the sum
            // of MOD_KOL over the MELUODPREMA2 rows that share the line's order key, position and
            // MDN_PODBOJ; all three must match. Example: two shipping rows for a line with MOD_KOL
            // 3 and 2 give 5. A line with no shipping rows gets NULL, not 0, because SUM over no
            // rows is NULL in SQL, so readers of the column must test for DBNull. The subquery is
            // evaluated for each MELUDN row, and there is no WHERE, so every line in the table is
            // read.
            this._commandCollection[1].CommandText = "SELECT        MDN_OR_KEY, MDN_POS_KEY, MDN_ST_NAROC, MDN_KOMISION, MDN_D" +
                "AT_NAROC, MDN_PODBOJ, MDN_KOLEKCIJA, MDN_LES, MDN_TIP, MDN_ODPIRANJE, MDN_NORMA" +
                ", MDN_SIR, MDN_VIS, MDN_DEB, MDN_KOL, \r\n                         MDN_M" +
                "ODEL, MDN_KRTACENO, MDN_LUZENJE, MDN_POVRSINSKA, MDN_LETVE, MDN_REZKANJE, MDN_ZU" +
                "NPROF, MDN_KLJUCAV, MDN_KLJPOS, MDN_NASADILA, MDN_NASPOL, MDN_STEKLO, MDN_SAMOZAP" +
                ", \r\n                         MDN_TALNOZAP, MDN_OPOMBA2, MDN_OPOMBA1, MDN_AB_K" +
                "EY, MDN_PRICE_GEN, MDN_PRICE, MDN_DISCOUNTP, MDN_VAT, MDN_DESC, MDN_ODPREMA, MDN_" +
                "FAKTURA, MDN_IZPIS, MDN_TIME, MDN_KRIZI, \r\n                         MDN_SIR" +
                "_K, MDN_VIS_K, MDN_TEXT, MDN_CNC_PAR, MDN_SESTAVA, MDN_PROFIL, MDN_ETIK, MDN_ETIK" +
                "1, MDN_ETIK2, MDN_ETIK3,(select sum(MOD_KOL) from MELUODPREMA2 meluop \r\n\t\t\twh" +
                "ere meluop.MOD_OR_KEY =  meludn.MDN_OR_KEY and\r\n            \t  meluop.MOD_P" +
                "OS_KEY = meludn.MDN_POS_KEY AND\r\n                  meluop.MOD_PODBOJ = meludn." +
                "MDN_PODBOJ)\r\n                  as MOD_KOL_MELUODPREMA\r\nFROM            MELUDN";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.MELUDNDataTable dataTable) {
            // The adapter has one SelectCommand slot shared by all four load methods. Each method
            // sets the slot before filling, so the query used is always the one this method names.
            // The return value is the number of rows added or refreshed in the table.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // Clearing discards rows in the table together with any changes not yet saved. A null
            // dataTable throws NullReferenceException here when ClearBeforeFill is true.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // When ClearBeforeFill is false and the table has no primary key, lines already in the
            // table appear twice after this call.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSet1.MELUDNDataTable GetData() {
            // GetData always starts from a new, empty table, so ClearBeforeFill has no effect
            // here.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSet1.MELUDNDataTable dataTable = new DataSet1.MELUDNDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByObdevanOdprema(DataSet1.MELUDNDataTable dataTable) {
            // Loads every line together with its shipped quantity. MOD_KOL_MELUODPREMA has no
            // entry in the table mapping. Under the adapter's default MissingMappingAction of
            // Passthrough, it arrives in the DataTable under its alias name. Rows loaded this way
            // can still be saved through Update, because the insert, update and delete parameters
            // read only MELUDN columns by SourceColumn.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The count includes rows whose MOD_KOL_MELUODPREMA is DBNull.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DataSet1.MELUDNDataTable GetDataByObdevanOdprema() {
            // This builds a new table from the select at index 1, so MOD_KOL_MELUODPREMA is
            // present and may be DBNull for lines without shipping rows.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            DataSet1.MELUDNDataTable dataTable = new DataSet1.MELUDNDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Sends each changed row to the command for its RowState. Added rows go to the insert,
        /// Modified rows to the update and Deleted rows to the delete; Unchanged rows are skipped.
        /// The return value is the number of rows saved. If a command affects no row, the adapter
        /// raises DBConcurrencyException, for example when no row with the original key exists any
        /// more. After a row is saved it is accepted, and its current values become its Original
        /// values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1.MELUDNDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Saves only the MELUDN table of the given DataSet, under the same RowState rules as the
        /// table overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataSet1 dataSet) {
            return this.Adapter.Update(dataSet, "MELUDN");
        }
        
        /// <summary>
        /// Wraps one row in an array. The row must carry the MELUDN columns, because every
        /// parameter reads its value by column name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Saves only the given rows, under the same RowState rules. An empty array returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes the line whose three key columns equal the arguments. The return value is the
        /// number of rows removed, and 0 means no row matched. MDN_POS_KEY and MDN_PODBOJ are plain
        /// short values and cannot be passed as null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_MDN_OR_KEY, short Original_MDN_POS_KEY, short Original_MDN_PODBOJ) {
            // A null order key throws before any parameter is set or the connection is touched.
            if ((Original_MDN_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_MDN_OR_KEY");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[0].Value = ((string)(Original_MDN_OR_KEY));
            }
            // The position and MDN_PODBOJ need no null check, because they are value types.
            this.Adapter.DeleteCommand.Parameters[1].Value = ((short)(Original_MDN_POS_KEY));
            this.Adapter.DeleteCommand.Parameters[2].Value = ((short)(Original_MDN_PODBOJ));
            // The state is captured before opening, so the finally block closes only a connection
            // this method opened itself. A connection the caller opened, for instance to run
            // several calls in one transaction, stays open. ConnectionState is a flags enum, and
            // the bitwise test treats any state carrying Open as open. Example: Open|Executing is
            // 1|4 = 5, and 5 & 1 = 1, so Open() is not called again.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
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
        /// Inserts one line from its column values. MDN_OR_KEY must not be null, and MDN_POS_KEY
        /// and MDN_PODBOJ are non-nullable shorts, so the three key parts are always sent. Every
        /// other argument may be null and is then sent as DBNull. There are no arguments for the
        /// MDN_ETIK columns. The return value is the affected-row count from ExecuteNonQuery.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string MDN_OR_KEY, short MDN_POS_KEY, string MDN_ST_NAROC, string MDN_KOMISION, System.Nullable<System.DateTime> MDN_DAT_NAROC, short MDN_PODBOJ, System.Nullable<short> MDN_KOLEKCIJA, System.Nullable<short> MDN_LES, System.Nullable<short> MDN_TIP, System.Nullable<short> MDN_ODPIRANJE, System.Nullable<short> MDN_NORMA, System.Nullable<decimal> MDN_SIR, System.Nullable<decimal> MDN_VIS, System.Nullable<decimal> MDN_DEB, System.Nullable<short> MDN_KOL, System.Nullable<short> MDN_MODEL, System.Nullable<short> MDN_KRTACENO, System.Nullable<short> MDN_LUZENJE, System.Nullable<short> MDN_POVRSINSKA, System.Nullable<short> MDN_LETVE, System.Nullable<short> MDN_REZKANJE, System.Nullable<short> MDN_ZUNPROF, System.Nullable<short> MDN_KLJUCAV, System.Nullable<decimal> MDN_KLJPOS, System.Nullable<short> MDN_NASADILA, string MDN_NASPOL, System.Nullable<short> MDN_STEKLO, System.Nullable<short> MDN_SAMOZAP, System.Nullable<short> MDN_TALNOZAP, string MDN_OPOMBA2, System.Nullable<short> MDN_OPOMBA1, string MDN_AB_KEY, System.Nullable<decimal> MDN_PRICE_GEN, System.Nullable<decimal> MDN_PRICE, System.Nullable<decimal> MDN_DISCOUNTP, System.Nullable<decimal> MDN_VAT, byte[] MDN_DESC, System.Nullable<System.DateTime> MDN_ODPREMA, System.Nullable<short> MDN_FAKTURA, System.Nullable<short> MDN_IZPIS, System.Nullable<decimal> MDN_TIME, System.Nullable<short> MDN_KRIZI, System.Nullable<decimal> MDN_SIR_K, System.Nullable<decimal> MDN_VIS_K, string MDN_TEXT, string MDN_CNC_PAR, System.Nullable<short> MDN_SESTAVA, System.Nullable<short> MDN_PROFIL) {
            // The null check runs before any parameter is assigned. A throw leaves parameter
            // values from an earlier call in place, but those values are not executed.
            if ((MDN_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("MDN_OR_KEY");
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(MDN_OR_KEY));
            }
            // Index 1 is the position. Index 5 below holds MDN_PODBOJ, the third key part, and is
            // likewise never null.
            this.Adapter.InsertCommand.Parameters[1].Value = ((short)(MDN_POS_KEY));
            // Only a null string becomes DBNull. An empty string is sent as a value, so the column
            // holds an empty text rather than NULL.
            if ((MDN_ST_NAROC == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(MDN_ST_NAROC));
            }
            if ((MDN_KOMISION == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(MDN_KOMISION));
            }
            if ((MDN_DAT_NAROC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(MDN_DAT_NAROC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[5].Value = ((short)(MDN_PODBOJ));
            if ((MDN_KOLEKCIJA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((short)(MDN_KOLEKCIJA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MDN_LES.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((short)(MDN_LES.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((MDN_TIP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((short)(MDN_TIP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((MDN_ODPIRANJE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((short)(MDN_ODPIRANJE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((MDN_NORMA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((short)(MDN_NORMA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((MDN_SIR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((decimal)(MDN_SIR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((MDN_VIS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((decimal)(MDN_VIS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((MDN_DEB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((decimal)(MDN_DEB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((MDN_KOL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((short)(MDN_KOL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((MDN_MODEL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((short)(MDN_MODEL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((MDN_KRTACENO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((short)(MDN_KRTACENO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((MDN_LUZENJE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((short)(MDN_LUZENJE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((MDN_POVRSINSKA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((short)(MDN_POVRSINSKA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((MDN_LETVE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((short)(MDN_LETVE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((MDN_REZKANJE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((short)(MDN_REZKANJE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((MDN_ZUNPROF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((short)(MDN_ZUNPROF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((MDN_KLJUCAV.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((short)(MDN_KLJUCAV.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((MDN_KLJPOS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((decimal)(MDN_KLJPOS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((MDN_NASADILA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((short)(MDN_NASADILA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((MDN_NASPOL == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(MDN_NASPOL));
            }
            if ((MDN_STEKLO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((short)(MDN_STEKLO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((MDN_SAMOZAP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((short)(MDN_SAMOZAP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((MDN_TALNOZAP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((short)(MDN_TALNOZAP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((MDN_OPOMBA2 == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(MDN_OPOMBA2));
            }
            if ((MDN_OPOMBA1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((short)(MDN_OPOMBA1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((MDN_AB_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(MDN_AB_KEY));
            }
            if ((MDN_PRICE_GEN.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((decimal)(MDN_PRICE_GEN.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MDN_PRICE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((decimal)(MDN_PRICE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((MDN_DISCOUNTP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((decimal)(MDN_DISCOUNTP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((MDN_VAT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((decimal)(MDN_VAT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            // Only a null array becomes DBNull. An empty byte array is sent as a value, not as
            // NULL.
            if ((MDN_DESC == null)) {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = ((byte[])(MDN_DESC));
            }
            if ((MDN_ODPREMA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((System.DateTime)(MDN_ODPREMA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((MDN_FAKTURA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((short)(MDN_FAKTURA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((MDN_IZPIS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((short)(MDN_IZPIS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((MDN_TIME.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((decimal)(MDN_TIME.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((MDN_KRIZI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((short)(MDN_KRIZI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((MDN_SIR_K.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((decimal)(MDN_SIR_K.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((MDN_VIS_K.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((decimal)(MDN_VIS_K.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((MDN_TEXT == null)) {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((string)(MDN_TEXT));
            }
            if ((MDN_CNC_PAR == null)) {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = ((string)(MDN_CNC_PAR));
            }
            if ((MDN_SESTAVA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((short)(MDN_SESTAVA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((MDN_PROFIL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((short)(MDN_PROFIL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            // Same open-and-restore pattern as Delete. The connection is opened only if it is not
            // already open. It is closed in the finally block only if it was Closed before the
            // call, so an exception from ExecuteNonQuery still leaves the connection as the caller
            // had it.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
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
        /// Writes every column of one line and finds the line by the Original_ arguments. The new
        /// key values at indexes 0, 1 and 5 may differ from the original ones, which moves the line
        /// to a new key. The method returns the number of rows changed, and 0 when no row has the
        /// original key; it raises no exception for that case.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string MDN_OR_KEY, short MDN_POS_KEY, string MDN_ST_NAROC, string MDN_KOMISION, System.Nullable<System.DateTime> MDN_DAT_NAROC, short MDN_PODBOJ, System.Nullable<short> MDN_KOLEKCIJA, System.Nullable<short> MDN_LES, System.Nullable<short> MDN_TIP, System.Nullable<short> MDN_ODPIRANJE, System.Nullable<short> MDN_NORMA, System.Nullable<decimal> MDN_SIR, System.Nullable<decimal> MDN_VIS, System.Nullable<decimal> MDN_DEB, System.Nullable<short> MDN_KOL, System.Nullable<short> MDN_MODEL, System.Nullable<short> MDN_KRTACENO, System.Nullable<short> MDN_LUZENJE, System.Nullable<short> MDN_POVRSINSKA, System.Nullable<short> MDN_LETVE, System.Nullable<short> MDN_REZKANJE, System.Nullable<short> MDN_ZUNPROF, System.Nullable<short> MDN_KLJUCAV, System.Nullable<decimal> MDN_KLJPOS, System.Nullable<short> MDN_NASADILA, string MDN_NASPOL, System.Nullable<short> MDN_STEKLO, System.Nullable<short> MDN_SAMOZAP, System.Nullable<short> MDN_TALNOZAP, string MDN_OPOMBA2, System.Nullable<short> MDN_OPOMBA1, string MDN_AB_KEY, System.Nullable<decimal> MDN_PRICE_GEN, System.Nullable<decimal> MDN_PRICE, System.Nullable<decimal> MDN_DISCOUNTP, System.Nullable<decimal> MDN_VAT, byte[] MDN_DESC, System.Nullable<System.DateTime> MDN_ODPREMA, System.Nullable<short> MDN_FAKTURA, System.Nullable<short> MDN_IZPIS, System.Nullable<decimal> MDN_TIME, System.Nullable<short> MDN_KRIZI, System.Nullable<decimal> MDN_SIR_K, System.Nullable<decimal> MDN_VIS_K, string MDN_TEXT, string MDN_CNC_PAR, System.Nullable<short> MDN_SESTAVA, System.Nullable<short> MDN_PROFIL, System.Nullable<short> MDN_ETIK, System.Nullable<short> MDN_ETIK1, System.Nullable<short> MDN_ETIK2, System.Nullable<short> MDN_ETIK3, string Original_MDN_OR_KEY, short Original_MDN_POS_KEY, short Original_MDN_PODBOJ) {
            // The new key is checked first, so a null here throws before any parameter is set.
            if ((MDN_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("MDN_OR_KEY");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(MDN_OR_KEY));
            }
            this.Adapter.UpdateCommand.Parameters[1].Value = ((short)(MDN_POS_KEY));
            if ((MDN_ST_NAROC == null)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(MDN_ST_NAROC));
            }
            if ((MDN_KOMISION == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(MDN_KOMISION));
            }
            if ((MDN_DAT_NAROC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((System.DateTime)(MDN_DAT_NAROC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            // MDN_PODBOJ at index 5 is part of the key and is always sent.
            this.Adapter.UpdateCommand.Parameters[5].Value = ((short)(MDN_PODBOJ));
            if ((MDN_KOLEKCIJA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((short)(MDN_KOLEKCIJA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MDN_LES.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((short)(MDN_LES.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((MDN_TIP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((short)(MDN_TIP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((MDN_ODPIRANJE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((short)(MDN_ODPIRANJE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((MDN_NORMA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((short)(MDN_NORMA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((MDN_SIR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((decimal)(MDN_SIR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((MDN_VIS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((decimal)(MDN_VIS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((MDN_DEB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((decimal)(MDN_DEB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((MDN_KOL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((short)(MDN_KOL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((MDN_MODEL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((short)(MDN_MODEL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((MDN_KRTACENO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((short)(MDN_KRTACENO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((MDN_LUZENJE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((short)(MDN_LUZENJE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((MDN_POVRSINSKA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((short)(MDN_POVRSINSKA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((MDN_LETVE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((short)(MDN_LETVE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((MDN_REZKANJE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((short)(MDN_REZKANJE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((MDN_ZUNPROF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((short)(MDN_ZUNPROF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((MDN_KLJUCAV.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((short)(MDN_KLJUCAV.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((MDN_KLJPOS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((decimal)(MDN_KLJPOS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((MDN_NASADILA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((short)(MDN_NASADILA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((MDN_NASPOL == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(MDN_NASPOL));
            }
            if ((MDN_STEKLO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((short)(MDN_STEKLO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((MDN_SAMOZAP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((short)(MDN_SAMOZAP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((MDN_TALNOZAP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((short)(MDN_TALNOZAP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((MDN_OPOMBA2 == null)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(MDN_OPOMBA2));
            }
            if ((MDN_OPOMBA1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((short)(MDN_OPOMBA1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((MDN_AB_KEY == null)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(MDN_AB_KEY));
            }
            if ((MDN_PRICE_GEN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((decimal)(MDN_PRICE_GEN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MDN_PRICE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((decimal)(MDN_PRICE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((MDN_DISCOUNTP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((decimal)(MDN_DISCOUNTP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((MDN_VAT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((decimal)(MDN_VAT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((MDN_DESC == null)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((byte[])(MDN_DESC));
            }
            if ((MDN_ODPREMA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((System.DateTime)(MDN_ODPREMA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((MDN_FAKTURA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((short)(MDN_FAKTURA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((MDN_IZPIS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((short)(MDN_IZPIS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((MDN_TIME.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((decimal)(MDN_TIME.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((MDN_KRIZI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((short)(MDN_KRIZI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((MDN_SIR_K.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((decimal)(MDN_SIR_K.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((MDN_VIS_K.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((decimal)(MDN_VIS_K.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((MDN_TEXT == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(MDN_TEXT));
            }
            if ((MDN_CNC_PAR == null)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((string)(MDN_CNC_PAR));
            }
            if ((MDN_SESTAVA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((short)(MDN_SESTAVA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((MDN_PROFIL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((short)(MDN_PROFIL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((MDN_ETIK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((short)(MDN_ETIK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((MDN_ETIK1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((short)(MDN_ETIK1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((MDN_ETIK2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((short)(MDN_ETIK2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((MDN_ETIK3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((short)(MDN_ETIK3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            // The original order key is checked only after all new values are assigned. A throw
            // here leaves those values set in the parameters, but the command does not run.
            if ((Original_MDN_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_MDN_OR_KEY");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((string)(Original_MDN_OR_KEY));
            }
            // The original position and MDN_PODBOJ are plain shorts, so they are always present
            // for the WHERE clause.
            this.Adapter.UpdateCommand.Parameters[53].Value = ((short)(Original_MDN_POS_KEY));
            this.Adapter.UpdateCommand.Parameters[54].Value = ((short)(Original_MDN_PODBOJ));
            // Same open-and-restore pattern. An exception raised by the update still passes
            // through the finally block and restores a closed connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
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
        /// This Update takes no new values for the three key columns. It writes all other columns
        /// of one order line and keeps the key it already has. It returns what the full overload
        /// returns: the number of rows changed, and 0 when no row has the given original key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string MDN_ST_NAROC, string MDN_KOMISION, System.Nullable<System.DateTime> MDN_DAT_NAROC, System.Nullable<short> MDN_KOLEKCIJA, System.Nullable<short> MDN_LES, System.Nullable<short> MDN_TIP, System.Nullable<short> MDN_ODPIRANJE, System.Nullable<short> MDN_NORMA, System.Nullable<decimal> MDN_SIR, System.Nullable<decimal> MDN_VIS, System.Nullable<decimal> MDN_DEB, System.Nullable<short> MDN_KOL, System.Nullable<short> MDN_MODEL, System.Nullable<short> MDN_KRTACENO, System.Nullable<short> MDN_LUZENJE, System.Nullable<short> MDN_POVRSINSKA, System.Nullable<short> MDN_LETVE, System.Nullable<short> MDN_REZKANJE, System.Nullable<short> MDN_ZUNPROF, System.Nullable<short> MDN_KLJUCAV, System.Nullable<decimal> MDN_KLJPOS, System.Nullable<short> MDN_NASADILA, string MDN_NASPOL, System.Nullable<short> MDN_STEKLO, System.Nullable<short> MDN_SAMOZAP, System.Nullable<short> MDN_TALNOZAP, string MDN_OPOMBA2, System.Nullable<short> MDN_OPOMBA1, string MDN_AB_KEY, System.Nullable<decimal> MDN_PRICE_GEN, System.Nullable<decimal> MDN_PRICE, System.Nullable<decimal> MDN_DISCOUNTP, System.Nullable<decimal> MDN_VAT, byte[] MDN_DESC, System.Nullable<System.DateTime> MDN_ODPREMA, System.Nullable<short> MDN_FAKTURA, System.Nullable<short> MDN_IZPIS, System.Nullable<decimal> MDN_TIME, System.Nullable<short> MDN_KRIZI, System.Nullable<decimal> MDN_SIR_K, System.Nullable<decimal> MDN_VIS_K, string MDN_TEXT, string MDN_CNC_PAR, System.Nullable<short> MDN_SESTAVA, System.Nullable<short> MDN_PROFIL, System.Nullable<short> MDN_ETIK, System.Nullable<short> MDN_ETIK1, System.Nullable<short> MDN_ETIK2, System.Nullable<short> MDN_ETIK3, string Original_MDN_OR_KEY, short Original_MDN_POS_KEY, short Original_MDN_PODBOJ) {
            // Argument order must follow the full Update overload exactly. The original key values
            // fill the first, second and sixth slots as the new MDN_OR_KEY, MDN_POS_KEY and
            // MDN_PODBOJ, and fill the last three slots again for the WHERE clause. Because of
            // that, a call through this overload can never change the key of a line. A null
            // Original_MDN_OR_KEY is reported as an ArgumentNullException naming MDN_OR_KEY, not
            // Original_MDN_OR_KEY, because the called overload checks the new key first and
            // receives the original value there.
            return this.Update(Original_MDN_OR_KEY, Original_MDN_POS_KEY, MDN_ST_NAROC, MDN_KOMISION, MDN_DAT_NAROC, Original_MDN_PODBOJ, MDN_KOLEKCIJA, MDN_LES, MDN_TIP, MDN_ODPIRANJE, MDN_NORMA, MDN_SIR, MDN_VIS, MDN_DEB, MDN_KOL, MDN_MODEL, MDN_KRTACENO, MDN_LUZENJE, MDN_POVRSINSKA, MDN_LETVE, MDN_REZKANJE, MDN_ZUNPROF, MDN_KLJUCAV, MDN_KLJPOS, MDN_NASADILA, MDN_NASPOL, MDN_STEKLO, MDN_SAMOZAP, MDN_TALNOZAP, MDN_OPOMBA2, MDN_OPOMBA1, MDN_AB_KEY, MDN_PRICE_GEN, MDN_PRICE, MDN_DISCOUNTP, MDN_VAT, MDN_DESC, MDN_ODPREMA, MDN_FAKTURA, MDN_IZPIS, MDN_TIME, MDN_KRIZI, MDN_SIR_K, MDN_VIS_K, MDN_TEXT, MDN_CNC_PAR, MDN_SESTAVA, MDN_PROFIL, MDN_ETIK, MDN_ETIK1, MDN_ETIK2, MDN_ETIK3, Original_MDN_OR_KEY, Original_MDN_POS_KEY, Original_MDN_PODBOJ);
        }
    }
}

#pragma warning restore 1591
