/*
 * Builds the stock-on-a-day material report: for a given date it gives one row per material with
 * receipts, issues, quantity and value summed from the start of the configured calculation year.
 * The report is then shown or designed in FastReport, or only a copy of its data is kept.
 * PrintStockOnDay resets the shared flags, then Prepare loads the layout and picks the data
 * source. On the last day of the calculation year, the current MATSTOCK quantities are read
 * directly. On any other date, CalculateStock lists the material keys through GetAllMatKey and
 * replays each material's document lines with GetMatStockData2 on one connection, keeping only
 * each material's final row. The static fields mdDate, error, DtControlCalculate and _report carry
 * state between these steps, so one run must finish before the next starts.
 */
using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using FastReport;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public static class CalcuateStockOnDay
    {
        /// <summary>
        /// Holds a copy of the report data after a run in ControlCalculate mode and is null after
        /// the other modes; Prepare tests it for null to decide whether to make that copy.
        /// </summary>
        public static DataTable DtControlCalculate=null;

        /// <summary>
        /// Row descriptions returned by GetDesc, loaded once through the language support with the
        /// given default text.
        /// </summary>
        public static string InitState = LangSupp.Data.LoadString("MaterialCommerce.InitState", "Začetno stanje");
        public static string Acceptance = LangSupp.Data.LoadString("MaterialCommerce.Acceptance", "Prevzemnica");
        public static string Debiting = LangSupp.Data.LoadString("MaterialCommerce.Debiting", "Razknjižba");
        public static string PrepareDebiting = LangSupp.Data.LoadString("FormInitSate.PrepareDebiting", "Priprava razknjižbe");

        /// <summary>
        /// Set by GetAllMatKey and CalculateStock when a query fails and reset at the start of each
        /// PrintStockOnDay; while it is set, Prepare returns false before the report is used.
        /// </summary>
        private static bool error = false;
        /// <summary>
        /// Date text of the current run, stored by PrintStockOnDay and read by Prepare; it must
        /// parse with Convert.ToDateTime under the current culture, or Prepare reports the
        /// exception.
        /// </summary>
        private static string mdDate;

        /// <summary>
        /// Show and Design open the report viewer or designer; ControlCalculate only fills
        /// DtControlCalculate and then discards the report.
        /// </summary>
        public enum ReportStockTypes
        {
            Show,
            Design,
            ControlCalculate
        }

        /// <summary>
        /// Created anew by each Prepare call and used by PrintStockOnDay only after Prepare returns
        /// true.
        /// </summary>
        private static Report _report;


        public static void PrintStockOnDay(string _mdDate, ReportStockTypes reportStockType)
        {
            try
            {
                mdDate = _mdDate;

                // A null date ends the call before the flags are reset, so DtControlCalculate
                // keeps whatever the previous run left in it.
                if (mdDate == null)
                { return; }
                error = false;
                // The empty table only marks control mode: its non-null value tells Prepare to
                // copy the data, and Prepare then replaces it with that copy.
                if (reportStockType == ReportStockTypes.ControlCalculate)
                {
                    DtControlCalculate = new DataTable();
                }
                else
                {
                    DtControlCalculate = null;
                }

                // Prepare returns false when a query failed, when there are no rows, or when it
                // caught and reported an exception; in each of these cases nothing is shown.
                if (Prepare())
                {
                    switch (reportStockType)
                    {
                        case ReportStockTypes.Show:
                            _report.Show();
                            break;
                        case ReportStockTypes.Design:
                            _report.Design();
                            break;
                        case ReportStockTypes.ControlCalculate:
                            // In control mode the data already sits in DtControlCalculate, so the
                            // report object is dropped without being displayed.
                            _report = null;
                            break;
                    }
                }
            }
            catch (SystemException ex)
            {
                // Exceptions are reported in a message box and are not passed on to the caller.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Vrne true, če je vse pripravljeno za izpis.
        /// </summary>
        private static bool Prepare()
        {
            try
            {
                string frx_file = string.Empty;
                
                // The layout file is looked up in the configured FRX directory; if it is missing,
                // the report stays empty, but the data is still registered and Prepare can still
                // return true.
                frx_file = Path.Combine(Global.Params.FrxPath, "ZalogaNaDan.frx");    //lokalni direktorij

                _report = new Report();
                if (File.Exists(frx_file))
                    _report.Load(frx_file);

                DataTable dt = null;

                // Year-end case: only when the date is day 31 of month 12 and its four-digit year
                // equals MatCommCalcYear is stock read straight from MATSTOCK; the last day of any
                // other year, or any other day, goes through CalculateStock.
                if (Convert.ToDateTime(mdDate).Day.ToString("D2") == "31")
                    if (Convert.ToDateTime(mdDate).Month.ToString("D2")=="12")
                        if (Convert.ToDateTime(mdDate).Year.ToString("D4") == Global.SettingsData.MatCommCalcYear.ToString())
                        {
                            // Only the four columns filled from MATSTOCK are created before
                            // loading; the rest are added afterwards, so every loaded row leaves
                            // them null.
                            dt = new DataTable();
                            dt.Columns.Add("MDL_MAT_KEY", typeof(System.String));
                            dt.Columns.Add("MAT_DESC", typeof(System.String));
                            dt.Columns.Add("Zaloga", typeof(System.Decimal));
                            dt.Columns.Add("Saldo", typeof(System.Decimal));

                            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                            {
                                conn.Open();

                                // Materials with zero quantity are left out, and rows come sorted
                                // by material key.
                                using (FbCommand cmd = new FbCommand(" SELECT MST_MAT_KEY as MDL_MAT_KEY," +
                                                                     "  MAT_DESC," +
                                                                     "  MST_QTY as Zaloga," +
                                                                     "  MST_VALUE as Saldo " +
                                                                     "  FROM MATSTOCK " +
                                                                     "  INNER JOIN MATERIALS ON MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY " +
                                                                     "  WHERE MST_QTY <> 0 " +
                                                                     "  ORDER BY MST_MAT_KEY", conn))
                                {
                                    using (FbDataReader rdr = cmd.ExecuteReader())
                                    {
                                        while (rdr.Read())
                                        {
                                            // Quantity and value pass through ToString before
                                            // Convert.ToDecimal, so a null database value becomes
                                            // empty text, which Convert.ToDecimal rejects with a
                                            // FormatException.
                                            dt.Rows.Add(new object[] {	rdr["MDL_MAT_KEY"].ToString(),
																		rdr["MAT_DESC"].ToString(),
																		Convert.ToDecimal(rdr["Zaloga"].ToString()),
                                                                        Convert.ToDecimal(rdr["Saldo"].ToString())
																	  });
                                        }
                                        rdr.Close();
                                    }
                                }
                            }

                            // These columns give the table the same column names as the replayed
                            // result from CalculateStock, though in a different order; in this
                            // branch they stay null.
                            dt.Columns.Add("StockDate", typeof(System.String));
                            dt.Columns.Add("MD_KEY", typeof(System.String));
                            dt.Columns.Add("MD_DATE", typeof(System.DateTime));
                            dt.Columns.Add("MD_TYPE", typeof(System.Int32));
                            dt.Columns.Add("MDL_QTY", typeof(System.Decimal));
                            dt.Columns.Add("MDL_PRICE_DISC", typeof(System.Decimal));
                            dt.Columns.Add("TOTAL", typeof(System.Decimal));
                            dt.Columns.Add("MDL_DATE", typeof(System.DateTime));
                            dt.Columns.Add("MAT_KEY2", typeof(System.String));
                            dt.Columns.Add("MDL_MAT_O_UN", typeof(System.String));
                            dt.Columns.Add("MATSTOCK_PRICE", typeof(System.Decimal));
                            dt.Columns.Add("Prejem", typeof(System.Decimal));
                            dt.Columns.Add("Oddaja", typeof(System.Decimal));
                            dt.Columns.Add("EndZaloga", typeof(System.Decimal));
                            dt.Columns.Add("V_Breme", typeof(System.Decimal));
                            dt.Columns.Add("V_Dobro", typeof(System.Decimal));
                            dt.Columns.Add("Besedilo", typeof(System.String));
                            dt.Columns.Add("EndSaldo", typeof(System.Decimal));

                            // Clone copies only the schema, and each row is re-added from its
                            // ItemArray, so the control table has its own rows with the same
                            // values.
                            if (DtControlCalculate != null)
                            {
                                DtControlCalculate = dt.Clone();
                                foreach (DataRow row in dt.Rows)
                                {
                                    DtControlCalculate.Rows.Add(row.ItemArray);
                                }
                            }
                        }

                // A date that is not the last day of the calculation year takes the replay path.
                if (dt == null)
                {
                    // CalculateStock reports its own errors and may still return a partial table,
                    // so the copy is made before the error flag is checked.
                    dt = CalculateStock(mdDate);
                    if (DtControlCalculate != null)
                    {
                        DtControlCalculate = dt.Clone();
                        foreach (DataRow row in dt.Rows)
                        {
                            DtControlCalculate.Rows.Add(row.ItemArray);
                        }
                    }
                }

                // The error flag can be set inside CalculateStock or GetAllMatKey even though a
                // table came back, so it is checked before the row count.
                if (error) return false;

                // An empty table ends with an information message; this includes the table without
                // columns that CalculateStock returns when no material keys are found.
                if (dt.Rows.Count == 0)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.NoDataForReport", "Ni podatkov za izpis!"));
                    return false;
                } 
                
                // The data is registered under the name MatStockData, which the layout must use,
                // and enabled so that the report reads it.
                _report.RegisterData(dt, "MatStockData");
                _report.GetDataSource("MatStockData").Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Runs GetMatStockData2 for every non-empty key from GetAllMatKey on one open connection
        /// and gathers the single row each call returns into result2. result2 starts with no
        /// columns, and while it is still empty it is reset to a schema copy of the latest result,
        /// so it takes its columns from the first material and keeps them once a row is added. On
        /// an exception the error flag is set, and the rows gathered so far are returned.
        /// </summary>
        public static DataTable CalculateStock(string mdDate)
        {
            DataTable tabelaKeys = GetAllMatKey(mdDate);

            DataTable result = new DataTable();
            DataTable result2 = new DataTable();

            using (FormProgress Pr = new FormProgress())
            {
                try
                {
                    // The progress window is sized to all keys, but Increment runs only for
                    // non-empty keys.
                    Pr.Init(tabelaKeys.Rows.Count);
                    Pr.Show(false, true);

                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();

                        foreach (DataRow row in tabelaKeys.Rows)
                        {
                            if (!string.IsNullOrEmpty(row["MDL_MAT_KEY"].ToString()))
                            {
                                result = GetMatStockData2(mdDate, row["MDL_MAT_KEY"].ToString(), conn);

                                if (result2.Rows.Count == 0)
                                {
                                    result2 = result.Clone();
                                }

                                if (result.Rows.Count > 0)
                                {
                                    // Values are copied by position and must follow the column
                                    // order of the GetMatStockData2 result; EndSaldo, the last
                                    // column, is not in the array and stays null.
                                    result2.Rows.Add(new object[] {  result.Rows[0]["StockDate"].ToString(),
                                                                         result.Rows[0]["MD_KEY"].ToString(),
							                                             Convert.ToDateTime(result.Rows[0]["MD_DATE"].ToString()),
							                                             result.Rows[0]["MDL_MAT_KEY"].ToString(),
							                                             result.Rows[0]["MD_TYPE"].ToString(),
							                                             result.Rows[0]["MDL_QTY"].ToString(),
							                                             result.Rows[0]["MDL_PRICE_DISC"].ToString(),
							                                             result.Rows[0]["TOTAL"].ToString(),
							                                             result.Rows[0]["MAT_DESC"].ToString(),
							                                             Convert.ToDateTime(result.Rows[0]["MDL_DATE"].ToString()),
							                                             result.Rows[0]["MAT_KEY2"].ToString(),
							                                             result.Rows[0]["MDL_MAT_O_UN"].ToString(),
							                                             result.Rows[0]["MATSTOCK_PRICE"].ToString(),
                                                                         Convert.ToDecimal(result.Rows[0]["Prejem"].ToString()),
                                                                         Convert.ToDecimal(result.Rows[0]["Oddaja"].ToString()),
                                                                         Convert.ToDecimal(result.Rows[0]["Zaloga"].ToString()),
                                                                         Convert.ToDecimal(result.Rows[0]["EndZaloga"].ToString()),
                                                                         Convert.ToDecimal(result.Rows[0]["V_Breme"].ToString()),
                                                                         Convert.ToDecimal(result.Rows[0]["V_Dobro"].ToString()),
                                                                         Convert.ToDecimal(result.Rows[0]["Saldo"].ToString()),
                                                                         result.Rows[0]["Besedilo"].ToString()
                                                                     });
                                }
                                Pr.Increment();
                            }
                        }
                    }
                }
                catch (SystemException ex)
                {
                    error = true;
                    MessageBoxes.ShowErrorException(ex);
                }
            }
            return result2;
        }

        /// <summary>
        /// Potrebno je razcleniti na 2 tabeli, saj je pri vsaki tabeli
        /// lahko kar nekaj tisoč vrstic, delovanje zato upočasnjeno.
        /// </summary>
        private static DataTable GetAllMatKey(string mdDate)
        {
            // The range starts at January 1 of the configured year but ends at mdDate, so a date
            // from an earlier year gives a range that holds no rows.
            int year = Global.SettingsData.MatCommCalcYear;
            // Selects the distinct material keys with lines on documents of status 1 or 2 that are
            // not of the Order type. mdDate goes into the SQL as a text literal with each single
            // quote doubled, so it stays one literal.
            string query = " SELECT DISTINCT '" + mdDate.Replace("'", "''") + "' as StockDate, " +
                           " MDL_MAT_KEY " +
                           " FROM " +
                           " MATERIALDOCLINE " +
                           " LEFT OUTER JOIN MATERIALS ON (MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY) " +
                           " INNER JOIN MATERIALDOC ON (MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID) " +
                           " LEFT OUTER JOIN MATSUPP ON (MATERIALDOC.MD_SUPP = MATSUPP.MS_SUPP_KEY) " +
                           " AND (MATERIALS.MAT_KEY = MATSUPP.MS_MAT_KEY) " +
                           " LEFT OUTER JOIN SUPPLIERS ON (MATERIALDOC.MD_SUPP = SUPPLIERS.SUPP_KEY) " +
                           " LEFT OUTER JOIN MATSTOCK ON (MATSTOCK.MST_MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY) " +
                           " WHERE " +
                           " (MATERIALDOC.MD_STATUS = 1 OR MATERIALDOC.MD_STATUS = 2)" +
                           " and MDL_MAT_KEY is not null"+
                           " AND MATERIALDOC.MD_TYPE <> " + (int)MaterialCommerce.MdTypes.Order + "";

            // filtri
            // od začetka leta do podanega datuma
            DateTime newDateTime = Convert.ToDateTime(mdDate.Trim());
            string mdDateOd = year + "-01-01";
            // The end date is written year-month-day with month and day padded to two digits, so
            // month 3 and day 5 become 03 and 05; BETWEEN includes both end dates.
            string mdDateDo = newDateTime.Year + "-" + newDateTime.Month.ToString().PadLeft(2, '0') + "-" + newDateTime.Day.ToString().PadLeft(2, '0');
            string result = " (MATERIALDOC.MD_DATE BETWEEN '" + mdDateOd + "' AND '" + mdDateDo + "') ";
            query = query + " AND " + result;

            string orderBy = " ORDER BY MDL_MAT_KEY ASC ";
            query = query + orderBy;

            DataTable dt = new DataTable("Result");
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                using (FbCommand cmd = new FbCommand(query, conn))
                {
                    FbDataReader rdr = null;
                    // A Firebird error is shown and flags the run, and the table returned then
                    // holds whatever was loaded before the failure.
                    try
                    {
                        rdr = cmd.ExecuteReader();

                        // DataTable.Load takes its columns from the reader, so the result has
                        // StockDate and MDL_MAT_KEY.
                        dt.Load(rdr);
                    }
                    catch (FbException ex)
                    {
                        error = true;
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Vrne podatke posameznega ključa materiala za podano obdobje.
        /// Pri dolgih materialnih knjigah lahko to traja 3-5 minut in več.
        /// 
        /// Zaloga = PREJEM - ODDAJA
        /// SALDO  = V_BREME - V_DOBRO
        /// </summary>
        private static DataTable GetMatStockData2(string mdDate, string md_key, FbConnection conn)
        {
            int year = Global.SettingsData.MatCommCalcYear;
            // Selects every line of one material in the same status, type and date range as
            // GetAllMatKey, with TOTAL as quantity times MDL_PRICE_DISC. The unit comes from the
            // supplier entry when the line has a supplier number and from the material otherwise,
            // and MATSTOCK_PRICE is the material's stock price.
            string query = " SELECT '" + mdDate.Replace("'", "''") + "' as StockDate, MD_KEY, MD_DATE, MDL_MAT_KEY, MD_TYPE, MDL_QTY, MDL_PRICE_DISC, " +
                           " (MDL_QTY * MDL_PRICE_DISC) AS TOTAL, " +
                           " MAT_DESC, MDL_DATE, MAT_KEY2, " +
                           " CASE " +
                           " WHEN MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NOT NULL " +
                           " THEN MATSUPP.MS_O_UN " +
                           " WHEN MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NULL " +
                           " THEN MATERIALS.MAT_O_UN " +
                           " END as MDL_MAT_O_UN, " +
                           " MATSTOCK.MST_PRICE as MATSTOCK_PRICE " +
                           " FROM " +
                           " MATERIALDOCLINE " +
                           " LEFT OUTER JOIN MATERIALS ON (MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY) " +
                           " INNER JOIN MATERIALDOC ON (MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID) " +
                           " LEFT OUTER JOIN MATSUPP ON (MATERIALDOC.MD_SUPP = MATSUPP.MS_SUPP_KEY) " +
                           " AND (MATERIALS.MAT_KEY = MATSUPP.MS_MAT_KEY) " +
                           " AND (MATERIALDOCLINE.MDL_MAT_SUPP_NR = MATSUPP.MS_SUPP_NR) " +
                           " LEFT OUTER JOIN SUPPLIERS ON (MATERIALDOC.MD_SUPP = SUPPLIERS.SUPP_KEY) " +
                           " LEFT OUTER JOIN MATSTOCK ON (MATSTOCK.MST_MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY) " +
                           " WHERE MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY AND " +
                           " (MATERIALDOC.MD_STATUS = 1 OR MATERIALDOC.MD_STATUS = 2) " +
                           " AND MATERIALDOC.MD_TYPE <> " + (int)MaterialCommerce.MdTypes.Order + "";

            // filtri
            // od začetka leta do podanega datuma
            DateTime newDateTime = Convert.ToDateTime(mdDate.Trim());
            string mdDateOd = year + "-01-01";
            string mdDateDo = newDateTime.Year + "-" + newDateTime.Month.ToString().PadLeft(2, '0') + "-" + newDateTime.Day.ToString().PadLeft(2, '0');
            string result = " (MATERIALDOC.MD_DATE BETWEEN '" + mdDateOd + "' AND '" + mdDateDo + "') ";
            query = query + " AND " + result;

            // The running totals below are built in this order: by document date, then type, then
            // key, so on one date lower type numbers are counted first.
            string orderBy = " ORDER BY MATERIALDOC.MD_DATE, MATERIALDOC.MD_TYPE, MATERIALDOC.MD_KEY ";
            query = query + orderBy;

            DataTable dtAll = new DataTable("AllResult");
            DataTable dt = new DataTable("Result");

            // The connection is shared with CalculateStock and is opened here only if it is not
            // open already.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            using (FbCommand cmd = new FbCommand(query, conn))
            {
                // The material key is passed as a parameter, not joined into the SQL text.
                cmd.Parameters.AddWithValue("@MAT_KEY", md_key);
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    dtAll.Load(rdr);
                    rdr.Close();
                }
            }

            // The computed columns are added after loading, so they start null on every row; dt is
            // cloned after them, so it has the full schema but no rows.
            dtAll.Columns.Add("Prejem", typeof(System.Decimal));
            dtAll.Columns.Add("Oddaja", typeof(System.Decimal));
            dtAll.Columns.Add("Zaloga", typeof(System.Decimal));
            dtAll.Columns.Add("EndZaloga", typeof(System.Decimal));
            dtAll.Columns.Add("V_Breme", typeof(System.Decimal));
            dtAll.Columns.Add("V_Dobro", typeof(System.Decimal));
            dtAll.Columns.Add("Saldo", typeof(System.Decimal));
            dtAll.Columns.Add("Besedilo", typeof(System.String));
            dtAll.Columns.Add("EndSaldo", typeof(System.Decimal));

            dt = dtAll.Clone();

            // zaloga and znesek sum rounded cell values, while endZaloga sums the per-row
            // quantities held in normalCalc and extremCalc. All three run over every row, but only
            // the final row is written to dt, so that row carries the totals from the start of the
            // year up to mdDate.
            double zaloga = 0;
            double znesek = 0;
            double normalCalc = 0;
            double extremCalc = 0;
            double endZaloga = 0;
            double endZnesek = 0;
            int count = 0;
            int numRows = dtAll.Rows.Count;
            foreach (DataRow row in dtAll.Rows)
            {
                count++;
                row["Besedilo"] = GetDesc(row["MD_TYPE"].ToString());
                normalCalc = 0;
                extremCalc = 0;

                // Rows with MD_TYPE 0 or 1 fill the receipt side (Prejem, V_Breme), and rows with
                // 3 fill the issue side (Oddaja, V_Dobro). A row of any other type fills neither
                // side but still counts toward reaching the last row.
                if (VelraLin.MtConvert.StrToInt(row["MD_TYPE"].ToString()) == 0) //V_Breme
                {
                    row["Prejem"] = row["MDL_QTY"];
                    row["V_Breme"] = row["TOTAL"];
                    normalCalc += VelraLin.MtConvert.StrToFloatCC(row["Prejem"].ToString());
                }
                else
                if (VelraLin.MtConvert.StrToInt(row["MD_TYPE"].ToString()) == 1) //V_Breme
                {
                    row["Prejem"] = row["MDL_QTY"];
                    row["V_Breme"] = row["TOTAL"];
                    normalCalc += VelraLin.MtConvert.StrToFloatCC(row["Prejem"].ToString());
                }
                else
                if (VelraLin.MtConvert.StrToInt(row["MD_TYPE"].ToString()) == 3) //V_Dobro
                {
                    row["Oddaja"] = row["MDL_QTY"];
                    row["V_Dobro"] = row["TOTAL"];
                    extremCalc += VelraLin.MtConvert.StrToFloatCC(row["Oddaja"].ToString());
                }

                // Each row adds its receipt minus its issue, each rounded to six decimals, so
                // Zaloga holds the running quantity and Saldo the running value.
                zaloga += Math.Round(VelraLin.MtConvert.StrToFloatCC(row["Prejem"].ToString()), 6) -
                                     Math.Round(VelraLin.MtConvert.StrToFloatCC(row["Oddaja"].ToString()), 6);
                row["Zaloga"] = Math.Round(zaloga, 6);

                znesek += Math.Round(VelraLin.MtConvert.StrToFloatCC(row["V_Breme"].ToString()), 6) -
                                     Math.Round(VelraLin.MtConvert.StrToFloatCC(row["V_Dobro"].ToString()), 6);
                row["Saldo"] = Math.Round(znesek, 6);

                double mat_price = Math.Round(VelraLin.MtConvert.StrToFloatCC(row["MATSTOCK_PRICE"].ToString()), 6);

                // EndZaloga uses the quantities kept by the branch above, and EndSaldo values that
                // quantity at the stock price. For example, a receipt of 10 and then an issue of 4
                // give EndZaloga 10 and then 6, and with MATSTOCK_PRICE 2.5 the EndSaldo becomes
                // 15.
                endZaloga += normalCalc - extremCalc;
                row["EndZaloga"] = endZaloga;
                row["EndSaldo"] = endZaloga * mat_price;

                // Only the material's last row becomes output, so dt holds at most one row, and
                // none when the material has no lines.
                if (count == numRows)
                {
                    // Blank cells are set to 0 first, because Convert.ToDecimal rejects empty text
                    // in the output row built below.
                    if (row["Prejem"].ToString() == string.Empty)
                    {
                        row["Prejem"] = 0;
                    }
                    if (row["Oddaja"].ToString() == string.Empty)
                    {
                        row["Oddaja"] = 0;
                    }
                    if (row["Zaloga"].ToString() == string.Empty)
                    {
                        row["Zaloga"] = 0;
                    }
                    if (row["EndZaloga"].ToString() == string.Empty)
                    {
                        row["EndZaloga"] = 0;
                    }
                    if (row["V_Breme"].ToString() == string.Empty)
                    {
                        row["V_Breme"] = 0;
                    }
                    if (row["V_Dobro"].ToString() == string.Empty)
                    {
                        row["V_Dobro"] = 0;
                    }
                    if (row["Saldo"].ToString() == string.Empty)
                    {
                        row["Saldo"] = 0;
                    }
                    if (row["MDL_QTY"].ToString() == string.Empty)
                    {
                        row["MDL_QTY"] = 0;
                    }
                    if (row["MDL_PRICE_DISC"].ToString() == string.Empty)
                    {
                        row["MDL_PRICE_DISC"] = 0;
                    }
                    if (row["TOTAL"].ToString() == string.Empty)
                    {
                        row["TOTAL"] = 0;
                    }
                    if (row["MATSTOCK_PRICE"].ToString() == string.Empty)
                    {
                        row["MATSTOCK_PRICE"] = 0;
                    }

                    // The output Saldo is replaced by stock price times quantity, with the price
                    // rounded to 10 decimals, the quantity to 3 and the product to 6; for example,
                    // price 2.5 and Zaloga 6 give 15.
                    row["Saldo"] = Math.Round(Math.Round(VelraLin.MtConvert.StrToFloatCC(row["MATSTOCK_PRICE"].ToString()), 10) *
                                              Math.Round(VelraLin.MtConvert.StrToFloatCC(row["Zaloga"].ToString()), 3), 6);
                    // Values are added by position and must follow the column order of dt;
                    // EndSaldo is the one column not given, so it stays null.
                    dt.Rows.Add(new object[] {row["StockDate"].ToString(),
                                              row["MD_KEY"].ToString(),
							                  Convert.ToDateTime(row["MD_DATE"].ToString()),
							                  row["MDL_MAT_KEY"].ToString(),
							                  row["MD_TYPE"].ToString(),
							                  row["MDL_QTY"].ToString(),
							                  row["MDL_PRICE_DISC"].ToString(),
							                  row["TOTAL"].ToString(),
							                  row["MAT_DESC"].ToString(),
							                  Convert.ToDateTime(row["MDL_DATE"].ToString()),
							                  row["MAT_KEY2"].ToString(),
							                  row["MDL_MAT_O_UN"].ToString(),
							                  row["MATSTOCK_PRICE"].ToString(),
                                              Convert.ToDecimal(row["Prejem"].ToString()),
                                              Convert.ToDecimal(row["Oddaja"].ToString()),
                                              Convert.ToDecimal(row["Zaloga"].ToString()),
                                              Convert.ToDecimal(row["EndZaloga"].ToString()),
                                              Convert.ToDecimal(row["V_Breme"].ToString()),
                                              Convert.ToDecimal(row["V_Dobro"].ToString()),
                                              Convert.ToDecimal(row["Saldo"].ToString()),
                                              row["Besedilo"].ToString()
					                         });
                }
            }

            return dt;
        }

        /// <summary>
        /// Matches the text of a document type number against the decimal text of each enum value;
        /// any other value, including empty text, gives an empty string.
        /// </summary>
        public static string GetDesc(string MD_TYPE)
        {
            if (MD_TYPE == Convert.ToString((int)MaterialCommerce.MdTypes.InitState)) //V_Breme
            {
                return InitState;
            }
            if (MD_TYPE == Convert.ToString((int)MaterialCommerce.MdTypes.Acceptance)) //V_Breme
            {
                return Acceptance;
            }
            if (MD_TYPE == Convert.ToString((int)MaterialCommerce.MdTypes.Debiting)) //V_Dobro
            {
                return Debiting;
            }
            return "";
        }
    }
}
