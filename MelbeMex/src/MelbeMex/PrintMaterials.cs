/*
 * Loads report data from the Firebird database into DataTables. Each method runs one query: a
 * material document with its lines, supplier and material details in three variants, or the
 * company, customer and supplier records. Every method opens its own connection from
 * Global.DB.ConnectionString, runs a single SELECT, loads the reader into a new DataTable named
 * "Result" and returns it. A FbException is caught, shown through MessageBoxes.ShowErrorException
 * and reported by setting the caller's Error flag to true. The flag is never set back to false, so
 * the caller starts it at false and can check one flag after several calls.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static class PrintMaterials
    {
        /// <summary>
        /// Returns one row for each line of the document whose id is MDL_MD_ID, with the header and
        /// supplier columns repeated on every row. The id is an int, so concatenating it into the
        /// SQL text only ever adds digits.
        /// </summary>
        public static DataTable GetOrderData(int MDL_MD_ID, ref bool Error)
        {
            // The inner join to MATERIALDOCLINE means a document with no lines, or an id that does
            // not exist, gives an empty table rather than a header-only row. Suppliers and
            // materials are left-joined, so a line whose MDL_MAT_KEY has no MATERIALS row still
            // appears, with MAT_DESC, MAT_O_UN and MAT_KEY2 as DBNull; the supplier columns behave
            // the same way. Rows follow MDL_IDX, the line order within the document.
            string queryOrderData = "SELECT " +
                                 " MATERIALDOC.MD_ID AS MD_ID, " +
                                 " MATERIALDOC.MD_KEY AS MD_KEY, " +
                                 " MATERIALDOC.MD_TYPE AS MD_TYPE, " +
                                 " MATERIALDOC.MD_DATE AS MD_DATE, " +
                                 " MATERIALDOC.MD_TEXT AS MD_TEXT, " +
                                 " MATERIALDOC.MD_SUPP AS MD_SUPP, " +
                                 " MATERIALDOC.MD_DELIVERY AS MD_DELIVERY, " +
                                 " MATERIALDOC.MD_DEL_DATE AS MD_DEL_DATE, " +
                                 " MATERIALDOC.MD_STATUS AS MD_STATUS, " +
                                 " MATERIALDOC.MD_ID AS MD_ID, " +
                                 " MATERIALDOC.MD_DOFA_NR AS MD_DOFA_NR, " +
                                 " MATERIALDOC.MD_DOFA_DATE AS MD_DOFA_DATE, " +
                                 " MATERIALDOCLINE.MDL_ID AS MDL_ID, " +
                                 " MATERIALDOCLINE.MDL_MAT_KEY AS MDL_MAT_KEY, " +
                                 " MATERIALDOCLINE.MDL_QTY AS MDL_QTY, " +
                                 " MATERIALDOCLINE.MDL_DISC1 AS MDL_DISC1, " +
                                 " MATERIALDOCLINE.MDL_DISC2 AS MDL_DISC2, " +
                                 " MATERIALDOCLINE.MDL_DISC3 AS MDL_DISC3, " +
                                 " MATERIALDOCLINE.MDL_DISC4 AS MDL_DISC4, " +
                                 " MATERIALDOCLINE.MDL_PRICE AS MDL_PRICE, " +
                                 " MATERIALDOCLINE.MDL_IDX AS MDL_IDX, " +
                                 " MATERIALDOCLINE.MDL_ORDER_NR AS MDL_ORDER_NR, " +
                                 " MATERIALDOCLINE.MDL_MD_ID AS MDL_MD_ID, " +
                                 " MATERIALDOCLINE.MDL_PRICE_DISC AS MDL_PRICE_DISC, " +
                                 " MATERIALDOCLINE.MDL_VALUE AS MDL_VALUE, " +
                                 " MATERIALDOCLINE.MDL_MAT_SUPP_NR AS MDL_MAT_SUPP_NR, " +
                                 " MATERIALDOCLINE.MDL_DATE AS MDL_DATE, " +
                                 " MATERIALDOCLINE.MDL_KONTO AS MDL_KONTO, " +
                                 " MATERIALS.MAT_DESC AS MAT_DESC, " +
                                 " MATERIALS.MAT_O_UN AS MAT_O_UN, " +
                                 " MATERIALS.MAT_KEY2 AS MAT_KEY2, " +
                                 " SUPPLIERS.SUPP_NAME1 AS SUPP_NAME1, " +
                                 " SUPPLIERS.SUPP_ADDRESS AS SUPP_ADDRESS, " +
                                 " SUPPLIERS.SUPP_POST AS SUPP_POST, " +
                                 " SUPPLIERS.SUPP_TOWN AS SUPP_TOWN, " +
                                 " SUPPLIERS.SUPP_PHONE1 AS SUPP_PHONE1 " +
                                 " FROM MATERIALDOC " +
                                 " INNER JOIN MATERIALDOCLINE ON(MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID) " +
                                 " LEFT OUTER JOIN SUPPLIERS ON (MATERIALDOC.MD_SUPP = SUPPLIERS.SUPP_KEY) " +
                                 " LEFT OUTER JOIN MATERIALS ON (MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY) " +
                                 " WHERE MATERIALDOCLINE.MDL_MD_ID = " + MDL_MD_ID + " ORDER BY MDL_IDX";

            // The table is created before the try so that a failed query still returns a table,
            // either empty or holding whatever Load read before the exception. Callers tell a
            // failure from a document without lines by checking Error, not the row count.
            DataTable tblData = new DataTable("Result");
            try
            {
                // Each call opens and closes its own connection, and the class keeps no connection
                // between calls.
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new FbCommand(queryOrderData, conn))
                    {
                        using (var dr = cmd.ExecuteReader())
                        {
                            // Load builds the columns from the reader's schema, so the column
                            // names are the AS aliases in the query.
                            tblData.Load(dr);
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException ex)
            {
                // Only Firebird exceptions are handled here; any other exception type reaches the
                // caller and leaves Error unchanged.
                Error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return tblData;
        }

        /// <summary>
        /// Returns the same document lines as GetOrderData, plus the material key and the MATART
        /// description of each material's MAT_ART1, in an order that groups lines by that value.
        /// </summary>
        public static DataTable GetOrderDataWithMatArt(int MDL_MD_ID, ref bool Error)
        {
            // MATART is joined through MATERIALS.MAT_ART1, so it depends on the material join: a
            // line without a material, or a material without MAT_ART1, gets MA_DESC as DBNull.
            // Sorting by MAT_ART1 and then MAT_KEY replaces the line order, so lines of the same
            // material end up next to each other whatever their MDL_IDX.
            string queryOrderData = "SELECT " +
                                 " MATERIALDOC.MD_ID AS MD_ID, " +
                                 " MATERIALDOC.MD_KEY AS MD_KEY, " +
                                 " MATERIALDOC.MD_TYPE AS MD_TYPE, " +
                                 " MATERIALDOC.MD_DATE AS MD_DATE, " +
                                 " MATERIALDOC.MD_TEXT AS MD_TEXT, " +
                                 " MATERIALDOC.MD_SUPP AS MD_SUPP, " +
                                 " MATERIALDOC.MD_DELIVERY AS MD_DELIVERY, " +
                                 " MATERIALDOC.MD_DEL_DATE AS MD_DEL_DATE, " +
                                 " MATERIALDOC.MD_STATUS AS MD_STATUS, " +
                                 " MATERIALDOC.MD_ID AS MD_ID, " +
                                 " MATERIALDOC.MD_DOFA_NR AS MD_DOFA_NR, " +
                                 " MATERIALDOC.MD_DOFA_DATE AS MD_DOFA_DATE, " +
                                 " MATERIALDOCLINE.MDL_ID AS MDL_ID, " +
                                 " MATERIALDOCLINE.MDL_MAT_KEY AS MDL_MAT_KEY, " +
                                 " MATERIALDOCLINE.MDL_QTY AS MDL_QTY, " +
                                 " MATERIALDOCLINE.MDL_DISC1 AS MDL_DISC1, " +
                                 " MATERIALDOCLINE.MDL_DISC2 AS MDL_DISC2, " +
                                 " MATERIALDOCLINE.MDL_DISC3 AS MDL_DISC3, " +
                                 " MATERIALDOCLINE.MDL_DISC4 AS MDL_DISC4, " +
                                 " MATERIALDOCLINE.MDL_PRICE AS MDL_PRICE, " +
                                 " MATERIALDOCLINE.MDL_IDX AS MDL_IDX, " +
                                 " MATERIALDOCLINE.MDL_ORDER_NR AS MDL_ORDER_NR, " +
                                 " MATERIALDOCLINE.MDL_MD_ID AS MDL_MD_ID, " +
                                 " MATERIALDOCLINE.MDL_PRICE_DISC AS MDL_PRICE_DISC, " +
                                 " MATERIALDOCLINE.MDL_VALUE AS MDL_VALUE, " +
                                 " MATERIALDOCLINE.MDL_MAT_SUPP_NR AS MDL_MAT_SUPP_NR, " +
                                 " MATERIALDOCLINE.MDL_DATE AS MDL_DATE, " +
                                 " MATERIALDOCLINE.MDL_KONTO AS MDL_KONTO, " +
                                 " MATERIALS.MAT_KEY AS MAT_KEY, " +
                                 " MATERIALS.MAT_DESC AS MAT_DESC, " +
                                 " MATERIALS.MAT_O_UN AS MAT_O_UN, " +
                                 " MATERIALS.MAT_KEY2 AS MAT_KEY2, " +
                                 " SUPPLIERS.SUPP_NAME1 AS SUPP_NAME1, " +
                                 " SUPPLIERS.SUPP_ADDRESS AS SUPP_ADDRESS, " +
                                 " SUPPLIERS.SUPP_POST AS SUPP_POST, " +
                                 " SUPPLIERS.SUPP_TOWN AS SUPP_TOWN, " +
                                 " SUPPLIERS.SUPP_PHONE1 AS SUPP_PHONE1, " +
                                 " MATART.MA_DESC AS MA_DESC " +
                                 " FROM MATERIALDOC " +
                                 " INNER JOIN MATERIALDOCLINE ON(MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID) " +
                                 " LEFT OUTER JOIN SUPPLIERS ON (MATERIALDOC.MD_SUPP = SUPPLIERS.SUPP_KEY) " +
                                 " LEFT OUTER JOIN MATERIALS ON (MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY) " +
                                 " LEFT OUTER JOIN MATART ON (MATART.MA_ID = MATERIALS.MAT_ART1) " +
                                 " WHERE MATERIALDOCLINE.MDL_MD_ID = " + MDL_MD_ID + " ORDER BY MATERIALS.MAT_ART1, MATERIALS.MAT_KEY ";

            // Error handling and the returned table work as in GetOrderData.
            DataTable tblData = new DataTable("Result");
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new FbCommand(queryOrderData, conn))
                    {
                        using (var dr = cmd.ExecuteReader())
                        {
                            tblData.Load(dr);
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException ex)
            {
                Error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return tblData;
        }

        /// <summary>
        /// A variant of GetOrderData that starts from the lines, adds DISTINCT and picks each
        /// line's unit according to whether the line carries MDL_MAT_SUPP_NR.
        /// </summary>
        public static DataTable GetOrderDataAcc(int MDL_MD_ID, ref bool Error)
        {
            // The CASE is aliased MAT_O_UN, the same column name the other two variants return.
            // When MDL_MAT_SUPP_NR is set, the unit comes from the MATSUPP row for the document's
            // supplier and that material; otherwise it comes from MATERIALS. For example, a line
            // with MDL_MAT_SUPP_NR filled and a MATSUPP unit of "kg" reports "kg" even if the
            // material's own unit is "pcs". If no MATSUPP row matches, the left join leaves
            // MS_O_UN null and MAT_O_UN is DBNull.
            string queryOrderData = "SELECT DISTINCT " +
                                    "       MATERIALDOC.MD_ID AS MD_ID, " +
                                    "       MATERIALDOC.MD_KEY AS MD_KEY, " +
                                    "       MATERIALDOC.MD_TYPE AS MD_TYPE, " +
                                    "       MATERIALDOC.MD_DATE AS MD_DATE, " +
                                    "       MATERIALDOC.MD_TEXT AS MD_TEXT, " +
                                    "       MATERIALDOC.MD_SUPP AS MD_SUPP, " +
                                    "       MATERIALDOC.MD_DELIVERY AS MD_DELIVERY, " +
                                    "       MATERIALDOC.MD_DEL_DATE AS MD_DEL_DATE, " +
                                    "       MATERIALDOC.MD_STATUS AS MD_STATUS, " +
                                    "       MATERIALDOC.MD_ID AS MD_ID, " +
                                    "       MATERIALDOC.MD_DOFA_NR AS MD_DOFA_NR, " +
                                    "       MATERIALDOC.MD_DOFA_DATE AS MD_DOFA_DATE, " +
                                    "       MATERIALDOCLINE.MDL_ID AS MDL_ID, " +
                                    "       MATERIALDOCLINE.MDL_MAT_KEY AS MDL_MAT_KEY, " +
                                    "       MATERIALDOCLINE.MDL_QTY AS MDL_QTY, " +
                                    "       MATERIALDOCLINE.MDL_DISC1 AS MDL_DISC1, " +
                                    "       MATERIALDOCLINE.MDL_DISC2 AS MDL_DISC2, " +
                                    "       MATERIALDOCLINE.MDL_DISC3 AS MDL_DISC3, " +
                                    "       MATERIALDOCLINE.MDL_DISC4 AS MDL_DISC4, " +
                                    "       MATERIALDOCLINE.MDL_PRICE AS MDL_PRICE, " +
                                    "       MATERIALDOCLINE.MDL_IDX AS MDL_IDX, " +
                                    "       MATERIALDOCLINE.MDL_ORDER_NR AS MDL_ORDER_NR, " +
                                    "       MATERIALDOCLINE.MDL_MD_ID AS MDL_MD_ID, " +
                                    "       MATERIALDOCLINE.MDL_PRICE_DISC AS MDL_PRICE_DISC, " +
                                    "       MATERIALDOCLINE.MDL_VALUE AS MDL_VALUE, " +
                                    "       MATERIALDOCLINE.MDL_MAT_SUPP_NR AS MDL_MAT_SUPP_NR, " +
                                    "       MATERIALDOCLINE.MDL_DATE AS MDL_DATE, " +
                                    "       MATERIALDOCLINE.MDL_KONTO AS MDL_KONTO, " +
                                    "       MATERIALS.MAT_DESC AS MAT_DESC, " +
                                    "       MATERIALS.MAT_KEY2 AS MAT_KEY2, " +
                                    "       case " +
                                    "           when MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NOT NULL " +
                                    "           THEN MATSUPP.MS_O_UN " +
                                    "           when MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NULL " +
                                    "           THEN MATERIALS.MAT_O_UN " +
                                    "       end as MAT_O_UN, " +
                                    "       SUPPLIERS.SUPP_NAME1 AS SUPP_NAME1, " +
                                    "       SUPPLIERS.SUPP_ADDRESS AS SUPP_ADDRESS, " +
                                    "       SUPPLIERS.SUPP_POST AS SUPP_POST, " +
                                    "       SUPPLIERS.SUPP_TOWN AS SUPP_TOWN, " +
                                    "       SUPPLIERS.SUPP_PHONE1 AS SUPP_PHONE1 " +
                                    "FROM MATERIALDOCLINE " +
                                    " LEFT OUTER JOIN MATERIALS ON MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY " +
                                    " INNER JOIN MATERIALDOC ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                                    " LEFT OUTER JOIN MATSUPP ON MATERIALDOC.MD_SUPP = MATSUPP.MS_SUPP_KEY AND MATERIALS.MAT_KEY = MATSUPP.MS_MAT_KEY " +
                                    " LEFT OUTER JOIN SUPPLIERS ON (MATERIALDOC.MD_SUPP = SUPPLIERS.SUPP_KEY) " +
                                    "WHERE MATERIALDOCLINE.MDL_MD_ID = " + MDL_MD_ID + " ORDER BY MDL_IDX";

            DataTable tblData = new DataTable("Result");
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new FbCommand(queryOrderData, conn))
                    {
                        using (var dr = cmd.ExecuteReader())
                        {
                            // DISTINCT is applied by the database before Load, so rows equal in
                            // every selected column arrive once.
                            tblData.Load(dr);
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException ex)
            {
                Error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return tblData;
        }

        /// <summary>
        /// Returns every row and column of COMPANY with no filter.
        /// </summary>
        public static DataTable GetCompanyData(ref bool Error)
        {
            string queryOrderData = "SELECT * FROM COMPANY";

            DataTable tblData = new DataTable("Result");
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new FbCommand(queryOrderData, conn))
                    {
                        using (var dr = cmd.ExecuteReader())
                        {
                            tblData.Load(dr);
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException ex)
            {
                Error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return tblData;
        }

        /// <summary>
        /// Returns the CUSTOMERS rows whose CUST_KEY equals custKey, passed as a command parameter;
        /// no match gives an empty table with Error untouched.
        /// </summary>
        public static DataTable GetCustomerData(string custKey, ref bool Error)
        {
            string queryOrderData = "SELECT * FROM CUSTOMERS WHERE CUST_KEY = @CUST_KEY";

            DataTable tblData = new DataTable("Result");
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new FbCommand(queryOrderData, conn))
                    {
                        // A null key is sent as an empty string, so the query looks for rows with
                        // an empty CUST_KEY instead of comparing against NULL, which in SQL
                        // matches no row.
                        cmd.Parameters.AddWithValue("@CUST_KEY", custKey ?? string.Empty);
                        using (var dr = cmd.ExecuteReader())
                        {
                            tblData.Load(dr);
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException ex)
            {
                Error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return tblData;
        }

        /// <summary>
        /// Follows the same pattern as GetCustomerData, using SUPPLIERS and SUPP_KEY.
        /// </summary>
        public static DataTable GetSupplierData(string suppKey, ref bool Error)
        {
            string queryOrderData = "SELECT * FROM SUPPLIERS WHERE SUPP_KEY = @SUPP_KEY";

            DataTable tblData = new DataTable("Result");
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new FbCommand(queryOrderData, conn))
                    {
                        // Null is turned into an empty string here too, for the same reason as in
                        // GetCustomerData.
                        cmd.Parameters.AddWithValue("@SUPP_KEY", suppKey ?? string.Empty);
                        using (var dr = cmd.ExecuteReader())
                        {
                            tblData.Load(dr);
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException ex)
            {
                Error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return tblData;
        }
    }
}
