/*
 * Reads and writes rows of the Firebird table LISTELEMENTS for the typed table
 * DataSet1.LISTELEMENTSDataTable, all through one FbDataAdapter. The adapter, its connection and
 * the single SELECT command are built lazily by their property getters on first use. Any member
 * that touches Adapter, Connection or CommandCollection may therefore trigger that setup and,
 * through Connection, read the connection string from application settings. Fill and GetData point
 * the adapter's SelectCommand at the stored SELECT and let the adapter load rows through a column
 * mapping. The Update overloads hand rows to the adapter, while Insert fills the 132 insert
 * parameters by position and runs the INSERT itself. The Connection and Transaction setters push
 * their value into the insert command and the SELECT command, building them first if needed, so
 * both share one connection and one transaction.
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
    public class LISTELEMENTSTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Holds the FbDataAdapter once InitAdapter has run and stays null until the Adapter getter
        /// is first read. Every public method reaches it only through Adapter. Code inside this
        /// class that needs the adapter should use that property too, because reading the field
        /// before first use yields null.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        /// <summary>
        /// Backing store for Connection. It is null until the Connection getter calls
        /// InitConnection or a caller assigns Connection. After that the getter keeps returning the
        /// same instance, so every command built later shares it.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        /// <summary>
        /// Backing store for Transaction. Nothing in the class creates a transaction, so it stays
        /// null until a caller assigns one. While it is null, the commands carry no transaction of
        /// their own.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        /// <summary>
        /// Backing store for CommandCollection, the array of query commands. InitCommandCollection
        /// fills it with exactly one command, the full-table SELECT at index 0. Fill and GetData
        /// both use that command as the adapter's SelectCommand.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        /// <summary>
        /// Backing store for ClearBeforeFill. The constructor sets it to true, so a fresh instance
        /// empties the target table on every Fill unless a caller turns this off.
        /// </summary>
        private bool _clearBeforeFill;
        /// <summary>
        /// Creates the component with nothing connected yet. Adapter, connection and commands are
        /// all left to the lazy getters, so constructing an instance opens nothing and reads no
        /// settings.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LISTELEMENTSTableAdapter() {
            // True makes Fill replace the table's rows instead of merging with them or appending
            // to them. Assigning through the property or through the field has the same effect
            // here, since the setter only stores the value.
            this.ClearBeforeFill = true;
        }
        /// <summary>
        /// Lazily built adapter that every Fill, GetData, Update and Insert call goes through. The
        /// first read runs InitAdapter, which in turn reads Connection. The first access to Adapter
        /// can therefore also create the default connection from settings.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                // The null check means InitAdapter runs at most once per instance. Later reads
                // return the same adapter with its mapping and insert parameters intact, so
                // changes callers make to those objects persist between calls.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        /// <summary>
        /// Connection shared by the insert command and the SELECT command. Reading it creates a
        /// connection from settings on first use. Writing it rewires the existing commands to the
        /// new connection, building them first if they do not exist yet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            get {
                // Only the first read creates a connection; after that the same FbConnection
                // object is returned. Opening or closing it anywhere therefore affects every
                // command of this adapter, including the state check that Insert makes.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before Adapter and CommandCollection are touched below.
                // Those getters may build their objects right now, and their init methods read
                // this.Connection. Storing first makes freshly built commands pick up the new
                // connection instead of creating a default one from settings.
                this._connection = value;
                // Each adapter command is tested before use because InitAdapter assigns only
                // InsertCommand. DeleteCommand and UpdateCommand stay null after InitAdapter, and
                // setting Connection on a null reference would throw NullReferenceException.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection here builds the SELECT command if it does not exist
                // yet, so after this loop the SELECT uses the new connection in every case. With
                // the single command that InitCommandCollection creates, the loop body runs once,
                // for index 0.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    // Slots are checked for null so that an array with unfilled entries is skipped
                    // rather than dereferenced. The cast changes nothing, because the array is
                    // already typed FbCommand.
                    if ((this.CommandCollection[i] != null)) {
                        ((global::FirebirdSql.Data.FirebirdClient.FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        /// <summary>
        /// Transaction applied to the SELECT command and to whichever of the adapter's insert,
        /// update and delete commands exist. Setting it changes no connection, so every command
        /// keeps whatever Connection currently holds alongside the new transaction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                // Returns only the stored value. Unlike the other lazy properties, reading it
                // builds nothing, and it stays null until a caller assigns it.
                return this._transaction;
            }
            set {
                // The field is stored first and then copied into each command, so after the setter
                // runs every existing command holds the same transaction object, or null when null
                // is assigned.
                this._transaction = value;
                // Reading CommandCollection builds the SELECT command if needed, so a transaction
                // set before any Fill still reaches the query that Fill will run. Assigning null
                // clears the transaction from each command.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Adapter builds the adapter on first read, so what actually decides each branch
                // is whether the individual command exists. With the commands InitAdapter creates,
                // only InsertCommand receives the transaction among the three.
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
        /// Array of query commands, built on first read by InitCommandCollection. Index 0 holds the
        /// full-table SELECT. Fill and GetData both read that slot, so replacing it changes what
        /// both of them load.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        /// <summary>
        /// Decides whether Fill empties the target table before loading. With true, Fill calls
        /// Clear first and the table ends up with only the rows just read. With false, existing
        /// rows stay, and DbDataAdapter.Fill adds the new ones, refreshing rows whose primary key
        /// matches if the table defines one. GetData ignores this flag because it always fills a
        /// new, empty table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        /// <summary>
        /// Builds the adapter in two steps: first a table mapping that routes the SELECT's result
        /// set into the LISTELEMENTS table and its columns, then the INSERT command with one named
        /// parameter per inserted column. It assigns no SelectCommand, UpdateCommand or
        /// DeleteCommand. Fill and GetData set the SelectCommand on every call, and Update can only
        /// write rows for which a command exists, which here means added rows through
        /// InsertCommand.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // A new adapter object; only the null check in the Adapter getter calls this method,
            // so it runs once per instance.
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            // The mapping object only takes effect once it is added to the adapter's TableMappings
            // further down. Until then the column entries have no effect.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // DbDataAdapter.Fill names its first result set "Table" when no other source name is
            // given. This SourceTable lets the mapping apply to every Fill made by this class and
            // send the rows into the LISTELEMENTS table.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "LISTELEMENTS";
            // Each entry pairs a result column name with a column of the typed table, and almost
            // every pair uses the same name on both sides. Listing them still matters, because any
            // name missing from the list falls back to the adapter's MissingMappingAction, which
            // by default passes the name through unchanged.
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("EL_NR", "EL_NR");
            tableMapping.ColumnMappings.Add("POS_KEY", "POS_KEY");
            tableMapping.ColumnMappings.Add("EL_KEY", "EL_KEY");
            tableMapping.ColumnMappings.Add("EL_DESC", "EL_DESC");
            tableMapping.ColumnMappings.Add("MAT1_KEY", "MAT1_KEY");
            tableMapping.ColumnMappings.Add("MAT2_KEY", "MAT2_KEY");
            tableMapping.ColumnMappings.Add("QTY", "QTY");
            tableMapping.ColumnMappings.Add("QTY_EL", "QTY_EL");
            tableMapping.ColumnMappings.Add("LEN_ORIG", "LEN_ORIG");
            tableMapping.ColumnMappings.Add("WID_ORIG", "WID_ORIG");
            tableMapping.ColumnMappings.Add("THK_ORIG", "THK_ORIG");
            tableMapping.ColumnMappings.Add("LEN_ELEM", "LEN_ELEM");
            tableMapping.ColumnMappings.Add("WID_ELEM", "WID_ELEM");
            tableMapping.ColumnMappings.Add("THK_ELEM", "THK_ELEM");
            tableMapping.ColumnMappings.Add("LEN_NETO", "LEN_NETO");
            tableMapping.ColumnMappings.Add("WID_NETO", "WID_NETO");
            tableMapping.ColumnMappings.Add("THK_NETO", "THK_NETO");
            tableMapping.ColumnMappings.Add("LEN_BR", "LEN_BR");
            tableMapping.ColumnMappings.Add("WID_BR", "WID_BR");
            tableMapping.ColumnMappings.Add("THK_BR", "THK_BR");
            tableMapping.ColumnMappings.Add("LEN_FOR", "LEN_FOR");
            tableMapping.ColumnMappings.Add("WID_FOR", "WID_FOR");
            tableMapping.ColumnMappings.Add("MAT1_QTY", "MAT1_QTY");
            tableMapping.ColumnMappings.Add("MAT2_QTY", "MAT2_QTY");
            tableMapping.ColumnMappings.Add("QTY_NETO", "QTY_NETO");
            tableMapping.ColumnMappings.Add("QTY_BRUTO", "QTY_BRUTO");
            tableMapping.ColumnMappings.Add("QTY_ORDER", "QTY_ORDER");
            tableMapping.ColumnMappings.Add("WEIGHT", "WEIGHT");
            tableMapping.ColumnMappings.Add("EF_MAT", "EF_MAT");
            tableMapping.ColumnMappings.Add("EB_MAT", "EB_MAT");
            tableMapping.ColumnMappings.Add("EL_MAT", "EL_MAT");
            tableMapping.ColumnMappings.Add("ER_MAT", "ER_MAT");
            tableMapping.ColumnMappings.Add("EF_MAT_W", "EF_MAT_W");
            tableMapping.ColumnMappings.Add("EB_MAT_W", "EB_MAT_W");
            tableMapping.ColumnMappings.Add("EL_MAT_W", "EL_MAT_W");
            tableMapping.ColumnMappings.Add("ER_MAT_W", "ER_MAT_W");
            tableMapping.ColumnMappings.Add("EF_THK", "EF_THK");
            tableMapping.ColumnMappings.Add("EB_THK", "EB_THK");
            tableMapping.ColumnMappings.Add("EL_THK", "EL_THK");
            tableMapping.ColumnMappings.Add("ER_THK", "ER_THK");
            tableMapping.ColumnMappings.Add("EF_BA", "EF_BA");
            tableMapping.ColumnMappings.Add("EB_BA", "EB_BA");
            tableMapping.ColumnMappings.Add("EL_BA", "EL_BA");
            tableMapping.ColumnMappings.Add("ER_BA", "ER_BA");
            tableMapping.ColumnMappings.Add("SF_MAT", "SF_MAT");
            tableMapping.ColumnMappings.Add("SB_MAT", "SB_MAT");
            tableMapping.ColumnMappings.Add("USE_SF", "USE_SF");
            tableMapping.ColumnMappings.Add("USE_SB", "USE_SB");
            tableMapping.ColumnMappings.Add("VF_MAT", "VF_MAT");
            tableMapping.ColumnMappings.Add("VB_MAT", "VB_MAT");
            tableMapping.ColumnMappings.Add("CORNER1", "CORNER1");
            tableMapping.ColumnMappings.Add("CORNER2", "CORNER2");
            tableMapping.ColumnMappings.Add("CORNER3", "CORNER3");
            tableMapping.ColumnMappings.Add("CORNER4", "CORNER4");
            tableMapping.ColumnMappings.Add("KS", "KS");
            tableMapping.ColumnMappings.Add("TEXTURE", "TEXTURE");
            tableMapping.ColumnMappings.Add("CNC", "CNC");
            tableMapping.ColumnMappings.Add("SAW", "SAW");
            tableMapping.ColumnMappings.Add("PRODUCTION_TYPE", "PRODUCTION_TYPE");
            tableMapping.ColumnMappings.Add("MUL_WITH_POSQTY", "MUL_WITH_POSQTY");
            tableMapping.ColumnMappings.Add("PLAN_NR", "PLAN_NR");
            tableMapping.ColumnMappings.Add("REMARK1", "REMARK1");
            tableMapping.ColumnMappings.Add("REMARK2", "REMARK2");
            tableMapping.ColumnMappings.Add("REMARK3", "REMARK3");
            tableMapping.ColumnMappings.Add("CNC_PROG", "CNC_PROG");
            tableMapping.ColumnMappings.Add("CNC_PROG2", "CNC_PROG2");
            tableMapping.ColumnMappings.Add("CNC_PROG3", "CNC_PROG3");
            tableMapping.ColumnMappings.Add("CNC_PROG4", "CNC_PROG4");
            tableMapping.ColumnMappings.Add("CNC_FIELD", "CNC_FIELD");
            tableMapping.ColumnMappings.Add("CNC_FIELD2", "CNC_FIELD2");
            tableMapping.ColumnMappings.Add("BLOK_ID", "BLOK_ID");
            tableMapping.ColumnMappings.Add("BLOK_ELEM_ID", "BLOK_ELEM_ID");
            tableMapping.ColumnMappings.Add("CNCLIST", "CNCLIST");
            tableMapping.ColumnMappings.Add("SESSION_ID", "SESSION_ID");
            tableMapping.ColumnMappings.Add("BUILTIN", "BUILTIN");
            tableMapping.ColumnMappings.Add("PICTURE", "PICTURE");
            tableMapping.ColumnMappings.Add("LAY", "LAY");
            tableMapping.ColumnMappings.Add("OR_KEY", "OR_KEY");
            tableMapping.ColumnMappings.Add("MON_OD_LL", "MON_OD_LL");
            tableMapping.ColumnMappings.Add("MON_OD_LR", "MON_OD_LR");
            tableMapping.ColumnMappings.Add("MON_OD_WF", "MON_OD_WF");
            tableMapping.ColumnMappings.Add("MON_OD_WB", "MON_OD_WB");
            tableMapping.ColumnMappings.Add("COR_OD_LL", "COR_OD_LL");
            tableMapping.ColumnMappings.Add("COR_OD_LR", "COR_OD_LR");
            tableMapping.ColumnMappings.Add("COR_OD_WF", "COR_OD_WF");
            tableMapping.ColumnMappings.Add("COR_OD_WB", "COR_OD_WB");
            tableMapping.ColumnMappings.Add("COR_OD_T", "COR_OD_T");
            tableMapping.ColumnMappings.Add("IDX", "IDX");
            tableMapping.ColumnMappings.Add("SF2_MAT", "SF2_MAT");
            tableMapping.ColumnMappings.Add("SB2_MAT", "SB2_MAT");
            tableMapping.ColumnMappings.Add("AUTO_OD_LL", "AUTO_OD_LL");
            tableMapping.ColumnMappings.Add("AUTO_OD_LR", "AUTO_OD_LR");
            tableMapping.ColumnMappings.Add("AUTO_OD_WF", "AUTO_OD_WF");
            tableMapping.ColumnMappings.Add("AUTO_OD_WB", "AUTO_OD_WB");
            tableMapping.ColumnMappings.Add("EF_LENP", "EF_LENP");
            tableMapping.ColumnMappings.Add("EB_LENP", "EB_LENP");
            tableMapping.ColumnMappings.Add("EL_LENP", "EL_LENP");
            tableMapping.ColumnMappings.Add("ER_LENP", "ER_LENP");
            tableMapping.ColumnMappings.Add("EF_RIB", "EF_RIB");
            tableMapping.ColumnMappings.Add("EB_RIB", "EB_RIB");
            tableMapping.ColumnMappings.Add("EL_RIB", "EL_RIB");
            tableMapping.ColumnMappings.Add("ER_RIB", "ER_RIB");
            // The one pair whose names differ: the SELECT returns a column ELEM_KEY2, and this
            // entry stores its value in the table column EL_KEY2. For example, a row read with
            // ELEM_KEY2 = 'A1' shows up as EL_KEY2 = 'A1' in the DataTable.
            tableMapping.ColumnMappings.Add("ELEM_KEY2", "EL_KEY2");
            tableMapping.ColumnMappings.Add("MAT1_THK", "MAT1_THK");
            tableMapping.ColumnMappings.Add("MAT2_THK", "MAT2_THK");
            tableMapping.ColumnMappings.Add("EF_ET", "EF_ET");
            tableMapping.ColumnMappings.Add("EB_ET", "EB_ET");
            tableMapping.ColumnMappings.Add("EL_ET", "EL_ET");
            tableMapping.ColumnMappings.Add("ER_ET", "ER_ET");
            tableMapping.ColumnMappings.Add("EF_CNC", "EF_CNC");
            tableMapping.ColumnMappings.Add("EB_CNC", "EB_CNC");
            tableMapping.ColumnMappings.Add("EL_CNC", "EL_CNC");
            tableMapping.ColumnMappings.Add("ER_CNC", "ER_CNC");
            tableMapping.ColumnMappings.Add("BOX", "BOX");
            tableMapping.ColumnMappings.Add("BOX2", "BOX2");
            tableMapping.ColumnMappings.Add("DIFF_FAC", "DIFF_FAC");
            tableMapping.ColumnMappings.Add("MC3D", "MC3D");
            tableMapping.ColumnMappings.Add("EF_CNC_PROG", "EF_CNC_PROG");
            tableMapping.ColumnMappings.Add("EB_CNC_PROG", "EB_CNC_PROG");
            tableMapping.ColumnMappings.Add("EL_CNC_PROG", "EL_CNC_PROG");
            tableMapping.ColumnMappings.Add("ER_CNC_PROG", "ER_CNC_PROG");
            tableMapping.ColumnMappings.Add("SURFACE", "SURFACE");
            tableMapping.ColumnMappings.Add("SUR_RAD", "SUR_RAD");
            tableMapping.ColumnMappings.Add("ND", "ND");
            tableMapping.ColumnMappings.Add("QTY_WEIGHT", "QTY_WEIGHT");
            tableMapping.ColumnMappings.Add("TREE_NAME", "TREE_NAME");
            tableMapping.ColumnMappings.Add("TREE_INFO", "TREE_INFO");
            tableMapping.ColumnMappings.Add("AUTO", "AUTO");
            tableMapping.ColumnMappings.Add("EL_TYPE", "EL_TYPE");
            tableMapping.ColumnMappings.Add("PICTURE_FILE", "PICTURE_FILE");
            tableMapping.ColumnMappings.Add("PICTURE_FILE2", "PICTURE_FILE2");
            // The mapping is registered before any command is built, so it is already in place for
            // the first Fill, no matter which public method first caused the adapter to be
            // created.
            this._adapter.TableMappings.Add(tableMapping);
            // 
            // InsertCommand
            // 
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reads the Connection property rather than the field, so the default connection from
            // settings is created here if no one has assigned one yet. Later assignments to
            // Connection replace this reference through the property setter.
            this._adapter.InsertCommand.Connection = this.Connection;
            // The column list and the VALUES list line up by position, and each @name in VALUES
            // refers to the parameter of that name. The parameter objects added below follow the
            // VALUES order, which lets Insert address them by index: Parameters[0] is @ID and
            // Parameters[131] is @PICTURE_FILE2. Every column name is written in double quotes.
            this._adapter.InsertCommand.CommandText = "INSERT INTO \"LISTELEMENTS\" (\"ID\", \"EL_NR\", \"POS_KEY\", \"EL_KEY\", \"EL_DESC\", \"MAT1_KE" +
                "Y\", \"MAT2_KEY\", \"QTY\", \"QTY_EL\", \"LEN_ORIG\", \"WID_ORIG\", \"THK_ORIG\", \"LEN_ELEM" +
                "\", \"WID_ELEM\", \"THK_ELEM\", \"LEN_NETO\", \"WID_NETO\", \"THK_NETO\", \"LEN_BR\", \"WID_" +
                "BR\", \"THK_BR\", \"LEN_FOR\", \"WID_FOR\", \"MAT1_QTY\", \"MAT2_QTY\", \"QTY_NETO\", \"QTY_B" +
                "RUTO\", \"QTY_ORDER\", \"WEIGHT\", \"EF_MAT\", \"EB_MAT\", \"EL_MAT\", \"ER_MAT\", \"EF_MAT_" +
                "W\", \"EB_MAT_W\", \"EL_MAT_W\", \"ER_MAT_W\", \"EF_THK\", \"EB_THK\", \"EL_THK\", \"ER_THK\"" +
                ", \"EF_BA\", \"EB_BA\", \"EL_BA\", \"ER_BA\", \"SF_MAT\", \"SB_MAT\", \"USE_SF\", \"USE_SB\", \"" +
                "VF_MAT\", \"VB_MAT\", \"CORNER1\", \"CORNER2\", \"CORNER3\", \"CORNER4\", \"KS\", \"TEXTURE\"" +
                ", \"CNC\", \"SAW\", \"PRODUCTION_TYPE\", \"MUL_WITH_POSQTY\", \"PLAN_NR\", \"REMARK1\", \"R" +
                "EMARK2\", \"REMARK3\", \"CNC_FIELD\", \"CNC_FIELD2\", \"BLOK_ID\", \"BLOK_ELEM_ID\", \"CNCLI" +
                "ST\", \"SESSION_ID\", \"BUILTIN\", \"PICTURE\", \"LAY\", \"OR_KEY\", \"MON_OD_LL\", \"MON_OD_" +
                "LR\", \"MON_OD_WF\", \"MON_OD_WB\", \"COR_OD_LL\", \"COR_OD_LR\", \"COR_OD_WF\", \"COR_OD_WB" +
                "\", \"COR_OD_T\", \"IDX\", \"SF2_MAT\", \"SB2_MAT\", \"AUTO_OD_LL\", \"AUTO_OD_LR\", \"AUTO_O" +
                "D_WF\", \"AUTO_OD_WB\", \"EF_LENP\", \"EB_LENP\", \"EL_LENP\", \"ER_LENP\", \"EF_RIB\", \"EB_R" +
                "IB\", \"EL_RIB\", \"ER_RIB\", \"ELEM_KEY2\", \"MAT1_THK\", \"MAT2_THK\", \"EF_ET\", \"EB_ET\", " +
                "\"EL_ET\", \"ER_ET\", \"EF_CNC\", \"EB_CNC\", \"EL_CNC\", \"ER_CNC\", \"BOX\", \"BOX2\", \"DIFF_F" +
                "AC\", \"MC3D\", \"CNC_PROG\", \"CNC_PROG2\", \"CNC_PROG3\", \"CNC_PROG4\", \"EF_CNC_PROG\", \"" +
                "EB_CNC_PROG\", \"EL_CNC_PROG\", \"ER_CNC_PROG\", \"SURFACE\", \"SUR_RAD\", \"ND\", \"QTY_WEIG" +
                "HT\", \"TREE_NAME\", \"TREE_INFO\", \"AUTO\", \"ELEM_TYPE\", \"PICTURE_FILE\",\"PICTURE_FIL" +
                "E2\") VALUES (@ID, @EL_NR, @POS_KEY, @EL_KEY, @EL_DESC, @MAT1_KEY, @MAT2_KEY, @QTY, @QTY" +
                "_EL, @LEN_ORIG, @WID_ORIG, @THK_ORIG, @LEN_ELEM, @WID_ELEM, @THK_ELEM, @LEN_NETO, @WID_N" +
                "ETO, @THK_NETO, @LEN_BR, @WID_BR, @THK_BR, @LEN_FOR, @WID_FOR, @MAT1_QTY, @MAT2_QTY, @QTY" +
                "_NETO, @QTY_BRUTO, @QTY_ORDER, @WEIGHT, @EF_MAT, @EB_MAT, @EL_MAT, @ER_MAT, @EF_MAT_W, @E" +
                "B_MAT_W, @EL_MAT_W, @ER_MAT_W, @EF_THK, @EB_THK, @EL_THK, @ER_THK, @EF_BA, @EB_BA, @EL_BA" +
                ", @ER_BA, @SF_MAT, @SB_MAT, @USE_SF, @USE_SB, @VF_MAT, @VB_MAT, @CORNER1, @CORNER2, @CORNE" +
                "R3, @CORNER4, @KS, @TEXTURE, @CNC, @SAW, @PRODUCTION_TYPE, @MUL_WITH_POSQTY, @PLAN_NR, @R" +
                "EMARK1, @REMARK2, @REMARK3, @CNC_FIELD, @CNC_FIELD2, @BLOK_ID, @BLOK_ELEM_ID, @CNCLIST, @" +
                "SESSION_ID, @BUILTIN, @PICTURE, @LAY, @OR_KEY, @MON_OD_LL, @MON_OD_LR, @MON_OD_WF, @MON_OD" +
                "_WB, @COR_OD_LL, @COR_OD_LR, @COR_OD_WF, @COR_OD_WB, @COR_OD_T, @IDX, @SF2_MAT, @SB2_MAT," +
                " @AUTO_OD_LL, @AUTO_OD_LR, @AUTO_OD_WF, @AUTO_OD_WB, @EF_LENP, @EB_LENP, @EL_LENP, @ER_LE" +
                "NP, @EF_RIB, @EB_RIB, @EL_RIB, @ER_RIB, @ELEM_KEY2, @MAT1_THK, @MAT2_THK, @EF_ET, @EB_ET," +
                " @EL_ET, @ER_ET, @EF_CNC, @EB_CNC, @EL_CNC, @ER_CNC, @BOX, @BOX2, @DIFF_FAC, @MC3D, @CNC_P" +
                "ROG, @CNC_PROG2, @CNC_PROG3, @CNC_PROG4, @EF_CNC_PROG, @EB_CNC_PROG, @EL_CNC_PROG, @ER_CN" +
                "C_PROG, @SURFACE, @SUR_RAD, @ND, @QTY_WEIGHT, @TREE_NAME, @TREE_INFO, @AUTO, @ELEM_TYPE, " +
                "@PICTURE_FILE, @PICTURE_FILE2)";
            // CommandType.Text makes the provider run the string as SQL rather than treat it as
            // the name of a stored procedure.
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameters are added in VALUES order, so a parameter's position in the collection is
            // its index in Insert: @ID is 0, @EL_NR is 1, and so on up to 131. SourceColumn ties a
            // parameter to a DataRow column when Adapter.Update inserts rows. Insert sets Value
            // itself and does not use SourceColumn.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "ID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_NR", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "EL_NR" });
            // Text parameters carry only a Size and no DbType, leaving the type to the provider.
            // Size is the declared maximum length; for example, POS_KEY declares 13 and EL_KEY 25.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@POS_KEY", Size = 13, IsNullable = true, SourceColumn = "POS_KEY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_KEY", Size = 25, IsNullable = true, SourceColumn = "EL_KEY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_DESC", Size = 60, IsNullable = true, SourceColumn = "EL_DESC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MAT1_KEY", Size = 25, IsNullable = true, SourceColumn = "MAT1_KEY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MAT2_KEY", Size = 25, IsNullable = true, SourceColumn = "MAT2_KEY" });
            // Decimal parameters use Size 8 for the quantity and weight columns and Size 4 for
            // most dimension columns, with QTY_EL at Size 13. Insert always passes either a
            // decimal or DBNull to these.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@QTY", DbType = global::System.Data.DbType.Decimal, Size = 8, IsNullable = true, SourceColumn = "QTY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@QTY_EL", DbType = global::System.Data.DbType.Decimal, Size = 13, IsNullable = true, SourceColumn = "QTY_EL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@LEN_ORIG", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "LEN_ORIG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@WID_ORIG", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "WID_ORIG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@THK_ORIG", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "THK_ORIG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@LEN_ELEM", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "LEN_ELEM" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@WID_ELEM", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "WID_ELEM" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@THK_ELEM", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "THK_ELEM" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@LEN_NETO", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "LEN_NETO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@WID_NETO", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "WID_NETO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@THK_NETO", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "THK_NETO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@LEN_BR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "LEN_BR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@WID_BR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "WID_BR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@THK_BR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "THK_BR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@LEN_FOR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "LEN_FOR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@WID_FOR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "WID_FOR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MAT1_QTY", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MAT1_QTY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MAT2_QTY", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MAT2_QTY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@QTY_NETO", DbType = global::System.Data.DbType.Decimal, Size = 8, IsNullable = true, SourceColumn = "QTY_NETO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@QTY_BRUTO", DbType = global::System.Data.DbType.Decimal, Size = 8, IsNullable = true, SourceColumn = "QTY_BRUTO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@QTY_ORDER", DbType = global::System.Data.DbType.Decimal, Size = 8, IsNullable = true, SourceColumn = "QTY_ORDER" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@WEIGHT", DbType = global::System.Data.DbType.Decimal, Size = 8, IsNullable = true, SourceColumn = "WEIGHT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_MAT", Size = 25, IsNullable = true, SourceColumn = "EF_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_MAT", Size = 25, IsNullable = true, SourceColumn = "EB_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_MAT", Size = 25, IsNullable = true, SourceColumn = "EL_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_MAT", Size = 25, IsNullable = true, SourceColumn = "ER_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_MAT_W", Size = 25, IsNullable = true, SourceColumn = "EF_MAT_W" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_MAT_W", Size = 25, IsNullable = true, SourceColumn = "EB_MAT_W" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_MAT_W", Size = 25, IsNullable = true, SourceColumn = "EL_MAT_W" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_MAT_W", Size = 25, IsNullable = true, SourceColumn = "ER_MAT_W" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_THK", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EF_THK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_THK", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EB_THK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_THK", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EL_THK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_THK", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "ER_THK" });
            // Int16 parameters such as EF_BA through ER_BA and the CORNER group receive short
            // values from Insert. Because those Insert arguments are already typed short, a value
            // outside -32768 to 32767 cannot reach them.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_BA", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EF_BA" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_BA", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EB_BA" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_BA", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EL_BA" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_BA", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "ER_BA" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SF_MAT", Size = 25, IsNullable = true, SourceColumn = "SF_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SB_MAT", Size = 25, IsNullable = true, SourceColumn = "SB_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@USE_SF", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "USE_SF" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@USE_SB", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "USE_SB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@VF_MAT", Size = 25, IsNullable = true, SourceColumn = "VF_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@VB_MAT", Size = 25, IsNullable = true, SourceColumn = "VB_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CORNER1", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "CORNER1" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CORNER2", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "CORNER2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CORNER3", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "CORNER3" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CORNER4", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "CORNER4" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@KS", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "KS" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@TEXTURE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "TEXTURE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "CNC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SAW", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "SAW" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@PRODUCTION_TYPE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "PRODUCTION_TYPE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MUL_WITH_POSQTY", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MUL_WITH_POSQTY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@PLAN_NR", Size = 30, IsNullable = true, SourceColumn = "PLAN_NR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@REMARK1", Size = 60, IsNullable = true, SourceColumn = "REMARK1" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@REMARK2", Size = 60, IsNullable = true, SourceColumn = "REMARK2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@REMARK3", Size = 60, IsNullable = true, SourceColumn = "REMARK3" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC_FIELD", Size = 5, IsNullable = true, SourceColumn = "CNC_FIELD" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC_FIELD2", Size = 5, IsNullable = true, SourceColumn = "CNC_FIELD2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@BLOK_ID", Size = 5, IsNullable = true, SourceColumn = "BLOK_ID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@BLOK_ELEM_ID", Size = 5, IsNullable = true, SourceColumn = "BLOK_ELEM_ID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNCLIST", Size = 30, IsNullable = true, SourceColumn = "CNCLIST" });
            // SESSION_ID is one of four Int32 parameters, together with ID, EL_NR and IDX. Insert
            // writes it at index 70.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SESSION_ID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "SESSION_ID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@BUILTIN", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "BUILTIN" });
            // Binary parameter for the PICTURE blob. Its Size of 2147483647 is Int32.MaxValue, the
            // largest value Size can hold. Insert passes either the given byte array or DBNull at
            // index 72.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@PICTURE", DbType = global::System.Data.DbType.Binary, Size = 2147483647, IsNullable = true, SourceColumn = "PICTURE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@LAY", Size = 3, IsNullable = true, SourceColumn = "LAY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@OR_KEY", Size = 20, IsNullable = true, SourceColumn = "OR_KEY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MON_OD_LL", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MON_OD_LL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MON_OD_LR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MON_OD_LR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MON_OD_WF", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MON_OD_WF" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MON_OD_WB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MON_OD_WB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@COR_OD_LL", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "COR_OD_LL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@COR_OD_LR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "COR_OD_LR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@COR_OD_WF", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "COR_OD_WF" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@COR_OD_WB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "COR_OD_WB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@COR_OD_T", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "COR_OD_T" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@IDX", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "IDX" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SF2_MAT", Size = 25, IsNullable = true, SourceColumn = "SF2_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SB2_MAT", Size = 25, IsNullable = true, SourceColumn = "SB2_MAT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@AUTO_OD_LL", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "AUTO_OD_LL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@AUTO_OD_LR", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "AUTO_OD_LR" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@AUTO_OD_WF", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "AUTO_OD_WF" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@AUTO_OD_WB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "AUTO_OD_WB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_LENP", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EF_LENP" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_LENP", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EB_LENP" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_LENP", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EL_LENP" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_LENP", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "ER_LENP" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_RIB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EF_RIB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_RIB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EB_RIB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_RIB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "EL_RIB" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_RIB", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "ER_RIB" });
            // Text parameter at index 99 for the ELEM_KEY2 column of the INSERT. Its SourceColumn
            // names the row column that Adapter.Update reads for each added row.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ELEM_KEY2", Size = 25, IsNullable = true, SourceColumn = "ELEM_KEY2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MAT1_THK", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MAT1_THK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MAT2_THK", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "MAT2_THK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_ET", Size = 15, IsNullable = true, SourceColumn = "EF_ET" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_ET", Size = 15, IsNullable = true, SourceColumn = "EB_ET" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_ET", Size = 15, IsNullable = true, SourceColumn = "EL_ET" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_ET", Size = 15, IsNullable = true, SourceColumn = "ER_ET" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_CNC", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EF_CNC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_CNC", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EB_CNC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_CNC", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EL_CNC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_CNC", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "ER_CNC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@BOX", Size = 30, IsNullable = true, SourceColumn = "BOX" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@BOX2", Size = 30, IsNullable = true, SourceColumn = "BOX2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@DIFF_FAC", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "DIFF_FAC" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@MC3D", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MC3D" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC_PROG", Size = 60, IsNullable = true, SourceColumn = "CNC_PROG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC_PROG2", Size = 60, IsNullable = true, SourceColumn = "CNC_PROG2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC_PROG3", Size = 60, IsNullable = true, SourceColumn = "CNC_PROG3" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@CNC_PROG4", Size = 60, IsNullable = true, SourceColumn = "CNC_PROG4" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EF_CNC_PROG", Size = 30, IsNullable = true, SourceColumn = "EF_CNC_PROG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EB_CNC_PROG", Size = 30, IsNullable = true, SourceColumn = "EB_CNC_PROG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@EL_CNC_PROG", Size = 30, IsNullable = true, SourceColumn = "EL_CNC_PROG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ER_CNC_PROG", Size = 30, IsNullable = true, SourceColumn = "ER_CNC_PROG" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SURFACE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "SURFACE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@SUR_RAD", DbType = global::System.Data.DbType.Decimal, Size = 4, IsNullable = true, SourceColumn = "SUR_RAD" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ND", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "ND" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@QTY_WEIGHT", DbType = global::System.Data.DbType.Decimal, Size = 8, IsNullable = true, SourceColumn = "QTY_WEIGHT" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@TREE_NAME", Size = 30, IsNullable = true, SourceColumn = "TREE_NAME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@TREE_INFO", Size = 60, IsNullable = true, SourceColumn = "TREE_INFO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@AUTO", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "AUTO" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@ELEM_TYPE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "ELEM_TYPE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@PICTURE_FILE", Size = 300, IsNullable = true, SourceColumn = "PICTURE_FILE" });
            // Last of the 132 parameters, at index 131. Adding, removing or reordering any
            // parameter in this block shifts the indexes that Insert writes to, so the INSERT
            // text, this list and Insert have to change together.
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter() { ParameterName = "@PICTURE_FILE2", Size = 300, IsNullable = true, SourceColumn = "PICTURE_FILE2" });
        }
        /// <summary>
        /// Creates the default connection. It is called only from the Connection getter when the
        /// field is null, so assigning a connection before the first read keeps it from ever
        /// running.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            // The connection string is copied from application settings at this moment, and later
            // changes to the setting do not reach an existing connection unless Connection is
            // reassigned. Nothing is opened here, so a bad string only fails when a command first
            // opens the connection.
            this._connection.ConnectionString = global::MelbeMex.Properties.Settings.Default.ConnectionString;
        }
        /// <summary>
        /// Builds the array of query commands the first time CommandCollection is read, wiring the
        /// single SELECT to the shared connection.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The array has length 1, so index 0 is the only valid slot; Fill and GetData both
            // read it.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reads the Connection property, so the SELECT shares its connection with the insert
            // command and creates that connection from settings if none exists yet.
            this._commandCollection[0].Connection = this.Connection;
            // Selects every column of every LISTELEMENTS row with no WHERE or ORDER BY clause.
            // Fill and GetData therefore always load the whole table, with rows in whatever order
            // the server returns them. AUTO is the only column written in double quotes, and
            // Firebird matches a quoted identifier exactly as written, including case.
            this._commandCollection[0].CommandText = @"SELECT        ID, EL_NR, POS_KEY, EL_KEY, EL_DESC, MAT1_KEY, MAT2_KEY, QTY, QTY_EL, LEN_ORIG, WID_ORIG, THK_ORIG, LEN_ELEM, WID_ELEM, THK_ELEM, LEN_NETO, WID_NETO, THK_NETO, LEN_BR, WID_BR, 
                         THK_BR, LEN_FOR, WID_FOR, MAT1_QTY, MAT2_QTY, QTY_NETO, QTY_BRUTO, QTY_ORDER, WEIGHT, EF_MAT, EB_MAT, EL_MAT, ER_MAT, EF_MAT_W, EB_MAT_W, EL_MAT_W, ER_MAT_W, EF_THK, EB_THK, EL_THK, 
                         ER_THK, EF_BA, EB_BA, EL_BA, ER_BA, SF_MAT, SB_MAT, USE_SF, USE_SB, VF_MAT, VB_MAT, CORNER1, CORNER2, CORNER3, CORNER4, KS, TEXTURE, CNC, SAW, PRODUCTION_TYPE, MUL_WITH_POSQTY, PLAN_NR, 
                         REMARK1, REMARK2, REMARK3, CNC_FIELD, CNC_FIELD2, BLOK_ID, BLOK_ELEM_ID, CNCLIST, SESSION_ID, BUILTIN, PICTURE, LAY, OR_KEY, MON_OD_LL, MON_OD_LR, MON_OD_WF, MON_OD_WB, COR_OD_LL, 
                         COR_OD_LR, COR_OD_WF, COR_OD_WB, COR_OD_T, IDX, SF2_MAT, SB2_MAT, AUTO_OD_LL, AUTO_OD_LR, AUTO_OD_WF, AUTO_OD_WB, EF_LENP, EB_LENP, EL_LENP, ER_LENP, EF_RIB, EB_RIB, EL_RIB, ER_RIB, 
                         ELEM_KEY2, MAT1_THK, MAT2_THK, EF_ET, EB_ET, EL_ET, ER_ET, EF_CNC, EB_CNC, EL_CNC, ER_CNC, BOX, BOX2, DIFF_FAC, MC3D, CNC_PROG, CNC_PROG2, CNC_PROG3, CNC_PROG4, EF_CNC_PROG, EB_CNC_PROG, 
                         EL_CNC_PROG, ER_CNC_PROG, SURFACE, SUR_RAD, ND, QTY_WEIGHT, TREE_NAME, TREE_INFO, ""AUTO"", ELEM_TYPE, PICTURE_FILE,PICTURE_FILE2
FROM            LISTELEMENTS";
            // Text here as well, so the SELECT string runs as SQL.
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        /// <summary>
        /// Loads every LISTELEMENTS row into the given table and returns the row count from
        /// DbDataAdapter.Fill, which is the number of rows added or refreshed. The adapter opens a
        /// closed connection and closes it again afterwards, and leaves an already open connection
        /// open. A null dataTable makes Clear throw when ClearBeforeFill is true, and makes the
        /// adapter's Fill reject it otherwise.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSet1.LISTELEMENTSDataTable dataTable) {
            // SelectCommand is reassigned on every call because InitAdapter never sets it. Without
            // this line the adapter would have no query to run.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // When the flag is true, the table is emptied first, so after Fill it holds exactly
            // the rows just read. When it is false, a table that already has rows and a primary
            // key gets matching rows refreshed and new ones appended.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // DbDataAdapter.Fill runs the SELECT on the current Connection and Transaction and
            // routes the result through the table mapping from InitAdapter, so, for example, the
            // ELEM_KEY2 column ends up in EL_KEY2.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        /// <summary>
        /// Returns a new table holding every LISTELEMENTS row. It never touches an existing table,
        /// so ClearBeforeFill plays no part. The connection is opened and closed as in Fill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public virtual DataSet1.LISTELEMENTSDataTable GetData() {
            // Same reassignment as in Fill; after either method returns, the adapter's
            // SelectCommand still points at the stored SELECT.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A brand-new typed table, so there are no earlier rows to clear or merge with.
            DataSet1.LISTELEMENTSDataTable dataTable = new DataSet1.LISTELEMENTSDataTable();
            // The row count is discarded, and callers read the rows from the returned table
            // instead. An empty LISTELEMENTS table yields an empty but valid table, not null.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        /// <summary>
        /// Writes pending changes in the given table to the database and returns how many rows the
        /// adapter reports as written. The adapter runs InsertCommand for each row in the Added
        /// state. Rows that are Modified or Deleted need an UpdateCommand or DeleteCommand, which
        /// InitAdapter does not create, and DbDataAdapter raises an error for such rows unless
        /// those commands are supplied.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public virtual int Update(DataSet1.LISTELEMENTSDataTable dataTable) {
            // The row states in the table drive the work. After a successful insert the adapter
            // accepts the row's changes, so calling Update again with nothing new returns 0.
            return this.Adapter.Update(dataTable);
        }
        /// <summary>
        /// Works like the table overload but finds the target table in the data set by name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public virtual int Update(DataSet1 dataSet) {
            // The name LISTELEMENTS selects which table of the data set to write. If neither a
            // table of that name nor a mapping for it can be found, DbDataAdapter throws instead
            // of writing nothing.
            return this.Adapter.Update(dataSet, "LISTELEMENTS");
        }
        /// <summary>
        /// Writes a single row by wrapping it in a one-element array for the adapter's Update. The
        /// result is 1 when that row was written and 0 when it had no pending change.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // Accepts any DataRow, not only LISTELEMENTS rows. For an added row to be written, the
            // SourceColumn names of InsertCommand must exist in that row's table.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                    dataRow});
        }
        /// <summary>
        /// Writes the given rows and returns how many were written; an empty array writes nothing
        /// and returns 0. The rows go through the same commands as the table overload, so the same
        /// rule about added rows applies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Order within the array is the order the adapter processes rows in.
            return this.Adapter.Update(dataRows);
        }
        /// <summary>
        /// Inserts one row from explicit values, bypassing any DataTable. Each argument is copied
        /// into the insert parameter at the same position, a missing value becomes DBNull, and the
        /// INSERT runs at once. The result is ExecuteNonQuery's count, which is 1 for a successful
        /// single-row INSERT. Argument order equals parameter order, so ID maps to index 0 and
        /// PICTURE_FILE2 to 131. The method opens and closes the connection itself as needed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> ID, global::System.Nullable<short> EL_NR, string POS_KEY, string EL_KEY, string EL_DESC, string MAT1_KEY, string MAT2_KEY, global::System.Nullable<decimal> QTY, global::System.Nullable<decimal> QTY_EL, global::System.Nullable<decimal> LEN_ORIG, global::System.Nullable<decimal> WID_ORIG, global::System.Nullable<decimal> THK_ORIG, global::System.Nullable<decimal> LEN_ELEM, global::System.Nullable<decimal> WID_ELEM, global::System.Nullable<decimal> THK_ELEM, global::System.Nullable<decimal> LEN_NETO, global::System.Nullable<decimal> WID_NETO, global::System.Nullable<decimal> THK_NETO, global::System.Nullable<decimal> LEN_BR, global::System.Nullable<decimal> WID_BR, global::System.Nullable<decimal> THK_BR, global::System.Nullable<decimal> LEN_FOR, global::System.Nullable<decimal> WID_FOR, global::System.Nullable<decimal> MAT1_QTY, global::System.Nullable<decimal> MAT2_QTY, global::System.Nullable<decimal> QTY_NETO, global::System.Nullable<decimal> QTY_BRUTO, global::System.Nullable<decimal> QTY_ORDER, global::System.Nullable<decimal> WEIGHT, string EF_MAT, string EB_MAT, string EL_MAT, string ER_MAT, string EF_MAT_W, string EB_MAT_W, string EL_MAT_W, string ER_MAT_W, global::System.Nullable<decimal> EF_THK, global::System.Nullable<decimal> EB_THK, global::System.Nullable<decimal> EL_THK, global::System.Nullable<decimal> ER_THK, global::System.Nullable<short> EF_BA, global::System.Nullable<short> EB_BA, global::System.Nullable<short> EL_BA, global::System.Nullable<short> ER_BA, string SF_MAT, string SB_MAT, global::System.Nullable<short> USE_SF, global::System.Nullable<short> USE_SB, string VF_MAT, string VB_MAT, global::System.Nullable<short> CORNER1, global::System.Nullable<short> CORNER2, global::System.Nullable<short> CORNER3, global::System.Nullable<short> CORNER4, global::System.Nullable<short> KS, global::System.Nullable<short> TEXTURE, global::System.Nullable<short> CNC, global::System.Nullable<short> SAW, global::System.Nullable<short> PRODUCTION_TYPE, global::System.Nullable<short> MUL_WITH_POSQTY, string PLAN_NR, string REMARK1, string REMARK2, string REMARK3, string CNC_FIELD, string CNC_FIELD2, string BLOK_ID, string BLOK_ELEM_ID, string CNCLIST, global::System.Nullable<int> SESSION_ID, global::System.Nullable<short> BUILTIN, byte[] PICTURE, string LAY, string OR_KEY, global::System.Nullable<decimal> MON_OD_LL, global::System.Nullable<decimal> MON_OD_LR, global::System.Nullable<decimal> MON_OD_WF, global::System.Nullable<decimal> MON_OD_WB, global::System.Nullable<decimal> COR_OD_LL, global::System.Nullable<decimal> COR_OD_LR, global::System.Nullable<decimal> COR_OD_WF, global::System.Nullable<decimal> COR_OD_WB, global::System.Nullable<decimal> COR_OD_T, global::System.Nullable<int> IDX, string SF2_MAT, string SB2_MAT, global::System.Nullable<decimal> AUTO_OD_LL, global::System.Nullable<decimal> AUTO_OD_LR, global::System.Nullable<decimal> AUTO_OD_WF, global::System.Nullable<decimal> AUTO_OD_WB, global::System.Nullable<decimal> EF_LENP, global::System.Nullable<decimal> EB_LENP, global::System.Nullable<decimal> EL_LENP, global::System.Nullable<decimal> ER_LENP, global::System.Nullable<decimal> EF_RIB, global::System.Nullable<decimal> EB_RIB, global::System.Nullable<decimal> EL_RIB, global::System.Nullable<decimal> ER_RIB, string ELEM_KEY2, global::System.Nullable<decimal> MAT1_THK, global::System.Nullable<decimal> MAT2_THK, string EF_ET, string EB_ET, string EL_ET, string ER_ET, global::System.Nullable<short> EF_CNC, global::System.Nullable<short> EB_CNC, global::System.Nullable<short> EL_CNC, global::System.Nullable<short> ER_CNC, string BOX, string BOX2, global::System.Nullable<decimal> DIFF_FAC, global::System.Nullable<short> MC3D, string CNC_PROG, string CNC_PROG2, string CNC_PROG3, string CNC_PROG4, string EF_CNC_PROG, string EB_CNC_PROG, string EL_CNC_PROG, string ER_CNC_PROG, global::System.Nullable<short> SURFACE, global::System.Nullable<decimal> SUR_RAD, global::System.Nullable<short> ND, global::System.Nullable<decimal> QTY_WEIGHT, string TREE_NAME, string TREE_INFO, global::System.Nullable<short> AUTO, global::System.Nullable<short> ELEM_TYPE, string PICTURE_FILE, string PICTURE_FILE2) {
            // Nullable arguments all follow one pattern: when HasValue is true the value is sent,
            // and when it is false DBNull is sent, so the column is written as SQL NULL. For
            // example, ID = 42 sets Parameters[0] to 42, while ID = null sets it to DBNull.Value.
            if ((ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((EL_NR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((short)(EL_NR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // Reference-type arguments use the opposite test: null becomes DBNull, and anything
            // else is sent as it is. An empty string is not null, so POS_KEY = "" is stored as an
            // empty string rather than as NULL.
            if ((POS_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(POS_KEY));
            }
            if ((EL_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(EL_KEY));
            }
            if ((EL_DESC == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((string)(EL_DESC));
            }
            if ((MAT1_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(MAT1_KEY));
            }
            if ((MAT2_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(MAT2_KEY));
            }
            // QTY goes to index 7. The cast only restates the argument's type and changes no
            // value.
            if ((QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((decimal)(QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((QTY_EL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((decimal)(QTY_EL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((LEN_ORIG.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((decimal)(LEN_ORIG.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((WID_ORIG.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((decimal)(WID_ORIG.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((THK_ORIG.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((decimal)(THK_ORIG.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((LEN_ELEM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((decimal)(LEN_ELEM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((WID_ELEM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((decimal)(WID_ELEM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((THK_ELEM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((decimal)(THK_ELEM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((LEN_NETO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((decimal)(LEN_NETO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((WID_NETO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((decimal)(WID_NETO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((THK_NETO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((decimal)(THK_NETO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((LEN_BR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(LEN_BR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((WID_BR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(WID_BR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((THK_BR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((decimal)(THK_BR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((LEN_FOR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((decimal)(LEN_FOR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((WID_FOR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((decimal)(WID_FOR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((MAT1_QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((decimal)(MAT1_QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((MAT2_QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(MAT2_QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((QTY_NETO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((decimal)(QTY_NETO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((QTY_BRUTO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((decimal)(QTY_BRUTO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((QTY_ORDER.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((decimal)(QTY_ORDER.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((WEIGHT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((decimal)(WEIGHT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            // EF_MAT at index 29 starts a run of eight text arguments, ending with ER_MAT_W at 36;
            // each becomes DBNull when null.
            if ((EF_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(EF_MAT));
            }
            if ((EB_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = ((string)(EB_MAT));
            }
            if ((EL_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(EL_MAT));
            }
            if ((ER_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((string)(ER_MAT));
            }
            if ((EF_MAT_W == null)) {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = ((string)(EF_MAT_W));
            }
            if ((EB_MAT_W == null)) {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = ((string)(EB_MAT_W));
            }
            if ((EL_MAT_W == null)) {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = ((string)(EL_MAT_W));
            }
            if ((ER_MAT_W == null)) {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = ((string)(ER_MAT_W));
            }
            if ((EF_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((decimal)(EF_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((EB_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((decimal)(EB_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((EL_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((decimal)(EL_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((ER_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((decimal)(ER_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            // EF_BA at index 41 is the first of many short arguments, and its value goes to an
            // Int16 parameter of matching width.
            if ((EF_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((short)(EF_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((EB_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((short)(EB_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((EL_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((short)(EL_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((ER_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((short)(ER_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((SF_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = ((string)(SF_MAT));
            }
            if ((SB_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = ((string)(SB_MAT));
            }
            if ((USE_SF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((short)(USE_SF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((USE_SB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((short)(USE_SB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((VF_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = ((string)(VF_MAT));
            }
            if ((VB_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = ((string)(VB_MAT));
            }
            if ((CORNER1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((short)(CORNER1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((CORNER2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((short)(CORNER2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((CORNER3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((short)(CORNER3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((CORNER4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((short)(CORNER4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((KS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((short)(KS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((TEXTURE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((short)(TEXTURE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((short)(CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((SAW.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((short)(SAW.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((PRODUCTION_TYPE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((short)(PRODUCTION_TYPE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((MUL_WITH_POSQTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((short)(MUL_WITH_POSQTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((PLAN_NR == null)) {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = ((string)(PLAN_NR));
            }
            if ((REMARK1 == null)) {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = ((string)(REMARK1));
            }
            if ((REMARK2 == null)) {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = ((string)(REMARK2));
            }
            if ((REMARK3 == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((string)(REMARK3));
            }
            if ((CNC_FIELD == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((string)(CNC_FIELD));
            }
            if ((CNC_FIELD2 == null)) {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = ((string)(CNC_FIELD2));
            }
            if ((BLOK_ID == null)) {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((string)(BLOK_ID));
            }
            if ((BLOK_ELEM_ID == null)) {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = ((string)(BLOK_ELEM_ID));
            }
            if ((CNCLIST == null)) {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = ((string)(CNCLIST));
            }
            // SESSION_ID at index 70 is an int argument bound to one of the Int32 parameters.
            if ((SESSION_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((int)(SESSION_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((BUILTIN.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((short)(BUILTIN.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            // A non-null byte array is sent as is, so an empty array is written as an empty value
            // rather than NULL.
            if ((PICTURE == null)) {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = ((byte[])(PICTURE));
            }
            if ((LAY == null)) {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = ((string)(LAY));
            }
            if ((OR_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = ((string)(OR_KEY));
            }
            if ((MON_OD_LL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((decimal)(MON_OD_LL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((MON_OD_LR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((decimal)(MON_OD_LR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((MON_OD_WF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((decimal)(MON_OD_WF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((MON_OD_WB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((decimal)(MON_OD_WB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((COR_OD_LL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((decimal)(COR_OD_LL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((COR_OD_LR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((decimal)(COR_OD_LR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((COR_OD_WF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[81].Value = ((decimal)(COR_OD_WF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((COR_OD_WB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[82].Value = ((decimal)(COR_OD_WB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((COR_OD_T.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[83].Value = ((decimal)(COR_OD_T.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            // IDX at index 84 is the last int argument. Every later argument is text, decimal or
            // short.
            if ((IDX.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((int)(IDX.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((SF2_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = ((string)(SF2_MAT));
            }
            if ((SB2_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = ((string)(SB2_MAT));
            }
            if ((AUTO_OD_LL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((decimal)(AUTO_OD_LL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((AUTO_OD_LR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((decimal)(AUTO_OD_LR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((AUTO_OD_WF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((decimal)(AUTO_OD_WF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((AUTO_OD_WB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((decimal)(AUTO_OD_WB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((EF_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((decimal)(EF_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((EB_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[92].Value = ((decimal)(EB_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((EL_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((decimal)(EL_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((ER_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((decimal)(ER_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((EF_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((decimal)(EF_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((EB_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((decimal)(EB_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((EL_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((decimal)(EL_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((ER_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[98].Value = ((decimal)(ER_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            // ELEM_KEY2 at index 99 fills the @ELEM_KEY2 parameter, which the INSERT writes to the
            // ELEM_KEY2 column.
            if ((ELEM_KEY2 == null)) {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = ((string)(ELEM_KEY2));
            }
            if ((MAT1_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[100].Value = ((decimal)(MAT1_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((MAT2_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((decimal)(MAT2_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((EF_ET == null)) {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = ((string)(EF_ET));
            }
            if ((EB_ET == null)) {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = ((string)(EB_ET));
            }
            if ((EL_ET == null)) {
                this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[104].Value = ((string)(EL_ET));
            }
            if ((ER_ET == null)) {
                this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = ((string)(ER_ET));
            }
            if ((EF_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[106].Value = ((short)(EF_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((EB_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[107].Value = ((short)(EB_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            if ((EL_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[108].Value = ((short)(EL_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((ER_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[109].Value = ((short)(ER_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            if ((BOX == null)) {
                this.Adapter.InsertCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[110].Value = ((string)(BOX));
            }
            if ((BOX2 == null)) {
                this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[111].Value = ((string)(BOX2));
            }
            if ((DIFF_FAC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[112].Value = ((decimal)(DIFF_FAC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((MC3D.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[113].Value = ((short)(MC3D.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[113].Value = global::System.DBNull.Value;
            }
            if ((CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[114].Value = ((string)(CNC_PROG));
            }
            if ((CNC_PROG2 == null)) {
                this.Adapter.InsertCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[115].Value = ((string)(CNC_PROG2));
            }
            if ((CNC_PROG3 == null)) {
                this.Adapter.InsertCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[116].Value = ((string)(CNC_PROG3));
            }
            if ((CNC_PROG4 == null)) {
                this.Adapter.InsertCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[117].Value = ((string)(CNC_PROG4));
            }
            if ((EF_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[118].Value = ((string)(EF_CNC_PROG));
            }
            if ((EB_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[119].Value = ((string)(EB_CNC_PROG));
            }
            if ((EL_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[120].Value = ((string)(EL_CNC_PROG));
            }
            if ((ER_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[121].Value = ((string)(ER_CNC_PROG));
            }
            if ((SURFACE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[122].Value = ((short)(SURFACE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            if ((SUR_RAD.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[123].Value = ((decimal)(SUR_RAD.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[123].Value = global::System.DBNull.Value;
            }
            if ((ND.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[124].Value = ((short)(ND.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            if ((QTY_WEIGHT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[125].Value = ((decimal)(QTY_WEIGHT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[125].Value = global::System.DBNull.Value;
            }
            if ((TREE_NAME == null)) {
                this.Adapter.InsertCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[126].Value = ((string)(TREE_NAME));
            }
            if ((TREE_INFO == null)) {
                this.Adapter.InsertCommand.Parameters[127].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[127].Value = ((string)(TREE_INFO));
            }
            // AUTO at index 128 supplies the value for the quoted "AUTO" column of the INSERT.
            if ((AUTO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[128].Value = ((short)(AUTO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((ELEM_TYPE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[129].Value = ((short)(ELEM_TYPE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[129].Value = global::System.DBNull.Value;
            }
            if ((PICTURE_FILE == null)) {
                this.Adapter.InsertCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[130].Value = ((string)(PICTURE_FILE));
            }
            // PICTURE_FILE2 fills index 131, the last parameter. Once this runs, every one of the
            // 132 parameters has been given a Value in this call, so no value left over from an
            // earlier Insert call is sent.
            if ((PICTURE_FILE2 == null)) {
                this.Adapter.InsertCommand.Parameters[131].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[131].Value = ((string)(PICTURE_FILE2));
            }
            // Records the state before the method touches the connection, so the finally block can
            // restore it: a connection the caller opened stays open, and one that was closed is
            // closed again.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with a mask. Any state
            // without that bit, such as Closed, leads to Open being called.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // Opens the shared Connection. A failure here, such as a bad connection string
                // from settings, surfaces before any parameter is sent.
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            // The try block covers only the execution, so a connection opened just above is closed
            // again even when the INSERT throws, while the exception still reaches the caller.
            try {
                // Runs the INSERT with the current Transaction, if one was set, and yields the
                // number of rows affected.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                // Only a state that was exactly Closed triggers Close. A connection the caller had
                // opened, for example to run several inserts in one transaction, is left open.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            // Reached only when ExecuteNonQuery succeeded; a single-row INSERT returns 1.
            return returnValue;
        }
    }
}
#pragma warning restore 1591
