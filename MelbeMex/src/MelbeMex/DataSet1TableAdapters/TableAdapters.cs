/*
 * Each class ties one DataSet1 table to the generic TableAdapterBase by passing its constructor
 * three strings: the database table name, a comma-separated column list, and the key column or
 * columns, which may be composite (for example ADI_ORDER, ADI_NR). Loading and saving are left to
 * the base. Subclasses only add Fill methods that hand raw SQL text, plus any arguments, to the
 * inherited FillBy, and they return FillBy's result unchanged. Queries with a filter refer to
 * their first argument as @p0. The join queries use LEFT JOIN, so a row whose key has no match
 * still loads, and the joined description column is null for it.
 */
namespace MelbeMex.DataSet1TableAdapters
{
    // The table adapters of DataSet1 that have no designer code: all columns, key, Fill and the queries the screens call.

    public class ACTARTTableAdapter : TableAdapterBase<DataSet1.ACTARTDataTable>
    {
        /// <summary>
        /// The key is AA_IDX, not AA_ID, so AA_ID and AA_PAR_ID are ordinary columns as far as the
        /// base is concerned. ELEMART and MATART below follow the same layout with EA_ and MA_
        /// columns.
        /// </summary>
        public ACTARTTableAdapter() : base("ACTART", "AA_DESC, AA_ID, AA_IDX, AA_PAR_ID", "AA_IDX") { }
    }

    public class ACTTYPETableAdapter : TableAdapterBase<DataSet1.ACTTYPEDataTable>
    {
        public ACTTYPETableAdapter() : base("ACTTYPE", "AT_KEY, AT_DESC", "AT_KEY") { }
    }

    public class ADRESSTableAdapter : TableAdapterBase<DataSet1.ADRESSDataTable>
    {
        /// <summary>
        /// Only ID is given as both the column list and the key. The same one-column form is used
        /// for CRITERIA, EXPORT_ITEMS, HOLIDAYS, LISTACTIVITIES, SCHDETAIL, TICOACT, TICOTERMINALS
        /// and TIMESELEMENTS.
        /// </summary>
        public ADRESSTableAdapter() : base("ADRESS", "ID", "ID") { }
    }

    public class ADVINVOICESTableAdapter : TableAdapterBase<DataSet1.ADVINVOICESDataTable>
    {
        /// <summary>
        /// The key is composite: ADI_ORDER first, then ADI_NR. Two rows may share an order as long
        /// as their numbers differ, for example order A with numbers 1 and 2.
        /// </summary>
        public ADVINVOICESTableAdapter() : base("ADVINVOICES", "ADI_DATE, ADI_NR, ADI_ORDER, ADI_VAT, ADI_VALUE, ADI_DATE_PAY, ADI_DATE_FIN, ADI_VAL_BOOK", "ADI_ORDER, ADI_NR") { }
        public virtual int FillByOrKey(DataSet1.ADVINVOICESDataTable dataTable, string orKey) { return FillBy(dataTable, "SELECT * FROM ADVINVOICES WHERE ADI_ORDER = @p0 ORDER BY ADI_NR", orKey); }
    }

    public class COMPANYTableAdapter : TableAdapterBase<DataSet1.COMPANYDataTable>
    {
        /// <summary>
        /// The key is COMP_NAME1, the first name line. Changing that value therefore changes the
        /// key of the company row.
        /// </summary>
        public COMPANYTableAdapter() : base("COMPANY", "COMP_ACCOUNT, COMP_ADDRESS, COMP_COUNTRY, COMP_COUNTRY_K, COMP_CURRENCY, COMP_DB_VER, COMP_EMAIL, COMP_FAX, COMP_GSM, COMP_HOMEPAGE, COMP_ID_VAT, COMP_NAME1, COMP_NAME2, COMP_NAME3, COMP_NR, COMP_PHONE1, COMP_PHONE2, COMP_PIC, COMP_POST, COMP_TOWN", "COMP_NAME1") { }
    }

    public class COSTSTableAdapter : TableAdapterBase<DataSet1.COSTSDataTable>
    {
        public COSTSTableAdapter() : base("COSTS", "COSTS_DESC, COSTS_KEY", "COSTS_KEY") { }
    }

    public class COUNTRYCODESTableAdapter : TableAdapterBase<DataSet1.COUNTRYCODESDataTable>
    {
        /// <summary>
        /// The key is the country code column CCD_COUNTRY_K, not the country name CCD_COUNTRY.
        /// </summary>
        public COUNTRYCODESTableAdapter() : base("COUNTRYCODES", "CCD_COUNTRY, CCD_COUNTRY_K", "CCD_COUNTRY_K") { }
    }

    public class CRITERIATableAdapter : TableAdapterBase<DataSet1.CRITERIADataTable>
    {
        public CRITERIATableAdapter() : base("CRITERIA", "ID", "ID") { }
    }

    public class CURRENCYTableAdapter : TableAdapterBase<DataSet1.CURRENCYDataTable>
    {
        public CURRENCYTableAdapter() : base("CURRENCY", "CUR_KEY, CUR_VAL", "CUR_KEY") { }
    }

    public class CUSTCONTACTSTableAdapter : TableAdapterBase<DataSet1.CUSTCONTACTSDataTable>
    {
        /// <summary>
        /// Contacts are keyed by CUCO_ID alone. CUCO_CUST_KEY is a plain column, so a given ID
        /// identifies one contact across all customers.
        /// </summary>
        public CUSTCONTACTSTableAdapter() : base("CUSTCONTACTS", "CUCO_CUST_KEY, CUCO_ID, CUCO_NAME, CUCO_PHONE, CUCO_FAX, CUCO_POSITION", "CUCO_ID") { }
    }

    public class CUSTOMERSTableAdapter : TableAdapterBase<DataSet1.CUSTOMERSDataTable>
    {
        /// <summary>
        /// CUST_KEY is the only key column among the many customer fields listed here.
        /// </summary>
        public CUSTOMERSTableAdapter() : base("CUSTOMERS", "CUST_CENA_SIF, CUST_EMAIL, CUST_KEY, CUST_NAME1, CUST_NAME2, CUST_MEMO, CUST_PIC, CUST_NAME3, CUST_ADDRESS, CUST_POST, CUST_TOWN, CUST_COUNTRY_K, CUST_COUNTRY, CUST_PHONE1, CUST_PHONE2, CUST_FAX, CUST_GSM, CUST_HOMEPAGE, CUST_FIRST_DATE, CUST_DISTANCE, CUST_ID_VAT, CUST_NAME_1", "CUST_KEY") { }
    }

    public class ELEMACTTableAdapter : TableAdapterBase<DataSet1.ELEMACTDataTable>
    {
        /// <summary>
        /// Keyed by element and activity together, so each pair EAC_EL_KEY, EAC_ACT_KEY appears at
        /// most once.
        /// </summary>
        public ELEMACTTableAdapter() : base("ELEMACT", "EAC_EL_KEY, EAC_LAY, EAC_ACT_KEY, EAC_DIFF_FAC", "EAC_EL_KEY, EAC_ACT_KEY") { }
        /// <summary>
        /// Loads all ELEMACT rows and adds ACT_DESC from ACTIVITIES by matching EAC_ACT_KEY.
        /// ACT_DESC comes only from this query; it is not in the column list the constructor
        /// passes.
        /// </summary>
        public virtual int FillByActivites(DataSet1.ELEMACTDataTable dataTable) { return FillBy(dataTable, "SELECT ELEMACT.*, ACTIVITIES.ACT_DESC FROM ELEMACT LEFT JOIN ACTIVITIES ON ACTIVITIES.ACT_KEY = ELEMACT.EAC_ACT_KEY"); }
    }

    public class ELEMARTTableAdapter : TableAdapterBase<DataSet1.ELEMARTDataTable>
    {
        public ELEMARTTableAdapter() : base("ELEMART", "EA_DESC, EA_ID, EA_IDX, EA_PAR_ID", "EA_IDX") { }
    }

    public class ELEMCNCTableAdapter : TableAdapterBase<DataSet1.ELEMCNCDataTable>
    {
        /// <summary>
        /// CNC lines are keyed by EC_IDX alone. EC_EL_KEY names the owning element, but it is not
        /// part of the key.
        /// </summary>
        public ELEMCNCTableAdapter() : base("ELEMCNC", "EC_COMMAND, EC_COMMENT, EC_EL_KEY, EC_IDX, EC_INPUT, EC_PARAM, EC_PP", "EC_IDX") { }
    }

    public class ELEMENTSUBSTTableAdapter : TableAdapterBase<DataSet1.ELEMENTSUBSTDataTable>
    {
        /// <summary>
        /// Keyed by the old element key alone, so each ESB_EL_KEY_OLD has one row naming its
        /// ESB_EL_KEY_NEW.
        /// </summary>
        public ELEMENTSUBSTTableAdapter() : base("ELEMENTSUBST", "ESB_EL_KEY_NEW, ESB_EL_KEY_OLD", "ESB_EL_KEY_OLD") { }
    }

    public class ELEMEXTRAMATTableAdapter : TableAdapterBase<DataSet1.ELEMEXTRAMATDataTable>
    {
        /// <summary>
        /// Keyed by EEM_IDX. The element and material keys are plain columns, so the same material
        /// can be listed more than once for one element.
        /// </summary>
        public ELEMEXTRAMATTableAdapter() : base("ELEMEXTRAMAT", "EEM_EL_KEY, EEM_IDX, EEM_MAT_KEY, EEM_QTY, EEM_MAT_W_UN, EEM_AUTO, EEM_BUILTIN, EEM_LAY", "EEM_IDX") { }
        /// <summary>
        /// Loads every extra-material row and adds MAT_DESC, joined on EEM_MAT_KEY. If the material
        /// key has no match, the row still loads with MAT_DESC null.
        /// </summary>
        public virtual int FillByElemExtraMat(DataSet1.ELEMEXTRAMATDataTable dataTable) { return FillBy(dataTable, "SELECT ELEMEXTRAMAT.*, MATERIALS.MAT_DESC FROM ELEMEXTRAMAT LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = ELEMEXTRAMAT.EEM_MAT_KEY"); }
    }

    public class EXPORT_ITEMSTableAdapter : TableAdapterBase<DataSet1.EXPORT_ITEMSDataTable>
    {
        public EXPORT_ITEMSTableAdapter() : base("EXPORT_ITEMS", "ID", "ID") { }
    }

    public class HOLIDAYSTableAdapter : TableAdapterBase<DataSet1.HOLIDAYSDataTable>
    {
        public HOLIDAYSTableAdapter() : base("HOLIDAYS", "ID", "ID") { }
    }

    public class IMAGESTableAdapter : TableAdapterBase<DataSet1.IMAGESDataTable>
    {
        /// <summary>
        /// IMG_ID is the key. IMG_BLOB, IMG_FILE and IMG_FOLDER are loaded with every fill of this
        /// table.
        /// </summary>
        public IMAGESTableAdapter() : base("IMAGES", "IMG_BLOB, IMG_FILE, IMG_FOLDER, IMG_ID", "IMG_ID") { }
    }

    public class LISTACTIVITIESTableAdapter : TableAdapterBase<DataSet1.LISTACTIVITIESDataTable>
    {
        public LISTACTIVITIESTableAdapter() : base("LISTACTIVITIES", "ID", "ID") { }
    }

    public class MATACTTableAdapter : TableAdapterBase<DataSet1.MATACTDataTable>
    {
        /// <summary>
        /// One row per MAC_MAT_KEY, since that column alone is the key.
        /// </summary>
        public MATACTTableAdapter() : base("MATACT", "MAC_MAT_KEY, MAC_END", "MAC_MAT_KEY") { }
        /// <summary>
        /// Despite its name, this runs a plain SELECT * on MATACT with no join and no filter, so it
        /// loads the whole table.
        /// </summary>
        public virtual int FillByActivities(DataSet1.MATACTDataTable dataTable) { return FillBy(dataTable, "SELECT * FROM MATACT"); }
    }

    public class MATARTTableAdapter : TableAdapterBase<DataSet1.MATARTDataTable>
    {
        public MATARTTableAdapter() : base("MATART", "MA_DESC, MA_ID, MA_IDX, MA_PAR_ID", "MA_IDX") { }
    }

    public class MATCONTITableAdapter : TableAdapterBase<DataSet1.MATCONTIDataTable>
    {
        public MATCONTITableAdapter() : base("MATCONTI", "MC_IDX, MC_MAT_KC, MC_MAT_KEY, MC_QTY", "MC_IDX") { }
        /// <summary>
        /// The join uses MC_MAT_KC, not MC_MAT_KEY, so MAT_DESC describes the material in
        /// MC_MAT_KC.
        /// </summary>
        public virtual int FillByMatContiMaterials(DataSet1.MATCONTIDataTable dataTable) { return FillBy(dataTable, "SELECT MATCONTI.*, MATERIALS.MAT_DESC FROM MATCONTI LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = MATCONTI.MC_MAT_KC"); }
    }

    public class MATERIALSINTLTableAdapter : TableAdapterBase<DataSet1.MATERIALSINTLDataTable>
    {
        public MATERIALSINTLTableAdapter() : base("MATERIALSINTL", "MI_MAT_KEY", "MI_MAT_KEY") { }
    }

    public class MATERIALSUBSTTableAdapter : TableAdapterBase<DataSet1.MATERIALSUBSTDataTable>
    {
        /// <summary>
        /// Keyed by the old material key alone, so each MSB_MAT_KEY_OLD maps to a single
        /// MSB_MAT_KEY_NEW row.
        /// </summary>
        public MATERIALSUBSTTableAdapter() : base("MATERIALSUBST", "MSB_MAT_KEY_NEW, MSB_MAT_KEY_OLD", "MSB_MAT_KEY_OLD") { }
    }

    public class MATHOLESTableAdapter : TableAdapterBase<DataSet1.MATHOLESDataTable>
    {
        /// <summary>
        /// Holes are keyed by material plus MH_HOLE_ID, so hole IDs only need to be distinct within
        /// one material.
        /// </summary>
        public MATHOLESTableAdapter() : base("MATHOLES", "MH_DEP, MH_DIA, MH_DOUBLE1, MH_DOUBLE2, MH_DOUBLE3, MH_DOUBLE4, MH_HOLE_ID, MH_HOLE_TYPE, MH_INT1, MH_INT2, MH_MAT_KEY, MH_STR, MH_STR1, MH_STR2, MH_STR3, MH_STR4, MH_STR5, MH_STR6, MH_STR7, MH_STR8", "MH_MAT_KEY, MH_HOLE_ID") { }
    }

    public class MATKTMKM3TableAdapter : TableAdapterBase<DataSet1.MATKTMKM3DataTable>
    {
        /// <summary>
        /// The key is MK3_ID, so one MK3_MAT_KEY can have several MK3_MIN and MK3_MAX ranges.
        /// </summary>
        public MATKTMKM3TableAdapter() : base("MATKTMKM3", "MK3_MAT_KEY, MK3_TO, MK3_ID, MK3_MATERIAL, MK3_MIN, MK3_MAX", "MK3_ID") { }
    }

    public class MELUABTableAdapter : TableAdapterBase<DataSet1.MELUABDataTable>
    {
        public MELUABTableAdapter() : base("MELUAB", "MAB_DATE, MAB_DATE_DEL, MAB_KEY, MAB_CUST, MAB_DATE_PAY, MAB_PREVOZ, MAB_MONTAZA, MAB_TEXT", "MAB_KEY") { }
    }

    public class MELUODPREMA2TableAdapter : TableAdapterBase<DataSet1.MELUODPREMA2DataTable>
    {
        /// <summary>
        /// MOD_IDX alone is the key. MOD_OR_KEY and MOD_POS_KEY are ordinary columns.
        /// </summary>
        public MELUODPREMA2TableAdapter() : base("MELUODPREMA2", "MOD_DATE_ODPREMA_P, MOD_IDX, MOD_KOL, MOD_OR_KEY, MOD_PODBOJ, MOD_POS_KEY, MOD_KOL_ODP, MOD_FAKTURA, MOD_DATE_ODPREMA_T", "MOD_IDX") { }
    }

    public class OPTIMIZER_LAYOUTSTableAdapter : TableAdapterBase<DataSet1.OPTIMIZER_LAYOUTSDataTable>
    {
        /// <summary>
        /// All three columns make up the key, so a row carries no data beyond its identity.
        /// </summary>
        public OPTIMIZER_LAYOUTSTableAdapter() : base("OPTIMIZER_LAYOUTS", "OPTI_OR_KEY, OPTI_MAT_KEY, OPTI_LAY_ID", "OPTI_OR_KEY, OPTI_MAT_KEY, OPTI_LAY_ID") { }
    }

    public class OPTIMIZER_PARTSTableAdapter : TableAdapterBase<DataSet1.OPTIMIZER_PARTSDataTable>
    {
        /// <summary>
        /// Likewise, all four columns form the key. OPP_ID extends the layout key OPP_OR_KEY,
        /// OPP_MAT_KEY, OPP_LAY_ID.
        /// </summary>
        public OPTIMIZER_PARTSTableAdapter() : base("OPTIMIZER_PARTS", "OPP_OR_KEY, OPP_MAT_KEY, OPP_LAY_ID, OPP_ID", "OPP_OR_KEY, OPP_MAT_KEY, OPP_LAY_ID, OPP_ID") { }
    }

    public class ORACTIVITIESTableAdapter : TableAdapterBase<DataSet1.ORACTIVITIESDataTable>
    {
        public ORACTIVITIESTableAdapter() : base("ORACTIVITIES", "OA_OR_KEY, OA_ACT_KEY, OA_DIFF_FAC, OA_QTY", "OA_OR_KEY, OA_ACT_KEY") { }
        /// <summary>
        /// Joins ACT_DESC on OA_ACT_KEY for every order activity, with no filter by order.
        /// </summary>
        public virtual int FillByActivities(DataSet1.ORACTIVITIESDataTable dataTable) { return FillBy(dataTable, "SELECT ORACTIVITIES.*, ACTIVITIES.ACT_DESC FROM ORACTIVITIES LEFT JOIN ACTIVITIES ON ACTIVITIES.ACT_KEY = ORACTIVITIES.OA_ACT_KEY"); }
    }

    public class ORELEMACTTableAdapter : TableAdapterBase<DataSet1.ORELEMACTDataTable>
    {
        /// <summary>
        /// The table has its own OEA_ACT_DESC column. FillByActivities below adds a second
        /// description, ACT_DESC, taken from ACTIVITIES.
        /// </summary>
        public ORELEMACTTableAdapter() : base("ORELEMACT", "OEA_OR_KEY, OEA_EL_IDX, OEA_ACT_KEY, OEA_LAY, OEA_DIFF_FAC, OEA_ACT_DESC", "OEA_OR_KEY, OEA_EL_IDX, OEA_ACT_KEY") { }
        /// <summary>
        /// Loads every ORELEMACT row across all orders and joins on OEA_ACT_KEY.
        /// </summary>
        public virtual int FillByActivities(DataSet1.ORELEMACTDataTable dataTable) { return FillBy(dataTable, "SELECT ORELEMACT.*, ACTIVITIES.ACT_DESC FROM ORELEMACT LEFT JOIN ACTIVITIES ON ACTIVITIES.ACT_KEY = ORELEMACT.OEA_ACT_KEY"); }
    }

    public class ORELEMCNCTableAdapter : TableAdapterBase<DataSet1.ORELEMCNCDataTable>
    {
        public ORELEMCNCTableAdapter() : base("ORELEMCNC", "OEC_COMMAND, OEC_COMMENT, OEC_EL_IDX, OEC_IDX, OEC_INPUT, OEC_OR_KEY, OEC_PARAM, OEC_PP", "OEC_IDX") { }
    }

    public class ORELEMEXTRAMATTableAdapter : TableAdapterBase<DataSet1.ORELEMEXTRAMATDataTable>
    {
        /// <summary>
        /// OEEM_MAT_DESC is a stored column here; no Fill method in this class joins a description
        /// from MATERIALS.
        /// </summary>
        public ORELEMEXTRAMATTableAdapter() : base("ORELEMEXTRAMAT", "OEEM_AUTO, OEEM_BUILTIN, OEEM_EL_ID, OEEM_IDX, OEEM_LAY, OEEM_MAT_KEY, OEEM_OR_KEY, OEEM_QTY, OEEM_MAT_DESC, OEEM_MAT_W_UN", "OEEM_IDX") { }
    }

    public class ORMATERIALSTableAdapter : TableAdapterBase<DataSet1.ORMATERIALSDataTable>
    {
        public ORMATERIALSTableAdapter() : base("ORMATERIALS", "OM_OR_KEY, OM_MAT_KEY, OM_QTY, OM_MAT_W_UN", "OM_OR_KEY, OM_MAT_KEY") { }
        /// <summary>
        /// Same join as FillByMatOrKey but with no WHERE clause, so it loads the materials of every
        /// order.
        /// </summary>
        public virtual int FillByMat(DataSet1.ORMATERIALSDataTable dataTable) { return FillBy(dataTable, "SELECT ORMATERIALS.*, MATERIALS.MAT_DESC FROM ORMATERIALS LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = ORMATERIALS.OM_MAT_KEY"); }
        public virtual int FillByMatOrKey(DataSet1.ORMATERIALSDataTable dataTable, string orKey) { return FillBy(dataTable, "SELECT ORMATERIALS.*, MATERIALS.MAT_DESC FROM ORMATERIALS LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = ORMATERIALS.OM_MAT_KEY WHERE ORMATERIALS.OM_OR_KEY = @p0", orKey); }
    }

    public class ORPOSACTTableAdapter : TableAdapterBase<DataSet1.ORPOSACTDataTable>
    {
        /// <summary>
        /// Keyed by order, position and activity, for example (A, 1, X). OPA_ACT_DESC is stored,
        /// and FillByActivities joins ACT_DESC as well.
        /// </summary>
        public ORPOSACTTableAdapter() : base("ORPOSACT", "OPA_OR_KEY, OPA_POS_KEY, OPA_ACT_KEY, OPA_ACT_DESC, OPA_DIFF_FAC, OPA_QTY", "OPA_OR_KEY, OPA_POS_KEY, OPA_ACT_KEY") { }
        public virtual int FillByActivities(DataSet1.ORPOSACTDataTable dataTable) { return FillBy(dataTable, "SELECT ORPOSACT.*, ACTIVITIES.ACT_DESC FROM ORPOSACT LEFT JOIN ACTIVITIES ON ACTIVITIES.ACT_KEY = ORPOSACT.OPA_ACT_KEY"); }
    }

    public class ORPOSMATTableAdapter : TableAdapterBase<DataSet1.ORPOSMATDataTable>
    {
        /// <summary>
        /// The key order OPM_OR_KEY, OPM_POS_KEY, OPM_MAT_KEY differs from the column order given
        /// before it.
        /// </summary>
        public ORPOSMATTableAdapter() : base("ORPOSMAT", "OPM_OR_KEY, OPM_MAT_KEY, OPM_MAT_DESC, OPM_QTY, OPM_MAT_W_UN, OPM_MTIMP, OPM_POS_KEY", "OPM_OR_KEY, OPM_POS_KEY, OPM_MAT_KEY") { }
        /// <summary>
        /// Loads all order-position materials and joins MAT_DESC on OPM_MAT_KEY.
        /// </summary>
        public virtual int FillWithMat(DataSet1.ORPOSMATDataTable dataTable) { return FillBy(dataTable, "SELECT ORPOSMAT.*, MATERIALS.MAT_DESC FROM ORPOSMAT LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = ORPOSMAT.OPM_MAT_KEY"); }
    }

    public class POSTNUMBERSTableAdapter : TableAdapterBase<DataSet1.POSTNUMBERSDataTable>
    {
        /// <summary>
        /// Country plus post number form the key, so the same PN_POST can exist once in each
        /// country.
        /// </summary>
        public POSTNUMBERSTableAdapter() : base("POSTNUMBERS", "PN_COUNTRY_K, PN_POST, PN_TOWN", "PN_COUNTRY_K, PN_POST") { }
    }

    public class PROJECTSTableAdapter : TableAdapterBase<DataSet1.PROJECTSDataTable>
    {
        public PROJECTSTableAdapter() : base("PROJECTS", "PR_DATE, PR_DESC, PR_KEY", "PR_KEY") { }
    }

    public class ROOMMATRIXTableAdapter : TableAdapterBase<DataSet1.ROOMMATRIXDataTable>
    {
        public ROOMMATRIXTableAdapter() : base("ROOMMATRIX", "RM_PRODUCT, RM_PR_KEY, RM_QTY, RM_ROOM, RM_VAR1, RM_IDX", "RM_IDX") { }
    }

    public class ROOMSTableAdapter : TableAdapterBase<DataSet1.ROOMSDataTable>
    {
        /// <summary>
        /// Rooms are keyed within a project, so equal RO_KEY values under different RO_PR_KEY
        /// values are separate rows.
        /// </summary>
        public ROOMSTableAdapter() : base("ROOMS", "RO_PR_KEY, RO_KEY", "RO_PR_KEY, RO_KEY") { }
    }

    public class ROUTERSGROUPSTableAdapter : TableAdapterBase<DataSet1.ROUTERSGROUPSDataTable>
    {
        /// <summary>
        /// Router groups are keyed by RG_IDX, not by RG_KEY.
        /// </summary>
        public ROUTERSGROUPSTableAdapter() : base("ROUTERSGROUPS", "RG_NAME, RG_CNC_PP, RG_KEY, RG_V, RG_DIR, RG_IDX", "RG_IDX") { }
    }

    public class SCHDETAILTableAdapter : TableAdapterBase<DataSet1.SCHDETAILDataTable>
    {
        public SCHDETAILTableAdapter() : base("SCHDETAIL", "ID", "ID") { }
    }

    public class SCHEDULESTableAdapter : TableAdapterBase<DataSet1.SCHEDULESDataTable>
    {
        /// <summary>
        /// SCH_12345 is kept as it stands; only SCH_KEY forms the key.
        /// </summary>
        public SCHEDULESTableAdapter() : base("SCHEDULES", "SCH_KEY, SCH_DESC, SCH_12345", "SCH_KEY") { }
    }

    public class SUPPCONTACTSTableAdapter : TableAdapterBase<DataSet1.SUPPCONTACTSDataTable>
    {
        /// <summary>
        /// Supplier contacts are keyed by SUPPCO_ID alone; the list contains no supplier-key
        /// column.
        /// </summary>
        public SUPPCONTACTSTableAdapter() : base("SUPPCONTACTS", "SUPPCO_DEP, SUPPCO_EMAIL, SUPPCO_ID, SUPPCO_NAME, SUPPCO_PHONE, SUPPCO_FAX, SUPPCO_GSM, SUPPCO_POSITION", "SUPPCO_ID") { }
    }

    public class SUPPLIERSTableAdapter : TableAdapterBase<DataSet1.SUPPLIERSDataTable>
    {
        public SUPPLIERSTableAdapter() : base("SUPPLIERS", "SUPP_ADDRESS, SUPP_EMAIL, SUPP_EXPORDTYPE, SUPP_KEY, SUPP_NAME1, SUPP_PHONE1, SUPP_POST, SUPP_TOWN, SUPP_NAME2, SUPP_MEMO, SUPP_PIC, SUPP_LINKS, SUPP_PRICELIST, SUPP_IMPDELTYPE, SUPP_NAME3, SUPP_COUNTRY_K, SUPP_COUNTRY, SUPP_PHONE2, SUPP_FAX, SUPP_GSM, SUPP_HOMEPAGE, SUPP_CUST_NR, SUPP_ID_VAT, SUPP_TRR1", "SUPP_KEY") { }
    }

    public class TEXTURESTableAdapter : TableAdapterBase<DataSet1.TEXTURESDataTable>
    {
        /// <summary>
        /// TEX_KEY is the key. The colour channels TEX_COLR, TEX_COLG and TEX_COLB are ordinary
        /// columns.
        /// </summary>
        public TEXTURESTableAdapter() : base("TEXTURES", "TEX_CAT1, TEX_CAT2, TEX_KEY, TEX_COLR, TEX_COLG, TEX_COLB, TEX_TEXTURE, TEX_DESC", "TEX_KEY") { }
    }

    public class TICOACTTableAdapter : TableAdapterBase<DataSet1.TICOACTDataTable>
    {
        public TICOACTTableAdapter() : base("TICOACT", "ID", "ID") { }
    }

    public class TICOTERMINALSTableAdapter : TableAdapterBase<DataSet1.TICOTERMINALSDataTable>
    {
        public TICOTERMINALSTableAdapter() : base("TICOTERMINALS", "ID", "ID") { }
    }

    public class TIMESELEMENTSTableAdapter : TableAdapterBase<DataSet1.TIMESELEMENTSDataTable>
    {
        public TIMESELEMENTSTableAdapter() : base("TIMESELEMENTS", "ID", "ID") { }
    }

    public class UNITSTableAdapter : TableAdapterBase<DataSet1.UNITSDataTable>
    {
        public UNITSTableAdapter() : base("UNITS", "UN_DESC, UN_KEY", "UN_KEY") { }
    }

    public class USERPARAMETERSTableAdapter : TableAdapterBase<DataSet1.USERPARAMETERSDataTable>
    {
        /// <summary>
        /// Parameters are keyed by UP_KEY. The limit and flag columns (UP_LIM_MIN, UP_LIM_MAX,
        /// UP_ALLOW_NEG, UP_IS_INT) are loaded as plain data.
        /// </summary>
        public USERPARAMETERSTableAdapter() : base("USERPARAMETERS", "UP_CAPTION, UP_DESC, UP_KEY, UP_PICTURE, UP_TYPE, UP_ALLOW_NEG, UP_IS_INT, UP_LIM_MIN, UP_LIM_MAX, UP_LONGDESC, UP_IS_WMF", "UP_KEY") { }
    }

    public class WORKERSSCHEDULESTableAdapter : TableAdapterBase<DataSet1.WORKERSSCHEDULESDataTable>
    {
        /// <summary>
        /// The key is worker plus day, so each worker has at most one row per WS_DAY. WS_SCH_KEY is
        /// not part of the key.
        /// </summary>
        public WORKERSSCHEDULESTableAdapter() : base("WORKERSSCHEDULES", "WS_DAY, WS_SCH_KEY, WS_WORK_KEY, WS_FROM, WS_TO, WS_P1_FROM, WS_P1_TO, WS_P1_PAYED, WS_P2_FROM, WS_P2_TO, WS_P2_PAYED, WS_P3_FROM, WS_P3_TO, WS_P3_PAYED", "WS_WORK_KEY, WS_DAY") { }
    }

    public class WORKGROUPTableAdapter : TableAdapterBase<DataSet1.WORKGROUPDataTable>
    {
        /// <summary>
        /// Work groups are keyed by WG_KEY, with WG_DESC as their only other column.
        /// </summary>
        public WORKGROUPTableAdapter() : base("WORKGROUP", "WG_DESC, WG_KEY", "WG_KEY") { }
    }
}
