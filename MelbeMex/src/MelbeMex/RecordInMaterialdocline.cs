/*
 * Checks the running stock balance of one material across the year set in
 * Global.SettingsData.MatCommCalcYear. Write reads the material's document lines through the
 * GetSelect query, adds type 0 and 1 quantities, subtracts type 3 quantities, and stops at the
 * first negative balance. When the balance has gone below zero, it passes the result to Log, which
 * appends a fixed-width line to a text file. When asked, and the balance is below -0.01, it also
 * calls ChangeDate, which gives that type 3 document the date of a later receipt.
 */
using System;
using System.Windows.Forms;


using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class  RecordInMaterialdocline
    {
        /// <summary>
        /// Types 2 and 4, and any other type, leave the balance unchanged. Example: a type 0 line
        /// of 10 followed by type 3 lines of 4 and 7 gives balances of 10, 6 and -1, so the loop
        /// breaks on the third row. With no rows the balance stays 0 and nothing is logged or
        /// changed.
        /// </summary>
        public static void Write(string matKey, bool changeDate)
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                var cmd = new FbCommand(GetSelect(), conn);
                cmd.Parameters.AddWithValue("@MAT_KEY", matKey ?? string.Empty);
                int year = Global.SettingsData.MatCommCalcYear;

                var reader = cmd.ExecuteReader();
                double value = 0;
                string MDL_TYPE = string.Empty;
                string MDL_MAT_KEY = string.Empty;
	
                string MATERIALDOC_MD_KEY = string.Empty;
                string MD_DATE = string.Empty;

	            // The document key and date are read from each row before the balance check, so
	            // after a break they belong to the row that made the balance negative.
	            while (reader.Read())
	            {
                    MATERIALDOC_MD_KEY = reader["MATERIALDOC_MD_KEY"].ToString();
                    MD_DATE = reader["MD_DATE"].ToString();

                    if (MtConvert.StrToInt(reader["MDL_TYPE"].ToString()) == 0 ||
                        MtConvert.StrToInt(reader["MDL_TYPE"].ToString()) == 1)
                    {
                        value = value + MtConvert.StrToFloatCC(reader["MDL_QTY"].ToString());
                    }
                    else if (MtConvert.StrToInt(reader["MDL_TYPE"].ToString()) == 3)
                    {
                        value = value - MtConvert.StrToFloatCC(reader["MDL_QTY"].ToString());
                    }

                    // Any negative value stops the scan, even a tiny floating-point residue; the
                    // checks after the loop decide whether it is large enough to log or act on.
                    if (value < 0)
                    {
                        MDL_TYPE = reader["MDL_TYPE"].ToString();
                        MDL_MAT_KEY = reader["MDL_MAT_KEY"].ToString();
                        break;
                    }
                }
                reader.Close();
                conn.Dispose();

                // The balance is rounded to three decimals through its "N3" text before comparing,
                // so -0.0004 becomes zero and is not logged, while -0.0006 becomes -0.001 and is.
                if (Convert.ToDecimal(value.ToString("N3")) < 0)
                {
                    Log(MDL_TYPE, MDL_MAT_KEY, MATERIALDOC_MD_KEY, value);
                }

                // Moving the date needs a larger threshold, so a balance such as -0.005 is logged
                // but leaves the date unchanged.
                if (changeDate && value < -0.01)
                    ChangeDate(matKey, MATERIALDOC_MD_KEY, MD_DATE);
            }
        }

        /// <summary>
        /// MD_DATE must parse as a date in the current culture; Write passes the text it read from
        /// the reader. GetSelect orders rows by date and then type, and a type 1 row sorts ahead of
        /// a type 3 row with the same date.
        /// </summary>
        public static void ChangeDate(string matKey, string MD_KEY, string MD_DATE)
        {
            int year = Global.SettingsData.MatCommCalcYear;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                DateTime d = System.Convert.ToDateTime(MD_DATE);
                conn.Open();
                string query = " SELECT MD_DATE FROM MATERIALDOC " +
                               " INNER JOIN MATERIALDOCLINE ON MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID " +
                               " WHERE MD_TYPE = 1 AND MDL_MAT_KEY = @MAT_KEY AND CAST(MD_DATE as DATE) > @MD_DATE AND EXTRACT(YEAR from MD_DATE) = " + year +
                               " ORDER BY MATERIALDOC.MD_DATE";
                var cmd = new FbCommand(query, conn);
                cmd.Parameters.AddWithValue("@MAT_KEY", matKey ?? string.Empty);
                cmd.Parameters.AddWithValue("@MD_DATE", d.Date);
                var reader = cmd.ExecuteReader();
                // Only the first row is used and the query orders by date, so it is the earliest
                // later receipt. Comparing cast dates means a receipt on the same
                // day does not count as later.
                if (reader.Read())
                {
                    // The receipt's date is passed on as the text the reader produced; when no
                    // later receipt exists, the document keeps its date.
                    CollectionParametersSql parameters = new CollectionParametersSql();
                    parameters.Add(new ParametriSql("MD_DATE", reader["MD_DATE"].ToString() ));
                    parameters.Add(new ParametriSql("MD_KEY", MD_KEY));

                    // The MD_TYPE = 3 condition restricts the update to the type 3 document with
                    // this key.
                    SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALDOC SET MD_DATE = @MD_DATE " +
                                                     " WHERE MD_KEY = @MD_KEY AND MD_TYPE = 3", parameters, conn);
                }
                conn.Dispose();
            }
        }
        
        private static string GetSelect()
        {
            int year = Global.SettingsData.MatCommCalcYear;
            return  " SELECT DISTINCT MATERIALDOCLINE.MDL_ID, MATERIALDOCLINE.MDL_MAT_KEY, MATERIALDOCLINE.MDL_QTY, MATERIALDOCLINE.MDL_DISC1, MATERIALDOCLINE.MDL_DISC2, " +
                    " MATERIALDOCLINE.MDL_DISC3, MATERIALDOCLINE.MDL_DISC4, MATERIALDOCLINE.MDL_PRICE, " +
                    " MATERIALDOCLINE.MDL_IDX, MATERIALDOCLINE.MDL_ORDER_NR, MATERIALDOCLINE.MDL_MD_ID, " +
                    " MATERIALDOCLINE.MDL_PRICE_DISC, MATERIALDOCLINE.MDL_VALUE, MATERIALS.MAT_DESC, " +
                    " MATERIALDOCLINE.MDL_MAT_SUPP_NR, MATERIALDOC.MD_STATUS AS MDL_STATUS, " +
                    " MATERIALDOC.MD_TYPE AS MDL_TYPE, MATERIALDOCLINE.MDL_DATE, " +
                    " MATERIALDOC.MD_DELIVERY, MATERIALDOC.MD_DEL_DATE, " +
                    " MATERIALDOC.MD_DOFA_NR, MATERIALDOC.MD_DOFA_DATE, MATERIALDOC.MD_SUPP, " +
                    " MATERIALDOC.MD_KEY as MATERIALDOC_MD_KEY, MATERIALDOC.MD_DATE as MD_DATE, " +
                    " SUPPLIERS.SUPP_NAME1 as MD_SUPP_NAME, " +
                    " MATERIALS.MAT_KEY2 as MAT_KEY2, " +
                    " case " +
                    " when MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NOT NULL " +
                    " THEN MATSUPP.MS_O_UN " +
                    " when MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NULL " +
                    " THEN MATERIALS.MAT_O_UN " +
                    " end as MDL_MAT_O_UN, " +
                    " MATSTOCK.MST_QTY as MST_QTY " +
                    " from " +
                    " MATERIALDOCLINE " +
                    " LEFT OUTER JOIN MATERIALS ON (MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY) " +
                    " INNER JOIN MATERIALDOC ON (MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID) " +
                    " LEFT OUTER JOIN MATSUPP ON (MATERIALDOC.MD_SUPP = MATSUPP.MS_SUPP_KEY) " +
                    " AND (MATERIALS.MAT_KEY = MATSUPP.MS_MAT_KEY) " +
                    " LEFT OUTER JOIN SUPPLIERS ON (MATERIALDOC.MD_SUPP = SUPPLIERS.SUPP_KEY) " +
                    " LEFT OUTER JOIN MATSTOCK ON (MATERIALDOCLINE.MDL_MAT_KEY = MATSTOCK.MST_MAT_KEY) " +
                    " WHERE MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY AND " +
                    " (MATERIALDOC.MD_STATUS = 1 OR MATERIALDOC.MD_STATUS = 2) " +
                    " AND EXTRACT(YEAR from MATERIALDOC.MD_DATE) = " + year +
                    " ORDER BY MATERIALDOC.MD_DATE, MATERIALDOC.MD_TYPE, MATERIALDOC.MD_KEY";
        }

        /// <summary>
        /// Writes the type label cut to 17 characters, the material key and the document key cut to
        /// 40 each, and the value cut to 30. Each field is padded before Substring, so short values
        /// never throw. The MDL_QTY argument carries Write's running balance, not a line quantity.
        /// </summary>
        private static void Log(string MD_TYPE, string MDL_MAT_KEY, string MATERIALDOC_MD_KEY, double MDL_QTY)
        {
            try
            {
                // Combining a single element returns it unchanged, so the file name is simply
                // appended to AppPath, which therefore needs a trailing separator.
                string path = System.IO.Path.Combine(new string[] { Global.Params.AppPath + "DraroLia.MatStockCard.log.txt" });
                string rowtext = GetDesc(MD_TYPE).PadRight(50).Substring(0, 17) + " " +
                                 MDL_MAT_KEY.PadRight(100).Substring(0, 40) + " " +
                                 MATERIALDOC_MD_KEY.PadRight(50).Substring(0, 40) + " " +
                                 MDL_QTY.ToString("N3").PadRight(50).Substring(0, 30);

                System.IO.StreamWriter file = new System.IO.StreamWriter(path, true);
                file.WriteLine(rowtext);
                file.Close();
            }
            catch (System.Exception ex)
            {
                // A write failure is only printed to the console and does not stop Write.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Maps type codes 0 to 4 to fixed labels; any other code gives an empty string, which Log
        /// pads to blanks.
        /// </summary>
        private static string GetDesc(string MD_TYPE)
        {
            if (MD_TYPE == "0") return "Začetno stanje";
            if (MD_TYPE == "1") return "Prevzemnica";
            if (MD_TYPE == "2") return "Rezervacija";
            if (MD_TYPE == "3") return "Razknjižba";
            if (MD_TYPE == "4") return "Temeljnica";
            return "";
        }
    }
}
