using System;
using System.ComponentModel;
using System.Data;

namespace MelbeMex
{
    // The typed DataSet of the database (see setup/MelbeMex.sql): the tables and rows the code reads and writes.
    // ELEMENTSDataTable and ORELEMENTSDataTable have further pieces in DataSet1.cs and DataSet1*.Designer.cs.
    public partial class DataSet1
    {
        public DataSet1()
        {
            DataSetName = "DataSet1";
            Tables.Add(new ACTARTDataTable());
            Tables.Add(new ACTIVITIESDataTable());
            Tables.Add(new ACTTYPEDataTable());
            Tables.Add(new ADRESSDataTable());
            Tables.Add(new ADVINVOICESDataTable());
            Tables.Add(new COMPANYDataTable());
            Tables.Add(new COSTSDataTable());
            Tables.Add(new COUNTRYCODESDataTable());
            Tables.Add(new CRITERIADataTable());
            Tables.Add(new CURRENCYDataTable());
            Tables.Add(new CUSTCONTACTSDataTable());
            Tables.Add(new CUSTOMERSDataTable());
            Tables.Add(new DRILLTYPEDataTable());
            Tables.Add(new ELEMACTDataTable());
            Tables.Add(new ELEMARTDataTable());
            Tables.Add(new ELEMCNCDataTable());
            Tables.Add(new ELEMENTSDataTable());
            Tables.Add(new ELEMENTSUBSTDataTable());
            Tables.Add(new ELEMEXTRAMATDataTable());
            Tables.Add(new EXPORTSDataTable());
            Tables.Add(new EXPORT_ITEMSDataTable());
            Tables.Add(new HOLIDAYSDataTable());
            Tables.Add(new IMAGESDataTable());
            Tables.Add(new LISTACTIVITIESDataTable());
            Tables.Add(new LISTELEMENTSDataTable());
            Tables.Add(new LISTSDataTable());
            Tables.Add(new LOGINDataTable());
            Tables.Add(new MATACTDataTable());
            Tables.Add(new MATARTDataTable());
            Tables.Add(new MATCONTIDataTable());
            Tables.Add(new MATERIALSDataTable());
            Tables.Add(new MATERIALSINTLDataTable());
            Tables.Add(new MATERIALSUBSTDataTable());
            Tables.Add(new MATHOLESDataTable());
            Tables.Add(new MATKEYDataTable());
            Tables.Add(new MATKTMKM3DataTable());
            Tables.Add(new MATSUPPDataTable());
            Tables.Add(new MELUABDataTable());
            Tables.Add(new MELUCENEDataTable());
            Tables.Add(new MELUDNDataTable());
            Tables.Add(new MELUODPREMA2DataTable());
            Tables.Add(new MELUSIFRANTDataTable());
            Tables.Add(new MELUZNDataTable());
            Tables.Add(new OPTIMIZER_LAYOUTSDataTable());
            Tables.Add(new OPTIMIZER_PARTSDataTable());
            Tables.Add(new ORACTIVITIESDataTable());
            Tables.Add(new ORDERSDataTable());
            Tables.Add(new ORDERSDETDataTable());
            Tables.Add(new ORELEMACTDataTable());
            Tables.Add(new ORELEMCNCDataTable());
            Tables.Add(new ORELEMENTSDataTable());
            Tables.Add(new ORELEMEXTRAMATDataTable());
            Tables.Add(new ORMATERIALSDataTable());
            Tables.Add(new ORPOSACTDataTable());
            Tables.Add(new ORPOSITIONSDataTable());
            Tables.Add(new ORPOSMATDataTable());
            Tables.Add(new POSTNUMBERSDataTable());
            Tables.Add(new PROJECTSDataTable());
            Tables.Add(new ROOMMATRIXDataTable());
            Tables.Add(new ROOMSDataTable());
            Tables.Add(new ROUTERSGROUPSDataTable());
            Tables.Add(new SCHDETAILDataTable());
            Tables.Add(new SCHEDULESDataTable());
            Tables.Add(new SUPPCONTACTSDataTable());
            Tables.Add(new SUPPLIERSDataTable());
            Tables.Add(new TEXTURESDataTable());
            Tables.Add(new TICOACTDataTable());
            Tables.Add(new TICOTERMINALSDataTable());
            Tables.Add(new TIMESDataTable());
            Tables.Add(new TIMESELEMENTSDataTable());
            Tables.Add(new UNITSDataTable());
            Tables.Add(new USERPARAMETERSDataTable());
            Tables.Add(new WORKERSDataTable());
            Tables.Add(new WORKERSSCHEDULESDataTable());
            Tables.Add(new WORKGROUPDataTable());
            Relations.Add(new DataRelation("FK_ORDERS_ORELEMENTS", Tables["ORDERS"].Columns["OR_KEY"], Tables["ORELEMENTS"].Columns["OE_OR_KEY"], false));
            Relations.Add(new DataRelation("FK_ORDERS_ORPOSITIONS", Tables["ORDERS"].Columns["OR_KEY"], Tables["ORPOSITIONS"].Columns["OP_OR_KEY"], false));
            Relations.Add(new DataRelation("FK_ORDERS_ORMATERIALS", Tables["ORDERS"].Columns["OR_KEY"], Tables["ORMATERIALS"].Columns["OM_OR_KEY"], false));
            Relations.Add(new DataRelation("FK_ORDERS_ORACTIVITIES", Tables["ORDERS"].Columns["OR_KEY"], Tables["ORACTIVITIES"].Columns["OA_OR_KEY"], false));
            foreach (string[] child in new[] { new[] { "ORPOSMAT", "OPM" }, new[] { "ORPOSACT", "OPA" } })
                Relations.Add(new DataRelation("FK_ORPOSITIONS_" + child[0], new[] { Tables["ORPOSITIONS"].Columns["OP_OR_KEY"], Tables["ORPOSITIONS"].Columns["OP_POS_KEY"] },
                    new[] { Tables[child[0]].Columns[child[1] + "_OR_KEY"], Tables[child[0]].Columns[child[1] + "_POS_KEY"] }, false));
            Relations.Add(new DataRelation("ORDERS_MELUDN", Tables["ORDERS"].Columns["OR_KEY"], Tables["MELUDN"].Columns["MDN_OR_KEY"], false));
            Relations.Add(new DataRelation("FK_ELEMENTS_ELEMEXTRAMAT", Tables["ELEMENTS"].Columns["EL_KEY"], Tables["ELEMEXTRAMAT"].Columns["EEM_EL_KEY"], false));
            Relations.Add(new DataRelation("FK_ELEMENTS_ELEMCNC", Tables["ELEMENTS"].Columns["EL_KEY"], Tables["ELEMCNC"].Columns["EC_EL_KEY"], false));
            Relations.Add(new DataRelation("ELEMENTS_ELEMACT", Tables["ELEMENTS"].Columns["EL_KEY"], Tables["ELEMACT"].Columns["EAC_EL_KEY"], false));
        }

        public ACTARTDataTable ACTART { get { return (ACTARTDataTable)Tables["ACTART"]; } }
        public ACTIVITIESDataTable ACTIVITIES { get { return (ACTIVITIESDataTable)Tables["ACTIVITIES"]; } }
        public ACTTYPEDataTable ACTTYPE { get { return (ACTTYPEDataTable)Tables["ACTTYPE"]; } }
        public ADRESSDataTable ADRESS { get { return (ADRESSDataTable)Tables["ADRESS"]; } }
        public ADVINVOICESDataTable ADVINVOICES { get { return (ADVINVOICESDataTable)Tables["ADVINVOICES"]; } }
        public COMPANYDataTable COMPANY { get { return (COMPANYDataTable)Tables["COMPANY"]; } }
        public COSTSDataTable COSTS { get { return (COSTSDataTable)Tables["COSTS"]; } }
        public COUNTRYCODESDataTable COUNTRYCODES { get { return (COUNTRYCODESDataTable)Tables["COUNTRYCODES"]; } }
        public CRITERIADataTable CRITERIA { get { return (CRITERIADataTable)Tables["CRITERIA"]; } }
        public CURRENCYDataTable CURRENCY { get { return (CURRENCYDataTable)Tables["CURRENCY"]; } }
        public CUSTCONTACTSDataTable CUSTCONTACTS { get { return (CUSTCONTACTSDataTable)Tables["CUSTCONTACTS"]; } }
        public CUSTOMERSDataTable CUSTOMERS { get { return (CUSTOMERSDataTable)Tables["CUSTOMERS"]; } }
        public DRILLTYPEDataTable DRILLTYPE { get { return (DRILLTYPEDataTable)Tables["DRILLTYPE"]; } }
        public ELEMACTDataTable ELEMACT { get { return (ELEMACTDataTable)Tables["ELEMACT"]; } }
        public ELEMARTDataTable ELEMART { get { return (ELEMARTDataTable)Tables["ELEMART"]; } }
        public ELEMCNCDataTable ELEMCNC { get { return (ELEMCNCDataTable)Tables["ELEMCNC"]; } }
        public ELEMENTSDataTable ELEMENTS { get { return (ELEMENTSDataTable)Tables["ELEMENTS"]; } }
        public ELEMENTSUBSTDataTable ELEMENTSUBST { get { return (ELEMENTSUBSTDataTable)Tables["ELEMENTSUBST"]; } }
        public ELEMEXTRAMATDataTable ELEMEXTRAMAT { get { return (ELEMEXTRAMATDataTable)Tables["ELEMEXTRAMAT"]; } }
        public EXPORTSDataTable EXPORTS { get { return (EXPORTSDataTable)Tables["EXPORTS"]; } }
        public EXPORT_ITEMSDataTable EXPORT_ITEMS { get { return (EXPORT_ITEMSDataTable)Tables["EXPORT_ITEMS"]; } }
        public HOLIDAYSDataTable HOLIDAYS { get { return (HOLIDAYSDataTable)Tables["HOLIDAYS"]; } }
        public IMAGESDataTable IMAGES { get { return (IMAGESDataTable)Tables["IMAGES"]; } }
        public LISTACTIVITIESDataTable LISTACTIVITIES { get { return (LISTACTIVITIESDataTable)Tables["LISTACTIVITIES"]; } }
        public LISTELEMENTSDataTable LISTELEMENTS { get { return (LISTELEMENTSDataTable)Tables["LISTELEMENTS"]; } }
        public LISTSDataTable LISTS { get { return (LISTSDataTable)Tables["LISTS"]; } }
        public LOGINDataTable LOGIN { get { return (LOGINDataTable)Tables["LOGIN"]; } }
        public MATACTDataTable MATACT { get { return (MATACTDataTable)Tables["MATACT"]; } }
        public MATARTDataTable MATART { get { return (MATARTDataTable)Tables["MATART"]; } }
        public MATCONTIDataTable MATCONTI { get { return (MATCONTIDataTable)Tables["MATCONTI"]; } }
        public MATERIALSDataTable MATERIALS { get { return (MATERIALSDataTable)Tables["MATERIALS"]; } }
        public MATERIALSINTLDataTable MATERIALSINTL { get { return (MATERIALSINTLDataTable)Tables["MATERIALSINTL"]; } }
        public MATERIALSUBSTDataTable MATERIALSUBST { get { return (MATERIALSUBSTDataTable)Tables["MATERIALSUBST"]; } }
        public MATHOLESDataTable MATHOLES { get { return (MATHOLESDataTable)Tables["MATHOLES"]; } }
        public MATKEYDataTable MATKEY { get { return (MATKEYDataTable)Tables["MATKEY"]; } }
        public MATKTMKM3DataTable MATKTMKM3 { get { return (MATKTMKM3DataTable)Tables["MATKTMKM3"]; } }
        public MATSUPPDataTable MATSUPP { get { return (MATSUPPDataTable)Tables["MATSUPP"]; } }
        public MELUABDataTable MELUAB { get { return (MELUABDataTable)Tables["MELUAB"]; } }
        public MELUCENEDataTable MELUCENE { get { return (MELUCENEDataTable)Tables["MELUCENE"]; } }
        public MELUDNDataTable MELUDN { get { return (MELUDNDataTable)Tables["MELUDN"]; } }
        public MELUODPREMA2DataTable MELUODPREMA2 { get { return (MELUODPREMA2DataTable)Tables["MELUODPREMA2"]; } }
        public MELUSIFRANTDataTable MELUSIFRANT { get { return (MELUSIFRANTDataTable)Tables["MELUSIFRANT"]; } }
        public MELUZNDataTable MELUZN { get { return (MELUZNDataTable)Tables["MELUZN"]; } }
        public OPTIMIZER_LAYOUTSDataTable OPTIMIZER_LAYOUTS { get { return (OPTIMIZER_LAYOUTSDataTable)Tables["OPTIMIZER_LAYOUTS"]; } }
        public OPTIMIZER_PARTSDataTable OPTIMIZER_PARTS { get { return (OPTIMIZER_PARTSDataTable)Tables["OPTIMIZER_PARTS"]; } }
        public ORACTIVITIESDataTable ORACTIVITIES { get { return (ORACTIVITIESDataTable)Tables["ORACTIVITIES"]; } }
        public ORDERSDataTable ORDERS { get { return (ORDERSDataTable)Tables["ORDERS"]; } }
        public ORDERSDETDataTable ORDERSDET { get { return (ORDERSDETDataTable)Tables["ORDERSDET"]; } }
        public ORELEMACTDataTable ORELEMACT { get { return (ORELEMACTDataTable)Tables["ORELEMACT"]; } }
        public ORELEMCNCDataTable ORELEMCNC { get { return (ORELEMCNCDataTable)Tables["ORELEMCNC"]; } }
        public ORELEMENTSDataTable ORELEMENTS { get { return (ORELEMENTSDataTable)Tables["ORELEMENTS"]; } }
        public ORELEMEXTRAMATDataTable ORELEMEXTRAMAT { get { return (ORELEMEXTRAMATDataTable)Tables["ORELEMEXTRAMAT"]; } }
        public ORMATERIALSDataTable ORMATERIALS { get { return (ORMATERIALSDataTable)Tables["ORMATERIALS"]; } }
        public ORPOSACTDataTable ORPOSACT { get { return (ORPOSACTDataTable)Tables["ORPOSACT"]; } }
        public ORPOSITIONSDataTable ORPOSITIONS { get { return (ORPOSITIONSDataTable)Tables["ORPOSITIONS"]; } }
        public ORPOSMATDataTable ORPOSMAT { get { return (ORPOSMATDataTable)Tables["ORPOSMAT"]; } }
        public POSTNUMBERSDataTable POSTNUMBERS { get { return (POSTNUMBERSDataTable)Tables["POSTNUMBERS"]; } }
        public PROJECTSDataTable PROJECTS { get { return (PROJECTSDataTable)Tables["PROJECTS"]; } }
        public ROOMMATRIXDataTable ROOMMATRIX { get { return (ROOMMATRIXDataTable)Tables["ROOMMATRIX"]; } }
        public ROOMSDataTable ROOMS { get { return (ROOMSDataTable)Tables["ROOMS"]; } }
        public ROUTERSGROUPSDataTable ROUTERSGROUPS { get { return (ROUTERSGROUPSDataTable)Tables["ROUTERSGROUPS"]; } }
        public SCHDETAILDataTable SCHDETAIL { get { return (SCHDETAILDataTable)Tables["SCHDETAIL"]; } }
        public SCHEDULESDataTable SCHEDULES { get { return (SCHEDULESDataTable)Tables["SCHEDULES"]; } }
        public SUPPCONTACTSDataTable SUPPCONTACTS { get { return (SUPPCONTACTSDataTable)Tables["SUPPCONTACTS"]; } }
        public SUPPLIERSDataTable SUPPLIERS { get { return (SUPPLIERSDataTable)Tables["SUPPLIERS"]; } }
        public TEXTURESDataTable TEXTURES { get { return (TEXTURESDataTable)Tables["TEXTURES"]; } }
        public TICOACTDataTable TICOACT { get { return (TICOACTDataTable)Tables["TICOACT"]; } }
        public TICOTERMINALSDataTable TICOTERMINALS { get { return (TICOTERMINALSDataTable)Tables["TICOTERMINALS"]; } }
        public TIMESDataTable TIMES { get { return (TIMESDataTable)Tables["TIMES"]; } }
        public TIMESELEMENTSDataTable TIMESELEMENTS { get { return (TIMESELEMENTSDataTable)Tables["TIMESELEMENTS"]; } }
        public UNITSDataTable UNITS { get { return (UNITSDataTable)Tables["UNITS"]; } }
        public USERPARAMETERSDataTable USERPARAMETERS { get { return (USERPARAMETERSDataTable)Tables["USERPARAMETERS"]; } }
        public WORKERSDataTable WORKERS { get { return (WORKERSDataTable)Tables["WORKERS"]; } }
        public WORKERSSCHEDULESDataTable WORKERSSCHEDULES { get { return (WORKERSSCHEDULESDataTable)Tables["WORKERSSCHEDULES"]; } }
        public WORKGROUPDataTable WORKGROUP { get { return (WORKGROUPDataTable)Tables["WORKGROUP"]; } }

        // Base of the tables below: typed columns from InitClass, key, count and index.
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected TypedTable(string name) { TableName = name; BeginInit(); InitClass(); EndInit(); }
            protected abstract void InitClass();
            protected void AddColumn(string name, Type type, int maxLength = -1) { DataColumn c = Columns.Add(name, type); if (maxLength > 0) c.MaxLength = maxLength; }
            protected void SetKey(params string[] names) { DataColumn[] key = new DataColumn[names.Length]; for (int i = 0; i < names.Length; i++) key[i] = Columns[names[i]]; PrimaryKey = key; }
            public int Count { get { return Rows.Count; } }
            public TRow this[int index] { get { return (TRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(TRow); }
        }

        // Base of the rows: a typed read throws StrongTypingException on DBNull, as generated rows do.
        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb) { }
            protected T Get<T>(string column)
            {
                object value = this[column];
                if (value is DBNull)
                    throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
                return (T)value;
            }
        }

        public partial class ACTARTDataTable : TypedTable<ACTARTRow>
        {
            public ACTARTDataTable() : base("ACTART") { }
            public DataColumn AA_DESCColumn { get { return Columns["AA_DESC"]; } }
            public DataColumn AA_IDColumn { get { return Columns["AA_ID"]; } }
            public DataColumn AA_IDXColumn { get { return Columns["AA_IDX"]; } }
            public DataColumn AA_PAR_IDColumn { get { return Columns["AA_PAR_ID"]; } }
            public ACTARTRow NewACTARTRow() { return (ACTARTRow)NewRow(); }
            public void AddACTARTRow(ACTARTRow row) { Rows.Add(row); }
            public void RemoveACTARTRow(ACTARTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ACTARTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACTARTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("AA_DESC", typeof(string), 60);
                AddColumn("AA_ID", typeof(int));
                AddColumn("AA_IDX", typeof(int));
                AddColumn("AA_PAR_ID", typeof(int));
            }
        }
        public partial class ACTARTRow : TypedRow
        {
            internal ACTARTRow(DataRowBuilder rb) : base(rb) { }
            public string AA_DESC { get { return Get<string>("AA_DESC"); } set { this["AA_DESC"] = value; } }
            public int AA_ID { get { return Get<int>("AA_ID"); } set { this["AA_ID"] = value; } }
            public int AA_IDX { get { return Get<int>("AA_IDX"); } set { this["AA_IDX"] = value; } }
            public int AA_PAR_ID { get { return Get<int>("AA_PAR_ID"); } set { this["AA_PAR_ID"] = value; } }
        }

        public partial class ACTIVITIESDataTable : TypedTable<ACTIVITIESRow>
        {
            public ACTIVITIESDataTable() : base("ACTIVITIES") { }
            public DataColumn ACT_KEYColumn { get { return Columns["ACT_KEY"]; } }
            public DataColumn ACT_DESCColumn { get { return Columns["ACT_DESC"]; } }
            public DataColumn ACT_OPERATColumn { get { return Columns["ACT_OPERAT"]; } }
            public DataColumn ACT_TYPEColumn { get { return Columns["ACT_TYPE"]; } }
            public DataColumn ACT_COSTSColumn { get { return Columns["ACT_COSTS"]; } }
            public DataColumn ACT_UNITColumn { get { return Columns["ACT_UNIT"]; } }
            public DataColumn ACT_PREP_TIMEColumn { get { return Columns["ACT_PREP_TIME"]; } }
            public DataColumn ACT_OP_T_UNColumn { get { return Columns["ACT_OP_T_UN"]; } }
            public DataColumn ACT_OP_T_PCSColumn { get { return Columns["ACT_OP_T_PCS"]; } }
            public DataColumn ACT_MEMOColumn { get { return Columns["ACT_MEMO"]; } }
            public DataColumn ACT_INS_ELColumn { get { return Columns["ACT_INS_EL"]; } }
            public DataColumn ACT_ART1Column { get { return Columns["ACT_ART1"]; } }
            public DataColumn ACT_ART2Column { get { return Columns["ACT_ART2"]; } }
            public DataColumn ACT_ART3Column { get { return Columns["ACT_ART3"]; } }
            public DataColumn AT_DESCColumn { get { return Columns["AT_DESC"]; } }
            public DataColumn ACT_DESC_ACTColumn { get { return Columns["ACT_DESC_ACT"]; } }
            public DataColumn ACT_ARTColumn { get { return Columns["ACT_ART"]; } }
            public ACTIVITIESRow NewACTIVITIESRow() { return (ACTIVITIESRow)NewRow(); }
            public void AddACTIVITIESRow(ACTIVITIESRow row) { Rows.Add(row); }
            public void RemoveACTIVITIESRow(ACTIVITIESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ACTIVITIESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACTIVITIESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ACT_KEY", typeof(string), 15);
                AddColumn("ACT_DESC", typeof(string), 60);
                AddColumn("ACT_OPERAT", typeof(string), 15);
                AddColumn("ACT_TYPE", typeof(string), 3);
                AddColumn("ACT_COSTS", typeof(string), 3);
                AddColumn("ACT_UNIT", typeof(string), 3);
                AddColumn("ACT_PREP_TIME", typeof(decimal));
                AddColumn("ACT_OP_T_UN", typeof(decimal));
                AddColumn("ACT_OP_T_PCS", typeof(decimal));
                AddColumn("ACT_MEMO", typeof(byte[]));
                AddColumn("ACT_INS_EL", typeof(short));
                AddColumn("ACT_ART1", typeof(int));
                AddColumn("ACT_ART2", typeof(int));
                AddColumn("ACT_ART3", typeof(int));
                AddColumn("AT_DESC", typeof(string), 60);
                AddColumn("ACT_DESC_ACT", typeof(string), 60);
                AddColumn("ACT_ART", typeof(int));
            }
        }
        public partial class ACTIVITIESRow : TypedRow
        {
            internal ACTIVITIESRow(DataRowBuilder rb) : base(rb) { }
            public string ACT_KEY { get { return Get<string>("ACT_KEY"); } set { this["ACT_KEY"] = value; } }
            public string ACT_DESC { get { return Get<string>("ACT_DESC"); } set { this["ACT_DESC"] = value; } }
            public string ACT_OPERAT { get { return Get<string>("ACT_OPERAT"); } set { this["ACT_OPERAT"] = value; } }
            public string ACT_TYPE { get { return Get<string>("ACT_TYPE"); } set { this["ACT_TYPE"] = value; } }
            public string ACT_COSTS { get { return Get<string>("ACT_COSTS"); } set { this["ACT_COSTS"] = value; } }
            public string ACT_UNIT { get { return Get<string>("ACT_UNIT"); } set { this["ACT_UNIT"] = value; } }
            public decimal ACT_PREP_TIME { get { return Get<decimal>("ACT_PREP_TIME"); } set { this["ACT_PREP_TIME"] = value; } }
            public decimal ACT_OP_T_UN { get { return Get<decimal>("ACT_OP_T_UN"); } set { this["ACT_OP_T_UN"] = value; } }
            public decimal ACT_OP_T_PCS { get { return Get<decimal>("ACT_OP_T_PCS"); } set { this["ACT_OP_T_PCS"] = value; } }
            public byte[] ACT_MEMO { get { return Get<byte[]>("ACT_MEMO"); } set { this["ACT_MEMO"] = value; } }
            public short ACT_INS_EL { get { return Get<short>("ACT_INS_EL"); } set { this["ACT_INS_EL"] = value; } }
            public int ACT_ART1 { get { return Get<int>("ACT_ART1"); } set { this["ACT_ART1"] = value; } }
            public int ACT_ART2 { get { return Get<int>("ACT_ART2"); } set { this["ACT_ART2"] = value; } }
            public int ACT_ART3 { get { return Get<int>("ACT_ART3"); } set { this["ACT_ART3"] = value; } }
            public string AT_DESC { get { return Get<string>("AT_DESC"); } set { this["AT_DESC"] = value; } }
            public string ACT_DESC_ACT { get { return Get<string>("ACT_DESC_ACT"); } set { this["ACT_DESC_ACT"] = value; } }
            public int ACT_ART { get { return Get<int>("ACT_ART"); } set { this["ACT_ART"] = value; } }
        }

        public partial class ACTTYPEDataTable : TypedTable<ACTTYPERow>
        {
            public ACTTYPEDataTable() : base("ACTTYPE") { }
            public DataColumn AT_KEYColumn { get { return Columns["AT_KEY"]; } }
            public DataColumn AT_DESCColumn { get { return Columns["AT_DESC"]; } }
            public ACTTYPERow NewACTTYPERow() { return (ACTTYPERow)NewRow(); }
            public void AddACTTYPERow(ACTTYPERow row) { Rows.Add(row); }
            public void RemoveACTTYPERow(ACTTYPERow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ACTTYPEDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACTTYPERow(builder); }
            protected override void InitClass()
            {
                AddColumn("AT_KEY", typeof(string), 25);
                AddColumn("AT_DESC", typeof(string), 60);
            }
        }
        public partial class ACTTYPERow : TypedRow
        {
            internal ACTTYPERow(DataRowBuilder rb) : base(rb) { }
            public string AT_KEY { get { return Get<string>("AT_KEY"); } set { this["AT_KEY"] = value; } }
            public string AT_DESC { get { return Get<string>("AT_DESC"); } set { this["AT_DESC"] = value; } }
        }

        public partial class ADRESSDataTable : TypedTable<ADRESSRow>
        {
            public ADRESSDataTable() : base("ADRESS") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public ADRESSRow NewADRESSRow() { return (ADRESSRow)NewRow(); }
            public void AddADRESSRow(ADRESSRow row) { Rows.Add(row); }
            public void RemoveADRESSRow(ADRESSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ADRESSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ADRESSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class ADRESSRow : TypedRow
        {
            internal ADRESSRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class ADVINVOICESDataTable : TypedTable<ADVINVOICESRow>
        {
            public ADVINVOICESDataTable() : base("ADVINVOICES") { }
            public DataColumn ADI_DATEColumn { get { return Columns["ADI_DATE"]; } }
            public DataColumn ADI_NRColumn { get { return Columns["ADI_NR"]; } }
            public DataColumn ADI_ORDERColumn { get { return Columns["ADI_ORDER"]; } }
            public DataColumn ADI_VATColumn { get { return Columns["ADI_VAT"]; } }
            public DataColumn ADI_VALUEColumn { get { return Columns["ADI_VALUE"]; } }
            public DataColumn ADI_DATE_PAYColumn { get { return Columns["ADI_DATE_PAY"]; } }
            public DataColumn ADI_DATE_FINColumn { get { return Columns["ADI_DATE_FIN"]; } }
            public DataColumn ADI_VAL_BOOKColumn { get { return Columns["ADI_VAL_BOOK"]; } }
            public ADVINVOICESRow NewADVINVOICESRow() { return (ADVINVOICESRow)NewRow(); }
            public void AddADVINVOICESRow(ADVINVOICESRow row) { Rows.Add(row); }
            public void RemoveADVINVOICESRow(ADVINVOICESRow row) { Rows.Remove(row); }
            public ADVINVOICESRow FindByADI_ORDERADI_NR(string ADI_ORDER, string ADI_NR) { return (ADVINVOICESRow)Rows.Find(new object[] { ADI_ORDER, ADI_NR }); }
            protected override DataTable CreateInstance() { return new ADVINVOICESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ADVINVOICESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ADI_DATE", typeof(global::System.DateTime));
                AddColumn("ADI_NR", typeof(string), 60);
                AddColumn("ADI_ORDER", typeof(string), 60);
                AddColumn("ADI_VAT", typeof(decimal));
                AddColumn("ADI_VALUE", typeof(decimal));
                AddColumn("ADI_DATE_PAY", typeof(global::System.DateTime));
                AddColumn("ADI_DATE_FIN", typeof(global::System.DateTime));
                AddColumn("ADI_VAL_BOOK", typeof(decimal));
                SetKey("ADI_ORDER", "ADI_NR");
            }
        }
        public partial class ADVINVOICESRow : TypedRow
        {
            internal ADVINVOICESRow(DataRowBuilder rb) : base(rb) { }
            public global::System.DateTime ADI_DATE { get { return Get<global::System.DateTime>("ADI_DATE"); } set { this["ADI_DATE"] = value; } }
            public string ADI_NR { get { return Get<string>("ADI_NR"); } set { this["ADI_NR"] = value; } }
            public string ADI_ORDER { get { return Get<string>("ADI_ORDER"); } set { this["ADI_ORDER"] = value; } }
            public decimal ADI_VAT { get { return Get<decimal>("ADI_VAT"); } set { this["ADI_VAT"] = value; } }
            public decimal ADI_VALUE { get { return Get<decimal>("ADI_VALUE"); } set { this["ADI_VALUE"] = value; } }
            public global::System.DateTime ADI_DATE_PAY { get { return Get<global::System.DateTime>("ADI_DATE_PAY"); } set { this["ADI_DATE_PAY"] = value; } }
            public global::System.DateTime ADI_DATE_FIN { get { return Get<global::System.DateTime>("ADI_DATE_FIN"); } set { this["ADI_DATE_FIN"] = value; } }
            public decimal ADI_VAL_BOOK { get { return Get<decimal>("ADI_VAL_BOOK"); } set { this["ADI_VAL_BOOK"] = value; } }
        }

        public partial class COMPANYDataTable : TypedTable<COMPANYRow>
        {
            public COMPANYDataTable() : base("COMPANY") { }
            public DataColumn COMP_ACCOUNTColumn { get { return Columns["COMP_ACCOUNT"]; } }
            public DataColumn COMP_ADDRESSColumn { get { return Columns["COMP_ADDRESS"]; } }
            public DataColumn COMP_COUNTRYColumn { get { return Columns["COMP_COUNTRY"]; } }
            public DataColumn COMP_COUNTRY_KColumn { get { return Columns["COMP_COUNTRY_K"]; } }
            public DataColumn COMP_CURRENCYColumn { get { return Columns["COMP_CURRENCY"]; } }
            public DataColumn COMP_DB_VERColumn { get { return Columns["COMP_DB_VER"]; } }
            public DataColumn COMP_EMAILColumn { get { return Columns["COMP_EMAIL"]; } }
            public DataColumn COMP_FAXColumn { get { return Columns["COMP_FAX"]; } }
            public DataColumn COMP_GSMColumn { get { return Columns["COMP_GSM"]; } }
            public DataColumn COMP_HOMEPAGEColumn { get { return Columns["COMP_HOMEPAGE"]; } }
            public DataColumn COMP_ID_VATColumn { get { return Columns["COMP_ID_VAT"]; } }
            public DataColumn COMP_NAME1Column { get { return Columns["COMP_NAME1"]; } }
            public DataColumn COMP_NAME2Column { get { return Columns["COMP_NAME2"]; } }
            public DataColumn COMP_NAME3Column { get { return Columns["COMP_NAME3"]; } }
            public DataColumn COMP_NRColumn { get { return Columns["COMP_NR"]; } }
            public DataColumn COMP_PHONE1Column { get { return Columns["COMP_PHONE1"]; } }
            public DataColumn COMP_PHONE2Column { get { return Columns["COMP_PHONE2"]; } }
            public DataColumn COMP_PICColumn { get { return Columns["COMP_PIC"]; } }
            public DataColumn COMP_POSTColumn { get { return Columns["COMP_POST"]; } }
            public DataColumn COMP_TOWNColumn { get { return Columns["COMP_TOWN"]; } }
            public COMPANYRow NewCOMPANYRow() { return (COMPANYRow)NewRow(); }
            public void AddCOMPANYRow(COMPANYRow row) { Rows.Add(row); }
            public void RemoveCOMPANYRow(COMPANYRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new COMPANYDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COMPANYRow(builder); }
            protected override void InitClass()
            {
                AddColumn("COMP_ACCOUNT", typeof(string), 60);
                AddColumn("COMP_ADDRESS", typeof(string), 60);
                AddColumn("COMP_COUNTRY", typeof(string), 60);
                AddColumn("COMP_COUNTRY_K", typeof(string), 60);
                AddColumn("COMP_CURRENCY", typeof(string), 60);
                AddColumn("COMP_DB_VER", typeof(int));
                AddColumn("COMP_EMAIL", typeof(string), 255);
                AddColumn("COMP_FAX", typeof(string), 60);
                AddColumn("COMP_GSM", typeof(string), 60);
                AddColumn("COMP_HOMEPAGE", typeof(string), 255);
                AddColumn("COMP_ID_VAT", typeof(string), 60);
                AddColumn("COMP_NAME1", typeof(string), 60);
                AddColumn("COMP_NAME2", typeof(string), 60);
                AddColumn("COMP_NAME3", typeof(string), 60);
                AddColumn("COMP_NR", typeof(int));
                AddColumn("COMP_PHONE1", typeof(string), 60);
                AddColumn("COMP_PHONE2", typeof(string), 60);
                AddColumn("COMP_PIC", typeof(byte[]));
                AddColumn("COMP_POST", typeof(string), 60);
                AddColumn("COMP_TOWN", typeof(string), 60);
            }
        }
        public partial class COMPANYRow : TypedRow
        {
            internal COMPANYRow(DataRowBuilder rb) : base(rb) { }
            public string COMP_ACCOUNT { get { return Get<string>("COMP_ACCOUNT"); } set { this["COMP_ACCOUNT"] = value; } }
            public string COMP_ADDRESS { get { return Get<string>("COMP_ADDRESS"); } set { this["COMP_ADDRESS"] = value; } }
            public string COMP_COUNTRY { get { return Get<string>("COMP_COUNTRY"); } set { this["COMP_COUNTRY"] = value; } }
            public string COMP_COUNTRY_K { get { return Get<string>("COMP_COUNTRY_K"); } set { this["COMP_COUNTRY_K"] = value; } }
            public string COMP_CURRENCY { get { return Get<string>("COMP_CURRENCY"); } set { this["COMP_CURRENCY"] = value; } }
            public int COMP_DB_VER { get { return Get<int>("COMP_DB_VER"); } set { this["COMP_DB_VER"] = value; } }
            public string COMP_EMAIL { get { return Get<string>("COMP_EMAIL"); } set { this["COMP_EMAIL"] = value; } }
            public string COMP_FAX { get { return Get<string>("COMP_FAX"); } set { this["COMP_FAX"] = value; } }
            public string COMP_GSM { get { return Get<string>("COMP_GSM"); } set { this["COMP_GSM"] = value; } }
            public string COMP_HOMEPAGE { get { return Get<string>("COMP_HOMEPAGE"); } set { this["COMP_HOMEPAGE"] = value; } }
            public string COMP_ID_VAT { get { return Get<string>("COMP_ID_VAT"); } set { this["COMP_ID_VAT"] = value; } }
            public string COMP_NAME1 { get { return Get<string>("COMP_NAME1"); } set { this["COMP_NAME1"] = value; } }
            public string COMP_NAME2 { get { return Get<string>("COMP_NAME2"); } set { this["COMP_NAME2"] = value; } }
            public string COMP_NAME3 { get { return Get<string>("COMP_NAME3"); } set { this["COMP_NAME3"] = value; } }
            public int COMP_NR { get { return Get<int>("COMP_NR"); } set { this["COMP_NR"] = value; } }
            public string COMP_PHONE1 { get { return Get<string>("COMP_PHONE1"); } set { this["COMP_PHONE1"] = value; } }
            public string COMP_PHONE2 { get { return Get<string>("COMP_PHONE2"); } set { this["COMP_PHONE2"] = value; } }
            public byte[] COMP_PIC { get { return Get<byte[]>("COMP_PIC"); } set { this["COMP_PIC"] = value; } }
            public string COMP_POST { get { return Get<string>("COMP_POST"); } set { this["COMP_POST"] = value; } }
            public string COMP_TOWN { get { return Get<string>("COMP_TOWN"); } set { this["COMP_TOWN"] = value; } }
        }

        public partial class COSTSDataTable : TypedTable<COSTSRow>
        {
            public COSTSDataTable() : base("COSTS") { }
            public DataColumn COSTS_DESCColumn { get { return Columns["COSTS_DESC"]; } }
            public DataColumn COSTS_KEYColumn { get { return Columns["COSTS_KEY"]; } }
            public COSTSRow NewCOSTSRow() { return (COSTSRow)NewRow(); }
            public void AddCOSTSRow(COSTSRow row) { Rows.Add(row); }
            public void RemoveCOSTSRow(COSTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new COSTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COSTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("COSTS_DESC", typeof(string), 60);
                AddColumn("COSTS_KEY", typeof(string), 25);
            }
        }
        public partial class COSTSRow : TypedRow
        {
            internal COSTSRow(DataRowBuilder rb) : base(rb) { }
            public string COSTS_DESC { get { return Get<string>("COSTS_DESC"); } set { this["COSTS_DESC"] = value; } }
            public string COSTS_KEY { get { return Get<string>("COSTS_KEY"); } set { this["COSTS_KEY"] = value; } }
        }

        public partial class COUNTRYCODESDataTable : TypedTable<COUNTRYCODESRow>
        {
            public COUNTRYCODESDataTable() : base("COUNTRYCODES") { }
            public DataColumn CCD_COUNTRYColumn { get { return Columns["CCD_COUNTRY"]; } }
            public DataColumn CCD_COUNTRY_KColumn { get { return Columns["CCD_COUNTRY_K"]; } }
            public COUNTRYCODESRow NewCOUNTRYCODESRow() { return (COUNTRYCODESRow)NewRow(); }
            public void AddCOUNTRYCODESRow(COUNTRYCODESRow row) { Rows.Add(row); }
            public void RemoveCOUNTRYCODESRow(COUNTRYCODESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new COUNTRYCODESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COUNTRYCODESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("CCD_COUNTRY", typeof(string), 60);
                AddColumn("CCD_COUNTRY_K", typeof(string), 60);
            }
        }
        public partial class COUNTRYCODESRow : TypedRow
        {
            internal COUNTRYCODESRow(DataRowBuilder rb) : base(rb) { }
            public string CCD_COUNTRY { get { return Get<string>("CCD_COUNTRY"); } set { this["CCD_COUNTRY"] = value; } }
            public string CCD_COUNTRY_K { get { return Get<string>("CCD_COUNTRY_K"); } set { this["CCD_COUNTRY_K"] = value; } }
        }

        public partial class CRITERIADataTable : TypedTable<CRITERIARow>
        {
            public CRITERIADataTable() : base("CRITERIA") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public CRITERIARow NewCRITERIARow() { return (CRITERIARow)NewRow(); }
            public void AddCRITERIARow(CRITERIARow row) { Rows.Add(row); }
            public void RemoveCRITERIARow(CRITERIARow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new CRITERIADataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CRITERIARow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class CRITERIARow : TypedRow
        {
            internal CRITERIARow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class CURRENCYDataTable : TypedTable<CURRENCYRow>
        {
            public CURRENCYDataTable() : base("CURRENCY") { }
            public DataColumn CUR_KEYColumn { get { return Columns["CUR_KEY"]; } }
            public DataColumn CUR_VALColumn { get { return Columns["CUR_VAL"]; } }
            public CURRENCYRow NewCURRENCYRow() { return (CURRENCYRow)NewRow(); }
            public void AddCURRENCYRow(CURRENCYRow row) { Rows.Add(row); }
            public CURRENCYRow AddCURRENCYRow(string CUR_KEY, decimal CUR_VAL)
            {
                CURRENCYRow row = NewCURRENCYRow();
                row["CUR_KEY"] = (object)CUR_KEY ?? DBNull.Value;
                row["CUR_VAL"] = CUR_VAL;
                Rows.Add(row);
                return row;
            }
            public void RemoveCURRENCYRow(CURRENCYRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new CURRENCYDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CURRENCYRow(builder); }
            protected override void InitClass()
            {
                AddColumn("CUR_KEY", typeof(string), 25);
                AddColumn("CUR_VAL", typeof(decimal));
            }
        }
        public partial class CURRENCYRow : TypedRow
        {
            internal CURRENCYRow(DataRowBuilder rb) : base(rb) { }
            public string CUR_KEY { get { return Get<string>("CUR_KEY"); } set { this["CUR_KEY"] = value; } }
            public decimal CUR_VAL { get { return Get<decimal>("CUR_VAL"); } set { this["CUR_VAL"] = value; } }
        }

        public partial class CUSTCONTACTSDataTable : TypedTable<CUSTCONTACTSRow>
        {
            public CUSTCONTACTSDataTable() : base("CUSTCONTACTS") { }
            public DataColumn CUCO_CUST_KEYColumn { get { return Columns["CUCO_CUST_KEY"]; } }
            public DataColumn CUCO_IDColumn { get { return Columns["CUCO_ID"]; } }
            public DataColumn CUCO_NAMEColumn { get { return Columns["CUCO_NAME"]; } }
            public DataColumn CUCO_PHONEColumn { get { return Columns["CUCO_PHONE"]; } }
            public DataColumn CUCO_FAXColumn { get { return Columns["CUCO_FAX"]; } }
            public DataColumn CUCO_POSITIONColumn { get { return Columns["CUCO_POSITION"]; } }
            public CUSTCONTACTSRow NewCUSTCONTACTSRow() { return (CUSTCONTACTSRow)NewRow(); }
            public void AddCUSTCONTACTSRow(CUSTCONTACTSRow row) { Rows.Add(row); }
            public void RemoveCUSTCONTACTSRow(CUSTCONTACTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new CUSTCONTACTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CUSTCONTACTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("CUCO_CUST_KEY", typeof(string), 25);
                AddColumn("CUCO_ID", typeof(int));
                AddColumn("CUCO_NAME", typeof(string), 60);
                AddColumn("CUCO_PHONE", typeof(string), 60);
                AddColumn("CUCO_FAX", typeof(string), 60);
                AddColumn("CUCO_POSITION", typeof(string), 60);
            }
        }
        public partial class CUSTCONTACTSRow : TypedRow
        {
            internal CUSTCONTACTSRow(DataRowBuilder rb) : base(rb) { }
            public string CUCO_CUST_KEY { get { return Get<string>("CUCO_CUST_KEY"); } set { this["CUCO_CUST_KEY"] = value; } }
            public int CUCO_ID { get { return Get<int>("CUCO_ID"); } set { this["CUCO_ID"] = value; } }
            public string CUCO_NAME { get { return Get<string>("CUCO_NAME"); } set { this["CUCO_NAME"] = value; } }
            public string CUCO_PHONE { get { return Get<string>("CUCO_PHONE"); } set { this["CUCO_PHONE"] = value; } }
            public string CUCO_FAX { get { return Get<string>("CUCO_FAX"); } set { this["CUCO_FAX"] = value; } }
            public string CUCO_POSITION { get { return Get<string>("CUCO_POSITION"); } set { this["CUCO_POSITION"] = value; } }
        }

        public partial class CUSTOMERSDataTable : TypedTable<CUSTOMERSRow>
        {
            public CUSTOMERSDataTable() : base("CUSTOMERS") { }
            public DataColumn CUST_CENA_SIFColumn { get { return Columns["CUST_CENA_SIF"]; } }
            public DataColumn CUST_EMAILColumn { get { return Columns["CUST_EMAIL"]; } }
            public DataColumn CUST_KEYColumn { get { return Columns["CUST_KEY"]; } }
            public DataColumn CUST_NAME1Column { get { return Columns["CUST_NAME1"]; } }
            public DataColumn CUST_NAME2Column { get { return Columns["CUST_NAME2"]; } }
            public DataColumn CUST_MEMOColumn { get { return Columns["CUST_MEMO"]; } }
            public DataColumn CUST_PICColumn { get { return Columns["CUST_PIC"]; } }
            public DataColumn CUST_NAME3Column { get { return Columns["CUST_NAME3"]; } }
            public DataColumn CUST_ADDRESSColumn { get { return Columns["CUST_ADDRESS"]; } }
            public DataColumn CUST_POSTColumn { get { return Columns["CUST_POST"]; } }
            public DataColumn CUST_TOWNColumn { get { return Columns["CUST_TOWN"]; } }
            public DataColumn CUST_COUNTRY_KColumn { get { return Columns["CUST_COUNTRY_K"]; } }
            public DataColumn CUST_COUNTRYColumn { get { return Columns["CUST_COUNTRY"]; } }
            public DataColumn CUST_PHONE1Column { get { return Columns["CUST_PHONE1"]; } }
            public DataColumn CUST_PHONE2Column { get { return Columns["CUST_PHONE2"]; } }
            public DataColumn CUST_FAXColumn { get { return Columns["CUST_FAX"]; } }
            public DataColumn CUST_GSMColumn { get { return Columns["CUST_GSM"]; } }
            public DataColumn CUST_HOMEPAGEColumn { get { return Columns["CUST_HOMEPAGE"]; } }
            public DataColumn CUST_FIRST_DATEColumn { get { return Columns["CUST_FIRST_DATE"]; } }
            public DataColumn CUST_DISTANCEColumn { get { return Columns["CUST_DISTANCE"]; } }
            public DataColumn CUST_ID_VATColumn { get { return Columns["CUST_ID_VAT"]; } }
            public DataColumn CUST_NAME_1Column { get { return Columns["CUST_NAME_1"]; } }
            public CUSTOMERSRow NewCUSTOMERSRow() { return (CUSTOMERSRow)NewRow(); }
            public void AddCUSTOMERSRow(CUSTOMERSRow row) { Rows.Add(row); }
            public void RemoveCUSTOMERSRow(CUSTOMERSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new CUSTOMERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CUSTOMERSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("CUST_CENA_SIF", typeof(string), 60);
                AddColumn("CUST_EMAIL", typeof(string), 255);
                AddColumn("CUST_KEY", typeof(string), 25);
                AddColumn("CUST_NAME1", typeof(string), 60);
                AddColumn("CUST_NAME2", typeof(string), 60);
                AddColumn("CUST_MEMO", typeof(byte[]));
                AddColumn("CUST_PIC", typeof(byte[]));
                AddColumn("CUST_NAME3", typeof(string), 60);
                AddColumn("CUST_ADDRESS", typeof(string), 60);
                AddColumn("CUST_POST", typeof(string), 60);
                AddColumn("CUST_TOWN", typeof(string), 60);
                AddColumn("CUST_COUNTRY_K", typeof(string), 60);
                AddColumn("CUST_COUNTRY", typeof(string), 60);
                AddColumn("CUST_PHONE1", typeof(string), 60);
                AddColumn("CUST_PHONE2", typeof(string), 60);
                AddColumn("CUST_FAX", typeof(string), 60);
                AddColumn("CUST_GSM", typeof(string), 60);
                AddColumn("CUST_HOMEPAGE", typeof(string), 255);
                AddColumn("CUST_FIRST_DATE", typeof(global::System.DateTime));
                AddColumn("CUST_DISTANCE", typeof(string), 60);
                AddColumn("CUST_ID_VAT", typeof(string), 60);
                AddColumn("CUST_NAME_1", typeof(string), 60);
            }
        }
        public partial class CUSTOMERSRow : TypedRow
        {
            internal CUSTOMERSRow(DataRowBuilder rb) : base(rb) { }
            public string CUST_CENA_SIF { get { return Get<string>("CUST_CENA_SIF"); } set { this["CUST_CENA_SIF"] = value; } }
            public string CUST_EMAIL { get { return Get<string>("CUST_EMAIL"); } set { this["CUST_EMAIL"] = value; } }
            public string CUST_KEY { get { return Get<string>("CUST_KEY"); } set { this["CUST_KEY"] = value; } }
            public string CUST_NAME1 { get { return Get<string>("CUST_NAME1"); } set { this["CUST_NAME1"] = value; } }
            public string CUST_NAME2 { get { return Get<string>("CUST_NAME2"); } set { this["CUST_NAME2"] = value; } }
            public byte[] CUST_MEMO { get { return Get<byte[]>("CUST_MEMO"); } set { this["CUST_MEMO"] = value; } }
            public byte[] CUST_PIC { get { return Get<byte[]>("CUST_PIC"); } set { this["CUST_PIC"] = value; } }
            public string CUST_NAME3 { get { return Get<string>("CUST_NAME3"); } set { this["CUST_NAME3"] = value; } }
            public string CUST_ADDRESS { get { return Get<string>("CUST_ADDRESS"); } set { this["CUST_ADDRESS"] = value; } }
            public string CUST_POST { get { return Get<string>("CUST_POST"); } set { this["CUST_POST"] = value; } }
            public string CUST_TOWN { get { return Get<string>("CUST_TOWN"); } set { this["CUST_TOWN"] = value; } }
            public string CUST_COUNTRY_K { get { return Get<string>("CUST_COUNTRY_K"); } set { this["CUST_COUNTRY_K"] = value; } }
            public string CUST_COUNTRY { get { return Get<string>("CUST_COUNTRY"); } set { this["CUST_COUNTRY"] = value; } }
            public string CUST_PHONE1 { get { return Get<string>("CUST_PHONE1"); } set { this["CUST_PHONE1"] = value; } }
            public string CUST_PHONE2 { get { return Get<string>("CUST_PHONE2"); } set { this["CUST_PHONE2"] = value; } }
            public string CUST_FAX { get { return Get<string>("CUST_FAX"); } set { this["CUST_FAX"] = value; } }
            public string CUST_GSM { get { return Get<string>("CUST_GSM"); } set { this["CUST_GSM"] = value; } }
            public string CUST_HOMEPAGE { get { return Get<string>("CUST_HOMEPAGE"); } set { this["CUST_HOMEPAGE"] = value; } }
            public global::System.DateTime CUST_FIRST_DATE { get { return Get<global::System.DateTime>("CUST_FIRST_DATE"); } set { this["CUST_FIRST_DATE"] = value; } }
            public string CUST_DISTANCE { get { return Get<string>("CUST_DISTANCE"); } set { this["CUST_DISTANCE"] = value; } }
            public string CUST_ID_VAT { get { return Get<string>("CUST_ID_VAT"); } set { this["CUST_ID_VAT"] = value; } }
            public string CUST_NAME_1 { get { return Get<string>("CUST_NAME_1"); } set { this["CUST_NAME_1"] = value; } }
        }

        public partial class DRILLTYPEDataTable : TypedTable<DRILLTYPERow>
        {
            public DRILLTYPEDataTable() : base("DRILLTYPE") { }
            public DataColumn DT_IDColumn { get { return Columns["DT_ID"]; } }
            public DataColumn DT_DESCColumn { get { return Columns["DT_DESC"]; } }
            public DataColumn DT_LISTSColumn { get { return Columns["DT_LISTS"]; } }
            public DRILLTYPERow NewDRILLTYPERow() { return (DRILLTYPERow)NewRow(); }
            public void AddDRILLTYPERow(DRILLTYPERow row) { Rows.Add(row); }
            public void RemoveDRILLTYPERow(DRILLTYPERow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new DRILLTYPEDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DRILLTYPERow(builder); }
            protected override void InitClass()
            {
                AddColumn("DT_ID", typeof(short));
                AddColumn("DT_DESC", typeof(string), 30);
                AddColumn("DT_LISTS", typeof(string), 60);
            }
        }
        public partial class DRILLTYPERow : TypedRow
        {
            internal DRILLTYPERow(DataRowBuilder rb) : base(rb) { }
            public short DT_ID { get { return Get<short>("DT_ID"); } set { this["DT_ID"] = value; } }
            public string DT_DESC { get { return Get<string>("DT_DESC"); } set { this["DT_DESC"] = value; } }
            public string DT_LISTS { get { return Get<string>("DT_LISTS"); } set { this["DT_LISTS"] = value; } }
        }

        public partial class ELEMACTDataTable : TypedTable<ELEMACTRow>
        {
            public ELEMACTDataTable() : base("ELEMACT") { }
            public DataColumn EAC_EL_KEYColumn { get { return Columns["EAC_EL_KEY"]; } }
            public DataColumn EAC_LAYColumn { get { return Columns["EAC_LAY"]; } }
            public DataColumn EAC_ACT_KEYColumn { get { return Columns["EAC_ACT_KEY"]; } }
            public DataColumn EAC_DIFF_FACColumn { get { return Columns["EAC_DIFF_FAC"]; } }
            public ELEMACTRow NewELEMACTRow() { return (ELEMACTRow)NewRow(); }
            public void AddELEMACTRow(ELEMACTRow row) { Rows.Add(row); }
            public void RemoveELEMACTRow(ELEMACTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ELEMACTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEMACTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("EAC_EL_KEY", typeof(string), 25);
                AddColumn("EAC_LAY", typeof(int));
                AddColumn("EAC_ACT_KEY", typeof(string), 25);
                AddColumn("EAC_DIFF_FAC", typeof(decimal));
            }
        }
        public partial class ELEMACTRow : TypedRow
        {
            internal ELEMACTRow(DataRowBuilder rb) : base(rb) { }
            public string EAC_EL_KEY { get { return Get<string>("EAC_EL_KEY"); } set { this["EAC_EL_KEY"] = value; } }
            public int EAC_LAY { get { return Get<int>("EAC_LAY"); } set { this["EAC_LAY"] = value; } }
            public string EAC_ACT_KEY { get { return Get<string>("EAC_ACT_KEY"); } set { this["EAC_ACT_KEY"] = value; } }
            public decimal EAC_DIFF_FAC { get { return Get<decimal>("EAC_DIFF_FAC"); } set { this["EAC_DIFF_FAC"] = value; } }
        }

        public partial class ELEMARTDataTable : TypedTable<ELEMARTRow>
        {
            public ELEMARTDataTable() : base("ELEMART") { }
            public DataColumn EA_DESCColumn { get { return Columns["EA_DESC"]; } }
            public DataColumn EA_IDColumn { get { return Columns["EA_ID"]; } }
            public DataColumn EA_IDXColumn { get { return Columns["EA_IDX"]; } }
            public DataColumn EA_PAR_IDColumn { get { return Columns["EA_PAR_ID"]; } }
            public ELEMARTRow NewELEMARTRow() { return (ELEMARTRow)NewRow(); }
            public void AddELEMARTRow(ELEMARTRow row) { Rows.Add(row); }
            public void RemoveELEMARTRow(ELEMARTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ELEMARTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEMARTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("EA_DESC", typeof(string), 60);
                AddColumn("EA_ID", typeof(int));
                AddColumn("EA_IDX", typeof(int));
                AddColumn("EA_PAR_ID", typeof(int));
            }
        }
        public partial class ELEMARTRow : TypedRow
        {
            internal ELEMARTRow(DataRowBuilder rb) : base(rb) { }
            public string EA_DESC { get { return Get<string>("EA_DESC"); } set { this["EA_DESC"] = value; } }
            public int EA_ID { get { return Get<int>("EA_ID"); } set { this["EA_ID"] = value; } }
            public int EA_IDX { get { return Get<int>("EA_IDX"); } set { this["EA_IDX"] = value; } }
            public int EA_PAR_ID { get { return Get<int>("EA_PAR_ID"); } set { this["EA_PAR_ID"] = value; } }
        }

        public partial class ELEMCNCDataTable : TypedTable<ELEMCNCRow>
        {
            public ELEMCNCDataTable() : base("ELEMCNC") { }
            public DataColumn EC_COMMANDColumn { get { return Columns["EC_COMMAND"]; } }
            public DataColumn EC_COMMENTColumn { get { return Columns["EC_COMMENT"]; } }
            public DataColumn EC_EL_KEYColumn { get { return Columns["EC_EL_KEY"]; } }
            public DataColumn EC_IDXColumn { get { return Columns["EC_IDX"]; } }
            public DataColumn EC_INPUTColumn { get { return Columns["EC_INPUT"]; } }
            public DataColumn EC_PARAMColumn { get { return Columns["EC_PARAM"]; } }
            public DataColumn EC_PPColumn { get { return Columns["EC_PP"]; } }
            public ELEMCNCRow NewELEMCNCRow() { return (ELEMCNCRow)NewRow(); }
            public void AddELEMCNCRow(ELEMCNCRow row) { Rows.Add(row); }
            public void RemoveELEMCNCRow(ELEMCNCRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ELEMCNCDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEMCNCRow(builder); }
            protected override void InitClass()
            {
                AddColumn("EC_COMMAND", typeof(string), 255);
                AddColumn("EC_COMMENT", typeof(string), 255);
                AddColumn("EC_EL_KEY", typeof(string), 25);
                AddColumn("EC_IDX", typeof(int));
                AddColumn("EC_INPUT", typeof(string), 255);
                AddColumn("EC_PARAM", typeof(string), 255);
                AddColumn("EC_PP", typeof(string), 60);
            }
        }
        public partial class ELEMCNCRow : TypedRow
        {
            internal ELEMCNCRow(DataRowBuilder rb) : base(rb) { }
            public string EC_COMMAND { get { return Get<string>("EC_COMMAND"); } set { this["EC_COMMAND"] = value; } }
            public string EC_COMMENT { get { return Get<string>("EC_COMMENT"); } set { this["EC_COMMENT"] = value; } }
            public string EC_EL_KEY { get { return Get<string>("EC_EL_KEY"); } set { this["EC_EL_KEY"] = value; } }
            public int EC_IDX { get { return Get<int>("EC_IDX"); } set { this["EC_IDX"] = value; } }
            public string EC_INPUT { get { return Get<string>("EC_INPUT"); } set { this["EC_INPUT"] = value; } }
            public string EC_PARAM { get { return Get<string>("EC_PARAM"); } set { this["EC_PARAM"] = value; } }
            public string EC_PP { get { return Get<string>("EC_PP"); } set { this["EC_PP"] = value; } }
        }

        public partial class ELEMENTSDataTable
        {
            private DataColumn columnEL_KEY;
            private DataColumn columnEL_KEY2;
            private DataColumn columnEL_DESC;
            private DataColumn columnEL_DESC2;
            private DataColumn columnEL_DESCS;
            private DataColumn columnEL_ART1;
            private DataColumn columnEL_ART2;
            private DataColumn columnEL_ART3;
            private DataColumn columnEL_ART4;
            private DataColumn columnEL_ART5;
            private DataColumn columnEL_MAT1_KEY;
            private DataColumn columnEL_MAT2_KEY;
            private DataColumn columnEL_MAT1_QTY;
            private DataColumn columnEL_MAT2_QTY;
            private DataColumn columnEL_MAT1_THK;
            private DataColumn columnEL_MAT2_THK;
            private DataColumn columnEL_EF_MAT;
            private DataColumn columnEL_EF_THK;
            private DataColumn columnEL_EF_RIB;
            private DataColumn columnEL_EF_LENP;
            private DataColumn columnEL_EF_BA;
            private DataColumn columnEL_EB_MAT;
            private DataColumn columnEL_EB_THK;
            private DataColumn columnEL_EB_RIB;
            private DataColumn columnEL_EB_LENP;
            private DataColumn columnEL_EB_BA;
            private DataColumn columnEL_EL_MAT;
            private DataColumn columnEL_EL_THK;
            private DataColumn columnEL_EL_RIB;
            private DataColumn columnEL_EL_LENP;
            private DataColumn columnEL_EL_BA;
            private DataColumn columnEL_ER_MAT;
            private DataColumn columnEL_ER_THK;
            private DataColumn columnEL_ER_RIB;
            private DataColumn columnEL_ER_LENP;
            private DataColumn columnEL_ER_BA;
            private DataColumn columnEL_SUR_F;
            private DataColumn columnEL_SUR_B;
            private DataColumn columnEL_VAR_F;
            private DataColumn columnEL_VAR_B;
            private DataColumn columnEL_CORNER1;
            private DataColumn columnEL_CORNER2;
            private DataColumn columnEL_CORNER3;
            private DataColumn columnEL_CORNER4;
            private DataColumn columnEL_SURFACE;
            private DataColumn columnEL_SUR_RAD;
            private DataColumn columnEL_TEXTURE;
            private DataColumn columnEL_GROUP;
            private DataColumn columnEL_LAYER;
            private DataColumn columnEL_COR_OD_LL;
            private DataColumn columnEL_COR_OD_WF;
            private DataColumn columnEL_COR_OD_T;
            private DataColumn columnEL_MAT_OD;
            private DataColumn columnEL_CNC;
            private DataColumn columnEL_OVER_QTY;
            private DataColumn columnEL_CNC_PROG1;
            private DataColumn columnEL_CNC_PROG2;
            private DataColumn columnEL_PIC;
            private DataColumn columnEL_PLAN;
            private DataColumn columnEL_REMARK;
            private DataColumn columnEL_REMARK2;
            private DataColumn columnEL_BOX;
            private DataColumn columnEL_BOX2;
            private DataColumn columnEL_MEMO;
            private DataColumn columnEL_DIFF_FAC;
            private DataColumn columnEL_EF_ET;
            private DataColumn columnEL_EB_ET;
            private DataColumn columnEL_EL_ET;
            private DataColumn columnEL_ER_ET;
            private DataColumn columnEL_NR;
            private DataColumn columnEL_REMARK3;
            private DataColumn columnEL_CNC_PROG3;
            private DataColumn columnEL_CNC_PROG4;
            private DataColumn columnEL_COR_OD_LR;
            private DataColumn columnEL_COR_OD_WB;
            private DataColumn columnEL_SUR_F2;
            private DataColumn columnEL_SUR_B2;
            private DataColumn columnEL_USE_SF;
            private DataColumn columnEL_USE_SB;
            private DataColumn columnEL_SAW;
            private DataColumn columnEL_COLOUR;
            private DataColumn columnEL_LIN_WID;
            private DataColumn columnEL_PRODUCTION_TYPE;
            private DataColumn columnEL_ID;
            private DataColumn columnEL_MON_OD_LL;
            private DataColumn columnEL_MON_OD_LR;
            private DataColumn columnEL_MON_OD_WF;
            private DataColumn columnEL_MON_OD_WB;
            private DataColumn columnEL_EF_CNC;
            private DataColumn columnEL_EB_CNC;
            private DataColumn columnEL_EL_CNC;
            private DataColumn columnEL_ER_CNC;
            private DataColumn columnEL_MAC;
            private DataColumn columnEL_CUSTOM01;
            private DataColumn columnEL_CUSTOM02;
            private DataColumn columnEL_CUSTOM03;
            private DataColumn columnEL_CUSTOM04;
            private DataColumn columnEL_CUSTOM05;
            private DataColumn columnEL_CUSTOM06;
            private DataColumn columnEL_CUSTOM07;
            private DataColumn columnEL_CUSTOM08;
            private DataColumn columnEL_CUSTOM09;
            private DataColumn columnEL_CUSTOM10;
            private DataColumn columnEL_MUL_WITH_POS_QTY;
            private DataColumn columnEL_DIRLINE;
            private DataColumn columnEL_CHANGESIDES;
            private DataColumn columnEL_DEF_TEXTURE;
            private DataColumn columnEL_BLOK_ELEM_ID;
            private DataColumn columnEL_BLOK_ID;
            private DataColumn columnEL_PIC_FILE;
            private DataColumn columnEL_PIC_FILE2;
            private DataColumn columnEL_SUR_OVERDIM;
            public ELEMENTSDataTable() { TableName = "ELEMENTS"; BeginInit(); InitClass(); EndInit(); }
            public DataColumn EL_KEYColumn { get { return columnEL_KEY; } }
            public DataColumn EL_KEY2Column { get { return columnEL_KEY2; } }
            public DataColumn EL_DESCColumn { get { return columnEL_DESC; } }
            public DataColumn EL_DESC2Column { get { return columnEL_DESC2; } }
            public DataColumn EL_DESCSColumn { get { return columnEL_DESCS; } }
            public DataColumn EL_ART1Column { get { return columnEL_ART1; } }
            public DataColumn EL_ART2Column { get { return columnEL_ART2; } }
            public DataColumn EL_ART3Column { get { return columnEL_ART3; } }
            public DataColumn EL_ART4Column { get { return columnEL_ART4; } }
            public DataColumn EL_ART5Column { get { return columnEL_ART5; } }
            public DataColumn EL_MAT1_KEYColumn { get { return columnEL_MAT1_KEY; } }
            public DataColumn EL_MAT2_KEYColumn { get { return columnEL_MAT2_KEY; } }
            public DataColumn EL_MAT1_QTYColumn { get { return columnEL_MAT1_QTY; } }
            public DataColumn EL_MAT2_QTYColumn { get { return columnEL_MAT2_QTY; } }
            public DataColumn EL_MAT1_THKColumn { get { return columnEL_MAT1_THK; } }
            public DataColumn EL_MAT2_THKColumn { get { return columnEL_MAT2_THK; } }
            public DataColumn EL_EF_MATColumn { get { return columnEL_EF_MAT; } }
            public DataColumn EL_EF_THKColumn { get { return columnEL_EF_THK; } }
            public DataColumn EL_EF_RIBColumn { get { return columnEL_EF_RIB; } }
            public DataColumn EL_EF_LENPColumn { get { return columnEL_EF_LENP; } }
            public DataColumn EL_EF_BAColumn { get { return columnEL_EF_BA; } }
            public DataColumn EL_EB_MATColumn { get { return columnEL_EB_MAT; } }
            public DataColumn EL_EB_THKColumn { get { return columnEL_EB_THK; } }
            public DataColumn EL_EB_RIBColumn { get { return columnEL_EB_RIB; } }
            public DataColumn EL_EB_LENPColumn { get { return columnEL_EB_LENP; } }
            public DataColumn EL_EB_BAColumn { get { return columnEL_EB_BA; } }
            public DataColumn EL_EL_MATColumn { get { return columnEL_EL_MAT; } }
            public DataColumn EL_EL_THKColumn { get { return columnEL_EL_THK; } }
            public DataColumn EL_EL_RIBColumn { get { return columnEL_EL_RIB; } }
            public DataColumn EL_EL_LENPColumn { get { return columnEL_EL_LENP; } }
            public DataColumn EL_EL_BAColumn { get { return columnEL_EL_BA; } }
            public DataColumn EL_ER_MATColumn { get { return columnEL_ER_MAT; } }
            public DataColumn EL_ER_THKColumn { get { return columnEL_ER_THK; } }
            public DataColumn EL_ER_RIBColumn { get { return columnEL_ER_RIB; } }
            public DataColumn EL_ER_LENPColumn { get { return columnEL_ER_LENP; } }
            public DataColumn EL_ER_BAColumn { get { return columnEL_ER_BA; } }
            public DataColumn EL_SUR_FColumn { get { return columnEL_SUR_F; } }
            public DataColumn EL_SUR_BColumn { get { return columnEL_SUR_B; } }
            public DataColumn EL_VAR_FColumn { get { return columnEL_VAR_F; } }
            public DataColumn EL_VAR_BColumn { get { return columnEL_VAR_B; } }
            public DataColumn EL_CORNER1Column { get { return columnEL_CORNER1; } }
            public DataColumn EL_CORNER2Column { get { return columnEL_CORNER2; } }
            public DataColumn EL_CORNER3Column { get { return columnEL_CORNER3; } }
            public DataColumn EL_CORNER4Column { get { return columnEL_CORNER4; } }
            public DataColumn EL_SURFACEColumn { get { return columnEL_SURFACE; } }
            public DataColumn EL_SUR_RADColumn { get { return columnEL_SUR_RAD; } }
            public DataColumn EL_TEXTUREColumn { get { return columnEL_TEXTURE; } }
            public DataColumn EL_GROUPColumn { get { return columnEL_GROUP; } }
            public DataColumn EL_LAYERColumn { get { return columnEL_LAYER; } }
            public DataColumn EL_COR_OD_LLColumn { get { return columnEL_COR_OD_LL; } }
            public DataColumn EL_COR_OD_WFColumn { get { return columnEL_COR_OD_WF; } }
            public DataColumn EL_COR_OD_TColumn { get { return columnEL_COR_OD_T; } }
            public DataColumn EL_MAT_ODColumn { get { return columnEL_MAT_OD; } }
            public DataColumn EL_CNCColumn { get { return columnEL_CNC; } }
            public DataColumn EL_OVER_QTYColumn { get { return columnEL_OVER_QTY; } }
            public DataColumn EL_CNC_PROG1Column { get { return columnEL_CNC_PROG1; } }
            public DataColumn EL_CNC_PROG2Column { get { return columnEL_CNC_PROG2; } }
            public DataColumn EL_PICColumn { get { return columnEL_PIC; } }
            public DataColumn EL_PLANColumn { get { return columnEL_PLAN; } }
            public DataColumn EL_REMARKColumn { get { return columnEL_REMARK; } }
            public DataColumn EL_REMARK2Column { get { return columnEL_REMARK2; } }
            public DataColumn EL_BOXColumn { get { return columnEL_BOX; } }
            public DataColumn EL_BOX2Column { get { return columnEL_BOX2; } }
            public DataColumn EL_MEMOColumn { get { return columnEL_MEMO; } }
            public DataColumn EL_DIFF_FACColumn { get { return columnEL_DIFF_FAC; } }
            public DataColumn EL_EF_ETColumn { get { return columnEL_EF_ET; } }
            public DataColumn EL_EB_ETColumn { get { return columnEL_EB_ET; } }
            public DataColumn EL_EL_ETColumn { get { return columnEL_EL_ET; } }
            public DataColumn EL_ER_ETColumn { get { return columnEL_ER_ET; } }
            public DataColumn EL_NRColumn { get { return columnEL_NR; } }
            public DataColumn EL_REMARK3Column { get { return columnEL_REMARK3; } }
            public DataColumn EL_CNC_PROG3Column { get { return columnEL_CNC_PROG3; } }
            public DataColumn EL_CNC_PROG4Column { get { return columnEL_CNC_PROG4; } }
            public DataColumn EL_COR_OD_LRColumn { get { return columnEL_COR_OD_LR; } }
            public DataColumn EL_COR_OD_WBColumn { get { return columnEL_COR_OD_WB; } }
            public DataColumn EL_SUR_F2Column { get { return columnEL_SUR_F2; } }
            public DataColumn EL_SUR_B2Column { get { return columnEL_SUR_B2; } }
            public DataColumn EL_USE_SFColumn { get { return columnEL_USE_SF; } }
            public DataColumn EL_USE_SBColumn { get { return columnEL_USE_SB; } }
            public DataColumn EL_SAWColumn { get { return columnEL_SAW; } }
            public DataColumn EL_COLOURColumn { get { return columnEL_COLOUR; } }
            public DataColumn EL_LIN_WIDColumn { get { return columnEL_LIN_WID; } }
            public DataColumn EL_PRODUCTION_TYPEColumn { get { return columnEL_PRODUCTION_TYPE; } }
            public DataColumn EL_IDColumn { get { return columnEL_ID; } }
            public DataColumn EL_MON_OD_LLColumn { get { return columnEL_MON_OD_LL; } }
            public DataColumn EL_MON_OD_LRColumn { get { return columnEL_MON_OD_LR; } }
            public DataColumn EL_MON_OD_WFColumn { get { return columnEL_MON_OD_WF; } }
            public DataColumn EL_MON_OD_WBColumn { get { return columnEL_MON_OD_WB; } }
            public DataColumn EL_EF_CNCColumn { get { return columnEL_EF_CNC; } }
            public DataColumn EL_EB_CNCColumn { get { return columnEL_EB_CNC; } }
            public DataColumn EL_EL_CNCColumn { get { return columnEL_EL_CNC; } }
            public DataColumn EL_ER_CNCColumn { get { return columnEL_ER_CNC; } }
            public DataColumn EL_MACColumn { get { return columnEL_MAC; } }
            public DataColumn EL_CUSTOM01Column { get { return columnEL_CUSTOM01; } }
            public DataColumn EL_CUSTOM02Column { get { return columnEL_CUSTOM02; } }
            public DataColumn EL_CUSTOM03Column { get { return columnEL_CUSTOM03; } }
            public DataColumn EL_CUSTOM04Column { get { return columnEL_CUSTOM04; } }
            public DataColumn EL_CUSTOM05Column { get { return columnEL_CUSTOM05; } }
            public DataColumn EL_CUSTOM06Column { get { return columnEL_CUSTOM06; } }
            public DataColumn EL_CUSTOM07Column { get { return columnEL_CUSTOM07; } }
            public DataColumn EL_CUSTOM08Column { get { return columnEL_CUSTOM08; } }
            public DataColumn EL_CUSTOM09Column { get { return columnEL_CUSTOM09; } }
            public DataColumn EL_CUSTOM10Column { get { return columnEL_CUSTOM10; } }
            public DataColumn EL_MUL_WITH_POS_QTYColumn { get { return columnEL_MUL_WITH_POS_QTY; } }
            public DataColumn EL_DIRLINEColumn { get { return columnEL_DIRLINE; } }
            public DataColumn EL_CHANGESIDESColumn { get { return columnEL_CHANGESIDES; } }
            public DataColumn EL_DEF_TEXTUREColumn { get { return columnEL_DEF_TEXTURE; } }
            public DataColumn EL_BLOK_ELEM_IDColumn { get { return columnEL_BLOK_ELEM_ID; } }
            public DataColumn EL_BLOK_IDColumn { get { return columnEL_BLOK_ID; } }
            public DataColumn EL_PIC_FILEColumn { get { return columnEL_PIC_FILE; } }
            public DataColumn EL_PIC_FILE2Column { get { return columnEL_PIC_FILE2; } }
            public DataColumn EL_SUR_OVERDIMColumn { get { return columnEL_SUR_OVERDIM; } }
            public int Count { get { return Rows.Count; } }
            public ELEMENTSRow this[int index] { get { return (ELEMENTSRow)Rows[index]; } }
            public event ELEMENTSRowChangeEventHandler ELEMENTSRowChanging, ELEMENTSRowChanged, ELEMENTSRowDeleting, ELEMENTSRowDeleted;
            public void AddELEMENTSRow(ELEMENTSRow row) { Rows.Add(row); }
            public ELEMENTSRow FindByEL_KEY(string EL_KEY) { return (ELEMENTSRow)Rows.Find(new object[] { EL_KEY }); }
            public override DataTable Clone() { ELEMENTSDataTable cln = (ELEMENTSDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new ELEMENTSDataTable(); }
            internal void InitVars()
            {
                columnEL_KEY = Columns["EL_KEY"];
                columnEL_KEY2 = Columns["EL_KEY2"];
                columnEL_DESC = Columns["EL_DESC"];
                columnEL_DESC2 = Columns["EL_DESC2"];
                columnEL_DESCS = Columns["EL_DESCS"];
                columnEL_ART1 = Columns["EL_ART1"];
                columnEL_ART2 = Columns["EL_ART2"];
                columnEL_ART3 = Columns["EL_ART3"];
                columnEL_ART4 = Columns["EL_ART4"];
                columnEL_ART5 = Columns["EL_ART5"];
                columnEL_MAT1_KEY = Columns["EL_MAT1_KEY"];
                columnEL_MAT2_KEY = Columns["EL_MAT2_KEY"];
                columnEL_MAT1_QTY = Columns["EL_MAT1_QTY"];
                columnEL_MAT2_QTY = Columns["EL_MAT2_QTY"];
                columnEL_MAT1_THK = Columns["EL_MAT1_THK"];
                columnEL_MAT2_THK = Columns["EL_MAT2_THK"];
                columnEL_EF_MAT = Columns["EL_EF_MAT"];
                columnEL_EF_THK = Columns["EL_EF_THK"];
                columnEL_EF_RIB = Columns["EL_EF_RIB"];
                columnEL_EF_LENP = Columns["EL_EF_LENP"];
                columnEL_EF_BA = Columns["EL_EF_BA"];
                columnEL_EB_MAT = Columns["EL_EB_MAT"];
                columnEL_EB_THK = Columns["EL_EB_THK"];
                columnEL_EB_RIB = Columns["EL_EB_RIB"];
                columnEL_EB_LENP = Columns["EL_EB_LENP"];
                columnEL_EB_BA = Columns["EL_EB_BA"];
                columnEL_EL_MAT = Columns["EL_EL_MAT"];
                columnEL_EL_THK = Columns["EL_EL_THK"];
                columnEL_EL_RIB = Columns["EL_EL_RIB"];
                columnEL_EL_LENP = Columns["EL_EL_LENP"];
                columnEL_EL_BA = Columns["EL_EL_BA"];
                columnEL_ER_MAT = Columns["EL_ER_MAT"];
                columnEL_ER_THK = Columns["EL_ER_THK"];
                columnEL_ER_RIB = Columns["EL_ER_RIB"];
                columnEL_ER_LENP = Columns["EL_ER_LENP"];
                columnEL_ER_BA = Columns["EL_ER_BA"];
                columnEL_SUR_F = Columns["EL_SUR_F"];
                columnEL_SUR_B = Columns["EL_SUR_B"];
                columnEL_VAR_F = Columns["EL_VAR_F"];
                columnEL_VAR_B = Columns["EL_VAR_B"];
                columnEL_CORNER1 = Columns["EL_CORNER1"];
                columnEL_CORNER2 = Columns["EL_CORNER2"];
                columnEL_CORNER3 = Columns["EL_CORNER3"];
                columnEL_CORNER4 = Columns["EL_CORNER4"];
                columnEL_SURFACE = Columns["EL_SURFACE"];
                columnEL_SUR_RAD = Columns["EL_SUR_RAD"];
                columnEL_TEXTURE = Columns["EL_TEXTURE"];
                columnEL_GROUP = Columns["EL_GROUP"];
                columnEL_LAYER = Columns["EL_LAYER"];
                columnEL_COR_OD_LL = Columns["EL_COR_OD_LL"];
                columnEL_COR_OD_WF = Columns["EL_COR_OD_WF"];
                columnEL_COR_OD_T = Columns["EL_COR_OD_T"];
                columnEL_MAT_OD = Columns["EL_MAT_OD"];
                columnEL_CNC = Columns["EL_CNC"];
                columnEL_OVER_QTY = Columns["EL_OVER_QTY"];
                columnEL_CNC_PROG1 = Columns["EL_CNC_PROG1"];
                columnEL_CNC_PROG2 = Columns["EL_CNC_PROG2"];
                columnEL_PIC = Columns["EL_PIC"];
                columnEL_PLAN = Columns["EL_PLAN"];
                columnEL_REMARK = Columns["EL_REMARK"];
                columnEL_REMARK2 = Columns["EL_REMARK2"];
                columnEL_BOX = Columns["EL_BOX"];
                columnEL_BOX2 = Columns["EL_BOX2"];
                columnEL_MEMO = Columns["EL_MEMO"];
                columnEL_DIFF_FAC = Columns["EL_DIFF_FAC"];
                columnEL_EF_ET = Columns["EL_EF_ET"];
                columnEL_EB_ET = Columns["EL_EB_ET"];
                columnEL_EL_ET = Columns["EL_EL_ET"];
                columnEL_ER_ET = Columns["EL_ER_ET"];
                columnEL_NR = Columns["EL_NR"];
                columnEL_REMARK3 = Columns["EL_REMARK3"];
                columnEL_CNC_PROG3 = Columns["EL_CNC_PROG3"];
                columnEL_CNC_PROG4 = Columns["EL_CNC_PROG4"];
                columnEL_COR_OD_LR = Columns["EL_COR_OD_LR"];
                columnEL_COR_OD_WB = Columns["EL_COR_OD_WB"];
                columnEL_SUR_F2 = Columns["EL_SUR_F2"];
                columnEL_SUR_B2 = Columns["EL_SUR_B2"];
                columnEL_USE_SF = Columns["EL_USE_SF"];
                columnEL_USE_SB = Columns["EL_USE_SB"];
                columnEL_SAW = Columns["EL_SAW"];
                columnEL_COLOUR = Columns["EL_COLOUR"];
                columnEL_LIN_WID = Columns["EL_LIN_WID"];
                columnEL_PRODUCTION_TYPE = Columns["EL_PRODUCTION_TYPE"];
                columnEL_ID = Columns["EL_ID"];
                columnEL_MON_OD_LL = Columns["EL_MON_OD_LL"];
                columnEL_MON_OD_LR = Columns["EL_MON_OD_LR"];
                columnEL_MON_OD_WF = Columns["EL_MON_OD_WF"];
                columnEL_MON_OD_WB = Columns["EL_MON_OD_WB"];
                columnEL_EF_CNC = Columns["EL_EF_CNC"];
                columnEL_EB_CNC = Columns["EL_EB_CNC"];
                columnEL_EL_CNC = Columns["EL_EL_CNC"];
                columnEL_ER_CNC = Columns["EL_ER_CNC"];
                columnEL_MAC = Columns["EL_MAC"];
                columnEL_CUSTOM01 = Columns["EL_CUSTOM01"];
                columnEL_CUSTOM02 = Columns["EL_CUSTOM02"];
                columnEL_CUSTOM03 = Columns["EL_CUSTOM03"];
                columnEL_CUSTOM04 = Columns["EL_CUSTOM04"];
                columnEL_CUSTOM05 = Columns["EL_CUSTOM05"];
                columnEL_CUSTOM06 = Columns["EL_CUSTOM06"];
                columnEL_CUSTOM07 = Columns["EL_CUSTOM07"];
                columnEL_CUSTOM08 = Columns["EL_CUSTOM08"];
                columnEL_CUSTOM09 = Columns["EL_CUSTOM09"];
                columnEL_CUSTOM10 = Columns["EL_CUSTOM10"];
                columnEL_MUL_WITH_POS_QTY = Columns["EL_MUL_WITH_POS_QTY"];
                columnEL_DIRLINE = Columns["EL_DIRLINE"];
                columnEL_CHANGESIDES = Columns["EL_CHANGESIDES"];
                columnEL_DEF_TEXTURE = Columns["EL_DEF_TEXTURE"];
                columnEL_BLOK_ELEM_ID = Columns["EL_BLOK_ELEM_ID"];
                columnEL_BLOK_ID = Columns["EL_BLOK_ID"];
                columnEL_PIC_FILE = Columns["EL_PIC_FILE"];
                columnEL_PIC_FILE2 = Columns["EL_PIC_FILE2"];
                columnEL_SUR_OVERDIM = Columns["EL_SUR_OVERDIM"];
            }
        }
        public delegate void ELEMENTSRowChangeEventHandler(object sender, ELEMENTSRowChangeEvent e);
        public class ELEMENTSRowChangeEvent : EventArgs
        {
            public ELEMENTSRowChangeEvent(ELEMENTSRow row, DataRowAction action) { Row = row; Action = action; }
            public ELEMENTSRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ELEMENTSRow : TypedRow
        {
            internal ELEMENTSRow(DataRowBuilder rb) : base(rb) { }
            public string EL_KEY { get { return Get<string>("EL_KEY"); } set { this["EL_KEY"] = value; } }
            public string EL_KEY2 { get { return Get<string>("EL_KEY2"); } set { this["EL_KEY2"] = value; } }
            public string EL_DESC { get { return Get<string>("EL_DESC"); } set { this["EL_DESC"] = value; } }
            public string EL_DESC2 { get { return Get<string>("EL_DESC2"); } set { this["EL_DESC2"] = value; } }
            public string EL_DESCS { get { return Get<string>("EL_DESCS"); } set { this["EL_DESCS"] = value; } }
            public int EL_ART1 { get { return Get<int>("EL_ART1"); } set { this["EL_ART1"] = value; } }
            public int EL_ART2 { get { return Get<int>("EL_ART2"); } set { this["EL_ART2"] = value; } }
            public int EL_ART3 { get { return Get<int>("EL_ART3"); } set { this["EL_ART3"] = value; } }
            public int EL_ART4 { get { return Get<int>("EL_ART4"); } set { this["EL_ART4"] = value; } }
            public int EL_ART5 { get { return Get<int>("EL_ART5"); } set { this["EL_ART5"] = value; } }
            public string EL_MAT1_KEY { get { return Get<string>("EL_MAT1_KEY"); } set { this["EL_MAT1_KEY"] = value; } }
            public string EL_MAT2_KEY { get { return Get<string>("EL_MAT2_KEY"); } set { this["EL_MAT2_KEY"] = value; } }
            public short EL_MAT1_QTY { get { return Get<short>("EL_MAT1_QTY"); } set { this["EL_MAT1_QTY"] = value; } }
            public short EL_MAT2_QTY { get { return Get<short>("EL_MAT2_QTY"); } set { this["EL_MAT2_QTY"] = value; } }
            public decimal EL_MAT1_THK { get { return Get<decimal>("EL_MAT1_THK"); } set { this["EL_MAT1_THK"] = value; } }
            public decimal EL_MAT2_THK { get { return Get<decimal>("EL_MAT2_THK"); } set { this["EL_MAT2_THK"] = value; } }
            public string EL_EF_MAT { get { return Get<string>("EL_EF_MAT"); } set { this["EL_EF_MAT"] = value; } }
            public decimal EL_EF_THK { get { return Get<decimal>("EL_EF_THK"); } set { this["EL_EF_THK"] = value; } }
            public decimal EL_EF_RIB { get { return Get<decimal>("EL_EF_RIB"); } set { this["EL_EF_RIB"] = value; } }
            public decimal EL_EF_LENP { get { return Get<decimal>("EL_EF_LENP"); } set { this["EL_EF_LENP"] = value; } }
            public short EL_EF_BA { get { return Get<short>("EL_EF_BA"); } set { this["EL_EF_BA"] = value; } }
            public string EL_EB_MAT { get { return Get<string>("EL_EB_MAT"); } set { this["EL_EB_MAT"] = value; } }
            public decimal EL_EB_THK { get { return Get<decimal>("EL_EB_THK"); } set { this["EL_EB_THK"] = value; } }
            public decimal EL_EB_RIB { get { return Get<decimal>("EL_EB_RIB"); } set { this["EL_EB_RIB"] = value; } }
            public decimal EL_EB_LENP { get { return Get<decimal>("EL_EB_LENP"); } set { this["EL_EB_LENP"] = value; } }
            public short EL_EB_BA { get { return Get<short>("EL_EB_BA"); } set { this["EL_EB_BA"] = value; } }
            public string EL_EL_MAT { get { return Get<string>("EL_EL_MAT"); } set { this["EL_EL_MAT"] = value; } }
            public decimal EL_EL_THK { get { return Get<decimal>("EL_EL_THK"); } set { this["EL_EL_THK"] = value; } }
            public decimal EL_EL_RIB { get { return Get<decimal>("EL_EL_RIB"); } set { this["EL_EL_RIB"] = value; } }
            public decimal EL_EL_LENP { get { return Get<decimal>("EL_EL_LENP"); } set { this["EL_EL_LENP"] = value; } }
            public short EL_EL_BA { get { return Get<short>("EL_EL_BA"); } set { this["EL_EL_BA"] = value; } }
            public string EL_ER_MAT { get { return Get<string>("EL_ER_MAT"); } set { this["EL_ER_MAT"] = value; } }
            public decimal EL_ER_THK { get { return Get<decimal>("EL_ER_THK"); } set { this["EL_ER_THK"] = value; } }
            public decimal EL_ER_RIB { get { return Get<decimal>("EL_ER_RIB"); } set { this["EL_ER_RIB"] = value; } }
            public decimal EL_ER_LENP { get { return Get<decimal>("EL_ER_LENP"); } set { this["EL_ER_LENP"] = value; } }
            public short EL_ER_BA { get { return Get<short>("EL_ER_BA"); } set { this["EL_ER_BA"] = value; } }
            public string EL_SUR_F { get { return Get<string>("EL_SUR_F"); } set { this["EL_SUR_F"] = value; } }
            public string EL_SUR_B { get { return Get<string>("EL_SUR_B"); } set { this["EL_SUR_B"] = value; } }
            public string EL_VAR_F { get { return Get<string>("EL_VAR_F"); } set { this["EL_VAR_F"] = value; } }
            public string EL_VAR_B { get { return Get<string>("EL_VAR_B"); } set { this["EL_VAR_B"] = value; } }
            public short EL_CORNER1 { get { return Get<short>("EL_CORNER1"); } set { this["EL_CORNER1"] = value; } }
            public short EL_CORNER2 { get { return Get<short>("EL_CORNER2"); } set { this["EL_CORNER2"] = value; } }
            public short EL_CORNER3 { get { return Get<short>("EL_CORNER3"); } set { this["EL_CORNER3"] = value; } }
            public short EL_CORNER4 { get { return Get<short>("EL_CORNER4"); } set { this["EL_CORNER4"] = value; } }
            public short EL_SURFACE { get { return Get<short>("EL_SURFACE"); } set { this["EL_SURFACE"] = value; } }
            public decimal EL_SUR_RAD { get { return Get<decimal>("EL_SUR_RAD"); } set { this["EL_SUR_RAD"] = value; } }
            public short EL_TEXTURE { get { return Get<short>("EL_TEXTURE"); } set { this["EL_TEXTURE"] = value; } }
            public long EL_GROUP { get { return Get<long>("EL_GROUP"); } set { this["EL_GROUP"] = value; } }
            public long EL_LAYER { get { return Get<long>("EL_LAYER"); } set { this["EL_LAYER"] = value; } }
            public decimal EL_COR_OD_LL { get { return Get<decimal>("EL_COR_OD_LL"); } set { this["EL_COR_OD_LL"] = value; } }
            public decimal EL_COR_OD_WF { get { return Get<decimal>("EL_COR_OD_WF"); } set { this["EL_COR_OD_WF"] = value; } }
            public decimal EL_COR_OD_T { get { return Get<decimal>("EL_COR_OD_T"); } set { this["EL_COR_OD_T"] = value; } }
            public short EL_MAT_OD { get { return Get<short>("EL_MAT_OD"); } set { this["EL_MAT_OD"] = value; } }
            public short EL_CNC { get { return Get<short>("EL_CNC"); } set { this["EL_CNC"] = value; } }
            public short EL_OVER_QTY { get { return Get<short>("EL_OVER_QTY"); } set { this["EL_OVER_QTY"] = value; } }
            public string EL_CNC_PROG1 { get { return Get<string>("EL_CNC_PROG1"); } set { this["EL_CNC_PROG1"] = value; } }
            public string EL_CNC_PROG2 { get { return Get<string>("EL_CNC_PROG2"); } set { this["EL_CNC_PROG2"] = value; } }
            public byte[] EL_PIC { get { return Get<byte[]>("EL_PIC"); } set { this["EL_PIC"] = value; } }
            public string EL_PLAN { get { return Get<string>("EL_PLAN"); } set { this["EL_PLAN"] = value; } }
            public string EL_REMARK { get { return Get<string>("EL_REMARK"); } set { this["EL_REMARK"] = value; } }
            public string EL_REMARK2 { get { return Get<string>("EL_REMARK2"); } set { this["EL_REMARK2"] = value; } }
            public string EL_BOX { get { return Get<string>("EL_BOX"); } set { this["EL_BOX"] = value; } }
            public string EL_BOX2 { get { return Get<string>("EL_BOX2"); } set { this["EL_BOX2"] = value; } }
            public byte[] EL_MEMO { get { return Get<byte[]>("EL_MEMO"); } set { this["EL_MEMO"] = value; } }
            public decimal EL_DIFF_FAC { get { return Get<decimal>("EL_DIFF_FAC"); } set { this["EL_DIFF_FAC"] = value; } }
            public string EL_EF_ET { get { return Get<string>("EL_EF_ET"); } set { this["EL_EF_ET"] = value; } }
            public string EL_EB_ET { get { return Get<string>("EL_EB_ET"); } set { this["EL_EB_ET"] = value; } }
            public string EL_EL_ET { get { return Get<string>("EL_EL_ET"); } set { this["EL_EL_ET"] = value; } }
            public string EL_ER_ET { get { return Get<string>("EL_ER_ET"); } set { this["EL_ER_ET"] = value; } }
            public int EL_NR { get { return Get<int>("EL_NR"); } set { this["EL_NR"] = value; } }
            public string EL_REMARK3 { get { return Get<string>("EL_REMARK3"); } set { this["EL_REMARK3"] = value; } }
            public string EL_CNC_PROG3 { get { return Get<string>("EL_CNC_PROG3"); } set { this["EL_CNC_PROG3"] = value; } }
            public string EL_CNC_PROG4 { get { return Get<string>("EL_CNC_PROG4"); } set { this["EL_CNC_PROG4"] = value; } }
            public decimal EL_COR_OD_LR { get { return Get<decimal>("EL_COR_OD_LR"); } set { this["EL_COR_OD_LR"] = value; } }
            public decimal EL_COR_OD_WB { get { return Get<decimal>("EL_COR_OD_WB"); } set { this["EL_COR_OD_WB"] = value; } }
            public string EL_SUR_F2 { get { return Get<string>("EL_SUR_F2"); } set { this["EL_SUR_F2"] = value; } }
            public string EL_SUR_B2 { get { return Get<string>("EL_SUR_B2"); } set { this["EL_SUR_B2"] = value; } }
            public short EL_USE_SF { get { return Get<short>("EL_USE_SF"); } set { this["EL_USE_SF"] = value; } }
            public short EL_USE_SB { get { return Get<short>("EL_USE_SB"); } set { this["EL_USE_SB"] = value; } }
            public short EL_SAW { get { return Get<short>("EL_SAW"); } set { this["EL_SAW"] = value; } }
            public long EL_COLOUR { get { return Get<long>("EL_COLOUR"); } set { this["EL_COLOUR"] = value; } }
            public long EL_LIN_WID { get { return Get<long>("EL_LIN_WID"); } set { this["EL_LIN_WID"] = value; } }
            public short EL_PRODUCTION_TYPE { get { return Get<short>("EL_PRODUCTION_TYPE"); } set { this["EL_PRODUCTION_TYPE"] = value; } }
            public int EL_ID { get { return Get<int>("EL_ID"); } set { this["EL_ID"] = value; } }
            public decimal EL_MON_OD_LL { get { return Get<decimal>("EL_MON_OD_LL"); } set { this["EL_MON_OD_LL"] = value; } }
            public decimal EL_MON_OD_LR { get { return Get<decimal>("EL_MON_OD_LR"); } set { this["EL_MON_OD_LR"] = value; } }
            public decimal EL_MON_OD_WF { get { return Get<decimal>("EL_MON_OD_WF"); } set { this["EL_MON_OD_WF"] = value; } }
            public decimal EL_MON_OD_WB { get { return Get<decimal>("EL_MON_OD_WB"); } set { this["EL_MON_OD_WB"] = value; } }
            public short EL_EF_CNC { get { return Get<short>("EL_EF_CNC"); } set { this["EL_EF_CNC"] = value; } }
            public short EL_EB_CNC { get { return Get<short>("EL_EB_CNC"); } set { this["EL_EB_CNC"] = value; } }
            public short EL_EL_CNC { get { return Get<short>("EL_EL_CNC"); } set { this["EL_EL_CNC"] = value; } }
            public short EL_ER_CNC { get { return Get<short>("EL_ER_CNC"); } set { this["EL_ER_CNC"] = value; } }
            public string EL_MAC { get { return Get<string>("EL_MAC"); } set { this["EL_MAC"] = value; } }
            public string EL_CUSTOM01 { get { return Get<string>("EL_CUSTOM01"); } set { this["EL_CUSTOM01"] = value; } }
            public string EL_CUSTOM02 { get { return Get<string>("EL_CUSTOM02"); } set { this["EL_CUSTOM02"] = value; } }
            public string EL_CUSTOM03 { get { return Get<string>("EL_CUSTOM03"); } set { this["EL_CUSTOM03"] = value; } }
            public string EL_CUSTOM04 { get { return Get<string>("EL_CUSTOM04"); } set { this["EL_CUSTOM04"] = value; } }
            public string EL_CUSTOM05 { get { return Get<string>("EL_CUSTOM05"); } set { this["EL_CUSTOM05"] = value; } }
            public string EL_CUSTOM06 { get { return Get<string>("EL_CUSTOM06"); } set { this["EL_CUSTOM06"] = value; } }
            public string EL_CUSTOM07 { get { return Get<string>("EL_CUSTOM07"); } set { this["EL_CUSTOM07"] = value; } }
            public string EL_CUSTOM08 { get { return Get<string>("EL_CUSTOM08"); } set { this["EL_CUSTOM08"] = value; } }
            public string EL_CUSTOM09 { get { return Get<string>("EL_CUSTOM09"); } set { this["EL_CUSTOM09"] = value; } }
            public string EL_CUSTOM10 { get { return Get<string>("EL_CUSTOM10"); } set { this["EL_CUSTOM10"] = value; } }
            public short EL_MUL_WITH_POS_QTY { get { return Get<short>("EL_MUL_WITH_POS_QTY"); } set { this["EL_MUL_WITH_POS_QTY"] = value; } }
            public short EL_DIRLINE { get { return Get<short>("EL_DIRLINE"); } set { this["EL_DIRLINE"] = value; } }
            public short EL_CHANGESIDES { get { return Get<short>("EL_CHANGESIDES"); } set { this["EL_CHANGESIDES"] = value; } }
            public short EL_DEF_TEXTURE { get { return Get<short>("EL_DEF_TEXTURE"); } set { this["EL_DEF_TEXTURE"] = value; } }
            public string EL_BLOK_ELEM_ID { get { return Get<string>("EL_BLOK_ELEM_ID"); } set { this["EL_BLOK_ELEM_ID"] = value; } }
            public string EL_BLOK_ID { get { return Get<string>("EL_BLOK_ID"); } set { this["EL_BLOK_ID"] = value; } }
            public string EL_PIC_FILE { get { return Get<string>("EL_PIC_FILE"); } set { this["EL_PIC_FILE"] = value; } }
            public string EL_PIC_FILE2 { get { return Get<string>("EL_PIC_FILE2"); } set { this["EL_PIC_FILE2"] = value; } }
            public decimal EL_SUR_OVERDIM { get { return Get<decimal>("EL_SUR_OVERDIM"); } set { this["EL_SUR_OVERDIM"] = value; } }
        }

        public partial class ELEMENTSUBSTDataTable : TypedTable<ELEMENTSUBSTRow>
        {
            public ELEMENTSUBSTDataTable() : base("ELEMENTSUBST") { }
            public DataColumn ESB_EL_KEY_NEWColumn { get { return Columns["ESB_EL_KEY_NEW"]; } }
            public DataColumn ESB_EL_KEY_OLDColumn { get { return Columns["ESB_EL_KEY_OLD"]; } }
            public ELEMENTSUBSTRow NewELEMENTSUBSTRow() { return (ELEMENTSUBSTRow)NewRow(); }
            public void AddELEMENTSUBSTRow(ELEMENTSUBSTRow row) { Rows.Add(row); }
            public void RemoveELEMENTSUBSTRow(ELEMENTSUBSTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ELEMENTSUBSTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEMENTSUBSTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ESB_EL_KEY_NEW", typeof(string), 25);
                AddColumn("ESB_EL_KEY_OLD", typeof(string), 25);
            }
        }
        public partial class ELEMENTSUBSTRow : TypedRow
        {
            internal ELEMENTSUBSTRow(DataRowBuilder rb) : base(rb) { }
            public string ESB_EL_KEY_NEW { get { return Get<string>("ESB_EL_KEY_NEW"); } set { this["ESB_EL_KEY_NEW"] = value; } }
            public string ESB_EL_KEY_OLD { get { return Get<string>("ESB_EL_KEY_OLD"); } set { this["ESB_EL_KEY_OLD"] = value; } }
        }

        public partial class ELEMEXTRAMATDataTable : TypedTable<ELEMEXTRAMATRow>
        {
            public ELEMEXTRAMATDataTable() : base("ELEMEXTRAMAT") { }
            public DataColumn EEM_EL_KEYColumn { get { return Columns["EEM_EL_KEY"]; } }
            public DataColumn EEM_IDXColumn { get { return Columns["EEM_IDX"]; } }
            public DataColumn EEM_MAT_KEYColumn { get { return Columns["EEM_MAT_KEY"]; } }
            public DataColumn EEM_QTYColumn { get { return Columns["EEM_QTY"]; } }
            public DataColumn EEM_MAT_W_UNColumn { get { return Columns["EEM_MAT_W_UN"]; } }
            public DataColumn EEM_AUTOColumn { get { return Columns["EEM_AUTO"]; } }
            public DataColumn EEM_BUILTINColumn { get { return Columns["EEM_BUILTIN"]; } }
            public DataColumn EEM_LAYColumn { get { return Columns["EEM_LAY"]; } }
            public ELEMEXTRAMATRow NewELEMEXTRAMATRow() { return (ELEMEXTRAMATRow)NewRow(); }
            public void AddELEMEXTRAMATRow(ELEMEXTRAMATRow row) { Rows.Add(row); }
            public void RemoveELEMEXTRAMATRow(ELEMEXTRAMATRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ELEMEXTRAMATDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEMEXTRAMATRow(builder); }
            protected override void InitClass()
            {
                AddColumn("EEM_EL_KEY", typeof(string), 25);
                AddColumn("EEM_IDX", typeof(int));
                AddColumn("EEM_MAT_KEY", typeof(string), 25);
                AddColumn("EEM_QTY", typeof(decimal));
                AddColumn("EEM_MAT_W_UN", typeof(string), 60);
                AddColumn("EEM_AUTO", typeof(int));
                AddColumn("EEM_BUILTIN", typeof(int));
                AddColumn("EEM_LAY", typeof(string));
            }
        }
        public partial class ELEMEXTRAMATRow : TypedRow
        {
            internal ELEMEXTRAMATRow(DataRowBuilder rb) : base(rb) { }
            public string EEM_EL_KEY { get { return Get<string>("EEM_EL_KEY"); } set { this["EEM_EL_KEY"] = value; } }
            public int EEM_IDX { get { return Get<int>("EEM_IDX"); } set { this["EEM_IDX"] = value; } }
            public string EEM_MAT_KEY { get { return Get<string>("EEM_MAT_KEY"); } set { this["EEM_MAT_KEY"] = value; } }
            public decimal EEM_QTY { get { return Get<decimal>("EEM_QTY"); } set { this["EEM_QTY"] = value; } }
            public string EEM_MAT_W_UN { get { return Get<string>("EEM_MAT_W_UN"); } set { this["EEM_MAT_W_UN"] = value; } }
            public int EEM_AUTO { get { return Get<int>("EEM_AUTO"); } set { this["EEM_AUTO"] = value; } }
            public int EEM_BUILTIN { get { return Get<int>("EEM_BUILTIN"); } set { this["EEM_BUILTIN"] = value; } }
            public string EEM_LAY { get { return Get<string>("EEM_LAY"); } set { this["EEM_LAY"] = value; } }
        }

        public partial class EXPORTSDataTable : TypedTable<EXPORTSRow>
        {
            public EXPORTSDataTable() : base("EXPORTS") { }
            public DataColumn EXP_NAMEColumn { get { return Columns["EXP_NAME"]; } }
            public DataColumn EXP_PATHColumn { get { return Columns["EXP_PATH"]; } }
            public DataColumn EXP_EXTENSIONColumn { get { return Columns["EXP_EXTENSION"]; } }
            public DataColumn EXP_DATASEPARATORColumn { get { return Columns["EXP_DATASEPARATOR"]; } }
            public DataColumn EXP_CULTUREINFOColumn { get { return Columns["EXP_CULTUREINFO"]; } }
            public DataColumn EXP_SPLITFILEONMATERIALSColumn { get { return Columns["EXP_SPLITFILEONMATERIALS"]; } }
            public DataColumn EXP_SQLColumn { get { return Columns["EXP_SQL"]; } }
            public DataColumn EXP_CHK_DIMColumn { get { return Columns["EXP_CHK_DIM"]; } }
            public DataColumn EXP_MIN_DIMColumn { get { return Columns["EXP_MIN_DIM"]; } }
            public DataColumn EXP_SPECIAL_CHARSColumn { get { return Columns["EXP_SPECIAL_CHARS"]; } }
            public DataColumn EXP_SUB_FOLDERColumn { get { return Columns["EXP_SUB_FOLDER"]; } }
            public DataColumn EXP_NOT_EXPORT_NOT_CUTColumn { get { return Columns["EXP_NOT_EXPORT_NOT_CUT"]; } }
            public DataColumn EXP_FNAME_MAT_KEY2Column { get { return Columns["EXP_FNAME_MAT_KEY2"]; } }
            public DataColumn EXP_FNAME_OR_KEYColumn { get { return Columns["EXP_FNAME_OR_KEY"]; } }
            public DataColumn EXP_FNAME_OR_ORDER_NRColumn { get { return Columns["EXP_FNAME_OR_ORDER_NR"]; } }
            public DataColumn EXP_FNAME_OR_CUSTColumn { get { return Columns["EXP_FNAME_OR_CUST"]; } }
            public DataColumn EXP_FNAME_OR_SUBJColumn { get { return Columns["EXP_FNAME_OR_SUBJ"]; } }
            public DataColumn EXP_FNAME_HYPHENColumn { get { return Columns["EXP_FNAME_HYPHEN"]; } }
            public DataColumn EXP_HEADERColumn { get { return Columns["EXP_HEADER"]; } }
            public DataColumn EXP_BSEL_BASEColumn { get { return Columns["EXP_BSEL_BASE"]; } }
            public DataColumn EXP_BSEL_EDGEColumn { get { return Columns["EXP_BSEL_EDGE"]; } }
            public DataColumn EXP_BSEL_SURColumn { get { return Columns["EXP_BSEL_SUR"]; } }
            public DataColumn EXP_BSEL_SOColumn { get { return Columns["EXP_BSEL_SO"]; } }
            public DataColumn EXP_BSEL_BLOK_ELColumn { get { return Columns["EXP_BSEL_BLOK_EL"]; } }
            public DataColumn EXP_BSEL_BLOKColumn { get { return Columns["EXP_BSEL_BLOK"]; } }
            public DataColumn EXP_BSEL_SOHColumn { get { return Columns["EXP_BSEL_SOH"]; } }
            public DataColumn EXP_SUBFOLDER_TYPEColumn { get { return Columns["EXP_SUBFOLDER_TYPE"]; } }
            public DataColumn EXP_USE_MAT_KEY2Column { get { return Columns["EXP_USE_MAT_KEY2"]; } }
            public DataColumn EXP_USE_ELEM_NRColumn { get { return Columns["EXP_USE_ELEM_NR"]; } }
            public DataColumn EXP_USE_MAT_DESCColumn { get { return Columns["EXP_USE_MAT_DESC"]; } }
            public DataColumn EXP_CMD_LINEColumn { get { return Columns["EXP_CMD_LINE"]; } }
            public DataColumn EXP_MATARTColumn { get { return Columns["EXP_MATART"]; } }
            public DataColumn EXP_EXCHANGE_EDGESColumn { get { return Columns["EXP_EXCHANGE_EDGES"]; } }
            public DataColumn EXP_BSEL_CONTIColumn { get { return Columns["EXP_BSEL_CONTI"]; } }
            public DataColumn EXP_DOUBLE_QUOTEColumn { get { return Columns["EXP_DOUBLE_QUOTE"]; } }
            public DataColumn EXP_SAVE_UTFColumn { get { return Columns["EXP_SAVE_UTF"]; } }
            public DataColumn EXP_SPLIT_FILE_LIMITColumn { get { return Columns["EXP_SPLIT_FILE_LIMIT"]; } }
            public DataColumn EXP_REMOVE_SPACESColumn { get { return Columns["EXP_REMOVE_SPACES"]; } }
            public DataColumn EXP_IDColumn { get { return Columns["EXP_ID"]; } }
            public EXPORTSRow NewEXPORTSRow() { return (EXPORTSRow)NewRow(); }
            public void AddEXPORTSRow(EXPORTSRow row) { Rows.Add(row); }
            public void RemoveEXPORTSRow(EXPORTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new EXPORTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EXPORTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("EXP_NAME", typeof(string), 30);
                AddColumn("EXP_PATH", typeof(string), 300);
                AddColumn("EXP_EXTENSION", typeof(string), 4);
                AddColumn("EXP_DATASEPARATOR", typeof(string), 5);
                AddColumn("EXP_CULTUREINFO", typeof(string), 10);
                AddColumn("EXP_SPLITFILEONMATERIALS", typeof(short));
                AddColumn("EXP_SQL", typeof(byte[]));
                AddColumn("EXP_CHK_DIM", typeof(short));
                AddColumn("EXP_MIN_DIM", typeof(decimal));
                AddColumn("EXP_SPECIAL_CHARS", typeof(short));
                AddColumn("EXP_SUB_FOLDER", typeof(short));
                AddColumn("EXP_NOT_EXPORT_NOT_CUT", typeof(short));
                AddColumn("EXP_FNAME_MAT_KEY2", typeof(short));
                AddColumn("EXP_FNAME_OR_KEY", typeof(short));
                AddColumn("EXP_FNAME_OR_ORDER_NR", typeof(short));
                AddColumn("EXP_FNAME_OR_CUST", typeof(short));
                AddColumn("EXP_FNAME_OR_SUBJ", typeof(short));
                AddColumn("EXP_FNAME_HYPHEN", typeof(string), 5);
                AddColumn("EXP_HEADER", typeof(byte[]));
                AddColumn("EXP_BSEL_BASE", typeof(short));
                AddColumn("EXP_BSEL_EDGE", typeof(short));
                AddColumn("EXP_BSEL_SUR", typeof(short));
                AddColumn("EXP_BSEL_SO", typeof(short));
                AddColumn("EXP_BSEL_BLOK_EL", typeof(short));
                AddColumn("EXP_BSEL_BLOK", typeof(short));
                AddColumn("EXP_BSEL_SOH", typeof(short));
                AddColumn("EXP_SUBFOLDER_TYPE", typeof(short));
                AddColumn("EXP_USE_MAT_KEY2", typeof(short));
                AddColumn("EXP_USE_ELEM_NR", typeof(short));
                AddColumn("EXP_USE_MAT_DESC", typeof(short));
                AddColumn("EXP_CMD_LINE", typeof(string), 300);
                AddColumn("EXP_MATART", typeof(byte[]));
                AddColumn("EXP_EXCHANGE_EDGES", typeof(string), 60);
                AddColumn("EXP_BSEL_CONTI", typeof(short));
                AddColumn("EXP_DOUBLE_QUOTE", typeof(short));
                AddColumn("EXP_SAVE_UTF", typeof(short));
                AddColumn("EXP_SPLIT_FILE_LIMIT", typeof(int));
                AddColumn("EXP_REMOVE_SPACES", typeof(short));
                AddColumn("EXP_ID", typeof(int));
            }
        }
        public partial class EXPORTSRow : TypedRow
        {
            internal EXPORTSRow(DataRowBuilder rb) : base(rb) { }
            public string EXP_NAME { get { return Get<string>("EXP_NAME"); } set { this["EXP_NAME"] = value; } }
            public string EXP_PATH { get { return Get<string>("EXP_PATH"); } set { this["EXP_PATH"] = value; } }
            public string EXP_EXTENSION { get { return Get<string>("EXP_EXTENSION"); } set { this["EXP_EXTENSION"] = value; } }
            public string EXP_DATASEPARATOR { get { return Get<string>("EXP_DATASEPARATOR"); } set { this["EXP_DATASEPARATOR"] = value; } }
            public string EXP_CULTUREINFO { get { return Get<string>("EXP_CULTUREINFO"); } set { this["EXP_CULTUREINFO"] = value; } }
            public short EXP_SPLITFILEONMATERIALS { get { return Get<short>("EXP_SPLITFILEONMATERIALS"); } set { this["EXP_SPLITFILEONMATERIALS"] = value; } }
            public byte[] EXP_SQL { get { return Get<byte[]>("EXP_SQL"); } set { this["EXP_SQL"] = value; } }
            public short EXP_CHK_DIM { get { return Get<short>("EXP_CHK_DIM"); } set { this["EXP_CHK_DIM"] = value; } }
            public decimal EXP_MIN_DIM { get { return Get<decimal>("EXP_MIN_DIM"); } set { this["EXP_MIN_DIM"] = value; } }
            public short EXP_SPECIAL_CHARS { get { return Get<short>("EXP_SPECIAL_CHARS"); } set { this["EXP_SPECIAL_CHARS"] = value; } }
            public short EXP_SUB_FOLDER { get { return Get<short>("EXP_SUB_FOLDER"); } set { this["EXP_SUB_FOLDER"] = value; } }
            public short EXP_NOT_EXPORT_NOT_CUT { get { return Get<short>("EXP_NOT_EXPORT_NOT_CUT"); } set { this["EXP_NOT_EXPORT_NOT_CUT"] = value; } }
            public short EXP_FNAME_MAT_KEY2 { get { return Get<short>("EXP_FNAME_MAT_KEY2"); } set { this["EXP_FNAME_MAT_KEY2"] = value; } }
            public short EXP_FNAME_OR_KEY { get { return Get<short>("EXP_FNAME_OR_KEY"); } set { this["EXP_FNAME_OR_KEY"] = value; } }
            public short EXP_FNAME_OR_ORDER_NR { get { return Get<short>("EXP_FNAME_OR_ORDER_NR"); } set { this["EXP_FNAME_OR_ORDER_NR"] = value; } }
            public short EXP_FNAME_OR_CUST { get { return Get<short>("EXP_FNAME_OR_CUST"); } set { this["EXP_FNAME_OR_CUST"] = value; } }
            public short EXP_FNAME_OR_SUBJ { get { return Get<short>("EXP_FNAME_OR_SUBJ"); } set { this["EXP_FNAME_OR_SUBJ"] = value; } }
            public string EXP_FNAME_HYPHEN { get { return Get<string>("EXP_FNAME_HYPHEN"); } set { this["EXP_FNAME_HYPHEN"] = value; } }
            public byte[] EXP_HEADER { get { return Get<byte[]>("EXP_HEADER"); } set { this["EXP_HEADER"] = value; } }
            public short EXP_BSEL_BASE { get { return Get<short>("EXP_BSEL_BASE"); } set { this["EXP_BSEL_BASE"] = value; } }
            public short EXP_BSEL_EDGE { get { return Get<short>("EXP_BSEL_EDGE"); } set { this["EXP_BSEL_EDGE"] = value; } }
            public short EXP_BSEL_SUR { get { return Get<short>("EXP_BSEL_SUR"); } set { this["EXP_BSEL_SUR"] = value; } }
            public short EXP_BSEL_SO { get { return Get<short>("EXP_BSEL_SO"); } set { this["EXP_BSEL_SO"] = value; } }
            public short EXP_BSEL_BLOK_EL { get { return Get<short>("EXP_BSEL_BLOK_EL"); } set { this["EXP_BSEL_BLOK_EL"] = value; } }
            public short EXP_BSEL_BLOK { get { return Get<short>("EXP_BSEL_BLOK"); } set { this["EXP_BSEL_BLOK"] = value; } }
            public short EXP_BSEL_SOH { get { return Get<short>("EXP_BSEL_SOH"); } set { this["EXP_BSEL_SOH"] = value; } }
            public short EXP_SUBFOLDER_TYPE { get { return Get<short>("EXP_SUBFOLDER_TYPE"); } set { this["EXP_SUBFOLDER_TYPE"] = value; } }
            public short EXP_USE_MAT_KEY2 { get { return Get<short>("EXP_USE_MAT_KEY2"); } set { this["EXP_USE_MAT_KEY2"] = value; } }
            public short EXP_USE_ELEM_NR { get { return Get<short>("EXP_USE_ELEM_NR"); } set { this["EXP_USE_ELEM_NR"] = value; } }
            public short EXP_USE_MAT_DESC { get { return Get<short>("EXP_USE_MAT_DESC"); } set { this["EXP_USE_MAT_DESC"] = value; } }
            public string EXP_CMD_LINE { get { return Get<string>("EXP_CMD_LINE"); } set { this["EXP_CMD_LINE"] = value; } }
            public byte[] EXP_MATART { get { return Get<byte[]>("EXP_MATART"); } set { this["EXP_MATART"] = value; } }
            public string EXP_EXCHANGE_EDGES { get { return Get<string>("EXP_EXCHANGE_EDGES"); } set { this["EXP_EXCHANGE_EDGES"] = value; } }
            public short EXP_BSEL_CONTI { get { return Get<short>("EXP_BSEL_CONTI"); } set { this["EXP_BSEL_CONTI"] = value; } }
            public short EXP_DOUBLE_QUOTE { get { return Get<short>("EXP_DOUBLE_QUOTE"); } set { this["EXP_DOUBLE_QUOTE"] = value; } }
            public short EXP_SAVE_UTF { get { return Get<short>("EXP_SAVE_UTF"); } set { this["EXP_SAVE_UTF"] = value; } }
            public int EXP_SPLIT_FILE_LIMIT { get { return Get<int>("EXP_SPLIT_FILE_LIMIT"); } set { this["EXP_SPLIT_FILE_LIMIT"] = value; } }
            public short EXP_REMOVE_SPACES { get { return Get<short>("EXP_REMOVE_SPACES"); } set { this["EXP_REMOVE_SPACES"] = value; } }
            public int EXP_ID { get { return Get<int>("EXP_ID"); } set { this["EXP_ID"] = value; } }
        }

        public partial class EXPORT_ITEMSDataTable : TypedTable<EXPORT_ITEMSRow>
        {
            public EXPORT_ITEMSDataTable() : base("EXPORT_ITEMS") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public EXPORT_ITEMSRow NewEXPORT_ITEMSRow() { return (EXPORT_ITEMSRow)NewRow(); }
            public void AddEXPORT_ITEMSRow(EXPORT_ITEMSRow row) { Rows.Add(row); }
            public void RemoveEXPORT_ITEMSRow(EXPORT_ITEMSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new EXPORT_ITEMSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EXPORT_ITEMSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class EXPORT_ITEMSRow : TypedRow
        {
            internal EXPORT_ITEMSRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class HOLIDAYSDataTable : TypedTable<HOLIDAYSRow>
        {
            public HOLIDAYSDataTable() : base("HOLIDAYS") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public HOLIDAYSRow NewHOLIDAYSRow() { return (HOLIDAYSRow)NewRow(); }
            public void AddHOLIDAYSRow(HOLIDAYSRow row) { Rows.Add(row); }
            public void RemoveHOLIDAYSRow(HOLIDAYSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new HOLIDAYSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HOLIDAYSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class HOLIDAYSRow : TypedRow
        {
            internal HOLIDAYSRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class IMAGESDataTable : TypedTable<IMAGESRow>
        {
            public IMAGESDataTable() : base("IMAGES") { }
            public DataColumn IMG_BLOBColumn { get { return Columns["IMG_BLOB"]; } }
            public DataColumn IMG_FILEColumn { get { return Columns["IMG_FILE"]; } }
            public DataColumn IMG_FOLDERColumn { get { return Columns["IMG_FOLDER"]; } }
            public DataColumn IMG_IDColumn { get { return Columns["IMG_ID"]; } }
            public IMAGESRow NewIMAGESRow() { return (IMAGESRow)NewRow(); }
            public void AddIMAGESRow(IMAGESRow row) { Rows.Add(row); }
            public void RemoveIMAGESRow(IMAGESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new IMAGESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new IMAGESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("IMG_BLOB", typeof(byte[]));
                AddColumn("IMG_FILE", typeof(string), 255);
                AddColumn("IMG_FOLDER", typeof(string), 255);
                AddColumn("IMG_ID", typeof(int));
            }
        }
        public partial class IMAGESRow : TypedRow
        {
            internal IMAGESRow(DataRowBuilder rb) : base(rb) { }
            public byte[] IMG_BLOB { get { return Get<byte[]>("IMG_BLOB"); } set { this["IMG_BLOB"] = value; } }
            public string IMG_FILE { get { return Get<string>("IMG_FILE"); } set { this["IMG_FILE"] = value; } }
            public string IMG_FOLDER { get { return Get<string>("IMG_FOLDER"); } set { this["IMG_FOLDER"] = value; } }
            public int IMG_ID { get { return Get<int>("IMG_ID"); } set { this["IMG_ID"] = value; } }
        }

        public partial class LISTACTIVITIESDataTable : TypedTable<LISTACTIVITIESRow>
        {
            public LISTACTIVITIESDataTable() : base("LISTACTIVITIES") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public LISTACTIVITIESRow NewLISTACTIVITIESRow() { return (LISTACTIVITIESRow)NewRow(); }
            public void AddLISTACTIVITIESRow(LISTACTIVITIESRow row) { Rows.Add(row); }
            public void RemoveLISTACTIVITIESRow(LISTACTIVITIESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new LISTACTIVITIESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LISTACTIVITIESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class LISTACTIVITIESRow : TypedRow
        {
            internal LISTACTIVITIESRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class LISTELEMENTSDataTable : TypedTable<LISTELEMENTSRow>
        {
            public LISTELEMENTSDataTable() : base("LISTELEMENTS") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public DataColumn EL_NRColumn { get { return Columns["EL_NR"]; } }
            public DataColumn POS_KEYColumn { get { return Columns["POS_KEY"]; } }
            public DataColumn EL_KEYColumn { get { return Columns["EL_KEY"]; } }
            public DataColumn EL_DESCColumn { get { return Columns["EL_DESC"]; } }
            public DataColumn MAT1_KEYColumn { get { return Columns["MAT1_KEY"]; } }
            public DataColumn MAT2_KEYColumn { get { return Columns["MAT2_KEY"]; } }
            public DataColumn QTYColumn { get { return Columns["QTY"]; } }
            public DataColumn QTY_ELColumn { get { return Columns["QTY_EL"]; } }
            public DataColumn LEN_ORIGColumn { get { return Columns["LEN_ORIG"]; } }
            public DataColumn WID_ORIGColumn { get { return Columns["WID_ORIG"]; } }
            public DataColumn THK_ORIGColumn { get { return Columns["THK_ORIG"]; } }
            public DataColumn LEN_ELEMColumn { get { return Columns["LEN_ELEM"]; } }
            public DataColumn WID_ELEMColumn { get { return Columns["WID_ELEM"]; } }
            public DataColumn THK_ELEMColumn { get { return Columns["THK_ELEM"]; } }
            public DataColumn LEN_NETOColumn { get { return Columns["LEN_NETO"]; } }
            public DataColumn WID_NETOColumn { get { return Columns["WID_NETO"]; } }
            public DataColumn THK_NETOColumn { get { return Columns["THK_NETO"]; } }
            public DataColumn LEN_BRColumn { get { return Columns["LEN_BR"]; } }
            public DataColumn WID_BRColumn { get { return Columns["WID_BR"]; } }
            public DataColumn THK_BRColumn { get { return Columns["THK_BR"]; } }
            public DataColumn LEN_FORColumn { get { return Columns["LEN_FOR"]; } }
            public DataColumn WID_FORColumn { get { return Columns["WID_FOR"]; } }
            public DataColumn MAT1_QTYColumn { get { return Columns["MAT1_QTY"]; } }
            public DataColumn MAT2_QTYColumn { get { return Columns["MAT2_QTY"]; } }
            public DataColumn QTY_NETOColumn { get { return Columns["QTY_NETO"]; } }
            public DataColumn QTY_BRUTOColumn { get { return Columns["QTY_BRUTO"]; } }
            public DataColumn QTY_ORDERColumn { get { return Columns["QTY_ORDER"]; } }
            public DataColumn WEIGHTColumn { get { return Columns["WEIGHT"]; } }
            public DataColumn EF_MATColumn { get { return Columns["EF_MAT"]; } }
            public DataColumn EB_MATColumn { get { return Columns["EB_MAT"]; } }
            public DataColumn EL_MATColumn { get { return Columns["EL_MAT"]; } }
            public DataColumn ER_MATColumn { get { return Columns["ER_MAT"]; } }
            public DataColumn EF_MAT_WColumn { get { return Columns["EF_MAT_W"]; } }
            public DataColumn EB_MAT_WColumn { get { return Columns["EB_MAT_W"]; } }
            public DataColumn EL_MAT_WColumn { get { return Columns["EL_MAT_W"]; } }
            public DataColumn ER_MAT_WColumn { get { return Columns["ER_MAT_W"]; } }
            public DataColumn EF_THKColumn { get { return Columns["EF_THK"]; } }
            public DataColumn EB_THKColumn { get { return Columns["EB_THK"]; } }
            public DataColumn EL_THKColumn { get { return Columns["EL_THK"]; } }
            public DataColumn ER_THKColumn { get { return Columns["ER_THK"]; } }
            public DataColumn EF_BAColumn { get { return Columns["EF_BA"]; } }
            public DataColumn EB_BAColumn { get { return Columns["EB_BA"]; } }
            public DataColumn EL_BAColumn { get { return Columns["EL_BA"]; } }
            public DataColumn ER_BAColumn { get { return Columns["ER_BA"]; } }
            public DataColumn SF_MATColumn { get { return Columns["SF_MAT"]; } }
            public DataColumn SB_MATColumn { get { return Columns["SB_MAT"]; } }
            public DataColumn USE_SFColumn { get { return Columns["USE_SF"]; } }
            public DataColumn USE_SBColumn { get { return Columns["USE_SB"]; } }
            public DataColumn VF_MATColumn { get { return Columns["VF_MAT"]; } }
            public DataColumn VB_MATColumn { get { return Columns["VB_MAT"]; } }
            public DataColumn CORNER1Column { get { return Columns["CORNER1"]; } }
            public DataColumn CORNER2Column { get { return Columns["CORNER2"]; } }
            public DataColumn CORNER3Column { get { return Columns["CORNER3"]; } }
            public DataColumn CORNER4Column { get { return Columns["CORNER4"]; } }
            public DataColumn KSColumn { get { return Columns["KS"]; } }
            public DataColumn TEXTUREColumn { get { return Columns["TEXTURE"]; } }
            public DataColumn CNCColumn { get { return Columns["CNC"]; } }
            public DataColumn SAWColumn { get { return Columns["SAW"]; } }
            public DataColumn PRODUCTION_TYPEColumn { get { return Columns["PRODUCTION_TYPE"]; } }
            public DataColumn MUL_WITH_POSQTYColumn { get { return Columns["MUL_WITH_POSQTY"]; } }
            public DataColumn PLAN_NRColumn { get { return Columns["PLAN_NR"]; } }
            public DataColumn REMARK1Column { get { return Columns["REMARK1"]; } }
            public DataColumn REMARK2Column { get { return Columns["REMARK2"]; } }
            public DataColumn REMARK3Column { get { return Columns["REMARK3"]; } }
            public DataColumn CNC_FIELDColumn { get { return Columns["CNC_FIELD"]; } }
            public DataColumn CNC_FIELD2Column { get { return Columns["CNC_FIELD2"]; } }
            public DataColumn BLOK_IDColumn { get { return Columns["BLOK_ID"]; } }
            public DataColumn BLOK_ELEM_IDColumn { get { return Columns["BLOK_ELEM_ID"]; } }
            public DataColumn CNCLISTColumn { get { return Columns["CNCLIST"]; } }
            public DataColumn SESSION_IDColumn { get { return Columns["SESSION_ID"]; } }
            public DataColumn BUILTINColumn { get { return Columns["BUILTIN"]; } }
            public DataColumn PICTUREColumn { get { return Columns["PICTURE"]; } }
            public DataColumn LAYColumn { get { return Columns["LAY"]; } }
            public DataColumn OR_KEYColumn { get { return Columns["OR_KEY"]; } }
            public DataColumn MON_OD_LLColumn { get { return Columns["MON_OD_LL"]; } }
            public DataColumn MON_OD_LRColumn { get { return Columns["MON_OD_LR"]; } }
            public DataColumn MON_OD_WFColumn { get { return Columns["MON_OD_WF"]; } }
            public DataColumn MON_OD_WBColumn { get { return Columns["MON_OD_WB"]; } }
            public DataColumn COR_OD_LLColumn { get { return Columns["COR_OD_LL"]; } }
            public DataColumn COR_OD_LRColumn { get { return Columns["COR_OD_LR"]; } }
            public DataColumn COR_OD_WFColumn { get { return Columns["COR_OD_WF"]; } }
            public DataColumn COR_OD_WBColumn { get { return Columns["COR_OD_WB"]; } }
            public DataColumn COR_OD_TColumn { get { return Columns["COR_OD_T"]; } }
            public DataColumn IDXColumn { get { return Columns["IDX"]; } }
            public DataColumn SF2_MATColumn { get { return Columns["SF2_MAT"]; } }
            public DataColumn SB2_MATColumn { get { return Columns["SB2_MAT"]; } }
            public DataColumn AUTO_OD_LLColumn { get { return Columns["AUTO_OD_LL"]; } }
            public DataColumn AUTO_OD_LRColumn { get { return Columns["AUTO_OD_LR"]; } }
            public DataColumn AUTO_OD_WFColumn { get { return Columns["AUTO_OD_WF"]; } }
            public DataColumn AUTO_OD_WBColumn { get { return Columns["AUTO_OD_WB"]; } }
            public DataColumn EF_LENPColumn { get { return Columns["EF_LENP"]; } }
            public DataColumn EB_LENPColumn { get { return Columns["EB_LENP"]; } }
            public DataColumn EL_LENPColumn { get { return Columns["EL_LENP"]; } }
            public DataColumn ER_LENPColumn { get { return Columns["ER_LENP"]; } }
            public DataColumn EF_RIBColumn { get { return Columns["EF_RIB"]; } }
            public DataColumn EB_RIBColumn { get { return Columns["EB_RIB"]; } }
            public DataColumn EL_RIBColumn { get { return Columns["EL_RIB"]; } }
            public DataColumn ER_RIBColumn { get { return Columns["ER_RIB"]; } }
            public DataColumn ELEM_KEY2Column { get { return Columns["ELEM_KEY2"]; } }
            public DataColumn MAT1_THKColumn { get { return Columns["MAT1_THK"]; } }
            public DataColumn MAT2_THKColumn { get { return Columns["MAT2_THK"]; } }
            public DataColumn EF_ETColumn { get { return Columns["EF_ET"]; } }
            public DataColumn EB_ETColumn { get { return Columns["EB_ET"]; } }
            public DataColumn EL_ETColumn { get { return Columns["EL_ET"]; } }
            public DataColumn ER_ETColumn { get { return Columns["ER_ET"]; } }
            public DataColumn EF_CNCColumn { get { return Columns["EF_CNC"]; } }
            public DataColumn EB_CNCColumn { get { return Columns["EB_CNC"]; } }
            public DataColumn EL_CNCColumn { get { return Columns["EL_CNC"]; } }
            public DataColumn ER_CNCColumn { get { return Columns["ER_CNC"]; } }
            public DataColumn BOXColumn { get { return Columns["BOX"]; } }
            public DataColumn BOX2Column { get { return Columns["BOX2"]; } }
            public DataColumn DIFF_FACColumn { get { return Columns["DIFF_FAC"]; } }
            public DataColumn MC3DColumn { get { return Columns["MC3D"]; } }
            public DataColumn CNC_PROGColumn { get { return Columns["CNC_PROG"]; } }
            public DataColumn CNC_PROG2Column { get { return Columns["CNC_PROG2"]; } }
            public DataColumn CNC_PROG3Column { get { return Columns["CNC_PROG3"]; } }
            public DataColumn CNC_PROG4Column { get { return Columns["CNC_PROG4"]; } }
            public DataColumn EF_CNC_PROGColumn { get { return Columns["EF_CNC_PROG"]; } }
            public DataColumn EB_CNC_PROGColumn { get { return Columns["EB_CNC_PROG"]; } }
            public DataColumn EL_CNC_PROGColumn { get { return Columns["EL_CNC_PROG"]; } }
            public DataColumn ER_CNC_PROGColumn { get { return Columns["ER_CNC_PROG"]; } }
            public DataColumn SURFACEColumn { get { return Columns["SURFACE"]; } }
            public DataColumn SUR_RADColumn { get { return Columns["SUR_RAD"]; } }
            public DataColumn NDColumn { get { return Columns["ND"]; } }
            public DataColumn QTY_WEIGHTColumn { get { return Columns["QTY_WEIGHT"]; } }
            public DataColumn TREE_NAMEColumn { get { return Columns["TREE_NAME"]; } }
            public DataColumn TREE_INFOColumn { get { return Columns["TREE_INFO"]; } }
            public DataColumn AUTOColumn { get { return Columns["AUTO"]; } }
            public DataColumn ELEM_TYPEColumn { get { return Columns["ELEM_TYPE"]; } }
            public DataColumn PICTURE_FILEColumn { get { return Columns["PICTURE_FILE"]; } }
            public DataColumn PICTURE_FILE2Column { get { return Columns["PICTURE_FILE2"]; } }
            public DataColumn EL_TYPEColumn { get { return Columns["EL_TYPE"]; } }
            public LISTELEMENTSRow NewLISTELEMENTSRow() { return (LISTELEMENTSRow)NewRow(); }
            public void AddLISTELEMENTSRow(LISTELEMENTSRow row) { Rows.Add(row); }
            public void RemoveLISTELEMENTSRow(LISTELEMENTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new LISTELEMENTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LISTELEMENTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
                AddColumn("EL_NR", typeof(short));
                AddColumn("POS_KEY", typeof(string), 13);
                AddColumn("EL_KEY", typeof(string), 25);
                AddColumn("EL_DESC", typeof(string), 60);
                AddColumn("MAT1_KEY", typeof(string), 25);
                AddColumn("MAT2_KEY", typeof(string), 25);
                AddColumn("QTY", typeof(decimal));
                AddColumn("QTY_EL", typeof(decimal));
                AddColumn("LEN_ORIG", typeof(decimal));
                AddColumn("WID_ORIG", typeof(decimal));
                AddColumn("THK_ORIG", typeof(decimal));
                AddColumn("LEN_ELEM", typeof(decimal));
                AddColumn("WID_ELEM", typeof(decimal));
                AddColumn("THK_ELEM", typeof(decimal));
                AddColumn("LEN_NETO", typeof(decimal));
                AddColumn("WID_NETO", typeof(decimal));
                AddColumn("THK_NETO", typeof(decimal));
                AddColumn("LEN_BR", typeof(decimal));
                AddColumn("WID_BR", typeof(decimal));
                AddColumn("THK_BR", typeof(decimal));
                AddColumn("LEN_FOR", typeof(decimal));
                AddColumn("WID_FOR", typeof(decimal));
                AddColumn("MAT1_QTY", typeof(decimal));
                AddColumn("MAT2_QTY", typeof(decimal));
                AddColumn("QTY_NETO", typeof(decimal));
                AddColumn("QTY_BRUTO", typeof(decimal));
                AddColumn("QTY_ORDER", typeof(decimal));
                AddColumn("WEIGHT", typeof(decimal));
                AddColumn("EF_MAT", typeof(string), 25);
                AddColumn("EB_MAT", typeof(string), 25);
                AddColumn("EL_MAT", typeof(string), 25);
                AddColumn("ER_MAT", typeof(string), 25);
                AddColumn("EF_MAT_W", typeof(string), 25);
                AddColumn("EB_MAT_W", typeof(string), 25);
                AddColumn("EL_MAT_W", typeof(string), 25);
                AddColumn("ER_MAT_W", typeof(string), 25);
                AddColumn("EF_THK", typeof(decimal));
                AddColumn("EB_THK", typeof(decimal));
                AddColumn("EL_THK", typeof(decimal));
                AddColumn("ER_THK", typeof(decimal));
                AddColumn("EF_BA", typeof(short));
                AddColumn("EB_BA", typeof(short));
                AddColumn("EL_BA", typeof(short));
                AddColumn("ER_BA", typeof(short));
                AddColumn("SF_MAT", typeof(string), 25);
                AddColumn("SB_MAT", typeof(string), 25);
                AddColumn("USE_SF", typeof(short));
                AddColumn("USE_SB", typeof(short));
                AddColumn("VF_MAT", typeof(string), 25);
                AddColumn("VB_MAT", typeof(string), 25);
                AddColumn("CORNER1", typeof(short));
                AddColumn("CORNER2", typeof(short));
                AddColumn("CORNER3", typeof(short));
                AddColumn("CORNER4", typeof(short));
                AddColumn("KS", typeof(short));
                AddColumn("TEXTURE", typeof(short));
                AddColumn("CNC", typeof(short));
                AddColumn("SAW", typeof(short));
                AddColumn("PRODUCTION_TYPE", typeof(short));
                AddColumn("MUL_WITH_POSQTY", typeof(short));
                AddColumn("PLAN_NR", typeof(string), 30);
                AddColumn("REMARK1", typeof(string), 60);
                AddColumn("REMARK2", typeof(string), 60);
                AddColumn("REMARK3", typeof(string), 60);
                AddColumn("CNC_FIELD", typeof(string), 5);
                AddColumn("CNC_FIELD2", typeof(string), 5);
                AddColumn("BLOK_ID", typeof(string), 5);
                AddColumn("BLOK_ELEM_ID", typeof(string), 5);
                AddColumn("CNCLIST", typeof(string), 30);
                AddColumn("SESSION_ID", typeof(int));
                AddColumn("BUILTIN", typeof(short));
                AddColumn("PICTURE", typeof(byte[]));
                AddColumn("LAY", typeof(string), 3);
                AddColumn("OR_KEY", typeof(string), 20);
                AddColumn("MON_OD_LL", typeof(decimal));
                AddColumn("MON_OD_LR", typeof(decimal));
                AddColumn("MON_OD_WF", typeof(decimal));
                AddColumn("MON_OD_WB", typeof(decimal));
                AddColumn("COR_OD_LL", typeof(decimal));
                AddColumn("COR_OD_LR", typeof(decimal));
                AddColumn("COR_OD_WF", typeof(decimal));
                AddColumn("COR_OD_WB", typeof(decimal));
                AddColumn("COR_OD_T", typeof(decimal));
                AddColumn("IDX", typeof(int));
                AddColumn("SF2_MAT", typeof(string), 25);
                AddColumn("SB2_MAT", typeof(string), 25);
                AddColumn("AUTO_OD_LL", typeof(decimal));
                AddColumn("AUTO_OD_LR", typeof(decimal));
                AddColumn("AUTO_OD_WF", typeof(decimal));
                AddColumn("AUTO_OD_WB", typeof(decimal));
                AddColumn("EF_LENP", typeof(decimal));
                AddColumn("EB_LENP", typeof(decimal));
                AddColumn("EL_LENP", typeof(decimal));
                AddColumn("ER_LENP", typeof(decimal));
                AddColumn("EF_RIB", typeof(decimal));
                AddColumn("EB_RIB", typeof(decimal));
                AddColumn("EL_RIB", typeof(decimal));
                AddColumn("ER_RIB", typeof(decimal));
                AddColumn("ELEM_KEY2", typeof(string), 25);
                AddColumn("MAT1_THK", typeof(decimal));
                AddColumn("MAT2_THK", typeof(decimal));
                AddColumn("EF_ET", typeof(string), 15);
                AddColumn("EB_ET", typeof(string), 15);
                AddColumn("EL_ET", typeof(string), 15);
                AddColumn("ER_ET", typeof(string), 15);
                AddColumn("EF_CNC", typeof(short));
                AddColumn("EB_CNC", typeof(short));
                AddColumn("EL_CNC", typeof(short));
                AddColumn("ER_CNC", typeof(short));
                AddColumn("BOX", typeof(string), 30);
                AddColumn("BOX2", typeof(string), 30);
                AddColumn("DIFF_FAC", typeof(decimal));
                AddColumn("MC3D", typeof(short));
                AddColumn("CNC_PROG", typeof(string), 60);
                AddColumn("CNC_PROG2", typeof(string), 60);
                AddColumn("CNC_PROG3", typeof(string), 60);
                AddColumn("CNC_PROG4", typeof(string), 60);
                AddColumn("EF_CNC_PROG", typeof(string), 30);
                AddColumn("EB_CNC_PROG", typeof(string), 30);
                AddColumn("EL_CNC_PROG", typeof(string), 30);
                AddColumn("ER_CNC_PROG", typeof(string), 30);
                AddColumn("SURFACE", typeof(short));
                AddColumn("SUR_RAD", typeof(decimal));
                AddColumn("ND", typeof(short));
                AddColumn("QTY_WEIGHT", typeof(decimal));
                AddColumn("TREE_NAME", typeof(string), 30);
                AddColumn("TREE_INFO", typeof(string), 60);
                AddColumn("AUTO", typeof(short));
                AddColumn("ELEM_TYPE", typeof(short));
                AddColumn("PICTURE_FILE", typeof(string), 300);
                AddColumn("PICTURE_FILE2", typeof(string), 300);
                AddColumn("EL_TYPE", typeof(int));
            }
        }
        public partial class LISTELEMENTSRow : TypedRow
        {
            internal LISTELEMENTSRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
            public short EL_NR { get { return Get<short>("EL_NR"); } set { this["EL_NR"] = value; } }
            public string POS_KEY { get { return Get<string>("POS_KEY"); } set { this["POS_KEY"] = value; } }
            public string EL_KEY { get { return Get<string>("EL_KEY"); } set { this["EL_KEY"] = value; } }
            public string EL_DESC { get { return Get<string>("EL_DESC"); } set { this["EL_DESC"] = value; } }
            public string MAT1_KEY { get { return Get<string>("MAT1_KEY"); } set { this["MAT1_KEY"] = value; } }
            public string MAT2_KEY { get { return Get<string>("MAT2_KEY"); } set { this["MAT2_KEY"] = value; } }
            public decimal QTY { get { return Get<decimal>("QTY"); } set { this["QTY"] = value; } }
            public decimal QTY_EL { get { return Get<decimal>("QTY_EL"); } set { this["QTY_EL"] = value; } }
            public decimal LEN_ORIG { get { return Get<decimal>("LEN_ORIG"); } set { this["LEN_ORIG"] = value; } }
            public decimal WID_ORIG { get { return Get<decimal>("WID_ORIG"); } set { this["WID_ORIG"] = value; } }
            public decimal THK_ORIG { get { return Get<decimal>("THK_ORIG"); } set { this["THK_ORIG"] = value; } }
            public decimal LEN_ELEM { get { return Get<decimal>("LEN_ELEM"); } set { this["LEN_ELEM"] = value; } }
            public decimal WID_ELEM { get { return Get<decimal>("WID_ELEM"); } set { this["WID_ELEM"] = value; } }
            public decimal THK_ELEM { get { return Get<decimal>("THK_ELEM"); } set { this["THK_ELEM"] = value; } }
            public decimal LEN_NETO { get { return Get<decimal>("LEN_NETO"); } set { this["LEN_NETO"] = value; } }
            public decimal WID_NETO { get { return Get<decimal>("WID_NETO"); } set { this["WID_NETO"] = value; } }
            public decimal THK_NETO { get { return Get<decimal>("THK_NETO"); } set { this["THK_NETO"] = value; } }
            public decimal LEN_BR { get { return Get<decimal>("LEN_BR"); } set { this["LEN_BR"] = value; } }
            public decimal WID_BR { get { return Get<decimal>("WID_BR"); } set { this["WID_BR"] = value; } }
            public decimal THK_BR { get { return Get<decimal>("THK_BR"); } set { this["THK_BR"] = value; } }
            public decimal LEN_FOR { get { return Get<decimal>("LEN_FOR"); } set { this["LEN_FOR"] = value; } }
            public decimal WID_FOR { get { return Get<decimal>("WID_FOR"); } set { this["WID_FOR"] = value; } }
            public decimal MAT1_QTY { get { return Get<decimal>("MAT1_QTY"); } set { this["MAT1_QTY"] = value; } }
            public decimal MAT2_QTY { get { return Get<decimal>("MAT2_QTY"); } set { this["MAT2_QTY"] = value; } }
            public decimal QTY_NETO { get { return Get<decimal>("QTY_NETO"); } set { this["QTY_NETO"] = value; } }
            public decimal QTY_BRUTO { get { return Get<decimal>("QTY_BRUTO"); } set { this["QTY_BRUTO"] = value; } }
            public decimal QTY_ORDER { get { return Get<decimal>("QTY_ORDER"); } set { this["QTY_ORDER"] = value; } }
            public decimal WEIGHT { get { return Get<decimal>("WEIGHT"); } set { this["WEIGHT"] = value; } }
            public string EF_MAT { get { return Get<string>("EF_MAT"); } set { this["EF_MAT"] = value; } }
            public string EB_MAT { get { return Get<string>("EB_MAT"); } set { this["EB_MAT"] = value; } }
            public string EL_MAT { get { return Get<string>("EL_MAT"); } set { this["EL_MAT"] = value; } }
            public string ER_MAT { get { return Get<string>("ER_MAT"); } set { this["ER_MAT"] = value; } }
            public string EF_MAT_W { get { return Get<string>("EF_MAT_W"); } set { this["EF_MAT_W"] = value; } }
            public string EB_MAT_W { get { return Get<string>("EB_MAT_W"); } set { this["EB_MAT_W"] = value; } }
            public string EL_MAT_W { get { return Get<string>("EL_MAT_W"); } set { this["EL_MAT_W"] = value; } }
            public string ER_MAT_W { get { return Get<string>("ER_MAT_W"); } set { this["ER_MAT_W"] = value; } }
            public decimal EF_THK { get { return Get<decimal>("EF_THK"); } set { this["EF_THK"] = value; } }
            public decimal EB_THK { get { return Get<decimal>("EB_THK"); } set { this["EB_THK"] = value; } }
            public decimal EL_THK { get { return Get<decimal>("EL_THK"); } set { this["EL_THK"] = value; } }
            public decimal ER_THK { get { return Get<decimal>("ER_THK"); } set { this["ER_THK"] = value; } }
            public short EF_BA { get { return Get<short>("EF_BA"); } set { this["EF_BA"] = value; } }
            public short EB_BA { get { return Get<short>("EB_BA"); } set { this["EB_BA"] = value; } }
            public short EL_BA { get { return Get<short>("EL_BA"); } set { this["EL_BA"] = value; } }
            public short ER_BA { get { return Get<short>("ER_BA"); } set { this["ER_BA"] = value; } }
            public string SF_MAT { get { return Get<string>("SF_MAT"); } set { this["SF_MAT"] = value; } }
            public string SB_MAT { get { return Get<string>("SB_MAT"); } set { this["SB_MAT"] = value; } }
            public short USE_SF { get { return Get<short>("USE_SF"); } set { this["USE_SF"] = value; } }
            public short USE_SB { get { return Get<short>("USE_SB"); } set { this["USE_SB"] = value; } }
            public string VF_MAT { get { return Get<string>("VF_MAT"); } set { this["VF_MAT"] = value; } }
            public string VB_MAT { get { return Get<string>("VB_MAT"); } set { this["VB_MAT"] = value; } }
            public short CORNER1 { get { return Get<short>("CORNER1"); } set { this["CORNER1"] = value; } }
            public short CORNER2 { get { return Get<short>("CORNER2"); } set { this["CORNER2"] = value; } }
            public short CORNER3 { get { return Get<short>("CORNER3"); } set { this["CORNER3"] = value; } }
            public short CORNER4 { get { return Get<short>("CORNER4"); } set { this["CORNER4"] = value; } }
            public short KS { get { return Get<short>("KS"); } set { this["KS"] = value; } }
            public short TEXTURE { get { return Get<short>("TEXTURE"); } set { this["TEXTURE"] = value; } }
            public short CNC { get { return Get<short>("CNC"); } set { this["CNC"] = value; } }
            public short SAW { get { return Get<short>("SAW"); } set { this["SAW"] = value; } }
            public short PRODUCTION_TYPE { get { return Get<short>("PRODUCTION_TYPE"); } set { this["PRODUCTION_TYPE"] = value; } }
            public short MUL_WITH_POSQTY { get { return Get<short>("MUL_WITH_POSQTY"); } set { this["MUL_WITH_POSQTY"] = value; } }
            public string PLAN_NR { get { return Get<string>("PLAN_NR"); } set { this["PLAN_NR"] = value; } }
            public string REMARK1 { get { return Get<string>("REMARK1"); } set { this["REMARK1"] = value; } }
            public string REMARK2 { get { return Get<string>("REMARK2"); } set { this["REMARK2"] = value; } }
            public string REMARK3 { get { return Get<string>("REMARK3"); } set { this["REMARK3"] = value; } }
            public string CNC_FIELD { get { return Get<string>("CNC_FIELD"); } set { this["CNC_FIELD"] = value; } }
            public string CNC_FIELD2 { get { return Get<string>("CNC_FIELD2"); } set { this["CNC_FIELD2"] = value; } }
            public string BLOK_ID { get { return Get<string>("BLOK_ID"); } set { this["BLOK_ID"] = value; } }
            public string BLOK_ELEM_ID { get { return Get<string>("BLOK_ELEM_ID"); } set { this["BLOK_ELEM_ID"] = value; } }
            public string CNCLIST { get { return Get<string>("CNCLIST"); } set { this["CNCLIST"] = value; } }
            public int SESSION_ID { get { return Get<int>("SESSION_ID"); } set { this["SESSION_ID"] = value; } }
            public short BUILTIN { get { return Get<short>("BUILTIN"); } set { this["BUILTIN"] = value; } }
            public byte[] PICTURE { get { return Get<byte[]>("PICTURE"); } set { this["PICTURE"] = value; } }
            public string LAY { get { return Get<string>("LAY"); } set { this["LAY"] = value; } }
            public string OR_KEY { get { return Get<string>("OR_KEY"); } set { this["OR_KEY"] = value; } }
            public decimal MON_OD_LL { get { return Get<decimal>("MON_OD_LL"); } set { this["MON_OD_LL"] = value; } }
            public decimal MON_OD_LR { get { return Get<decimal>("MON_OD_LR"); } set { this["MON_OD_LR"] = value; } }
            public decimal MON_OD_WF { get { return Get<decimal>("MON_OD_WF"); } set { this["MON_OD_WF"] = value; } }
            public decimal MON_OD_WB { get { return Get<decimal>("MON_OD_WB"); } set { this["MON_OD_WB"] = value; } }
            public decimal COR_OD_LL { get { return Get<decimal>("COR_OD_LL"); } set { this["COR_OD_LL"] = value; } }
            public decimal COR_OD_LR { get { return Get<decimal>("COR_OD_LR"); } set { this["COR_OD_LR"] = value; } }
            public decimal COR_OD_WF { get { return Get<decimal>("COR_OD_WF"); } set { this["COR_OD_WF"] = value; } }
            public decimal COR_OD_WB { get { return Get<decimal>("COR_OD_WB"); } set { this["COR_OD_WB"] = value; } }
            public decimal COR_OD_T { get { return Get<decimal>("COR_OD_T"); } set { this["COR_OD_T"] = value; } }
            public int IDX { get { return Get<int>("IDX"); } set { this["IDX"] = value; } }
            public string SF2_MAT { get { return Get<string>("SF2_MAT"); } set { this["SF2_MAT"] = value; } }
            public string SB2_MAT { get { return Get<string>("SB2_MAT"); } set { this["SB2_MAT"] = value; } }
            public decimal AUTO_OD_LL { get { return Get<decimal>("AUTO_OD_LL"); } set { this["AUTO_OD_LL"] = value; } }
            public decimal AUTO_OD_LR { get { return Get<decimal>("AUTO_OD_LR"); } set { this["AUTO_OD_LR"] = value; } }
            public decimal AUTO_OD_WF { get { return Get<decimal>("AUTO_OD_WF"); } set { this["AUTO_OD_WF"] = value; } }
            public decimal AUTO_OD_WB { get { return Get<decimal>("AUTO_OD_WB"); } set { this["AUTO_OD_WB"] = value; } }
            public decimal EF_LENP { get { return Get<decimal>("EF_LENP"); } set { this["EF_LENP"] = value; } }
            public decimal EB_LENP { get { return Get<decimal>("EB_LENP"); } set { this["EB_LENP"] = value; } }
            public decimal EL_LENP { get { return Get<decimal>("EL_LENP"); } set { this["EL_LENP"] = value; } }
            public decimal ER_LENP { get { return Get<decimal>("ER_LENP"); } set { this["ER_LENP"] = value; } }
            public decimal EF_RIB { get { return Get<decimal>("EF_RIB"); } set { this["EF_RIB"] = value; } }
            public decimal EB_RIB { get { return Get<decimal>("EB_RIB"); } set { this["EB_RIB"] = value; } }
            public decimal EL_RIB { get { return Get<decimal>("EL_RIB"); } set { this["EL_RIB"] = value; } }
            public decimal ER_RIB { get { return Get<decimal>("ER_RIB"); } set { this["ER_RIB"] = value; } }
            public string ELEM_KEY2 { get { return Get<string>("ELEM_KEY2"); } set { this["ELEM_KEY2"] = value; } }
            public decimal MAT1_THK { get { return Get<decimal>("MAT1_THK"); } set { this["MAT1_THK"] = value; } }
            public decimal MAT2_THK { get { return Get<decimal>("MAT2_THK"); } set { this["MAT2_THK"] = value; } }
            public string EF_ET { get { return Get<string>("EF_ET"); } set { this["EF_ET"] = value; } }
            public string EB_ET { get { return Get<string>("EB_ET"); } set { this["EB_ET"] = value; } }
            public string EL_ET { get { return Get<string>("EL_ET"); } set { this["EL_ET"] = value; } }
            public string ER_ET { get { return Get<string>("ER_ET"); } set { this["ER_ET"] = value; } }
            public short EF_CNC { get { return Get<short>("EF_CNC"); } set { this["EF_CNC"] = value; } }
            public short EB_CNC { get { return Get<short>("EB_CNC"); } set { this["EB_CNC"] = value; } }
            public short EL_CNC { get { return Get<short>("EL_CNC"); } set { this["EL_CNC"] = value; } }
            public short ER_CNC { get { return Get<short>("ER_CNC"); } set { this["ER_CNC"] = value; } }
            public string BOX { get { return Get<string>("BOX"); } set { this["BOX"] = value; } }
            public string BOX2 { get { return Get<string>("BOX2"); } set { this["BOX2"] = value; } }
            public decimal DIFF_FAC { get { return Get<decimal>("DIFF_FAC"); } set { this["DIFF_FAC"] = value; } }
            public short MC3D { get { return Get<short>("MC3D"); } set { this["MC3D"] = value; } }
            public string CNC_PROG { get { return Get<string>("CNC_PROG"); } set { this["CNC_PROG"] = value; } }
            public string CNC_PROG2 { get { return Get<string>("CNC_PROG2"); } set { this["CNC_PROG2"] = value; } }
            public string CNC_PROG3 { get { return Get<string>("CNC_PROG3"); } set { this["CNC_PROG3"] = value; } }
            public string CNC_PROG4 { get { return Get<string>("CNC_PROG4"); } set { this["CNC_PROG4"] = value; } }
            public string EF_CNC_PROG { get { return Get<string>("EF_CNC_PROG"); } set { this["EF_CNC_PROG"] = value; } }
            public string EB_CNC_PROG { get { return Get<string>("EB_CNC_PROG"); } set { this["EB_CNC_PROG"] = value; } }
            public string EL_CNC_PROG { get { return Get<string>("EL_CNC_PROG"); } set { this["EL_CNC_PROG"] = value; } }
            public string ER_CNC_PROG { get { return Get<string>("ER_CNC_PROG"); } set { this["ER_CNC_PROG"] = value; } }
            public short SURFACE { get { return Get<short>("SURFACE"); } set { this["SURFACE"] = value; } }
            public decimal SUR_RAD { get { return Get<decimal>("SUR_RAD"); } set { this["SUR_RAD"] = value; } }
            public short ND { get { return Get<short>("ND"); } set { this["ND"] = value; } }
            public decimal QTY_WEIGHT { get { return Get<decimal>("QTY_WEIGHT"); } set { this["QTY_WEIGHT"] = value; } }
            public string TREE_NAME { get { return Get<string>("TREE_NAME"); } set { this["TREE_NAME"] = value; } }
            public string TREE_INFO { get { return Get<string>("TREE_INFO"); } set { this["TREE_INFO"] = value; } }
            public short AUTO { get { return Get<short>("AUTO"); } set { this["AUTO"] = value; } }
            public short ELEM_TYPE { get { return Get<short>("ELEM_TYPE"); } set { this["ELEM_TYPE"] = value; } }
            public string PICTURE_FILE { get { return Get<string>("PICTURE_FILE"); } set { this["PICTURE_FILE"] = value; } }
            public string PICTURE_FILE2 { get { return Get<string>("PICTURE_FILE2"); } set { this["PICTURE_FILE2"] = value; } }
            public int EL_TYPE { get { return Get<int>("EL_TYPE"); } set { this["EL_TYPE"] = value; } }
        }

        public partial class LISTSDataTable : TypedTable<LISTSRow>
        {
            public LISTSDataTable() : base("LISTS") { }
            public DataColumn LIST_IDColumn { get { return Columns["LIST_ID"]; } }
            public DataColumn LIST_ARTColumn { get { return Columns["LIST_ART"]; } }
            public DataColumn LIST_FRXColumn { get { return Columns["LIST_FRX"]; } }
            public DataColumn LIST_SQL1Column { get { return Columns["LIST_SQL1"]; } }
            public DataColumn LIST_SQL2Column { get { return Columns["LIST_SQL2"]; } }
            public DataColumn LIST_TYPEColumn { get { return Columns["LIST_TYPE"]; } }
            public DataColumn LIST_DATA2_DETAILColumn { get { return Columns["LIST_DATA2_DETAIL"]; } }
            public DataColumn LIST_ADD_EMPTYColumn { get { return Columns["LIST_ADD_EMPTY"]; } }
            public DataColumn LIST_BSEL_BASEColumn { get { return Columns["LIST_BSEL_BASE"]; } }
            public DataColumn LIST_BSEL_EDGEColumn { get { return Columns["LIST_BSEL_EDGE"]; } }
            public DataColumn LIST_BSEL_SURColumn { get { return Columns["LIST_BSEL_SUR"]; } }
            public DataColumn LIST_BSEL_SOColumn { get { return Columns["LIST_BSEL_SO"]; } }
            public DataColumn LIST_BSEL_BLOK_ELColumn { get { return Columns["LIST_BSEL_BLOK_EL"]; } }
            public DataColumn LIST_BSEL_BLOKColumn { get { return Columns["LIST_BSEL_BLOK"]; } }
            public DataColumn LIST_BSEL_SOHColumn { get { return Columns["LIST_BSEL_SOH"]; } }
            public DataColumn LIST_NAME_SLOColumn { get { return Columns["LIST_NAME_SLO"]; } }
            public DataColumn LIST_NAME_HRVColumn { get { return Columns["LIST_NAME_HRV"]; } }
            public DataColumn LIST_NAME_DEUColumn { get { return Columns["LIST_NAME_DEU"]; } }
            public DataColumn LIST_NAME_ENGColumn { get { return Columns["LIST_NAME_ENG"]; } }
            public DataColumn LIST_DESC_SLOColumn { get { return Columns["LIST_DESC_SLO"]; } }
            public DataColumn LIST_DESC_HRVColumn { get { return Columns["LIST_DESC_HRV"]; } }
            public DataColumn LIST_DESC_DEUColumn { get { return Columns["LIST_DESC_DEU"]; } }
            public DataColumn LIST_DESC_ENGColumn { get { return Columns["LIST_DESC_ENG"]; } }
            public DataColumn LIST_MATART_SLOColumn { get { return Columns["LIST_MATART_SLO"]; } }
            public DataColumn LIST_MATART_HRVColumn { get { return Columns["LIST_MATART_HRV"]; } }
            public DataColumn LIST_MATART_DEUColumn { get { return Columns["LIST_MATART_DEU"]; } }
            public DataColumn LIST_MATART_ENGColumn { get { return Columns["LIST_MATART_ENG"]; } }
            public DataColumn LIST_EXTENSIONColumn { get { return Columns["LIST_EXTENSION"]; } }
            public DataColumn LIST_DATASEPARATORColumn { get { return Columns["LIST_DATASEPARATOR"]; } }
            public DataColumn LIST_FNAME_FROM_ORDERColumn { get { return Columns["LIST_FNAME_FROM_ORDER"]; } }
            public DataColumn LIST_BSEL_CONTIColumn { get { return Columns["LIST_BSEL_CONTI"]; } }
            public DataColumn LIST_NAMEColumn { get { return Columns["LIST_NAME"]; } }
            public DataColumn LIST_DESCColumn { get { return Columns["LIST_DESC"]; } }
            public LISTSRow NewLISTSRow() { return (LISTSRow)NewRow(); }
            public void AddLISTSRow(LISTSRow row) { Rows.Add(row); }
            public void RemoveLISTSRow(LISTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new LISTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LISTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("LIST_ID", typeof(int));
                AddColumn("LIST_ART", typeof(short));
                AddColumn("LIST_FRX", typeof(string), 60);
                AddColumn("LIST_SQL1", typeof(byte[]));
                AddColumn("LIST_SQL2", typeof(byte[]));
                AddColumn("LIST_TYPE", typeof(short));
                AddColumn("LIST_DATA2_DETAIL", typeof(short));
                AddColumn("LIST_ADD_EMPTY", typeof(short));
                AddColumn("LIST_BSEL_BASE", typeof(short));
                AddColumn("LIST_BSEL_EDGE", typeof(short));
                AddColumn("LIST_BSEL_SUR", typeof(short));
                AddColumn("LIST_BSEL_SO", typeof(short));
                AddColumn("LIST_BSEL_BLOK_EL", typeof(short));
                AddColumn("LIST_BSEL_BLOK", typeof(short));
                AddColumn("LIST_BSEL_SOH", typeof(short));
                AddColumn("LIST_NAME_SLO", typeof(string), 60);
                AddColumn("LIST_NAME_HRV", typeof(string), 60);
                AddColumn("LIST_NAME_DEU", typeof(string), 60);
                AddColumn("LIST_NAME_ENG", typeof(string), 60);
                AddColumn("LIST_DESC_SLO", typeof(byte[]));
                AddColumn("LIST_DESC_HRV", typeof(byte[]));
                AddColumn("LIST_DESC_DEU", typeof(byte[]));
                AddColumn("LIST_DESC_ENG", typeof(byte[]));
                AddColumn("LIST_MATART_SLO", typeof(byte[]));
                AddColumn("LIST_MATART_HRV", typeof(byte[]));
                AddColumn("LIST_MATART_DEU", typeof(byte[]));
                AddColumn("LIST_MATART_ENG", typeof(byte[]));
                AddColumn("LIST_EXTENSION", typeof(string), 5);
                AddColumn("LIST_DATASEPARATOR", typeof(string), 1);
                AddColumn("LIST_FNAME_FROM_ORDER", typeof(short));
                AddColumn("LIST_BSEL_CONTI", typeof(short));
                AddColumn("LIST_NAME", typeof(string), 60);
                AddColumn("LIST_DESC", typeof(string), 60);
            }
        }
        public partial class LISTSRow : TypedRow
        {
            internal LISTSRow(DataRowBuilder rb) : base(rb) { }
            public int LIST_ID { get { return Get<int>("LIST_ID"); } set { this["LIST_ID"] = value; } }
            public short LIST_ART { get { return Get<short>("LIST_ART"); } set { this["LIST_ART"] = value; } }
            public string LIST_FRX { get { return Get<string>("LIST_FRX"); } set { this["LIST_FRX"] = value; } }
            public byte[] LIST_SQL1 { get { return Get<byte[]>("LIST_SQL1"); } set { this["LIST_SQL1"] = value; } }
            public byte[] LIST_SQL2 { get { return Get<byte[]>("LIST_SQL2"); } set { this["LIST_SQL2"] = value; } }
            public short LIST_TYPE { get { return Get<short>("LIST_TYPE"); } set { this["LIST_TYPE"] = value; } }
            public short LIST_DATA2_DETAIL { get { return Get<short>("LIST_DATA2_DETAIL"); } set { this["LIST_DATA2_DETAIL"] = value; } }
            public short LIST_ADD_EMPTY { get { return Get<short>("LIST_ADD_EMPTY"); } set { this["LIST_ADD_EMPTY"] = value; } }
            public short LIST_BSEL_BASE { get { return Get<short>("LIST_BSEL_BASE"); } set { this["LIST_BSEL_BASE"] = value; } }
            public short LIST_BSEL_EDGE { get { return Get<short>("LIST_BSEL_EDGE"); } set { this["LIST_BSEL_EDGE"] = value; } }
            public short LIST_BSEL_SUR { get { return Get<short>("LIST_BSEL_SUR"); } set { this["LIST_BSEL_SUR"] = value; } }
            public short LIST_BSEL_SO { get { return Get<short>("LIST_BSEL_SO"); } set { this["LIST_BSEL_SO"] = value; } }
            public short LIST_BSEL_BLOK_EL { get { return Get<short>("LIST_BSEL_BLOK_EL"); } set { this["LIST_BSEL_BLOK_EL"] = value; } }
            public short LIST_BSEL_BLOK { get { return Get<short>("LIST_BSEL_BLOK"); } set { this["LIST_BSEL_BLOK"] = value; } }
            public short LIST_BSEL_SOH { get { return Get<short>("LIST_BSEL_SOH"); } set { this["LIST_BSEL_SOH"] = value; } }
            public string LIST_NAME_SLO { get { return Get<string>("LIST_NAME_SLO"); } set { this["LIST_NAME_SLO"] = value; } }
            public string LIST_NAME_HRV { get { return Get<string>("LIST_NAME_HRV"); } set { this["LIST_NAME_HRV"] = value; } }
            public string LIST_NAME_DEU { get { return Get<string>("LIST_NAME_DEU"); } set { this["LIST_NAME_DEU"] = value; } }
            public string LIST_NAME_ENG { get { return Get<string>("LIST_NAME_ENG"); } set { this["LIST_NAME_ENG"] = value; } }
            public byte[] LIST_DESC_SLO { get { return Get<byte[]>("LIST_DESC_SLO"); } set { this["LIST_DESC_SLO"] = value; } }
            public byte[] LIST_DESC_HRV { get { return Get<byte[]>("LIST_DESC_HRV"); } set { this["LIST_DESC_HRV"] = value; } }
            public byte[] LIST_DESC_DEU { get { return Get<byte[]>("LIST_DESC_DEU"); } set { this["LIST_DESC_DEU"] = value; } }
            public byte[] LIST_DESC_ENG { get { return Get<byte[]>("LIST_DESC_ENG"); } set { this["LIST_DESC_ENG"] = value; } }
            public byte[] LIST_MATART_SLO { get { return Get<byte[]>("LIST_MATART_SLO"); } set { this["LIST_MATART_SLO"] = value; } }
            public byte[] LIST_MATART_HRV { get { return Get<byte[]>("LIST_MATART_HRV"); } set { this["LIST_MATART_HRV"] = value; } }
            public byte[] LIST_MATART_DEU { get { return Get<byte[]>("LIST_MATART_DEU"); } set { this["LIST_MATART_DEU"] = value; } }
            public byte[] LIST_MATART_ENG { get { return Get<byte[]>("LIST_MATART_ENG"); } set { this["LIST_MATART_ENG"] = value; } }
            public string LIST_EXTENSION { get { return Get<string>("LIST_EXTENSION"); } set { this["LIST_EXTENSION"] = value; } }
            public string LIST_DATASEPARATOR { get { return Get<string>("LIST_DATASEPARATOR"); } set { this["LIST_DATASEPARATOR"] = value; } }
            public short LIST_FNAME_FROM_ORDER { get { return Get<short>("LIST_FNAME_FROM_ORDER"); } set { this["LIST_FNAME_FROM_ORDER"] = value; } }
            public short LIST_BSEL_CONTI { get { return Get<short>("LIST_BSEL_CONTI"); } set { this["LIST_BSEL_CONTI"] = value; } }
            public string LIST_NAME { get { return Get<string>("LIST_NAME"); } set { this["LIST_NAME"] = value; } }
            public string LIST_DESC { get { return Get<string>("LIST_DESC"); } set { this["LIST_DESC"] = value; } }
        }

        public partial class LOGINDataTable : TypedTable<LOGINRow>
        {
            public LOGINDataTable() : base("LOGIN") { }
            public DataColumn LOG_IDXColumn { get { return Columns["LOG_IDX"]; } }
            public DataColumn LOG_TYPEColumn { get { return Columns["LOG_TYPE"]; } }
            public DataColumn LOG_1Column { get { return Columns["LOG_1"]; } }
            public DataColumn LOG_2Column { get { return Columns["LOG_2"]; } }
            public DataColumn LOG_3Column { get { return Columns["LOG_3"]; } }
            public DataColumn LOG_4Column { get { return Columns["LOG_4"]; } }
            public DataColumn LOG_5Column { get { return Columns["LOG_5"]; } }
            public LOGINRow NewLOGINRow() { return (LOGINRow)NewRow(); }
            public void AddLOGINRow(LOGINRow row) { Rows.Add(row); }
            public void RemoveLOGINRow(LOGINRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new LOGINDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOGINRow(builder); }
            protected override void InitClass()
            {
                AddColumn("LOG_IDX", typeof(int));
                AddColumn("LOG_TYPE", typeof(string), 30);
                AddColumn("LOG_1", typeof(short));
                AddColumn("LOG_2", typeof(short));
                AddColumn("LOG_3", typeof(short));
                AddColumn("LOG_4", typeof(short));
                AddColumn("LOG_5", typeof(short));
            }
        }
        public partial class LOGINRow : TypedRow
        {
            internal LOGINRow(DataRowBuilder rb) : base(rb) { }
            public int LOG_IDX { get { return Get<int>("LOG_IDX"); } set { this["LOG_IDX"] = value; } }
            public string LOG_TYPE { get { return Get<string>("LOG_TYPE"); } set { this["LOG_TYPE"] = value; } }
            public short LOG_1 { get { return Get<short>("LOG_1"); } set { this["LOG_1"] = value; } }
            public short LOG_2 { get { return Get<short>("LOG_2"); } set { this["LOG_2"] = value; } }
            public short LOG_3 { get { return Get<short>("LOG_3"); } set { this["LOG_3"] = value; } }
            public short LOG_4 { get { return Get<short>("LOG_4"); } set { this["LOG_4"] = value; } }
            public short LOG_5 { get { return Get<short>("LOG_5"); } set { this["LOG_5"] = value; } }
        }

        public partial class MATACTDataTable : TypedTable<MATACTRow>
        {
            public MATACTDataTable() : base("MATACT") { }
            public DataColumn MAC_MAT_KEYColumn { get { return Columns["MAC_MAT_KEY"]; } }
            public DataColumn MAC_ENDColumn { get { return Columns["MAC_END"]; } }
            public MATACTRow NewMATACTRow() { return (MATACTRow)NewRow(); }
            public void AddMATACTRow(MATACTRow row) { Rows.Add(row); }
            public void RemoveMATACTRow(MATACTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATACTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATACTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MAC_MAT_KEY", typeof(string), 25);
                AddColumn("MAC_END", typeof(string), 60);
            }
        }
        public partial class MATACTRow : TypedRow
        {
            internal MATACTRow(DataRowBuilder rb) : base(rb) { }
            public string MAC_MAT_KEY { get { return Get<string>("MAC_MAT_KEY"); } set { this["MAC_MAT_KEY"] = value; } }
            public string MAC_END { get { return Get<string>("MAC_END"); } set { this["MAC_END"] = value; } }
        }

        public partial class MATARTDataTable : TypedTable<MATARTRow>
        {
            public MATARTDataTable() : base("MATART") { }
            public DataColumn MA_DESCColumn { get { return Columns["MA_DESC"]; } }
            public DataColumn MA_IDColumn { get { return Columns["MA_ID"]; } }
            public DataColumn MA_IDXColumn { get { return Columns["MA_IDX"]; } }
            public DataColumn MA_PAR_IDColumn { get { return Columns["MA_PAR_ID"]; } }
            public MATARTRow NewMATARTRow() { return (MATARTRow)NewRow(); }
            public void AddMATARTRow(MATARTRow row) { Rows.Add(row); }
            public void RemoveMATARTRow(MATARTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATARTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATARTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MA_DESC", typeof(string), 60);
                AddColumn("MA_ID", typeof(int));
                AddColumn("MA_IDX", typeof(int));
                AddColumn("MA_PAR_ID", typeof(int));
            }
        }
        public partial class MATARTRow : TypedRow
        {
            internal MATARTRow(DataRowBuilder rb) : base(rb) { }
            public string MA_DESC { get { return Get<string>("MA_DESC"); } set { this["MA_DESC"] = value; } }
            public int MA_ID { get { return Get<int>("MA_ID"); } set { this["MA_ID"] = value; } }
            public int MA_IDX { get { return Get<int>("MA_IDX"); } set { this["MA_IDX"] = value; } }
            public int MA_PAR_ID { get { return Get<int>("MA_PAR_ID"); } set { this["MA_PAR_ID"] = value; } }
        }

        public partial class MATCONTIDataTable : TypedTable<MATCONTIRow>
        {
            public MATCONTIDataTable() : base("MATCONTI") { }
            public DataColumn MC_IDXColumn { get { return Columns["MC_IDX"]; } }
            public DataColumn MC_MAT_KCColumn { get { return Columns["MC_MAT_KC"]; } }
            public DataColumn MC_MAT_KEYColumn { get { return Columns["MC_MAT_KEY"]; } }
            public DataColumn MC_QTYColumn { get { return Columns["MC_QTY"]; } }
            public MATCONTIRow NewMATCONTIRow() { return (MATCONTIRow)NewRow(); }
            public void AddMATCONTIRow(MATCONTIRow row) { Rows.Add(row); }
            public void RemoveMATCONTIRow(MATCONTIRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATCONTIDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATCONTIRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MC_IDX", typeof(int));
                AddColumn("MC_MAT_KC", typeof(string), 60);
                AddColumn("MC_MAT_KEY", typeof(string), 25);
                AddColumn("MC_QTY", typeof(decimal));
            }
        }
        public partial class MATCONTIRow : TypedRow
        {
            internal MATCONTIRow(DataRowBuilder rb) : base(rb) { }
            public int MC_IDX { get { return Get<int>("MC_IDX"); } set { this["MC_IDX"] = value; } }
            public string MC_MAT_KC { get { return Get<string>("MC_MAT_KC"); } set { this["MC_MAT_KC"] = value; } }
            public string MC_MAT_KEY { get { return Get<string>("MC_MAT_KEY"); } set { this["MC_MAT_KEY"] = value; } }
            public decimal MC_QTY { get { return Get<decimal>("MC_QTY"); } set { this["MC_QTY"] = value; } }
        }

        public partial class MATERIALSDataTable : TypedTable<MATERIALSRow>
        {
            public MATERIALSDataTable() : base("MATERIALS") { }
            public DataColumn MAT_KEYColumn { get { return Columns["MAT_KEY"]; } }
            public DataColumn MAT_KEY2Column { get { return Columns["MAT_KEY2"]; } }
            public DataColumn MAT_DESCColumn { get { return Columns["MAT_DESC"]; } }
            public DataColumn MAT_DESC2Column { get { return Columns["MAT_DESC2"]; } }
            public DataColumn MAT_DESCSColumn { get { return Columns["MAT_DESCS"]; } }
            public DataColumn MAT_THICKColumn { get { return Columns["MAT_THICK"]; } }
            public DataColumn MAT_COLColumn { get { return Columns["MAT_COL"]; } }
            public DataColumn MAT_COL2Column { get { return Columns["MAT_COL2"]; } }
            public DataColumn MAT_ART1Column { get { return Columns["MAT_ART1"]; } }
            public DataColumn MAT_ART2Column { get { return Columns["MAT_ART2"]; } }
            public DataColumn MAT_ART3Column { get { return Columns["MAT_ART3"]; } }
            public DataColumn MAT_ART4Column { get { return Columns["MAT_ART4"]; } }
            public DataColumn MAT_ART5Column { get { return Columns["MAT_ART5"]; } }
            public DataColumn MAT_W_UNColumn { get { return Columns["MAT_W_UN"]; } }
            public DataColumn MAT_O_UNColumn { get { return Columns["MAT_O_UN"]; } }
            public DataColumn MAT_ROTColumn { get { return Columns["MAT_ROT"]; } }
            public DataColumn MAT_WEIGHTColumn { get { return Columns["MAT_WEIGHT"]; } }
            public DataColumn MAT_W_PRICEColumn { get { return Columns["MAT_W_PRICE"]; } }
            public DataColumn MAT_BM_LColumn { get { return Columns["MAT_BM_L"]; } }
            public DataColumn MAT_BM_WColumn { get { return Columns["MAT_BM_W"]; } }
            public DataColumn MAT_BM_TColumn { get { return Columns["MAT_BM_T"]; } }
            public DataColumn MAT_ED_LColumn { get { return Columns["MAT_ED_L"]; } }
            public DataColumn MAT_ED_WColumn { get { return Columns["MAT_ED_W"]; } }
            public DataColumn MAT_ED_TColumn { get { return Columns["MAT_ED_T"]; } }
            public DataColumn MAT_ED_MColumn { get { return Columns["MAT_ED_M"]; } }
            public DataColumn MAT_MEMOColumn { get { return Columns["MAT_MEMO"]; } }
            public DataColumn MAT_DRILLColumn { get { return Columns["MAT_DRILL"]; } }
            public DataColumn MAT_DATEColumn { get { return Columns["MAT_DATE"]; } }
            public DataColumn MAT_MC_MATColumn { get { return Columns["MAT_MC_MAT"]; } }
            public DataColumn MAT_MR_MATColumn { get { return Columns["MAT_MR_MAT"]; } }
            public DataColumn MAT_MP_MATColumn { get { return Columns["MAT_MP_MAT"]; } }
            public DataColumn MAT_DECOREColumn { get { return Columns["MAT_DECORE"]; } }
            public DataColumn MAT_LEVEL1Column { get { return Columns["MAT_LEVEL1"]; } }
            public DataColumn MAT_LEVEL2Column { get { return Columns["MAT_LEVEL2"]; } }
            public DataColumn MAT_LEVEL3Column { get { return Columns["MAT_LEVEL3"]; } }
            public DataColumn MAT_LEVEL_TMPColumn { get { return Columns["MAT_LEVEL_TMP"]; } }
            public DataColumn MAT_LEVEL_ABANDColumn { get { return Columns["MAT_LEVEL_ABAND"]; } }
            public DataColumn MAT_CUSTOM01Column { get { return Columns["MAT_CUSTOM01"]; } }
            public DataColumn MAT_CUSTOM02Column { get { return Columns["MAT_CUSTOM02"]; } }
            public DataColumn MAT_CUSTOM03Column { get { return Columns["MAT_CUSTOM03"]; } }
            public DataColumn MAT_CUSTOM04Column { get { return Columns["MAT_CUSTOM04"]; } }
            public DataColumn MAT_CUSTOM05Column { get { return Columns["MAT_CUSTOM05"]; } }
            public DataColumn MAT_CUSTOM06Column { get { return Columns["MAT_CUSTOM06"]; } }
            public DataColumn MAT_CUSTOM07Column { get { return Columns["MAT_CUSTOM07"]; } }
            public DataColumn MAT_CUSTOM08Column { get { return Columns["MAT_CUSTOM08"]; } }
            public DataColumn MAT_CUSTOM09Column { get { return Columns["MAT_CUSTOM09"]; } }
            public DataColumn MAT_CUSTOM10Column { get { return Columns["MAT_CUSTOM10"]; } }
            public DataColumn MAT_NO_ORDERColumn { get { return Columns["MAT_NO_ORDER"]; } }
            public DataColumn MAT_IDColumn { get { return Columns["MAT_ID"]; } }
            public DataColumn MAT_F_LENColumn { get { return Columns["MAT_F_LEN"]; } }
            public DataColumn MAT_F_WIDColumn { get { return Columns["MAT_F_WID"]; } }
            public DataColumn MAT_F_THKColumn { get { return Columns["MAT_F_THK"]; } }
            public DataColumn MAT_FACTColumn { get { return Columns["MAT_FACT"]; } }
            public DataColumn MAT_RESTColumn { get { return Columns["MAT_REST"]; } }
            public DataColumn MAT_MACColumn { get { return Columns["MAT_MAC"]; } }
            public DataColumn MAT_ROUTER_GROUPColumn { get { return Columns["MAT_ROUTER_GROUP"]; } }
            public DataColumn MAT_IMAGE_IDColumn { get { return Columns["MAT_IMAGE_ID"]; } }
            public DataColumn MAT_MANUF_KEYColumn { get { return Columns["MAT_MANUF_KEY"]; } }
            public DataColumn MAT_ROUTER_DATAColumn { get { return Columns["MAT_ROUTER_DATA"]; } }
            public DataColumn MAT_LAYERColumn { get { return Columns["MAT_LAYER"]; } }
            public DataColumn MAT_GROUPColumn { get { return Columns["MAT_GROUP"]; } }
            public DataColumn MAT_MATHATCHColumn { get { return Columns["MAT_MATHATCH"]; } }
            public DataColumn MAT_MC_MAT_NO_EDGEColumn { get { return Columns["MAT_MC_MAT_NO_EDGE"]; } }
            public DataColumn MAT_COL_RALColumn { get { return Columns["MAT_COL_RAL"]; } }
            public DataColumn MAT_COL_NCSColumn { get { return Columns["MAT_COL_NCS"]; } }
            public DataColumn MST_QTYColumn { get { return Columns["MST_QTY"]; } }
            public DataColumn MAT_PICColumn { get { return Columns["MAT_PIC"]; } }
            public DataColumn MAT_PIC_FILEColumn { get { return Columns["MAT_PIC_FILE"]; } }
            public DataColumn MH_HOLE_TYPEColumn { get { return Columns["MH_HOLE_TYPE"]; } }
            public DataColumn MH_MAT_KEYColumn { get { return Columns["MH_MAT_KEY"]; } }
            public DataColumn MST_MAT_KEYColumn { get { return Columns["MST_MAT_KEY"]; } }
            public DataColumn MST_VALUEColumn { get { return Columns["MST_VALUE"]; } }
            public DataColumn MS_MAT_KEYColumn { get { return Columns["MS_MAT_KEY"]; } }
            public DataColumn MAT_DESC1Column { get { return Columns["MAT_DESC1"]; } }
            public DataColumn MAT_MEMO1Column { get { return Columns["MAT_MEMO1"]; } }
            public DataColumn MAT_MANUF_KEY_TMPColumn { get { return Columns["MAT_MANUF_KEY_TMP"]; } }
            public DataColumn MAT_MC_MAT_PICTUREColumn { get { return Columns["MAT_MC_MAT_PICTURE"]; } }
            public DataColumn MAT_MR_MAT_PICTUREColumn { get { return Columns["MAT_MR_MAT_PICTURE"]; } }
            public DataColumn MAT_MP_MAT_PICTUREColumn { get { return Columns["MAT_MP_MAT_PICTURE"]; } }
            public DataColumn MAT_KEY1Column { get { return Columns["MAT_KEY1"]; } }
            public DataColumn MAT_DESCS1Column { get { return Columns["MAT_DESCS1"]; } }
            public DataColumn MAT_DESC_SLOColumn { get { return Columns["MAT_DESC_SLO"]; } }
            public DataColumn MAT_DESC2_SLOColumn { get { return Columns["MAT_DESC2_SLO"]; } }
            public DataColumn MAT_MEMO_SLOColumn { get { return Columns["MAT_MEMO_SLO"]; } }
            public DataColumn MAT_DESC_HRVColumn { get { return Columns["MAT_DESC_HRV"]; } }
            public DataColumn MAT_DESC2_HRVColumn { get { return Columns["MAT_DESC2_HRV"]; } }
            public DataColumn MAT_MEMO_HRVColumn { get { return Columns["MAT_MEMO_HRV"]; } }
            public DataColumn MAT_DESC_DEUColumn { get { return Columns["MAT_DESC_DEU"]; } }
            public DataColumn MAT_DESC2_DEUColumn { get { return Columns["MAT_DESC2_DEU"]; } }
            public DataColumn MAT_MEMO_DEUColumn { get { return Columns["MAT_MEMO_DEU"]; } }
            public DataColumn MAT_DESC_ENGColumn { get { return Columns["MAT_DESC_ENG"]; } }
            public DataColumn MAT_DESC2_ENGColumn { get { return Columns["MAT_DESC2_ENG"]; } }
            public DataColumn MAT_MEMO_ENGColumn { get { return Columns["MAT_MEMO_ENG"]; } }
            public MATERIALSRow NewMATERIALSRow() { return (MATERIALSRow)NewRow(); }
            public void AddMATERIALSRow(MATERIALSRow row) { Rows.Add(row); }
            public void RemoveMATERIALSRow(MATERIALSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATERIALSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATERIALSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MAT_KEY", typeof(string), 25);
                AddColumn("MAT_KEY2", typeof(string), 25);
                AddColumn("MAT_DESC", typeof(string), 100);
                AddColumn("MAT_DESC2", typeof(string), 100);
                AddColumn("MAT_DESCS", typeof(string), 30);
                AddColumn("MAT_THICK", typeof(decimal));
                AddColumn("MAT_COL", typeof(int));
                AddColumn("MAT_COL2", typeof(int));
                AddColumn("MAT_ART1", typeof(int));
                AddColumn("MAT_ART2", typeof(int));
                AddColumn("MAT_ART3", typeof(int));
                AddColumn("MAT_ART4", typeof(int));
                AddColumn("MAT_ART5", typeof(int));
                AddColumn("MAT_W_UN", typeof(string), 3);
                AddColumn("MAT_O_UN", typeof(string), 3);
                AddColumn("MAT_ROT", typeof(short));
                AddColumn("MAT_WEIGHT", typeof(decimal));
                AddColumn("MAT_W_PRICE", typeof(decimal));
                AddColumn("MAT_BM_L", typeof(decimal));
                AddColumn("MAT_BM_W", typeof(decimal));
                AddColumn("MAT_BM_T", typeof(decimal));
                AddColumn("MAT_ED_L", typeof(decimal));
                AddColumn("MAT_ED_W", typeof(decimal));
                AddColumn("MAT_ED_T", typeof(decimal));
                AddColumn("MAT_ED_M", typeof(decimal));
                AddColumn("MAT_MEMO", typeof(byte[]));
                AddColumn("MAT_DRILL", typeof(short));
                AddColumn("MAT_DATE", typeof(global::System.DateTime));
                AddColumn("MAT_MC_MAT", typeof(string), 60);
                AddColumn("MAT_MR_MAT", typeof(string), 60);
                AddColumn("MAT_MP_MAT", typeof(string), 60);
                AddColumn("MAT_DECORE", typeof(string), 15);
                AddColumn("MAT_LEVEL1", typeof(short));
                AddColumn("MAT_LEVEL2", typeof(short));
                AddColumn("MAT_LEVEL3", typeof(short));
                AddColumn("MAT_LEVEL_TMP", typeof(short));
                AddColumn("MAT_LEVEL_ABAND", typeof(short));
                AddColumn("MAT_CUSTOM01", typeof(string), 60);
                AddColumn("MAT_CUSTOM02", typeof(string), 60);
                AddColumn("MAT_CUSTOM03", typeof(string), 60);
                AddColumn("MAT_CUSTOM04", typeof(string), 60);
                AddColumn("MAT_CUSTOM05", typeof(string), 60);
                AddColumn("MAT_CUSTOM06", typeof(string), 60);
                AddColumn("MAT_CUSTOM07", typeof(string), 60);
                AddColumn("MAT_CUSTOM08", typeof(string), 60);
                AddColumn("MAT_CUSTOM09", typeof(string), 60);
                AddColumn("MAT_CUSTOM10", typeof(string), 60);
                AddColumn("MAT_NO_ORDER", typeof(short));
                AddColumn("MAT_ID", typeof(int));
                AddColumn("MAT_F_LEN", typeof(decimal));
                AddColumn("MAT_F_WID", typeof(decimal));
                AddColumn("MAT_F_THK", typeof(decimal));
                AddColumn("MAT_FACT", typeof(decimal));
                AddColumn("MAT_REST", typeof(decimal));
                AddColumn("MAT_MAC", typeof(string), 300);
                AddColumn("MAT_ROUTER_GROUP", typeof(string), 30);
                AddColumn("MAT_IMAGE_ID", typeof(int));
                AddColumn("MAT_MANUF_KEY", typeof(string), 25);
                AddColumn("MAT_ROUTER_DATA", typeof(string), 15);
                AddColumn("MAT_LAYER", typeof(long));
                AddColumn("MAT_GROUP", typeof(long));
                AddColumn("MAT_MATHATCH", typeof(string), 15);
                AddColumn("MAT_MC_MAT_NO_EDGE", typeof(string), 60);
                AddColumn("MAT_COL_RAL", typeof(string), 4);
                AddColumn("MAT_COL_NCS", typeof(string), 15);
                AddColumn("MST_QTY", typeof(string));
                AddColumn("MAT_PIC", typeof(byte[]));
                AddColumn("MAT_PIC_FILE", typeof(string), 255);
                AddColumn("MH_HOLE_TYPE", typeof(int));
                AddColumn("MH_MAT_KEY", typeof(string), 25);
                AddColumn("MST_MAT_KEY", typeof(string), 25);
                AddColumn("MST_VALUE", typeof(decimal));
                AddColumn("MS_MAT_KEY", typeof(string), 25);
                AddColumn("MAT_DESC1", typeof(string), 60);
                AddColumn("MAT_MEMO1", typeof(byte[]));
                AddColumn("MAT_MANUF_KEY_TMP", typeof(string), 25);
                AddColumn("MAT_MC_MAT_PICTURE", typeof(string), 60);
                AddColumn("MAT_MR_MAT_PICTURE", typeof(string), 60);
                AddColumn("MAT_MP_MAT_PICTURE", typeof(string), 60);
                AddColumn("MAT_KEY1", typeof(string), 25);
                AddColumn("MAT_DESCS1", typeof(string), 60);
                AddColumn("MAT_DESC_SLO", typeof(string), 60);
                AddColumn("MAT_DESC2_SLO", typeof(string), 60);
                AddColumn("MAT_MEMO_SLO", typeof(byte[]));
                AddColumn("MAT_DESC_HRV", typeof(string), 60);
                AddColumn("MAT_DESC2_HRV", typeof(string), 60);
                AddColumn("MAT_MEMO_HRV", typeof(byte[]));
                AddColumn("MAT_DESC_DEU", typeof(string), 60);
                AddColumn("MAT_DESC2_DEU", typeof(string), 60);
                AddColumn("MAT_MEMO_DEU", typeof(byte[]));
                AddColumn("MAT_DESC_ENG", typeof(string), 60);
                AddColumn("MAT_DESC2_ENG", typeof(string), 60);
                AddColumn("MAT_MEMO_ENG", typeof(byte[]));
                // A new material's defaults, as Material and the material import write them.
                Columns["MAT_FACT"].DefaultValue = 1m;
                Columns["MAT_REST"].DefaultValue = 0m;
                Columns["MAT_LAYER"].DefaultValue = 268435456L * 15;
                Columns["MAT_GROUP"].DefaultValue = 268435456L * 15;
            }
        }
        public partial class MATERIALSRow : TypedRow
        {
            internal MATERIALSRow(DataRowBuilder rb) : base(rb) { }
            public string MAT_KEY { get { return Get<string>("MAT_KEY"); } set { this["MAT_KEY"] = value; } }
            public string MAT_KEY2 { get { return Get<string>("MAT_KEY2"); } set { this["MAT_KEY2"] = value; } }
            public string MAT_DESC { get { return Get<string>("MAT_DESC"); } set { this["MAT_DESC"] = value; } }
            public string MAT_DESC2 { get { return Get<string>("MAT_DESC2"); } set { this["MAT_DESC2"] = value; } }
            public string MAT_DESCS { get { return Get<string>("MAT_DESCS"); } set { this["MAT_DESCS"] = value; } }
            public decimal MAT_THICK { get { return Get<decimal>("MAT_THICK"); } set { this["MAT_THICK"] = value; } }
            public int MAT_COL { get { return Get<int>("MAT_COL"); } set { this["MAT_COL"] = value; } }
            public int MAT_COL2 { get { return Get<int>("MAT_COL2"); } set { this["MAT_COL2"] = value; } }
            public int MAT_ART1 { get { return Get<int>("MAT_ART1"); } set { this["MAT_ART1"] = value; } }
            public int MAT_ART2 { get { return Get<int>("MAT_ART2"); } set { this["MAT_ART2"] = value; } }
            public int MAT_ART3 { get { return Get<int>("MAT_ART3"); } set { this["MAT_ART3"] = value; } }
            public int MAT_ART4 { get { return Get<int>("MAT_ART4"); } set { this["MAT_ART4"] = value; } }
            public int MAT_ART5 { get { return Get<int>("MAT_ART5"); } set { this["MAT_ART5"] = value; } }
            public string MAT_W_UN { get { return Get<string>("MAT_W_UN"); } set { this["MAT_W_UN"] = value; } }
            public string MAT_O_UN { get { return Get<string>("MAT_O_UN"); } set { this["MAT_O_UN"] = value; } }
            public short MAT_ROT { get { return Get<short>("MAT_ROT"); } set { this["MAT_ROT"] = value; } }
            public decimal MAT_WEIGHT { get { return Get<decimal>("MAT_WEIGHT"); } set { this["MAT_WEIGHT"] = value; } }
            public decimal MAT_W_PRICE { get { return Get<decimal>("MAT_W_PRICE"); } set { this["MAT_W_PRICE"] = value; } }
            public decimal MAT_BM_L { get { return Get<decimal>("MAT_BM_L"); } set { this["MAT_BM_L"] = value; } }
            public decimal MAT_BM_W { get { return Get<decimal>("MAT_BM_W"); } set { this["MAT_BM_W"] = value; } }
            public decimal MAT_BM_T { get { return Get<decimal>("MAT_BM_T"); } set { this["MAT_BM_T"] = value; } }
            public decimal MAT_ED_L { get { return Get<decimal>("MAT_ED_L"); } set { this["MAT_ED_L"] = value; } }
            public decimal MAT_ED_W { get { return Get<decimal>("MAT_ED_W"); } set { this["MAT_ED_W"] = value; } }
            public decimal MAT_ED_T { get { return Get<decimal>("MAT_ED_T"); } set { this["MAT_ED_T"] = value; } }
            public decimal MAT_ED_M { get { return Get<decimal>("MAT_ED_M"); } set { this["MAT_ED_M"] = value; } }
            public byte[] MAT_MEMO { get { return Get<byte[]>("MAT_MEMO"); } set { this["MAT_MEMO"] = value; } }
            public short MAT_DRILL { get { return Get<short>("MAT_DRILL"); } set { this["MAT_DRILL"] = value; } }
            public global::System.DateTime MAT_DATE { get { return Get<global::System.DateTime>("MAT_DATE"); } set { this["MAT_DATE"] = value; } }
            public string MAT_MC_MAT { get { return Get<string>("MAT_MC_MAT"); } set { this["MAT_MC_MAT"] = value; } }
            public string MAT_MR_MAT { get { return Get<string>("MAT_MR_MAT"); } set { this["MAT_MR_MAT"] = value; } }
            public string MAT_MP_MAT { get { return Get<string>("MAT_MP_MAT"); } set { this["MAT_MP_MAT"] = value; } }
            public string MAT_DECORE { get { return Get<string>("MAT_DECORE"); } set { this["MAT_DECORE"] = value; } }
            public short MAT_LEVEL1 { get { return Get<short>("MAT_LEVEL1"); } set { this["MAT_LEVEL1"] = value; } }
            public short MAT_LEVEL2 { get { return Get<short>("MAT_LEVEL2"); } set { this["MAT_LEVEL2"] = value; } }
            public short MAT_LEVEL3 { get { return Get<short>("MAT_LEVEL3"); } set { this["MAT_LEVEL3"] = value; } }
            public short MAT_LEVEL_TMP { get { return Get<short>("MAT_LEVEL_TMP"); } set { this["MAT_LEVEL_TMP"] = value; } }
            public short MAT_LEVEL_ABAND { get { return Get<short>("MAT_LEVEL_ABAND"); } set { this["MAT_LEVEL_ABAND"] = value; } }
            public string MAT_CUSTOM01 { get { return Get<string>("MAT_CUSTOM01"); } set { this["MAT_CUSTOM01"] = value; } }
            public string MAT_CUSTOM02 { get { return Get<string>("MAT_CUSTOM02"); } set { this["MAT_CUSTOM02"] = value; } }
            public string MAT_CUSTOM03 { get { return Get<string>("MAT_CUSTOM03"); } set { this["MAT_CUSTOM03"] = value; } }
            public string MAT_CUSTOM04 { get { return Get<string>("MAT_CUSTOM04"); } set { this["MAT_CUSTOM04"] = value; } }
            public string MAT_CUSTOM05 { get { return Get<string>("MAT_CUSTOM05"); } set { this["MAT_CUSTOM05"] = value; } }
            public string MAT_CUSTOM06 { get { return Get<string>("MAT_CUSTOM06"); } set { this["MAT_CUSTOM06"] = value; } }
            public string MAT_CUSTOM07 { get { return Get<string>("MAT_CUSTOM07"); } set { this["MAT_CUSTOM07"] = value; } }
            public string MAT_CUSTOM08 { get { return Get<string>("MAT_CUSTOM08"); } set { this["MAT_CUSTOM08"] = value; } }
            public string MAT_CUSTOM09 { get { return Get<string>("MAT_CUSTOM09"); } set { this["MAT_CUSTOM09"] = value; } }
            public string MAT_CUSTOM10 { get { return Get<string>("MAT_CUSTOM10"); } set { this["MAT_CUSTOM10"] = value; } }
            public short MAT_NO_ORDER { get { return Get<short>("MAT_NO_ORDER"); } set { this["MAT_NO_ORDER"] = value; } }
            public int MAT_ID { get { return Get<int>("MAT_ID"); } set { this["MAT_ID"] = value; } }
            public decimal MAT_F_LEN { get { return Get<decimal>("MAT_F_LEN"); } set { this["MAT_F_LEN"] = value; } }
            public decimal MAT_F_WID { get { return Get<decimal>("MAT_F_WID"); } set { this["MAT_F_WID"] = value; } }
            public decimal MAT_F_THK { get { return Get<decimal>("MAT_F_THK"); } set { this["MAT_F_THK"] = value; } }
            public decimal MAT_FACT { get { return Get<decimal>("MAT_FACT"); } set { this["MAT_FACT"] = value; } }
            public decimal MAT_REST { get { return Get<decimal>("MAT_REST"); } set { this["MAT_REST"] = value; } }
            public string MAT_MAC { get { return Get<string>("MAT_MAC"); } set { this["MAT_MAC"] = value; } }
            public string MAT_ROUTER_GROUP { get { return Get<string>("MAT_ROUTER_GROUP"); } set { this["MAT_ROUTER_GROUP"] = value; } }
            public int MAT_IMAGE_ID { get { return Get<int>("MAT_IMAGE_ID"); } set { this["MAT_IMAGE_ID"] = value; } }
            public string MAT_MANUF_KEY { get { return Get<string>("MAT_MANUF_KEY"); } set { this["MAT_MANUF_KEY"] = value; } }
            public string MAT_ROUTER_DATA { get { return Get<string>("MAT_ROUTER_DATA"); } set { this["MAT_ROUTER_DATA"] = value; } }
            public long MAT_LAYER { get { return Get<long>("MAT_LAYER"); } set { this["MAT_LAYER"] = value; } }
            public long MAT_GROUP { get { return Get<long>("MAT_GROUP"); } set { this["MAT_GROUP"] = value; } }
            public string MAT_MATHATCH { get { return Get<string>("MAT_MATHATCH"); } set { this["MAT_MATHATCH"] = value; } }
            public string MAT_MC_MAT_NO_EDGE { get { return Get<string>("MAT_MC_MAT_NO_EDGE"); } set { this["MAT_MC_MAT_NO_EDGE"] = value; } }
            public string MAT_COL_RAL { get { return Get<string>("MAT_COL_RAL"); } set { this["MAT_COL_RAL"] = value; } }
            public string MAT_COL_NCS { get { return Get<string>("MAT_COL_NCS"); } set { this["MAT_COL_NCS"] = value; } }
            public string MST_QTY { get { return Get<string>("MST_QTY"); } set { this["MST_QTY"] = value; } }
            public byte[] MAT_PIC { get { return Get<byte[]>("MAT_PIC"); } set { this["MAT_PIC"] = value; } }
            public string MAT_PIC_FILE { get { return Get<string>("MAT_PIC_FILE"); } set { this["MAT_PIC_FILE"] = value; } }
            public int MH_HOLE_TYPE { get { return Get<int>("MH_HOLE_TYPE"); } set { this["MH_HOLE_TYPE"] = value; } }
            public string MH_MAT_KEY { get { return Get<string>("MH_MAT_KEY"); } set { this["MH_MAT_KEY"] = value; } }
            public string MST_MAT_KEY { get { return Get<string>("MST_MAT_KEY"); } set { this["MST_MAT_KEY"] = value; } }
            public decimal MST_VALUE { get { return Get<decimal>("MST_VALUE"); } set { this["MST_VALUE"] = value; } }
            public string MS_MAT_KEY { get { return Get<string>("MS_MAT_KEY"); } set { this["MS_MAT_KEY"] = value; } }
            public string MAT_DESC1 { get { return Get<string>("MAT_DESC1"); } set { this["MAT_DESC1"] = value; } }
            public byte[] MAT_MEMO1 { get { return Get<byte[]>("MAT_MEMO1"); } set { this["MAT_MEMO1"] = value; } }
            public string MAT_MANUF_KEY_TMP { get { return Get<string>("MAT_MANUF_KEY_TMP"); } set { this["MAT_MANUF_KEY_TMP"] = value; } }
            public string MAT_MC_MAT_PICTURE { get { return Get<string>("MAT_MC_MAT_PICTURE"); } set { this["MAT_MC_MAT_PICTURE"] = value; } }
            public string MAT_MR_MAT_PICTURE { get { return Get<string>("MAT_MR_MAT_PICTURE"); } set { this["MAT_MR_MAT_PICTURE"] = value; } }
            public string MAT_MP_MAT_PICTURE { get { return Get<string>("MAT_MP_MAT_PICTURE"); } set { this["MAT_MP_MAT_PICTURE"] = value; } }
            public string MAT_KEY1 { get { return Get<string>("MAT_KEY1"); } set { this["MAT_KEY1"] = value; } }
            public string MAT_DESCS1 { get { return Get<string>("MAT_DESCS1"); } set { this["MAT_DESCS1"] = value; } }
            public string MAT_DESC_SLO { get { return Get<string>("MAT_DESC_SLO"); } set { this["MAT_DESC_SLO"] = value; } }
            public string MAT_DESC2_SLO { get { return Get<string>("MAT_DESC2_SLO"); } set { this["MAT_DESC2_SLO"] = value; } }
            public byte[] MAT_MEMO_SLO { get { return Get<byte[]>("MAT_MEMO_SLO"); } set { this["MAT_MEMO_SLO"] = value; } }
            public string MAT_DESC_HRV { get { return Get<string>("MAT_DESC_HRV"); } set { this["MAT_DESC_HRV"] = value; } }
            public string MAT_DESC2_HRV { get { return Get<string>("MAT_DESC2_HRV"); } set { this["MAT_DESC2_HRV"] = value; } }
            public byte[] MAT_MEMO_HRV { get { return Get<byte[]>("MAT_MEMO_HRV"); } set { this["MAT_MEMO_HRV"] = value; } }
            public string MAT_DESC_DEU { get { return Get<string>("MAT_DESC_DEU"); } set { this["MAT_DESC_DEU"] = value; } }
            public string MAT_DESC2_DEU { get { return Get<string>("MAT_DESC2_DEU"); } set { this["MAT_DESC2_DEU"] = value; } }
            public byte[] MAT_MEMO_DEU { get { return Get<byte[]>("MAT_MEMO_DEU"); } set { this["MAT_MEMO_DEU"] = value; } }
            public string MAT_DESC_ENG { get { return Get<string>("MAT_DESC_ENG"); } set { this["MAT_DESC_ENG"] = value; } }
            public string MAT_DESC2_ENG { get { return Get<string>("MAT_DESC2_ENG"); } set { this["MAT_DESC2_ENG"] = value; } }
            public byte[] MAT_MEMO_ENG { get { return Get<byte[]>("MAT_MEMO_ENG"); } set { this["MAT_MEMO_ENG"] = value; } }
        }

        public partial class MATERIALSINTLDataTable : TypedTable<MATERIALSINTLRow>
        {
            public MATERIALSINTLDataTable() : base("MATERIALSINTL") { }
            public DataColumn MI_MAT_KEYColumn { get { return Columns["MI_MAT_KEY"]; } }
            public MATERIALSINTLRow NewMATERIALSINTLRow() { return (MATERIALSINTLRow)NewRow(); }
            public void AddMATERIALSINTLRow(MATERIALSINTLRow row) { Rows.Add(row); }
            public void RemoveMATERIALSINTLRow(MATERIALSINTLRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATERIALSINTLDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATERIALSINTLRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MI_MAT_KEY", typeof(string), 25);
            }
        }
        public partial class MATERIALSINTLRow : TypedRow
        {
            internal MATERIALSINTLRow(DataRowBuilder rb) : base(rb) { }
            public string MI_MAT_KEY { get { return Get<string>("MI_MAT_KEY"); } set { this["MI_MAT_KEY"] = value; } }
        }

        public partial class MATERIALSUBSTDataTable : TypedTable<MATERIALSUBSTRow>
        {
            public MATERIALSUBSTDataTable() : base("MATERIALSUBST") { }
            public DataColumn MSB_MAT_KEY_NEWColumn { get { return Columns["MSB_MAT_KEY_NEW"]; } }
            public DataColumn MSB_MAT_KEY_OLDColumn { get { return Columns["MSB_MAT_KEY_OLD"]; } }
            public MATERIALSUBSTRow NewMATERIALSUBSTRow() { return (MATERIALSUBSTRow)NewRow(); }
            public void AddMATERIALSUBSTRow(MATERIALSUBSTRow row) { Rows.Add(row); }
            public void RemoveMATERIALSUBSTRow(MATERIALSUBSTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATERIALSUBSTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATERIALSUBSTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MSB_MAT_KEY_NEW", typeof(string), 25);
                AddColumn("MSB_MAT_KEY_OLD", typeof(string), 25);
            }
        }
        public partial class MATERIALSUBSTRow : TypedRow
        {
            internal MATERIALSUBSTRow(DataRowBuilder rb) : base(rb) { }
            public string MSB_MAT_KEY_NEW { get { return Get<string>("MSB_MAT_KEY_NEW"); } set { this["MSB_MAT_KEY_NEW"] = value; } }
            public string MSB_MAT_KEY_OLD { get { return Get<string>("MSB_MAT_KEY_OLD"); } set { this["MSB_MAT_KEY_OLD"] = value; } }
        }

        public partial class MATHOLESDataTable : TypedTable<MATHOLESRow>
        {
            public MATHOLESDataTable() : base("MATHOLES") { }
            public DataColumn MH_DEPColumn { get { return Columns["MH_DEP"]; } }
            public DataColumn MH_DIAColumn { get { return Columns["MH_DIA"]; } }
            public DataColumn MH_DOUBLE1Column { get { return Columns["MH_DOUBLE1"]; } }
            public DataColumn MH_DOUBLE2Column { get { return Columns["MH_DOUBLE2"]; } }
            public DataColumn MH_DOUBLE3Column { get { return Columns["MH_DOUBLE3"]; } }
            public DataColumn MH_DOUBLE4Column { get { return Columns["MH_DOUBLE4"]; } }
            public DataColumn MH_HOLE_IDColumn { get { return Columns["MH_HOLE_ID"]; } }
            public DataColumn MH_HOLE_TYPEColumn { get { return Columns["MH_HOLE_TYPE"]; } }
            public DataColumn MH_INT1Column { get { return Columns["MH_INT1"]; } }
            public DataColumn MH_INT2Column { get { return Columns["MH_INT2"]; } }
            public DataColumn MH_MAT_KEYColumn { get { return Columns["MH_MAT_KEY"]; } }
            public DataColumn MH_STRColumn { get { return Columns["MH_STR"]; } }
            public DataColumn MH_STR1Column { get { return Columns["MH_STR1"]; } }
            public DataColumn MH_STR2Column { get { return Columns["MH_STR2"]; } }
            public DataColumn MH_STR3Column { get { return Columns["MH_STR3"]; } }
            public DataColumn MH_STR4Column { get { return Columns["MH_STR4"]; } }
            public DataColumn MH_STR5Column { get { return Columns["MH_STR5"]; } }
            public DataColumn MH_STR6Column { get { return Columns["MH_STR6"]; } }
            public DataColumn MH_STR7Column { get { return Columns["MH_STR7"]; } }
            public DataColumn MH_STR8Column { get { return Columns["MH_STR8"]; } }
            public MATHOLESRow NewMATHOLESRow() { return (MATHOLESRow)NewRow(); }
            public void AddMATHOLESRow(MATHOLESRow row) { Rows.Add(row); }
            public void RemoveMATHOLESRow(MATHOLESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATHOLESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATHOLESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MH_DEP", typeof(string), 60);
                AddColumn("MH_DIA", typeof(decimal));
                AddColumn("MH_DOUBLE1", typeof(decimal));
                AddColumn("MH_DOUBLE2", typeof(decimal));
                AddColumn("MH_DOUBLE3", typeof(decimal));
                AddColumn("MH_DOUBLE4", typeof(decimal));
                AddColumn("MH_HOLE_ID", typeof(int));
                AddColumn("MH_HOLE_TYPE", typeof(int));
                AddColumn("MH_INT1", typeof(int));
                AddColumn("MH_INT2", typeof(int));
                AddColumn("MH_MAT_KEY", typeof(string), 25);
                AddColumn("MH_STR", typeof(string), 60);
                AddColumn("MH_STR1", typeof(string), 60);
                AddColumn("MH_STR2", typeof(string), 60);
                AddColumn("MH_STR3", typeof(string), 60);
                AddColumn("MH_STR4", typeof(string), 60);
                AddColumn("MH_STR5", typeof(string), 60);
                AddColumn("MH_STR6", typeof(string), 60);
                AddColumn("MH_STR7", typeof(string), 60);
                AddColumn("MH_STR8", typeof(string), 60);
            }
        }
        public partial class MATHOLESRow : TypedRow
        {
            internal MATHOLESRow(DataRowBuilder rb) : base(rb) { }
            public string MH_DEP { get { return Get<string>("MH_DEP"); } set { this["MH_DEP"] = value; } }
            public decimal MH_DIA { get { return Get<decimal>("MH_DIA"); } set { this["MH_DIA"] = value; } }
            public decimal MH_DOUBLE1 { get { return Get<decimal>("MH_DOUBLE1"); } set { this["MH_DOUBLE1"] = value; } }
            public decimal MH_DOUBLE2 { get { return Get<decimal>("MH_DOUBLE2"); } set { this["MH_DOUBLE2"] = value; } }
            public decimal MH_DOUBLE3 { get { return Get<decimal>("MH_DOUBLE3"); } set { this["MH_DOUBLE3"] = value; } }
            public decimal MH_DOUBLE4 { get { return Get<decimal>("MH_DOUBLE4"); } set { this["MH_DOUBLE4"] = value; } }
            public int MH_HOLE_ID { get { return Get<int>("MH_HOLE_ID"); } set { this["MH_HOLE_ID"] = value; } }
            public int MH_HOLE_TYPE { get { return Get<int>("MH_HOLE_TYPE"); } set { this["MH_HOLE_TYPE"] = value; } }
            public int MH_INT1 { get { return Get<int>("MH_INT1"); } set { this["MH_INT1"] = value; } }
            public int MH_INT2 { get { return Get<int>("MH_INT2"); } set { this["MH_INT2"] = value; } }
            public string MH_MAT_KEY { get { return Get<string>("MH_MAT_KEY"); } set { this["MH_MAT_KEY"] = value; } }
            public string MH_STR { get { return Get<string>("MH_STR"); } set { this["MH_STR"] = value; } }
            public string MH_STR1 { get { return Get<string>("MH_STR1"); } set { this["MH_STR1"] = value; } }
            public string MH_STR2 { get { return Get<string>("MH_STR2"); } set { this["MH_STR2"] = value; } }
            public string MH_STR3 { get { return Get<string>("MH_STR3"); } set { this["MH_STR3"] = value; } }
            public string MH_STR4 { get { return Get<string>("MH_STR4"); } set { this["MH_STR4"] = value; } }
            public string MH_STR5 { get { return Get<string>("MH_STR5"); } set { this["MH_STR5"] = value; } }
            public string MH_STR6 { get { return Get<string>("MH_STR6"); } set { this["MH_STR6"] = value; } }
            public string MH_STR7 { get { return Get<string>("MH_STR7"); } set { this["MH_STR7"] = value; } }
            public string MH_STR8 { get { return Get<string>("MH_STR8"); } set { this["MH_STR8"] = value; } }
        }

        public partial class MATKEYDataTable : TypedTable<MATKEYRow>
        {
            public MATKEYDataTable() : base("MATKEY") { }
            public DataColumn MK_MAT_KEYColumn { get { return Columns["MK_MAT_KEY"]; } }
            public DataColumn MK_LENColumn { get { return Columns["MK_LEN"]; } }
            public DataColumn MK_THKColumn { get { return Columns["MK_THK"]; } }
            public DataColumn MK_QTY01Column { get { return Columns["MK_QTY01"]; } }
            public DataColumn MK_MAT01Column { get { return Columns["MK_MAT01"]; } }
            public DataColumn MK_ORD01Column { get { return Columns["MK_ORD01"]; } }
            public DataColumn MK_QTY02Column { get { return Columns["MK_QTY02"]; } }
            public DataColumn MK_MAT02Column { get { return Columns["MK_MAT02"]; } }
            public DataColumn MK_ORD02Column { get { return Columns["MK_ORD02"]; } }
            public DataColumn MK_QTY03Column { get { return Columns["MK_QTY03"]; } }
            public DataColumn MK_MAT03Column { get { return Columns["MK_MAT03"]; } }
            public DataColumn MK_ORD03Column { get { return Columns["MK_ORD03"]; } }
            public DataColumn MK_QTY04Column { get { return Columns["MK_QTY04"]; } }
            public DataColumn MK_MAT04Column { get { return Columns["MK_MAT04"]; } }
            public DataColumn MK_ORD04Column { get { return Columns["MK_ORD04"]; } }
            public DataColumn MK_QTY05Column { get { return Columns["MK_QTY05"]; } }
            public DataColumn MK_MAT05Column { get { return Columns["MK_MAT05"]; } }
            public DataColumn MK_ORD05Column { get { return Columns["MK_ORD05"]; } }
            public DataColumn MK_QTY06Column { get { return Columns["MK_QTY06"]; } }
            public DataColumn MK_MAT06Column { get { return Columns["MK_MAT06"]; } }
            public DataColumn MK_ORD06Column { get { return Columns["MK_ORD06"]; } }
            public DataColumn MK_QTY07Column { get { return Columns["MK_QTY07"]; } }
            public DataColumn MK_MAT07Column { get { return Columns["MK_MAT07"]; } }
            public DataColumn MK_ORD07Column { get { return Columns["MK_ORD07"]; } }
            public DataColumn MK_QTY08Column { get { return Columns["MK_QTY08"]; } }
            public DataColumn MK_MAT08Column { get { return Columns["MK_MAT08"]; } }
            public DataColumn MK_ORD08Column { get { return Columns["MK_ORD08"]; } }
            public DataColumn MK_QTY09Column { get { return Columns["MK_QTY09"]; } }
            public DataColumn MK_MAT09Column { get { return Columns["MK_MAT09"]; } }
            public DataColumn MK_ORD09Column { get { return Columns["MK_ORD09"]; } }
            public DataColumn MK_QTY10Column { get { return Columns["MK_QTY10"]; } }
            public DataColumn MK_MAT10Column { get { return Columns["MK_MAT10"]; } }
            public DataColumn MK_ORD10Column { get { return Columns["MK_ORD10"]; } }
            public DataColumn MK_QTY11Column { get { return Columns["MK_QTY11"]; } }
            public DataColumn MK_MAT11Column { get { return Columns["MK_MAT11"]; } }
            public DataColumn MK_ORD11Column { get { return Columns["MK_ORD11"]; } }
            public DataColumn MK_QTY12Column { get { return Columns["MK_QTY12"]; } }
            public DataColumn MK_MAT12Column { get { return Columns["MK_MAT12"]; } }
            public DataColumn MK_ORD12Column { get { return Columns["MK_ORD12"]; } }
            public DataColumn MK_QTY13Column { get { return Columns["MK_QTY13"]; } }
            public DataColumn MK_MAT13Column { get { return Columns["MK_MAT13"]; } }
            public DataColumn MK_ORD13Column { get { return Columns["MK_ORD13"]; } }
            public DataColumn MK_QTY14Column { get { return Columns["MK_QTY14"]; } }
            public DataColumn MK_MAT14Column { get { return Columns["MK_MAT14"]; } }
            public DataColumn MK_ORD14Column { get { return Columns["MK_ORD14"]; } }
            public DataColumn MK_QTY15Column { get { return Columns["MK_QTY15"]; } }
            public DataColumn MK_MAT15Column { get { return Columns["MK_MAT15"]; } }
            public DataColumn MK_ORD15Column { get { return Columns["MK_ORD15"]; } }
            public DataColumn MK_QTY16Column { get { return Columns["MK_QTY16"]; } }
            public DataColumn MK_MAT16Column { get { return Columns["MK_MAT16"]; } }
            public DataColumn MK_ORD16Column { get { return Columns["MK_ORD16"]; } }
            public DataColumn MK_QTY17Column { get { return Columns["MK_QTY17"]; } }
            public DataColumn MK_MAT17Column { get { return Columns["MK_MAT17"]; } }
            public DataColumn MK_ORD17Column { get { return Columns["MK_ORD17"]; } }
            public DataColumn MK_QTY18Column { get { return Columns["MK_QTY18"]; } }
            public DataColumn MK_MAT18Column { get { return Columns["MK_MAT18"]; } }
            public DataColumn MK_ORD18Column { get { return Columns["MK_ORD18"]; } }
            public DataColumn MK_QTY19Column { get { return Columns["MK_QTY19"]; } }
            public DataColumn MK_MAT19Column { get { return Columns["MK_MAT19"]; } }
            public DataColumn MK_ORD19Column { get { return Columns["MK_ORD19"]; } }
            public DataColumn MK_QTY20Column { get { return Columns["MK_QTY20"]; } }
            public DataColumn MK_MAT20Column { get { return Columns["MK_MAT20"]; } }
            public DataColumn MK_ORD20Column { get { return Columns["MK_ORD20"]; } }
            public DataColumn MK_QTY21Column { get { return Columns["MK_QTY21"]; } }
            public DataColumn MK_MAT21Column { get { return Columns["MK_MAT21"]; } }
            public DataColumn MK_ORD21Column { get { return Columns["MK_ORD21"]; } }
            public DataColumn MK_QTY22Column { get { return Columns["MK_QTY22"]; } }
            public DataColumn MK_MAT22Column { get { return Columns["MK_MAT22"]; } }
            public DataColumn MK_ORD22Column { get { return Columns["MK_ORD22"]; } }
            public DataColumn MK_QTY23Column { get { return Columns["MK_QTY23"]; } }
            public DataColumn MK_MAT23Column { get { return Columns["MK_MAT23"]; } }
            public DataColumn MK_ORD23Column { get { return Columns["MK_ORD23"]; } }
            public DataColumn MK_QTY24Column { get { return Columns["MK_QTY24"]; } }
            public DataColumn MK_MAT24Column { get { return Columns["MK_MAT24"]; } }
            public DataColumn MK_ORD24Column { get { return Columns["MK_ORD24"]; } }
            public DataColumn MK_QTY25Column { get { return Columns["MK_QTY25"]; } }
            public DataColumn MK_MAT25Column { get { return Columns["MK_MAT25"]; } }
            public DataColumn MK_ORD25Column { get { return Columns["MK_ORD25"]; } }
            public DataColumn MK_QTY26Column { get { return Columns["MK_QTY26"]; } }
            public DataColumn MK_MAT26Column { get { return Columns["MK_MAT26"]; } }
            public DataColumn MK_ORD26Column { get { return Columns["MK_ORD26"]; } }
            public DataColumn MK_QTY27Column { get { return Columns["MK_QTY27"]; } }
            public DataColumn MK_MAT27Column { get { return Columns["MK_MAT27"]; } }
            public DataColumn MK_ORD27Column { get { return Columns["MK_ORD27"]; } }
            public DataColumn MK_QTY28Column { get { return Columns["MK_QTY28"]; } }
            public DataColumn MK_MAT28Column { get { return Columns["MK_MAT28"]; } }
            public DataColumn MK_QTY29Column { get { return Columns["MK_QTY29"]; } }
            public DataColumn MK_MAT29Column { get { return Columns["MK_MAT29"]; } }
            public DataColumn MK_ORD29Column { get { return Columns["MK_ORD29"]; } }
            public DataColumn MK_QTY30Column { get { return Columns["MK_QTY30"]; } }
            public DataColumn MK_MAT30Column { get { return Columns["MK_MAT30"]; } }
            public DataColumn MK_ORD30Column { get { return Columns["MK_ORD30"]; } }
            public DataColumn MK_QTY31Column { get { return Columns["MK_QTY31"]; } }
            public DataColumn MK_MAT31Column { get { return Columns["MK_MAT31"]; } }
            public DataColumn MK_ORD31Column { get { return Columns["MK_ORD31"]; } }
            public DataColumn MK_QTY32Column { get { return Columns["MK_QTY32"]; } }
            public DataColumn MK_MAT32Column { get { return Columns["MK_MAT32"]; } }
            public DataColumn MK_ORD32Column { get { return Columns["MK_ORD32"]; } }
            public DataColumn MK_QTY33Column { get { return Columns["MK_QTY33"]; } }
            public DataColumn MK_MAT33Column { get { return Columns["MK_MAT33"]; } }
            public DataColumn MK_ORD33Column { get { return Columns["MK_ORD33"]; } }
            public DataColumn MK_QTY34Column { get { return Columns["MK_QTY34"]; } }
            public DataColumn MK_MAT34Column { get { return Columns["MK_MAT34"]; } }
            public DataColumn MK_ORD34Column { get { return Columns["MK_ORD34"]; } }
            public DataColumn MK_QTY35Column { get { return Columns["MK_QTY35"]; } }
            public DataColumn MK_MAT35Column { get { return Columns["MK_MAT35"]; } }
            public DataColumn MK_ORD35Column { get { return Columns["MK_ORD35"]; } }
            public DataColumn MK_QTY36Column { get { return Columns["MK_QTY36"]; } }
            public DataColumn MK_MAT36Column { get { return Columns["MK_MAT36"]; } }
            public DataColumn MK_ORD36Column { get { return Columns["MK_ORD36"]; } }
            public DataColumn MK_QTY37Column { get { return Columns["MK_QTY37"]; } }
            public DataColumn MK_MAT37Column { get { return Columns["MK_MAT37"]; } }
            public DataColumn MK_ORD37Column { get { return Columns["MK_ORD37"]; } }
            public DataColumn MK_QTY38Column { get { return Columns["MK_QTY38"]; } }
            public DataColumn MK_MAT38Column { get { return Columns["MK_MAT38"]; } }
            public DataColumn MK_ORD38Column { get { return Columns["MK_ORD38"]; } }
            public DataColumn MK_QTY39Column { get { return Columns["MK_QTY39"]; } }
            public DataColumn MK_MAT39Column { get { return Columns["MK_MAT39"]; } }
            public DataColumn MK_ORD39Column { get { return Columns["MK_ORD39"]; } }
            public DataColumn MK_QTY40Column { get { return Columns["MK_QTY40"]; } }
            public DataColumn MK_MAT40Column { get { return Columns["MK_MAT40"]; } }
            public DataColumn MK_ORD40Column { get { return Columns["MK_ORD40"]; } }
            public DataColumn MK_ORD28Column { get { return Columns["MK_ORD28"]; } }
            public DataColumn MK_MATColumn { get { return Columns["MK_MAT"]; } }
            public DataColumn MK_QTYColumn { get { return Columns["MK_QTY"]; } }
            public DataColumn MK_ORDColumn { get { return Columns["MK_ORD"]; } }
            public MATKEYRow NewMATKEYRow() { return (MATKEYRow)NewRow(); }
            public void AddMATKEYRow(MATKEYRow row) { Rows.Add(row); }
            public void RemoveMATKEYRow(MATKEYRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATKEYDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATKEYRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MK_MAT_KEY", typeof(string), 25);
                AddColumn("MK_LEN", typeof(decimal));
                AddColumn("MK_THK", typeof(decimal));
                AddColumn("MK_QTY01", typeof(decimal));
                AddColumn("MK_MAT01", typeof(string), 60);
                AddColumn("MK_ORD01", typeof(string), 60);
                AddColumn("MK_QTY02", typeof(decimal));
                AddColumn("MK_MAT02", typeof(string), 60);
                AddColumn("MK_ORD02", typeof(string), 60);
                AddColumn("MK_QTY03", typeof(decimal));
                AddColumn("MK_MAT03", typeof(string), 60);
                AddColumn("MK_ORD03", typeof(string), 60);
                AddColumn("MK_QTY04", typeof(decimal));
                AddColumn("MK_MAT04", typeof(string), 60);
                AddColumn("MK_ORD04", typeof(string), 60);
                AddColumn("MK_QTY05", typeof(decimal));
                AddColumn("MK_MAT05", typeof(string), 60);
                AddColumn("MK_ORD05", typeof(string), 60);
                AddColumn("MK_QTY06", typeof(decimal));
                AddColumn("MK_MAT06", typeof(string), 60);
                AddColumn("MK_ORD06", typeof(string), 60);
                AddColumn("MK_QTY07", typeof(decimal));
                AddColumn("MK_MAT07", typeof(string), 60);
                AddColumn("MK_ORD07", typeof(string), 60);
                AddColumn("MK_QTY08", typeof(decimal));
                AddColumn("MK_MAT08", typeof(string), 60);
                AddColumn("MK_ORD08", typeof(string), 60);
                AddColumn("MK_QTY09", typeof(decimal));
                AddColumn("MK_MAT09", typeof(string), 60);
                AddColumn("MK_ORD09", typeof(string), 60);
                AddColumn("MK_QTY10", typeof(decimal));
                AddColumn("MK_MAT10", typeof(string), 60);
                AddColumn("MK_ORD10", typeof(string), 60);
                AddColumn("MK_QTY11", typeof(decimal));
                AddColumn("MK_MAT11", typeof(string), 60);
                AddColumn("MK_ORD11", typeof(string), 60);
                AddColumn("MK_QTY12", typeof(decimal));
                AddColumn("MK_MAT12", typeof(string), 60);
                AddColumn("MK_ORD12", typeof(string), 60);
                AddColumn("MK_QTY13", typeof(decimal));
                AddColumn("MK_MAT13", typeof(string), 60);
                AddColumn("MK_ORD13", typeof(string), 60);
                AddColumn("MK_QTY14", typeof(decimal));
                AddColumn("MK_MAT14", typeof(string), 60);
                AddColumn("MK_ORD14", typeof(string), 60);
                AddColumn("MK_QTY15", typeof(decimal));
                AddColumn("MK_MAT15", typeof(string), 60);
                AddColumn("MK_ORD15", typeof(string), 60);
                AddColumn("MK_QTY16", typeof(decimal));
                AddColumn("MK_MAT16", typeof(string), 60);
                AddColumn("MK_ORD16", typeof(string), 60);
                AddColumn("MK_QTY17", typeof(decimal));
                AddColumn("MK_MAT17", typeof(string), 60);
                AddColumn("MK_ORD17", typeof(string), 60);
                AddColumn("MK_QTY18", typeof(decimal));
                AddColumn("MK_MAT18", typeof(string), 60);
                AddColumn("MK_ORD18", typeof(string), 60);
                AddColumn("MK_QTY19", typeof(decimal));
                AddColumn("MK_MAT19", typeof(string), 60);
                AddColumn("MK_ORD19", typeof(string), 60);
                AddColumn("MK_QTY20", typeof(decimal));
                AddColumn("MK_MAT20", typeof(string), 60);
                AddColumn("MK_ORD20", typeof(string), 60);
                AddColumn("MK_QTY21", typeof(decimal));
                AddColumn("MK_MAT21", typeof(string), 60);
                AddColumn("MK_ORD21", typeof(string), 60);
                AddColumn("MK_QTY22", typeof(decimal));
                AddColumn("MK_MAT22", typeof(string), 60);
                AddColumn("MK_ORD22", typeof(string), 60);
                AddColumn("MK_QTY23", typeof(decimal));
                AddColumn("MK_MAT23", typeof(string), 60);
                AddColumn("MK_ORD23", typeof(string), 60);
                AddColumn("MK_QTY24", typeof(decimal));
                AddColumn("MK_MAT24", typeof(string), 60);
                AddColumn("MK_ORD24", typeof(string), 60);
                AddColumn("MK_QTY25", typeof(decimal));
                AddColumn("MK_MAT25", typeof(string), 60);
                AddColumn("MK_ORD25", typeof(string), 60);
                AddColumn("MK_QTY26", typeof(decimal));
                AddColumn("MK_MAT26", typeof(string), 60);
                AddColumn("MK_ORD26", typeof(string), 60);
                AddColumn("MK_QTY27", typeof(decimal));
                AddColumn("MK_MAT27", typeof(string), 60);
                AddColumn("MK_ORD27", typeof(string), 60);
                AddColumn("MK_QTY28", typeof(decimal));
                AddColumn("MK_MAT28", typeof(string), 60);
                AddColumn("MK_QTY29", typeof(decimal));
                AddColumn("MK_MAT29", typeof(string), 60);
                AddColumn("MK_ORD29", typeof(string), 60);
                AddColumn("MK_QTY30", typeof(decimal));
                AddColumn("MK_MAT30", typeof(string), 60);
                AddColumn("MK_ORD30", typeof(string), 60);
                AddColumn("MK_QTY31", typeof(decimal));
                AddColumn("MK_MAT31", typeof(string), 60);
                AddColumn("MK_ORD31", typeof(string), 60);
                AddColumn("MK_QTY32", typeof(decimal));
                AddColumn("MK_MAT32", typeof(string), 60);
                AddColumn("MK_ORD32", typeof(string), 60);
                AddColumn("MK_QTY33", typeof(decimal));
                AddColumn("MK_MAT33", typeof(string), 60);
                AddColumn("MK_ORD33", typeof(string), 60);
                AddColumn("MK_QTY34", typeof(decimal));
                AddColumn("MK_MAT34", typeof(string), 60);
                AddColumn("MK_ORD34", typeof(string), 60);
                AddColumn("MK_QTY35", typeof(decimal));
                AddColumn("MK_MAT35", typeof(string), 60);
                AddColumn("MK_ORD35", typeof(string), 60);
                AddColumn("MK_QTY36", typeof(decimal));
                AddColumn("MK_MAT36", typeof(string), 60);
                AddColumn("MK_ORD36", typeof(string), 60);
                AddColumn("MK_QTY37", typeof(decimal));
                AddColumn("MK_MAT37", typeof(string), 60);
                AddColumn("MK_ORD37", typeof(string), 60);
                AddColumn("MK_QTY38", typeof(decimal));
                AddColumn("MK_MAT38", typeof(string), 60);
                AddColumn("MK_ORD38", typeof(string), 60);
                AddColumn("MK_QTY39", typeof(decimal));
                AddColumn("MK_MAT39", typeof(string), 60);
                AddColumn("MK_ORD39", typeof(string), 60);
                AddColumn("MK_QTY40", typeof(decimal));
                AddColumn("MK_MAT40", typeof(string), 60);
                AddColumn("MK_ORD40", typeof(string), 60);
                AddColumn("MK_ORD28", typeof(string), 60);
                AddColumn("MK_MAT", typeof(string), 60);
                AddColumn("MK_QTY", typeof(decimal));
                AddColumn("MK_ORD", typeof(string), 60);
            }
        }
        public partial class MATKEYRow : TypedRow
        {
            internal MATKEYRow(DataRowBuilder rb) : base(rb) { }
            public string MK_MAT_KEY { get { return Get<string>("MK_MAT_KEY"); } set { this["MK_MAT_KEY"] = value; } }
            public decimal MK_LEN { get { return Get<decimal>("MK_LEN"); } set { this["MK_LEN"] = value; } }
            public decimal MK_THK { get { return Get<decimal>("MK_THK"); } set { this["MK_THK"] = value; } }
            public decimal MK_QTY01 { get { return Get<decimal>("MK_QTY01"); } set { this["MK_QTY01"] = value; } }
            public string MK_MAT01 { get { return Get<string>("MK_MAT01"); } set { this["MK_MAT01"] = value; } }
            public string MK_ORD01 { get { return Get<string>("MK_ORD01"); } set { this["MK_ORD01"] = value; } }
            public decimal MK_QTY02 { get { return Get<decimal>("MK_QTY02"); } set { this["MK_QTY02"] = value; } }
            public string MK_MAT02 { get { return Get<string>("MK_MAT02"); } set { this["MK_MAT02"] = value; } }
            public string MK_ORD02 { get { return Get<string>("MK_ORD02"); } set { this["MK_ORD02"] = value; } }
            public decimal MK_QTY03 { get { return Get<decimal>("MK_QTY03"); } set { this["MK_QTY03"] = value; } }
            public string MK_MAT03 { get { return Get<string>("MK_MAT03"); } set { this["MK_MAT03"] = value; } }
            public string MK_ORD03 { get { return Get<string>("MK_ORD03"); } set { this["MK_ORD03"] = value; } }
            public decimal MK_QTY04 { get { return Get<decimal>("MK_QTY04"); } set { this["MK_QTY04"] = value; } }
            public string MK_MAT04 { get { return Get<string>("MK_MAT04"); } set { this["MK_MAT04"] = value; } }
            public string MK_ORD04 { get { return Get<string>("MK_ORD04"); } set { this["MK_ORD04"] = value; } }
            public decimal MK_QTY05 { get { return Get<decimal>("MK_QTY05"); } set { this["MK_QTY05"] = value; } }
            public string MK_MAT05 { get { return Get<string>("MK_MAT05"); } set { this["MK_MAT05"] = value; } }
            public string MK_ORD05 { get { return Get<string>("MK_ORD05"); } set { this["MK_ORD05"] = value; } }
            public decimal MK_QTY06 { get { return Get<decimal>("MK_QTY06"); } set { this["MK_QTY06"] = value; } }
            public string MK_MAT06 { get { return Get<string>("MK_MAT06"); } set { this["MK_MAT06"] = value; } }
            public string MK_ORD06 { get { return Get<string>("MK_ORD06"); } set { this["MK_ORD06"] = value; } }
            public decimal MK_QTY07 { get { return Get<decimal>("MK_QTY07"); } set { this["MK_QTY07"] = value; } }
            public string MK_MAT07 { get { return Get<string>("MK_MAT07"); } set { this["MK_MAT07"] = value; } }
            public string MK_ORD07 { get { return Get<string>("MK_ORD07"); } set { this["MK_ORD07"] = value; } }
            public decimal MK_QTY08 { get { return Get<decimal>("MK_QTY08"); } set { this["MK_QTY08"] = value; } }
            public string MK_MAT08 { get { return Get<string>("MK_MAT08"); } set { this["MK_MAT08"] = value; } }
            public string MK_ORD08 { get { return Get<string>("MK_ORD08"); } set { this["MK_ORD08"] = value; } }
            public decimal MK_QTY09 { get { return Get<decimal>("MK_QTY09"); } set { this["MK_QTY09"] = value; } }
            public string MK_MAT09 { get { return Get<string>("MK_MAT09"); } set { this["MK_MAT09"] = value; } }
            public string MK_ORD09 { get { return Get<string>("MK_ORD09"); } set { this["MK_ORD09"] = value; } }
            public decimal MK_QTY10 { get { return Get<decimal>("MK_QTY10"); } set { this["MK_QTY10"] = value; } }
            public string MK_MAT10 { get { return Get<string>("MK_MAT10"); } set { this["MK_MAT10"] = value; } }
            public string MK_ORD10 { get { return Get<string>("MK_ORD10"); } set { this["MK_ORD10"] = value; } }
            public decimal MK_QTY11 { get { return Get<decimal>("MK_QTY11"); } set { this["MK_QTY11"] = value; } }
            public string MK_MAT11 { get { return Get<string>("MK_MAT11"); } set { this["MK_MAT11"] = value; } }
            public string MK_ORD11 { get { return Get<string>("MK_ORD11"); } set { this["MK_ORD11"] = value; } }
            public decimal MK_QTY12 { get { return Get<decimal>("MK_QTY12"); } set { this["MK_QTY12"] = value; } }
            public string MK_MAT12 { get { return Get<string>("MK_MAT12"); } set { this["MK_MAT12"] = value; } }
            public string MK_ORD12 { get { return Get<string>("MK_ORD12"); } set { this["MK_ORD12"] = value; } }
            public decimal MK_QTY13 { get { return Get<decimal>("MK_QTY13"); } set { this["MK_QTY13"] = value; } }
            public string MK_MAT13 { get { return Get<string>("MK_MAT13"); } set { this["MK_MAT13"] = value; } }
            public string MK_ORD13 { get { return Get<string>("MK_ORD13"); } set { this["MK_ORD13"] = value; } }
            public decimal MK_QTY14 { get { return Get<decimal>("MK_QTY14"); } set { this["MK_QTY14"] = value; } }
            public string MK_MAT14 { get { return Get<string>("MK_MAT14"); } set { this["MK_MAT14"] = value; } }
            public string MK_ORD14 { get { return Get<string>("MK_ORD14"); } set { this["MK_ORD14"] = value; } }
            public decimal MK_QTY15 { get { return Get<decimal>("MK_QTY15"); } set { this["MK_QTY15"] = value; } }
            public string MK_MAT15 { get { return Get<string>("MK_MAT15"); } set { this["MK_MAT15"] = value; } }
            public string MK_ORD15 { get { return Get<string>("MK_ORD15"); } set { this["MK_ORD15"] = value; } }
            public decimal MK_QTY16 { get { return Get<decimal>("MK_QTY16"); } set { this["MK_QTY16"] = value; } }
            public string MK_MAT16 { get { return Get<string>("MK_MAT16"); } set { this["MK_MAT16"] = value; } }
            public string MK_ORD16 { get { return Get<string>("MK_ORD16"); } set { this["MK_ORD16"] = value; } }
            public decimal MK_QTY17 { get { return Get<decimal>("MK_QTY17"); } set { this["MK_QTY17"] = value; } }
            public string MK_MAT17 { get { return Get<string>("MK_MAT17"); } set { this["MK_MAT17"] = value; } }
            public string MK_ORD17 { get { return Get<string>("MK_ORD17"); } set { this["MK_ORD17"] = value; } }
            public decimal MK_QTY18 { get { return Get<decimal>("MK_QTY18"); } set { this["MK_QTY18"] = value; } }
            public string MK_MAT18 { get { return Get<string>("MK_MAT18"); } set { this["MK_MAT18"] = value; } }
            public string MK_ORD18 { get { return Get<string>("MK_ORD18"); } set { this["MK_ORD18"] = value; } }
            public decimal MK_QTY19 { get { return Get<decimal>("MK_QTY19"); } set { this["MK_QTY19"] = value; } }
            public string MK_MAT19 { get { return Get<string>("MK_MAT19"); } set { this["MK_MAT19"] = value; } }
            public string MK_ORD19 { get { return Get<string>("MK_ORD19"); } set { this["MK_ORD19"] = value; } }
            public decimal MK_QTY20 { get { return Get<decimal>("MK_QTY20"); } set { this["MK_QTY20"] = value; } }
            public string MK_MAT20 { get { return Get<string>("MK_MAT20"); } set { this["MK_MAT20"] = value; } }
            public string MK_ORD20 { get { return Get<string>("MK_ORD20"); } set { this["MK_ORD20"] = value; } }
            public decimal MK_QTY21 { get { return Get<decimal>("MK_QTY21"); } set { this["MK_QTY21"] = value; } }
            public string MK_MAT21 { get { return Get<string>("MK_MAT21"); } set { this["MK_MAT21"] = value; } }
            public string MK_ORD21 { get { return Get<string>("MK_ORD21"); } set { this["MK_ORD21"] = value; } }
            public decimal MK_QTY22 { get { return Get<decimal>("MK_QTY22"); } set { this["MK_QTY22"] = value; } }
            public string MK_MAT22 { get { return Get<string>("MK_MAT22"); } set { this["MK_MAT22"] = value; } }
            public string MK_ORD22 { get { return Get<string>("MK_ORD22"); } set { this["MK_ORD22"] = value; } }
            public decimal MK_QTY23 { get { return Get<decimal>("MK_QTY23"); } set { this["MK_QTY23"] = value; } }
            public string MK_MAT23 { get { return Get<string>("MK_MAT23"); } set { this["MK_MAT23"] = value; } }
            public string MK_ORD23 { get { return Get<string>("MK_ORD23"); } set { this["MK_ORD23"] = value; } }
            public decimal MK_QTY24 { get { return Get<decimal>("MK_QTY24"); } set { this["MK_QTY24"] = value; } }
            public string MK_MAT24 { get { return Get<string>("MK_MAT24"); } set { this["MK_MAT24"] = value; } }
            public string MK_ORD24 { get { return Get<string>("MK_ORD24"); } set { this["MK_ORD24"] = value; } }
            public decimal MK_QTY25 { get { return Get<decimal>("MK_QTY25"); } set { this["MK_QTY25"] = value; } }
            public string MK_MAT25 { get { return Get<string>("MK_MAT25"); } set { this["MK_MAT25"] = value; } }
            public string MK_ORD25 { get { return Get<string>("MK_ORD25"); } set { this["MK_ORD25"] = value; } }
            public decimal MK_QTY26 { get { return Get<decimal>("MK_QTY26"); } set { this["MK_QTY26"] = value; } }
            public string MK_MAT26 { get { return Get<string>("MK_MAT26"); } set { this["MK_MAT26"] = value; } }
            public string MK_ORD26 { get { return Get<string>("MK_ORD26"); } set { this["MK_ORD26"] = value; } }
            public decimal MK_QTY27 { get { return Get<decimal>("MK_QTY27"); } set { this["MK_QTY27"] = value; } }
            public string MK_MAT27 { get { return Get<string>("MK_MAT27"); } set { this["MK_MAT27"] = value; } }
            public string MK_ORD27 { get { return Get<string>("MK_ORD27"); } set { this["MK_ORD27"] = value; } }
            public decimal MK_QTY28 { get { return Get<decimal>("MK_QTY28"); } set { this["MK_QTY28"] = value; } }
            public string MK_MAT28 { get { return Get<string>("MK_MAT28"); } set { this["MK_MAT28"] = value; } }
            public decimal MK_QTY29 { get { return Get<decimal>("MK_QTY29"); } set { this["MK_QTY29"] = value; } }
            public string MK_MAT29 { get { return Get<string>("MK_MAT29"); } set { this["MK_MAT29"] = value; } }
            public string MK_ORD29 { get { return Get<string>("MK_ORD29"); } set { this["MK_ORD29"] = value; } }
            public decimal MK_QTY30 { get { return Get<decimal>("MK_QTY30"); } set { this["MK_QTY30"] = value; } }
            public string MK_MAT30 { get { return Get<string>("MK_MAT30"); } set { this["MK_MAT30"] = value; } }
            public string MK_ORD30 { get { return Get<string>("MK_ORD30"); } set { this["MK_ORD30"] = value; } }
            public decimal MK_QTY31 { get { return Get<decimal>("MK_QTY31"); } set { this["MK_QTY31"] = value; } }
            public string MK_MAT31 { get { return Get<string>("MK_MAT31"); } set { this["MK_MAT31"] = value; } }
            public string MK_ORD31 { get { return Get<string>("MK_ORD31"); } set { this["MK_ORD31"] = value; } }
            public decimal MK_QTY32 { get { return Get<decimal>("MK_QTY32"); } set { this["MK_QTY32"] = value; } }
            public string MK_MAT32 { get { return Get<string>("MK_MAT32"); } set { this["MK_MAT32"] = value; } }
            public string MK_ORD32 { get { return Get<string>("MK_ORD32"); } set { this["MK_ORD32"] = value; } }
            public decimal MK_QTY33 { get { return Get<decimal>("MK_QTY33"); } set { this["MK_QTY33"] = value; } }
            public string MK_MAT33 { get { return Get<string>("MK_MAT33"); } set { this["MK_MAT33"] = value; } }
            public string MK_ORD33 { get { return Get<string>("MK_ORD33"); } set { this["MK_ORD33"] = value; } }
            public decimal MK_QTY34 { get { return Get<decimal>("MK_QTY34"); } set { this["MK_QTY34"] = value; } }
            public string MK_MAT34 { get { return Get<string>("MK_MAT34"); } set { this["MK_MAT34"] = value; } }
            public string MK_ORD34 { get { return Get<string>("MK_ORD34"); } set { this["MK_ORD34"] = value; } }
            public decimal MK_QTY35 { get { return Get<decimal>("MK_QTY35"); } set { this["MK_QTY35"] = value; } }
            public string MK_MAT35 { get { return Get<string>("MK_MAT35"); } set { this["MK_MAT35"] = value; } }
            public string MK_ORD35 { get { return Get<string>("MK_ORD35"); } set { this["MK_ORD35"] = value; } }
            public decimal MK_QTY36 { get { return Get<decimal>("MK_QTY36"); } set { this["MK_QTY36"] = value; } }
            public string MK_MAT36 { get { return Get<string>("MK_MAT36"); } set { this["MK_MAT36"] = value; } }
            public string MK_ORD36 { get { return Get<string>("MK_ORD36"); } set { this["MK_ORD36"] = value; } }
            public decimal MK_QTY37 { get { return Get<decimal>("MK_QTY37"); } set { this["MK_QTY37"] = value; } }
            public string MK_MAT37 { get { return Get<string>("MK_MAT37"); } set { this["MK_MAT37"] = value; } }
            public string MK_ORD37 { get { return Get<string>("MK_ORD37"); } set { this["MK_ORD37"] = value; } }
            public decimal MK_QTY38 { get { return Get<decimal>("MK_QTY38"); } set { this["MK_QTY38"] = value; } }
            public string MK_MAT38 { get { return Get<string>("MK_MAT38"); } set { this["MK_MAT38"] = value; } }
            public string MK_ORD38 { get { return Get<string>("MK_ORD38"); } set { this["MK_ORD38"] = value; } }
            public decimal MK_QTY39 { get { return Get<decimal>("MK_QTY39"); } set { this["MK_QTY39"] = value; } }
            public string MK_MAT39 { get { return Get<string>("MK_MAT39"); } set { this["MK_MAT39"] = value; } }
            public string MK_ORD39 { get { return Get<string>("MK_ORD39"); } set { this["MK_ORD39"] = value; } }
            public decimal MK_QTY40 { get { return Get<decimal>("MK_QTY40"); } set { this["MK_QTY40"] = value; } }
            public string MK_MAT40 { get { return Get<string>("MK_MAT40"); } set { this["MK_MAT40"] = value; } }
            public string MK_ORD40 { get { return Get<string>("MK_ORD40"); } set { this["MK_ORD40"] = value; } }
            public string MK_ORD28 { get { return Get<string>("MK_ORD28"); } set { this["MK_ORD28"] = value; } }
            public string MK_MAT { get { return Get<string>("MK_MAT"); } set { this["MK_MAT"] = value; } }
            public decimal MK_QTY { get { return Get<decimal>("MK_QTY"); } set { this["MK_QTY"] = value; } }
            public string MK_ORD { get { return Get<string>("MK_ORD"); } set { this["MK_ORD"] = value; } }
        }

        public partial class MATKTMKM3DataTable : TypedTable<MATKTMKM3Row>
        {
            public MATKTMKM3DataTable() : base("MATKTMKM3") { }
            public DataColumn MK3_MAT_KEYColumn { get { return Columns["MK3_MAT_KEY"]; } }
            public DataColumn MK3_TOColumn { get { return Columns["MK3_TO"]; } }
            public DataColumn MK3_IDColumn { get { return Columns["MK3_ID"]; } }
            public DataColumn MK3_MATERIALColumn { get { return Columns["MK3_MATERIAL"]; } }
            public DataColumn MK3_MINColumn { get { return Columns["MK3_MIN"]; } }
            public DataColumn MK3_MAXColumn { get { return Columns["MK3_MAX"]; } }
            public MATKTMKM3Row NewMATKTMKM3Row() { return (MATKTMKM3Row)NewRow(); }
            public void AddMATKTMKM3Row(MATKTMKM3Row row) { Rows.Add(row); }
            public void RemoveMATKTMKM3Row(MATKTMKM3Row row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATKTMKM3DataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATKTMKM3Row(builder); }
            protected override void InitClass()
            {
                AddColumn("MK3_MAT_KEY", typeof(string), 25);
                AddColumn("MK3_TO", typeof(decimal));
                AddColumn("MK3_ID", typeof(int));
                AddColumn("MK3_MATERIAL", typeof(string), 60);
                AddColumn("MK3_MIN", typeof(decimal));
                AddColumn("MK3_MAX", typeof(decimal));
            }
        }
        public partial class MATKTMKM3Row : TypedRow
        {
            internal MATKTMKM3Row(DataRowBuilder rb) : base(rb) { }
            public string MK3_MAT_KEY { get { return Get<string>("MK3_MAT_KEY"); } set { this["MK3_MAT_KEY"] = value; } }
            public decimal MK3_TO { get { return Get<decimal>("MK3_TO"); } set { this["MK3_TO"] = value; } }
            public int MK3_ID { get { return Get<int>("MK3_ID"); } set { this["MK3_ID"] = value; } }
            public string MK3_MATERIAL { get { return Get<string>("MK3_MATERIAL"); } set { this["MK3_MATERIAL"] = value; } }
            public decimal MK3_MIN { get { return Get<decimal>("MK3_MIN"); } set { this["MK3_MIN"] = value; } }
            public decimal MK3_MAX { get { return Get<decimal>("MK3_MAX"); } set { this["MK3_MAX"] = value; } }
        }

        public partial class MATSUPPDataTable : TypedTable<MATSUPPRow>
        {
            public MATSUPPDataTable() : base("MATSUPP") { }
            public DataColumn MS_IDColumn { get { return Columns["MS_ID"]; } }
            public DataColumn MS_MAT_KEYColumn { get { return Columns["MS_MAT_KEY"]; } }
            public DataColumn MS_SUPP_KEYColumn { get { return Columns["MS_SUPP_KEY"]; } }
            public DataColumn MS_SUPP_NRColumn { get { return Columns["MS_SUPP_NR"]; } }
            public DataColumn MS_PRICEColumn { get { return Columns["MS_PRICE"]; } }
            public DataColumn MS_DATEColumn { get { return Columns["MS_DATE"]; } }
            public DataColumn MS_DISCOUNTColumn { get { return Columns["MS_DISCOUNT"]; } }
            public DataColumn MS_MAT_DESCColumn { get { return Columns["MS_MAT_DESC"]; } }
            public DataColumn MS_DISCOUNT_2Column { get { return Columns["MS_DISCOUNT_2"]; } }
            public DataColumn MS_DISCOUNT_3Column { get { return Columns["MS_DISCOUNT_3"]; } }
            public DataColumn MS_DISCOUNT_4Column { get { return Columns["MS_DISCOUNT_4"]; } }
            public DataColumn MS_FACTColumn { get { return Columns["MS_FACT"]; } }
            public DataColumn MS_O_UNColumn { get { return Columns["MS_O_UN"]; } }
            public DataColumn MS_ADDCHGPColumn { get { return Columns["MS_ADDCHGP"]; } }
            public DataColumn MS_SUPP_COSTColumn { get { return Columns["MS_SUPP_COST"]; } }
            public DataColumn MS_F_LENColumn { get { return Columns["MS_F_LEN"]; } }
            public DataColumn MS_F_WIDColumn { get { return Columns["MS_F_WID"]; } }
            public DataColumn MS_F_THKColumn { get { return Columns["MS_F_THK"]; } }
            public DataColumn MS_SUPPCO_IDColumn { get { return Columns["MS_SUPPCO_ID"]; } }
            public DataColumn MS_PRICE_CALCColumn { get { return Columns["MS_PRICE_CALC"]; } }
            public DataColumn MS_CONT_IDColumn { get { return Columns["MS_CONT_ID"]; } }
            public DataColumn MS_SUPP_NR2Column { get { return Columns["MS_SUPP_NR2"]; } }
            public DataColumn MS_PRICE_DISCColumn { get { return Columns["MS_PRICE_DISC"]; } }
            public DataColumn MS_PRICE_WUColumn { get { return Columns["MS_PRICE_WU"]; } }
            public DataColumn MS_PRICE_DISC_WUColumn { get { return Columns["MS_PRICE_DISC_WU"]; } }
            public DataColumn MS_KEYColumn { get { return Columns["MS_KEY"]; } }
            public DataColumn MS_P_PRICEColumn { get { return Columns["MS_P_PRICE"]; } }
            public MATSUPPRow NewMATSUPPRow() { return (MATSUPPRow)NewRow(); }
            public void AddMATSUPPRow(MATSUPPRow row) { Rows.Add(row); }
            public void RemoveMATSUPPRow(MATSUPPRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MATSUPPDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MATSUPPRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MS_ID", typeof(int));
                AddColumn("MS_MAT_KEY", typeof(string), 25);
                AddColumn("MS_SUPP_KEY", typeof(string), 25);
                AddColumn("MS_SUPP_NR", typeof(string), 25);
                AddColumn("MS_PRICE", typeof(decimal));
                AddColumn("MS_DATE", typeof(global::System.DateTime));
                AddColumn("MS_DISCOUNT", typeof(decimal));
                AddColumn("MS_MAT_DESC", typeof(string), 100);
                AddColumn("MS_DISCOUNT_2", typeof(decimal));
                AddColumn("MS_DISCOUNT_3", typeof(decimal));
                AddColumn("MS_DISCOUNT_4", typeof(decimal));
                AddColumn("MS_FACT", typeof(decimal));
                AddColumn("MS_O_UN", typeof(string), 3);
                AddColumn("MS_ADDCHGP", typeof(decimal));
                AddColumn("MS_SUPP_COST", typeof(decimal));
                AddColumn("MS_F_LEN", typeof(decimal));
                AddColumn("MS_F_WID", typeof(decimal));
                AddColumn("MS_F_THK", typeof(decimal));
                AddColumn("MS_SUPPCO_ID", typeof(int));
                AddColumn("MS_PRICE_CALC", typeof(decimal));
                AddColumn("MS_CONT_ID", typeof(int));
                AddColumn("MS_SUPP_NR2", typeof(string), 25);
                AddColumn("MS_PRICE_DISC", typeof(decimal));
                AddColumn("MS_PRICE_WU", typeof(decimal));
                AddColumn("MS_PRICE_DISC_WU", typeof(decimal));
                AddColumn("MS_KEY", typeof(string), 25);
                AddColumn("MS_P_PRICE", typeof(decimal));
            }
        }
        public partial class MATSUPPRow : TypedRow
        {
            internal MATSUPPRow(DataRowBuilder rb) : base(rb) { }
            public int MS_ID { get { return Get<int>("MS_ID"); } set { this["MS_ID"] = value; } }
            public string MS_MAT_KEY { get { return Get<string>("MS_MAT_KEY"); } set { this["MS_MAT_KEY"] = value; } }
            public string MS_SUPP_KEY { get { return Get<string>("MS_SUPP_KEY"); } set { this["MS_SUPP_KEY"] = value; } }
            public string MS_SUPP_NR { get { return Get<string>("MS_SUPP_NR"); } set { this["MS_SUPP_NR"] = value; } }
            public decimal MS_PRICE { get { return Get<decimal>("MS_PRICE"); } set { this["MS_PRICE"] = value; } }
            public global::System.DateTime MS_DATE { get { return Get<global::System.DateTime>("MS_DATE"); } set { this["MS_DATE"] = value; } }
            public decimal MS_DISCOUNT { get { return Get<decimal>("MS_DISCOUNT"); } set { this["MS_DISCOUNT"] = value; } }
            public string MS_MAT_DESC { get { return Get<string>("MS_MAT_DESC"); } set { this["MS_MAT_DESC"] = value; } }
            public decimal MS_DISCOUNT_2 { get { return Get<decimal>("MS_DISCOUNT_2"); } set { this["MS_DISCOUNT_2"] = value; } }
            public decimal MS_DISCOUNT_3 { get { return Get<decimal>("MS_DISCOUNT_3"); } set { this["MS_DISCOUNT_3"] = value; } }
            public decimal MS_DISCOUNT_4 { get { return Get<decimal>("MS_DISCOUNT_4"); } set { this["MS_DISCOUNT_4"] = value; } }
            public decimal MS_FACT { get { return Get<decimal>("MS_FACT"); } set { this["MS_FACT"] = value; } }
            public string MS_O_UN { get { return Get<string>("MS_O_UN"); } set { this["MS_O_UN"] = value; } }
            public decimal MS_ADDCHGP { get { return Get<decimal>("MS_ADDCHGP"); } set { this["MS_ADDCHGP"] = value; } }
            public decimal MS_SUPP_COST { get { return Get<decimal>("MS_SUPP_COST"); } set { this["MS_SUPP_COST"] = value; } }
            public decimal MS_F_LEN { get { return Get<decimal>("MS_F_LEN"); } set { this["MS_F_LEN"] = value; } }
            public decimal MS_F_WID { get { return Get<decimal>("MS_F_WID"); } set { this["MS_F_WID"] = value; } }
            public decimal MS_F_THK { get { return Get<decimal>("MS_F_THK"); } set { this["MS_F_THK"] = value; } }
            public int MS_SUPPCO_ID { get { return Get<int>("MS_SUPPCO_ID"); } set { this["MS_SUPPCO_ID"] = value; } }
            public decimal MS_PRICE_CALC { get { return Get<decimal>("MS_PRICE_CALC"); } set { this["MS_PRICE_CALC"] = value; } }
            public int MS_CONT_ID { get { return Get<int>("MS_CONT_ID"); } set { this["MS_CONT_ID"] = value; } }
            public string MS_SUPP_NR2 { get { return Get<string>("MS_SUPP_NR2"); } set { this["MS_SUPP_NR2"] = value; } }
            public decimal MS_PRICE_DISC { get { return Get<decimal>("MS_PRICE_DISC"); } set { this["MS_PRICE_DISC"] = value; } }
            public decimal MS_PRICE_WU { get { return Get<decimal>("MS_PRICE_WU"); } set { this["MS_PRICE_WU"] = value; } }
            public decimal MS_PRICE_DISC_WU { get { return Get<decimal>("MS_PRICE_DISC_WU"); } set { this["MS_PRICE_DISC_WU"] = value; } }
            public string MS_KEY { get { return Get<string>("MS_KEY"); } set { this["MS_KEY"] = value; } }
            public decimal MS_P_PRICE { get { return Get<decimal>("MS_P_PRICE"); } set { this["MS_P_PRICE"] = value; } }
        }

        public partial class MELUABDataTable : TypedTable<MELUABRow>
        {
            public MELUABDataTable() : base("MELUAB") { }
            public DataColumn MAB_DATEColumn { get { return Columns["MAB_DATE"]; } }
            public DataColumn MAB_DATE_DELColumn { get { return Columns["MAB_DATE_DEL"]; } }
            public DataColumn MAB_KEYColumn { get { return Columns["MAB_KEY"]; } }
            public DataColumn MAB_CUSTColumn { get { return Columns["MAB_CUST"]; } }
            public DataColumn MAB_DATE_PAYColumn { get { return Columns["MAB_DATE_PAY"]; } }
            public DataColumn MAB_PREVOZColumn { get { return Columns["MAB_PREVOZ"]; } }
            public DataColumn MAB_MONTAZAColumn { get { return Columns["MAB_MONTAZA"]; } }
            public DataColumn MAB_TEXTColumn { get { return Columns["MAB_TEXT"]; } }
            public MELUABRow NewMELUABRow() { return (MELUABRow)NewRow(); }
            public void AddMELUABRow(MELUABRow row) { Rows.Add(row); }
            public void RemoveMELUABRow(MELUABRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MELUABDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MELUABRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MAB_DATE", typeof(global::System.DateTime));
                AddColumn("MAB_DATE_DEL", typeof(global::System.DateTime));
                AddColumn("MAB_KEY", typeof(string), 25);
                AddColumn("MAB_CUST", typeof(string), 60);
                AddColumn("MAB_DATE_PAY", typeof(global::System.DateTime));
                AddColumn("MAB_PREVOZ", typeof(string), 60);
                AddColumn("MAB_MONTAZA", typeof(string), 60);
                AddColumn("MAB_TEXT", typeof(string), 255);
            }
        }
        public partial class MELUABRow : TypedRow
        {
            internal MELUABRow(DataRowBuilder rb) : base(rb) { }
            public global::System.DateTime MAB_DATE { get { return Get<global::System.DateTime>("MAB_DATE"); } set { this["MAB_DATE"] = value; } }
            public global::System.DateTime MAB_DATE_DEL { get { return Get<global::System.DateTime>("MAB_DATE_DEL"); } set { this["MAB_DATE_DEL"] = value; } }
            public string MAB_KEY { get { return Get<string>("MAB_KEY"); } set { this["MAB_KEY"] = value; } }
            public string MAB_CUST { get { return Get<string>("MAB_CUST"); } set { this["MAB_CUST"] = value; } }
            public global::System.DateTime MAB_DATE_PAY { get { return Get<global::System.DateTime>("MAB_DATE_PAY"); } set { this["MAB_DATE_PAY"] = value; } }
            public string MAB_PREVOZ { get { return Get<string>("MAB_PREVOZ"); } set { this["MAB_PREVOZ"] = value; } }
            public string MAB_MONTAZA { get { return Get<string>("MAB_MONTAZA"); } set { this["MAB_MONTAZA"] = value; } }
            public string MAB_TEXT { get { return Get<string>("MAB_TEXT"); } set { this["MAB_TEXT"] = value; } }
        }

        public partial class MELUCENEDataTable : TypedTable<MELUCENERow>
        {
            public MELUCENEDataTable() : base("MELUCENE") { }
            public DataColumn MC_TYPEColumn { get { return Columns["MC_TYPE"]; } }
            public DataColumn MC_DIMTYPEColumn { get { return Columns["MC_DIMTYPE"]; } }
            public DataColumn MC_VALColumn { get { return Columns["MC_VAL"]; } }
            public DataColumn MC_PRICE1Column { get { return Columns["MC_PRICE1"]; } }
            public DataColumn MC_PRICE2Column { get { return Columns["MC_PRICE2"]; } }
            public DataColumn MC_PRICE3Column { get { return Columns["MC_PRICE3"]; } }
            public DataColumn MC_PRICE4Column { get { return Columns["MC_PRICE4"]; } }
            public DataColumn MC_PRICE5Column { get { return Columns["MC_PRICE5"]; } }
            public DataColumn MC_PRICE6Column { get { return Columns["MC_PRICE6"]; } }
            public DataColumn MC_PRICE7Column { get { return Columns["MC_PRICE7"]; } }
            public DataColumn MC_PRICE8Column { get { return Columns["MC_PRICE8"]; } }
            public DataColumn MC_PRICE9Column { get { return Columns["MC_PRICE9"]; } }
            public DataColumn MC_PRICE10Column { get { return Columns["MC_PRICE10"]; } }
            public MELUCENERow NewMELUCENERow() { return (MELUCENERow)NewRow(); }
            public void AddMELUCENERow(MELUCENERow row) { Rows.Add(row); }
            public void RemoveMELUCENERow(MELUCENERow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MELUCENEDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MELUCENERow(builder); }
            protected override void InitClass()
            {
                AddColumn("MC_TYPE", typeof(short));
                AddColumn("MC_DIMTYPE", typeof(short));
                AddColumn("MC_VAL", typeof(decimal));
                AddColumn("MC_PRICE1", typeof(decimal));
                AddColumn("MC_PRICE2", typeof(decimal));
                AddColumn("MC_PRICE3", typeof(decimal));
                AddColumn("MC_PRICE4", typeof(decimal));
                AddColumn("MC_PRICE5", typeof(decimal));
                AddColumn("MC_PRICE6", typeof(decimal));
                AddColumn("MC_PRICE7", typeof(decimal));
                AddColumn("MC_PRICE8", typeof(decimal));
                AddColumn("MC_PRICE9", typeof(decimal));
                AddColumn("MC_PRICE10", typeof(decimal));
            }
        }
        public partial class MELUCENERow : TypedRow
        {
            internal MELUCENERow(DataRowBuilder rb) : base(rb) { }
            public short MC_TYPE { get { return Get<short>("MC_TYPE"); } set { this["MC_TYPE"] = value; } }
            public short MC_DIMTYPE { get { return Get<short>("MC_DIMTYPE"); } set { this["MC_DIMTYPE"] = value; } }
            public decimal MC_VAL { get { return Get<decimal>("MC_VAL"); } set { this["MC_VAL"] = value; } }
            public decimal MC_PRICE1 { get { return Get<decimal>("MC_PRICE1"); } set { this["MC_PRICE1"] = value; } }
            public decimal MC_PRICE2 { get { return Get<decimal>("MC_PRICE2"); } set { this["MC_PRICE2"] = value; } }
            public decimal MC_PRICE3 { get { return Get<decimal>("MC_PRICE3"); } set { this["MC_PRICE3"] = value; } }
            public decimal MC_PRICE4 { get { return Get<decimal>("MC_PRICE4"); } set { this["MC_PRICE4"] = value; } }
            public decimal MC_PRICE5 { get { return Get<decimal>("MC_PRICE5"); } set { this["MC_PRICE5"] = value; } }
            public decimal MC_PRICE6 { get { return Get<decimal>("MC_PRICE6"); } set { this["MC_PRICE6"] = value; } }
            public decimal MC_PRICE7 { get { return Get<decimal>("MC_PRICE7"); } set { this["MC_PRICE7"] = value; } }
            public decimal MC_PRICE8 { get { return Get<decimal>("MC_PRICE8"); } set { this["MC_PRICE8"] = value; } }
            public decimal MC_PRICE9 { get { return Get<decimal>("MC_PRICE9"); } set { this["MC_PRICE9"] = value; } }
            public decimal MC_PRICE10 { get { return Get<decimal>("MC_PRICE10"); } set { this["MC_PRICE10"] = value; } }
        }

        public partial class MELUDNDataTable : TypedTable<MELUDNRow>
        {
            public MELUDNDataTable() : base("MELUDN") { }
            public DataColumn MDN_OR_KEYColumn { get { return Columns["MDN_OR_KEY"]; } }
            public DataColumn MDN_POS_KEYColumn { get { return Columns["MDN_POS_KEY"]; } }
            public DataColumn MDN_ST_NAROCColumn { get { return Columns["MDN_ST_NAROC"]; } }
            public DataColumn MDN_KOMISIONColumn { get { return Columns["MDN_KOMISION"]; } }
            public DataColumn MDN_DAT_NAROCColumn { get { return Columns["MDN_DAT_NAROC"]; } }
            public DataColumn MDN_PODBOJColumn { get { return Columns["MDN_PODBOJ"]; } }
            public DataColumn MDN_KOLEKCIJAColumn { get { return Columns["MDN_KOLEKCIJA"]; } }
            public DataColumn MDN_LESColumn { get { return Columns["MDN_LES"]; } }
            public DataColumn MDN_TIPColumn { get { return Columns["MDN_TIP"]; } }
            public DataColumn MDN_ODPIRANJEColumn { get { return Columns["MDN_ODPIRANJE"]; } }
            public DataColumn MDN_NORMAColumn { get { return Columns["MDN_NORMA"]; } }
            public DataColumn MDN_SIRColumn { get { return Columns["MDN_SIR"]; } }
            public DataColumn MDN_VISColumn { get { return Columns["MDN_VIS"]; } }
            public DataColumn MDN_DEBColumn { get { return Columns["MDN_DEB"]; } }
            public DataColumn MDN_KOLColumn { get { return Columns["MDN_KOL"]; } }
            public DataColumn MDN_MODELColumn { get { return Columns["MDN_MODEL"]; } }
            public DataColumn MDN_KRTACENOColumn { get { return Columns["MDN_KRTACENO"]; } }
            public DataColumn MDN_LUZENJEColumn { get { return Columns["MDN_LUZENJE"]; } }
            public DataColumn MDN_POVRSINSKAColumn { get { return Columns["MDN_POVRSINSKA"]; } }
            public DataColumn MDN_LETVEColumn { get { return Columns["MDN_LETVE"]; } }
            public DataColumn MDN_REZKANJEColumn { get { return Columns["MDN_REZKANJE"]; } }
            public DataColumn MDN_ZUNPROFColumn { get { return Columns["MDN_ZUNPROF"]; } }
            public DataColumn MDN_KLJUCAVColumn { get { return Columns["MDN_KLJUCAV"]; } }
            public DataColumn MDN_KLJPOSColumn { get { return Columns["MDN_KLJPOS"]; } }
            public DataColumn MDN_NASADILAColumn { get { return Columns["MDN_NASADILA"]; } }
            public DataColumn MDN_NASPOLColumn { get { return Columns["MDN_NASPOL"]; } }
            public DataColumn MDN_STEKLOColumn { get { return Columns["MDN_STEKLO"]; } }
            public DataColumn MDN_SAMOZAPColumn { get { return Columns["MDN_SAMOZAP"]; } }
            public DataColumn MDN_TALNOZAPColumn { get { return Columns["MDN_TALNOZAP"]; } }
            public DataColumn MDN_OPOMBA2Column { get { return Columns["MDN_OPOMBA2"]; } }
            public DataColumn MDN_OPOMBA1Column { get { return Columns["MDN_OPOMBA1"]; } }
            public DataColumn MDN_AB_KEYColumn { get { return Columns["MDN_AB_KEY"]; } }
            public DataColumn MDN_PRICE_GENColumn { get { return Columns["MDN_PRICE_GEN"]; } }
            public DataColumn MDN_PRICEColumn { get { return Columns["MDN_PRICE"]; } }
            public DataColumn MDN_DISCOUNTPColumn { get { return Columns["MDN_DISCOUNTP"]; } }
            public DataColumn MDN_VATColumn { get { return Columns["MDN_VAT"]; } }
            public DataColumn MDN_DESCColumn { get { return Columns["MDN_DESC"]; } }
            public DataColumn MDN_ODPREMAColumn { get { return Columns["MDN_ODPREMA"]; } }
            public DataColumn MDN_FAKTURAColumn { get { return Columns["MDN_FAKTURA"]; } }
            public DataColumn MDN_IZPISColumn { get { return Columns["MDN_IZPIS"]; } }
            public DataColumn MDN_TIMEColumn { get { return Columns["MDN_TIME"]; } }
            public DataColumn MDN_KRIZIColumn { get { return Columns["MDN_KRIZI"]; } }
            public DataColumn MDN_SIR_KColumn { get { return Columns["MDN_SIR_K"]; } }
            public DataColumn MDN_VIS_KColumn { get { return Columns["MDN_VIS_K"]; } }
            public DataColumn MDN_TEXTColumn { get { return Columns["MDN_TEXT"]; } }
            public DataColumn MDN_CNC_PARColumn { get { return Columns["MDN_CNC_PAR"]; } }
            public DataColumn MDN_SESTAVAColumn { get { return Columns["MDN_SESTAVA"]; } }
            public DataColumn MDN_PROFILColumn { get { return Columns["MDN_PROFIL"]; } }
            public DataColumn MDN_ETIKColumn { get { return Columns["MDN_ETIK"]; } }
            public DataColumn MDN_ETIK1Column { get { return Columns["MDN_ETIK1"]; } }
            public DataColumn MDN_ETIK2Column { get { return Columns["MDN_ETIK2"]; } }
            public DataColumn MDN_ETIK3Column { get { return Columns["MDN_ETIK3"]; } }
            public MELUDNRow NewMELUDNRow() { return (MELUDNRow)NewRow(); }
            public void AddMELUDNRow(MELUDNRow row) { Rows.Add(row); }
            public void RemoveMELUDNRow(MELUDNRow row) { Rows.Remove(row); }
            public MELUDNRow FindByMDN_OR_KEYMDN_POS_KEYMDN_PODBOJ(string MDN_OR_KEY, short MDN_POS_KEY, short MDN_PODBOJ) { return (MELUDNRow)Rows.Find(new object[] { MDN_OR_KEY, MDN_POS_KEY, MDN_PODBOJ }); }
            protected override DataTable CreateInstance() { return new MELUDNDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MELUDNRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MDN_OR_KEY", typeof(string), 20);
                AddColumn("MDN_POS_KEY", typeof(short));
                AddColumn("MDN_ST_NAROC", typeof(string), 30);
                AddColumn("MDN_KOMISION", typeof(string), 30);
                AddColumn("MDN_DAT_NAROC", typeof(global::System.DateTime));
                AddColumn("MDN_PODBOJ", typeof(short));
                AddColumn("MDN_KOLEKCIJA", typeof(short));
                AddColumn("MDN_LES", typeof(short));
                AddColumn("MDN_TIP", typeof(short));
                AddColumn("MDN_ODPIRANJE", typeof(short));
                AddColumn("MDN_NORMA", typeof(short));
                AddColumn("MDN_SIR", typeof(decimal));
                AddColumn("MDN_VIS", typeof(decimal));
                AddColumn("MDN_DEB", typeof(decimal));
                AddColumn("MDN_KOL", typeof(short));
                AddColumn("MDN_MODEL", typeof(short));
                AddColumn("MDN_KRTACENO", typeof(short));
                AddColumn("MDN_LUZENJE", typeof(short));
                AddColumn("MDN_POVRSINSKA", typeof(short));
                AddColumn("MDN_LETVE", typeof(short));
                AddColumn("MDN_REZKANJE", typeof(short));
                AddColumn("MDN_ZUNPROF", typeof(short));
                AddColumn("MDN_KLJUCAV", typeof(short));
                AddColumn("MDN_KLJPOS", typeof(decimal));
                AddColumn("MDN_NASADILA", typeof(short));
                AddColumn("MDN_NASPOL", typeof(string), 60);
                AddColumn("MDN_STEKLO", typeof(short));
                AddColumn("MDN_SAMOZAP", typeof(short));
                AddColumn("MDN_TALNOZAP", typeof(short));
                AddColumn("MDN_OPOMBA2", typeof(string), 60);
                AddColumn("MDN_OPOMBA1", typeof(short));
                AddColumn("MDN_AB_KEY", typeof(string), 10);
                AddColumn("MDN_PRICE_GEN", typeof(decimal));
                AddColumn("MDN_PRICE", typeof(decimal));
                AddColumn("MDN_DISCOUNTP", typeof(decimal));
                AddColumn("MDN_VAT", typeof(decimal));
                AddColumn("MDN_DESC", typeof(byte[]));
                AddColumn("MDN_ODPREMA", typeof(global::System.DateTime));
                AddColumn("MDN_FAKTURA", typeof(short));
                AddColumn("MDN_IZPIS", typeof(short));
                AddColumn("MDN_TIME", typeof(decimal));
                AddColumn("MDN_KRIZI", typeof(short));
                AddColumn("MDN_SIR_K", typeof(decimal));
                AddColumn("MDN_VIS_K", typeof(decimal));
                AddColumn("MDN_TEXT", typeof(string), 300);
                AddColumn("MDN_CNC_PAR", typeof(string), 300);
                AddColumn("MDN_SESTAVA", typeof(short));
                AddColumn("MDN_PROFIL", typeof(short));
                AddColumn("MDN_ETIK", typeof(string), 60);
                AddColumn("MDN_ETIK1", typeof(string), 60);
                AddColumn("MDN_ETIK2", typeof(string), 60);
                AddColumn("MDN_ETIK3", typeof(string), 60);
                SetKey("MDN_OR_KEY", "MDN_POS_KEY", "MDN_PODBOJ");
            }
        }
        public partial class MELUDNRow : TypedRow
        {
            internal MELUDNRow(DataRowBuilder rb) : base(rb) { }
            public string MDN_OR_KEY { get { return Get<string>("MDN_OR_KEY"); } set { this["MDN_OR_KEY"] = value; } }
            public short MDN_POS_KEY { get { return Get<short>("MDN_POS_KEY"); } set { this["MDN_POS_KEY"] = value; } }
            public string MDN_ST_NAROC { get { return Get<string>("MDN_ST_NAROC"); } set { this["MDN_ST_NAROC"] = value; } }
            public string MDN_KOMISION { get { return Get<string>("MDN_KOMISION"); } set { this["MDN_KOMISION"] = value; } }
            public global::System.DateTime MDN_DAT_NAROC { get { return Get<global::System.DateTime>("MDN_DAT_NAROC"); } set { this["MDN_DAT_NAROC"] = value; } }
            public short MDN_PODBOJ { get { return Get<short>("MDN_PODBOJ"); } set { this["MDN_PODBOJ"] = value; } }
            public short MDN_KOLEKCIJA { get { return Get<short>("MDN_KOLEKCIJA"); } set { this["MDN_KOLEKCIJA"] = value; } }
            public short MDN_LES { get { return Get<short>("MDN_LES"); } set { this["MDN_LES"] = value; } }
            public short MDN_TIP { get { return Get<short>("MDN_TIP"); } set { this["MDN_TIP"] = value; } }
            public short MDN_ODPIRANJE { get { return Get<short>("MDN_ODPIRANJE"); } set { this["MDN_ODPIRANJE"] = value; } }
            public short MDN_NORMA { get { return Get<short>("MDN_NORMA"); } set { this["MDN_NORMA"] = value; } }
            public decimal MDN_SIR { get { return Get<decimal>("MDN_SIR"); } set { this["MDN_SIR"] = value; } }
            public decimal MDN_VIS { get { return Get<decimal>("MDN_VIS"); } set { this["MDN_VIS"] = value; } }
            public decimal MDN_DEB { get { return Get<decimal>("MDN_DEB"); } set { this["MDN_DEB"] = value; } }
            public short MDN_KOL { get { return Get<short>("MDN_KOL"); } set { this["MDN_KOL"] = value; } }
            public short MDN_MODEL { get { return Get<short>("MDN_MODEL"); } set { this["MDN_MODEL"] = value; } }
            public short MDN_KRTACENO { get { return Get<short>("MDN_KRTACENO"); } set { this["MDN_KRTACENO"] = value; } }
            public short MDN_LUZENJE { get { return Get<short>("MDN_LUZENJE"); } set { this["MDN_LUZENJE"] = value; } }
            public short MDN_POVRSINSKA { get { return Get<short>("MDN_POVRSINSKA"); } set { this["MDN_POVRSINSKA"] = value; } }
            public short MDN_LETVE { get { return Get<short>("MDN_LETVE"); } set { this["MDN_LETVE"] = value; } }
            public short MDN_REZKANJE { get { return Get<short>("MDN_REZKANJE"); } set { this["MDN_REZKANJE"] = value; } }
            public short MDN_ZUNPROF { get { return Get<short>("MDN_ZUNPROF"); } set { this["MDN_ZUNPROF"] = value; } }
            public short MDN_KLJUCAV { get { return Get<short>("MDN_KLJUCAV"); } set { this["MDN_KLJUCAV"] = value; } }
            public decimal MDN_KLJPOS { get { return Get<decimal>("MDN_KLJPOS"); } set { this["MDN_KLJPOS"] = value; } }
            public short MDN_NASADILA { get { return Get<short>("MDN_NASADILA"); } set { this["MDN_NASADILA"] = value; } }
            public string MDN_NASPOL { get { return Get<string>("MDN_NASPOL"); } set { this["MDN_NASPOL"] = value; } }
            public short MDN_STEKLO { get { return Get<short>("MDN_STEKLO"); } set { this["MDN_STEKLO"] = value; } }
            public short MDN_SAMOZAP { get { return Get<short>("MDN_SAMOZAP"); } set { this["MDN_SAMOZAP"] = value; } }
            public short MDN_TALNOZAP { get { return Get<short>("MDN_TALNOZAP"); } set { this["MDN_TALNOZAP"] = value; } }
            public string MDN_OPOMBA2 { get { return Get<string>("MDN_OPOMBA2"); } set { this["MDN_OPOMBA2"] = value; } }
            public short MDN_OPOMBA1 { get { return Get<short>("MDN_OPOMBA1"); } set { this["MDN_OPOMBA1"] = value; } }
            public string MDN_AB_KEY { get { return Get<string>("MDN_AB_KEY"); } set { this["MDN_AB_KEY"] = value; } }
            public decimal MDN_PRICE_GEN { get { return Get<decimal>("MDN_PRICE_GEN"); } set { this["MDN_PRICE_GEN"] = value; } }
            public decimal MDN_PRICE { get { return Get<decimal>("MDN_PRICE"); } set { this["MDN_PRICE"] = value; } }
            public decimal MDN_DISCOUNTP { get { return Get<decimal>("MDN_DISCOUNTP"); } set { this["MDN_DISCOUNTP"] = value; } }
            public decimal MDN_VAT { get { return Get<decimal>("MDN_VAT"); } set { this["MDN_VAT"] = value; } }
            public byte[] MDN_DESC { get { return Get<byte[]>("MDN_DESC"); } set { this["MDN_DESC"] = value; } }
            public global::System.DateTime MDN_ODPREMA { get { return Get<global::System.DateTime>("MDN_ODPREMA"); } set { this["MDN_ODPREMA"] = value; } }
            public short MDN_FAKTURA { get { return Get<short>("MDN_FAKTURA"); } set { this["MDN_FAKTURA"] = value; } }
            public short MDN_IZPIS { get { return Get<short>("MDN_IZPIS"); } set { this["MDN_IZPIS"] = value; } }
            public decimal MDN_TIME { get { return Get<decimal>("MDN_TIME"); } set { this["MDN_TIME"] = value; } }
            public short MDN_KRIZI { get { return Get<short>("MDN_KRIZI"); } set { this["MDN_KRIZI"] = value; } }
            public decimal MDN_SIR_K { get { return Get<decimal>("MDN_SIR_K"); } set { this["MDN_SIR_K"] = value; } }
            public decimal MDN_VIS_K { get { return Get<decimal>("MDN_VIS_K"); } set { this["MDN_VIS_K"] = value; } }
            public string MDN_TEXT { get { return Get<string>("MDN_TEXT"); } set { this["MDN_TEXT"] = value; } }
            public string MDN_CNC_PAR { get { return Get<string>("MDN_CNC_PAR"); } set { this["MDN_CNC_PAR"] = value; } }
            public short MDN_SESTAVA { get { return Get<short>("MDN_SESTAVA"); } set { this["MDN_SESTAVA"] = value; } }
            public short MDN_PROFIL { get { return Get<short>("MDN_PROFIL"); } set { this["MDN_PROFIL"] = value; } }
            public string MDN_ETIK { get { return Get<string>("MDN_ETIK"); } set { this["MDN_ETIK"] = value; } }
            public string MDN_ETIK1 { get { return Get<string>("MDN_ETIK1"); } set { this["MDN_ETIK1"] = value; } }
            public string MDN_ETIK2 { get { return Get<string>("MDN_ETIK2"); } set { this["MDN_ETIK2"] = value; } }
            public string MDN_ETIK3 { get { return Get<string>("MDN_ETIK3"); } set { this["MDN_ETIK3"] = value; } }
        }

        public partial class MELUODPREMA2DataTable : TypedTable<MELUODPREMA2Row>
        {
            public MELUODPREMA2DataTable() : base("MELUODPREMA2") { }
            public DataColumn MDN_AB_KEYColumn { get { return Columns["MDN_AB_KEY"]; } }
            public DataColumn MDN_CNC_PARColumn { get { return Columns["MDN_CNC_PAR"]; } }
            public DataColumn MDN_DAT_NAROCColumn { get { return Columns["MDN_DAT_NAROC"]; } }
            public DataColumn MDN_DEBColumn { get { return Columns["MDN_DEB"]; } }
            public DataColumn MDN_DESCColumn { get { return Columns["MDN_DESC"]; } }
            public DataColumn MDN_DISCOUNTPColumn { get { return Columns["MDN_DISCOUNTP"]; } }
            public DataColumn MDN_ETIKColumn { get { return Columns["MDN_ETIK"]; } }
            public DataColumn MDN_ETIK1Column { get { return Columns["MDN_ETIK1"]; } }
            public DataColumn MDN_ETIK2Column { get { return Columns["MDN_ETIK2"]; } }
            public DataColumn MDN_ETIK3Column { get { return Columns["MDN_ETIK3"]; } }
            public DataColumn MDN_FAKTURAColumn { get { return Columns["MDN_FAKTURA"]; } }
            public DataColumn MDN_IZPISColumn { get { return Columns["MDN_IZPIS"]; } }
            public DataColumn MDN_KLJPOSColumn { get { return Columns["MDN_KLJPOS"]; } }
            public DataColumn MDN_KLJUCAVColumn { get { return Columns["MDN_KLJUCAV"]; } }
            public DataColumn MDN_KOLColumn { get { return Columns["MDN_KOL"]; } }
            public DataColumn MDN_KOLEKCIJAColumn { get { return Columns["MDN_KOLEKCIJA"]; } }
            public DataColumn MDN_KOMISIONColumn { get { return Columns["MDN_KOMISION"]; } }
            public DataColumn MDN_KRIZIColumn { get { return Columns["MDN_KRIZI"]; } }
            public DataColumn MDN_KRTACENOColumn { get { return Columns["MDN_KRTACENO"]; } }
            public DataColumn MDN_LESColumn { get { return Columns["MDN_LES"]; } }
            public DataColumn MDN_LETVEColumn { get { return Columns["MDN_LETVE"]; } }
            public DataColumn MDN_LUZENJEColumn { get { return Columns["MDN_LUZENJE"]; } }
            public DataColumn MDN_MODELColumn { get { return Columns["MDN_MODEL"]; } }
            public DataColumn MDN_NASADILAColumn { get { return Columns["MDN_NASADILA"]; } }
            public DataColumn MDN_NASPOLColumn { get { return Columns["MDN_NASPOL"]; } }
            public DataColumn MDN_NORMAColumn { get { return Columns["MDN_NORMA"]; } }
            public DataColumn MDN_ODPIRANJEColumn { get { return Columns["MDN_ODPIRANJE"]; } }
            public DataColumn MDN_ODPREMAColumn { get { return Columns["MDN_ODPREMA"]; } }
            public DataColumn MDN_OPOMBA1Column { get { return Columns["MDN_OPOMBA1"]; } }
            public DataColumn MDN_OPOMBA2Column { get { return Columns["MDN_OPOMBA2"]; } }
            public DataColumn MDN_OR_KEYColumn { get { return Columns["MDN_OR_KEY"]; } }
            public DataColumn MDN_PODBOJColumn { get { return Columns["MDN_PODBOJ"]; } }
            public DataColumn MDN_POS_KEYColumn { get { return Columns["MDN_POS_KEY"]; } }
            public DataColumn MDN_POVRSINSKAColumn { get { return Columns["MDN_POVRSINSKA"]; } }
            public DataColumn MDN_PRICEColumn { get { return Columns["MDN_PRICE"]; } }
            public DataColumn MDN_PRICE_GENColumn { get { return Columns["MDN_PRICE_GEN"]; } }
            public DataColumn MDN_PROFILColumn { get { return Columns["MDN_PROFIL"]; } }
            public DataColumn MDN_REZKANJEColumn { get { return Columns["MDN_REZKANJE"]; } }
            public DataColumn MDN_SAMOZAPColumn { get { return Columns["MDN_SAMOZAP"]; } }
            public DataColumn MDN_SESTAVAColumn { get { return Columns["MDN_SESTAVA"]; } }
            public DataColumn MDN_SIRColumn { get { return Columns["MDN_SIR"]; } }
            public DataColumn MDN_SIR_KColumn { get { return Columns["MDN_SIR_K"]; } }
            public DataColumn MDN_STEKLOColumn { get { return Columns["MDN_STEKLO"]; } }
            public DataColumn MDN_ST_NAROCColumn { get { return Columns["MDN_ST_NAROC"]; } }
            public DataColumn MDN_TALNOZAPColumn { get { return Columns["MDN_TALNOZAP"]; } }
            public DataColumn MDN_TEXTColumn { get { return Columns["MDN_TEXT"]; } }
            public DataColumn MDN_TIMEColumn { get { return Columns["MDN_TIME"]; } }
            public DataColumn MDN_TIPColumn { get { return Columns["MDN_TIP"]; } }
            public DataColumn MDN_VATColumn { get { return Columns["MDN_VAT"]; } }
            public DataColumn MDN_VISColumn { get { return Columns["MDN_VIS"]; } }
            public DataColumn MDN_VIS_KColumn { get { return Columns["MDN_VIS_K"]; } }
            public DataColumn MDN_ZUNPROFColumn { get { return Columns["MDN_ZUNPROF"]; } }
            public DataColumn MOD_DATE_ODPREMA_PColumn { get { return Columns["MOD_DATE_ODPREMA_P"]; } }
            public DataColumn MOD_IDXColumn { get { return Columns["MOD_IDX"]; } }
            public DataColumn MOD_KOLColumn { get { return Columns["MOD_KOL"]; } }
            public DataColumn MOD_OR_KEYColumn { get { return Columns["MOD_OR_KEY"]; } }
            public DataColumn MOD_PODBOJColumn { get { return Columns["MOD_PODBOJ"]; } }
            public DataColumn MOD_POS_KEYColumn { get { return Columns["MOD_POS_KEY"]; } }
            public DataColumn MOD_KOL_ODPColumn { get { return Columns["MOD_KOL_ODP"]; } }
            public DataColumn MOD_FAKTURAColumn { get { return Columns["MOD_FAKTURA"]; } }
            public DataColumn MOD_DATE_ODPREMA_TColumn { get { return Columns["MOD_DATE_ODPREMA_T"]; } }
            public MELUODPREMA2Row NewMELUODPREMA2Row() { return (MELUODPREMA2Row)NewRow(); }
            public void AddMELUODPREMA2Row(MELUODPREMA2Row row) { Rows.Add(row); }
            public void RemoveMELUODPREMA2Row(MELUODPREMA2Row row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MELUODPREMA2DataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MELUODPREMA2Row(builder); }
            protected override void InitClass()
            {
                AddColumn("MDN_AB_KEY", typeof(string), 25);
                AddColumn("MDN_CNC_PAR", typeof(string), 60);
                AddColumn("MDN_DAT_NAROC", typeof(string), 60);
                AddColumn("MDN_DEB", typeof(decimal));
                AddColumn("MDN_DESC", typeof(string), 60);
                AddColumn("MDN_DISCOUNTP", typeof(decimal));
                AddColumn("MDN_ETIK", typeof(string), 60);
                AddColumn("MDN_ETIK1", typeof(string), 60);
                AddColumn("MDN_ETIK2", typeof(string), 60);
                AddColumn("MDN_ETIK3", typeof(string), 60);
                AddColumn("MDN_FAKTURA", typeof(string), 60);
                AddColumn("MDN_IZPIS", typeof(string), 60);
                AddColumn("MDN_KLJPOS", typeof(string), 60);
                AddColumn("MDN_KLJUCAV", typeof(string), 60);
                AddColumn("MDN_KOL", typeof(int));
                AddColumn("MDN_KOLEKCIJA", typeof(int));
                AddColumn("MDN_KOMISION", typeof(string), 60);
                AddColumn("MDN_KRIZI", typeof(string), 60);
                AddColumn("MDN_KRTACENO", typeof(string), 60);
                AddColumn("MDN_LES", typeof(string), 60);
                AddColumn("MDN_LETVE", typeof(string), 60);
                AddColumn("MDN_LUZENJE", typeof(string), 60);
                AddColumn("MDN_MODEL", typeof(string), 60);
                AddColumn("MDN_NASADILA", typeof(string), 60);
                AddColumn("MDN_NASPOL", typeof(string), 60);
                AddColumn("MDN_NORMA", typeof(string), 60);
                AddColumn("MDN_ODPIRANJE", typeof(string), 60);
                AddColumn("MDN_ODPREMA", typeof(string), 60);
                AddColumn("MDN_OPOMBA1", typeof(string), 60);
                AddColumn("MDN_OPOMBA2", typeof(string), 60);
                AddColumn("MDN_OR_KEY", typeof(string), 25);
                AddColumn("MDN_PODBOJ", typeof(int));
                AddColumn("MDN_POS_KEY", typeof(string), 25);
                AddColumn("MDN_POVRSINSKA", typeof(string), 60);
                AddColumn("MDN_PRICE", typeof(decimal));
                AddColumn("MDN_PRICE_GEN", typeof(decimal));
                AddColumn("MDN_PROFIL", typeof(string), 60);
                AddColumn("MDN_REZKANJE", typeof(string), 60);
                AddColumn("MDN_SAMOZAP", typeof(string), 60);
                AddColumn("MDN_SESTAVA", typeof(string), 60);
                AddColumn("MDN_SIR", typeof(decimal));
                AddColumn("MDN_SIR_K", typeof(string), 60);
                AddColumn("MDN_STEKLO", typeof(string), 60);
                AddColumn("MDN_ST_NAROC", typeof(string), 60);
                AddColumn("MDN_TALNOZAP", typeof(string), 60);
                AddColumn("MDN_TEXT", typeof(string), 255);
                AddColumn("MDN_TIME", typeof(decimal));
                AddColumn("MDN_TIP", typeof(string), 60);
                AddColumn("MDN_VAT", typeof(decimal));
                AddColumn("MDN_VIS", typeof(decimal));
                AddColumn("MDN_VIS_K", typeof(string), 60);
                AddColumn("MDN_ZUNPROF", typeof(string), 60);
                AddColumn("MOD_DATE_ODPREMA_P", typeof(global::System.DateTime));
                AddColumn("MOD_IDX", typeof(int));
                AddColumn("MOD_KOL", typeof(short));
                AddColumn("MOD_OR_KEY", typeof(string), 25);
                AddColumn("MOD_PODBOJ", typeof(int));
                AddColumn("MOD_POS_KEY", typeof(short));
                AddColumn("MOD_KOL_ODP", typeof(short));
                AddColumn("MOD_FAKTURA", typeof(short));
                AddColumn("MOD_DATE_ODPREMA_T", typeof(global::System.DateTime));
            }
        }
        public partial class MELUODPREMA2Row : TypedRow
        {
            internal MELUODPREMA2Row(DataRowBuilder rb) : base(rb) { }
            public string MDN_AB_KEY { get { return Get<string>("MDN_AB_KEY"); } set { this["MDN_AB_KEY"] = value; } }
            public string MDN_CNC_PAR { get { return Get<string>("MDN_CNC_PAR"); } set { this["MDN_CNC_PAR"] = value; } }
            public string MDN_DAT_NAROC { get { return Get<string>("MDN_DAT_NAROC"); } set { this["MDN_DAT_NAROC"] = value; } }
            public decimal MDN_DEB { get { return Get<decimal>("MDN_DEB"); } set { this["MDN_DEB"] = value; } }
            public string MDN_DESC { get { return Get<string>("MDN_DESC"); } set { this["MDN_DESC"] = value; } }
            public decimal MDN_DISCOUNTP { get { return Get<decimal>("MDN_DISCOUNTP"); } set { this["MDN_DISCOUNTP"] = value; } }
            public string MDN_ETIK { get { return Get<string>("MDN_ETIK"); } set { this["MDN_ETIK"] = value; } }
            public string MDN_ETIK1 { get { return Get<string>("MDN_ETIK1"); } set { this["MDN_ETIK1"] = value; } }
            public string MDN_ETIK2 { get { return Get<string>("MDN_ETIK2"); } set { this["MDN_ETIK2"] = value; } }
            public string MDN_ETIK3 { get { return Get<string>("MDN_ETIK3"); } set { this["MDN_ETIK3"] = value; } }
            public string MDN_FAKTURA { get { return Get<string>("MDN_FAKTURA"); } set { this["MDN_FAKTURA"] = value; } }
            public string MDN_IZPIS { get { return Get<string>("MDN_IZPIS"); } set { this["MDN_IZPIS"] = value; } }
            public string MDN_KLJPOS { get { return Get<string>("MDN_KLJPOS"); } set { this["MDN_KLJPOS"] = value; } }
            public string MDN_KLJUCAV { get { return Get<string>("MDN_KLJUCAV"); } set { this["MDN_KLJUCAV"] = value; } }
            public int MDN_KOL { get { return Get<int>("MDN_KOL"); } set { this["MDN_KOL"] = value; } }
            public int MDN_KOLEKCIJA { get { return Get<int>("MDN_KOLEKCIJA"); } set { this["MDN_KOLEKCIJA"] = value; } }
            public string MDN_KOMISION { get { return Get<string>("MDN_KOMISION"); } set { this["MDN_KOMISION"] = value; } }
            public string MDN_KRIZI { get { return Get<string>("MDN_KRIZI"); } set { this["MDN_KRIZI"] = value; } }
            public string MDN_KRTACENO { get { return Get<string>("MDN_KRTACENO"); } set { this["MDN_KRTACENO"] = value; } }
            public string MDN_LES { get { return Get<string>("MDN_LES"); } set { this["MDN_LES"] = value; } }
            public string MDN_LETVE { get { return Get<string>("MDN_LETVE"); } set { this["MDN_LETVE"] = value; } }
            public string MDN_LUZENJE { get { return Get<string>("MDN_LUZENJE"); } set { this["MDN_LUZENJE"] = value; } }
            public string MDN_MODEL { get { return Get<string>("MDN_MODEL"); } set { this["MDN_MODEL"] = value; } }
            public string MDN_NASADILA { get { return Get<string>("MDN_NASADILA"); } set { this["MDN_NASADILA"] = value; } }
            public string MDN_NASPOL { get { return Get<string>("MDN_NASPOL"); } set { this["MDN_NASPOL"] = value; } }
            public string MDN_NORMA { get { return Get<string>("MDN_NORMA"); } set { this["MDN_NORMA"] = value; } }
            public string MDN_ODPIRANJE { get { return Get<string>("MDN_ODPIRANJE"); } set { this["MDN_ODPIRANJE"] = value; } }
            public string MDN_ODPREMA { get { return Get<string>("MDN_ODPREMA"); } set { this["MDN_ODPREMA"] = value; } }
            public string MDN_OPOMBA1 { get { return Get<string>("MDN_OPOMBA1"); } set { this["MDN_OPOMBA1"] = value; } }
            public string MDN_OPOMBA2 { get { return Get<string>("MDN_OPOMBA2"); } set { this["MDN_OPOMBA2"] = value; } }
            public string MDN_OR_KEY { get { return Get<string>("MDN_OR_KEY"); } set { this["MDN_OR_KEY"] = value; } }
            public int MDN_PODBOJ { get { return Get<int>("MDN_PODBOJ"); } set { this["MDN_PODBOJ"] = value; } }
            public string MDN_POS_KEY { get { return Get<string>("MDN_POS_KEY"); } set { this["MDN_POS_KEY"] = value; } }
            public string MDN_POVRSINSKA { get { return Get<string>("MDN_POVRSINSKA"); } set { this["MDN_POVRSINSKA"] = value; } }
            public decimal MDN_PRICE { get { return Get<decimal>("MDN_PRICE"); } set { this["MDN_PRICE"] = value; } }
            public decimal MDN_PRICE_GEN { get { return Get<decimal>("MDN_PRICE_GEN"); } set { this["MDN_PRICE_GEN"] = value; } }
            public string MDN_PROFIL { get { return Get<string>("MDN_PROFIL"); } set { this["MDN_PROFIL"] = value; } }
            public string MDN_REZKANJE { get { return Get<string>("MDN_REZKANJE"); } set { this["MDN_REZKANJE"] = value; } }
            public string MDN_SAMOZAP { get { return Get<string>("MDN_SAMOZAP"); } set { this["MDN_SAMOZAP"] = value; } }
            public string MDN_SESTAVA { get { return Get<string>("MDN_SESTAVA"); } set { this["MDN_SESTAVA"] = value; } }
            public decimal MDN_SIR { get { return Get<decimal>("MDN_SIR"); } set { this["MDN_SIR"] = value; } }
            public string MDN_SIR_K { get { return Get<string>("MDN_SIR_K"); } set { this["MDN_SIR_K"] = value; } }
            public string MDN_STEKLO { get { return Get<string>("MDN_STEKLO"); } set { this["MDN_STEKLO"] = value; } }
            public string MDN_ST_NAROC { get { return Get<string>("MDN_ST_NAROC"); } set { this["MDN_ST_NAROC"] = value; } }
            public string MDN_TALNOZAP { get { return Get<string>("MDN_TALNOZAP"); } set { this["MDN_TALNOZAP"] = value; } }
            public string MDN_TEXT { get { return Get<string>("MDN_TEXT"); } set { this["MDN_TEXT"] = value; } }
            public decimal MDN_TIME { get { return Get<decimal>("MDN_TIME"); } set { this["MDN_TIME"] = value; } }
            public string MDN_TIP { get { return Get<string>("MDN_TIP"); } set { this["MDN_TIP"] = value; } }
            public decimal MDN_VAT { get { return Get<decimal>("MDN_VAT"); } set { this["MDN_VAT"] = value; } }
            public decimal MDN_VIS { get { return Get<decimal>("MDN_VIS"); } set { this["MDN_VIS"] = value; } }
            public string MDN_VIS_K { get { return Get<string>("MDN_VIS_K"); } set { this["MDN_VIS_K"] = value; } }
            public string MDN_ZUNPROF { get { return Get<string>("MDN_ZUNPROF"); } set { this["MDN_ZUNPROF"] = value; } }
            public global::System.DateTime MOD_DATE_ODPREMA_P { get { return Get<global::System.DateTime>("MOD_DATE_ODPREMA_P"); } set { this["MOD_DATE_ODPREMA_P"] = value; } }
            public int MOD_IDX { get { return Get<int>("MOD_IDX"); } set { this["MOD_IDX"] = value; } }
            public short MOD_KOL { get { return Get<short>("MOD_KOL"); } set { this["MOD_KOL"] = value; } }
            public string MOD_OR_KEY { get { return Get<string>("MOD_OR_KEY"); } set { this["MOD_OR_KEY"] = value; } }
            public int MOD_PODBOJ { get { return Get<int>("MOD_PODBOJ"); } set { this["MOD_PODBOJ"] = value; } }
            public short MOD_POS_KEY { get { return Get<short>("MOD_POS_KEY"); } set { this["MOD_POS_KEY"] = value; } }
            public short MOD_KOL_ODP { get { return Get<short>("MOD_KOL_ODP"); } set { this["MOD_KOL_ODP"] = value; } }
            public short MOD_FAKTURA { get { return Get<short>("MOD_FAKTURA"); } set { this["MOD_FAKTURA"] = value; } }
            public global::System.DateTime MOD_DATE_ODPREMA_T { get { return Get<global::System.DateTime>("MOD_DATE_ODPREMA_T"); } set { this["MOD_DATE_ODPREMA_T"] = value; } }
        }

        public partial class MELUSIFRANTDataTable : TypedTable<MELUSIFRANTRow>
        {
            public MELUSIFRANTDataTable() : base("MELUSIFRANT") { }
            public DataColumn MSF_IDXColumn { get { return Columns["MSF_IDX"]; } }
            public DataColumn MSF_TYPEColumn { get { return Columns["MSF_TYPE"]; } }
            public DataColumn MSF_KEYColumn { get { return Columns["MSF_KEY"]; } }
            public DataColumn MSF_COLORColumn { get { return Columns["MSF_COLOR"]; } }
            public DataColumn MSF_DESCColumn { get { return Columns["MSF_DESC"]; } }
            public DataColumn MSF_DESC_DEUColumn { get { return Columns["MSF_DESC_DEU"]; } }
            public DataColumn MSF_DESC_HRVColumn { get { return Columns["MSF_DESC_HRV"]; } }
            public DataColumn MSF_CNCColumn { get { return Columns["MSF_CNC"]; } }
            public DataColumn MSF_TIMEColumn { get { return Columns["MSF_TIME"]; } }
            public DataColumn MSF_TIME_SESTAVAColumn { get { return Columns["MSF_TIME_SESTAVA"]; } }
            public DataColumn MSF_CENA1Column { get { return Columns["MSF_CENA1"]; } }
            public DataColumn MSF_CENA2Column { get { return Columns["MSF_CENA2"]; } }
            public DataColumn MSF_CENA3Column { get { return Columns["MSF_CENA3"]; } }
            public DataColumn MSF_CENA4Column { get { return Columns["MSF_CENA4"]; } }
            public DataColumn MSF_CENA5Column { get { return Columns["MSF_CENA5"]; } }
            public DataColumn MSF_CENA6Column { get { return Columns["MSF_CENA6"]; } }
            public DataColumn MSF_CENA7Column { get { return Columns["MSF_CENA7"]; } }
            public DataColumn MSF_CENA8Column { get { return Columns["MSF_CENA8"]; } }
            public DataColumn MSF_CENA9Column { get { return Columns["MSF_CENA9"]; } }
            public DataColumn MSF_CENA10Column { get { return Columns["MSF_CENA10"]; } }
            public DataColumn MSF_CENA_SESTAVA1Column { get { return Columns["MSF_CENA_SESTAVA1"]; } }
            public DataColumn MSF_CENA_SESTAVA2Column { get { return Columns["MSF_CENA_SESTAVA2"]; } }
            public DataColumn MSF_CENA_SESTAVA3Column { get { return Columns["MSF_CENA_SESTAVA3"]; } }
            public DataColumn MSF_CENA_SESTAVA4Column { get { return Columns["MSF_CENA_SESTAVA4"]; } }
            public DataColumn MSF_CENA_SESTAVA5Column { get { return Columns["MSF_CENA_SESTAVA5"]; } }
            public DataColumn MSF_CENA_SESTAVA6Column { get { return Columns["MSF_CENA_SESTAVA6"]; } }
            public DataColumn MSF_CENA_SESTAVA7Column { get { return Columns["MSF_CENA_SESTAVA7"]; } }
            public DataColumn MSF_CENA_SESTAVA8Column { get { return Columns["MSF_CENA_SESTAVA8"]; } }
            public DataColumn MSF_CENA_SESTAVA9Column { get { return Columns["MSF_CENA_SESTAVA9"]; } }
            public DataColumn MSF_CENA_SESTAVA10Column { get { return Columns["MSF_CENA_SESTAVA10"]; } }
            public DataColumn MSF_FLESColumn { get { return Columns["MSF_FLES"]; } }
            public DataColumn MSF_FTIPColumn { get { return Columns["MSF_FTIP"]; } }
            public DataColumn MSF_FMODELColumn { get { return Columns["MSF_FMODEL"]; } }
            public DataColumn MSF_FKRTACENOColumn { get { return Columns["MSF_FKRTACENO"]; } }
            public DataColumn MSF_FLUZENJEColumn { get { return Columns["MSF_FLUZENJE"]; } }
            public DataColumn MSF_FPOVRSINSKAColumn { get { return Columns["MSF_FPOVRSINSKA"]; } }
            public DataColumn MSF_FLETVEColumn { get { return Columns["MSF_FLETVE"]; } }
            public DataColumn MSF_FREZKANJEColumn { get { return Columns["MSF_FREZKANJE"]; } }
            public DataColumn MSF_FZUNPROFColumn { get { return Columns["MSF_FZUNPROF"]; } }
            public DataColumn MSF_FTESNILOColumn { get { return Columns["MSF_FTESNILO"]; } }
            public DataColumn MSF_FKLJUCAVColumn { get { return Columns["MSF_FKLJUCAV"]; } }
            public DataColumn MSF_FNASADILAColumn { get { return Columns["MSF_FNASADILA"]; } }
            public DataColumn MSF_FSTEKLOColumn { get { return Columns["MSF_FSTEKLO"]; } }
            public DataColumn MSF_FKRIZIColumn { get { return Columns["MSF_FKRIZI"]; } }
            public DataColumn MSF_FPROFILColumn { get { return Columns["MSF_FPROFIL"]; } }
            public DataColumn MSF_ORDER_IDXColumn { get { return Columns["MSF_ORDER_IDX"]; } }
            public DataColumn MSF_FODPIRANJEColumn { get { return Columns["MSF_FODPIRANJE"]; } }
            public DataColumn MSF_CENAColumn { get { return Columns["MSF_CENA"]; } }
            public MELUSIFRANTRow NewMELUSIFRANTRow() { return (MELUSIFRANTRow)NewRow(); }
            public void AddMELUSIFRANTRow(MELUSIFRANTRow row) { Rows.Add(row); }
            public void RemoveMELUSIFRANTRow(MELUSIFRANTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MELUSIFRANTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MELUSIFRANTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MSF_IDX", typeof(int));
                AddColumn("MSF_TYPE", typeof(short));
                AddColumn("MSF_KEY", typeof(short));
                AddColumn("MSF_COLOR", typeof(int));
                AddColumn("MSF_DESC", typeof(string), 30);
                AddColumn("MSF_DESC_DEU", typeof(string), 30);
                AddColumn("MSF_DESC_HRV", typeof(string), 30);
                AddColumn("MSF_CNC", typeof(string), 60);
                AddColumn("MSF_TIME", typeof(decimal));
                AddColumn("MSF_TIME_SESTAVA", typeof(decimal));
                AddColumn("MSF_CENA1", typeof(decimal));
                AddColumn("MSF_CENA2", typeof(decimal));
                AddColumn("MSF_CENA3", typeof(decimal));
                AddColumn("MSF_CENA4", typeof(decimal));
                AddColumn("MSF_CENA5", typeof(decimal));
                AddColumn("MSF_CENA6", typeof(decimal));
                AddColumn("MSF_CENA7", typeof(decimal));
                AddColumn("MSF_CENA8", typeof(decimal));
                AddColumn("MSF_CENA9", typeof(decimal));
                AddColumn("MSF_CENA10", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA1", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA2", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA3", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA4", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA5", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA6", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA7", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA8", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA9", typeof(decimal));
                AddColumn("MSF_CENA_SESTAVA10", typeof(decimal));
                AddColumn("MSF_FLES", typeof(string), 200);
                AddColumn("MSF_FTIP", typeof(string), 200);
                AddColumn("MSF_FMODEL", typeof(string), 200);
                AddColumn("MSF_FKRTACENO", typeof(string), 200);
                AddColumn("MSF_FLUZENJE", typeof(string), 200);
                AddColumn("MSF_FPOVRSINSKA", typeof(string), 200);
                AddColumn("MSF_FLETVE", typeof(string), 200);
                AddColumn("MSF_FREZKANJE", typeof(string), 200);
                AddColumn("MSF_FZUNPROF", typeof(string), 200);
                AddColumn("MSF_FTESNILO", typeof(string), 200);
                AddColumn("MSF_FKLJUCAV", typeof(string), 200);
                AddColumn("MSF_FNASADILA", typeof(string), 200);
                AddColumn("MSF_FSTEKLO", typeof(string), 200);
                AddColumn("MSF_FKRIZI", typeof(string), 200);
                AddColumn("MSF_FPROFIL", typeof(string), 200);
                AddColumn("MSF_ORDER_IDX", typeof(int));
                AddColumn("MSF_FODPIRANJE", typeof(string), 200);
                AddColumn("MSF_CENA", typeof(decimal));
            }
        }
        public partial class MELUSIFRANTRow : TypedRow
        {
            internal MELUSIFRANTRow(DataRowBuilder rb) : base(rb) { }
            public int MSF_IDX { get { return Get<int>("MSF_IDX"); } set { this["MSF_IDX"] = value; } }
            public short MSF_TYPE { get { return Get<short>("MSF_TYPE"); } set { this["MSF_TYPE"] = value; } }
            public short MSF_KEY { get { return Get<short>("MSF_KEY"); } set { this["MSF_KEY"] = value; } }
            public int MSF_COLOR { get { return Get<int>("MSF_COLOR"); } set { this["MSF_COLOR"] = value; } }
            public string MSF_DESC { get { return Get<string>("MSF_DESC"); } set { this["MSF_DESC"] = value; } }
            public string MSF_DESC_DEU { get { return Get<string>("MSF_DESC_DEU"); } set { this["MSF_DESC_DEU"] = value; } }
            public string MSF_DESC_HRV { get { return Get<string>("MSF_DESC_HRV"); } set { this["MSF_DESC_HRV"] = value; } }
            public string MSF_CNC { get { return Get<string>("MSF_CNC"); } set { this["MSF_CNC"] = value; } }
            public decimal MSF_TIME { get { return Get<decimal>("MSF_TIME"); } set { this["MSF_TIME"] = value; } }
            public decimal MSF_TIME_SESTAVA { get { return Get<decimal>("MSF_TIME_SESTAVA"); } set { this["MSF_TIME_SESTAVA"] = value; } }
            public decimal MSF_CENA1 { get { return Get<decimal>("MSF_CENA1"); } set { this["MSF_CENA1"] = value; } }
            public decimal MSF_CENA2 { get { return Get<decimal>("MSF_CENA2"); } set { this["MSF_CENA2"] = value; } }
            public decimal MSF_CENA3 { get { return Get<decimal>("MSF_CENA3"); } set { this["MSF_CENA3"] = value; } }
            public decimal MSF_CENA4 { get { return Get<decimal>("MSF_CENA4"); } set { this["MSF_CENA4"] = value; } }
            public decimal MSF_CENA5 { get { return Get<decimal>("MSF_CENA5"); } set { this["MSF_CENA5"] = value; } }
            public decimal MSF_CENA6 { get { return Get<decimal>("MSF_CENA6"); } set { this["MSF_CENA6"] = value; } }
            public decimal MSF_CENA7 { get { return Get<decimal>("MSF_CENA7"); } set { this["MSF_CENA7"] = value; } }
            public decimal MSF_CENA8 { get { return Get<decimal>("MSF_CENA8"); } set { this["MSF_CENA8"] = value; } }
            public decimal MSF_CENA9 { get { return Get<decimal>("MSF_CENA9"); } set { this["MSF_CENA9"] = value; } }
            public decimal MSF_CENA10 { get { return Get<decimal>("MSF_CENA10"); } set { this["MSF_CENA10"] = value; } }
            public decimal MSF_CENA_SESTAVA1 { get { return Get<decimal>("MSF_CENA_SESTAVA1"); } set { this["MSF_CENA_SESTAVA1"] = value; } }
            public decimal MSF_CENA_SESTAVA2 { get { return Get<decimal>("MSF_CENA_SESTAVA2"); } set { this["MSF_CENA_SESTAVA2"] = value; } }
            public decimal MSF_CENA_SESTAVA3 { get { return Get<decimal>("MSF_CENA_SESTAVA3"); } set { this["MSF_CENA_SESTAVA3"] = value; } }
            public decimal MSF_CENA_SESTAVA4 { get { return Get<decimal>("MSF_CENA_SESTAVA4"); } set { this["MSF_CENA_SESTAVA4"] = value; } }
            public decimal MSF_CENA_SESTAVA5 { get { return Get<decimal>("MSF_CENA_SESTAVA5"); } set { this["MSF_CENA_SESTAVA5"] = value; } }
            public decimal MSF_CENA_SESTAVA6 { get { return Get<decimal>("MSF_CENA_SESTAVA6"); } set { this["MSF_CENA_SESTAVA6"] = value; } }
            public decimal MSF_CENA_SESTAVA7 { get { return Get<decimal>("MSF_CENA_SESTAVA7"); } set { this["MSF_CENA_SESTAVA7"] = value; } }
            public decimal MSF_CENA_SESTAVA8 { get { return Get<decimal>("MSF_CENA_SESTAVA8"); } set { this["MSF_CENA_SESTAVA8"] = value; } }
            public decimal MSF_CENA_SESTAVA9 { get { return Get<decimal>("MSF_CENA_SESTAVA9"); } set { this["MSF_CENA_SESTAVA9"] = value; } }
            public decimal MSF_CENA_SESTAVA10 { get { return Get<decimal>("MSF_CENA_SESTAVA10"); } set { this["MSF_CENA_SESTAVA10"] = value; } }
            public string MSF_FLES { get { return Get<string>("MSF_FLES"); } set { this["MSF_FLES"] = value; } }
            public string MSF_FTIP { get { return Get<string>("MSF_FTIP"); } set { this["MSF_FTIP"] = value; } }
            public string MSF_FMODEL { get { return Get<string>("MSF_FMODEL"); } set { this["MSF_FMODEL"] = value; } }
            public string MSF_FKRTACENO { get { return Get<string>("MSF_FKRTACENO"); } set { this["MSF_FKRTACENO"] = value; } }
            public string MSF_FLUZENJE { get { return Get<string>("MSF_FLUZENJE"); } set { this["MSF_FLUZENJE"] = value; } }
            public string MSF_FPOVRSINSKA { get { return Get<string>("MSF_FPOVRSINSKA"); } set { this["MSF_FPOVRSINSKA"] = value; } }
            public string MSF_FLETVE { get { return Get<string>("MSF_FLETVE"); } set { this["MSF_FLETVE"] = value; } }
            public string MSF_FREZKANJE { get { return Get<string>("MSF_FREZKANJE"); } set { this["MSF_FREZKANJE"] = value; } }
            public string MSF_FZUNPROF { get { return Get<string>("MSF_FZUNPROF"); } set { this["MSF_FZUNPROF"] = value; } }
            public string MSF_FTESNILO { get { return Get<string>("MSF_FTESNILO"); } set { this["MSF_FTESNILO"] = value; } }
            public string MSF_FKLJUCAV { get { return Get<string>("MSF_FKLJUCAV"); } set { this["MSF_FKLJUCAV"] = value; } }
            public string MSF_FNASADILA { get { return Get<string>("MSF_FNASADILA"); } set { this["MSF_FNASADILA"] = value; } }
            public string MSF_FSTEKLO { get { return Get<string>("MSF_FSTEKLO"); } set { this["MSF_FSTEKLO"] = value; } }
            public string MSF_FKRIZI { get { return Get<string>("MSF_FKRIZI"); } set { this["MSF_FKRIZI"] = value; } }
            public string MSF_FPROFIL { get { return Get<string>("MSF_FPROFIL"); } set { this["MSF_FPROFIL"] = value; } }
            public int MSF_ORDER_IDX { get { return Get<int>("MSF_ORDER_IDX"); } set { this["MSF_ORDER_IDX"] = value; } }
            public string MSF_FODPIRANJE { get { return Get<string>("MSF_FODPIRANJE"); } set { this["MSF_FODPIRANJE"] = value; } }
            public decimal MSF_CENA { get { return Get<decimal>("MSF_CENA"); } set { this["MSF_CENA"] = value; } }
        }

        public partial class MELUZNDataTable : TypedTable<MELUZNRow>
        {
            public MELUZNDataTable() : base("MELUZN") { }
            public DataColumn MZN_IDXColumn { get { return Columns["MZN_IDX"]; } }
            public DataColumn MZN_CUSTColumn { get { return Columns["MZN_CUST"]; } }
            public DataColumn MZN_ST_NAROCColumn { get { return Columns["MZN_ST_NAROC"]; } }
            public DataColumn MZN_KOMISIONColumn { get { return Columns["MZN_KOMISION"]; } }
            public DataColumn MZN_DAT_NAROCColumn { get { return Columns["MZN_DAT_NAROC"]; } }
            public DataColumn MZN_PODBOJColumn { get { return Columns["MZN_PODBOJ"]; } }
            public DataColumn MZN_KOLEKCIJAColumn { get { return Columns["MZN_KOLEKCIJA"]; } }
            public DataColumn MZN_LESColumn { get { return Columns["MZN_LES"]; } }
            public DataColumn MZN_TIPColumn { get { return Columns["MZN_TIP"]; } }
            public DataColumn MZN_ODPIRANJEColumn { get { return Columns["MZN_ODPIRANJE"]; } }
            public DataColumn MZN_NORMAColumn { get { return Columns["MZN_NORMA"]; } }
            public DataColumn MZN_SIRColumn { get { return Columns["MZN_SIR"]; } }
            public DataColumn MZN_VISColumn { get { return Columns["MZN_VIS"]; } }
            public DataColumn MZN_DEBColumn { get { return Columns["MZN_DEB"]; } }
            public DataColumn MZN_KOLColumn { get { return Columns["MZN_KOL"]; } }
            public DataColumn MZN_MODELColumn { get { return Columns["MZN_MODEL"]; } }
            public DataColumn MZN_KRTACENOColumn { get { return Columns["MZN_KRTACENO"]; } }
            public DataColumn MZN_LUZENJEColumn { get { return Columns["MZN_LUZENJE"]; } }
            public DataColumn MZN_POVRSINSKAColumn { get { return Columns["MZN_POVRSINSKA"]; } }
            public DataColumn MZN_LETVEColumn { get { return Columns["MZN_LETVE"]; } }
            public DataColumn MZN_REZKANJEColumn { get { return Columns["MZN_REZKANJE"]; } }
            public DataColumn MZN_ZUNPROFColumn { get { return Columns["MZN_ZUNPROF"]; } }
            public DataColumn MZN_KLJUCAVColumn { get { return Columns["MZN_KLJUCAV"]; } }
            public DataColumn MZN_KLJPOSColumn { get { return Columns["MZN_KLJPOS"]; } }
            public DataColumn MZN_NASADILAColumn { get { return Columns["MZN_NASADILA"]; } }
            public DataColumn MZN_NASPOLColumn { get { return Columns["MZN_NASPOL"]; } }
            public DataColumn MZN_STEKLOColumn { get { return Columns["MZN_STEKLO"]; } }
            public DataColumn MZN_SAMOZAPColumn { get { return Columns["MZN_SAMOZAP"]; } }
            public DataColumn MZN_TALNOZAPColumn { get { return Columns["MZN_TALNOZAP"]; } }
            public DataColumn MZN_OPOMBA2Column { get { return Columns["MZN_OPOMBA2"]; } }
            public DataColumn MZN_OPOMBA1Column { get { return Columns["MZN_OPOMBA1"]; } }
            public DataColumn MZN_POTRDITEVColumn { get { return Columns["MZN_POTRDITEV"]; } }
            public DataColumn MZN_PRENOSColumn { get { return Columns["MZN_PRENOS"]; } }
            public DataColumn MZN_AB_KEYColumn { get { return Columns["MZN_AB_KEY"]; } }
            public DataColumn MZN_PRICE_GENColumn { get { return Columns["MZN_PRICE_GEN"]; } }
            public DataColumn MZN_PRICEColumn { get { return Columns["MZN_PRICE"]; } }
            public DataColumn MZN_DISCOUNTPColumn { get { return Columns["MZN_DISCOUNTP"]; } }
            public DataColumn MZN_VATColumn { get { return Columns["MZN_VAT"]; } }
            public DataColumn MZN_DESCColumn { get { return Columns["MZN_DESC"]; } }
            public DataColumn MZN_TIMEColumn { get { return Columns["MZN_TIME"]; } }
            public DataColumn MZN_KRIZIColumn { get { return Columns["MZN_KRIZI"]; } }
            public DataColumn MZN_SIR_KColumn { get { return Columns["MZN_SIR_K"]; } }
            public DataColumn MZN_VIS_KColumn { get { return Columns["MZN_VIS_K"]; } }
            public DataColumn MZN_TEXTColumn { get { return Columns["MZN_TEXT"]; } }
            public DataColumn MZN_CNC_PARColumn { get { return Columns["MZN_CNC_PAR"]; } }
            public DataColumn MZN_SESTAVAColumn { get { return Columns["MZN_SESTAVA"]; } }
            public DataColumn MZN_PROFILColumn { get { return Columns["MZN_PROFIL"]; } }
            public DataColumn MZN_CONFColumn { get { return Columns["MZN_CONF"]; } }
            public DataColumn MDN_ST_NAROCColumn { get { return Columns["MDN_ST_NAROC"]; } }
            public DataColumn MZN_MSF_TIME_SESTAVAColumn { get { return Columns["MZN_MSF_TIME_SESTAVA"]; } }
            public DataColumn MZN_MSF_CENA_SESTAVAColumn { get { return Columns["MZN_MSF_CENA_SESTAVA"]; } }
            public MELUZNRow NewMELUZNRow() { return (MELUZNRow)NewRow(); }
            public void AddMELUZNRow(MELUZNRow row) { Rows.Add(row); }
            public void RemoveMELUZNRow(MELUZNRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new MELUZNDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MELUZNRow(builder); }
            protected override void InitClass()
            {
                AddColumn("MZN_IDX", typeof(int));
                AddColumn("MZN_CUST", typeof(string), 20);
                AddColumn("MZN_ST_NAROC", typeof(string), 30);
                AddColumn("MZN_KOMISION", typeof(string), 30);
                AddColumn("MZN_DAT_NAROC", typeof(global::System.DateTime));
                AddColumn("MZN_PODBOJ", typeof(short));
                AddColumn("MZN_KOLEKCIJA", typeof(short));
                AddColumn("MZN_LES", typeof(short));
                AddColumn("MZN_TIP", typeof(short));
                AddColumn("MZN_ODPIRANJE", typeof(short));
                AddColumn("MZN_NORMA", typeof(short));
                AddColumn("MZN_SIR", typeof(decimal));
                AddColumn("MZN_VIS", typeof(decimal));
                AddColumn("MZN_DEB", typeof(decimal));
                AddColumn("MZN_KOL", typeof(short));
                AddColumn("MZN_MODEL", typeof(short));
                AddColumn("MZN_KRTACENO", typeof(short));
                AddColumn("MZN_LUZENJE", typeof(short));
                AddColumn("MZN_POVRSINSKA", typeof(short));
                AddColumn("MZN_LETVE", typeof(short));
                AddColumn("MZN_REZKANJE", typeof(short));
                AddColumn("MZN_ZUNPROF", typeof(short));
                AddColumn("MZN_KLJUCAV", typeof(short));
                AddColumn("MZN_KLJPOS", typeof(decimal));
                AddColumn("MZN_NASADILA", typeof(short));
                AddColumn("MZN_NASPOL", typeof(string), 60);
                AddColumn("MZN_STEKLO", typeof(short));
                AddColumn("MZN_SAMOZAP", typeof(short));
                AddColumn("MZN_TALNOZAP", typeof(short));
                AddColumn("MZN_OPOMBA2", typeof(string), 60);
                AddColumn("MZN_OPOMBA1", typeof(short));
                AddColumn("MZN_POTRDITEV", typeof(short));
                AddColumn("MZN_PRENOS", typeof(short));
                AddColumn("MZN_AB_KEY", typeof(string), 10);
                AddColumn("MZN_PRICE_GEN", typeof(decimal));
                AddColumn("MZN_PRICE", typeof(decimal));
                AddColumn("MZN_DISCOUNTP", typeof(decimal));
                AddColumn("MZN_VAT", typeof(decimal));
                AddColumn("MZN_DESC", typeof(byte[]));
                AddColumn("MZN_TIME", typeof(decimal));
                AddColumn("MZN_KRIZI", typeof(short));
                AddColumn("MZN_SIR_K", typeof(decimal));
                AddColumn("MZN_VIS_K", typeof(decimal));
                AddColumn("MZN_TEXT", typeof(string), 300);
                AddColumn("MZN_CNC_PAR", typeof(string), 300);
                AddColumn("MZN_SESTAVA", typeof(short));
                AddColumn("MZN_PROFIL", typeof(short));
                AddColumn("MZN_CONF", typeof(short));
                AddColumn("MDN_ST_NAROC", typeof(string), 60);
                AddColumn("MZN_MSF_TIME_SESTAVA", typeof(decimal));
                AddColumn("MZN_MSF_CENA_SESTAVA", typeof(string), 60);
            }
        }
        public partial class MELUZNRow : TypedRow
        {
            internal MELUZNRow(DataRowBuilder rb) : base(rb) { }
            public int MZN_IDX { get { return Get<int>("MZN_IDX"); } set { this["MZN_IDX"] = value; } }
            public string MZN_CUST { get { return Get<string>("MZN_CUST"); } set { this["MZN_CUST"] = value; } }
            public string MZN_ST_NAROC { get { return Get<string>("MZN_ST_NAROC"); } set { this["MZN_ST_NAROC"] = value; } }
            public string MZN_KOMISION { get { return Get<string>("MZN_KOMISION"); } set { this["MZN_KOMISION"] = value; } }
            public global::System.DateTime MZN_DAT_NAROC { get { return Get<global::System.DateTime>("MZN_DAT_NAROC"); } set { this["MZN_DAT_NAROC"] = value; } }
            public short MZN_PODBOJ { get { return Get<short>("MZN_PODBOJ"); } set { this["MZN_PODBOJ"] = value; } }
            public short MZN_KOLEKCIJA { get { return Get<short>("MZN_KOLEKCIJA"); } set { this["MZN_KOLEKCIJA"] = value; } }
            public short MZN_LES { get { return Get<short>("MZN_LES"); } set { this["MZN_LES"] = value; } }
            public short MZN_TIP { get { return Get<short>("MZN_TIP"); } set { this["MZN_TIP"] = value; } }
            public short MZN_ODPIRANJE { get { return Get<short>("MZN_ODPIRANJE"); } set { this["MZN_ODPIRANJE"] = value; } }
            public short MZN_NORMA { get { return Get<short>("MZN_NORMA"); } set { this["MZN_NORMA"] = value; } }
            public decimal MZN_SIR { get { return Get<decimal>("MZN_SIR"); } set { this["MZN_SIR"] = value; } }
            public decimal MZN_VIS { get { return Get<decimal>("MZN_VIS"); } set { this["MZN_VIS"] = value; } }
            public decimal MZN_DEB { get { return Get<decimal>("MZN_DEB"); } set { this["MZN_DEB"] = value; } }
            public short MZN_KOL { get { return Get<short>("MZN_KOL"); } set { this["MZN_KOL"] = value; } }
            public short MZN_MODEL { get { return Get<short>("MZN_MODEL"); } set { this["MZN_MODEL"] = value; } }
            public short MZN_KRTACENO { get { return Get<short>("MZN_KRTACENO"); } set { this["MZN_KRTACENO"] = value; } }
            public short MZN_LUZENJE { get { return Get<short>("MZN_LUZENJE"); } set { this["MZN_LUZENJE"] = value; } }
            public short MZN_POVRSINSKA { get { return Get<short>("MZN_POVRSINSKA"); } set { this["MZN_POVRSINSKA"] = value; } }
            public short MZN_LETVE { get { return Get<short>("MZN_LETVE"); } set { this["MZN_LETVE"] = value; } }
            public short MZN_REZKANJE { get { return Get<short>("MZN_REZKANJE"); } set { this["MZN_REZKANJE"] = value; } }
            public short MZN_ZUNPROF { get { return Get<short>("MZN_ZUNPROF"); } set { this["MZN_ZUNPROF"] = value; } }
            public short MZN_KLJUCAV { get { return Get<short>("MZN_KLJUCAV"); } set { this["MZN_KLJUCAV"] = value; } }
            public decimal MZN_KLJPOS { get { return Get<decimal>("MZN_KLJPOS"); } set { this["MZN_KLJPOS"] = value; } }
            public short MZN_NASADILA { get { return Get<short>("MZN_NASADILA"); } set { this["MZN_NASADILA"] = value; } }
            public string MZN_NASPOL { get { return Get<string>("MZN_NASPOL"); } set { this["MZN_NASPOL"] = value; } }
            public short MZN_STEKLO { get { return Get<short>("MZN_STEKLO"); } set { this["MZN_STEKLO"] = value; } }
            public short MZN_SAMOZAP { get { return Get<short>("MZN_SAMOZAP"); } set { this["MZN_SAMOZAP"] = value; } }
            public short MZN_TALNOZAP { get { return Get<short>("MZN_TALNOZAP"); } set { this["MZN_TALNOZAP"] = value; } }
            public string MZN_OPOMBA2 { get { return Get<string>("MZN_OPOMBA2"); } set { this["MZN_OPOMBA2"] = value; } }
            public short MZN_OPOMBA1 { get { return Get<short>("MZN_OPOMBA1"); } set { this["MZN_OPOMBA1"] = value; } }
            public short MZN_POTRDITEV { get { return Get<short>("MZN_POTRDITEV"); } set { this["MZN_POTRDITEV"] = value; } }
            public short MZN_PRENOS { get { return Get<short>("MZN_PRENOS"); } set { this["MZN_PRENOS"] = value; } }
            public string MZN_AB_KEY { get { return Get<string>("MZN_AB_KEY"); } set { this["MZN_AB_KEY"] = value; } }
            public decimal MZN_PRICE_GEN { get { return Get<decimal>("MZN_PRICE_GEN"); } set { this["MZN_PRICE_GEN"] = value; } }
            public decimal MZN_PRICE { get { return Get<decimal>("MZN_PRICE"); } set { this["MZN_PRICE"] = value; } }
            public decimal MZN_DISCOUNTP { get { return Get<decimal>("MZN_DISCOUNTP"); } set { this["MZN_DISCOUNTP"] = value; } }
            public decimal MZN_VAT { get { return Get<decimal>("MZN_VAT"); } set { this["MZN_VAT"] = value; } }
            public byte[] MZN_DESC { get { return Get<byte[]>("MZN_DESC"); } set { this["MZN_DESC"] = value; } }
            public decimal MZN_TIME { get { return Get<decimal>("MZN_TIME"); } set { this["MZN_TIME"] = value; } }
            public short MZN_KRIZI { get { return Get<short>("MZN_KRIZI"); } set { this["MZN_KRIZI"] = value; } }
            public decimal MZN_SIR_K { get { return Get<decimal>("MZN_SIR_K"); } set { this["MZN_SIR_K"] = value; } }
            public decimal MZN_VIS_K { get { return Get<decimal>("MZN_VIS_K"); } set { this["MZN_VIS_K"] = value; } }
            public string MZN_TEXT { get { return Get<string>("MZN_TEXT"); } set { this["MZN_TEXT"] = value; } }
            public string MZN_CNC_PAR { get { return Get<string>("MZN_CNC_PAR"); } set { this["MZN_CNC_PAR"] = value; } }
            public short MZN_SESTAVA { get { return Get<short>("MZN_SESTAVA"); } set { this["MZN_SESTAVA"] = value; } }
            public short MZN_PROFIL { get { return Get<short>("MZN_PROFIL"); } set { this["MZN_PROFIL"] = value; } }
            public short MZN_CONF { get { return Get<short>("MZN_CONF"); } set { this["MZN_CONF"] = value; } }
            public string MDN_ST_NAROC { get { return Get<string>("MDN_ST_NAROC"); } set { this["MDN_ST_NAROC"] = value; } }
            public decimal MZN_MSF_TIME_SESTAVA { get { return Get<decimal>("MZN_MSF_TIME_SESTAVA"); } set { this["MZN_MSF_TIME_SESTAVA"] = value; } }
            public string MZN_MSF_CENA_SESTAVA { get { return Get<string>("MZN_MSF_CENA_SESTAVA"); } set { this["MZN_MSF_CENA_SESTAVA"] = value; } }
        }

        public partial class OPTIMIZER_LAYOUTSDataTable : TypedTable<OPTIMIZER_LAYOUTSRow>
        {
            public OPTIMIZER_LAYOUTSDataTable() : base("OPTIMIZER_LAYOUTS") { }
            public DataColumn OPTI_OR_KEYColumn { get { return Columns["OPTI_OR_KEY"]; } }
            public DataColumn OPTI_MAT_KEYColumn { get { return Columns["OPTI_MAT_KEY"]; } }
            public DataColumn OPTI_LAY_IDColumn { get { return Columns["OPTI_LAY_ID"]; } }
            public OPTIMIZER_LAYOUTSRow NewOPTIMIZER_LAYOUTSRow() { return (OPTIMIZER_LAYOUTSRow)NewRow(); }
            public void AddOPTIMIZER_LAYOUTSRow(OPTIMIZER_LAYOUTSRow row) { Rows.Add(row); }
            public void RemoveOPTIMIZER_LAYOUTSRow(OPTIMIZER_LAYOUTSRow row) { Rows.Remove(row); }
            public OPTIMIZER_LAYOUTSRow FindByOPTI_OR_KEYOPTI_MAT_KEYOPTI_LAY_ID(string OPTI_OR_KEY, string OPTI_MAT_KEY, int OPTI_LAY_ID) { return (OPTIMIZER_LAYOUTSRow)Rows.Find(new object[] { OPTI_OR_KEY, OPTI_MAT_KEY, OPTI_LAY_ID }); }
            protected override DataTable CreateInstance() { return new OPTIMIZER_LAYOUTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OPTIMIZER_LAYOUTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OPTI_OR_KEY", typeof(string), 25);
                AddColumn("OPTI_MAT_KEY", typeof(string), 25);
                AddColumn("OPTI_LAY_ID", typeof(int));
                SetKey("OPTI_OR_KEY", "OPTI_MAT_KEY", "OPTI_LAY_ID");
            }
        }
        public partial class OPTIMIZER_LAYOUTSRow : TypedRow
        {
            internal OPTIMIZER_LAYOUTSRow(DataRowBuilder rb) : base(rb) { }
            public string OPTI_OR_KEY { get { return Get<string>("OPTI_OR_KEY"); } set { this["OPTI_OR_KEY"] = value; } }
            public string OPTI_MAT_KEY { get { return Get<string>("OPTI_MAT_KEY"); } set { this["OPTI_MAT_KEY"] = value; } }
            public int OPTI_LAY_ID { get { return Get<int>("OPTI_LAY_ID"); } set { this["OPTI_LAY_ID"] = value; } }
        }

        public partial class OPTIMIZER_PARTSDataTable : TypedTable<OPTIMIZER_PARTSRow>
        {
            public OPTIMIZER_PARTSDataTable() : base("OPTIMIZER_PARTS") { }
            public DataColumn OPP_OR_KEYColumn { get { return Columns["OPP_OR_KEY"]; } }
            public DataColumn OPP_MAT_KEYColumn { get { return Columns["OPP_MAT_KEY"]; } }
            public DataColumn OPP_LAY_IDColumn { get { return Columns["OPP_LAY_ID"]; } }
            public DataColumn OPP_IDColumn { get { return Columns["OPP_ID"]; } }
            public OPTIMIZER_PARTSRow NewOPTIMIZER_PARTSRow() { return (OPTIMIZER_PARTSRow)NewRow(); }
            public void AddOPTIMIZER_PARTSRow(OPTIMIZER_PARTSRow row) { Rows.Add(row); }
            public void RemoveOPTIMIZER_PARTSRow(OPTIMIZER_PARTSRow row) { Rows.Remove(row); }
            public OPTIMIZER_PARTSRow FindByOPP_OR_KEYOPP_MAT_KEYOPP_LAY_IDOPP_ID(string OPP_OR_KEY, string OPP_MAT_KEY, int OPP_LAY_ID, int OPP_ID) { return (OPTIMIZER_PARTSRow)Rows.Find(new object[] { OPP_OR_KEY, OPP_MAT_KEY, OPP_LAY_ID, OPP_ID }); }
            protected override DataTable CreateInstance() { return new OPTIMIZER_PARTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OPTIMIZER_PARTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OPP_OR_KEY", typeof(string), 25);
                AddColumn("OPP_MAT_KEY", typeof(string), 25);
                AddColumn("OPP_LAY_ID", typeof(int));
                AddColumn("OPP_ID", typeof(int));
                SetKey("OPP_OR_KEY", "OPP_MAT_KEY", "OPP_LAY_ID", "OPP_ID");
            }
        }
        public partial class OPTIMIZER_PARTSRow : TypedRow
        {
            internal OPTIMIZER_PARTSRow(DataRowBuilder rb) : base(rb) { }
            public string OPP_OR_KEY { get { return Get<string>("OPP_OR_KEY"); } set { this["OPP_OR_KEY"] = value; } }
            public string OPP_MAT_KEY { get { return Get<string>("OPP_MAT_KEY"); } set { this["OPP_MAT_KEY"] = value; } }
            public int OPP_LAY_ID { get { return Get<int>("OPP_LAY_ID"); } set { this["OPP_LAY_ID"] = value; } }
            public int OPP_ID { get { return Get<int>("OPP_ID"); } set { this["OPP_ID"] = value; } }
        }

        public partial class ORACTIVITIESDataTable : TypedTable<ORACTIVITIESRow>
        {
            public ORACTIVITIESDataTable() : base("ORACTIVITIES") { }
            public DataColumn OA_OR_KEYColumn { get { return Columns["OA_OR_KEY"]; } }
            public DataColumn OA_ACT_KEYColumn { get { return Columns["OA_ACT_KEY"]; } }
            public DataColumn OA_DIFF_FACColumn { get { return Columns["OA_DIFF_FAC"]; } }
            public DataColumn OA_QTYColumn { get { return Columns["OA_QTY"]; } }
            public ORACTIVITIESRow NewORACTIVITIESRow() { return (ORACTIVITIESRow)NewRow(); }
            public void AddORACTIVITIESRow(ORACTIVITIESRow row) { Rows.Add(row); }
            public void RemoveORACTIVITIESRow(ORACTIVITIESRow row) { Rows.Remove(row); }
            public ORACTIVITIESRow FindByOA_OR_KEYOA_ACT_KEY(string OA_OR_KEY, string OA_ACT_KEY) { return (ORACTIVITIESRow)Rows.Find(new object[] { OA_OR_KEY, OA_ACT_KEY }); }
            protected override DataTable CreateInstance() { return new ORACTIVITIESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORACTIVITIESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OA_OR_KEY", typeof(string), 25);
                AddColumn("OA_ACT_KEY", typeof(string), 25);
                AddColumn("OA_DIFF_FAC", typeof(decimal));
                AddColumn("OA_QTY", typeof(decimal));
                SetKey("OA_OR_KEY", "OA_ACT_KEY");
            }
        }
        public partial class ORACTIVITIESRow : TypedRow
        {
            internal ORACTIVITIESRow(DataRowBuilder rb) : base(rb) { }
            public string OA_OR_KEY { get { return Get<string>("OA_OR_KEY"); } set { this["OA_OR_KEY"] = value; } }
            public string OA_ACT_KEY { get { return Get<string>("OA_ACT_KEY"); } set { this["OA_ACT_KEY"] = value; } }
            public decimal OA_DIFF_FAC { get { return Get<decimal>("OA_DIFF_FAC"); } set { this["OA_DIFF_FAC"] = value; } }
            public decimal OA_QTY { get { return Get<decimal>("OA_QTY"); } set { this["OA_QTY"] = value; } }
        }

        public partial class ORDERSDataTable : TypedTable<ORDERSRow>
        {
            public ORDERSDataTable() : base("ORDERS") { }
            public DataColumn OR_KEYColumn { get { return Columns["OR_KEY"]; } }
            public DataColumn OR_ORDER_NRColumn { get { return Columns["OR_ORDER_NR"]; } }
            public DataColumn OR_SUBJColumn { get { return Columns["OR_SUBJ"]; } }
            public DataColumn OR_CUSTColumn { get { return Columns["OR_CUST"]; } }
            public DataColumn OR_CUST_CONTColumn { get { return Columns["OR_CUST_CONT"]; } }
            public DataColumn OR_DATE_OFFColumn { get { return Columns["OR_DATE_OFF"]; } }
            public DataColumn OR_DATE_ORColumn { get { return Columns["OR_DATE_OR"]; } }
            public DataColumn OR_MEMO_CUSTColumn { get { return Columns["OR_MEMO_CUST"]; } }
            public DataColumn OR_MEMO_PRODColumn { get { return Columns["OR_MEMO_PROD"]; } }
            public DataColumn OR_DATE_DEL_TERMColumn { get { return Columns["OR_DATE_DEL_TERM"]; } }
            public DataColumn OR_DATE_END_ORColumn { get { return Columns["OR_DATE_END_OR"]; } }
            public DataColumn OR_DISCOUNTColumn { get { return Columns["OR_DISCOUNT"]; } }
            public DataColumn OR_DISCOUNTPColumn { get { return Columns["OR_DISCOUNTP"]; } }
            public DataColumn OR_SCONTOColumn { get { return Columns["OR_SCONTO"]; } }
            public DataColumn OR_PROFITColumn { get { return Columns["OR_PROFIT"]; } }
            public DataColumn OR_NR_CON_OFFColumn { get { return Columns["OR_NR_CON_OFF"]; } }
            public DataColumn OR_DATE_CON_OFFColumn { get { return Columns["OR_DATE_CON_OFF"]; } }
            public DataColumn OR_CURRENCYColumn { get { return Columns["OR_CURRENCY"]; } }
            public DataColumn OR_PICColumn { get { return Columns["OR_PIC"]; } }
            public DataColumn OR_VALID_DAYColumn { get { return Columns["OR_VALID_DAY"]; } }
            public DataColumn OR_PAY_CONDColumn { get { return Columns["OR_PAY_COND"]; } }
            public DataColumn OR_WORK_HColumn { get { return Columns["OR_WORK_H"]; } }
            public DataColumn OR_BOOKEDColumn { get { return Columns["OR_BOOKED"]; } }
            public DataColumn OR_MEMO_ENDColumn { get { return Columns["OR_MEMO_END"]; } }
            public DataColumn OR_CUST_ORDERColumn { get { return Columns["OR_CUST_ORDER"]; } }
            public DataColumn OR_WARRANTYColumn { get { return Columns["OR_WARRANTY"]; } }
            public DataColumn OR_ORDER_STATUSColumn { get { return Columns["OR_ORDER_STATUS"]; } }
            public DataColumn OR_OFFER_STATUSColumn { get { return Columns["OR_OFFER_STATUS"]; } }
            public DataColumn OR_CALC_VALColumn { get { return Columns["OR_CALC_VAL"]; } }
            public DataColumn OR_COMMENTColumn { get { return Columns["OR_COMMENT"]; } }
            public DataColumn OR_CUSTOM01Column { get { return Columns["OR_CUSTOM01"]; } }
            public DataColumn OR_CUSTOM02Column { get { return Columns["OR_CUSTOM02"]; } }
            public DataColumn OR_CUSTOM03Column { get { return Columns["OR_CUSTOM03"]; } }
            public DataColumn OR_CUSTOM04Column { get { return Columns["OR_CUSTOM04"]; } }
            public DataColumn OR_CUSTOM05Column { get { return Columns["OR_CUSTOM05"]; } }
            public DataColumn OR_CUSTOM06Column { get { return Columns["OR_CUSTOM06"]; } }
            public DataColumn OR_CUSTOM07Column { get { return Columns["OR_CUSTOM07"]; } }
            public DataColumn OR_CUSTOM08Column { get { return Columns["OR_CUSTOM08"]; } }
            public DataColumn OR_CUSTOM09Column { get { return Columns["OR_CUSTOM09"]; } }
            public DataColumn OR_CUSTOM10Column { get { return Columns["OR_CUSTOM10"]; } }
            public DataColumn OR_CUSTOM11Column { get { return Columns["OR_CUSTOM11"]; } }
            public DataColumn OR_CUSTOM12Column { get { return Columns["OR_CUSTOM12"]; } }
            public DataColumn OR_CUSTOM13Column { get { return Columns["OR_CUSTOM13"]; } }
            public DataColumn OR_CUSTOM14Column { get { return Columns["OR_CUSTOM14"]; } }
            public DataColumn OR_CUSTOM15Column { get { return Columns["OR_CUSTOM15"]; } }
            public DataColumn OR_SUM_VALUEColumn { get { return Columns["OR_SUM_VALUE"]; } }
            public DataColumn OR_SUM_VALUE_DISCColumn { get { return Columns["OR_SUM_VALUE_DISC"]; } }
            public DataColumn OR_SUM_POS_DISCColumn { get { return Columns["OR_SUM_POS_DISC"]; } }
            public DataColumn OR_SUM_DISCColumn { get { return Columns["OR_SUM_DISC"]; } }
            public DataColumn OR_SUM_DISCOUNT_VALColumn { get { return Columns["OR_SUM_DISCOUNT_VAL"]; } }
            public DataColumn OR_SUM_DISCOUNTP_CALCColumn { get { return Columns["OR_SUM_DISCOUNTP_CALC"]; } }
            public DataColumn OR_SCONTO_VALColumn { get { return Columns["OR_SCONTO_VAL"]; } }
            public DataColumn OR_SUM_VAT_VALUEColumn { get { return Columns["OR_SUM_VAT_VALUE"]; } }
            public DataColumn OR_SUM_VATColumn { get { return Columns["OR_SUM_VAT"]; } }
            public DataColumn OR_SUM_DISC_SKONTOColumn { get { return Columns["OR_SUM_DISC_SKONTO"]; } }
            public DataColumn OR_SUM_VAT_VALUE_SKONTOColumn { get { return Columns["OR_SUM_VAT_VALUE_SKONTO"]; } }
            public DataColumn OR_SUM_VAT_SKONTOColumn { get { return Columns["OR_SUM_VAT_SKONTO"]; } }
            public DataColumn CUST_NAME_1Column { get { return Columns["CUST_NAME_1"]; } }
            public DataColumn OR_SCONTO_CONDColumn { get { return Columns["OR_SCONTO_COND"]; } }
            public DataColumn OR_WORK_OFFERColumn { get { return Columns["OR_WORK_OFFER"]; } }
            public DataColumn OR_WORK_LEADERColumn { get { return Columns["OR_WORK_LEADER"]; } }
            public DataColumn OR_PROJECTColumn { get { return Columns["OR_PROJECT"]; } }
            public DataColumn PR_DESCColumn { get { return Columns["PR_DESC"]; } }
            public DataColumn OR_CAD_FILEColumn { get { return Columns["OR_CAD_FILE"]; } }
            public DataColumn CUST_KEYColumn { get { return Columns["CUST_KEY"]; } }
            public DataColumn CUST_NAME1Column { get { return Columns["CUST_NAME1"]; } }
            public DataColumn CUST_NAME2Column { get { return Columns["CUST_NAME2"]; } }
            public DataColumn OP_OR_KEYColumn { get { return Columns["OP_OR_KEY"]; } }
            public DataColumn OP_POS_VALUEColumn { get { return Columns["OP_POS_VALUE"]; } }
            public DataColumn OP_PRICE_MATColumn { get { return Columns["OP_PRICE_MAT"]; } }
            public DataColumn OP_PRICE_WORKColumn { get { return Columns["OP_PRICE_WORK"]; } }
            public DataColumn OP_PRICE_WORKPColumn { get { return Columns["OP_PRICE_WORKP"]; } }
            public DataColumn OP_PRICE_WORK_CALCColumn { get { return Columns["OP_PRICE_WORK_CALC"]; } }
            public DataColumn OP_WORK_HColumn { get { return Columns["OP_WORK_H"]; } }
            public DataColumn PR_KEYColumn { get { return Columns["PR_KEY"]; } }
            public DataColumn OR_NOTEColumn { get { return Columns["OR_NOTE"]; } }
            public DataColumn OR_SKONTOColumn { get { return Columns["OR_SKONTO"]; } }
            public DataColumn OR_SKONTO_CONDTColumn { get { return Columns["OR_SKONTO_CONDT"]; } }
            public DataColumn OR_WOR_OFF_NAMEColumn { get { return Columns["OR_WOR_OFF_NAME"]; } }
            public DataColumn OR_LEADER_NAMEColumn { get { return Columns["OR_LEADER_NAME"]; } }
            public ORDERSRow NewORDERSRow() { return (ORDERSRow)NewRow(); }
            public void AddORDERSRow(ORDERSRow row) { Rows.Add(row); }
            public void RemoveORDERSRow(ORDERSRow row) { Rows.Remove(row); }
            public ORDERSRow FindByOR_KEY(string OR_KEY) { return (ORDERSRow)Rows.Find(new object[] { OR_KEY }); }
            protected override DataTable CreateInstance() { return new ORDERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORDERSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OR_KEY", typeof(string), 25);
                AddColumn("OR_ORDER_NR", typeof(string), 60);
                AddColumn("OR_SUBJ", typeof(string), 60);
                AddColumn("OR_CUST", typeof(string), 60);
                AddColumn("OR_CUST_CONT", typeof(string), 60);
                AddColumn("OR_DATE_OFF", typeof(global::System.DateTime));
                AddColumn("OR_DATE_OR", typeof(global::System.DateTime));
                AddColumn("OR_MEMO_CUST", typeof(byte[]));
                AddColumn("OR_MEMO_PROD", typeof(byte[]));
                AddColumn("OR_DATE_DEL_TERM", typeof(global::System.DateTime));
                AddColumn("OR_DATE_END_OR", typeof(global::System.DateTime));
                AddColumn("OR_DISCOUNT", typeof(decimal));
                AddColumn("OR_DISCOUNTP", typeof(decimal));
                AddColumn("OR_SCONTO", typeof(decimal));
                AddColumn("OR_PROFIT", typeof(string), 60);
                AddColumn("OR_NR_CON_OFF", typeof(string), 60);
                AddColumn("OR_DATE_CON_OFF", typeof(global::System.DateTime));
                AddColumn("OR_CURRENCY", typeof(string), 60);
                AddColumn("OR_PIC", typeof(byte[]));
                AddColumn("OR_VALID_DAY", typeof(int));
                AddColumn("OR_PAY_COND", typeof(int));
                AddColumn("OR_WORK_H", typeof(string), 60);
                AddColumn("OR_BOOKED", typeof(string), 60);
                AddColumn("OR_MEMO_END", typeof(byte[]));
                AddColumn("OR_CUST_ORDER", typeof(string), 60);
                AddColumn("OR_WARRANTY", typeof(string), 60);
                AddColumn("OR_ORDER_STATUS", typeof(int));
                AddColumn("OR_OFFER_STATUS", typeof(int));
                AddColumn("OR_CALC_VAL", typeof(string), 60);
                AddColumn("OR_COMMENT", typeof(string), 255);
                AddColumn("OR_CUSTOM01", typeof(string), 60);
                AddColumn("OR_CUSTOM02", typeof(string), 60);
                AddColumn("OR_CUSTOM03", typeof(string), 60);
                AddColumn("OR_CUSTOM04", typeof(string), 60);
                AddColumn("OR_CUSTOM05", typeof(string), 60);
                AddColumn("OR_CUSTOM06", typeof(string), 60);
                AddColumn("OR_CUSTOM07", typeof(string), 60);
                AddColumn("OR_CUSTOM08", typeof(string), 60);
                AddColumn("OR_CUSTOM09", typeof(string), 60);
                AddColumn("OR_CUSTOM10", typeof(string), 60);
                AddColumn("OR_CUSTOM11", typeof(string), 60);
                AddColumn("OR_CUSTOM12", typeof(string), 60);
                AddColumn("OR_CUSTOM13", typeof(string), 60);
                AddColumn("OR_CUSTOM14", typeof(string), 60);
                AddColumn("OR_CUSTOM15", typeof(string), 60);
                AddColumn("OR_SUM_VALUE", typeof(decimal));
                AddColumn("OR_SUM_VALUE_DISC", typeof(decimal));
                AddColumn("OR_SUM_POS_DISC", typeof(decimal));
                AddColumn("OR_SUM_DISC", typeof(decimal));
                AddColumn("OR_SUM_DISCOUNT_VAL", typeof(string), 60);
                AddColumn("OR_SUM_DISCOUNTP_CALC", typeof(decimal));
                AddColumn("OR_SCONTO_VAL", typeof(string), 60);
                AddColumn("OR_SUM_VAT_VALUE", typeof(decimal));
                AddColumn("OR_SUM_VAT", typeof(decimal));
                AddColumn("OR_SUM_DISC_SKONTO", typeof(decimal));
                AddColumn("OR_SUM_VAT_VALUE_SKONTO", typeof(decimal));
                AddColumn("OR_SUM_VAT_SKONTO", typeof(decimal));
                AddColumn("CUST_NAME_1", typeof(string), 60);
                AddColumn("OR_SCONTO_COND", typeof(string), 60);
                AddColumn("OR_WORK_OFFER", typeof(string), 60);
                AddColumn("OR_WORK_LEADER", typeof(string), 60);
                AddColumn("OR_PROJECT", typeof(string), 60);
                AddColumn("PR_DESC", typeof(string), 60);
                AddColumn("OR_CAD_FILE", typeof(string), 255);
                AddColumn("CUST_KEY", typeof(string), 25);
                AddColumn("CUST_NAME1", typeof(string), 60);
                AddColumn("CUST_NAME2", typeof(string), 60);
                AddColumn("OP_OR_KEY", typeof(string), 25);
                AddColumn("OP_POS_VALUE", typeof(decimal));
                AddColumn("OP_PRICE_MAT", typeof(string), 60);
                AddColumn("OP_PRICE_WORK", typeof(string), 60);
                AddColumn("OP_PRICE_WORKP", typeof(string), 60);
                AddColumn("OP_PRICE_WORK_CALC", typeof(string), 60);
                AddColumn("OP_WORK_H", typeof(string), 60);
                AddColumn("PR_KEY", typeof(string), 25);
                AddColumn("OR_NOTE", typeof(string), 60);
                AddColumn("OR_SKONTO", typeof(decimal));
                AddColumn("OR_SKONTO_CONDT", typeof(string), 60);
                AddColumn("OR_WOR_OFF_NAME", typeof(string), 60);
                AddColumn("OR_LEADER_NAME", typeof(string), 60);
                SetKey("OR_KEY");
            }
        }
        public partial class ORDERSRow : TypedRow
        {
            internal ORDERSRow(DataRowBuilder rb) : base(rb) { }
            public string OR_KEY { get { return Get<string>("OR_KEY"); } set { this["OR_KEY"] = value; } }
            public string OR_ORDER_NR { get { return Get<string>("OR_ORDER_NR"); } set { this["OR_ORDER_NR"] = value; } }
            public string OR_SUBJ { get { return Get<string>("OR_SUBJ"); } set { this["OR_SUBJ"] = value; } }
            public string OR_CUST { get { return Get<string>("OR_CUST"); } set { this["OR_CUST"] = value; } }
            public string OR_CUST_CONT { get { return Get<string>("OR_CUST_CONT"); } set { this["OR_CUST_CONT"] = value; } }
            public global::System.DateTime OR_DATE_OFF { get { return Get<global::System.DateTime>("OR_DATE_OFF"); } set { this["OR_DATE_OFF"] = value; } }
            public global::System.DateTime OR_DATE_OR { get { return Get<global::System.DateTime>("OR_DATE_OR"); } set { this["OR_DATE_OR"] = value; } }
            public byte[] OR_MEMO_CUST { get { return Get<byte[]>("OR_MEMO_CUST"); } set { this["OR_MEMO_CUST"] = value; } }
            public byte[] OR_MEMO_PROD { get { return Get<byte[]>("OR_MEMO_PROD"); } set { this["OR_MEMO_PROD"] = value; } }
            public global::System.DateTime OR_DATE_DEL_TERM { get { return Get<global::System.DateTime>("OR_DATE_DEL_TERM"); } set { this["OR_DATE_DEL_TERM"] = value; } }
            public global::System.DateTime OR_DATE_END_OR { get { return Get<global::System.DateTime>("OR_DATE_END_OR"); } set { this["OR_DATE_END_OR"] = value; } }
            public decimal OR_DISCOUNT { get { return Get<decimal>("OR_DISCOUNT"); } set { this["OR_DISCOUNT"] = value; } }
            public decimal OR_DISCOUNTP { get { return Get<decimal>("OR_DISCOUNTP"); } set { this["OR_DISCOUNTP"] = value; } }
            public decimal OR_SCONTO { get { return Get<decimal>("OR_SCONTO"); } set { this["OR_SCONTO"] = value; } }
            public string OR_PROFIT { get { return Get<string>("OR_PROFIT"); } set { this["OR_PROFIT"] = value; } }
            public string OR_NR_CON_OFF { get { return Get<string>("OR_NR_CON_OFF"); } set { this["OR_NR_CON_OFF"] = value; } }
            public global::System.DateTime OR_DATE_CON_OFF { get { return Get<global::System.DateTime>("OR_DATE_CON_OFF"); } set { this["OR_DATE_CON_OFF"] = value; } }
            public string OR_CURRENCY { get { return Get<string>("OR_CURRENCY"); } set { this["OR_CURRENCY"] = value; } }
            public byte[] OR_PIC { get { return Get<byte[]>("OR_PIC"); } set { this["OR_PIC"] = value; } }
            public int OR_VALID_DAY { get { return Get<int>("OR_VALID_DAY"); } set { this["OR_VALID_DAY"] = value; } }
            public int OR_PAY_COND { get { return Get<int>("OR_PAY_COND"); } set { this["OR_PAY_COND"] = value; } }
            public string OR_WORK_H { get { return Get<string>("OR_WORK_H"); } set { this["OR_WORK_H"] = value; } }
            public string OR_BOOKED { get { return Get<string>("OR_BOOKED"); } set { this["OR_BOOKED"] = value; } }
            public byte[] OR_MEMO_END { get { return Get<byte[]>("OR_MEMO_END"); } set { this["OR_MEMO_END"] = value; } }
            public string OR_CUST_ORDER { get { return Get<string>("OR_CUST_ORDER"); } set { this["OR_CUST_ORDER"] = value; } }
            public string OR_WARRANTY { get { return Get<string>("OR_WARRANTY"); } set { this["OR_WARRANTY"] = value; } }
            public int OR_ORDER_STATUS { get { return Get<int>("OR_ORDER_STATUS"); } set { this["OR_ORDER_STATUS"] = value; } }
            public int OR_OFFER_STATUS { get { return Get<int>("OR_OFFER_STATUS"); } set { this["OR_OFFER_STATUS"] = value; } }
            public string OR_CALC_VAL { get { return Get<string>("OR_CALC_VAL"); } set { this["OR_CALC_VAL"] = value; } }
            public string OR_COMMENT { get { return Get<string>("OR_COMMENT"); } set { this["OR_COMMENT"] = value; } }
            public string OR_CUSTOM01 { get { return Get<string>("OR_CUSTOM01"); } set { this["OR_CUSTOM01"] = value; } }
            public string OR_CUSTOM02 { get { return Get<string>("OR_CUSTOM02"); } set { this["OR_CUSTOM02"] = value; } }
            public string OR_CUSTOM03 { get { return Get<string>("OR_CUSTOM03"); } set { this["OR_CUSTOM03"] = value; } }
            public string OR_CUSTOM04 { get { return Get<string>("OR_CUSTOM04"); } set { this["OR_CUSTOM04"] = value; } }
            public string OR_CUSTOM05 { get { return Get<string>("OR_CUSTOM05"); } set { this["OR_CUSTOM05"] = value; } }
            public string OR_CUSTOM06 { get { return Get<string>("OR_CUSTOM06"); } set { this["OR_CUSTOM06"] = value; } }
            public string OR_CUSTOM07 { get { return Get<string>("OR_CUSTOM07"); } set { this["OR_CUSTOM07"] = value; } }
            public string OR_CUSTOM08 { get { return Get<string>("OR_CUSTOM08"); } set { this["OR_CUSTOM08"] = value; } }
            public string OR_CUSTOM09 { get { return Get<string>("OR_CUSTOM09"); } set { this["OR_CUSTOM09"] = value; } }
            public string OR_CUSTOM10 { get { return Get<string>("OR_CUSTOM10"); } set { this["OR_CUSTOM10"] = value; } }
            public string OR_CUSTOM11 { get { return Get<string>("OR_CUSTOM11"); } set { this["OR_CUSTOM11"] = value; } }
            public string OR_CUSTOM12 { get { return Get<string>("OR_CUSTOM12"); } set { this["OR_CUSTOM12"] = value; } }
            public string OR_CUSTOM13 { get { return Get<string>("OR_CUSTOM13"); } set { this["OR_CUSTOM13"] = value; } }
            public string OR_CUSTOM14 { get { return Get<string>("OR_CUSTOM14"); } set { this["OR_CUSTOM14"] = value; } }
            public string OR_CUSTOM15 { get { return Get<string>("OR_CUSTOM15"); } set { this["OR_CUSTOM15"] = value; } }
            public decimal OR_SUM_VALUE { get { return Get<decimal>("OR_SUM_VALUE"); } set { this["OR_SUM_VALUE"] = value; } }
            public decimal OR_SUM_VALUE_DISC { get { return Get<decimal>("OR_SUM_VALUE_DISC"); } set { this["OR_SUM_VALUE_DISC"] = value; } }
            public decimal OR_SUM_POS_DISC { get { return Get<decimal>("OR_SUM_POS_DISC"); } set { this["OR_SUM_POS_DISC"] = value; } }
            public decimal OR_SUM_DISC { get { return Get<decimal>("OR_SUM_DISC"); } set { this["OR_SUM_DISC"] = value; } }
            public string OR_SUM_DISCOUNT_VAL { get { return Get<string>("OR_SUM_DISCOUNT_VAL"); } set { this["OR_SUM_DISCOUNT_VAL"] = value; } }
            public decimal OR_SUM_DISCOUNTP_CALC { get { return Get<decimal>("OR_SUM_DISCOUNTP_CALC"); } set { this["OR_SUM_DISCOUNTP_CALC"] = value; } }
            public string OR_SCONTO_VAL { get { return Get<string>("OR_SCONTO_VAL"); } set { this["OR_SCONTO_VAL"] = value; } }
            public decimal OR_SUM_VAT_VALUE { get { return Get<decimal>("OR_SUM_VAT_VALUE"); } set { this["OR_SUM_VAT_VALUE"] = value; } }
            public decimal OR_SUM_VAT { get { return Get<decimal>("OR_SUM_VAT"); } set { this["OR_SUM_VAT"] = value; } }
            public decimal OR_SUM_DISC_SKONTO { get { return Get<decimal>("OR_SUM_DISC_SKONTO"); } set { this["OR_SUM_DISC_SKONTO"] = value; } }
            public decimal OR_SUM_VAT_VALUE_SKONTO { get { return Get<decimal>("OR_SUM_VAT_VALUE_SKONTO"); } set { this["OR_SUM_VAT_VALUE_SKONTO"] = value; } }
            public decimal OR_SUM_VAT_SKONTO { get { return Get<decimal>("OR_SUM_VAT_SKONTO"); } set { this["OR_SUM_VAT_SKONTO"] = value; } }
            public string CUST_NAME_1 { get { return Get<string>("CUST_NAME_1"); } set { this["CUST_NAME_1"] = value; } }
            public string OR_SCONTO_COND { get { return Get<string>("OR_SCONTO_COND"); } set { this["OR_SCONTO_COND"] = value; } }
            public string OR_WORK_OFFER { get { return Get<string>("OR_WORK_OFFER"); } set { this["OR_WORK_OFFER"] = value; } }
            public string OR_WORK_LEADER { get { return Get<string>("OR_WORK_LEADER"); } set { this["OR_WORK_LEADER"] = value; } }
            public string OR_PROJECT { get { return Get<string>("OR_PROJECT"); } set { this["OR_PROJECT"] = value; } }
            public string PR_DESC { get { return Get<string>("PR_DESC"); } set { this["PR_DESC"] = value; } }
            public string OR_CAD_FILE { get { return Get<string>("OR_CAD_FILE"); } set { this["OR_CAD_FILE"] = value; } }
            public string CUST_KEY { get { return Get<string>("CUST_KEY"); } set { this["CUST_KEY"] = value; } }
            public string CUST_NAME1 { get { return Get<string>("CUST_NAME1"); } set { this["CUST_NAME1"] = value; } }
            public string CUST_NAME2 { get { return Get<string>("CUST_NAME2"); } set { this["CUST_NAME2"] = value; } }
            public string OP_OR_KEY { get { return Get<string>("OP_OR_KEY"); } set { this["OP_OR_KEY"] = value; } }
            public decimal OP_POS_VALUE { get { return Get<decimal>("OP_POS_VALUE"); } set { this["OP_POS_VALUE"] = value; } }
            public string OP_PRICE_MAT { get { return Get<string>("OP_PRICE_MAT"); } set { this["OP_PRICE_MAT"] = value; } }
            public string OP_PRICE_WORK { get { return Get<string>("OP_PRICE_WORK"); } set { this["OP_PRICE_WORK"] = value; } }
            public string OP_PRICE_WORKP { get { return Get<string>("OP_PRICE_WORKP"); } set { this["OP_PRICE_WORKP"] = value; } }
            public string OP_PRICE_WORK_CALC { get { return Get<string>("OP_PRICE_WORK_CALC"); } set { this["OP_PRICE_WORK_CALC"] = value; } }
            public string OP_WORK_H { get { return Get<string>("OP_WORK_H"); } set { this["OP_WORK_H"] = value; } }
            public string PR_KEY { get { return Get<string>("PR_KEY"); } set { this["PR_KEY"] = value; } }
            public string OR_NOTE { get { return Get<string>("OR_NOTE"); } set { this["OR_NOTE"] = value; } }
            public decimal OR_SKONTO { get { return Get<decimal>("OR_SKONTO"); } set { this["OR_SKONTO"] = value; } }
            public string OR_SKONTO_CONDT { get { return Get<string>("OR_SKONTO_CONDT"); } set { this["OR_SKONTO_CONDT"] = value; } }
            public string OR_WOR_OFF_NAME { get { return Get<string>("OR_WOR_OFF_NAME"); } set { this["OR_WOR_OFF_NAME"] = value; } }
            public string OR_LEADER_NAME { get { return Get<string>("OR_LEADER_NAME"); } set { this["OR_LEADER_NAME"] = value; } }
        }

        public partial class ORDERSDETDataTable : TypedTable<ORDERSDETRow>
        {
            public ORDERSDETDataTable() : base("ORDERSDET") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public DataColumn OSD_ORDERColumn { get { return Columns["OSD_ORDER"]; } }
            public DataColumn OSD_SUPPColumn { get { return Columns["OSD_SUPP"]; } }
            public DataColumn OSD_MATColumn { get { return Columns["OSD_MAT"]; } }
            public DataColumn OSD_QTYColumn { get { return Columns["OSD_QTY"]; } }
            public DataColumn OSD_PRICE_CUSTColumn { get { return Columns["OSD_PRICE_CUST"]; } }
            public DataColumn OSD_DISC1Column { get { return Columns["OSD_DISC1"]; } }
            public DataColumn OSD_DISC2Column { get { return Columns["OSD_DISC2"]; } }
            public DataColumn OSD_DISC3Column { get { return Columns["OSD_DISC3"]; } }
            public DataColumn OSD_DISC4Column { get { return Columns["OSD_DISC4"]; } }
            public DataColumn OSD_PRICEColumn { get { return Columns["OSD_PRICE"]; } }
            public DataColumn OSD_QTY_GETColumn { get { return Columns["OSD_QTY_GET"]; } }
            public DataColumn OSD_LINEColumn { get { return Columns["OSD_LINE"]; } }
            public DataColumn OSD_WORKColumn { get { return Columns["OSD_WORK"]; } }
            public DataColumn OSD_IDMATColumn { get { return Columns["OSD_IDMAT"]; } }
            public ORDERSDETRow NewORDERSDETRow() { return (ORDERSDETRow)NewRow(); }
            public void AddORDERSDETRow(ORDERSDETRow row) { Rows.Add(row); }
            public void RemoveORDERSDETRow(ORDERSDETRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ORDERSDETDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORDERSDETRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
                AddColumn("OSD_ORDER", typeof(int));
                AddColumn("OSD_SUPP", typeof(string), 25);
                AddColumn("OSD_MAT", typeof(string), 25);
                AddColumn("OSD_QTY", typeof(decimal));
                AddColumn("OSD_PRICE_CUST", typeof(decimal));
                AddColumn("OSD_DISC1", typeof(decimal));
                AddColumn("OSD_DISC2", typeof(decimal));
                AddColumn("OSD_DISC3", typeof(decimal));
                AddColumn("OSD_DISC4", typeof(decimal));
                AddColumn("OSD_PRICE", typeof(decimal));
                AddColumn("OSD_QTY_GET", typeof(decimal));
                AddColumn("OSD_LINE", typeof(short));
                AddColumn("OSD_WORK", typeof(string), 13);
                AddColumn("OSD_IDMAT", typeof(int));
            }
        }
        public partial class ORDERSDETRow : TypedRow
        {
            internal ORDERSDETRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
            public int OSD_ORDER { get { return Get<int>("OSD_ORDER"); } set { this["OSD_ORDER"] = value; } }
            public string OSD_SUPP { get { return Get<string>("OSD_SUPP"); } set { this["OSD_SUPP"] = value; } }
            public string OSD_MAT { get { return Get<string>("OSD_MAT"); } set { this["OSD_MAT"] = value; } }
            public decimal OSD_QTY { get { return Get<decimal>("OSD_QTY"); } set { this["OSD_QTY"] = value; } }
            public decimal OSD_PRICE_CUST { get { return Get<decimal>("OSD_PRICE_CUST"); } set { this["OSD_PRICE_CUST"] = value; } }
            public decimal OSD_DISC1 { get { return Get<decimal>("OSD_DISC1"); } set { this["OSD_DISC1"] = value; } }
            public decimal OSD_DISC2 { get { return Get<decimal>("OSD_DISC2"); } set { this["OSD_DISC2"] = value; } }
            public decimal OSD_DISC3 { get { return Get<decimal>("OSD_DISC3"); } set { this["OSD_DISC3"] = value; } }
            public decimal OSD_DISC4 { get { return Get<decimal>("OSD_DISC4"); } set { this["OSD_DISC4"] = value; } }
            public decimal OSD_PRICE { get { return Get<decimal>("OSD_PRICE"); } set { this["OSD_PRICE"] = value; } }
            public decimal OSD_QTY_GET { get { return Get<decimal>("OSD_QTY_GET"); } set { this["OSD_QTY_GET"] = value; } }
            public short OSD_LINE { get { return Get<short>("OSD_LINE"); } set { this["OSD_LINE"] = value; } }
            public string OSD_WORK { get { return Get<string>("OSD_WORK"); } set { this["OSD_WORK"] = value; } }
            public int OSD_IDMAT { get { return Get<int>("OSD_IDMAT"); } set { this["OSD_IDMAT"] = value; } }
        }

        public partial class ORELEMACTDataTable : TypedTable<ORELEMACTRow>
        {
            public ORELEMACTDataTable() : base("ORELEMACT") { }
            public DataColumn OEA_OR_KEYColumn { get { return Columns["OEA_OR_KEY"]; } }
            public DataColumn OEA_EL_IDXColumn { get { return Columns["OEA_EL_IDX"]; } }
            public DataColumn OEA_ACT_KEYColumn { get { return Columns["OEA_ACT_KEY"]; } }
            public DataColumn OEA_LAYColumn { get { return Columns["OEA_LAY"]; } }
            public DataColumn OEA_DIFF_FACColumn { get { return Columns["OEA_DIFF_FAC"]; } }
            public DataColumn OEA_ACT_DESCColumn { get { return Columns["OEA_ACT_DESC"]; } }
            public ORELEMACTRow NewORELEMACTRow() { return (ORELEMACTRow)NewRow(); }
            public void AddORELEMACTRow(ORELEMACTRow row) { Rows.Add(row); }
            public void RemoveORELEMACTRow(ORELEMACTRow row) { Rows.Remove(row); }
            public ORELEMACTRow FindByOEA_OR_KEYOEA_EL_IDXOEA_ACT_KEY(string OEA_OR_KEY, int OEA_EL_IDX, string OEA_ACT_KEY) { return (ORELEMACTRow)Rows.Find(new object[] { OEA_OR_KEY, OEA_EL_IDX, OEA_ACT_KEY }); }
            protected override DataTable CreateInstance() { return new ORELEMACTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORELEMACTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OEA_OR_KEY", typeof(string), 25);
                AddColumn("OEA_EL_IDX", typeof(int));
                AddColumn("OEA_ACT_KEY", typeof(string), 25);
                AddColumn("OEA_LAY", typeof(int));
                AddColumn("OEA_DIFF_FAC", typeof(decimal));
                AddColumn("OEA_ACT_DESC", typeof(string), 60);
                SetKey("OEA_OR_KEY", "OEA_EL_IDX", "OEA_ACT_KEY");
            }
        }
        public partial class ORELEMACTRow : TypedRow
        {
            internal ORELEMACTRow(DataRowBuilder rb) : base(rb) { }
            public string OEA_OR_KEY { get { return Get<string>("OEA_OR_KEY"); } set { this["OEA_OR_KEY"] = value; } }
            public int OEA_EL_IDX { get { return Get<int>("OEA_EL_IDX"); } set { this["OEA_EL_IDX"] = value; } }
            public string OEA_ACT_KEY { get { return Get<string>("OEA_ACT_KEY"); } set { this["OEA_ACT_KEY"] = value; } }
            public int OEA_LAY { get { return Get<int>("OEA_LAY"); } set { this["OEA_LAY"] = value; } }
            public decimal OEA_DIFF_FAC { get { return Get<decimal>("OEA_DIFF_FAC"); } set { this["OEA_DIFF_FAC"] = value; } }
            public string OEA_ACT_DESC { get { return Get<string>("OEA_ACT_DESC"); } set { this["OEA_ACT_DESC"] = value; } }
        }

        public partial class ORELEMCNCDataTable : TypedTable<ORELEMCNCRow>
        {
            public ORELEMCNCDataTable() : base("ORELEMCNC") { }
            public DataColumn OEC_COMMANDColumn { get { return Columns["OEC_COMMAND"]; } }
            public DataColumn OEC_COMMENTColumn { get { return Columns["OEC_COMMENT"]; } }
            public DataColumn OEC_EL_IDXColumn { get { return Columns["OEC_EL_IDX"]; } }
            public DataColumn OEC_IDXColumn { get { return Columns["OEC_IDX"]; } }
            public DataColumn OEC_INPUTColumn { get { return Columns["OEC_INPUT"]; } }
            public DataColumn OEC_OR_KEYColumn { get { return Columns["OEC_OR_KEY"]; } }
            public DataColumn OEC_PARAMColumn { get { return Columns["OEC_PARAM"]; } }
            public DataColumn OEC_PPColumn { get { return Columns["OEC_PP"]; } }
            public ORELEMCNCRow NewORELEMCNCRow() { return (ORELEMCNCRow)NewRow(); }
            public void AddORELEMCNCRow(ORELEMCNCRow row) { Rows.Add(row); }
            public void RemoveORELEMCNCRow(ORELEMCNCRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ORELEMCNCDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORELEMCNCRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OEC_COMMAND", typeof(string), 255);
                AddColumn("OEC_COMMENT", typeof(string), 255);
                AddColumn("OEC_EL_IDX", typeof(int));
                AddColumn("OEC_IDX", typeof(int));
                AddColumn("OEC_INPUT", typeof(string), 255);
                AddColumn("OEC_OR_KEY", typeof(string), 25);
                AddColumn("OEC_PARAM", typeof(string), 255);
                AddColumn("OEC_PP", typeof(string), 60);
            }
        }
        public partial class ORELEMCNCRow : TypedRow
        {
            internal ORELEMCNCRow(DataRowBuilder rb) : base(rb) { }
            public string OEC_COMMAND { get { return Get<string>("OEC_COMMAND"); } set { this["OEC_COMMAND"] = value; } }
            public string OEC_COMMENT { get { return Get<string>("OEC_COMMENT"); } set { this["OEC_COMMENT"] = value; } }
            public int OEC_EL_IDX { get { return Get<int>("OEC_EL_IDX"); } set { this["OEC_EL_IDX"] = value; } }
            public int OEC_IDX { get { return Get<int>("OEC_IDX"); } set { this["OEC_IDX"] = value; } }
            public string OEC_INPUT { get { return Get<string>("OEC_INPUT"); } set { this["OEC_INPUT"] = value; } }
            public string OEC_OR_KEY { get { return Get<string>("OEC_OR_KEY"); } set { this["OEC_OR_KEY"] = value; } }
            public string OEC_PARAM { get { return Get<string>("OEC_PARAM"); } set { this["OEC_PARAM"] = value; } }
            public string OEC_PP { get { return Get<string>("OEC_PP"); } set { this["OEC_PP"] = value; } }
        }

        public partial class ORELEMENTSDataTable
        {
            private DataColumn columnOE_OR_KEY;
            private DataColumn columnOE_EL_ID;
            private DataColumn columnOE_POS_KEY;
            private DataColumn columnOE_EL_NR;
            private DataColumn columnOE_EL_KEY;
            private DataColumn columnOE_EL_DESC;
            private DataColumn columnOE_EL_DESC2;
            private DataColumn columnOE_QTY;
            private DataColumn columnOE_LEN;
            private DataColumn columnOE_WID;
            private DataColumn columnOE_THK;
            private DataColumn columnOE_MAT1_KEY;
            private DataColumn columnOE_MAT2_KEY;
            private DataColumn columnOE_MAT1_QTY;
            private DataColumn columnOE_MAT2_QTY;
            private DataColumn columnOE_MAT1_THK;
            private DataColumn columnOE_MAT2_THK;
            private DataColumn columnOE_EF_MAT;
            private DataColumn columnOE_EF_THK;
            private DataColumn columnOE_EF_RIB;
            private DataColumn columnOE_EF_LENP;
            private DataColumn columnOE_EF_BA;
            private DataColumn columnOE_EB_MAT;
            private DataColumn columnOE_EB_THK;
            private DataColumn columnOE_EB_RIB;
            private DataColumn columnOE_EB_LENP;
            private DataColumn columnOE_EB_BA;
            private DataColumn columnOE_EL_MAT;
            private DataColumn columnOE_EL_THK;
            private DataColumn columnOE_EL_RIB;
            private DataColumn columnOE_EL_LENP;
            private DataColumn columnOE_EL_BA;
            private DataColumn columnOE_ER_MAT;
            private DataColumn columnOE_ER_THK;
            private DataColumn columnOE_ER_RIB;
            private DataColumn columnOE_ER_LENP;
            private DataColumn columnOE_ER_BA;
            private DataColumn columnOE_SUR_F;
            private DataColumn columnOE_SUR_B;
            private DataColumn columnOE_VAR_F;
            private DataColumn columnOE_VAR_B;
            private DataColumn columnOE_SUR_F2;
            private DataColumn columnOE_SUR_B2;
            private DataColumn columnOE_USE_SF;
            private DataColumn columnOE_USE_SB;
            private DataColumn columnOE_CORNER1;
            private DataColumn columnOE_CORNER2;
            private DataColumn columnOE_CORNER3;
            private DataColumn columnOE_CORNER4;
            private DataColumn columnOE_SURFACE;
            private DataColumn columnOE_SUR_RAD;
            private DataColumn columnOE_TEXTURE;
            private DataColumn columnOE_COR_OD_LL;
            private DataColumn columnOE_COR_OD_LR;
            private DataColumn columnOE_COR_OD_WF;
            private DataColumn columnOE_COR_OD_WB;
            private DataColumn columnOE_COR_OD_T;
            private DataColumn columnOE_CNC;
            private DataColumn columnOE_OVER_QTY;
            private DataColumn columnOE_PIC;
            private DataColumn columnOE_CNC_PROG;
            private DataColumn columnOE_CNC_PROG2;
            private DataColumn columnOE_CNC_PROG3;
            private DataColumn columnOE_CNC_PROG4;
            private DataColumn columnOE_PLAN;
            private DataColumn columnOE_REMARK;
            private DataColumn columnOE_REMARK2;
            private DataColumn columnOE_REMARK3;
            private DataColumn columnOE_BOX;
            private DataColumn columnOE_BOX2;
            private DataColumn columnOE_DIFF_FAC;
            private DataColumn columnOE_EF_ET;
            private DataColumn columnOE_EB_ET;
            private DataColumn columnOE_EL_ET;
            private DataColumn columnOE_ER_ET;
            private DataColumn columnOE_SAW;
            private DataColumn columnOE_MC3D;
            private DataColumn columnOE_PRODUCTION_TYPE;
            private DataColumn columnOE_MUL_WITH_POSQTY;
            private DataColumn columnOE_CNC_FIELD;
            private DataColumn columnOE_CNC_FIELD2;
            private DataColumn columnOE_BLOK_ELEM_ID;
            private DataColumn columnOE_CNCLIST;
            private DataColumn columnOE_BLOK_ID;
            private DataColumn columnOE_MON_OD_LL;
            private DataColumn columnOE_MON_OD_LR;
            private DataColumn columnOE_MON_OD_WF;
            private DataColumn columnOE_MON_OD_WB;
            private DataColumn columnOE_AUTO_OD_LL;
            private DataColumn columnOE_AUTO_OD_LR;
            private DataColumn columnOE_AUTO_OD_WF;
            private DataColumn columnOE_AUTO_OD_WB;
            private DataColumn columnOE_EL_KEY2;
            private DataColumn columnOE_EF_CNC;
            private DataColumn columnOE_EB_CNC;
            private DataColumn columnOE_EL_CNC;
            private DataColumn columnOE_ER_CNC;
            private DataColumn columnOE_KS;
            private DataColumn columnOE_TREE_INFO;
            private DataColumn columnOE_TREE_NAME;
            private DataColumn columnOE_DIRLINE;
            private DataColumn columnOE_CHANGESIDES;
            private DataColumn columnOE_DEF_TEXTURE;
            private DataColumn columnOE_EF_CNC_PROG;
            private DataColumn columnOE_EB_CNC_PROG;
            private DataColumn columnOE_EL_CNC_PROG;
            private DataColumn columnOE_ER_CNC_PROG;
            private DataColumn columnOE_PIC_FILE;
            private DataColumn columnOE_PIC_FILE2;
            private DataColumn columnOE_IDX;
            private DataColumn columnOE_EL_TYPE;
            private DataColumn columnOE_TREE_REF;
            private DataColumn columnOE_SUR_OVERDIM;
            private DataColumn columnOP_QTY;
            private DataColumn columnOP_QTY_IN_DRAWING;
            private DataColumn columnMAT_DESC1;
            private DataColumn columnMAT_ART1;
            private DataColumn columnMAT_ROT;
            private DataColumn columnMAT_KEY2;
            private DataColumn columnOP_POS_KEY;
            private DataColumn columnOP_POS_W;
            private DataColumn columnOP_POS_D;
            private DataColumn columnOP_POS_H;
            private DataColumn columnOE_CORNER;
            public ORELEMENTSDataTable() { TableName = "ORELEMENTS"; BeginInit(); InitClass(); EndInit(); }
            public DataColumn OE_OR_KEYColumn { get { return columnOE_OR_KEY; } }
            public DataColumn OE_EL_IDColumn { get { return columnOE_EL_ID; } }
            public DataColumn OE_POS_KEYColumn { get { return columnOE_POS_KEY; } }
            public DataColumn OE_EL_NRColumn { get { return columnOE_EL_NR; } }
            public DataColumn OE_EL_KEYColumn { get { return columnOE_EL_KEY; } }
            public DataColumn OE_EL_DESCColumn { get { return columnOE_EL_DESC; } }
            public DataColumn OE_EL_DESC2Column { get { return columnOE_EL_DESC2; } }
            public DataColumn OE_QTYColumn { get { return columnOE_QTY; } }
            public DataColumn OE_LENColumn { get { return columnOE_LEN; } }
            public DataColumn OE_WIDColumn { get { return columnOE_WID; } }
            public DataColumn OE_THKColumn { get { return columnOE_THK; } }
            public DataColumn OE_MAT1_KEYColumn { get { return columnOE_MAT1_KEY; } }
            public DataColumn OE_MAT2_KEYColumn { get { return columnOE_MAT2_KEY; } }
            public DataColumn OE_MAT1_QTYColumn { get { return columnOE_MAT1_QTY; } }
            public DataColumn OE_MAT2_QTYColumn { get { return columnOE_MAT2_QTY; } }
            public DataColumn OE_MAT1_THKColumn { get { return columnOE_MAT1_THK; } }
            public DataColumn OE_MAT2_THKColumn { get { return columnOE_MAT2_THK; } }
            public DataColumn OE_EF_MATColumn { get { return columnOE_EF_MAT; } }
            public DataColumn OE_EF_THKColumn { get { return columnOE_EF_THK; } }
            public DataColumn OE_EF_RIBColumn { get { return columnOE_EF_RIB; } }
            public DataColumn OE_EF_LENPColumn { get { return columnOE_EF_LENP; } }
            public DataColumn OE_EF_BAColumn { get { return columnOE_EF_BA; } }
            public DataColumn OE_EB_MATColumn { get { return columnOE_EB_MAT; } }
            public DataColumn OE_EB_THKColumn { get { return columnOE_EB_THK; } }
            public DataColumn OE_EB_RIBColumn { get { return columnOE_EB_RIB; } }
            public DataColumn OE_EB_LENPColumn { get { return columnOE_EB_LENP; } }
            public DataColumn OE_EB_BAColumn { get { return columnOE_EB_BA; } }
            public DataColumn OE_EL_MATColumn { get { return columnOE_EL_MAT; } }
            public DataColumn OE_EL_THKColumn { get { return columnOE_EL_THK; } }
            public DataColumn OE_EL_RIBColumn { get { return columnOE_EL_RIB; } }
            public DataColumn OE_EL_LENPColumn { get { return columnOE_EL_LENP; } }
            public DataColumn OE_EL_BAColumn { get { return columnOE_EL_BA; } }
            public DataColumn OE_ER_MATColumn { get { return columnOE_ER_MAT; } }
            public DataColumn OE_ER_THKColumn { get { return columnOE_ER_THK; } }
            public DataColumn OE_ER_RIBColumn { get { return columnOE_ER_RIB; } }
            public DataColumn OE_ER_LENPColumn { get { return columnOE_ER_LENP; } }
            public DataColumn OE_ER_BAColumn { get { return columnOE_ER_BA; } }
            public DataColumn OE_SUR_FColumn { get { return columnOE_SUR_F; } }
            public DataColumn OE_SUR_BColumn { get { return columnOE_SUR_B; } }
            public DataColumn OE_VAR_FColumn { get { return columnOE_VAR_F; } }
            public DataColumn OE_VAR_BColumn { get { return columnOE_VAR_B; } }
            public DataColumn OE_SUR_F2Column { get { return columnOE_SUR_F2; } }
            public DataColumn OE_SUR_B2Column { get { return columnOE_SUR_B2; } }
            public DataColumn OE_USE_SFColumn { get { return columnOE_USE_SF; } }
            public DataColumn OE_USE_SBColumn { get { return columnOE_USE_SB; } }
            public DataColumn OE_CORNER1Column { get { return columnOE_CORNER1; } }
            public DataColumn OE_CORNER2Column { get { return columnOE_CORNER2; } }
            public DataColumn OE_CORNER3Column { get { return columnOE_CORNER3; } }
            public DataColumn OE_CORNER4Column { get { return columnOE_CORNER4; } }
            public DataColumn OE_SURFACEColumn { get { return columnOE_SURFACE; } }
            public DataColumn OE_SUR_RADColumn { get { return columnOE_SUR_RAD; } }
            public DataColumn OE_TEXTUREColumn { get { return columnOE_TEXTURE; } }
            public DataColumn OE_COR_OD_LLColumn { get { return columnOE_COR_OD_LL; } }
            public DataColumn OE_COR_OD_LRColumn { get { return columnOE_COR_OD_LR; } }
            public DataColumn OE_COR_OD_WFColumn { get { return columnOE_COR_OD_WF; } }
            public DataColumn OE_COR_OD_WBColumn { get { return columnOE_COR_OD_WB; } }
            public DataColumn OE_COR_OD_TColumn { get { return columnOE_COR_OD_T; } }
            public DataColumn OE_CNCColumn { get { return columnOE_CNC; } }
            public DataColumn OE_OVER_QTYColumn { get { return columnOE_OVER_QTY; } }
            public DataColumn OE_PICColumn { get { return columnOE_PIC; } }
            public DataColumn OE_CNC_PROGColumn { get { return columnOE_CNC_PROG; } }
            public DataColumn OE_CNC_PROG2Column { get { return columnOE_CNC_PROG2; } }
            public DataColumn OE_CNC_PROG3Column { get { return columnOE_CNC_PROG3; } }
            public DataColumn OE_CNC_PROG4Column { get { return columnOE_CNC_PROG4; } }
            public DataColumn OE_PLANColumn { get { return columnOE_PLAN; } }
            public DataColumn OE_REMARKColumn { get { return columnOE_REMARK; } }
            public DataColumn OE_REMARK2Column { get { return columnOE_REMARK2; } }
            public DataColumn OE_REMARK3Column { get { return columnOE_REMARK3; } }
            public DataColumn OE_BOXColumn { get { return columnOE_BOX; } }
            public DataColumn OE_BOX2Column { get { return columnOE_BOX2; } }
            public DataColumn OE_DIFF_FACColumn { get { return columnOE_DIFF_FAC; } }
            public DataColumn OE_EF_ETColumn { get { return columnOE_EF_ET; } }
            public DataColumn OE_EB_ETColumn { get { return columnOE_EB_ET; } }
            public DataColumn OE_EL_ETColumn { get { return columnOE_EL_ET; } }
            public DataColumn OE_ER_ETColumn { get { return columnOE_ER_ET; } }
            public DataColumn OE_SAWColumn { get { return columnOE_SAW; } }
            public DataColumn OE_MC3DColumn { get { return columnOE_MC3D; } }
            public DataColumn OE_PRODUCTION_TYPEColumn { get { return columnOE_PRODUCTION_TYPE; } }
            public DataColumn OE_MUL_WITH_POSQTYColumn { get { return columnOE_MUL_WITH_POSQTY; } }
            public DataColumn OE_CNC_FIELDColumn { get { return columnOE_CNC_FIELD; } }
            public DataColumn OE_CNC_FIELD2Column { get { return columnOE_CNC_FIELD2; } }
            public DataColumn OE_BLOK_ELEM_IDColumn { get { return columnOE_BLOK_ELEM_ID; } }
            public DataColumn OE_CNCLISTColumn { get { return columnOE_CNCLIST; } }
            public DataColumn OE_BLOK_IDColumn { get { return columnOE_BLOK_ID; } }
            public DataColumn OE_MON_OD_LLColumn { get { return columnOE_MON_OD_LL; } }
            public DataColumn OE_MON_OD_LRColumn { get { return columnOE_MON_OD_LR; } }
            public DataColumn OE_MON_OD_WFColumn { get { return columnOE_MON_OD_WF; } }
            public DataColumn OE_MON_OD_WBColumn { get { return columnOE_MON_OD_WB; } }
            public DataColumn OE_AUTO_OD_LLColumn { get { return columnOE_AUTO_OD_LL; } }
            public DataColumn OE_AUTO_OD_LRColumn { get { return columnOE_AUTO_OD_LR; } }
            public DataColumn OE_AUTO_OD_WFColumn { get { return columnOE_AUTO_OD_WF; } }
            public DataColumn OE_AUTO_OD_WBColumn { get { return columnOE_AUTO_OD_WB; } }
            public DataColumn OE_EL_KEY2Column { get { return columnOE_EL_KEY2; } }
            public DataColumn OE_EF_CNCColumn { get { return columnOE_EF_CNC; } }
            public DataColumn OE_EB_CNCColumn { get { return columnOE_EB_CNC; } }
            public DataColumn OE_EL_CNCColumn { get { return columnOE_EL_CNC; } }
            public DataColumn OE_ER_CNCColumn { get { return columnOE_ER_CNC; } }
            public DataColumn OE_KSColumn { get { return columnOE_KS; } }
            public DataColumn OE_TREE_INFOColumn { get { return columnOE_TREE_INFO; } }
            public DataColumn OE_TREE_NAMEColumn { get { return columnOE_TREE_NAME; } }
            public DataColumn OE_DIRLINEColumn { get { return columnOE_DIRLINE; } }
            public DataColumn OE_CHANGESIDESColumn { get { return columnOE_CHANGESIDES; } }
            public DataColumn OE_DEF_TEXTUREColumn { get { return columnOE_DEF_TEXTURE; } }
            public DataColumn OE_EF_CNC_PROGColumn { get { return columnOE_EF_CNC_PROG; } }
            public DataColumn OE_EB_CNC_PROGColumn { get { return columnOE_EB_CNC_PROG; } }
            public DataColumn OE_EL_CNC_PROGColumn { get { return columnOE_EL_CNC_PROG; } }
            public DataColumn OE_ER_CNC_PROGColumn { get { return columnOE_ER_CNC_PROG; } }
            public DataColumn OE_PIC_FILEColumn { get { return columnOE_PIC_FILE; } }
            public DataColumn OE_PIC_FILE2Column { get { return columnOE_PIC_FILE2; } }
            public DataColumn OE_IDXColumn { get { return columnOE_IDX; } }
            public DataColumn OE_EL_TYPEColumn { get { return columnOE_EL_TYPE; } }
            public DataColumn OE_TREE_REFColumn { get { return columnOE_TREE_REF; } }
            public DataColumn OE_SUR_OVERDIMColumn { get { return columnOE_SUR_OVERDIM; } }
            public DataColumn OP_QTYColumn { get { return columnOP_QTY; } }
            public DataColumn OP_QTY_IN_DRAWINGColumn { get { return columnOP_QTY_IN_DRAWING; } }
            public DataColumn MAT_DESC1Column { get { return columnMAT_DESC1; } }
            public DataColumn MAT_ART1Column { get { return columnMAT_ART1; } }
            public DataColumn MAT_ROTColumn { get { return columnMAT_ROT; } }
            public DataColumn MAT_KEY2Column { get { return columnMAT_KEY2; } }
            public DataColumn OP_POS_KEYColumn { get { return columnOP_POS_KEY; } }
            public DataColumn OP_POS_WColumn { get { return columnOP_POS_W; } }
            public DataColumn OP_POS_DColumn { get { return columnOP_POS_D; } }
            public DataColumn OP_POS_HColumn { get { return columnOP_POS_H; } }
            public DataColumn OE_CORNERColumn { get { return columnOE_CORNER; } }
            public int Count { get { return Rows.Count; } }
            public ORELEMENTSRow this[int index] { get { return (ORELEMENTSRow)Rows[index]; } }
            public event ORELEMENTSRowChangeEventHandler ORELEMENTSRowChanging, ORELEMENTSRowChanged, ORELEMENTSRowDeleting, ORELEMENTSRowDeleted;
            public void AddORELEMENTSRow(ORELEMENTSRow row) { Rows.Add(row); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); ORELEMENTSRowDeleted?.Invoke(this, new ORELEMENTSRowChangeEvent((ORELEMENTSRow)e.Row, e.Action)); }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) { base.OnRowDeleting(e); ORELEMENTSRowDeleting?.Invoke(this, new ORELEMENTSRowChangeEvent((ORELEMENTSRow)e.Row, e.Action)); }
            public void RemoveORELEMENTSRow(ORELEMENTSRow row) { Rows.Remove(row); }
        }
        public delegate void ORELEMENTSRowChangeEventHandler(object sender, ORELEMENTSRowChangeEvent e);
        public class ORELEMENTSRowChangeEvent : EventArgs
        {
            public ORELEMENTSRowChangeEvent(ORELEMENTSRow row, DataRowAction action) { Row = row; Action = action; }
            public ORELEMENTSRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ORELEMENTSRow : TypedRow
        {
            internal ORELEMENTSRow(DataRowBuilder rb) : base(rb) { }
            public string OE_OR_KEY { get { return Get<string>("OE_OR_KEY"); } set { this["OE_OR_KEY"] = value; } }
            public int OE_EL_ID { get { return Get<int>("OE_EL_ID"); } set { this["OE_EL_ID"] = value; } }
            public string OE_POS_KEY { get { return Get<string>("OE_POS_KEY"); } set { this["OE_POS_KEY"] = value; } }
            public int OE_EL_NR { get { return Get<int>("OE_EL_NR"); } set { this["OE_EL_NR"] = value; } }
            public string OE_EL_KEY { get { return Get<string>("OE_EL_KEY"); } set { this["OE_EL_KEY"] = value; } }
            public string OE_EL_DESC { get { return Get<string>("OE_EL_DESC"); } set { this["OE_EL_DESC"] = value; } }
            public string OE_EL_DESC2 { get { return Get<string>("OE_EL_DESC2"); } set { this["OE_EL_DESC2"] = value; } }
            public decimal OE_QTY { get { return Get<decimal>("OE_QTY"); } set { this["OE_QTY"] = value; } }
            public decimal OE_LEN { get { return Get<decimal>("OE_LEN"); } set { this["OE_LEN"] = value; } }
            public decimal OE_WID { get { return Get<decimal>("OE_WID"); } set { this["OE_WID"] = value; } }
            public decimal OE_THK { get { return Get<decimal>("OE_THK"); } set { this["OE_THK"] = value; } }
            public string OE_MAT1_KEY { get { return Get<string>("OE_MAT1_KEY"); } set { this["OE_MAT1_KEY"] = value; } }
            public string OE_MAT2_KEY { get { return Get<string>("OE_MAT2_KEY"); } set { this["OE_MAT2_KEY"] = value; } }
            public short OE_MAT1_QTY { get { return Get<short>("OE_MAT1_QTY"); } set { this["OE_MAT1_QTY"] = value; } }
            public short OE_MAT2_QTY { get { return Get<short>("OE_MAT2_QTY"); } set { this["OE_MAT2_QTY"] = value; } }
            public decimal OE_MAT1_THK { get { return Get<decimal>("OE_MAT1_THK"); } set { this["OE_MAT1_THK"] = value; } }
            public decimal OE_MAT2_THK { get { return Get<decimal>("OE_MAT2_THK"); } set { this["OE_MAT2_THK"] = value; } }
            public string OE_EF_MAT { get { return Get<string>("OE_EF_MAT"); } set { this["OE_EF_MAT"] = value; } }
            public decimal OE_EF_THK { get { return Get<decimal>("OE_EF_THK"); } set { this["OE_EF_THK"] = value; } }
            public decimal OE_EF_RIB { get { return Get<decimal>("OE_EF_RIB"); } set { this["OE_EF_RIB"] = value; } }
            public decimal OE_EF_LENP { get { return Get<decimal>("OE_EF_LENP"); } set { this["OE_EF_LENP"] = value; } }
            public short OE_EF_BA { get { return Get<short>("OE_EF_BA"); } set { this["OE_EF_BA"] = value; } }
            public string OE_EB_MAT { get { return Get<string>("OE_EB_MAT"); } set { this["OE_EB_MAT"] = value; } }
            public decimal OE_EB_THK { get { return Get<decimal>("OE_EB_THK"); } set { this["OE_EB_THK"] = value; } }
            public decimal OE_EB_RIB { get { return Get<decimal>("OE_EB_RIB"); } set { this["OE_EB_RIB"] = value; } }
            public decimal OE_EB_LENP { get { return Get<decimal>("OE_EB_LENP"); } set { this["OE_EB_LENP"] = value; } }
            public short OE_EB_BA { get { return Get<short>("OE_EB_BA"); } set { this["OE_EB_BA"] = value; } }
            public string OE_EL_MAT { get { return Get<string>("OE_EL_MAT"); } set { this["OE_EL_MAT"] = value; } }
            public decimal OE_EL_THK { get { return Get<decimal>("OE_EL_THK"); } set { this["OE_EL_THK"] = value; } }
            public decimal OE_EL_RIB { get { return Get<decimal>("OE_EL_RIB"); } set { this["OE_EL_RIB"] = value; } }
            public decimal OE_EL_LENP { get { return Get<decimal>("OE_EL_LENP"); } set { this["OE_EL_LENP"] = value; } }
            public short OE_EL_BA { get { return Get<short>("OE_EL_BA"); } set { this["OE_EL_BA"] = value; } }
            public string OE_ER_MAT { get { return Get<string>("OE_ER_MAT"); } set { this["OE_ER_MAT"] = value; } }
            public decimal OE_ER_THK { get { return Get<decimal>("OE_ER_THK"); } set { this["OE_ER_THK"] = value; } }
            public decimal OE_ER_RIB { get { return Get<decimal>("OE_ER_RIB"); } set { this["OE_ER_RIB"] = value; } }
            public decimal OE_ER_LENP { get { return Get<decimal>("OE_ER_LENP"); } set { this["OE_ER_LENP"] = value; } }
            public short OE_ER_BA { get { return Get<short>("OE_ER_BA"); } set { this["OE_ER_BA"] = value; } }
            public string OE_SUR_F { get { return Get<string>("OE_SUR_F"); } set { this["OE_SUR_F"] = value; } }
            public string OE_SUR_B { get { return Get<string>("OE_SUR_B"); } set { this["OE_SUR_B"] = value; } }
            public string OE_VAR_F { get { return Get<string>("OE_VAR_F"); } set { this["OE_VAR_F"] = value; } }
            public string OE_VAR_B { get { return Get<string>("OE_VAR_B"); } set { this["OE_VAR_B"] = value; } }
            public string OE_SUR_F2 { get { return Get<string>("OE_SUR_F2"); } set { this["OE_SUR_F2"] = value; } }
            public string OE_SUR_B2 { get { return Get<string>("OE_SUR_B2"); } set { this["OE_SUR_B2"] = value; } }
            public short OE_USE_SF { get { return Get<short>("OE_USE_SF"); } set { this["OE_USE_SF"] = value; } }
            public short OE_USE_SB { get { return Get<short>("OE_USE_SB"); } set { this["OE_USE_SB"] = value; } }
            public short OE_CORNER1 { get { return Get<short>("OE_CORNER1"); } set { this["OE_CORNER1"] = value; } }
            public short OE_CORNER2 { get { return Get<short>("OE_CORNER2"); } set { this["OE_CORNER2"] = value; } }
            public short OE_CORNER3 { get { return Get<short>("OE_CORNER3"); } set { this["OE_CORNER3"] = value; } }
            public short OE_CORNER4 { get { return Get<short>("OE_CORNER4"); } set { this["OE_CORNER4"] = value; } }
            public short OE_SURFACE { get { return Get<short>("OE_SURFACE"); } set { this["OE_SURFACE"] = value; } }
            public decimal OE_SUR_RAD { get { return Get<decimal>("OE_SUR_RAD"); } set { this["OE_SUR_RAD"] = value; } }
            public short OE_TEXTURE { get { return Get<short>("OE_TEXTURE"); } set { this["OE_TEXTURE"] = value; } }
            public decimal OE_COR_OD_LL { get { return Get<decimal>("OE_COR_OD_LL"); } set { this["OE_COR_OD_LL"] = value; } }
            public decimal OE_COR_OD_LR { get { return Get<decimal>("OE_COR_OD_LR"); } set { this["OE_COR_OD_LR"] = value; } }
            public decimal OE_COR_OD_WF { get { return Get<decimal>("OE_COR_OD_WF"); } set { this["OE_COR_OD_WF"] = value; } }
            public decimal OE_COR_OD_WB { get { return Get<decimal>("OE_COR_OD_WB"); } set { this["OE_COR_OD_WB"] = value; } }
            public decimal OE_COR_OD_T { get { return Get<decimal>("OE_COR_OD_T"); } set { this["OE_COR_OD_T"] = value; } }
            public short OE_CNC { get { return Get<short>("OE_CNC"); } set { this["OE_CNC"] = value; } }
            public short OE_OVER_QTY { get { return Get<short>("OE_OVER_QTY"); } set { this["OE_OVER_QTY"] = value; } }
            public byte[] OE_PIC { get { return Get<byte[]>("OE_PIC"); } set { this["OE_PIC"] = value; } }
            public string OE_CNC_PROG { get { return Get<string>("OE_CNC_PROG"); } set { this["OE_CNC_PROG"] = value; } }
            public string OE_CNC_PROG2 { get { return Get<string>("OE_CNC_PROG2"); } set { this["OE_CNC_PROG2"] = value; } }
            public string OE_CNC_PROG3 { get { return Get<string>("OE_CNC_PROG3"); } set { this["OE_CNC_PROG3"] = value; } }
            public string OE_CNC_PROG4 { get { return Get<string>("OE_CNC_PROG4"); } set { this["OE_CNC_PROG4"] = value; } }
            public string OE_PLAN { get { return Get<string>("OE_PLAN"); } set { this["OE_PLAN"] = value; } }
            public string OE_REMARK { get { return Get<string>("OE_REMARK"); } set { this["OE_REMARK"] = value; } }
            public string OE_REMARK2 { get { return Get<string>("OE_REMARK2"); } set { this["OE_REMARK2"] = value; } }
            public string OE_REMARK3 { get { return Get<string>("OE_REMARK3"); } set { this["OE_REMARK3"] = value; } }
            public string OE_BOX { get { return Get<string>("OE_BOX"); } set { this["OE_BOX"] = value; } }
            public string OE_BOX2 { get { return Get<string>("OE_BOX2"); } set { this["OE_BOX2"] = value; } }
            public decimal OE_DIFF_FAC { get { return Get<decimal>("OE_DIFF_FAC"); } set { this["OE_DIFF_FAC"] = value; } }
            public string OE_EF_ET { get { return Get<string>("OE_EF_ET"); } set { this["OE_EF_ET"] = value; } }
            public string OE_EB_ET { get { return Get<string>("OE_EB_ET"); } set { this["OE_EB_ET"] = value; } }
            public string OE_EL_ET { get { return Get<string>("OE_EL_ET"); } set { this["OE_EL_ET"] = value; } }
            public string OE_ER_ET { get { return Get<string>("OE_ER_ET"); } set { this["OE_ER_ET"] = value; } }
            public short OE_SAW { get { return Get<short>("OE_SAW"); } set { this["OE_SAW"] = value; } }
            public short OE_MC3D { get { return Get<short>("OE_MC3D"); } set { this["OE_MC3D"] = value; } }
            public short OE_PRODUCTION_TYPE { get { return Get<short>("OE_PRODUCTION_TYPE"); } set { this["OE_PRODUCTION_TYPE"] = value; } }
            public short OE_MUL_WITH_POSQTY { get { return Get<short>("OE_MUL_WITH_POSQTY"); } set { this["OE_MUL_WITH_POSQTY"] = value; } }
            public string OE_CNC_FIELD { get { return Get<string>("OE_CNC_FIELD"); } set { this["OE_CNC_FIELD"] = value; } }
            public string OE_CNC_FIELD2 { get { return Get<string>("OE_CNC_FIELD2"); } set { this["OE_CNC_FIELD2"] = value; } }
            public string OE_BLOK_ELEM_ID { get { return Get<string>("OE_BLOK_ELEM_ID"); } set { this["OE_BLOK_ELEM_ID"] = value; } }
            public string OE_CNCLIST { get { return Get<string>("OE_CNCLIST"); } set { this["OE_CNCLIST"] = value; } }
            public string OE_BLOK_ID { get { return Get<string>("OE_BLOK_ID"); } set { this["OE_BLOK_ID"] = value; } }
            public decimal OE_MON_OD_LL { get { return Get<decimal>("OE_MON_OD_LL"); } set { this["OE_MON_OD_LL"] = value; } }
            public decimal OE_MON_OD_LR { get { return Get<decimal>("OE_MON_OD_LR"); } set { this["OE_MON_OD_LR"] = value; } }
            public decimal OE_MON_OD_WF { get { return Get<decimal>("OE_MON_OD_WF"); } set { this["OE_MON_OD_WF"] = value; } }
            public decimal OE_MON_OD_WB { get { return Get<decimal>("OE_MON_OD_WB"); } set { this["OE_MON_OD_WB"] = value; } }
            public decimal OE_AUTO_OD_LL { get { return Get<decimal>("OE_AUTO_OD_LL"); } set { this["OE_AUTO_OD_LL"] = value; } }
            public decimal OE_AUTO_OD_LR { get { return Get<decimal>("OE_AUTO_OD_LR"); } set { this["OE_AUTO_OD_LR"] = value; } }
            public decimal OE_AUTO_OD_WF { get { return Get<decimal>("OE_AUTO_OD_WF"); } set { this["OE_AUTO_OD_WF"] = value; } }
            public decimal OE_AUTO_OD_WB { get { return Get<decimal>("OE_AUTO_OD_WB"); } set { this["OE_AUTO_OD_WB"] = value; } }
            public string OE_EL_KEY2 { get { return Get<string>("OE_EL_KEY2"); } set { this["OE_EL_KEY2"] = value; } }
            public short OE_EF_CNC { get { return Get<short>("OE_EF_CNC"); } set { this["OE_EF_CNC"] = value; } }
            public short OE_EB_CNC { get { return Get<short>("OE_EB_CNC"); } set { this["OE_EB_CNC"] = value; } }
            public short OE_EL_CNC { get { return Get<short>("OE_EL_CNC"); } set { this["OE_EL_CNC"] = value; } }
            public short OE_ER_CNC { get { return Get<short>("OE_ER_CNC"); } set { this["OE_ER_CNC"] = value; } }
            public short OE_KS { get { return Get<short>("OE_KS"); } set { this["OE_KS"] = value; } }
            public string OE_TREE_INFO { get { return Get<string>("OE_TREE_INFO"); } set { this["OE_TREE_INFO"] = value; } }
            public string OE_TREE_NAME { get { return Get<string>("OE_TREE_NAME"); } set { this["OE_TREE_NAME"] = value; } }
            public short OE_DIRLINE { get { return Get<short>("OE_DIRLINE"); } set { this["OE_DIRLINE"] = value; } }
            public short OE_CHANGESIDES { get { return Get<short>("OE_CHANGESIDES"); } set { this["OE_CHANGESIDES"] = value; } }
            public short OE_DEF_TEXTURE { get { return Get<short>("OE_DEF_TEXTURE"); } set { this["OE_DEF_TEXTURE"] = value; } }
            public string OE_EF_CNC_PROG { get { return Get<string>("OE_EF_CNC_PROG"); } set { this["OE_EF_CNC_PROG"] = value; } }
            public string OE_EB_CNC_PROG { get { return Get<string>("OE_EB_CNC_PROG"); } set { this["OE_EB_CNC_PROG"] = value; } }
            public string OE_EL_CNC_PROG { get { return Get<string>("OE_EL_CNC_PROG"); } set { this["OE_EL_CNC_PROG"] = value; } }
            public string OE_ER_CNC_PROG { get { return Get<string>("OE_ER_CNC_PROG"); } set { this["OE_ER_CNC_PROG"] = value; } }
            public string OE_PIC_FILE { get { return Get<string>("OE_PIC_FILE"); } set { this["OE_PIC_FILE"] = value; } }
            public string OE_PIC_FILE2 { get { return Get<string>("OE_PIC_FILE2"); } set { this["OE_PIC_FILE2"] = value; } }
            public int OE_IDX { get { return Get<int>("OE_IDX"); } set { this["OE_IDX"] = value; } }
            public short OE_EL_TYPE { get { return Get<short>("OE_EL_TYPE"); } set { this["OE_EL_TYPE"] = value; } }
            public short OE_TREE_REF { get { return Get<short>("OE_TREE_REF"); } set { this["OE_TREE_REF"] = value; } }
            public decimal OE_SUR_OVERDIM { get { return Get<decimal>("OE_SUR_OVERDIM"); } set { this["OE_SUR_OVERDIM"] = value; } }
            public decimal OP_QTY { get { return Get<decimal>("OP_QTY"); } set { this["OP_QTY"] = value; } }
            public decimal OP_QTY_IN_DRAWING { get { return Get<decimal>("OP_QTY_IN_DRAWING"); } set { this["OP_QTY_IN_DRAWING"] = value; } }
            public string MAT_DESC1 { get { return Get<string>("MAT_DESC1"); } set { this["MAT_DESC1"] = value; } }
            public int MAT_ART1 { get { return Get<int>("MAT_ART1"); } set { this["MAT_ART1"] = value; } }
            public short MAT_ROT { get { return Get<short>("MAT_ROT"); } set { this["MAT_ROT"] = value; } }
            public string MAT_KEY2 { get { return Get<string>("MAT_KEY2"); } set { this["MAT_KEY2"] = value; } }
            public string OP_POS_KEY { get { return Get<string>("OP_POS_KEY"); } set { this["OP_POS_KEY"] = value; } }
            public decimal OP_POS_W { get { return Get<decimal>("OP_POS_W"); } set { this["OP_POS_W"] = value; } }
            public decimal OP_POS_D { get { return Get<decimal>("OP_POS_D"); } set { this["OP_POS_D"] = value; } }
            public decimal OP_POS_H { get { return Get<decimal>("OP_POS_H"); } set { this["OP_POS_H"] = value; } }
            public string OE_CORNER { get { return Get<string>("OE_CORNER"); } set { this["OE_CORNER"] = value; } }
        }

        public partial class ORELEMEXTRAMATDataTable : TypedTable<ORELEMEXTRAMATRow>
        {
            public ORELEMEXTRAMATDataTable() : base("ORELEMEXTRAMAT") { }
            public DataColumn OEEM_AUTOColumn { get { return Columns["OEEM_AUTO"]; } }
            public DataColumn OEEM_BUILTINColumn { get { return Columns["OEEM_BUILTIN"]; } }
            public DataColumn OEEM_EL_IDColumn { get { return Columns["OEEM_EL_ID"]; } }
            public DataColumn OEEM_IDXColumn { get { return Columns["OEEM_IDX"]; } }
            public DataColumn OEEM_LAYColumn { get { return Columns["OEEM_LAY"]; } }
            public DataColumn OEEM_MAT_KEYColumn { get { return Columns["OEEM_MAT_KEY"]; } }
            public DataColumn OEEM_OR_KEYColumn { get { return Columns["OEEM_OR_KEY"]; } }
            public DataColumn OEEM_QTYColumn { get { return Columns["OEEM_QTY"]; } }
            public DataColumn OEEM_MAT_DESCColumn { get { return Columns["OEEM_MAT_DESC"]; } }
            public DataColumn OEEM_MAT_W_UNColumn { get { return Columns["OEEM_MAT_W_UN"]; } }
            public ORELEMEXTRAMATRow NewORELEMEXTRAMATRow() { return (ORELEMEXTRAMATRow)NewRow(); }
            public void AddORELEMEXTRAMATRow(ORELEMEXTRAMATRow row) { Rows.Add(row); }
            public void RemoveORELEMEXTRAMATRow(ORELEMEXTRAMATRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ORELEMEXTRAMATDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORELEMEXTRAMATRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OEEM_AUTO", typeof(int));
                AddColumn("OEEM_BUILTIN", typeof(int));
                AddColumn("OEEM_EL_ID", typeof(int));
                AddColumn("OEEM_IDX", typeof(int));
                AddColumn("OEEM_LAY", typeof(string));
                AddColumn("OEEM_MAT_KEY", typeof(string), 25);
                AddColumn("OEEM_OR_KEY", typeof(string), 25);
                AddColumn("OEEM_QTY", typeof(decimal));
                AddColumn("OEEM_MAT_DESC", typeof(string), 60);
                AddColumn("OEEM_MAT_W_UN", typeof(string), 60);
            }
        }
        public partial class ORELEMEXTRAMATRow : TypedRow
        {
            internal ORELEMEXTRAMATRow(DataRowBuilder rb) : base(rb) { }
            public int OEEM_AUTO { get { return Get<int>("OEEM_AUTO"); } set { this["OEEM_AUTO"] = value; } }
            public int OEEM_BUILTIN { get { return Get<int>("OEEM_BUILTIN"); } set { this["OEEM_BUILTIN"] = value; } }
            public int OEEM_EL_ID { get { return Get<int>("OEEM_EL_ID"); } set { this["OEEM_EL_ID"] = value; } }
            public int OEEM_IDX { get { return Get<int>("OEEM_IDX"); } set { this["OEEM_IDX"] = value; } }
            public string OEEM_LAY { get { return Get<string>("OEEM_LAY"); } set { this["OEEM_LAY"] = value; } }
            public string OEEM_MAT_KEY { get { return Get<string>("OEEM_MAT_KEY"); } set { this["OEEM_MAT_KEY"] = value; } }
            public string OEEM_OR_KEY { get { return Get<string>("OEEM_OR_KEY"); } set { this["OEEM_OR_KEY"] = value; } }
            public decimal OEEM_QTY { get { return Get<decimal>("OEEM_QTY"); } set { this["OEEM_QTY"] = value; } }
            public string OEEM_MAT_DESC { get { return Get<string>("OEEM_MAT_DESC"); } set { this["OEEM_MAT_DESC"] = value; } }
            public string OEEM_MAT_W_UN { get { return Get<string>("OEEM_MAT_W_UN"); } set { this["OEEM_MAT_W_UN"] = value; } }
        }

        public partial class ORMATERIALSDataTable : TypedTable<ORMATERIALSRow>
        {
            public ORMATERIALSDataTable() : base("ORMATERIALS") { }
            public DataColumn OM_OR_KEYColumn { get { return Columns["OM_OR_KEY"]; } }
            public DataColumn OM_MAT_KEYColumn { get { return Columns["OM_MAT_KEY"]; } }
            public DataColumn OM_QTYColumn { get { return Columns["OM_QTY"]; } }
            public DataColumn OM_MAT_W_UNColumn { get { return Columns["OM_MAT_W_UN"]; } }
            public ORMATERIALSRow NewORMATERIALSRow() { return (ORMATERIALSRow)NewRow(); }
            public void AddORMATERIALSRow(ORMATERIALSRow row) { Rows.Add(row); }
            public void RemoveORMATERIALSRow(ORMATERIALSRow row) { Rows.Remove(row); }
            public ORMATERIALSRow FindByOM_OR_KEYOM_MAT_KEY(string OM_OR_KEY, string OM_MAT_KEY) { return (ORMATERIALSRow)Rows.Find(new object[] { OM_OR_KEY, OM_MAT_KEY }); }
            protected override DataTable CreateInstance() { return new ORMATERIALSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORMATERIALSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OM_OR_KEY", typeof(string), 25);
                AddColumn("OM_MAT_KEY", typeof(string), 25);
                AddColumn("OM_QTY", typeof(decimal));
                AddColumn("OM_MAT_W_UN", typeof(string), 60);
                SetKey("OM_OR_KEY", "OM_MAT_KEY");
            }
        }
        public partial class ORMATERIALSRow : TypedRow
        {
            internal ORMATERIALSRow(DataRowBuilder rb) : base(rb) { }
            public string OM_OR_KEY { get { return Get<string>("OM_OR_KEY"); } set { this["OM_OR_KEY"] = value; } }
            public string OM_MAT_KEY { get { return Get<string>("OM_MAT_KEY"); } set { this["OM_MAT_KEY"] = value; } }
            public decimal OM_QTY { get { return Get<decimal>("OM_QTY"); } set { this["OM_QTY"] = value; } }
            public string OM_MAT_W_UN { get { return Get<string>("OM_MAT_W_UN"); } set { this["OM_MAT_W_UN"] = value; } }
        }

        public partial class ORPOSACTDataTable : TypedTable<ORPOSACTRow>
        {
            public ORPOSACTDataTable() : base("ORPOSACT") { }
            public DataColumn OPA_OR_KEYColumn { get { return Columns["OPA_OR_KEY"]; } }
            public DataColumn OPA_POS_KEYColumn { get { return Columns["OPA_POS_KEY"]; } }
            public DataColumn OPA_ACT_KEYColumn { get { return Columns["OPA_ACT_KEY"]; } }
            public DataColumn OPA_ACT_DESCColumn { get { return Columns["OPA_ACT_DESC"]; } }
            public DataColumn OPA_DIFF_FACColumn { get { return Columns["OPA_DIFF_FAC"]; } }
            public DataColumn OPA_QTYColumn { get { return Columns["OPA_QTY"]; } }
            public ORPOSACTRow NewORPOSACTRow() { return (ORPOSACTRow)NewRow(); }
            public void AddORPOSACTRow(ORPOSACTRow row) { Rows.Add(row); }
            public void RemoveORPOSACTRow(ORPOSACTRow row) { Rows.Remove(row); }
            public ORPOSACTRow FindByOPA_OR_KEYOPA_POS_KEYOPA_ACT_KEY(string OPA_OR_KEY, string OPA_POS_KEY, string OPA_ACT_KEY) { return (ORPOSACTRow)Rows.Find(new object[] { OPA_OR_KEY, OPA_POS_KEY, OPA_ACT_KEY }); }
            protected override DataTable CreateInstance() { return new ORPOSACTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORPOSACTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OPA_OR_KEY", typeof(string), 25);
                AddColumn("OPA_POS_KEY", typeof(string), 25);
                AddColumn("OPA_ACT_KEY", typeof(string), 25);
                AddColumn("OPA_ACT_DESC", typeof(string), 60);
                AddColumn("OPA_DIFF_FAC", typeof(decimal));
                AddColumn("OPA_QTY", typeof(decimal));
                SetKey("OPA_OR_KEY", "OPA_POS_KEY", "OPA_ACT_KEY");
            }
        }
        public partial class ORPOSACTRow : TypedRow
        {
            internal ORPOSACTRow(DataRowBuilder rb) : base(rb) { }
            public string OPA_OR_KEY { get { return Get<string>("OPA_OR_KEY"); } set { this["OPA_OR_KEY"] = value; } }
            public string OPA_POS_KEY { get { return Get<string>("OPA_POS_KEY"); } set { this["OPA_POS_KEY"] = value; } }
            public string OPA_ACT_KEY { get { return Get<string>("OPA_ACT_KEY"); } set { this["OPA_ACT_KEY"] = value; } }
            public string OPA_ACT_DESC { get { return Get<string>("OPA_ACT_DESC"); } set { this["OPA_ACT_DESC"] = value; } }
            public decimal OPA_DIFF_FAC { get { return Get<decimal>("OPA_DIFF_FAC"); } set { this["OPA_DIFF_FAC"] = value; } }
            public decimal OPA_QTY { get { return Get<decimal>("OPA_QTY"); } set { this["OPA_QTY"] = value; } }
        }

        public partial class ORPOSITIONSDataTable : TypedTable<ORPOSITIONSRow>
        {
            public ORPOSITIONSDataTable() : base("ORPOSITIONS") { }
            public DataColumn OP_OR_KEYColumn { get { return Columns["OP_OR_KEY"]; } }
            public DataColumn OP_POS_KEYColumn { get { return Columns["OP_POS_KEY"]; } }
            public DataColumn OP_POS_DESCColumn { get { return Columns["OP_POS_DESC"]; } }
            public DataColumn OP_MEMO_CUSTColumn { get { return Columns["OP_MEMO_CUST"]; } }
            public DataColumn OP_MEMO_PRODColumn { get { return Columns["OP_MEMO_PROD"]; } }
            public DataColumn OP_UNITColumn { get { return Columns["OP_UNIT"]; } }
            public DataColumn OP_NR_DELIVERYColumn { get { return Columns["OP_NR_DELIVERY"]; } }
            public DataColumn OP_DATE_DELIVERYColumn { get { return Columns["OP_DATE_DELIVERY"]; } }
            public DataColumn OP_NR_INVOICEColumn { get { return Columns["OP_NR_INVOICE"]; } }
            public DataColumn OP_DATE_INVOICEColumn { get { return Columns["OP_DATE_INVOICE"]; } }
            public DataColumn OP_PICColumn { get { return Columns["OP_PIC"]; } }
            public DataColumn OP_VATColumn { get { return Columns["OP_VAT"]; } }
            public DataColumn OP_ARTIKELColumn { get { return Columns["OP_ARTIKEL"]; } }
            public DataColumn OP_ARTColumn { get { return Columns["OP_ART"]; } }
            public DataColumn OP_ROOMColumn { get { return Columns["OP_ROOM"]; } }
            public DataColumn OP_CATEGORY1Column { get { return Columns["OP_CATEGORY1"]; } }
            public DataColumn OP_CATEGORY2Column { get { return Columns["OP_CATEGORY2"]; } }
            public DataColumn OP_WH_PLACEColumn { get { return Columns["OP_WH_PLACE"]; } }
            public DataColumn OP_CUSTOM01Column { get { return Columns["OP_CUSTOM01"]; } }
            public DataColumn OP_CUSTOM02Column { get { return Columns["OP_CUSTOM02"]; } }
            public DataColumn OP_CUSTOM03Column { get { return Columns["OP_CUSTOM03"]; } }
            public DataColumn OP_CUSTOM04Column { get { return Columns["OP_CUSTOM04"]; } }
            public DataColumn OP_CUSTOM05Column { get { return Columns["OP_CUSTOM05"]; } }
            public DataColumn OP_CUSTOM06Column { get { return Columns["OP_CUSTOM06"]; } }
            public DataColumn OP_CUSTOM07Column { get { return Columns["OP_CUSTOM07"]; } }
            public DataColumn OP_CUSTOM08Column { get { return Columns["OP_CUSTOM08"]; } }
            public DataColumn OP_CUSTOM10Column { get { return Columns["OP_CUSTOM10"]; } }
            public DataColumn OP_CUSTOM09Column { get { return Columns["OP_CUSTOM09"]; } }
            public DataColumn OP_QTYColumn { get { return Columns["OP_QTY"]; } }
            public DataColumn OP_PRICE_MATColumn { get { return Columns["OP_PRICE_MAT"]; } }
            public DataColumn OP_PRICE_WORKColumn { get { return Columns["OP_PRICE_WORK"]; } }
            public DataColumn OP_PRICE_WORKPColumn { get { return Columns["OP_PRICE_WORKP"]; } }
            public DataColumn OP_WORK_HColumn { get { return Columns["OP_WORK_H"]; } }
            public DataColumn OP_DISCOUNTColumn { get { return Columns["OP_DISCOUNT"]; } }
            public DataColumn OP_DISCOUNTPColumn { get { return Columns["OP_DISCOUNTP"]; } }
            public DataColumn OP_OPTIONColumn { get { return Columns["OP_OPTION"]; } }
            public DataColumn OP_HEAD_POSColumn { get { return Columns["OP_HEAD_POS"]; } }
            public DataColumn OP_PROD_POSColumn { get { return Columns["OP_PROD_POS"]; } }
            public DataColumn OP_QTY_IN_DRAWINGColumn { get { return Columns["OP_QTY_IN_DRAWING"]; } }
            public DataColumn OP_POS_WColumn { get { return Columns["OP_POS_W"]; } }
            public DataColumn OP_POS_DColumn { get { return Columns["OP_POS_D"]; } }
            public DataColumn OP_POS_HColumn { get { return Columns["OP_POS_H"]; } }
            public DataColumn OP_IS_MACROColumn { get { return Columns["OP_IS_MACRO"]; } }
            public DataColumn OP_IS_MODIFIEDColumn { get { return Columns["OP_IS_MODIFIED"]; } }
            public DataColumn OP_MC3DColumn { get { return Columns["OP_MC3D"]; } }
            public DataColumn OP_QTY_PRODUCTIONColumn { get { return Columns["OP_QTY_PRODUCTION"]; } }
            public DataColumn OP_QTY_DELIVERYColumn { get { return Columns["OP_QTY_DELIVERY"]; } }
            public DataColumn OP_POS_VALUEColumn { get { return Columns["OP_POS_VALUE"]; } }
            public DataColumn OP_POS_VALUE_DISCColumn { get { return Columns["OP_POS_VALUE_DISC"]; } }
            public DataColumn OP_DISCOUNT_VALColumn { get { return Columns["OP_DISCOUNT_VAL"]; } }
            public DataColumn OP_DISCOUNTP_CALCColumn { get { return Columns["OP_DISCOUNTP_CALC"]; } }
            public DataColumn OP_POS_VALUE_VATColumn { get { return Columns["OP_POS_VALUE_VAT"]; } }
            public DataColumn OP_PRICE_WORK_CALCColumn { get { return Columns["OP_PRICE_WORK_CALC"]; } }
            public DataColumn OP_WORK_H_TEMPColumn { get { return Columns["OP_WORK_H_TEMP"]; } }
            public DataColumn OP_TMPColumn { get { return Columns["OP_TMP"]; } }
            public DataColumn OP_TMP2Column { get { return Columns["OP_TMP2"]; } }
            public ORPOSITIONSRow NewORPOSITIONSRow() { return (ORPOSITIONSRow)NewRow(); }
            public void AddORPOSITIONSRow(ORPOSITIONSRow row) { Rows.Add(row); }
            public void RemoveORPOSITIONSRow(ORPOSITIONSRow row) { Rows.Remove(row); }
            public ORPOSITIONSRow FindByOP_OR_KEYOP_POS_KEY(string OP_OR_KEY, string OP_POS_KEY) { return (ORPOSITIONSRow)Rows.Find(new object[] { OP_OR_KEY, OP_POS_KEY }); }
            protected override DataTable CreateInstance() { return new ORPOSITIONSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORPOSITIONSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OP_OR_KEY", typeof(string), 20);
                AddColumn("OP_POS_KEY", typeof(string), 13);
                AddColumn("OP_POS_DESC", typeof(string), 60);
                AddColumn("OP_MEMO_CUST", typeof(byte[]));
                AddColumn("OP_MEMO_PROD", typeof(byte[]));
                AddColumn("OP_UNIT", typeof(string), 3);
                AddColumn("OP_NR_DELIVERY", typeof(string), 15);
                AddColumn("OP_DATE_DELIVERY", typeof(global::System.DateTime));
                AddColumn("OP_NR_INVOICE", typeof(string), 15);
                AddColumn("OP_DATE_INVOICE", typeof(global::System.DateTime));
                AddColumn("OP_PIC", typeof(byte[]));
                AddColumn("OP_VAT", typeof(decimal));
                AddColumn("OP_ARTIKEL", typeof(string), 30);
                AddColumn("OP_ART", typeof(string), 30);
                AddColumn("OP_ROOM", typeof(string), 30);
                AddColumn("OP_CATEGORY1", typeof(string), 30);
                AddColumn("OP_CATEGORY2", typeof(string), 30);
                AddColumn("OP_WH_PLACE", typeof(string), 30);
                AddColumn("OP_CUSTOM01", typeof(string), 60);
                AddColumn("OP_CUSTOM02", typeof(string), 60);
                AddColumn("OP_CUSTOM03", typeof(string), 60);
                AddColumn("OP_CUSTOM04", typeof(string), 60);
                AddColumn("OP_CUSTOM05", typeof(string), 60);
                AddColumn("OP_CUSTOM06", typeof(string), 60);
                AddColumn("OP_CUSTOM07", typeof(string), 60);
                AddColumn("OP_CUSTOM08", typeof(string), 60);
                AddColumn("OP_CUSTOM10", typeof(string), 60);
                AddColumn("OP_CUSTOM09", typeof(string), 60);
                AddColumn("OP_QTY", typeof(decimal));
                AddColumn("OP_PRICE_MAT", typeof(string), 60);
                AddColumn("OP_PRICE_WORK", typeof(string), 60);
                AddColumn("OP_PRICE_WORKP", typeof(string), 60);
                AddColumn("OP_WORK_H", typeof(string), 60);
                AddColumn("OP_DISCOUNT", typeof(decimal));
                AddColumn("OP_DISCOUNTP", typeof(decimal));
                AddColumn("OP_OPTION", typeof(string), 60);
                AddColumn("OP_HEAD_POS", typeof(int));
                AddColumn("OP_PROD_POS", typeof(int));
                AddColumn("OP_QTY_IN_DRAWING", typeof(decimal));
                AddColumn("OP_POS_W", typeof(string), 60);
                AddColumn("OP_POS_D", typeof(string), 60);
                AddColumn("OP_POS_H", typeof(string), 60);
                AddColumn("OP_IS_MACRO", typeof(string), 60);
                AddColumn("OP_IS_MODIFIED", typeof(int));
                AddColumn("OP_MC3D", typeof(string), 60);
                AddColumn("OP_QTY_PRODUCTION", typeof(decimal));
                AddColumn("OP_QTY_DELIVERY", typeof(string), 60);
                AddColumn("OP_POS_VALUE", typeof(decimal));
                AddColumn("OP_POS_VALUE_DISC", typeof(decimal));
                AddColumn("OP_DISCOUNT_VAL", typeof(string), 60);
                AddColumn("OP_DISCOUNTP_CALC", typeof(decimal));
                AddColumn("OP_POS_VALUE_VAT", typeof(decimal));
                AddColumn("OP_PRICE_WORK_CALC", typeof(string), 60);
                AddColumn("OP_WORK_H_TEMP", typeof(string), 60);
                AddColumn("OP_TMP", typeof(string), 60);
                AddColumn("OP_TMP2", typeof(string), 60);
                SetKey("OP_OR_KEY", "OP_POS_KEY");
            }
        }
        public partial class ORPOSITIONSRow : TypedRow
        {
            internal ORPOSITIONSRow(DataRowBuilder rb) : base(rb) { }
            public string OP_OR_KEY { get { return Get<string>("OP_OR_KEY"); } set { this["OP_OR_KEY"] = value; } }
            public string OP_POS_KEY { get { return Get<string>("OP_POS_KEY"); } set { this["OP_POS_KEY"] = value; } }
            public string OP_POS_DESC { get { return Get<string>("OP_POS_DESC"); } set { this["OP_POS_DESC"] = value; } }
            public byte[] OP_MEMO_CUST { get { return Get<byte[]>("OP_MEMO_CUST"); } set { this["OP_MEMO_CUST"] = value; } }
            public byte[] OP_MEMO_PROD { get { return Get<byte[]>("OP_MEMO_PROD"); } set { this["OP_MEMO_PROD"] = value; } }
            public string OP_UNIT { get { return Get<string>("OP_UNIT"); } set { this["OP_UNIT"] = value; } }
            public string OP_NR_DELIVERY { get { return Get<string>("OP_NR_DELIVERY"); } set { this["OP_NR_DELIVERY"] = value; } }
            public global::System.DateTime OP_DATE_DELIVERY { get { return Get<global::System.DateTime>("OP_DATE_DELIVERY"); } set { this["OP_DATE_DELIVERY"] = value; } }
            public string OP_NR_INVOICE { get { return Get<string>("OP_NR_INVOICE"); } set { this["OP_NR_INVOICE"] = value; } }
            public global::System.DateTime OP_DATE_INVOICE { get { return Get<global::System.DateTime>("OP_DATE_INVOICE"); } set { this["OP_DATE_INVOICE"] = value; } }
            public byte[] OP_PIC { get { return Get<byte[]>("OP_PIC"); } set { this["OP_PIC"] = value; } }
            public decimal OP_VAT { get { return Get<decimal>("OP_VAT"); } set { this["OP_VAT"] = value; } }
            public string OP_ARTIKEL { get { return Get<string>("OP_ARTIKEL"); } set { this["OP_ARTIKEL"] = value; } }
            public string OP_ART { get { return Get<string>("OP_ART"); } set { this["OP_ART"] = value; } }
            public string OP_ROOM { get { return Get<string>("OP_ROOM"); } set { this["OP_ROOM"] = value; } }
            public string OP_CATEGORY1 { get { return Get<string>("OP_CATEGORY1"); } set { this["OP_CATEGORY1"] = value; } }
            public string OP_CATEGORY2 { get { return Get<string>("OP_CATEGORY2"); } set { this["OP_CATEGORY2"] = value; } }
            public string OP_WH_PLACE { get { return Get<string>("OP_WH_PLACE"); } set { this["OP_WH_PLACE"] = value; } }
            public string OP_CUSTOM01 { get { return Get<string>("OP_CUSTOM01"); } set { this["OP_CUSTOM01"] = value; } }
            public string OP_CUSTOM02 { get { return Get<string>("OP_CUSTOM02"); } set { this["OP_CUSTOM02"] = value; } }
            public string OP_CUSTOM03 { get { return Get<string>("OP_CUSTOM03"); } set { this["OP_CUSTOM03"] = value; } }
            public string OP_CUSTOM04 { get { return Get<string>("OP_CUSTOM04"); } set { this["OP_CUSTOM04"] = value; } }
            public string OP_CUSTOM05 { get { return Get<string>("OP_CUSTOM05"); } set { this["OP_CUSTOM05"] = value; } }
            public string OP_CUSTOM06 { get { return Get<string>("OP_CUSTOM06"); } set { this["OP_CUSTOM06"] = value; } }
            public string OP_CUSTOM07 { get { return Get<string>("OP_CUSTOM07"); } set { this["OP_CUSTOM07"] = value; } }
            public string OP_CUSTOM08 { get { return Get<string>("OP_CUSTOM08"); } set { this["OP_CUSTOM08"] = value; } }
            public string OP_CUSTOM10 { get { return Get<string>("OP_CUSTOM10"); } set { this["OP_CUSTOM10"] = value; } }
            public string OP_CUSTOM09 { get { return Get<string>("OP_CUSTOM09"); } set { this["OP_CUSTOM09"] = value; } }
            public decimal OP_QTY { get { return Get<decimal>("OP_QTY"); } set { this["OP_QTY"] = value; } }
            public string OP_PRICE_MAT { get { return Get<string>("OP_PRICE_MAT"); } set { this["OP_PRICE_MAT"] = value; } }
            public string OP_PRICE_WORK { get { return Get<string>("OP_PRICE_WORK"); } set { this["OP_PRICE_WORK"] = value; } }
            public string OP_PRICE_WORKP { get { return Get<string>("OP_PRICE_WORKP"); } set { this["OP_PRICE_WORKP"] = value; } }
            public string OP_WORK_H { get { return Get<string>("OP_WORK_H"); } set { this["OP_WORK_H"] = value; } }
            public decimal OP_DISCOUNT { get { return Get<decimal>("OP_DISCOUNT"); } set { this["OP_DISCOUNT"] = value; } }
            public decimal OP_DISCOUNTP { get { return Get<decimal>("OP_DISCOUNTP"); } set { this["OP_DISCOUNTP"] = value; } }
            public string OP_OPTION { get { return Get<string>("OP_OPTION"); } set { this["OP_OPTION"] = value; } }
            public int OP_HEAD_POS { get { return Get<int>("OP_HEAD_POS"); } set { this["OP_HEAD_POS"] = value; } }
            public int OP_PROD_POS { get { return Get<int>("OP_PROD_POS"); } set { this["OP_PROD_POS"] = value; } }
            public decimal OP_QTY_IN_DRAWING { get { return Get<decimal>("OP_QTY_IN_DRAWING"); } set { this["OP_QTY_IN_DRAWING"] = value; } }
            public string OP_POS_W { get { return Get<string>("OP_POS_W"); } set { this["OP_POS_W"] = value; } }
            public string OP_POS_D { get { return Get<string>("OP_POS_D"); } set { this["OP_POS_D"] = value; } }
            public string OP_POS_H { get { return Get<string>("OP_POS_H"); } set { this["OP_POS_H"] = value; } }
            public string OP_IS_MACRO { get { return Get<string>("OP_IS_MACRO"); } set { this["OP_IS_MACRO"] = value; } }
            public int OP_IS_MODIFIED { get { return Get<int>("OP_IS_MODIFIED"); } set { this["OP_IS_MODIFIED"] = value; } }
            public string OP_MC3D { get { return Get<string>("OP_MC3D"); } set { this["OP_MC3D"] = value; } }
            public decimal OP_QTY_PRODUCTION { get { return Get<decimal>("OP_QTY_PRODUCTION"); } set { this["OP_QTY_PRODUCTION"] = value; } }
            public string OP_QTY_DELIVERY { get { return Get<string>("OP_QTY_DELIVERY"); } set { this["OP_QTY_DELIVERY"] = value; } }
            public decimal OP_POS_VALUE { get { return Get<decimal>("OP_POS_VALUE"); } set { this["OP_POS_VALUE"] = value; } }
            public decimal OP_POS_VALUE_DISC { get { return Get<decimal>("OP_POS_VALUE_DISC"); } set { this["OP_POS_VALUE_DISC"] = value; } }
            public string OP_DISCOUNT_VAL { get { return Get<string>("OP_DISCOUNT_VAL"); } set { this["OP_DISCOUNT_VAL"] = value; } }
            public decimal OP_DISCOUNTP_CALC { get { return Get<decimal>("OP_DISCOUNTP_CALC"); } set { this["OP_DISCOUNTP_CALC"] = value; } }
            public decimal OP_POS_VALUE_VAT { get { return Get<decimal>("OP_POS_VALUE_VAT"); } set { this["OP_POS_VALUE_VAT"] = value; } }
            public string OP_PRICE_WORK_CALC { get { return Get<string>("OP_PRICE_WORK_CALC"); } set { this["OP_PRICE_WORK_CALC"] = value; } }
            public string OP_WORK_H_TEMP { get { return Get<string>("OP_WORK_H_TEMP"); } set { this["OP_WORK_H_TEMP"] = value; } }
            public string OP_TMP { get { return Get<string>("OP_TMP"); } set { this["OP_TMP"] = value; } }
            public string OP_TMP2 { get { return Get<string>("OP_TMP2"); } set { this["OP_TMP2"] = value; } }
        }

        public partial class ORPOSMATDataTable : TypedTable<ORPOSMATRow>
        {
            public ORPOSMATDataTable() : base("ORPOSMAT") { }
            public DataColumn OPM_OR_KEYColumn { get { return Columns["OPM_OR_KEY"]; } }
            public DataColumn OPM_MAT_KEYColumn { get { return Columns["OPM_MAT_KEY"]; } }
            public DataColumn OPM_MAT_DESCColumn { get { return Columns["OPM_MAT_DESC"]; } }
            public DataColumn OPM_QTYColumn { get { return Columns["OPM_QTY"]; } }
            public DataColumn OPM_MAT_W_UNColumn { get { return Columns["OPM_MAT_W_UN"]; } }
            public DataColumn OPM_MTIMPColumn { get { return Columns["OPM_MTIMP"]; } }
            public DataColumn OPM_POS_KEYColumn { get { return Columns["OPM_POS_KEY"]; } }
            public ORPOSMATRow NewORPOSMATRow() { return (ORPOSMATRow)NewRow(); }
            public void AddORPOSMATRow(ORPOSMATRow row) { Rows.Add(row); }
            public void RemoveORPOSMATRow(ORPOSMATRow row) { Rows.Remove(row); }
            public ORPOSMATRow FindByOPM_OR_KEYOPM_POS_KEYOPM_MAT_KEY(string OPM_OR_KEY, string OPM_POS_KEY, string OPM_MAT_KEY) { return (ORPOSMATRow)Rows.Find(new object[] { OPM_OR_KEY, OPM_POS_KEY, OPM_MAT_KEY }); }
            protected override DataTable CreateInstance() { return new ORPOSMATDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ORPOSMATRow(builder); }
            protected override void InitClass()
            {
                AddColumn("OPM_OR_KEY", typeof(string), 25);
                AddColumn("OPM_MAT_KEY", typeof(string), 25);
                AddColumn("OPM_MAT_DESC", typeof(string), 60);
                AddColumn("OPM_QTY", typeof(decimal));
                AddColumn("OPM_MAT_W_UN", typeof(string), 60);
                AddColumn("OPM_MTIMP", typeof(int));
                AddColumn("OPM_POS_KEY", typeof(string), 25);
                SetKey("OPM_OR_KEY", "OPM_POS_KEY", "OPM_MAT_KEY");
            }
        }
        public partial class ORPOSMATRow : TypedRow
        {
            internal ORPOSMATRow(DataRowBuilder rb) : base(rb) { }
            public string OPM_OR_KEY { get { return Get<string>("OPM_OR_KEY"); } set { this["OPM_OR_KEY"] = value; } }
            public string OPM_MAT_KEY { get { return Get<string>("OPM_MAT_KEY"); } set { this["OPM_MAT_KEY"] = value; } }
            public string OPM_MAT_DESC { get { return Get<string>("OPM_MAT_DESC"); } set { this["OPM_MAT_DESC"] = value; } }
            public decimal OPM_QTY { get { return Get<decimal>("OPM_QTY"); } set { this["OPM_QTY"] = value; } }
            public string OPM_MAT_W_UN { get { return Get<string>("OPM_MAT_W_UN"); } set { this["OPM_MAT_W_UN"] = value; } }
            public int OPM_MTIMP { get { return Get<int>("OPM_MTIMP"); } set { this["OPM_MTIMP"] = value; } }
            public string OPM_POS_KEY { get { return Get<string>("OPM_POS_KEY"); } set { this["OPM_POS_KEY"] = value; } }
        }

        public partial class POSTNUMBERSDataTable : TypedTable<POSTNUMBERSRow>
        {
            public POSTNUMBERSDataTable() : base("POSTNUMBERS") { }
            public DataColumn PN_COUNTRY_KColumn { get { return Columns["PN_COUNTRY_K"]; } }
            public DataColumn PN_POSTColumn { get { return Columns["PN_POST"]; } }
            public DataColumn PN_TOWNColumn { get { return Columns["PN_TOWN"]; } }
            public POSTNUMBERSRow NewPOSTNUMBERSRow() { return (POSTNUMBERSRow)NewRow(); }
            public void AddPOSTNUMBERSRow(POSTNUMBERSRow row) { Rows.Add(row); }
            public void RemovePOSTNUMBERSRow(POSTNUMBERSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new POSTNUMBERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new POSTNUMBERSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("PN_COUNTRY_K", typeof(string), 60);
                AddColumn("PN_POST", typeof(string), 60);
                AddColumn("PN_TOWN", typeof(string), 60);
            }
        }
        public partial class POSTNUMBERSRow : TypedRow
        {
            internal POSTNUMBERSRow(DataRowBuilder rb) : base(rb) { }
            public string PN_COUNTRY_K { get { return Get<string>("PN_COUNTRY_K"); } set { this["PN_COUNTRY_K"] = value; } }
            public string PN_POST { get { return Get<string>("PN_POST"); } set { this["PN_POST"] = value; } }
            public string PN_TOWN { get { return Get<string>("PN_TOWN"); } set { this["PN_TOWN"] = value; } }
        }

        public partial class PROJECTSDataTable : TypedTable<PROJECTSRow>
        {
            public PROJECTSDataTable() : base("PROJECTS") { }
            public DataColumn PR_DATEColumn { get { return Columns["PR_DATE"]; } }
            public DataColumn PR_DESCColumn { get { return Columns["PR_DESC"]; } }
            public DataColumn PR_KEYColumn { get { return Columns["PR_KEY"]; } }
            public PROJECTSRow NewPROJECTSRow() { return (PROJECTSRow)NewRow(); }
            public void AddPROJECTSRow(PROJECTSRow row) { Rows.Add(row); }
            public void RemovePROJECTSRow(PROJECTSRow row) { Rows.Remove(row); }
            public PROJECTSRow FindByPR_KEY(string PR_KEY) { return (PROJECTSRow)Rows.Find(new object[] { PR_KEY }); }
            protected override DataTable CreateInstance() { return new PROJECTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PROJECTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("PR_DATE", typeof(global::System.DateTime));
                AddColumn("PR_DESC", typeof(string), 60);
                AddColumn("PR_KEY", typeof(string), 25);
                SetKey("PR_KEY");
            }
        }
        public partial class PROJECTSRow : TypedRow
        {
            internal PROJECTSRow(DataRowBuilder rb) : base(rb) { }
            public global::System.DateTime PR_DATE { get { return Get<global::System.DateTime>("PR_DATE"); } set { this["PR_DATE"] = value; } }
            public string PR_DESC { get { return Get<string>("PR_DESC"); } set { this["PR_DESC"] = value; } }
            public string PR_KEY { get { return Get<string>("PR_KEY"); } set { this["PR_KEY"] = value; } }
        }

        public partial class ROOMMATRIXDataTable : TypedTable<ROOMMATRIXRow>
        {
            public ROOMMATRIXDataTable() : base("ROOMMATRIX") { }
            public DataColumn RM_PRODUCTColumn { get { return Columns["RM_PRODUCT"]; } }
            public DataColumn RM_PR_KEYColumn { get { return Columns["RM_PR_KEY"]; } }
            public DataColumn RM_QTYColumn { get { return Columns["RM_QTY"]; } }
            public DataColumn RM_ROOMColumn { get { return Columns["RM_ROOM"]; } }
            public DataColumn RM_VAR1Column { get { return Columns["RM_VAR1"]; } }
            public DataColumn RM_IDXColumn { get { return Columns["RM_IDX"]; } }
            public ROOMMATRIXRow NewROOMMATRIXRow() { return (ROOMMATRIXRow)NewRow(); }
            public void AddROOMMATRIXRow(ROOMMATRIXRow row) { Rows.Add(row); }
            public void RemoveROOMMATRIXRow(ROOMMATRIXRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ROOMMATRIXDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ROOMMATRIXRow(builder); }
            protected override void InitClass()
            {
                AddColumn("RM_PRODUCT", typeof(string), 60);
                AddColumn("RM_PR_KEY", typeof(string), 25);
                AddColumn("RM_QTY", typeof(decimal));
                AddColumn("RM_ROOM", typeof(string), 60);
                AddColumn("RM_VAR1", typeof(string), 60);
                AddColumn("RM_IDX", typeof(int));
            }
        }
        public partial class ROOMMATRIXRow : TypedRow
        {
            internal ROOMMATRIXRow(DataRowBuilder rb) : base(rb) { }
            public string RM_PRODUCT { get { return Get<string>("RM_PRODUCT"); } set { this["RM_PRODUCT"] = value; } }
            public string RM_PR_KEY { get { return Get<string>("RM_PR_KEY"); } set { this["RM_PR_KEY"] = value; } }
            public decimal RM_QTY { get { return Get<decimal>("RM_QTY"); } set { this["RM_QTY"] = value; } }
            public string RM_ROOM { get { return Get<string>("RM_ROOM"); } set { this["RM_ROOM"] = value; } }
            public string RM_VAR1 { get { return Get<string>("RM_VAR1"); } set { this["RM_VAR1"] = value; } }
            public int RM_IDX { get { return Get<int>("RM_IDX"); } set { this["RM_IDX"] = value; } }
        }

        public partial class ROOMSDataTable : TypedTable<ROOMSRow>
        {
            public ROOMSDataTable() : base("ROOMS") { }
            public DataColumn RO_PR_KEYColumn { get { return Columns["RO_PR_KEY"]; } }
            public DataColumn RO_KEYColumn { get { return Columns["RO_KEY"]; } }
            public ROOMSRow NewROOMSRow() { return (ROOMSRow)NewRow(); }
            public void AddROOMSRow(ROOMSRow row) { Rows.Add(row); }
            public void RemoveROOMSRow(ROOMSRow row) { Rows.Remove(row); }
            public ROOMSRow FindByRO_PR_KEYRO_KEY(string RO_PR_KEY, string RO_KEY) { return (ROOMSRow)Rows.Find(new object[] { RO_PR_KEY, RO_KEY }); }
            protected override DataTable CreateInstance() { return new ROOMSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ROOMSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("RO_PR_KEY", typeof(string), 25);
                AddColumn("RO_KEY", typeof(string), 25);
                SetKey("RO_PR_KEY", "RO_KEY");
            }
        }
        public partial class ROOMSRow : TypedRow
        {
            internal ROOMSRow(DataRowBuilder rb) : base(rb) { }
            public string RO_PR_KEY { get { return Get<string>("RO_PR_KEY"); } set { this["RO_PR_KEY"] = value; } }
            public string RO_KEY { get { return Get<string>("RO_KEY"); } set { this["RO_KEY"] = value; } }
        }

        public partial class ROUTERSGROUPSDataTable : TypedTable<ROUTERSGROUPSRow>
        {
            public ROUTERSGROUPSDataTable() : base("ROUTERSGROUPS") { }
            public DataColumn RG_NAMEColumn { get { return Columns["RG_NAME"]; } }
            public DataColumn RG_CNC_PPColumn { get { return Columns["RG_CNC_PP"]; } }
            public DataColumn RG_KEYColumn { get { return Columns["RG_KEY"]; } }
            public DataColumn RG_VColumn { get { return Columns["RG_V"]; } }
            public DataColumn RG_DIRColumn { get { return Columns["RG_DIR"]; } }
            public DataColumn RG_IDXColumn { get { return Columns["RG_IDX"]; } }
            public ROUTERSGROUPSRow NewROUTERSGROUPSRow() { return (ROUTERSGROUPSRow)NewRow(); }
            public void AddROUTERSGROUPSRow(ROUTERSGROUPSRow row) { Rows.Add(row); }
            public void RemoveROUTERSGROUPSRow(ROUTERSGROUPSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ROUTERSGROUPSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ROUTERSGROUPSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("RG_NAME", typeof(string), 60);
                AddColumn("RG_CNC_PP", typeof(string), 60);
                AddColumn("RG_KEY", typeof(string), 25);
                AddColumn("RG_V", typeof(string), 60);
                AddColumn("RG_DIR", typeof(string), 60);
                AddColumn("RG_IDX", typeof(int));
            }
        }
        public partial class ROUTERSGROUPSRow : TypedRow
        {
            internal ROUTERSGROUPSRow(DataRowBuilder rb) : base(rb) { }
            public string RG_NAME { get { return Get<string>("RG_NAME"); } set { this["RG_NAME"] = value; } }
            public string RG_CNC_PP { get { return Get<string>("RG_CNC_PP"); } set { this["RG_CNC_PP"] = value; } }
            public string RG_KEY { get { return Get<string>("RG_KEY"); } set { this["RG_KEY"] = value; } }
            public string RG_V { get { return Get<string>("RG_V"); } set { this["RG_V"] = value; } }
            public string RG_DIR { get { return Get<string>("RG_DIR"); } set { this["RG_DIR"] = value; } }
            public int RG_IDX { get { return Get<int>("RG_IDX"); } set { this["RG_IDX"] = value; } }
        }

        public partial class SCHDETAILDataTable : TypedTable<SCHDETAILRow>
        {
            public SCHDETAILDataTable() : base("SCHDETAIL") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public SCHDETAILRow NewSCHDETAILRow() { return (SCHDETAILRow)NewRow(); }
            public void AddSCHDETAILRow(SCHDETAILRow row) { Rows.Add(row); }
            public void RemoveSCHDETAILRow(SCHDETAILRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new SCHDETAILDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SCHDETAILRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class SCHDETAILRow : TypedRow
        {
            internal SCHDETAILRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class SCHEDULESDataTable : TypedTable<SCHEDULESRow>
        {
            public SCHEDULESDataTable() : base("SCHEDULES") { }
            public DataColumn SCH_KEYColumn { get { return Columns["SCH_KEY"]; } }
            public DataColumn SCH_DESCColumn { get { return Columns["SCH_DESC"]; } }
            public DataColumn SCH_12345Column { get { return Columns["SCH_12345"]; } }
            public SCHEDULESRow NewSCHEDULESRow() { return (SCHEDULESRow)NewRow(); }
            public void AddSCHEDULESRow(SCHEDULESRow row) { Rows.Add(row); }
            public void RemoveSCHEDULESRow(SCHEDULESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new SCHEDULESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SCHEDULESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("SCH_KEY", typeof(string), 25);
                AddColumn("SCH_DESC", typeof(string), 60);
                AddColumn("SCH_12345", typeof(string), 60);
            }
        }
        public partial class SCHEDULESRow : TypedRow
        {
            internal SCHEDULESRow(DataRowBuilder rb) : base(rb) { }
            public string SCH_KEY { get { return Get<string>("SCH_KEY"); } set { this["SCH_KEY"] = value; } }
            public string SCH_DESC { get { return Get<string>("SCH_DESC"); } set { this["SCH_DESC"] = value; } }
            public string SCH_12345 { get { return Get<string>("SCH_12345"); } set { this["SCH_12345"] = value; } }
        }

        public partial class SUPPCONTACTSDataTable : TypedTable<SUPPCONTACTSRow>
        {
            public SUPPCONTACTSDataTable() : base("SUPPCONTACTS") { }
            public DataColumn SUPPCO_DEPColumn { get { return Columns["SUPPCO_DEP"]; } }
            public DataColumn SUPPCO_EMAILColumn { get { return Columns["SUPPCO_EMAIL"]; } }
            public DataColumn SUPPCO_IDColumn { get { return Columns["SUPPCO_ID"]; } }
            public DataColumn SUPPCO_NAMEColumn { get { return Columns["SUPPCO_NAME"]; } }
            public DataColumn SUPPCO_PHONEColumn { get { return Columns["SUPPCO_PHONE"]; } }
            public DataColumn SUPPCO_FAXColumn { get { return Columns["SUPPCO_FAX"]; } }
            public DataColumn SUPPCO_GSMColumn { get { return Columns["SUPPCO_GSM"]; } }
            public DataColumn SUPPCO_POSITIONColumn { get { return Columns["SUPPCO_POSITION"]; } }
            public SUPPCONTACTSRow NewSUPPCONTACTSRow() { return (SUPPCONTACTSRow)NewRow(); }
            public void AddSUPPCONTACTSRow(SUPPCONTACTSRow row) { Rows.Add(row); }
            public void RemoveSUPPCONTACTSRow(SUPPCONTACTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new SUPPCONTACTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SUPPCONTACTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("SUPPCO_DEP", typeof(string), 60);
                AddColumn("SUPPCO_EMAIL", typeof(string), 255);
                AddColumn("SUPPCO_ID", typeof(int));
                AddColumn("SUPPCO_NAME", typeof(string), 60);
                AddColumn("SUPPCO_PHONE", typeof(string), 60);
                AddColumn("SUPPCO_FAX", typeof(string), 60);
                AddColumn("SUPPCO_GSM", typeof(string), 60);
                AddColumn("SUPPCO_POSITION", typeof(string), 60);
            }
        }
        public partial class SUPPCONTACTSRow : TypedRow
        {
            internal SUPPCONTACTSRow(DataRowBuilder rb) : base(rb) { }
            public string SUPPCO_DEP { get { return Get<string>("SUPPCO_DEP"); } set { this["SUPPCO_DEP"] = value; } }
            public string SUPPCO_EMAIL { get { return Get<string>("SUPPCO_EMAIL"); } set { this["SUPPCO_EMAIL"] = value; } }
            public int SUPPCO_ID { get { return Get<int>("SUPPCO_ID"); } set { this["SUPPCO_ID"] = value; } }
            public string SUPPCO_NAME { get { return Get<string>("SUPPCO_NAME"); } set { this["SUPPCO_NAME"] = value; } }
            public string SUPPCO_PHONE { get { return Get<string>("SUPPCO_PHONE"); } set { this["SUPPCO_PHONE"] = value; } }
            public string SUPPCO_FAX { get { return Get<string>("SUPPCO_FAX"); } set { this["SUPPCO_FAX"] = value; } }
            public string SUPPCO_GSM { get { return Get<string>("SUPPCO_GSM"); } set { this["SUPPCO_GSM"] = value; } }
            public string SUPPCO_POSITION { get { return Get<string>("SUPPCO_POSITION"); } set { this["SUPPCO_POSITION"] = value; } }
        }

        public partial class SUPPLIERSDataTable : TypedTable<SUPPLIERSRow>
        {
            public SUPPLIERSDataTable() : base("SUPPLIERS") { }
            public DataColumn SUPP_ADDRESSColumn { get { return Columns["SUPP_ADDRESS"]; } }
            public DataColumn SUPP_EMAILColumn { get { return Columns["SUPP_EMAIL"]; } }
            public DataColumn SUPP_EXPORDTYPEColumn { get { return Columns["SUPP_EXPORDTYPE"]; } }
            public DataColumn SUPP_KEYColumn { get { return Columns["SUPP_KEY"]; } }
            public DataColumn SUPP_NAME1Column { get { return Columns["SUPP_NAME1"]; } }
            public DataColumn SUPP_PHONE1Column { get { return Columns["SUPP_PHONE1"]; } }
            public DataColumn SUPP_POSTColumn { get { return Columns["SUPP_POST"]; } }
            public DataColumn SUPP_TOWNColumn { get { return Columns["SUPP_TOWN"]; } }
            public DataColumn SUPP_NAME2Column { get { return Columns["SUPP_NAME2"]; } }
            public DataColumn SUPP_MEMOColumn { get { return Columns["SUPP_MEMO"]; } }
            public DataColumn SUPP_PICColumn { get { return Columns["SUPP_PIC"]; } }
            public DataColumn SUPP_LINKSColumn { get { return Columns["SUPP_LINKS"]; } }
            public DataColumn SUPP_PRICELISTColumn { get { return Columns["SUPP_PRICELIST"]; } }
            public DataColumn SUPP_IMPDELTYPEColumn { get { return Columns["SUPP_IMPDELTYPE"]; } }
            public DataColumn SUPP_NAME3Column { get { return Columns["SUPP_NAME3"]; } }
            public DataColumn SUPP_COUNTRY_KColumn { get { return Columns["SUPP_COUNTRY_K"]; } }
            public DataColumn SUPP_COUNTRYColumn { get { return Columns["SUPP_COUNTRY"]; } }
            public DataColumn SUPP_PHONE2Column { get { return Columns["SUPP_PHONE2"]; } }
            public DataColumn SUPP_FAXColumn { get { return Columns["SUPP_FAX"]; } }
            public DataColumn SUPP_GSMColumn { get { return Columns["SUPP_GSM"]; } }
            public DataColumn SUPP_HOMEPAGEColumn { get { return Columns["SUPP_HOMEPAGE"]; } }
            public DataColumn SUPP_CUST_NRColumn { get { return Columns["SUPP_CUST_NR"]; } }
            public DataColumn SUPP_ID_VATColumn { get { return Columns["SUPP_ID_VAT"]; } }
            public DataColumn SUPP_TRR1Column { get { return Columns["SUPP_TRR1"]; } }
            public SUPPLIERSRow NewSUPPLIERSRow() { return (SUPPLIERSRow)NewRow(); }
            public void AddSUPPLIERSRow(SUPPLIERSRow row) { Rows.Add(row); }
            public void RemoveSUPPLIERSRow(SUPPLIERSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new SUPPLIERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SUPPLIERSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("SUPP_ADDRESS", typeof(string), 60);
                AddColumn("SUPP_EMAIL", typeof(string), 255);
                AddColumn("SUPP_EXPORDTYPE", typeof(string), 60);
                AddColumn("SUPP_KEY", typeof(string), 25);
                AddColumn("SUPP_NAME1", typeof(string), 60);
                AddColumn("SUPP_PHONE1", typeof(string), 60);
                AddColumn("SUPP_POST", typeof(string), 60);
                AddColumn("SUPP_TOWN", typeof(string), 60);
                AddColumn("SUPP_NAME2", typeof(string), 60);
                AddColumn("SUPP_MEMO", typeof(byte[]));
                AddColumn("SUPP_PIC", typeof(byte[]));
                AddColumn("SUPP_LINKS", typeof(string), 60);
                AddColumn("SUPP_PRICELIST", typeof(decimal));
                AddColumn("SUPP_IMPDELTYPE", typeof(string), 60);
                AddColumn("SUPP_NAME3", typeof(string), 60);
                AddColumn("SUPP_COUNTRY_K", typeof(string), 60);
                AddColumn("SUPP_COUNTRY", typeof(string), 60);
                AddColumn("SUPP_PHONE2", typeof(string), 60);
                AddColumn("SUPP_FAX", typeof(string), 60);
                AddColumn("SUPP_GSM", typeof(string), 60);
                AddColumn("SUPP_HOMEPAGE", typeof(string), 255);
                AddColumn("SUPP_CUST_NR", typeof(string), 60);
                AddColumn("SUPP_ID_VAT", typeof(string), 60);
                AddColumn("SUPP_TRR1", typeof(string), 60);
            }
        }
        public partial class SUPPLIERSRow : TypedRow
        {
            internal SUPPLIERSRow(DataRowBuilder rb) : base(rb) { }
            public string SUPP_ADDRESS { get { return Get<string>("SUPP_ADDRESS"); } set { this["SUPP_ADDRESS"] = value; } }
            public string SUPP_EMAIL { get { return Get<string>("SUPP_EMAIL"); } set { this["SUPP_EMAIL"] = value; } }
            public string SUPP_EXPORDTYPE { get { return Get<string>("SUPP_EXPORDTYPE"); } set { this["SUPP_EXPORDTYPE"] = value; } }
            public string SUPP_KEY { get { return Get<string>("SUPP_KEY"); } set { this["SUPP_KEY"] = value; } }
            public string SUPP_NAME1 { get { return Get<string>("SUPP_NAME1"); } set { this["SUPP_NAME1"] = value; } }
            public string SUPP_PHONE1 { get { return Get<string>("SUPP_PHONE1"); } set { this["SUPP_PHONE1"] = value; } }
            public string SUPP_POST { get { return Get<string>("SUPP_POST"); } set { this["SUPP_POST"] = value; } }
            public string SUPP_TOWN { get { return Get<string>("SUPP_TOWN"); } set { this["SUPP_TOWN"] = value; } }
            public string SUPP_NAME2 { get { return Get<string>("SUPP_NAME2"); } set { this["SUPP_NAME2"] = value; } }
            public byte[] SUPP_MEMO { get { return Get<byte[]>("SUPP_MEMO"); } set { this["SUPP_MEMO"] = value; } }
            public byte[] SUPP_PIC { get { return Get<byte[]>("SUPP_PIC"); } set { this["SUPP_PIC"] = value; } }
            public string SUPP_LINKS { get { return Get<string>("SUPP_LINKS"); } set { this["SUPP_LINKS"] = value; } }
            public decimal SUPP_PRICELIST { get { return Get<decimal>("SUPP_PRICELIST"); } set { this["SUPP_PRICELIST"] = value; } }
            public string SUPP_IMPDELTYPE { get { return Get<string>("SUPP_IMPDELTYPE"); } set { this["SUPP_IMPDELTYPE"] = value; } }
            public string SUPP_NAME3 { get { return Get<string>("SUPP_NAME3"); } set { this["SUPP_NAME3"] = value; } }
            public string SUPP_COUNTRY_K { get { return Get<string>("SUPP_COUNTRY_K"); } set { this["SUPP_COUNTRY_K"] = value; } }
            public string SUPP_COUNTRY { get { return Get<string>("SUPP_COUNTRY"); } set { this["SUPP_COUNTRY"] = value; } }
            public string SUPP_PHONE2 { get { return Get<string>("SUPP_PHONE2"); } set { this["SUPP_PHONE2"] = value; } }
            public string SUPP_FAX { get { return Get<string>("SUPP_FAX"); } set { this["SUPP_FAX"] = value; } }
            public string SUPP_GSM { get { return Get<string>("SUPP_GSM"); } set { this["SUPP_GSM"] = value; } }
            public string SUPP_HOMEPAGE { get { return Get<string>("SUPP_HOMEPAGE"); } set { this["SUPP_HOMEPAGE"] = value; } }
            public string SUPP_CUST_NR { get { return Get<string>("SUPP_CUST_NR"); } set { this["SUPP_CUST_NR"] = value; } }
            public string SUPP_ID_VAT { get { return Get<string>("SUPP_ID_VAT"); } set { this["SUPP_ID_VAT"] = value; } }
            public string SUPP_TRR1 { get { return Get<string>("SUPP_TRR1"); } set { this["SUPP_TRR1"] = value; } }
        }

        public partial class TEXTURESDataTable : TypedTable<TEXTURESRow>
        {
            public TEXTURESDataTable() : base("TEXTURES") { }
            public DataColumn TEX_CAT1Column { get { return Columns["TEX_CAT1"]; } }
            public DataColumn TEX_CAT2Column { get { return Columns["TEX_CAT2"]; } }
            public DataColumn TEX_KEYColumn { get { return Columns["TEX_KEY"]; } }
            public DataColumn TEX_COLRColumn { get { return Columns["TEX_COLR"]; } }
            public DataColumn TEX_COLGColumn { get { return Columns["TEX_COLG"]; } }
            public DataColumn TEX_COLBColumn { get { return Columns["TEX_COLB"]; } }
            public DataColumn TEX_TEXTUREColumn { get { return Columns["TEX_TEXTURE"]; } }
            public DataColumn TEX_DESCColumn { get { return Columns["TEX_DESC"]; } }
            public TEXTURESRow NewTEXTURESRow() { return (TEXTURESRow)NewRow(); }
            public void AddTEXTURESRow(TEXTURESRow row) { Rows.Add(row); }
            public void RemoveTEXTURESRow(TEXTURESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TEXTURESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TEXTURESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("TEX_CAT1", typeof(string), 60);
                AddColumn("TEX_CAT2", typeof(string), 60);
                AddColumn("TEX_KEY", typeof(string), 25);
                AddColumn("TEX_COLR", typeof(int));
                AddColumn("TEX_COLG", typeof(int));
                AddColumn("TEX_COLB", typeof(int));
                AddColumn("TEX_TEXTURE", typeof(byte[]));
                AddColumn("TEX_DESC", typeof(string), 60);
            }
        }
        public partial class TEXTURESRow : TypedRow
        {
            internal TEXTURESRow(DataRowBuilder rb) : base(rb) { }
            public string TEX_CAT1 { get { return Get<string>("TEX_CAT1"); } set { this["TEX_CAT1"] = value; } }
            public string TEX_CAT2 { get { return Get<string>("TEX_CAT2"); } set { this["TEX_CAT2"] = value; } }
            public string TEX_KEY { get { return Get<string>("TEX_KEY"); } set { this["TEX_KEY"] = value; } }
            public int TEX_COLR { get { return Get<int>("TEX_COLR"); } set { this["TEX_COLR"] = value; } }
            public int TEX_COLG { get { return Get<int>("TEX_COLG"); } set { this["TEX_COLG"] = value; } }
            public int TEX_COLB { get { return Get<int>("TEX_COLB"); } set { this["TEX_COLB"] = value; } }
            public byte[] TEX_TEXTURE { get { return Get<byte[]>("TEX_TEXTURE"); } set { this["TEX_TEXTURE"] = value; } }
            public string TEX_DESC { get { return Get<string>("TEX_DESC"); } set { this["TEX_DESC"] = value; } }
        }

        public partial class TICOACTDataTable : TypedTable<TICOACTRow>
        {
            public TICOACTDataTable() : base("TICOACT") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public TICOACTRow NewTICOACTRow() { return (TICOACTRow)NewRow(); }
            public void AddTICOACTRow(TICOACTRow row) { Rows.Add(row); }
            public void RemoveTICOACTRow(TICOACTRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TICOACTDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TICOACTRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class TICOACTRow : TypedRow
        {
            internal TICOACTRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class TICOTERMINALSDataTable : TypedTable<TICOTERMINALSRow>
        {
            public TICOTERMINALSDataTable() : base("TICOTERMINALS") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public TICOTERMINALSRow NewTICOTERMINALSRow() { return (TICOTERMINALSRow)NewRow(); }
            public void AddTICOTERMINALSRow(TICOTERMINALSRow row) { Rows.Add(row); }
            public void RemoveTICOTERMINALSRow(TICOTERMINALSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TICOTERMINALSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TICOTERMINALSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class TICOTERMINALSRow : TypedRow
        {
            internal TICOTERMINALSRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class TIMESDataTable : TypedTable<TIMESRow>
        {
            public TIMESDataTable() : base("TIMES") { }
            public DataColumn T_IDXColumn { get { return Columns["T_IDX"]; } }
            public DataColumn T_WORKColumn { get { return Columns["T_WORK"]; } }
            public DataColumn T_ACTColumn { get { return Columns["T_ACT"]; } }
            public DataColumn T_ORDERColumn { get { return Columns["T_ORDER"]; } }
            public DataColumn T_BEGINColumn { get { return Columns["T_BEGIN"]; } }
            public DataColumn T_ENDColumn { get { return Columns["T_END"]; } }
            public DataColumn T_PAUSE_PColumn { get { return Columns["T_PAUSE_P"]; } }
            public DataColumn T_PAUSE_NColumn { get { return Columns["T_PAUSE_N"]; } }
            public DataColumn T_REMARKColumn { get { return Columns["T_REMARK"]; } }
            public DataColumn T_SCHColumn { get { return Columns["T_SCH"]; } }
            public DataColumn T_FROMColumn { get { return Columns["T_FROM"]; } }
            public DataColumn T_TOColumn { get { return Columns["T_TO"]; } }
            public DataColumn T_P1_FROMColumn { get { return Columns["T_P1_FROM"]; } }
            public DataColumn T_P1_TOColumn { get { return Columns["T_P1_TO"]; } }
            public DataColumn T_P1_PAYEDColumn { get { return Columns["T_P1_PAYED"]; } }
            public DataColumn T_P2_FROMColumn { get { return Columns["T_P2_FROM"]; } }
            public DataColumn T_P2_TOColumn { get { return Columns["T_P2_TO"]; } }
            public DataColumn T_P2_PAYEDColumn { get { return Columns["T_P2_PAYED"]; } }
            public DataColumn T_P3_FROMColumn { get { return Columns["T_P3_FROM"]; } }
            public DataColumn T_P3_TOColumn { get { return Columns["T_P3_TO"]; } }
            public DataColumn T_P3_PAYEDColumn { get { return Columns["T_P3_PAYED"]; } }
            public DataColumn T_BEGIN_ORIGColumn { get { return Columns["T_BEGIN_ORIG"]; } }
            public DataColumn T_END_ORIGColumn { get { return Columns["T_END_ORIG"]; } }
            public DataColumn T_QTYColumn { get { return Columns["T_QTY"]; } }
            public DataColumn T_ESTIMATEDColumn { get { return Columns["T_ESTIMATED"]; } }
            public DataColumn T_BEGIN_TIME1Column { get { return Columns["T_BEGIN_TIME1"]; } }
            public DataColumn T_END_TIME1Column { get { return Columns["T_END_TIME1"]; } }
            public DataColumn WORK_NAME1Column { get { return Columns["WORK_NAME1"]; } }
            public DataColumn ACT_DESCColumn { get { return Columns["ACT_DESC"]; } }
            public DataColumn OR_CUSTColumn { get { return Columns["OR_CUST"]; } }
            public DataColumn CUST_NAME1Column { get { return Columns["CUST_NAME1"]; } }
            public DataColumn T_CALC_DURColumn { get { return Columns["T_CALC_DUR"]; } }
            public DataColumn AT_KEYColumn { get { return Columns["AT_KEY"]; } }
            public DataColumn T_NEW_CATALOGColumn { get { return Columns["T_NEW_CATALOG"]; } }
            public DataColumn T_LINEColumn { get { return Columns["T_LINE"]; } }
            public DataColumn T_CIRCLEColumn { get { return Columns["T_CIRCLE"]; } }
            public DataColumn T_CIRARCColumn { get { return Columns["T_CIRARC"]; } }
            public TIMESRow NewTIMESRow() { return (TIMESRow)NewRow(); }
            public void AddTIMESRow(TIMESRow row) { Rows.Add(row); }
            public void RemoveTIMESRow(TIMESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TIMESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TIMESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("T_IDX", typeof(int));
                AddColumn("T_WORK", typeof(string), 10);
                AddColumn("T_ACT", typeof(string), 15);
                AddColumn("T_ORDER", typeof(string), 20);
                AddColumn("T_BEGIN", typeof(global::System.DateTime));
                AddColumn("T_END", typeof(global::System.DateTime));
                AddColumn("T_PAUSE_P", typeof(global::System.DateTime));
                AddColumn("T_PAUSE_N", typeof(global::System.DateTime));
                AddColumn("T_REMARK", typeof(string), 30);
                AddColumn("T_SCH", typeof(string), 3);
                AddColumn("T_FROM", typeof(global::System.DateTime));
                AddColumn("T_TO", typeof(global::System.DateTime));
                AddColumn("T_P1_FROM", typeof(global::System.DateTime));
                AddColumn("T_P1_TO", typeof(global::System.DateTime));
                AddColumn("T_P1_PAYED", typeof(short));
                AddColumn("T_P2_FROM", typeof(global::System.DateTime));
                AddColumn("T_P2_TO", typeof(global::System.DateTime));
                AddColumn("T_P2_PAYED", typeof(short));
                AddColumn("T_P3_FROM", typeof(global::System.DateTime));
                AddColumn("T_P3_TO", typeof(global::System.DateTime));
                AddColumn("T_P3_PAYED", typeof(short));
                AddColumn("T_BEGIN_ORIG", typeof(global::System.DateTime));
                AddColumn("T_END_ORIG", typeof(global::System.DateTime));
                AddColumn("T_QTY", typeof(short));
                AddColumn("T_ESTIMATED", typeof(string), 60);
                AddColumn("T_BEGIN_TIME1", typeof(decimal));
                AddColumn("T_END_TIME1", typeof(decimal));
                AddColumn("WORK_NAME1", typeof(string), 60);
                AddColumn("ACT_DESC", typeof(string), 60);
                AddColumn("OR_CUST", typeof(string), 60);
                AddColumn("CUST_NAME1", typeof(string), 60);
                AddColumn("T_CALC_DUR", typeof(string), 60);
                AddColumn("AT_KEY", typeof(string), 25);
                AddColumn("T_NEW_CATALOG", typeof(string), 60);
                AddColumn("T_LINE", typeof(string), 60);
                AddColumn("T_CIRCLE", typeof(string), 60);
                AddColumn("T_CIRARC", typeof(string), 60);
            }
        }
        public partial class TIMESRow : TypedRow
        {
            internal TIMESRow(DataRowBuilder rb) : base(rb) { }
            public int T_IDX { get { return Get<int>("T_IDX"); } set { this["T_IDX"] = value; } }
            public string T_WORK { get { return Get<string>("T_WORK"); } set { this["T_WORK"] = value; } }
            public string T_ACT { get { return Get<string>("T_ACT"); } set { this["T_ACT"] = value; } }
            public string T_ORDER { get { return Get<string>("T_ORDER"); } set { this["T_ORDER"] = value; } }
            public global::System.DateTime T_BEGIN { get { return Get<global::System.DateTime>("T_BEGIN"); } set { this["T_BEGIN"] = value; } }
            public global::System.DateTime T_END { get { return Get<global::System.DateTime>("T_END"); } set { this["T_END"] = value; } }
            public global::System.DateTime T_PAUSE_P { get { return Get<global::System.DateTime>("T_PAUSE_P"); } set { this["T_PAUSE_P"] = value; } }
            public global::System.DateTime T_PAUSE_N { get { return Get<global::System.DateTime>("T_PAUSE_N"); } set { this["T_PAUSE_N"] = value; } }
            public string T_REMARK { get { return Get<string>("T_REMARK"); } set { this["T_REMARK"] = value; } }
            public string T_SCH { get { return Get<string>("T_SCH"); } set { this["T_SCH"] = value; } }
            public global::System.DateTime T_FROM { get { return Get<global::System.DateTime>("T_FROM"); } set { this["T_FROM"] = value; } }
            public global::System.DateTime T_TO { get { return Get<global::System.DateTime>("T_TO"); } set { this["T_TO"] = value; } }
            public global::System.DateTime T_P1_FROM { get { return Get<global::System.DateTime>("T_P1_FROM"); } set { this["T_P1_FROM"] = value; } }
            public global::System.DateTime T_P1_TO { get { return Get<global::System.DateTime>("T_P1_TO"); } set { this["T_P1_TO"] = value; } }
            public short T_P1_PAYED { get { return Get<short>("T_P1_PAYED"); } set { this["T_P1_PAYED"] = value; } }
            public global::System.DateTime T_P2_FROM { get { return Get<global::System.DateTime>("T_P2_FROM"); } set { this["T_P2_FROM"] = value; } }
            public global::System.DateTime T_P2_TO { get { return Get<global::System.DateTime>("T_P2_TO"); } set { this["T_P2_TO"] = value; } }
            public short T_P2_PAYED { get { return Get<short>("T_P2_PAYED"); } set { this["T_P2_PAYED"] = value; } }
            public global::System.DateTime T_P3_FROM { get { return Get<global::System.DateTime>("T_P3_FROM"); } set { this["T_P3_FROM"] = value; } }
            public global::System.DateTime T_P3_TO { get { return Get<global::System.DateTime>("T_P3_TO"); } set { this["T_P3_TO"] = value; } }
            public short T_P3_PAYED { get { return Get<short>("T_P3_PAYED"); } set { this["T_P3_PAYED"] = value; } }
            public global::System.DateTime T_BEGIN_ORIG { get { return Get<global::System.DateTime>("T_BEGIN_ORIG"); } set { this["T_BEGIN_ORIG"] = value; } }
            public global::System.DateTime T_END_ORIG { get { return Get<global::System.DateTime>("T_END_ORIG"); } set { this["T_END_ORIG"] = value; } }
            public short T_QTY { get { return Get<short>("T_QTY"); } set { this["T_QTY"] = value; } }
            public string T_ESTIMATED { get { return Get<string>("T_ESTIMATED"); } set { this["T_ESTIMATED"] = value; } }
            public decimal T_BEGIN_TIME1 { get { return Get<decimal>("T_BEGIN_TIME1"); } set { this["T_BEGIN_TIME1"] = value; } }
            public decimal T_END_TIME1 { get { return Get<decimal>("T_END_TIME1"); } set { this["T_END_TIME1"] = value; } }
            public string WORK_NAME1 { get { return Get<string>("WORK_NAME1"); } set { this["WORK_NAME1"] = value; } }
            public string ACT_DESC { get { return Get<string>("ACT_DESC"); } set { this["ACT_DESC"] = value; } }
            public string OR_CUST { get { return Get<string>("OR_CUST"); } set { this["OR_CUST"] = value; } }
            public string CUST_NAME1 { get { return Get<string>("CUST_NAME1"); } set { this["CUST_NAME1"] = value; } }
            public string T_CALC_DUR { get { return Get<string>("T_CALC_DUR"); } set { this["T_CALC_DUR"] = value; } }
            public string AT_KEY { get { return Get<string>("AT_KEY"); } set { this["AT_KEY"] = value; } }
            public string T_NEW_CATALOG { get { return Get<string>("T_NEW_CATALOG"); } set { this["T_NEW_CATALOG"] = value; } }
            public string T_LINE { get { return Get<string>("T_LINE"); } set { this["T_LINE"] = value; } }
            public string T_CIRCLE { get { return Get<string>("T_CIRCLE"); } set { this["T_CIRCLE"] = value; } }
            public string T_CIRARC { get { return Get<string>("T_CIRARC"); } set { this["T_CIRARC"] = value; } }
        }

        public partial class TIMESELEMENTSDataTable : TypedTable<TIMESELEMENTSRow>
        {
            public TIMESELEMENTSDataTable() : base("TIMESELEMENTS") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public TIMESELEMENTSRow NewTIMESELEMENTSRow() { return (TIMESELEMENTSRow)NewRow(); }
            public void AddTIMESELEMENTSRow(TIMESELEMENTSRow row) { Rows.Add(row); }
            public void RemoveTIMESELEMENTSRow(TIMESELEMENTSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TIMESELEMENTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TIMESELEMENTSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("ID", typeof(int));
            }
        }
        public partial class TIMESELEMENTSRow : TypedRow
        {
            internal TIMESELEMENTSRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
        }

        public partial class UNITSDataTable : TypedTable<UNITSRow>
        {
            public UNITSDataTable() : base("UNITS") { }
            public DataColumn UN_DESCColumn { get { return Columns["UN_DESC"]; } }
            public DataColumn UN_KEYColumn { get { return Columns["UN_KEY"]; } }
            public UNITSRow NewUNITSRow() { return (UNITSRow)NewRow(); }
            public void AddUNITSRow(UNITSRow row) { Rows.Add(row); }
            public UNITSRow AddUNITSRow(string UN_KEY, string UN_DESC)
            {
                UNITSRow row = NewUNITSRow();
                row["UN_KEY"] = (object)UN_KEY ?? DBNull.Value;
                row["UN_DESC"] = (object)UN_DESC ?? DBNull.Value;
                Rows.Add(row);
                return row;
            }
            public void RemoveUNITSRow(UNITSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new UNITSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UNITSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("UN_DESC", typeof(string), 60);
                AddColumn("UN_KEY", typeof(string), 25);
            }
        }
        public partial class UNITSRow : TypedRow
        {
            internal UNITSRow(DataRowBuilder rb) : base(rb) { }
            public string UN_DESC { get { return Get<string>("UN_DESC"); } set { this["UN_DESC"] = value; } }
            public string UN_KEY { get { return Get<string>("UN_KEY"); } set { this["UN_KEY"] = value; } }
        }

        public partial class USERPARAMETERSDataTable : TypedTable<USERPARAMETERSRow>
        {
            public USERPARAMETERSDataTable() : base("USERPARAMETERS") { }
            public DataColumn UP_CAPTIONColumn { get { return Columns["UP_CAPTION"]; } }
            public DataColumn UP_DESCColumn { get { return Columns["UP_DESC"]; } }
            public DataColumn UP_KEYColumn { get { return Columns["UP_KEY"]; } }
            public DataColumn UP_PICTUREColumn { get { return Columns["UP_PICTURE"]; } }
            public DataColumn UP_TYPEColumn { get { return Columns["UP_TYPE"]; } }
            public DataColumn UP_ALLOW_NEGColumn { get { return Columns["UP_ALLOW_NEG"]; } }
            public DataColumn UP_IS_INTColumn { get { return Columns["UP_IS_INT"]; } }
            public DataColumn UP_LIM_MINColumn { get { return Columns["UP_LIM_MIN"]; } }
            public DataColumn UP_LIM_MAXColumn { get { return Columns["UP_LIM_MAX"]; } }
            public DataColumn UP_LONGDESCColumn { get { return Columns["UP_LONGDESC"]; } }
            public DataColumn UP_IS_WMFColumn { get { return Columns["UP_IS_WMF"]; } }
            public USERPARAMETERSRow NewUSERPARAMETERSRow() { return (USERPARAMETERSRow)NewRow(); }
            public void AddUSERPARAMETERSRow(USERPARAMETERSRow row) { Rows.Add(row); }
            public void RemoveUSERPARAMETERSRow(USERPARAMETERSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new USERPARAMETERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new USERPARAMETERSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("UP_CAPTION", typeof(string), 60);
                AddColumn("UP_DESC", typeof(string), 60);
                AddColumn("UP_KEY", typeof(string), 25);
                AddColumn("UP_PICTURE", typeof(string), 60);
                AddColumn("UP_TYPE", typeof(int));
                AddColumn("UP_ALLOW_NEG", typeof(int));
                AddColumn("UP_IS_INT", typeof(int));
                AddColumn("UP_LIM_MIN", typeof(decimal));
                AddColumn("UP_LIM_MAX", typeof(decimal));
                AddColumn("UP_LONGDESC", typeof(string), 60);
                AddColumn("UP_IS_WMF", typeof(int));
            }
        }
        public partial class USERPARAMETERSRow : TypedRow
        {
            internal USERPARAMETERSRow(DataRowBuilder rb) : base(rb) { }
            public string UP_CAPTION { get { return Get<string>("UP_CAPTION"); } set { this["UP_CAPTION"] = value; } }
            public string UP_DESC { get { return Get<string>("UP_DESC"); } set { this["UP_DESC"] = value; } }
            public string UP_KEY { get { return Get<string>("UP_KEY"); } set { this["UP_KEY"] = value; } }
            public string UP_PICTURE { get { return Get<string>("UP_PICTURE"); } set { this["UP_PICTURE"] = value; } }
            public int UP_TYPE { get { return Get<int>("UP_TYPE"); } set { this["UP_TYPE"] = value; } }
            public int UP_ALLOW_NEG { get { return Get<int>("UP_ALLOW_NEG"); } set { this["UP_ALLOW_NEG"] = value; } }
            public int UP_IS_INT { get { return Get<int>("UP_IS_INT"); } set { this["UP_IS_INT"] = value; } }
            public decimal UP_LIM_MIN { get { return Get<decimal>("UP_LIM_MIN"); } set { this["UP_LIM_MIN"] = value; } }
            public decimal UP_LIM_MAX { get { return Get<decimal>("UP_LIM_MAX"); } set { this["UP_LIM_MAX"] = value; } }
            public string UP_LONGDESC { get { return Get<string>("UP_LONGDESC"); } set { this["UP_LONGDESC"] = value; } }
            public int UP_IS_WMF { get { return Get<int>("UP_IS_WMF"); } set { this["UP_IS_WMF"] = value; } }
        }

        public partial class WORKERSDataTable : TypedTable<WORKERSRow>
        {
            public WORKERSDataTable() : base("WORKERS") { }
            public DataColumn WORK_KEYColumn { get { return Columns["WORK_KEY"]; } }
            public DataColumn WORK_NAME1Column { get { return Columns["WORK_NAME1"]; } }
            public DataColumn WORK_NAME2Column { get { return Columns["WORK_NAME2"]; } }
            public DataColumn WORK_ADDRESSColumn { get { return Columns["WORK_ADDRESS"]; } }
            public DataColumn WORK_POSTColumn { get { return Columns["WORK_POST"]; } }
            public DataColumn WORK_TOWNColumn { get { return Columns["WORK_TOWN"]; } }
            public DataColumn WORK_PHONE1Column { get { return Columns["WORK_PHONE1"]; } }
            public DataColumn WORK_GSMColumn { get { return Columns["WORK_GSM"]; } }
            public DataColumn WORK_EMAILColumn { get { return Columns["WORK_EMAIL"]; } }
            public DataColumn WORK_BIRTH_DATEColumn { get { return Columns["WORK_BIRTH_DATE"]; } }
            public DataColumn WORK_FIRST_DATEColumn { get { return Columns["WORK_FIRST_DATE"]; } }
            public DataColumn WORK_LAST_DATEColumn { get { return Columns["WORK_LAST_DATE"]; } }
            public DataColumn WORK_MEMOColumn { get { return Columns["WORK_MEMO"]; } }
            public DataColumn WORK_ID_VATColumn { get { return Columns["WORK_ID_VAT"]; } }
            public DataColumn WORK_PICColumn { get { return Columns["WORK_PIC"]; } }
            public DataColumn WORK_GROUPColumn { get { return Columns["WORK_GROUP"]; } }
            public DataColumn WORK_SUM_HColumn { get { return Columns["WORK_SUM_H"]; } }
            public DataColumn WORK_LAST_LEAVEColumn { get { return Columns["WORK_LAST_LEAVE"]; } }
            public DataColumn WORK_YEAR_LEAVEColumn { get { return Columns["WORK_YEAR_LEAVE"]; } }
            public DataColumn WORK_LAST_STARTColumn { get { return Columns["WORK_LAST_START"]; } }
            public DataColumn WORK_LAST_OPERColumn { get { return Columns["WORK_LAST_OPER"]; } }
            public DataColumn WORK_SCHColumn { get { return Columns["WORK_SCH"]; } }
            public DataColumn WORK_TRR1Column { get { return Columns["WORK_TRR1"]; } }
            public DataColumn WORK_DISTANCEColumn { get { return Columns["WORK_DISTANCE"]; } }
            public DataColumn WORK_DATE_MEDEXColumn { get { return Columns["WORK_DATE_MEDEX"]; } }
            public DataColumn WORK_DATE_WGColumn { get { return Columns["WORK_DATE_WG"]; } }
            public DataColumn WORK_DATE_GENLIMColumn { get { return Columns["WORK_DATE_GENLIM"]; } }
            public DataColumn WORK_DESC_GENLIMColumn { get { return Columns["WORK_DESC_GENLIM"]; } }
            public DataColumn WORK_DATE_CONTRColumn { get { return Columns["WORK_DATE_CONTR"]; } }
            public DataColumn WORK_MEMO_LOANColumn { get { return Columns["WORK_MEMO_LOAN"]; } }
            public DataColumn WORK_LEVELColumn { get { return Columns["WORK_LEVEL"]; } }
            public DataColumn WORK_NRColumn { get { return Columns["WORK_NR"]; } }
            public DataColumn WORK_OCCUP_NR1Column { get { return Columns["WORK_OCCUP_NR1"]; } }
            public DataColumn WORK_OCCUP_NR2Column { get { return Columns["WORK_OCCUP_NR2"]; } }
            public DataColumn WORK_CAR_NRColumn { get { return Columns["WORK_CAR_NR"]; } }
            public DataColumn WORK_ACTIVEColumn { get { return Columns["WORK_ACTIVE"]; } }
            public DataColumn WORK_FINGER1Column { get { return Columns["WORK_FINGER1"]; } }
            public DataColumn WORK_FINGER2Column { get { return Columns["WORK_FINGER2"]; } }
            public DataColumn WORK_WG_RIGHTSColumn { get { return Columns["WORK_WG_RIGHTS"]; } }
            public DataColumn WORK_START_ORIGColumn { get { return Columns["WORK_START_ORIG"]; } }
            public DataColumn WORK_LAST_BREAKColumn { get { return Columns["WORK_LAST_BREAK"]; } }
            public DataColumn WORK_DUR_BREAKColumn { get { return Columns["WORK_DUR_BREAK"]; } }
            public DataColumn WORK_PASSColumn { get { return Columns["WORK_PASS"]; } }
            public DataColumn SUM_CALC_DURColumn { get { return Columns["SUM_CALC_DUR"]; } }
            public WORKERSRow NewWORKERSRow() { return (WORKERSRow)NewRow(); }
            public void AddWORKERSRow(WORKERSRow row) { Rows.Add(row); }
            public void RemoveWORKERSRow(WORKERSRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new WORKERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WORKERSRow(builder); }
            protected override void InitClass()
            {
                AddColumn("WORK_KEY", typeof(string), 25);
                AddColumn("WORK_NAME1", typeof(string), 60);
                AddColumn("WORK_NAME2", typeof(string), 60);
                AddColumn("WORK_ADDRESS", typeof(string), 60);
                AddColumn("WORK_POST", typeof(string), 60);
                AddColumn("WORK_TOWN", typeof(string), 60);
                AddColumn("WORK_PHONE1", typeof(string), 60);
                AddColumn("WORK_GSM", typeof(string), 60);
                AddColumn("WORK_EMAIL", typeof(string), 255);
                AddColumn("WORK_BIRTH_DATE", typeof(global::System.DateTime));
                AddColumn("WORK_FIRST_DATE", typeof(global::System.DateTime));
                AddColumn("WORK_LAST_DATE", typeof(global::System.DateTime));
                AddColumn("WORK_MEMO", typeof(byte[]));
                AddColumn("WORK_ID_VAT", typeof(string), 60);
                AddColumn("WORK_PIC", typeof(byte[]));
                AddColumn("WORK_GROUP", typeof(string), 60);
                AddColumn("WORK_SUM_H", typeof(decimal));
                AddColumn("WORK_LAST_LEAVE", typeof(decimal));
                AddColumn("WORK_YEAR_LEAVE", typeof(decimal));
                AddColumn("WORK_LAST_START", typeof(global::System.DateTime));
                AddColumn("WORK_LAST_OPER", typeof(global::System.DateTime));
                AddColumn("WORK_SCH", typeof(string), 60);
                AddColumn("WORK_TRR1", typeof(string), 60);
                AddColumn("WORK_DISTANCE", typeof(int));
                AddColumn("WORK_DATE_MEDEX", typeof(global::System.DateTime));
                AddColumn("WORK_DATE_WG", typeof(global::System.DateTime));
                AddColumn("WORK_DATE_GENLIM", typeof(global::System.DateTime));
                AddColumn("WORK_DESC_GENLIM", typeof(string), 60);
                AddColumn("WORK_DATE_CONTR", typeof(global::System.DateTime));
                AddColumn("WORK_MEMO_LOAN", typeof(byte[]));
                AddColumn("WORK_LEVEL", typeof(int));
                AddColumn("WORK_NR", typeof(string), 60);
                AddColumn("WORK_OCCUP_NR1", typeof(int));
                AddColumn("WORK_OCCUP_NR2", typeof(int));
                AddColumn("WORK_CAR_NR", typeof(string), 60);
                AddColumn("WORK_ACTIVE", typeof(int));
                AddColumn("WORK_FINGER1", typeof(byte[]));
                AddColumn("WORK_FINGER2", typeof(byte[]));
                AddColumn("WORK_WG_RIGHTS", typeof(string), 60);
                AddColumn("WORK_START_ORIG", typeof(global::System.DateTime));
                AddColumn("WORK_LAST_BREAK", typeof(global::System.DateTime));
                AddColumn("WORK_DUR_BREAK", typeof(int));
                AddColumn("WORK_PASS", typeof(string), 60);
                AddColumn("SUM_CALC_DUR", typeof(string), 60);
            }
        }
        public partial class WORKERSRow : TypedRow
        {
            internal WORKERSRow(DataRowBuilder rb) : base(rb) { }
            public string WORK_KEY { get { return Get<string>("WORK_KEY"); } set { this["WORK_KEY"] = value; } }
            public string WORK_NAME1 { get { return Get<string>("WORK_NAME1"); } set { this["WORK_NAME1"] = value; } }
            public string WORK_NAME2 { get { return Get<string>("WORK_NAME2"); } set { this["WORK_NAME2"] = value; } }
            public string WORK_ADDRESS { get { return Get<string>("WORK_ADDRESS"); } set { this["WORK_ADDRESS"] = value; } }
            public string WORK_POST { get { return Get<string>("WORK_POST"); } set { this["WORK_POST"] = value; } }
            public string WORK_TOWN { get { return Get<string>("WORK_TOWN"); } set { this["WORK_TOWN"] = value; } }
            public string WORK_PHONE1 { get { return Get<string>("WORK_PHONE1"); } set { this["WORK_PHONE1"] = value; } }
            public string WORK_GSM { get { return Get<string>("WORK_GSM"); } set { this["WORK_GSM"] = value; } }
            public string WORK_EMAIL { get { return Get<string>("WORK_EMAIL"); } set { this["WORK_EMAIL"] = value; } }
            public global::System.DateTime WORK_BIRTH_DATE { get { return Get<global::System.DateTime>("WORK_BIRTH_DATE"); } set { this["WORK_BIRTH_DATE"] = value; } }
            public global::System.DateTime WORK_FIRST_DATE { get { return Get<global::System.DateTime>("WORK_FIRST_DATE"); } set { this["WORK_FIRST_DATE"] = value; } }
            public global::System.DateTime WORK_LAST_DATE { get { return Get<global::System.DateTime>("WORK_LAST_DATE"); } set { this["WORK_LAST_DATE"] = value; } }
            public byte[] WORK_MEMO { get { return Get<byte[]>("WORK_MEMO"); } set { this["WORK_MEMO"] = value; } }
            public string WORK_ID_VAT { get { return Get<string>("WORK_ID_VAT"); } set { this["WORK_ID_VAT"] = value; } }
            public byte[] WORK_PIC { get { return Get<byte[]>("WORK_PIC"); } set { this["WORK_PIC"] = value; } }
            public string WORK_GROUP { get { return Get<string>("WORK_GROUP"); } set { this["WORK_GROUP"] = value; } }
            public decimal WORK_SUM_H { get { return Get<decimal>("WORK_SUM_H"); } set { this["WORK_SUM_H"] = value; } }
            public decimal WORK_LAST_LEAVE { get { return Get<decimal>("WORK_LAST_LEAVE"); } set { this["WORK_LAST_LEAVE"] = value; } }
            public decimal WORK_YEAR_LEAVE { get { return Get<decimal>("WORK_YEAR_LEAVE"); } set { this["WORK_YEAR_LEAVE"] = value; } }
            public global::System.DateTime WORK_LAST_START { get { return Get<global::System.DateTime>("WORK_LAST_START"); } set { this["WORK_LAST_START"] = value; } }
            public global::System.DateTime WORK_LAST_OPER { get { return Get<global::System.DateTime>("WORK_LAST_OPER"); } set { this["WORK_LAST_OPER"] = value; } }
            public string WORK_SCH { get { return Get<string>("WORK_SCH"); } set { this["WORK_SCH"] = value; } }
            public string WORK_TRR1 { get { return Get<string>("WORK_TRR1"); } set { this["WORK_TRR1"] = value; } }
            public int WORK_DISTANCE { get { return Get<int>("WORK_DISTANCE"); } set { this["WORK_DISTANCE"] = value; } }
            public global::System.DateTime WORK_DATE_MEDEX { get { return Get<global::System.DateTime>("WORK_DATE_MEDEX"); } set { this["WORK_DATE_MEDEX"] = value; } }
            public global::System.DateTime WORK_DATE_WG { get { return Get<global::System.DateTime>("WORK_DATE_WG"); } set { this["WORK_DATE_WG"] = value; } }
            public global::System.DateTime WORK_DATE_GENLIM { get { return Get<global::System.DateTime>("WORK_DATE_GENLIM"); } set { this["WORK_DATE_GENLIM"] = value; } }
            public string WORK_DESC_GENLIM { get { return Get<string>("WORK_DESC_GENLIM"); } set { this["WORK_DESC_GENLIM"] = value; } }
            public global::System.DateTime WORK_DATE_CONTR { get { return Get<global::System.DateTime>("WORK_DATE_CONTR"); } set { this["WORK_DATE_CONTR"] = value; } }
            public byte[] WORK_MEMO_LOAN { get { return Get<byte[]>("WORK_MEMO_LOAN"); } set { this["WORK_MEMO_LOAN"] = value; } }
            public int WORK_LEVEL { get { return Get<int>("WORK_LEVEL"); } set { this["WORK_LEVEL"] = value; } }
            public string WORK_NR { get { return Get<string>("WORK_NR"); } set { this["WORK_NR"] = value; } }
            public int WORK_OCCUP_NR1 { get { return Get<int>("WORK_OCCUP_NR1"); } set { this["WORK_OCCUP_NR1"] = value; } }
            public int WORK_OCCUP_NR2 { get { return Get<int>("WORK_OCCUP_NR2"); } set { this["WORK_OCCUP_NR2"] = value; } }
            public string WORK_CAR_NR { get { return Get<string>("WORK_CAR_NR"); } set { this["WORK_CAR_NR"] = value; } }
            public int WORK_ACTIVE { get { return Get<int>("WORK_ACTIVE"); } set { this["WORK_ACTIVE"] = value; } }
            public byte[] WORK_FINGER1 { get { return Get<byte[]>("WORK_FINGER1"); } set { this["WORK_FINGER1"] = value; } }
            public byte[] WORK_FINGER2 { get { return Get<byte[]>("WORK_FINGER2"); } set { this["WORK_FINGER2"] = value; } }
            public string WORK_WG_RIGHTS { get { return Get<string>("WORK_WG_RIGHTS"); } set { this["WORK_WG_RIGHTS"] = value; } }
            public global::System.DateTime WORK_START_ORIG { get { return Get<global::System.DateTime>("WORK_START_ORIG"); } set { this["WORK_START_ORIG"] = value; } }
            public global::System.DateTime WORK_LAST_BREAK { get { return Get<global::System.DateTime>("WORK_LAST_BREAK"); } set { this["WORK_LAST_BREAK"] = value; } }
            public int WORK_DUR_BREAK { get { return Get<int>("WORK_DUR_BREAK"); } set { this["WORK_DUR_BREAK"] = value; } }
            public string WORK_PASS { get { return Get<string>("WORK_PASS"); } set { this["WORK_PASS"] = value; } }
            public string SUM_CALC_DUR { get { return Get<string>("SUM_CALC_DUR"); } set { this["SUM_CALC_DUR"] = value; } }
        }

        public partial class WORKERSSCHEDULESDataTable : TypedTable<WORKERSSCHEDULESRow>
        {
            public WORKERSSCHEDULESDataTable() : base("WORKERSSCHEDULES") { }
            public DataColumn WS_DAYColumn { get { return Columns["WS_DAY"]; } }
            public DataColumn WS_SCH_KEYColumn { get { return Columns["WS_SCH_KEY"]; } }
            public DataColumn WS_WORK_KEYColumn { get { return Columns["WS_WORK_KEY"]; } }
            public DataColumn WS_FROMColumn { get { return Columns["WS_FROM"]; } }
            public DataColumn WS_TOColumn { get { return Columns["WS_TO"]; } }
            public DataColumn WS_P1_FROMColumn { get { return Columns["WS_P1_FROM"]; } }
            public DataColumn WS_P1_TOColumn { get { return Columns["WS_P1_TO"]; } }
            public DataColumn WS_P1_PAYEDColumn { get { return Columns["WS_P1_PAYED"]; } }
            public DataColumn WS_P2_FROMColumn { get { return Columns["WS_P2_FROM"]; } }
            public DataColumn WS_P2_TOColumn { get { return Columns["WS_P2_TO"]; } }
            public DataColumn WS_P2_PAYEDColumn { get { return Columns["WS_P2_PAYED"]; } }
            public DataColumn WS_P3_FROMColumn { get { return Columns["WS_P3_FROM"]; } }
            public DataColumn WS_P3_TOColumn { get { return Columns["WS_P3_TO"]; } }
            public DataColumn WS_P3_PAYEDColumn { get { return Columns["WS_P3_PAYED"]; } }
            public WORKERSSCHEDULESRow NewWORKERSSCHEDULESRow() { return (WORKERSSCHEDULESRow)NewRow(); }
            public void AddWORKERSSCHEDULESRow(WORKERSSCHEDULESRow row) { Rows.Add(row); }
            public void RemoveWORKERSSCHEDULESRow(WORKERSSCHEDULESRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new WORKERSSCHEDULESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WORKERSSCHEDULESRow(builder); }
            protected override void InitClass()
            {
                AddColumn("WS_DAY", typeof(int));
                AddColumn("WS_SCH_KEY", typeof(string), 25);
                AddColumn("WS_WORK_KEY", typeof(string), 25);
                AddColumn("WS_FROM", typeof(decimal));
                AddColumn("WS_TO", typeof(decimal));
                AddColumn("WS_P1_FROM", typeof(decimal));
                AddColumn("WS_P1_TO", typeof(decimal));
                AddColumn("WS_P1_PAYED", typeof(int));
                AddColumn("WS_P2_FROM", typeof(decimal));
                AddColumn("WS_P2_TO", typeof(decimal));
                AddColumn("WS_P2_PAYED", typeof(int));
                AddColumn("WS_P3_FROM", typeof(decimal));
                AddColumn("WS_P3_TO", typeof(decimal));
                AddColumn("WS_P3_PAYED", typeof(int));
            }
        }
        public partial class WORKERSSCHEDULESRow : TypedRow
        {
            internal WORKERSSCHEDULESRow(DataRowBuilder rb) : base(rb) { }
            public int WS_DAY { get { return Get<int>("WS_DAY"); } set { this["WS_DAY"] = value; } }
            public string WS_SCH_KEY { get { return Get<string>("WS_SCH_KEY"); } set { this["WS_SCH_KEY"] = value; } }
            public string WS_WORK_KEY { get { return Get<string>("WS_WORK_KEY"); } set { this["WS_WORK_KEY"] = value; } }
            public decimal WS_FROM { get { return Get<decimal>("WS_FROM"); } set { this["WS_FROM"] = value; } }
            public decimal WS_TO { get { return Get<decimal>("WS_TO"); } set { this["WS_TO"] = value; } }
            public decimal WS_P1_FROM { get { return Get<decimal>("WS_P1_FROM"); } set { this["WS_P1_FROM"] = value; } }
            public decimal WS_P1_TO { get { return Get<decimal>("WS_P1_TO"); } set { this["WS_P1_TO"] = value; } }
            public int WS_P1_PAYED { get { return Get<int>("WS_P1_PAYED"); } set { this["WS_P1_PAYED"] = value; } }
            public decimal WS_P2_FROM { get { return Get<decimal>("WS_P2_FROM"); } set { this["WS_P2_FROM"] = value; } }
            public decimal WS_P2_TO { get { return Get<decimal>("WS_P2_TO"); } set { this["WS_P2_TO"] = value; } }
            public int WS_P2_PAYED { get { return Get<int>("WS_P2_PAYED"); } set { this["WS_P2_PAYED"] = value; } }
            public decimal WS_P3_FROM { get { return Get<decimal>("WS_P3_FROM"); } set { this["WS_P3_FROM"] = value; } }
            public decimal WS_P3_TO { get { return Get<decimal>("WS_P3_TO"); } set { this["WS_P3_TO"] = value; } }
            public int WS_P3_PAYED { get { return Get<int>("WS_P3_PAYED"); } set { this["WS_P3_PAYED"] = value; } }
        }

        public partial class WORKGROUPDataTable : TypedTable<WORKGROUPRow>
        {
            public WORKGROUPDataTable() : base("WORKGROUP") { }
            public DataColumn WG_DESCColumn { get { return Columns["WG_DESC"]; } }
            public DataColumn WG_KEYColumn { get { return Columns["WG_KEY"]; } }
            public WORKGROUPRow NewWORKGROUPRow() { return (WORKGROUPRow)NewRow(); }
            public void AddWORKGROUPRow(WORKGROUPRow row) { Rows.Add(row); }
            public void RemoveWORKGROUPRow(WORKGROUPRow row) { Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new WORKGROUPDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WORKGROUPRow(builder); }
            protected override void InitClass()
            {
                AddColumn("WG_DESC", typeof(string), 60);
                AddColumn("WG_KEY", typeof(string), 25);
            }
        }
        public partial class WORKGROUPRow : TypedRow
        {
            internal WORKGROUPRow(DataRowBuilder rb) : base(rb) { }
            public string WG_DESC { get { return Get<string>("WG_DESC"); } set { this["WG_DESC"] = value; } }
            public string WG_KEY { get { return Get<string>("WG_KEY"); } set { this["WG_KEY"] = value; } }
        }
    }
}
