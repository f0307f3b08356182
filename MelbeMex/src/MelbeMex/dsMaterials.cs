/*
 * Builds an in-memory schema of five material tables and links documents to lines and orders to
 * details. Each table class creates its columns in InitClass and hands out rows of its own row
 * class through NewRowFromBuilder, which is what lets NewXRow cast the result of NewRow. Each row
 * class reads columns through the base Get<T> and writes them through the DataRow name indexer.
 * Tables must be added before relations, because each relation looks its columns up by name in
 * tables already in the set. Only the order-to-detail relation creates constraints.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace MelbeMex
{
    // Typed DataSet of the material documents, orders and stock (see setup/MelbeMex.sql).
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class dsMaterials : DataSet
    {
        /// <summary>
        /// The typed properties and the relations below find tables by the name each table passes
        /// to its base, so a table name has to be changed in all of those places together.
        /// </summary>
        public dsMaterials()
        {
            // DataSetName is the root element name when the set is written as XML and does not
            // follow the class name.
            DataSetName = "dsMaterials";
            Tables.Add(new MATERIALDOCDataTable());
            Tables.Add(new MATERIALDOCLINEDataTable());
            Tables.Add(new MATORDERDataTable());
            Tables.Add(new MATORDERDETDataTable());
            Tables.Add(new MATSTOCKDataTable());
            // The false argument means Add creates no UniqueConstraint on MD_ID and no
            // ForeignKeyConstraint on MDL_MD_ID. Lines with MDL_MD_ID 7 are therefore accepted
            // while no document with MD_ID 7 is loaded, and two documents may share an MD_ID.
            // GetChildRows still pairs rows by equal values. Both columns must keep the same type,
            // because DataRelation rejects parent and child columns whose types differ.
            Relations.Add(new DataRelation("FK_MATERIALDOCLINE", Tables["MATERIALDOC"].Columns["MD_ID"], Tables["MATERIALDOCLINE"].Columns["MDL_MD_ID"], false));
            // The three-argument constructor creates constraints: Add puts a UniqueConstraint on
            // MO_KEY and a ForeignKeyConstraint on MOD_MO_KEY. While EnforceConstraints is on, a
            // detail whose non-null MOD_MO_KEY matches no order raises InvalidConstraintException,
            // so orders must be loaded before their details. The default cascade rules pass a key
            // change or an order deletion on to its details.
            Relations.Add(new DataRelation("FK_MATORDERDET", Tables["MATORDER"].Columns["MO_KEY"], Tables["MATORDERDET"].Columns["MOD_MO_KEY"]));
        }

        /// <summary>
        /// Each property casts whatever table is stored under the name: it yields null when no
        /// table of that name is in Tables, and throws InvalidCastException if a plain DataTable
        /// took its place.
        /// </summary>
        public MATERIALDOCDataTable MATERIALDOC { get { return (MATERIALDOCDataTable)Tables["MATERIALDOC"]; } }
        public MATERIALDOCLINEDataTable MATERIALDOCLINE { get { return (MATERIALDOCLINEDataTable)Tables["MATERIALDOCLINE"]; } }
        public MATORDERDataTable MATORDER { get { return (MATORDERDataTable)Tables["MATORDER"]; } }
        public MATORDERDETDataTable MATORDERDET { get { return (MATORDERDETDataTable)Tables["MATORDERDET"]; } }
        public MATSTOCKDataTable MATSTOCK { get { return (MATSTOCKDataTable)Tables["MATSTOCK"]; } }

        public partial class MATERIALDOCDataTable : DataSet1.TypedTable<MATERIALDOCRow>
        {
            /// <summary>
            /// The name handed to the base must match the string dsMaterials uses in
            /// Tables["MATERIALDOC"], or the MATERIALDOC property and FK_MATERIALDOCLINE do not
            /// find this table.
            /// </summary>
            public MATERIALDOCDataTable() : base("MATERIALDOC") { }
            /// <summary>
            /// Column properties look the name up on every call and return null, not an exception,
            /// when no such column exists, so a misspelt name only fails where the result is used.
            /// </summary>
            public DataColumn MD_COSTSColumn { get { return Columns["MD_COSTS"]; } }
            public DataColumn MD_DATEColumn { get { return Columns["MD_DATE"]; } }
            public DataColumn MD_DELIVERYColumn { get { return Columns["MD_DELIVERY"]; } }
            public DataColumn MD_DEL_DATEColumn { get { return Columns["MD_DEL_DATE"]; } }
            public DataColumn MD_DOFA_DATEColumn { get { return Columns["MD_DOFA_DATE"]; } }
            public DataColumn MD_DOFA_NRColumn { get { return Columns["MD_DOFA_NR"]; } }
            /// <summary>
            /// Parent column of FK_MATERIALDOCLINE; since that relation has no constraints, nothing
            /// here enforces unique values.
            /// </summary>
            public DataColumn MD_IDColumn { get { return Columns["MD_ID"]; } }
            public DataColumn MD_KEYColumn { get { return Columns["MD_KEY"]; } }
            public DataColumn MD_STATUSColumn { get { return Columns["MD_STATUS"]; } }
            public DataColumn MD_SUPPColumn { get { return Columns["MD_SUPP"]; } }
            public DataColumn MD_TEXTColumn { get { return Columns["MD_TEXT"]; } }
            public DataColumn MD_TYPEColumn { get { return Columns["MD_TYPE"]; } }
            public DataColumn MD_ELIPColumn { get { return Columns["MD_ELIP"]; } }
            /// <summary>
            /// MD_ID2 is a string column, unlike the int MD_ID, so the two cannot be compared
            /// without conversion.
            /// </summary>
            public DataColumn MD_ID2Column { get { return Columns["MD_ID2"]; } }
            public DataColumn MD_KEY2Column { get { return Columns["MD_KEY2"]; } }
            public DataColumn MD_TYPE_2Column { get { return Columns["MD_TYPE_2"]; } }
            public DataColumn MD_TEXT_2Column { get { return Columns["MD_TEXT_2"]; } }
            /// <summary>
            /// NewRow creates the row through NewRowFromBuilder below, so the cast always holds;
            /// the row stays detached until AddMATERIALDOCRow adds it.
            /// </summary>
            public MATERIALDOCRow NewMATERIALDOCRow() { return (MATERIALDOCRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws if the row already belongs to a table, this one included, or if
            /// adding it would break a constraint.
            /// </summary>
            public void AddMATERIALDOCRow(MATERIALDOCRow row) { Rows.Add(row); }
            /// <summary>
            /// Rows.Remove deletes and accepts the row in one step, so no Deleted row is left for a
            /// later update to send; calling Delete on the row keeps the deletion pending instead.
            /// </summary>
            public void RemoveMATERIALDOCRow(MATERIALDOCRow row) { Rows.Remove(row); }
            /// <summary>
            /// Clone and Copy create their new table through this method, so copies stay
            /// MATERIALDOCDataTable and keep the typed members.
            /// </summary>
            protected override DataTable CreateInstance() { return new MATERIALDOCDataTable(); }
            /// <summary>
            /// DataTable calls this for each row it creates, including rows from NewRow and rows
            /// loaded into the table, which keeps every row of this table a MATERIALDOCRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATERIALDOCRow(builder); }
            /// <summary>
            /// Columns are created in this order, which becomes the table's column order. MD_ID
            /// must stay int to match MDL_MD_ID in the relation.
            /// </summary>
            protected override void InitClass()
            {
                AddColumn("MD_COSTS", typeof(string), 60);
                AddColumn("MD_DATE", typeof(global::System.DateTime));
                AddColumn("MD_DELIVERY", typeof(string), 60);
                AddColumn("MD_DEL_DATE", typeof(global::System.DateTime));
                AddColumn("MD_DOFA_DATE", typeof(global::System.DateTime));
                AddColumn("MD_DOFA_NR", typeof(string), 60);
                AddColumn("MD_ID", typeof(int));
                AddColumn("MD_KEY", typeof(string), 25);
                AddColumn("MD_STATUS", typeof(int));
                AddColumn("MD_SUPP", typeof(string), 60);
                AddColumn("MD_TEXT", typeof(string), 255);
                AddColumn("MD_TYPE", typeof(int));
                AddColumn("MD_ELIP", typeof(string), 60);
                AddColumn("MD_ID2", typeof(string), 60);
                AddColumn("MD_KEY2", typeof(string), 25);
                AddColumn("MD_TYPE_2", typeof(string), 60);
                AddColumn("MD_TEXT_2", typeof(string), 255);
            }
        }
        public partial class MATERIALDOCRow : DataSet1.TypedRow
        {
            /// <summary>
            /// Internal, so code outside the assembly gets rows only through NewMATERIALDOCRow or
            /// loading, never by calling this constructor.
            /// </summary>
            internal MATERIALDOCRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Every getter passes the column name to the base Get&lt;T&gt;; every setter writes
            /// through the DataRow name indexer, which throws ArgumentException when the table has
            /// no column of that name.
            /// </summary>
            public string MD_COSTS { get { return Get<string>("MD_COSTS"); } set { this["MD_COSTS"] = value; } }
            /// <summary>
            /// Property types mirror the column types from InitClass; a setter value the column
            /// cannot convert to its type is rejected with an exception.
            /// </summary>
            public global::System.DateTime MD_DATE { get { return Get<global::System.DateTime>("MD_DATE"); } set { this["MD_DATE"] = value; } }
            public string MD_DELIVERY { get { return Get<string>("MD_DELIVERY"); } set { this["MD_DELIVERY"] = value; } }
            public global::System.DateTime MD_DEL_DATE { get { return Get<global::System.DateTime>("MD_DEL_DATE"); } set { this["MD_DEL_DATE"] = value; } }
            public global::System.DateTime MD_DOFA_DATE { get { return Get<global::System.DateTime>("MD_DOFA_DATE"); } set { this["MD_DOFA_DATE"] = value; } }
            public string MD_DOFA_NR { get { return Get<string>("MD_DOFA_NR"); } set { this["MD_DOFA_NR"] = value; } }
            /// <summary>
            /// Lines join this document when their MDL_MD_ID equals this value; changing it leaves
            /// those lines unchanged and detaches them from this document.
            /// </summary>
            public int MD_ID { get { return Get<int>("MD_ID"); } set { this["MD_ID"] = value; } }
            public string MD_KEY { get { return Get<string>("MD_KEY"); } set { this["MD_KEY"] = value; } }
            public int MD_STATUS { get { return Get<int>("MD_STATUS"); } set { this["MD_STATUS"] = value; } }
            public string MD_SUPP { get { return Get<string>("MD_SUPP"); } set { this["MD_SUPP"] = value; } }
            public string MD_TEXT { get { return Get<string>("MD_TEXT"); } set { this["MD_TEXT"] = value; } }
            public int MD_TYPE { get { return Get<int>("MD_TYPE"); } set { this["MD_TYPE"] = value; } }
            public string MD_ELIP { get { return Get<string>("MD_ELIP"); } set { this["MD_ELIP"] = value; } }
            public string MD_ID2 { get { return Get<string>("MD_ID2"); } set { this["MD_ID2"] = value; } }
            public string MD_KEY2 { get { return Get<string>("MD_KEY2"); } set { this["MD_KEY2"] = value; } }
            public string MD_TYPE_2 { get { return Get<string>("MD_TYPE_2"); } set { this["MD_TYPE_2"] = value; } }
            /// <summary>
            /// A setter call outside BeginEdit commits at once, moving an Unchanged row to
            /// Modified; an Added row stays Added.
            /// </summary>
            public string MD_TEXT_2 { get { return Get<string>("MD_TEXT_2"); } set { this["MD_TEXT_2"] = value; } }
        }

        public partial class MATERIALDOCLINEDataTable : DataSet1.TypedTable<MATERIALDOCLINERow>
        {
            /// <summary>
            /// Must match the name in Tables["MATERIALDOCLINE"] for the property and the relation
            /// to find this table.
            /// </summary>
            public MATERIALDOCLINEDataTable() : base("MATERIALDOCLINE") { }
            public DataColumn MDL_DATEColumn { get { return Columns["MDL_DATE"]; } }
            public DataColumn MDL_DISC1Column { get { return Columns["MDL_DISC1"]; } }
            public DataColumn MDL_DISC2Column { get { return Columns["MDL_DISC2"]; } }
            public DataColumn MDL_DISC3Column { get { return Columns["MDL_DISC3"]; } }
            public DataColumn MDL_DISC4Column { get { return Columns["MDL_DISC4"]; } }
            public DataColumn MDL_IDColumn { get { return Columns["MDL_ID"]; } }
            public DataColumn MDL_IDXColumn { get { return Columns["MDL_IDX"]; } }
            public DataColumn MDL_KONTOColumn { get { return Columns["MDL_KONTO"]; } }
            public DataColumn MDL_MAT_KEYColumn { get { return Columns["MDL_MAT_KEY"]; } }
            public DataColumn MDL_MAT_SUPP_NRColumn { get { return Columns["MDL_MAT_SUPP_NR"]; } }
            /// <summary>
            /// Child column of FK_MATERIALDOCLINE; GetParentRow on a line looks for a document
            /// whose MD_ID equals this column's value.
            /// </summary>
            public DataColumn MDL_MD_IDColumn { get { return Columns["MDL_MD_ID"]; } }
            public DataColumn MDL_ORDER_NRColumn { get { return Columns["MDL_ORDER_NR"]; } }
            public DataColumn MDL_PRICEColumn { get { return Columns["MDL_PRICE"]; } }
            public DataColumn MDL_PRICE_DISCColumn { get { return Columns["MDL_PRICE_DISC"]; } }
            public DataColumn MDL_QTYColumn { get { return Columns["MDL_QTY"]; } }
            public DataColumn MDL_VALUEColumn { get { return Columns["MDL_VALUE"]; } }
            /// <summary>
            /// A separate MD_ID column also lives in the lines table; the relation uses MDL_MD_ID,
            /// not this one.
            /// </summary>
            public DataColumn MD_IDColumn { get { return Columns["MD_ID"]; } }
            public DataColumn MD_TYPEColumn { get { return Columns["MD_TYPE"]; } }
            public DataColumn MDL_MAT_O_UNColumn { get { return Columns["MDL_MAT_O_UN"]; } }
            public DataColumn MDL_QTY1Column { get { return Columns["MDL_QTY1"]; } }
            public DataColumn MDL_TYPEColumn { get { return Columns["MDL_TYPE"]; } }
            /// <summary>
            /// The cast is valid because NewRowFromBuilder below returns MATERIALDOCLINERow.
            /// </summary>
            public MATERIALDOCLINERow NewMATERIALDOCLINERow() { return (MATERIALDOCLINERow)NewRow(); }
            public void AddMATERIALDOCLINERow(MATERIALDOCLINERow row) { Rows.Add(row); }
            /// <summary>
            /// The row leaves the table at once and is accepted, so no pending deletion remains.
            /// </summary>
            public void RemoveMATERIALDOCLINERow(MATERIALDOCLINERow row) { Rows.Remove(row); }
            /// <summary>
            /// Keeps clones and copies typed as MATERIALDOCLINEDataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new MATERIALDOCLINEDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATERIALDOCLINERow(builder); }
            /// <summary>
            /// MDL_MD_ID must stay int, the type of MD_ID in MATERIALDOC, or adding
            /// FK_MATERIALDOCLINE in the set's constructor throws.
            /// </summary>
            protected override void InitClass()
            {
                AddColumn("MDL_DATE", typeof(global::System.DateTime));
                AddColumn("MDL_DISC1", typeof(decimal));
                AddColumn("MDL_DISC2", typeof(decimal));
                AddColumn("MDL_DISC3", typeof(decimal));
                AddColumn("MDL_DISC4", typeof(decimal));
                AddColumn("MDL_ID", typeof(int));
                AddColumn("MDL_IDX", typeof(int));
                AddColumn("MDL_KONTO", typeof(string), 60);
                AddColumn("MDL_MAT_KEY", typeof(string), 25);
                AddColumn("MDL_MAT_SUPP_NR", typeof(string), 60);
                // Child column of FK_MATERIALDOCLINE; without constraints it accepts any int,
                // including ids of documents not loaded.
                AddColumn("MDL_MD_ID", typeof(int));
                AddColumn("MDL_ORDER_NR", typeof(string), 60);
                AddColumn("MDL_PRICE", typeof(decimal));
                AddColumn("MDL_PRICE_DISC", typeof(decimal));
                AddColumn("MDL_QTY", typeof(decimal));
                AddColumn("MDL_VALUE", typeof(decimal));
                // Same name as the document column but a different table; the two values are kept
                // apart and nothing synchronises them.
                AddColumn("MD_ID", typeof(int));
                AddColumn("MD_TYPE", typeof(int));
                AddColumn("MDL_MAT_O_UN", typeof(string), 60);
                AddColumn("MDL_QTY1", typeof(decimal));
                AddColumn("MDL_TYPE", typeof(int));
            }
        }
        public partial class MATERIALDOCLINERow : DataSet1.TypedRow
        {
            /// <summary>
            /// Internal, so rows come only from this table's NewRowFromBuilder.
            /// </summary>
            internal MATERIALDOCLINERow(DataRowBuilder rb) : base(rb) { }
            public global::System.DateTime MDL_DATE { get { return Get<global::System.DateTime>("MDL_DATE"); } set { this["MDL_DATE"] = value; } }
            public decimal MDL_DISC1 { get { return Get<decimal>("MDL_DISC1"); } set { this["MDL_DISC1"] = value; } }
            public decimal MDL_DISC2 { get { return Get<decimal>("MDL_DISC2"); } set { this["MDL_DISC2"] = value; } }
            public decimal MDL_DISC3 { get { return Get<decimal>("MDL_DISC3"); } set { this["MDL_DISC3"] = value; } }
            public decimal MDL_DISC4 { get { return Get<decimal>("MDL_DISC4"); } set { this["MDL_DISC4"] = value; } }
            public int MDL_ID { get { return Get<int>("MDL_ID"); } set { this["MDL_ID"] = value; } }
            public int MDL_IDX { get { return Get<int>("MDL_IDX"); } set { this["MDL_IDX"] = value; } }
            public string MDL_KONTO { get { return Get<string>("MDL_KONTO"); } set { this["MDL_KONTO"] = value; } }
            public string MDL_MAT_KEY { get { return Get<string>("MDL_MAT_KEY"); } set { this["MDL_MAT_KEY"] = value; } }
            public string MDL_MAT_SUPP_NR { get { return Get<string>("MDL_MAT_SUPP_NR"); } set { this["MDL_MAT_SUPP_NR"] = value; } }
            /// <summary>
            /// Setting this moves the line to whichever document has that MD_ID for GetChildRows
            /// and GetParentRow; no constraint checks that such a document exists.
            /// </summary>
            public int MDL_MD_ID { get { return Get<int>("MDL_MD_ID"); } set { this["MDL_MD_ID"] = value; } }
            public string MDL_ORDER_NR { get { return Get<string>("MDL_ORDER_NR"); } set { this["MDL_ORDER_NR"] = value; } }
            public decimal MDL_PRICE { get { return Get<decimal>("MDL_PRICE"); } set { this["MDL_PRICE"] = value; } }
            public decimal MDL_PRICE_DISC { get { return Get<decimal>("MDL_PRICE_DISC"); } set { this["MDL_PRICE_DISC"] = value; } }
            public decimal MDL_QTY { get { return Get<decimal>("MDL_QTY"); } set { this["MDL_QTY"] = value; } }
            public decimal MDL_VALUE { get { return Get<decimal>("MDL_VALUE"); } set { this["MDL_VALUE"] = value; } }
            /// <summary>
            /// Independent of MDL_MD_ID; writing one does not change the other.
            /// </summary>
            public int MD_ID { get { return Get<int>("MD_ID"); } set { this["MD_ID"] = value; } }
            public int MD_TYPE { get { return Get<int>("MD_TYPE"); } set { this["MD_TYPE"] = value; } }
            public string MDL_MAT_O_UN { get { return Get<string>("MDL_MAT_O_UN"); } set { this["MDL_MAT_O_UN"] = value; } }
            public decimal MDL_QTY1 { get { return Get<decimal>("MDL_QTY1"); } set { this["MDL_QTY1"] = value; } }
            /// <summary>
            /// Like every setter here, it throws ArgumentException if the column has been removed
            /// from the table.
            /// </summary>
            public int MDL_TYPE { get { return Get<int>("MDL_TYPE"); } set { this["MDL_TYPE"] = value; } }
        }

        public partial class MATORDERDataTable : DataSet1.TypedTable<MATORDERRow>
        {
            /// <summary>
            /// Must match the name in Tables["MATORDER"], which both the MATORDER property and
            /// FK_MATORDERDET depend on.
            /// </summary>
            public MATORDERDataTable() : base("MATORDER") { }
            public DataColumn MO_DATEColumn { get { return Columns["MO_DATE"]; } }
            public DataColumn MO_IDColumn { get { return Columns["MO_ID"]; } }
            /// <summary>
            /// Parent column of FK_MATORDERDET, which puts a UniqueConstraint on it when the
            /// relation is added.
            /// </summary>
            public DataColumn MO_KEYColumn { get { return Columns["MO_KEY"]; } }
            public DataColumn MO_STATUSColumn { get { return Columns["MO_STATUS"]; } }
            public DataColumn MO_TEXTColumn { get { return Columns["MO_TEXT"]; } }
            public DataColumn MO_DATE_DESCColumn { get { return Columns["MO_DATE_DESC"]; } }
            public MATORDERRow NewMATORDERRow() { return (MATORDERRow)NewRow(); }
            public void AddMATORDERRow(MATORDERRow row) { Rows.Add(row); }
            public void RemoveMATORDERRow(MATORDERRow row) { Rows.Remove(row); }
            /// <summary>
            /// Rows.Find searches by the table's primary key, the one InitClass names through
            /// SetKey. Find throws MissingPrimaryKeyException when the table has none and returns
            /// null when nothing matches, and the cast leaves null as null. With CaseSensitive
            /// false, the default, looking up "ab" finds a row keyed "AB".
            /// </summary>
            public MATORDERRow FindByMO_KEY(string MO_KEY) { return (MATORDERRow)Rows.Find(new object[] { MO_KEY }); }
            /// <summary>
            /// Keeps clones and copies typed as MATORDERDataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new MATORDERDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATORDERRow(builder); }
            protected override void InitClass()
            {
                // Column order here becomes the table's column order.
                AddColumn("MO_DATE", typeof(global::System.DateTime));
                AddColumn("MO_ID", typeof(int));
                // Must stay a string column like MOD_MO_KEY, because DataRelation needs parent and
                // child columns of the same type.
                AddColumn("MO_KEY", typeof(string), 25);
                AddColumn("MO_STATUS", typeof(int));
                AddColumn("MO_TEXT", typeof(string), 255);
                AddColumn("MO_DATE_DESC", typeof(global::System.DateTime));
                // OR_ORDER_NR has no column or row property; read and write it through the row
                // indexer by name.
                AddColumn("OR_ORDER_NR", typeof(string), 20);
                // FindByMO_KEY depends on this call.
                SetKey("MO_KEY");
            }
        }
        public partial class MATORDERRow : DataSet1.TypedRow
        {
            /// <summary>
            /// Internal, so rows come only from this table's NewRowFromBuilder.
            /// </summary>
            internal MATORDERRow(DataRowBuilder rb) : base(rb) { }
            public global::System.DateTime MO_DATE { get { return Get<global::System.DateTime>("MO_DATE"); } set { this["MO_DATE"] = value; } }
            public int MO_ID { get { return Get<int>("MO_ID"); } set { this["MO_ID"] = value; } }
            /// <summary>
            /// A value another order already has is rejected by the unique constraint. A new value
            /// on an order with details cascades to their MOD_MO_KEY through the foreign key's
            /// default rule.
            /// </summary>
            public string MO_KEY { get { return Get<string>("MO_KEY"); } set { this["MO_KEY"] = value; } }
            public int MO_STATUS { get { return Get<int>("MO_STATUS"); } set { this["MO_STATUS"] = value; } }
            public string MO_TEXT { get { return Get<string>("MO_TEXT"); } set { this["MO_TEXT"] = value; } }
            /// <summary>
            /// As with every DateTime property here, the value must be a DateTime or convertible to
            /// one by the column.
            /// </summary>
            public global::System.DateTime MO_DATE_DESC { get { return Get<global::System.DateTime>("MO_DATE_DESC"); } set { this["MO_DATE_DESC"] = value; } }
        }

        public partial class MATORDERDETDataTable : DataSet1.TypedTable<MATORDERDETRow>
        {
            /// <summary>
            /// Must match the name in Tables["MATORDERDET"] for the property and FK_MATORDERDET to
            /// find this table.
            /// </summary>
            public MATORDERDETDataTable() : base("MATORDERDET") { }
            public DataColumn MOD_IDColumn { get { return Columns["MOD_ID"]; } }
            /// <summary>
            /// Child column of FK_MATORDERDET; GetParentRow returns the order whose MO_KEY equals
            /// this value.
            /// </summary>
            public DataColumn MOD_MO_KEYColumn { get { return Columns["MOD_MO_KEY"]; } }
            public DataColumn MOD_SUPPColumn { get { return Columns["MOD_SUPP"]; } }
            public DataColumn MOD_MATColumn { get { return Columns["MOD_MAT"]; } }
            public DataColumn MOD_QTYColumn { get { return Columns["MOD_QTY"]; } }
            public DataColumn MOD_DISC1Column { get { return Columns["MOD_DISC1"]; } }
            public DataColumn MOD_DISC2Column { get { return Columns["MOD_DISC2"]; } }
            public DataColumn MOD_DISC3Column { get { return Columns["MOD_DISC3"]; } }
            public DataColumn MOD_DISC4Column { get { return Columns["MOD_DISC4"]; } }
            public DataColumn MOD_PRICEColumn { get { return Columns["MOD_PRICE"]; } }
            public DataColumn MOD_IDXColumn { get { return Columns["MOD_IDX"]; } }
            public DataColumn MOD_ORDER_NRColumn { get { return Columns["MOD_ORDER_NR"]; } }
            public DataColumn MOD_MAT_SUPP_NRColumn { get { return Columns["MOD_MAT_SUPP_NR"]; } }
            public DataColumn MOD_STATUSColumn { get { return Columns["MOD_STATUS"]; } }
            public DataColumn MOD_ADDCHGPColumn { get { return Columns["MOD_ADDCHGP"]; } }
            public DataColumn MOD_SUPP_COSTColumn { get { return Columns["MOD_SUPP_COST"]; } }
            public DataColumn MOD_QTY_STRColumn { get { return Columns["MOD_QTY_STR"]; } }
            public DataColumn MOD_SUPP_REMColumn { get { return Columns["MOD_SUPP_REM"]; } }
            public DataColumn MOD_DESCSColumn { get { return Columns["MOD_DESCS"]; } }
            public DataColumn MOD_REMARKColumn { get { return Columns["MOD_REMARK"]; } }
            public DataColumn MOD_DEL_TERMColumn { get { return Columns["MOD_DEL_TERM"]; } }
            public DataColumn MOD_QTY_ORDERColumn { get { return Columns["MOD_QTY_ORDER"]; } }
            public DataColumn MOD_QTY_CALCColumn { get { return Columns["MOD_QTY_CALC"]; } }
            public DataColumn MOD_BATCH_NRColumn { get { return Columns["MOD_BATCH_NR"]; } }
            public DataColumn MOD_QTY_DELIVERYColumn { get { return Columns["MOD_QTY_DELIVERY"]; } }
            public DataColumn MOD_PRICE_DISCColumn { get { return Columns["MOD_PRICE_DISC"]; } }
            public DataColumn MAT_DESCColumn { get { return Columns["MAT_DESC"]; } }
            public DataColumn SUPP_NAME1Column { get { return Columns["SUPP_NAME1"]; } }
            public DataColumn MST_QTYColumn { get { return Columns["MST_QTY"]; } }
            public DataColumn MAT_O_UNColumn { get { return Columns["MAT_O_UN"]; } }
            public DataColumn MAT_KEY2Column { get { return Columns["MAT_KEY2"]; } }
            public DataColumn MST_QTY_MINColumn { get { return Columns["MST_QTY_MIN"]; } }
            public DataColumn MS_O_UNColumn { get { return Columns["MS_O_UN"]; } }
            public DataColumn MOD_PRICE_CALCColumn { get { return Columns["MOD_PRICE_CALC"]; } }
            public DataColumn SUPPCO_DEPColumn { get { return Columns["SUPPCO_DEP"]; } }
            public DataColumn SUPPCO_IDColumn { get { return Columns["SUPPCO_ID"]; } }
            public DataColumn SUPP_KEYColumn { get { return Columns["SUPP_KEY"]; } }
            public DataColumn MOD_OR_KEYColumn { get { return Columns["MOD_OR_KEY"]; } }
            public DataColumn MOD_POS_KEYColumn { get { return Columns["MOD_POS_KEY"]; } }
            public DataColumn MOD_PODBOJColumn { get { return Columns["MOD_PODBOJ"]; } }
            public DataColumn MOD_KOLColumn { get { return Columns["MOD_KOL"]; } }
            public DataColumn MOD_KOL_MELUODPREMAColumn { get { return Columns["MOD_KOL_MELUODPREMA"]; } }
            public DataColumn MOD_DATE_ODPREMA_PColumn { get { return Columns["MOD_DATE_ODPREMA_P"]; } }
            public DataColumn MOD_DATE_ODPREMA_TColumn { get { return Columns["MOD_DATE_ODPREMA_T"]; } }
            public DataColumn MOD_MIN_QTYColumn { get { return Columns["MOD_MIN_QTY"]; } }
            public DataColumn MOD_FAKTURAColumn { get { return Columns["MOD_FAKTURA"]; } }
            public DataColumn MOD_MS_O_UNColumn { get { return Columns["MOD_MS_O_UN"]; } }
            /// <summary>
            /// The cast holds because NewRowFromBuilder below returns MATORDERDETRow; the detail is
            /// checked against its order only when it is added to the table.
            /// </summary>
            public MATORDERDETRow NewMATORDERDETRow() { return (MATORDERDETRow)NewRow(); }
            /// <summary>
            /// With EnforceConstraints on, adding a detail whose MOD_MO_KEY matches no order throws
            /// InvalidConstraintException.
            /// </summary>
            public void AddMATORDERDETRow(MATORDERDETRow row) { Rows.Add(row); }
            /// <summary>
            /// Removing a detail is always allowed; only removing an order affects details, and it
            /// cascades to them.
            /// </summary>
            public void RemoveMATORDERDETRow(MATORDERDETRow row) { Rows.Remove(row); }
            /// <summary>
            /// Keeps clones and copies typed as MATORDERDETDataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new MATORDERDETDataTable(); }
            /// <summary>
            /// Makes every row of this table a MATORDERDETRow, which the casts above rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATORDERDETRow(builder); }
            /// <summary>
            /// Column order here becomes the table's column order.
            /// </summary>
            protected override void InitClass()
            {
                AddColumn("MOD_ID", typeof(int));
                // Must stay a string column like MO_KEY, or adding FK_MATORDERDET in the set's
                // constructor throws.
                AddColumn("MOD_MO_KEY", typeof(string), 20);
                AddColumn("MOD_SUPP", typeof(string), 25);
                AddColumn("MOD_MAT", typeof(string), 25);
                AddColumn("MOD_QTY", typeof(decimal));
                AddColumn("MOD_DISC1", typeof(decimal));
                AddColumn("MOD_DISC2", typeof(decimal));
                AddColumn("MOD_DISC3", typeof(decimal));
                AddColumn("MOD_DISC4", typeof(decimal));
                AddColumn("MOD_PRICE", typeof(decimal));
                AddColumn("MOD_IDX", typeof(int));
                AddColumn("MOD_ORDER_NR", typeof(string), 20);
                AddColumn("MOD_MAT_SUPP_NR", typeof(string), 25);
                AddColumn("MOD_STATUS", typeof(int));
                AddColumn("MOD_ADDCHGP", typeof(decimal));
                AddColumn("MOD_SUPP_COST", typeof(decimal));
                AddColumn("MOD_QTY_STR", typeof(string), 15);
                AddColumn("MOD_SUPP_REM", typeof(string), 60);
                AddColumn("MOD_DESCS", typeof(string), 30);
                AddColumn("MOD_REMARK", typeof(string), 60);
                AddColumn("MOD_DEL_TERM", typeof(string), 15);
                AddColumn("MOD_QTY_ORDER", typeof(decimal));
                AddColumn("MOD_QTY_CALC", typeof(decimal));
                AddColumn("MOD_BATCH_NR", typeof(int));
                AddColumn("MOD_QTY_DELIVERY", typeof(decimal));
                AddColumn("MOD_PRICE_DISC", typeof(decimal));
                AddColumn("MAT_DESC", typeof(string), 60);
                AddColumn("SUPP_NAME1", typeof(string), 60);
                AddColumn("MST_QTY", typeof(string));
                AddColumn("MAT_O_UN", typeof(string), 60);
                AddColumn("MAT_KEY2", typeof(string), 25);
                AddColumn("MST_QTY_MIN", typeof(decimal));
                AddColumn("MS_O_UN", typeof(string), 60);
                AddColumn("MOD_PRICE_CALC", typeof(decimal));
                AddColumn("SUPPCO_DEP", typeof(string), 60);
                AddColumn("SUPPCO_ID", typeof(int));
                AddColumn("SUPP_KEY", typeof(string), 25);
                AddColumn("MOD_OR_KEY", typeof(string), 25);
                AddColumn("MOD_POS_KEY", typeof(string), 25);
                AddColumn("MOD_PODBOJ", typeof(int));
                AddColumn("MOD_KOL", typeof(int));
                AddColumn("MOD_KOL_MELUODPREMA", typeof(int));
                AddColumn("MOD_DATE_ODPREMA_P", typeof(global::System.DateTime));
                AddColumn("MOD_DATE_ODPREMA_T", typeof(global::System.DateTime));
                AddColumn("MOD_MIN_QTY", typeof(decimal));
                AddColumn("MOD_FAKTURA", typeof(string), 60);
                AddColumn("MOD_MS_O_UN", typeof(string), 60);
                // QTY_RESERVED and AVAILABLE have no column or row properties; read and write them
                // through the row indexer by name.
                AddColumn("QTY_RESERVED", typeof(decimal));
                AddColumn("AVAILABLE", typeof(decimal));
            }
        }
        public partial class MATORDERDETRow : DataSet1.TypedRow
        {
            /// <summary>
            /// Internal, so rows come only from this table's NewRowFromBuilder.
            /// </summary>
            internal MATORDERDETRow(DataRowBuilder rb) : base(rb) { }
            public int MOD_ID { get { return Get<int>("MOD_ID"); } set { this["MOD_ID"] = value; } }
            /// <summary>
            /// With EnforceConstraints on, a value matching no MO_KEY is rejected with
            /// InvalidConstraintException once the change is committed, while null is always
            /// accepted.
            /// </summary>
            public string MOD_MO_KEY { get { return Get<string>("MOD_MO_KEY"); } set { this["MOD_MO_KEY"] = value; } }
            public string MOD_SUPP { get { return Get<string>("MOD_SUPP"); } set { this["MOD_SUPP"] = value; } }
            public string MOD_MAT { get { return Get<string>("MOD_MAT"); } set { this["MOD_MAT"] = value; } }
            public decimal MOD_QTY { get { return Get<decimal>("MOD_QTY"); } set { this["MOD_QTY"] = value; } }
            public decimal MOD_DISC1 { get { return Get<decimal>("MOD_DISC1"); } set { this["MOD_DISC1"] = value; } }
            public decimal MOD_DISC2 { get { return Get<decimal>("MOD_DISC2"); } set { this["MOD_DISC2"] = value; } }
            public decimal MOD_DISC3 { get { return Get<decimal>("MOD_DISC3"); } set { this["MOD_DISC3"] = value; } }
            public decimal MOD_DISC4 { get { return Get<decimal>("MOD_DISC4"); } set { this["MOD_DISC4"] = value; } }
            public decimal MOD_PRICE { get { return Get<decimal>("MOD_PRICE"); } set { this["MOD_PRICE"] = value; } }
            public int MOD_IDX { get { return Get<int>("MOD_IDX"); } set { this["MOD_IDX"] = value; } }
            public string MOD_ORDER_NR { get { return Get<string>("MOD_ORDER_NR"); } set { this["MOD_ORDER_NR"] = value; } }
            public string MOD_MAT_SUPP_NR { get { return Get<string>("MOD_MAT_SUPP_NR"); } set { this["MOD_MAT_SUPP_NR"] = value; } }
            public int MOD_STATUS { get { return Get<int>("MOD_STATUS"); } set { this["MOD_STATUS"] = value; } }
            public decimal MOD_ADDCHGP { get { return Get<decimal>("MOD_ADDCHGP"); } set { this["MOD_ADDCHGP"] = value; } }
            public decimal MOD_SUPP_COST { get { return Get<decimal>("MOD_SUPP_COST"); } set { this["MOD_SUPP_COST"] = value; } }
            public string MOD_QTY_STR { get { return Get<string>("MOD_QTY_STR"); } set { this["MOD_QTY_STR"] = value; } }
            public string MOD_SUPP_REM { get { return Get<string>("MOD_SUPP_REM"); } set { this["MOD_SUPP_REM"] = value; } }
            public string MOD_DESCS { get { return Get<string>("MOD_DESCS"); } set { this["MOD_DESCS"] = value; } }
            public string MOD_REMARK { get { return Get<string>("MOD_REMARK"); } set { this["MOD_REMARK"] = value; } }
            public string MOD_DEL_TERM { get { return Get<string>("MOD_DEL_TERM"); } set { this["MOD_DEL_TERM"] = value; } }
            public decimal MOD_QTY_ORDER { get { return Get<decimal>("MOD_QTY_ORDER"); } set { this["MOD_QTY_ORDER"] = value; } }
            public decimal MOD_QTY_CALC { get { return Get<decimal>("MOD_QTY_CALC"); } set { this["MOD_QTY_CALC"] = value; } }
            public int MOD_BATCH_NR { get { return Get<int>("MOD_BATCH_NR"); } set { this["MOD_BATCH_NR"] = value; } }
            public decimal MOD_QTY_DELIVERY { get { return Get<decimal>("MOD_QTY_DELIVERY"); } set { this["MOD_QTY_DELIVERY"] = value; } }
            public decimal MOD_PRICE_DISC { get { return Get<decimal>("MOD_PRICE_DISC"); } set { this["MOD_PRICE_DISC"] = value; } }
            public string MAT_DESC { get { return Get<string>("MAT_DESC"); } set { this["MAT_DESC"] = value; } }
            public string SUPP_NAME1 { get { return Get<string>("SUPP_NAME1"); } set { this["SUPP_NAME1"] = value; } }
            public string MST_QTY { get { return Get<string>("MST_QTY"); } set { this["MST_QTY"] = value; } }
            public string MAT_O_UN { get { return Get<string>("MAT_O_UN"); } set { this["MAT_O_UN"] = value; } }
            public string MAT_KEY2 { get { return Get<string>("MAT_KEY2"); } set { this["MAT_KEY2"] = value; } }
            public decimal MST_QTY_MIN { get { return Get<decimal>("MST_QTY_MIN"); } set { this["MST_QTY_MIN"] = value; } }
            public string MS_O_UN { get { return Get<string>("MS_O_UN"); } set { this["MS_O_UN"] = value; } }
            public decimal MOD_PRICE_CALC { get { return Get<decimal>("MOD_PRICE_CALC"); } set { this["MOD_PRICE_CALC"] = value; } }
            public string SUPPCO_DEP { get { return Get<string>("SUPPCO_DEP"); } set { this["SUPPCO_DEP"] = value; } }
            public int SUPPCO_ID { get { return Get<int>("SUPPCO_ID"); } set { this["SUPPCO_ID"] = value; } }
            public string SUPP_KEY { get { return Get<string>("SUPP_KEY"); } set { this["SUPP_KEY"] = value; } }
            /// <summary>
            /// Like the other setters, the write goes through the column's type conversion and
            /// constraints before it is stored.
            /// </summary>
            public string MOD_OR_KEY { get { return Get<string>("MOD_OR_KEY"); } set { this["MOD_OR_KEY"] = value; } }
            public string MOD_POS_KEY { get { return Get<string>("MOD_POS_KEY"); } set { this["MOD_POS_KEY"] = value; } }
            public int MOD_PODBOJ { get { return Get<int>("MOD_PODBOJ"); } set { this["MOD_PODBOJ"] = value; } }
            public int MOD_KOL { get { return Get<int>("MOD_KOL"); } set { this["MOD_KOL"] = value; } }
            public int MOD_KOL_MELUODPREMA { get { return Get<int>("MOD_KOL_MELUODPREMA"); } set { this["MOD_KOL_MELUODPREMA"] = value; } }
            public global::System.DateTime MOD_DATE_ODPREMA_P { get { return Get<global::System.DateTime>("MOD_DATE_ODPREMA_P"); } set { this["MOD_DATE_ODPREMA_P"] = value; } }
            public global::System.DateTime MOD_DATE_ODPREMA_T { get { return Get<global::System.DateTime>("MOD_DATE_ODPREMA_T"); } set { this["MOD_DATE_ODPREMA_T"] = value; } }
            public decimal MOD_MIN_QTY { get { return Get<decimal>("MOD_MIN_QTY"); } set { this["MOD_MIN_QTY"] = value; } }
            public string MOD_FAKTURA { get { return Get<string>("MOD_FAKTURA"); } set { this["MOD_FAKTURA"] = value; } }
            /// <summary>
            /// The last typed property; later columns in InitClass can only be reached through the
            /// row indexer.
            /// </summary>
            public string MOD_MS_O_UN { get { return Get<string>("MOD_MS_O_UN"); } set { this["MOD_MS_O_UN"] = value; } }
        }

        public partial class MATSTOCKDataTable : DataSet1.TypedTable<MATSTOCKRow>
        {
            /// <summary>
            /// Must match the name in Tables["MATSTOCK"] for the MATSTOCK property to find this
            /// table.
            /// </summary>
            public MATSTOCKDataTable() : base("MATSTOCK") { }
            public DataColumn MST_MAT_KEYColumn { get { return Columns["MST_MAT_KEY"]; } }
            public DataColumn MST_PRICEColumn { get { return Columns["MST_PRICE"]; } }
            public DataColumn MST_QTYColumn { get { return Columns["MST_QTY"]; } }
            public DataColumn MST_QTY_MINColumn { get { return Columns["MST_QTY_MIN"]; } }
            public DataColumn MST_VALUEColumn { get { return Columns["MST_VALUE"]; } }
            public DataColumn MST_QTY1Column { get { return Columns["MST_QTY1"]; } }
            public DataColumn MST_TYPEColumn { get { return Columns["MST_TYPE"]; } }
            public DataColumn MST_DATEColumn { get { return Columns["MST_DATE"]; } }
            public DataColumn MST_QTY_RSVColumn { get { return Columns["MST_QTY_RSV"]; } }
            public DataColumn MST_IDColumn { get { return Columns["MST_ID"]; } }
            /// <summary>
            /// The cast holds because NewRowFromBuilder below returns MATSTOCKRow.
            /// </summary>
            public MATSTOCKRow NewMATSTOCKRow() { return (MATSTOCKRow)NewRow(); }
            /// <summary>
            /// Stock rows take part in no relation, so adding one checks only the table's own
            /// constraints.
            /// </summary>
            public void AddMATSTOCKRow(MATSTOCKRow row) { Rows.Add(row); }
            /// <summary>
            /// The row leaves the table at once and is accepted, so no pending deletion remains.
            /// </summary>
            public void RemoveMATSTOCKRow(MATSTOCKRow row) { Rows.Remove(row); }
            /// <summary>
            /// Keeps clones and copies typed as MATSTOCKDataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new MATSTOCKDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATSTOCKRow(builder); }
            /// <summary>
            /// No SetKey call here, so the table has no primary key from this code and Rows.Find
            /// cannot be used on it.
            /// </summary>
            protected override void InitClass()
            {
                AddColumn("MST_MAT_KEY", typeof(string), 25);
                AddColumn("MST_PRICE", typeof(decimal));
                AddColumn("MST_QTY", typeof(decimal));
                AddColumn("MST_QTY_MIN", typeof(decimal));
                AddColumn("MST_VALUE", typeof(decimal));
                AddColumn("MST_QTY1", typeof(decimal));
                AddColumn("MST_TYPE", typeof(int));
                AddColumn("MST_DATE", typeof(global::System.DateTime));
                AddColumn("MST_QTY_RSV", typeof(decimal));
                AddColumn("MST_ID", typeof(int));
            }
        }
        public partial class MATSTOCKRow : DataSet1.TypedRow
        {
            /// <summary>
            /// Internal, so rows come only from this table's NewRowFromBuilder.
            /// </summary>
            internal MATSTOCKRow(DataRowBuilder rb) : base(rb) { }
            public string MST_MAT_KEY { get { return Get<string>("MST_MAT_KEY"); } set { this["MST_MAT_KEY"] = value; } }
            public decimal MST_PRICE { get { return Get<decimal>("MST_PRICE"); } set { this["MST_PRICE"] = value; } }
            public decimal MST_QTY { get { return Get<decimal>("MST_QTY"); } set { this["MST_QTY"] = value; } }
            public decimal MST_QTY_MIN { get { return Get<decimal>("MST_QTY_MIN"); } set { this["MST_QTY_MIN"] = value; } }
            public decimal MST_VALUE { get { return Get<decimal>("MST_VALUE"); } set { this["MST_VALUE"] = value; } }
            public decimal MST_QTY1 { get { return Get<decimal>("MST_QTY1"); } set { this["MST_QTY1"] = value; } }
            public int MST_TYPE { get { return Get<int>("MST_TYPE"); } set { this["MST_TYPE"] = value; } }
            public global::System.DateTime MST_DATE { get { return Get<global::System.DateTime>("MST_DATE"); } set { this["MST_DATE"] = value; } }
            public decimal MST_QTY_RSV { get { return Get<decimal>("MST_QTY_RSV"); } set { this["MST_QTY_RSV"] = value; } }
            /// <summary>
            /// Writes go through the DataRow indexer, so a value the int column cannot convert is
            /// rejected with an exception.
            /// </summary>
            public int MST_ID { get { return Get<int>("MST_ID"); } set { this["MST_ID"] = value; } }
        }
    }
}
