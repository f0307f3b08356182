/*
 * Fills FastReport templates with Firebird query results and then opens the designer, shows a
 * preview or exports a PDF. Callers first set the public static fields (Order, UseCustomer,
 * CustomerKey, ProformaInv, ReportArt, FromDate, ToDate). Each entry method then copies its
 * arguments into private statics, creates a fresh report and calls a Prepare method. That method
 * loads the template file if it exists and registers the data sources the template reads:
 * CompanyData, CustomerData, PositionData, OrderData, MasterData, MasterData2, TimesData and
 * Title. Query failures set the shared error flag through ref parameters, and the Prepare method
 * then returns false so nothing is shown.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;


namespace MelbeMex
{
    public static class Print
    {
        /// <summary>
        /// The single report instance used by all methods; every entry method replaces it before
        /// preparing, so the Prepare methods and AddReportTitle always act on the report of the
        /// latest call.
        /// </summary>
        private static FastReport.Report report;

        /// <summary>
        /// Template file to load; when no file exists at this path the new report stays empty.
        /// Export reuses this field for the PDF output path.
        /// </summary>
        private static string reportPath;
        /// <summary>
        /// Main query, run by GetData in Prepare and Prepare2 (after filtering when ReportArt is
        /// 4).
        /// </summary>
        private static string propQuery;
        /// <summary>
        /// Second query; only Prepare2 runs it, and only when it is non-empty, as MasterData2.
        /// </summary>
        private static string propQuery2;
        /// <summary>
        /// Written into the Title source, either through AddReportTitle or, for ReportArt 4, as
        /// REPORT_NAME in the title query.
        /// </summary>
        private static string reportName;


        /// <summary>
        /// Only read by Prepare2 when ReportArt is 4; FromDate must be parsable by
        /// Convert.ToDateTime unless both fields are blank, null or a single space.
        /// </summary>
        public static string FromDate;
        public static string ToDate;

        /// <summary>
        /// Resets error first because GetData and PrintMaterials only ever set it to true; a true
        /// left over from an earlier call would make Prepare return false straight away.
        /// </summary>
        public static void Design(string ReportPath, string PropQuery, string PropQuery2, string ReportName)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                propQuery2 = PropQuery2;
                report = new FastReport.Report();
                order = Order;
                reportName = ReportName;

                // The designer opens only when every data source was registered without an error.
                if (Prepare())
                {
                    report.Design();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Same preparation as Design, but shows the prepared report with ShowEx instead of the
        /// designer.
        /// </summary>
        public static void Preview(string ReportPath, string PropQuery, string PropQuery2, string ReportName)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                propQuery2 = PropQuery2;
                report = new FastReport.Report();
                order = Order;
                reportName = ReportName;

                if (Prepare())
                {
                    report.ShowEx();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Runs the same Prepare as Preview, then writes the result to a temporary PDF and opens
        /// it.
        /// </summary>
        public static void Export(string ReportPath, string PropQuery, string PropQuery2)
        {
            try
            {
                FastReport.Export.Pdf.PDFExport pdf = new FastReport.Export.Pdf.PDFExport();
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                propQuery2 = PropQuery2;
                report = new FastReport.Report();
                order = Order;

                if (Prepare())
                {
                    // GetTempFileName creates an empty .tmp file and returns its path; Combine
                    // with one element returns that path unchanged.
                    reportPath = System.IO.Path.Combine(new string[] { System.IO.Path.GetTempFileName() });
                    string ext = System.IO.Path.GetExtension(reportPath);
                    // Replace swaps the extension text, e.g. C:\Temp\tmp1A2B.tmp becomes
                    // C:\Temp\tmp1A2B.pdf; the empty .tmp file stays on disk.
                    reportPath = reportPath.Replace(ext, ".pdf");
                    report.Export(pdf, reportPath);
                    // Passing the PDF path to explorer.exe opens it with the handler registered
                    // for .pdf files.
                    System.Diagnostics.Process.Start("explorer.exe", reportPath);
                }
            }
            catch (SystemException exc)
            {

                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Registers CompanyData and Title, then CustomerData when UseCustomer is set, then either
        /// computed proforma PositionData or plain PositionData plus OrderData.
        /// </summary>
        private static bool Prepare()
        {
            try
            {
                if (System.IO.File.Exists(reportPath))
                {
                    report.Load(reportPath);
                }

                DataTable dtCompanyData = PrintMaterials.GetCompanyData(ref error);
                report.RegisterData(dtCompanyData, "CompanyData");
                report.GetDataSource("CompanyData").Enabled = true;
                // Title is registered before the error check, so it is added even when company
                // data failed.
                AddReportTitle(reportName);

                if (error)
                {
                    return false;
                }

                if (UseCustomer)
                {
                    if (string.IsNullOrEmpty(CustomerKey))
                    {
                        // An empty key becomes "-99", and that value stays in the public field for
                        // later calls.
                        CustomerKey = "-99";
                    }

                    DataTable dtCustomerData = PrintMaterials.GetCustomerData(CustomerKey, ref error);

                    if (error)
                    {
                        return false;
                    }

                    report.RegisterData(dtCustomerData, "CustomerData");
                    report.GetDataSource("CustomerData").Enabled = true;
                }



                // The proforma branch derives net and VAT amounts per row and registers no
                // OrderData source.
                if (ProformaInv)
                {
                    DataTable resultTable = GetData(propQuery, ref error);
                    resultTable.Columns.Add("VAT", typeof(decimal));
                    resultTable.Columns.Add("TOTAL", typeof(decimal));
                    resultTable.Columns.Add("CALCVAT", typeof(decimal));
                    int i = 0;
                    // Clone copies the schema, including the three added columns but no rows, so
                    // each imported row sits at index i in the new table.
                    DataTable dtPositionData = resultTable.Clone();
                    foreach (DataRow dr in resultTable.Rows)
                    {
                        dtPositionData.ImportRow(dr);
                        // Net amount from the gross ADI_VALUE and the rate ADI_VAT in percent: 122
                        // / (1 + 22 / 100) = 100.
                        dtPositionData.Rows[i]["TOTAL"] = VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["ADI_VALUE"].ToString(),0) / (1 + VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["ADI_VAT"].ToString(),0) / 100.00);
                        // VAT is gross minus net, read back from the TOTAL just stored: 122 - 100
                        // = 22.
                        dtPositionData.Rows[i]["VAT"] = VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["ADI_VALUE"].ToString(),0) - VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["TOTAL"].ToString(),0);
                        // CALCVAT is the VAT share of the gross value in percent, 22 * 100 / 122 ≈
                        // 18.03, not the nominal rate. A zero or empty ADI_VALUE gives 0.
                        dtPositionData.Rows[i]["CALCVAT"] = VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["ADI_VALUE"].ToString(),0) == 0 ? 0 : (VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["VAT"].ToString(),0) * 100) / VelraLin.MtConvert.StrToFloatCC(dtPositionData.Rows[i]["ADI_VALUE"].ToString(),0);
                        i++;
                    }


                    report.RegisterData(dtPositionData, "PositionData");
                    report.GetDataSource("PositionData").Enabled = true;


                    return true;
                }
                else
                {

                    DataTable dtPositionData;
                    dtPositionData = GetData(propQuery, ref error);

                    if (error)
                    {
                        return false;
                    }

                    report.RegisterData(dtPositionData, "PositionData");
                    report.GetDataSource("PositionData").Enabled = true;

                    // OrderData joins workers, customers and projects to the one order whose key
                    // is the copied order value, embedded as text through Quoted().
                    DataTable dtOrderData = GetData(" SELECT * FROM ORDERS " +
                                                    $" LEFT OUTER JOIN WORKERS ON (WORKERS.WORK_KEY = ORDERS.OR_WORK_OFFER) " +
                                                    $" LEFT OUTER JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = ORDERS.OR_CUST) " +
                                                    $" LEFT OUTER JOIN PROJECTS ON (PROJECTS.PR_KEY = ORDERS.OR_PROJECT) " +
                                                    $" WHERE OR_KEY = {order.Quoted()}", ref error);

                    if (error)
                    {
                        return false;
                    }
                    report.RegisterData(dtOrderData, "OrderData");
                    report.GetDataSource("OrderData").Enabled = true;

                    return true;
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
                return false;
            }
        }

        /// <summary>
        /// Like Design, but prepares in Design mode so a template can be opened even when the
        /// master query returns no rows.
        /// </summary>
        public static void Design2(string ReportPath, string PropQuery, string PropQuery2, string ReportName)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                propQuery2 = PropQuery2;
                report = new FastReport.Report();
                order = Order;
                reportName = ReportName;

                if (Prepare2(ReportType.Design))
                {
                    report.Design();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Prepare2 in Show mode returns false for an empty master table, so then no preview
        /// appears and only the no-data message below is shown.
        /// </summary>
        public static void Preview2(string ReportPath, string sPropQuery, string sPropQuery2, string ReportName)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = sPropQuery;
                propQuery2 = sPropQuery2;
                report = new FastReport.Report();
                // Order is copied into order, so the OrderData query in Prepare2 uses the current key.
                order = Order;
                reportName = ReportName;

                if (Prepare2(ReportType.Show))
                {
                    report.Show();
                }

                // MasterData is a static field, which is why its row count can still be read here
                // after Prepare2 has returned.
                if (MasterData != null && MasterData.Rows.Count == 0)
                {
                    MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.NoDataReport", "Za izpis ni razpoložljivih podatkov!"));
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Filled by Prepare2; MasterData2 is only replaced when propQuery2 is non-empty and
        /// otherwise keeps the table of an earlier call.
        /// </summary>
        private static DataTable MasterData = null;
        private static DataTable MasterData2 = null;
        /// <summary>
        /// Design lets an empty master table through; Show makes Prepare2 return false for it.
        /// </summary>
        private enum ReportType{Design, Show}

        /// <summary>
        /// ReportArt 4 builds a times report (filtered TimesData plus a Title from SQL); any other
        /// value builds MasterData, optional MasterData2, OrderData, CompanyData and Title.
        /// </summary>
        private static bool Prepare2(ReportType reportType)
        {
            try
            {
                if (System.IO.File.Exists(reportPath))
                {
                    report.Load(reportPath);
                }

                MasterData = new DataTable();


                if (ReportArt == 4)
                {
                    int neudel;
                    propQuery = PrintTimes.CreateFilter(propQuery, null, null, null, null, null, null, null);
                    MasterData = GetData(propQuery, ref error);

                    if (error)
                    {
                        return false;
                    }
                    report.RegisterData(MasterData, "TimesData");
                    report.GetDataSource("TimesData").Enabled = true;

                    // Blank dates become DateTime.MinValue as text so the conversion below has a
                    // parsable value; the replacement is written back into the public fields.
                    if (FromDate == " " && ToDate == " " || (FromDate == null && ToDate == null) || (FromDate == "" && ToDate == ""))
                    {
                        FromDate = Convert.ToString(DateTime.MinValue);
                        ToDate = Convert.ToString(DateTime.MinValue);
                    }

                    // Maps DayOfWeek to Monday = 1 through Sunday = 7, since Sunday is 0 in .NET:
                    // Wednesday gives 3, Sunday gives 7, and DateTime.MinValue, a Monday, gives 1.
                    neudel = Convert.ToDateTime(FromDate).DayOfWeek == 0 ? 7 : (int)Convert.ToDateTime(FromDate).DayOfWeek;
                    // RDB$DATABASE has exactly one row, so this select yields one Title row
                    // holding the dates, BEGIN_DAY and the report name as constants.
                    DataTable dtTitle = GetData("SELECT " + FromDate.Quoted() + " AS DATE_FROM, " + ToDate.Quoted() + " AS DATE_TO,  " + neudel + " AS BEGIN_DAY,  "
                        + reportName.Quoted() + " AS REPORT_NAME " + " FROM RDB$DATABASE ", ref error);
                    report.RegisterData(dtTitle, "Title");
                    report.GetDataSource("Title").Enabled = true;
                }
                else
                {
                    MasterData = GetData(propQuery, ref error);

                    if (error)
                    {
                        return false;
                    }
                    report.RegisterData(MasterData, "MasterData");
                    report.GetDataSource("MasterData").Enabled = true;

                    if (!string.IsNullOrEmpty(propQuery2))
                    {
                        MasterData2 = GetData(propQuery2, ref error);
                        report.RegisterData(MasterData2, "MasterData2");
                        report.GetDataSource("MasterData2").Enabled = true;
                    }

                    DataTable dtOrderData = null;
                    // Without an order key the template gets one ORDERS row, whichever the
                    // database returns first, since the query has no ORDER BY.
                    if (string.IsNullOrEmpty(order))
                    {
                        dtOrderData = GetData(" SELECT FIRST 1 * FROM ORDERS " +
                                              $" LEFT JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = ORDERS.OR_CUST) " +
                                              $" LEFT JOIN PROJECTS ON (PROJECTS.PR_KEY = ORDERS.OR_PROJECT) ", ref error);
                    }
                    else
                    {
                        dtOrderData = GetData(" SELECT * FROM ORDERS " +
                                              $" LEFT JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = ORDERS.OR_CUST) " +
                                              $" LEFT JOIN PROJECTS ON (PROJECTS.PR_KEY = ORDERS.OR_PROJECT) " +
                                              $" WHERE OR_KEY = {order.Quoted()}", ref error);
                    }
                    report.RegisterData(dtOrderData, "OrderData");
                    report.GetDataSource("OrderData").Enabled = true;

                    DataTable dtCompanyData = PrintMaterials.GetCompanyData(ref error);
                    report.RegisterData(dtCompanyData, "CompanyData");
                    report.GetDataSource("CompanyData").Enabled = true;
                    AddReportTitle(reportName);


                    // error accumulates over all the queries above, so a failure in MasterData2,
                    // OrderData or company data is caught here, after everything has been
                    // registered.
                    if (error)
                    {
                        return false;
                    }
                }

                // For ReportArt 4, MasterData holds the times table, so an empty times result also
                // stops the preview.
                if (reportType == ReportType.Show && MasterData != null && MasterData.Rows.Count == 0) return false;

                return true;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
                return false;
            }
        }

        /// <summary>
        /// Takes ready-made tables instead of queries; the query fields and order are left
        /// untouched.
        /// </summary>
        public static void Preview3(string ReportPath, DataTable masterData, DataTable orderData, DataTable masterData2, string ReportName)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                report = new FastReport.Report();
                reportName = ReportName;

                if (Prepare3(masterData, orderData, masterData2, reportName))
                {
                    report.Show();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Registers the given tables under the same names Prepare2 uses, so the same templates can
        /// be used; it returns true whenever no exception is thrown.
        /// </summary>
        private static bool Prepare3(DataTable masterData, DataTable orderData, DataTable masterData2, string reportName)
        {
            try
            {
                if (System.IO.File.Exists(reportPath))
                {
                    report.Load(reportPath);
                }

                report.RegisterData(masterData, "MasterData");
                report.GetDataSource("MasterData").Enabled = true;

                report.RegisterData(masterData2, "MasterData2");
                report.GetDataSource("MasterData2").Enabled = true;

                report.RegisterData(orderData, "OrderData");
                report.GetDataSource("OrderData").Enabled = true;

                DataTable dtCompanyData = PrintMaterials.GetCompanyData(ref error);
                report.RegisterData(dtCompanyData, "CompanyData");
                report.GetDataSource("CompanyData").Enabled = true;
                AddReportTitle(reportName);

                return true;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
                return false;
            }
        }


        /// <summary>
        /// Opens a new connection for each query and loads every row into a table named Result. On
        /// an FbException it sets Error and shows the message but still returns the table, which
        /// may be empty; it never resets Error, and other exceptions reach the caller's catch.
        /// </summary>
        private static DataTable GetData(string query, ref bool Error)
        {
            DataTable ret = new DataTable("Result");
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    using (FbCommand cmd = new FbCommand(query, conn))
                    {
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            ret.Load(reader);
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (FbException exc)
            {
                Error = true;
                MessageBoxes.ShowErrorException(exc);
            }

            return ret;
        }


        /// <summary>
        /// Builds a one-row, one-column table so the template can print the report name from the
        /// Title source.
        /// </summary>
        private static void AddReportTitle(string reportName)
        {
            DataTable dtTitle = new DataTable();
            dtTitle.Columns.Add("REPORT_NAME", System.Type.GetType("System.String"));

            DataRow dr = dtTitle.NewRow();
            dr["REPORT_NAME"] = reportName;
            dtTitle.Rows.Add(dr);

            report.RegisterData(dtTitle, "Title");
            report.GetDataSource("Title").Enabled = true;
        }


        /// <summary>
        /// The lines of an order confirmation (MELUDN rows of MDN_AB_KEY) with its header and the
        /// customer. The confirmation key is the parameter @KEY, bound by the caller that runs it;
        /// the header names the customer.
        /// </summary>
        public static string GetSql(string abKey, string custKey)
        {
            // Rows come sorted by MDN_OR_KEY, then MDN_PODBOJ, then MDN_POS_KEY, so the lines of
            // each order stay together.
            return " SELECT * FROM MELUDN " +
                   " JOIN MELUAB ON (MELUAB.MAB_KEY = MELUDN.MDN_AB_KEY) " +
                   " LEFT OUTER JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = MELUAB.MAB_CUST) " +
                   " WHERE MDN_AB_KEY = @KEY ORDER BY MDN_OR_KEY, MDN_PODBOJ, MDN_POS_KEY";
        }

        /// <summary>
        /// "_DEU" for a customer in a German-speaking country (CUST_COUNTRY_K DE, AT or CH),
        /// otherwise "".
        /// </summary>
        public static string GetCustomerLanguage(string custKey)
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            using (FbCommand cmd = new FbCommand("SELECT CUST_COUNTRY_K FROM CUSTOMERS WHERE CUST_KEY = @CUST_KEY", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@CUST_KEY", custKey);
                // ExecuteScalar returns null when no customer row exists and DBNull for a null
                // column; Convert.ToString turns both into an empty string, so either case gives
                // "". Trim and ToUpper let a value such as "at " still match.
                string country = (Convert.ToString(cmd.ExecuteScalar()) ?? "").Trim().ToUpper();
                return country == "DE" || country == "AT" || country == "CH" ? "_DEU" : "";
            }
        }

        /// <summary>
        /// Shared by every Prepare method and GetData; the entry methods reset it to false, and
        /// only failures set it to true.
        /// </summary>
        private static bool error = false;
        private static string order = string.Empty;
        /// <summary>
        /// This class never resets the public settings, so each keeps its value for every later
        /// call until a caller changes it; ReportArt 4 is the only value Prepare2 checks for.
        /// </summary>
        public static bool UseCustomer = false;
        public static string CustomerKey = string.Empty;
        public static bool ProformaInv=false;
        public static string Order=string.Empty;
        public static int ReportArt = 0;
    }
}
