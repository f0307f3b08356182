/*
 * Defines one adapter per dsMaterials table. Each adapter hands the shared base class its table
 * name, column list and key column, and adds named Fill queries that pass SQL and arguments to the
 * base's FillBy. The parameters @p0 and @p1 take the extra arguments in the order they are given.
 */
namespace MelbeMex.dsMaterialsTableAdapters
{
    // The table adapters of dsMaterials that have no designer code: all columns, key, Fill and the queries the screens call.

    public class MATERIALDOCTableAdapter : DataSet1TableAdapters.TableAdapterBase<dsMaterials.MATERIALDOCDataTable>
    {
        /// <summary>
        /// MD_ID is the key here. The queries below also read SUPPLIERS.SUPP_NAME1, which is not in
        /// this column list, and the LEFT JOIN keeps a document whose MD_SUPP matches no supplier,
        /// giving it a null name.
        /// </summary>
        public MATERIALDOCTableAdapter() : base("MATERIALDOC", "MD_COSTS, MD_DATE, MD_DELIVERY, MD_DEL_DATE, MD_DOFA_DATE, MD_DOFA_NR, MD_ID, MD_KEY, MD_STATUS, MD_SUPP, MD_TEXT, MD_TYPE, MD_ELIP, MD_ID2, MD_KEY2, MD_TYPE_2, MD_TEXT_2", "MD_ID") { }
        /// <summary>
        /// Fixes MD_TYPE at 1, so it returns the same rows as FillByType called with 1.
        /// </summary>
        public virtual int FillBySuppAcceptance(dsMaterials.MATERIALDOCDataTable dataTable) { return FillBy(dataTable, "SELECT MATERIALDOC.*, SUPPLIERS.SUPP_NAME1 FROM MATERIALDOC LEFT JOIN SUPPLIERS ON SUPPLIERS.SUPP_KEY = MATERIALDOC.MD_SUPP WHERE MATERIALDOC.MD_TYPE = 1"); }
        public virtual int FillBySuppAcceptanceMdKey(dsMaterials.MATERIALDOCDataTable dataTable, string mdKey) { return FillBy(dataTable, "SELECT MATERIALDOC.*, SUPPLIERS.SUPP_NAME1 FROM MATERIALDOC LEFT JOIN SUPPLIERS ON SUPPLIERS.SUPP_KEY = MATERIALDOC.MD_SUPP WHERE MATERIALDOC.MD_TYPE = 1 AND MATERIALDOC.MD_KEY = @p0", mdKey); }
        public virtual int FillByType(dsMaterials.MATERIALDOCDataTable dataTable, int mdType) { return FillBy(dataTable, "SELECT MATERIALDOC.*, SUPPLIERS.SUPP_NAME1 FROM MATERIALDOC LEFT JOIN SUPPLIERS ON SUPPLIERS.SUPP_KEY = MATERIALDOC.MD_SUPP WHERE MATERIALDOC.MD_TYPE = @p0", mdType); }
        public virtual int FillByTypeMdKey(dsMaterials.MATERIALDOCDataTable dataTable, int mdType, string mdKey) { return FillBy(dataTable, "SELECT MATERIALDOC.*, SUPPLIERS.SUPP_NAME1 FROM MATERIALDOC LEFT JOIN SUPPLIERS ON SUPPLIERS.SUPP_KEY = MATERIALDOC.MD_SUPP WHERE MATERIALDOC.MD_TYPE = @p0 AND MATERIALDOC.MD_KEY = @p1", mdType, mdKey); }
    }

    public class MATERIALDOCLINETableAdapter : DataSet1TableAdapters.TableAdapterBase<dsMaterials.MATERIALDOCLINEDataTable>
    {
        public MATERIALDOCLINETableAdapter() : base("MATERIALDOCLINE", "MDL_DATE, MDL_DISC1, MDL_DISC2, MDL_DISC3, MDL_DISC4, MDL_ID, MDL_IDX, MDL_KONTO, MDL_MAT_KEY, MDL_MAT_SUPP_NR, MDL_MD_ID, MDL_ORDER_NR, MDL_PRICE, MDL_PRICE_DISC, MDL_QTY, MDL_VALUE, MDL_MAT_O_UN, MDL_QTY1, MDL_TYPE", "MDL_ID") { }
        /// <summary>
        /// This query and the next one are identical: they return every line, with MAT_DESC null
        /// where MDL_MAT_KEY matches no material.
        /// </summary>
        public virtual int FillBySuppMat(dsMaterials.MATERIALDOCLINEDataTable dataTable) { return FillBy(dataTable, "SELECT MATERIALDOCLINE.*, MATERIALS.MAT_DESC FROM MATERIALDOCLINE LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY"); }
        public virtual int FillBySuppMatMaterials(dsMaterials.MATERIALDOCLINEDataTable dataTable) { return FillBy(dataTable, "SELECT MATERIALDOCLINE.*, MATERIALS.MAT_DESC FROM MATERIALDOCLINE LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY"); }
        public virtual int FillBySuppMaterialsMdKey(dsMaterials.MATERIALDOCLINEDataTable dataTable, int mdType, string mdKey) { return FillBy(dataTable, "SELECT MATERIALDOCLINE.*, MATERIALS.MAT_DESC FROM MATERIALDOCLINE LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY WHERE MATERIALDOCLINE.MDL_MD_ID IN (SELECT MD_ID FROM MATERIALDOC WHERE MD_TYPE = @p0 AND MD_KEY = @p1)", mdType, mdKey); }
    }

    public class MATORDERTableAdapter : DataSet1TableAdapters.TableAdapterBase<dsMaterials.MATORDERDataTable>
    {
        /// <summary>
        /// MO_KEY, not MO_ID, is the key column given for this table.
        /// </summary>
        public MATORDERTableAdapter() : base("MATORDER", "MO_DATE, MO_ID, MO_KEY, MO_STATUS, MO_TEXT, MO_DATE_DESC", "MO_KEY") { }
        public virtual int FillByMoKey(dsMaterials.MATORDERDataTable dataTable, string moKey) { return FillBy(dataTable, "SELECT * FROM MATORDER WHERE MO_KEY = @p0", moKey); }
        /// <summary>
        /// Unlike the other queries, this one sorts its rows, by MO_KEY.
        /// </summary>
        public virtual int FillByWithOrder(dsMaterials.MATORDERDataTable dataTable) { return FillBy(dataTable, "SELECT * FROM MATORDER ORDER BY MO_KEY"); }
    }

    public class MATSTOCKTableAdapter : DataSet1TableAdapters.TableAdapterBase<dsMaterials.MATSTOCKDataTable>
    {
        /// <summary>
        /// Adds no queries of its own; MST_ID is its key.
        /// </summary>
        public MATSTOCKTableAdapter() : base("MATSTOCK", "MST_MAT_KEY, MST_PRICE, MST_QTY, MST_QTY_MIN, MST_VALUE, MST_QTY1, MST_TYPE, MST_DATE, MST_QTY_RSV, MST_ID", "MST_ID") { }
    }
}
