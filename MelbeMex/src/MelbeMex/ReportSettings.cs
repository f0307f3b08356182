/*
 * Reads report definitions from the LISTS table of the Firebird database named by
 * Global.DB.ConnectionString. Each lookup opens its own connection, runs one query against a
 * single report row or a set of rows chosen by LIST_ART, and returns a default value when nothing
 * matches. Several methods pick a name column from Global.Params.Language. GetReportSql is the
 * most involved: it loads the two stored SQL texts as UTF-8, rewrites them in Run mode, warns the
 * user when both are empty, and substitutes placeholder words when called from a list form.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Text;
using System.Collections.Generic;

namespace MelbeMex
{
    public static class ReportSettings
    {
        /// <summary>
        /// One entry of a report list, pairing the LISTS row id with the name shown in the current
        /// language.
        /// </summary>
        public class Report
        {
            public int ListId { get; set; }
            public string ListName { get; set; }
        }
        /// <summary>
        /// Finds the LIST_FRX of the first row whose LIST_ART equals the enum's integer value and
        /// whose LIST_TYPE equals typeReport; returns an empty string when no row matches.
        /// </summary>
        public static string GetReportFrx(ReportTypes reportTypes, int typeReport)
        {
            string reportFrx = string.Empty;
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand(" SELECT LIST_FRX " +
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ART = " + (int)reportTypes +
                                                    " AND LIST_TYPE = " + typeReport, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        // Only the first row is read, so if several rows share the same art and
                        // type, which one wins depends on the order the database returns them in.
                        if (fbDataReader.Read())
                        {
                            reportFrx = fbDataReader["LIST_FRX"].ToString();
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return reportFrx;
        }
        /// <summary>
        /// Same lookup as the overload above, but selects the row by its LIST_ID; returns an empty
        /// string when the id does not exist.
        /// </summary>
        public static string GetReportFrx(int id)
        {
            string reportFrx = string.Empty;
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand(" SELECT LIST_FRX " +
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ID = " + id, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        if (fbDataReader.Read())
                        {
                            reportFrx = fbDataReader["LIST_FRX"].ToString();
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return reportFrx;
        }
        /// <summary>
        /// Builds one Report per LISTS row of the given art, in the order the rows are read, taking
        /// the name from the column for the current language.
        /// </summary>
        public static List<Report> GetListReportByType(ReportTypes reportTypes)
        {
            List<Report> lReport = new List<Report>();
            string column_name = string.Empty;
            // Language holds a single value, so at most one of these branches sets the column. For
            // English the query becomes SELECT LIST_ID, LIST_NAME_ENG FROM LISTS WHERE LIST_ART =
            // n.
            if (Global.Params.Language == Languages.Slovenski)
            {
                column_name = "LIST_NAME_SLO";
            }
            if (Global.Params.Language == Languages.Hrvatski)
            {
                column_name = "LIST_NAME_HRV";
            }
            if (Global.Params.Language == Languages.Deutsch)
            {
                column_name = "LIST_NAME_DEU";
            }
            if (Global.Params.Language == Languages.English)
            {
                column_name = "LIST_NAME_ENG";
            }
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand(" SELECT LIST_ID, " + column_name + 
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ART = " + (int)reportTypes, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        while (fbDataReader.Read())
                        {
                            Report r = new Report();
                            r.ListId = MtConvert.StrToInt(fbDataReader["LIST_ID"].ToString());
                            // The value is read through the same column name that was put into the
                            // SELECT, so the two must stay in step.
                            r.ListName = fbDataReader[column_name].ToString();
                            lReport.Add(r);
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return lReport;
        }
        /// <summary>
        /// Returns LIST_TYPE for the given report id, or 0 when no row is found.
        /// </summary>
        public static int GetReportType(int id)
        {
            int reportType = 0;
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand(" SELECT LIST_TYPE " +
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ID = " + id, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        if (fbDataReader.Read())
                        {
                            reportType = MtConvert.StrToInt(fbDataReader["LIST_TYPE"].ToString());
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return reportType;
        }
        /// <summary>
        /// Returns LIST_ART for the given report id, or 0 when no row is found; the value matches
        /// the integer form of ReportTypes used by GetReportFrx and GetListReportByType.
        /// </summary>
        public static int GetReportArt(int id)
        {
            int reportArt = 0;
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand(" SELECT LIST_ART " +
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ID = " + id, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        if (fbDataReader.Read())
                        {
                            reportArt = MtConvert.StrToInt(fbDataReader["LIST_ART"].ToString());
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return reportArt;
        }
        /// <summary>
        /// Reads the LIST_ADD_EMPTY flag of a report, converted with MtConvert.StrToBool; returns
        /// false when the id has no row.
        /// </summary>
        public static bool GetReportPropertyListAddEmpty(int id)
        {
            bool list_add_empty = false;
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand(" SELECT LIST_ADD_EMPTY " +
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ID = " + id, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        if (fbDataReader.Read())
                        {
                            list_add_empty = MtConvert.StrToBool(fbDataReader["LIST_ADD_EMPTY"].ToString());
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return list_add_empty;
        }
        /// <summary>
        /// Looks up a report's name in the current language, either by listId or, when frx is
        /// non-empty, by LIST_FRX. The frx lookup takes priority over listId.
        /// </summary>
        public static string GetReportName(int? listId = null, string frx = null)
        {
            string reportName = string.Empty;
            // reportName first holds the column name. After a row is read, the same variable is
            // overwritten with the value of that column.
            if (Global.Params.Language == Languages.Slovenski)
            {
                reportName = "LIST_NAME_SLO";
            }
            if (Global.Params.Language == Languages.Hrvatski)
            {
                reportName = "LIST_NAME_HRV";
            }
            if (Global.Params.Language == Languages.Deutsch)
            {
                reportName = "LIST_NAME_DEU";
            }
            if (Global.Params.Language == Languages.English)
            {
                reportName = "LIST_NAME_ENG";
            }
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                // When listId is null, the concatenation adds nothing after LIST_ID =. This query
                // is replaced below whenever frx is given.
                var cmd = " SELECT " + reportName +
                          " FROM LISTS " +
                          " WHERE LIST_ID = " + listId ;

                if (!string.IsNullOrEmpty(frx))
                {
                    cmd = " SELECT " + reportName +
                        " FROM LISTS " +
                        " WHERE LIST_FRX = @frx";
                }

                using (FbCommand fbCommand = new FbCommand(cmd, fbConnection))
                {
                    // The parameter is added only in the frx branch, because only that query text
                    // contains @frx.
                    if (!string.IsNullOrEmpty(frx))
                    {
                        fbCommand.Parameters.AddWithValue("@frx", frx);
                    }
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        if (fbDataReader.Read())
                        {
                            reportName = fbDataReader[reportName].ToString();
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            return reportName;
        }

        /// <summary>
        /// Fills sql1 and sql2 from the LIST_SQL1 and LIST_SQL2 blobs of the report. In Run mode it
        /// rewrites them, and when fromListForm is true it replaces placeholders. It returns false
        /// after showing a message when both texts are empty, and true otherwise. The caller's
        /// values of sql1 and sql2 stay as they were for any blob column that is empty.
        /// </summary>
        public static bool GetReportSql(int id, ref string sql1, ref string sql2, ReportDesignShow designShowReport, bool? fromListForm = null, string orKey = "")
        {
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                fbConnection.Open();
                string reportName = string.Empty;
                using (FbCommand fbCommand = new FbCommand(" SELECT * " +
                                                    " FROM LISTS " +
                                                    " WHERE LIST_ID = " + id, fbConnection))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {

                        if (fbDataReader.Read())
                        {
                            byte[] buffer1 = null;
                            // An empty ToString result is used to skip the cast. Only non-empty
                            // blobs are cast to byte[] and decoded as UTF-8.
                            if (fbDataReader["LIST_SQL1"].ToString() != string.Empty)
                            {
                                buffer1 = (byte[])fbDataReader["LIST_SQL1"];
                                sql1 = Encoding.UTF8.GetString(buffer1, 0, buffer1.Length);
                            }
                            byte[] buffer2 = null;
                            if (fbDataReader["LIST_SQL2"].ToString() != string.Empty)
                            {
                                buffer2 = (byte[])fbDataReader["LIST_SQL2"];
                                sql2 = Encoding.UTF8.GetString(buffer2, 0, buffer2.Length);
                            }
                            if (designShowReport == ReportDesignShow.Run)
                            {
                                #region Calculated field [ dh_mat.mat_nr || '-' || dh_mat.mat_material] AS MAT1, 
                                // For SQL containing square brackets without GROUP BY, everything
                                // from the first WHERE onward is cut off. For example, SELECT [a]
                                // FROM T WHERE x=1 becomes SELECT [a] FROM T.
                                if (sql1.Contains("[") || sql1.Contains("]"))
                                {
                                    if (!sql1.ToUpper().Contains("GROUP BY") && sql1.ToUpper().Contains("WHERE"))
                                    {
                                        sql1 = sql1.Substring(0, sql1.ToUpper().IndexOf("WHERE"));
                                    }
                                }
                                if (sql2.Contains("[") || sql2.Contains("]"))
                                {
                                    if (!sql2.ToUpper().Contains("GROUP BY") && sql2.ToUpper().Contains("WHERE"))
                                    {
                                        sql2 = sql2.Substring(0, sql2.ToUpper().IndexOf("WHERE"));
                                    }
                                }
                                // With GROUP BY present, only the part between WHERE and GROUP BY
                                // is removed. For example, SELECT [a] FROM T WHERE x=1 GROUP BY a
                                // becomes SELECT [a] FROM T  GROUP BY a. This check and the one
                                // above require opposite GROUP BY conditions, so at most one of
                                // them changes a given text.
                                if (sql1.Contains("[") || sql1.Contains("]"))
                                {
                                    if (sql1.ToUpper().Contains("GROUP BY") && sql1.ToUpper().Contains("WHERE"))
                                    {
                                        sql1 = sql1.Substring(0, sql1.ToUpper().IndexOf("WHERE")) + " " +
                                            sql1.Substring(sql1.ToUpper().IndexOf("GROUP BY"), (sql1.Length - sql1.ToUpper().IndexOf("GROUP BY")));
                                    }
                                }
                                if (sql2.Contains("[") || sql2.Contains("]"))
                                {
                                    if (sql2.ToUpper().Contains("GROUP BY") && sql2.ToUpper().Contains("WHERE"))
                                    {
                                        sql2 = sql2.Substring(0, sql2.ToUpper().IndexOf("WHERE")) + " " +
                                            sql2.Substring(sql2.ToUpper().IndexOf("GROUP BY"), (sql2.Length - sql2.ToUpper().IndexOf("GROUP BY")));
                                    }
                                }
                                #endregion
                                // When the query uses MAT_ART1 but does not yet mention MATERIALS,
                                // a left join on MAT1_KEY is inserted just before the first WHERE,
                                // and the WHERE clause is kept. For example, SELECT MAT_ART1 FROM
                                // X WHERE y=1 becomes SELECT MAT_ART1 FROM X  left join MATERIALS
                                // on MAT1_KEY = MATERIALS.MAT_KEY WHERE y=1. A query whose WHERE
                                // was already removed above gets no join.
                                if (sql1.ToUpper().Contains("MAT_ART1") &&
                                    !sql1.ToUpper().Contains("MATERIALS") &&
                                    sql1.ToUpper().Contains("WHERE"))
                                {
                                    string where = sql1.Substring(sql1.ToUpper().IndexOf("WHERE"), (sql1.Length - sql1.ToUpper().IndexOf("WHERE")));
                                    sql1 = sql1.Substring(0, sql1.ToUpper().IndexOf("WHERE")) +
                                           " left join MATERIALS on MAT1_KEY = MATERIALS.MAT_KEY " +
                                           where;
                                }
                                if (sql2.ToUpper().Contains("MAT_ART1") &&
                                    !sql2.ToUpper().Contains("MATERIALS") &&
                                    sql2.ToUpper().Contains("WHERE"))
                                {
                                    string where = sql2.Substring(sql2.ToUpper().IndexOf("WHERE"), (sql2.Length - sql2.ToUpper().IndexOf("WHERE")));
                                    sql2 = sql2.Substring(0, sql2.ToUpper().IndexOf("WHERE")) +
                                           " left join MATERIALS on MAT1_KEY = MATERIALS.MAT_KEY " +
                                           where;
                                }
                            }
                            // The localized name is read here only for use in the empty-SQL
                            // message below.
                            if (Global.Params.Language == Languages.Slovenski)
                            {
                                reportName = fbDataReader["LIST_NAME_SLO"].ToString();
                            }
                            if (Global.Params.Language == Languages.Hrvatski)
                            {
                                reportName = fbDataReader["LIST_NAME_HRV"].ToString();
                            }
                            if (Global.Params.Language == Languages.Deutsch)
                            {
                                reportName = fbDataReader["LIST_NAME_DEU"].ToString();
                            }
                            if (Global.Params.Language == Languages.English)
                            {
                                reportName = fbDataReader["LIST_NAME_ENG"].ToString();
                            }
                        }
                        fbDataReader.Close();
                    }
                }
                fbConnection.Dispose();
                // This check runs after the reader is closed. Both texts must be empty for the
                // user to be told, with the report name appended to the message.
                if (string.IsNullOrEmpty(sql1) && string.IsNullOrEmpty(sql2))
                {

                    var msg = LangSupp.Data.LoadString("Msg.EnterSqlForReport", "Vnesite sql za izpis:");
                    msg = string.Format("{0} {1}", msg, reportName);
                    MessageBoxes.ShowInfo(msg);
                    return false;

                }
                else //variables in SQL
                {
                    // Placeholders are replaced only when fromListForm is explicitly true. When it
                    // is null or false, USE_DATE_RANGE and USE_OFFER stay in the SQL as they are.
                    if ((fromListForm.HasValue))
                    {
                        if (fromListForm.Value == true)
                        {
                            // DateTime.MinValue formatted as dd.MM.yyyy gives 01.01.0001.
                            // USE_DATE_RANGE therefore becomes CAST(LTI_DATE AS DATE) BETWEEN
                            // '01.01.0001' AND '01.01.0001', which limits LTI_DATE to that single
                            // day.
                            DateTime defaultDateTimeMinValue = DateTime.MinValue;                            
                            String defaultDateMinValue = Convert.ToString(defaultDateTimeMinValue.ToString("dd.MM.yyyy"));

                            sql1 = sql1.Replace("USE_DATE_RANGE", "CAST(LTI_DATE AS DATE) BETWEEN '" + defaultDateMinValue + "' AND '" + defaultDateMinValue + "'");                            
                            // Without an orKey, USE_OFFER becomes the literal '1'. Otherwise it
                            // becomes the result of orKey.Quoted().
                            if (string.IsNullOrEmpty(orKey))
                            {
                                sql1 = sql1.Replace("USE_OFFER", "'1'");
                            }
                            else
                            {
                                sql1 = sql1.Replace("USE_OFFER", orKey.Quoted());
                            }
                            sql2 = sql2.Replace("USE_DATE_RANGE", "CAST(LTI_DATE AS DATE) BETWEEN '" + defaultDateMinValue + "' AND '" + defaultDateMinValue + "'");
                            if (string.IsNullOrEmpty(orKey))
                            {
                                sql2 = sql2.Replace("USE_OFFER", "'1'");
                            }
                            else
                            {
                                sql2 = sql2.Replace("USE_OFFER", orKey.Quoted());
                            }
                        }
                    }
                }
            }
            return (true);
        }
    }
    /// <summary>
    /// Holds a list of material art strings.
    /// </summary>
    public class SettingsListMatArtLine
    {
        public List<string> MaterialsArt { get; set; }
    }
}
