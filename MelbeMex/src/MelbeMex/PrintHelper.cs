/*
 * Builds and runs the SQL behind a FastReport printout and registers the results with the report
 * as named data sources. PrintHelper.Prepare reads the selected report's layout file and its SQL
 * from ReportSettings. It narrows that SQL with the selections on FormPrintWorkshop and with the
 * stored layer, block and material filters. It then runs one or two queries and registers
 * MasterData, MasterData2, OrderData, CompanyData and Title on formPrint.report1. PrintOptimizer
 * does a smaller version of this for a given layout path, query and order key. It keeps its inputs
 * in static fields that each public call overwrites, then calls its own Prepare before opening the
 * designer, a preview or the printer.
 */
using FastReport;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Printing helper for report print form
    /// </summary>
    public class PrintHelper
    {
        /// <summary>
        /// Prepares appropriate report
        /// </summary>
        /// <param name="reportDesignShow">Show design or preview</param>
        /// <param name="Error">Has error occurred</param>
        /// <returns>Check is ok to print</returns>
        public static bool Prepare(ReportDesignShow reportDesignShow, ref bool Error, FormPrintWorkshop formPrint, PrintTypes printType)
        {
            // Reset first so the caller sees only failures from this call; the later data calls
            // only ever set it to true.
            Error = false;

            // Any SystemException below, including an index error on an empty order table, is
            // shown in a message box and turns into a false result.
            try
            {
                #region 1. Check data
                // With no reports in the list there is nothing to prepare, so the user is told and
                // the method stops.
                if (formPrint.lBoxReports.Items.Count == 0)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.NotExistReport", "Na voljo ni izpisov!"));
                    return false;
                }

                // A ListId of 0 means no report is chosen yet, so the selection handler is invoked
                // directly with null sender and arguments to load one; the method goes on only if
                // the list then has a selected item.
                if (formPrint.ListId == 0)
                {
                    formPrint.lBoxReports_SelectedIndexChanged(null, null);
                    if (formPrint.lBoxReports.SelectedItem == null)
                    {
                        return false;
                    }
                }
                #region 1.1. Get settings
                //1. Vse nastavitve
                string reportName = ReportSettings.GetReportName(formPrint.ListId);
                // A missing layout file is skipped without a message, so report1 keeps whatever
                // layout it already held.
                string frxFileName = Path.Combine(Global.Params.FrxPath, ReportSettings.GetReportFrx(formPrint.ListId));
                if (File.Exists(frxFileName))
                {
                    formPrint.report1.Load(frxFileName);
                }
                string reportSql = string.Empty;
                string reportSql2 = string.Empty;
                // The main query and the optional second (summary) query come back by ref; without
                // a main query the method returns false silently.
                ReportSettings.GetReportSql(formPrint.ListId, ref reportSql, ref reportSql2, reportDesignShow, null);
                if (string.IsNullOrEmpty(reportSql))
                {
                    return false;
                }

                // Both queries carry the USE_OFFER placeholder, which becomes the quoted current
                // order key.
                reportSql = reportSql.Replace("USE_OFFER", formPrint.CurrentOrder.Quoted());
                if (!string.IsNullOrEmpty(reportSql2))
                {
                    reportSql2 = reportSql2.Replace("USE_OFFER", formPrint.CurrentOrder.Quoted());
                }

                // A fresh settings object is read for this report; GetAdditionalFilter and
                // GetFilterMatArt both take their options from it.
                formPrint.reportSettings = new ListHelper.ReportSettings();
                formPrint.reportSettings.ReadSetings(formPrint.ListId);

                //Sestavi where glede na report
                //Potrebno je upostevati aliase za tabele
                //1. Pozicije
                string strPos = string.Empty;
                // A list adds a filter only when some but not all of its rows are selected: 3 of
                // 10 selected gives a key list of 3, while 0 or 10 selected gives none. The same
                // rule is used for every list box below.
                if (formPrint.listBoxPosition.SelectedCount(formPrint.listBoxPosition) > 0 && formPrint.listBoxPosition.SelectedCount(formPrint.listBoxPosition) != formPrint.listBoxPosition.Count(formPrint.listBoxPosition))
                {
                    strPos = formPrint.listBoxPosition.GetSelectedDataStr(formPrint.listBoxPosition);
                }
                string filPos = string.Empty;
                if (!string.IsNullOrEmpty(strPos))
                {
                    // The key column depends on a plain substring test of the upper-cased query,
                    // so any occurrence of ORPOSITIONS selects OP_POS_KEY; otherwise POS_KEY is
                    // used.
                    if (reportSql.ToUpper().Contains("ORPOSITIONS"))
                    {
                        filPos = " AND  OP_POS_KEY IN (" + strPos + ") ";
                    }
                    else
                    {
                        filPos = " AND  POS_KEY IN (" + strPos + ") ";
                    }
                }

                string filPos2 = string.Empty;
                // The second query gets a position filter only when it exists and the main one got
                // one; its column is chosen by testing its own text.
                if (!string.IsNullOrEmpty(reportSql2) && !string.IsNullOrEmpty(filPos))
                {
                    if (reportSql2.ToUpper().Contains("ORPOSITIONS"))
                    {
                        filPos2 = " AND  OP_POS_KEY IN (" + strPos + ") ";
                    }
                    else
                    {
                        filPos2 = " AND  POS_KEY IN (" + strPos + ") ";
                    }
                }


                //Vrednosti za komponente
                string strEle = string.Empty;
                // Elements are filtered on EL_KEY, and the same fragment is used for both queries.
                if (formPrint.listBoxElements.SelectedCount(formPrint.listBoxElements) > 0 && formPrint.listBoxElements.SelectedCount(formPrint.listBoxElements) != formPrint.listBoxElements.Count(formPrint.listBoxElements))
                {
                    strEle = formPrint.listBoxElements.GetSelectedDataStr(formPrint.listBoxElements);
                }
                string filEle = string.Empty;
                if (!string.IsNullOrEmpty(strEle))
                {
                    filEle = " AND EL_KEY IN (" + strEle + ") ";
                }

                //Materiali
                string strMat = string.Empty;
                // Material selections filter on MAT1_KEY in both queries.
                if (formPrint.listBoxMaterials.SelectedCount(formPrint.listBoxMaterials) > 0 && formPrint.listBoxMaterials.SelectedCount(formPrint.listBoxMaterials) != formPrint.listBoxMaterials.Count(formPrint.listBoxMaterials))
                {
                    strMat = formPrint.listBoxMaterials.GetSelectedDataStr(formPrint.listBoxMaterials);
                }
                string filMat = string.Empty;
                if (!string.IsNullOrEmpty(strMat))
                {
                    filMat = " AND  MAT1_KEY IN (" + strMat + ") ";
                }

                //Komponente
                string strOrEle = string.Empty;
                // Unlike the other lists, this one takes its selected values through
                // GetSelectedDataInt.
                if (formPrint.listBoxOrElementId.SelectedCount(formPrint.listBoxOrElementId) > 0 && formPrint.listBoxOrElementId.SelectedCount(formPrint.listBoxOrElementId) != formPrint.listBoxOrElementId.Count(formPrint.listBoxOrElementId))
                {
                    strOrEle = formPrint.listBoxOrElementId.GetSelectedDataInt(formPrint.listBoxOrElementId);
                }

                string filOrEle1 = string.Empty;
                string filOrEle2 = string.Empty;
                if (!string.IsNullOrEmpty(strOrEle))
                {
                    // The ID filter is applied to each query separately, and only to a query that
                    // mentions LISTELEMENTS.
                    if (reportSql.ToString().ToUpper().Contains("LISTELEMENTS"))
                    {
                        filOrEle1 = " AND ID IN (" + strOrEle + ") ";
                    }

                    if (reportSql2.ToString().ToUpper().Contains("LISTELEMENTS"))
                    {
                        filOrEle2 = " AND ID IN (" + strOrEle + ") ";
                    }
                }

                //Material art
                string strMatArt = string.Empty;
                // Each selected item's text is looked up through ELEMART.GetEaId, and the IDs are
                // joined with commas. For example, IDs 4 and 7 give " AND ELEMART.EA_ID IN (4,7)
                // ".
                if (formPrint.listBoxElementArt.SelectedCount(formPrint.listBoxElementArt) > 0 && formPrint.listBoxElementArt.SelectedCount(formPrint.listBoxElementArt) != formPrint.listBoxElementArt.Count(formPrint.listBoxElementArt))
                {
                    foreach (ListViewItem item in formPrint.listBoxElementArt.SelectedItems)
                    {
                        if (string.IsNullOrEmpty(strMatArt))
                        {
                            strMatArt = ELEMART.GetEaId(item.Text).ToString();
                        }
                        else
                        {
                            strMatArt = strMatArt + "," + ELEMART.GetEaId(item.Text).ToString();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(strMatArt))
                {
                    strMatArt = " AND ELEMART.EA_ID IN (" + strMatArt + ") ";
                }

                //Vrednosti za order by
                string sortStr = string.Empty;
                // Everything from the first ORDER BY to the end moves into sortStr, and the query
                // is cut before it. Both parts come back upper-cased, including any literals in
                // the query text.
                if (reportSql.ToUpper().Contains("ORDER BY"))
                {
                    sortStr = " " + reportSql.ToUpper().Substring(reportSql.ToUpper().IndexOf("ORDER BY"), reportSql.Length - reportSql.ToUpper().IndexOf("ORDER BY"));
                    reportSql = reportSql.ToUpper().Substring(0, reportSql.ToUpper().IndexOf("ORDER BY"));
                }
                // The second query has its sort clause split off the same way, but only when it
                // exists.
                string sortStr2 = string.Empty;
                if (!string.IsNullOrEmpty(reportSql2) && reportSql2.ToUpper().Contains("ORDER BY"))
                {
                    sortStr2 = " " + reportSql2.ToUpper().Substring(reportSql2.ToUpper().IndexOf("ORDER BY"), reportSql2.Length - reportSql2.ToUpper().IndexOf("ORDER BY"));
                    reportSql2 = reportSql2.ToUpper().Substring(0, reportSql2.ToUpper().IndexOf("ORDER BY"));
                }

                //Vrednosti za group by
                string groupStr = string.Empty;
                // The split runs after the ORDER BY split, so groupStr holds only the GROUP BY
                // part. For example, "... WHERE A=1 GROUP BY X ORDER BY Y" ends as "... WHERE A=1
                // ", " GROUP BY X" and " ORDER BY Y", which are rejoined in that order after the
                // filters.
                if (reportSql.ToUpper().Contains("GROUP BY"))
                {
                    groupStr = " " + reportSql.ToUpper().Substring(reportSql.ToUpper().IndexOf("GROUP BY"), reportSql.Length - reportSql.ToUpper().IndexOf("GROUP BY"));
                    reportSql = reportSql.ToUpper().Substring(0, reportSql.ToUpper().IndexOf("GROUP BY"));
                }
                string groupStr2 = string.Empty;
                // The group clause of the second query is split off by the same rule.
                if (!string.IsNullOrEmpty(reportSql2) && reportSql2.ToUpper().Contains("GROUP BY"))
                {
                    groupStr2 = " " + reportSql2.ToUpper().Substring(reportSql2.ToUpper().IndexOf("GROUP BY"), reportSql2.Length - reportSql2.ToUpper().IndexOf("GROUP BY"));
                    reportSql2 = reportSql2.ToUpper().Substring(0, reportSql2.ToUpper().IndexOf("GROUP BY"));
                }

                // "WHERE 1=1" lets every filter fragment start with " AND" when a query has no
                // WHERE; when it already has one, the placeholder is replaced by an empty string.
                string whereStr = "WHERE 1=1";
                string whereStr2 = "WHERE 1=1";

                #region Additional filter
                //Layer filter & BLOK_ELEM_ID and BLOK_ID filter
                string addFilter = string.Empty;
                // Layer, block and AUTO filters apply only to queries on LISTELEMENTS; other
                // queries get an empty fragment.
                if (reportSql.ToUpper().Contains("LISTELEMENTS"))
                {
                    addFilter = GetAdditionalFilter(formPrint.reportSettings);
                }
                // The second query gets the same additional filter, again only if it mentions
                // LISTELEMENTS.
                string addFilter2 = string.Empty;
                if (!string.IsNullOrEmpty(reportSql2) && reportSql2.ToUpper().Contains("LISTELEMENTS"))
                {
                    addFilter2 = GetAdditionalFilter(formPrint.reportSettings);
                }
                //filter for material
                string filterMat = string.Empty;
                // The material type list is resolved against the database here, and again below
                // for the second query.
                string strFilter = GetFilterMatArt(formPrint.reportSettings);
                if (!string.IsNullOrEmpty(strFilter))
                {
                    filterMat = " AND MAT_ART1 IN (" + strFilter + ") ";
                }

                // The MAT_ART1 condition is dropped for a main query without LISTELEMENTS, so the
                // MATERIALS join below is never needed for such queries.
                if (!string.IsNullOrEmpty(filterMat) && !reportSql.ToUpper().Contains("LISTELEMENTS"))
                {
                    filterMat = string.Empty;
                }

                string filterMat2 = string.Empty;
                // The same lookup is repeated for the second query.
                string strFilter2 = GetFilterMatArt(formPrint.reportSettings);
                if (!string.IsNullOrEmpty(strFilter2))
                {
                    filterMat2 = " AND MAT_ART1 IN (" + strFilter2 + ") ";
                }

                // The second query's MAT_ART1 condition is dropped under the same LISTELEMENTS
                // rule.
                if (!string.IsNullOrEmpty(reportSql2) && !string.IsNullOrEmpty(filterMat2) && !reportSql2.ToUpper().Contains("LISTELEMENTS"))
                {
                    filterMat2 = string.Empty;
                }
                #endregion
                //Ponovno sestavi where str
                string filterStr = filPos + filEle + filMat + filterMat + filOrEle1 + strMatArt;
                // The second query's combined filter differs from the main one only in the
                // position, material type and ID parts.
                string filterStr2 = filPos2 + filEle + filMat + filterMat2 + filOrEle2 + strMatArt;

                //Poglej tabele material
                string materials = string.Empty;
                // MATERIALS is joined when MAT_ART1 is filtered or sorted on, and only for a
                // LISTELEMENTS query that does not already mention MATERIALS.
                if (!string.IsNullOrEmpty(filterMat))
                {
                    if (reportSql.ToUpper().Contains("LISTELEMENTS") && !reportSql.ToUpper().Contains("MATERIALS"))
                    {
                        materials = " left join MATERIALS on MAT1_KEY = MATERIALS.MAT_KEY ";
                    }
                }
                else
                {
                    // Without a material type filter, a sort clause naming MAT_ART1 still needs
                    // the MATERIALS join.
                    if (sortStr.Contains("MAT_ART1") && string.IsNullOrEmpty(filterMat) && reportSql.ToUpper().Contains("LISTELEMENTS") && !reportSql.ToUpper().Contains("MATERIALS"))
                    {
                        materials = " left join MATERIALS on MAT1_KEY = MATERIALS.MAT_KEY ";
                    }
                }

                //Poglej tabele ELEMART
                string elemart = string.Empty;
                // This join expects the list table to carry the alias E in the report query.
                if (!string.IsNullOrEmpty(strMatArt) && reportSql.ToUpper().Contains("LISTELEMENTS"))
                {
                    elemart = " left join ELEMENTS on E.EL_KEY = ELEMENTS.EL_KEY " +
                              " inner join ELEMART on ELEMENTS.EL_ART1 = ELEMART.EA_ID ";
                }

                //Poglej tabele material
                string materials2 = string.Empty;
                // The MATERIALS join for the second query follows the same rules as for the main
                // one.
                if (!string.IsNullOrEmpty(filterMat2))
                {
                    if (reportSql2.ToUpper().Contains("LISTELEMENTS") && !reportSql2.ToUpper().Contains("MATERIALS"))
                    {
                        materials2 = " left join MATERIALS on MAT1_KEY = MATERIALS.MAT_KEY ";
                    }
                }
                else
                {
                    // A MAT_ART1 sort in the second query also needs the join.
                    if (sortStr2.Contains("MAT_ART1") && string.IsNullOrEmpty(filterMat2) && reportSql2.ToUpper().Contains("LISTELEMENTS") && !reportSql2.ToUpper().Contains("MATERIALS"))
                    {
                        materials2 = " left join MATERIALS on MAT1_KEY = MATERIALS.MAT_KEY ";
                    }
                }

                //Poglej tabele ELEMART
                string elemart2 = string.Empty;
                // The second query gets the ELEMART joins under the same alias rule when it
                // mentions LISTELEMENTS.
                if (!string.IsNullOrEmpty(strMatArt) && reportSql2.ToUpper().Contains("LISTELEMENTS"))
                {
                    elemart2 = " left join ELEMENTS on E.EL_KEY = ELEMENTS.EL_KEY " +
                               " inner join ELEMART on ELEMENTS.EL_ART1 = ELEMART.EA_ID ";
                }

                //Sestavi where stavek
                if (reportSql.ToUpper().Contains("WHERE"))
                {
                    // Joins must come before the query's own WHERE, so the text from the first
                    // WHERE onward is cut off and re-appended after the join. For example, "SELECT
                    // * FROM LISTELEMENTS E WHERE X" becomes "SELECT * FROM LISTELEMENTS E  left
                    // join MATERIALS ... WHERE X".
                    if (!string.IsNullOrEmpty(materials) && reportSql.ToUpper().Contains("WHERE"))
                    {
                        string strWhere = reportSql.Substring(reportSql.ToUpper().IndexOf("WHERE"), reportSql.Length - reportSql.ToUpper().IndexOf("WHERE"));
                        reportSql = reportSql.Substring(0, reportSql.ToUpper().IndexOf("WHERE")) + " " + materials + " " + strWhere;
                    }
                    // This runs after the MATERIALS splice, so the ELEMART joins end up between
                    // that join and the WHERE.
                    if (!string.IsNullOrEmpty(elemart) && reportSql.ToUpper().Contains("WHERE"))
                    {
                        string strWhere = reportSql.Substring(reportSql.ToUpper().IndexOf("WHERE"), reportSql.Length - reportSql.ToUpper().IndexOf("WHERE"));
                        reportSql = reportSql.Substring(0, reportSql.ToUpper().IndexOf("WHERE")) + " " + elemart + " " + strWhere;
                    }

                    // A LISTELEMENTS query gets every filter plus the form's session id. An
                    // ORPOSITIONS query gets only the position filter. Any other query gets the
                    // element and material filters, and then the group and sort clauses are
                    // restored.
                    if (reportSql.ToUpper().Contains("LISTELEMENTS"))
                    {
                        reportSql = reportSql + " " + whereStr.Replace("WHERE 1=1", "") + addFilter + filterStr + " AND SESSION_ID = " + formPrint.SesionId.ToString() + " " + groupStr + " " + sortStr;
                    }
                    else if (reportSql.ToUpper().Contains("ORPOSITIONS"))
                    {
                        // For this branch addFilter is always empty, since it is built only for
                        // LISTELEMENTS queries.
                        reportSql = reportSql + " " + whereStr.Replace("WHERE 1=1", "") + addFilter + filPos + " " + groupStr + " " + sortStr;
                    }
                    else
                    {
                        reportSql = reportSql + " " + whereStr.Replace("WHERE 1=1", "") + addFilter + filEle + filMat + filterMat + " " + groupStr + " " + sortStr;
                    }
                }
                else
                {
                    // Without a WHERE the joins can simply be appended, followed by "WHERE 1=1"
                    // and the same filter choice as above.
                    if (reportSql.ToUpper().Contains("LISTELEMENTS"))
                    {
                        reportSql = reportSql + materials + " " + elemart + " " + whereStr + addFilter + filterStr + " AND SESSION_ID = " + formPrint.SesionId.ToString() + " " + groupStr + " " + sortStr;
                    }
                    else if (reportSql.ToUpper().Contains("ORPOSITIONS"))
                    {
                        reportSql = reportSql + materials + " " + elemart + " " + whereStr + addFilter + filPos + " " + groupStr + " " + sortStr;
                    }
                    else
                    {
                        reportSql = reportSql + materials + " " + elemart + " " + whereStr + addFilter + filEle + filMat + filterMat + " " + groupStr + " " + sortStr;
                    }
                }
                //Report2 - summary
                if (!string.IsNullOrEmpty(reportSql2))
                {
                    // The second query is assembled like the main one.
                    if (reportSql2.ToUpper().Contains("WHERE"))
                    {
                        if (!string.IsNullOrEmpty(materials2) && reportSql2.ToUpper().Contains("WHERE"))
                        {
                            string strWhere = reportSql2.Substring(reportSql2.ToUpper().IndexOf("WHERE"), reportSql2.Length - reportSql2.ToUpper().IndexOf("WHERE"));
                            reportSql2 = reportSql2.Substring(0, reportSql2.ToUpper().IndexOf("WHERE")) + " " + materials2 + " " + strWhere;
                        }
                        if (!string.IsNullOrEmpty(elemart2) && reportSql2.ToUpper().Contains("WHERE"))
                        {
                            string strWhere = reportSql2.Substring(reportSql2.ToUpper().IndexOf("WHERE"), reportSql2.Length - reportSql2.ToUpper().IndexOf("WHERE"));
                            reportSql2 = reportSql2.Substring(0, reportSql2.ToUpper().IndexOf("WHERE")) + " " + elemart2 + " " + strWhere;
                        }

                        if (reportSql2.ToUpper().Contains("LISTELEMENTS"))
                        {
                            reportSql2 = reportSql2 + " " + whereStr2.Replace("WHERE 1=1", "") + addFilter2 + filterStr2 + " AND SESSION_ID = " + formPrint.SesionId.ToString() + " " + groupStr2 + " " + sortStr2;
                        }
                        else if (reportSql2.ToUpper().Contains("ORPOSITIONS"))
                        {
                            reportSql2 = reportSql2 + " " + whereStr2.Replace("WHERE 1=1", "") + addFilter2 + filPos2 + " " + groupStr2 + " " + sortStr2;
                        }
                        else
                        {
                            reportSql2 = reportSql2 + " " + whereStr2.Replace("WHERE 1=1", "") + addFilter2 + filEle + filMat + filterMat2 + " " + groupStr2 + " " + sortStr2;
                        }
                    }
                    else
                    {
                        // Without a WHERE, the ORPOSITIONS and other branches of the second query
                        // append materials2 but not the ELEMART joins.
                        if (reportSql2.ToUpper().Contains("LISTELEMENTS"))
                        {
                            reportSql2 = reportSql2 + materials2 + " " + elemart2 + " " + whereStr2 + addFilter2 + filterStr2 + " AND SESSION_ID = " + formPrint.SesionId.ToString() + " " + groupStr2 + " " + sortStr2;
                        }
                        else if (reportSql2.ToUpper().Contains("ORPOSITIONS"))
                        {
                            // materials2 is always empty for a query without LISTELEMENTS.
                            reportSql2 = reportSql2 + materials2 + " " + whereStr2 + addFilter2 + filPos2 + " " + groupStr2 + " " + sortStr2;
                        }
                        else
                        {
                            reportSql2 = reportSql2 + materials2 + " " + whereStr2 + addFilter2 + filEle + filMat + filterMat2 + " " + groupStr2 + " " + sortStr2;
                        }
                    }
                }
                #endregion

                // Both queries share the Error flag, so a failure in either stops the method
                // below; MasterData2 is assigned only when a second query exists.
                formPrint.MasterData = ExportHelper.GetData(reportSql, ref Error);
                if (!string.IsNullOrEmpty(reportSql2))
                {
                    formPrint.MasterData2 = ExportHelper.GetData(reportSql2, ref Error);
                }

                if (Error)
                {
                    return false;
                }

                // Only the main result is checked for rows: a Print shows a message, while a Tasks
                // run returns false silently.
                if (printType == PrintTypes.Print && formPrint.MasterData.Rows.Count == 0)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.NoDataForReport", "Ni podatkov za izpis!"));
                    return false;
                }
                else if (printType == PrintTypes.Tasks && formPrint.MasterData.Rows.Count == 0)
                {
                    return false;
                }

                //Add master data
                formPrint.report1.RegisterData(formPrint.MasterData, "MasterData");
                formPrint.report1.GetDataSource("MasterData").Enabled = true;
                //Add masterData2 - for summary
                if (!string.IsNullOrEmpty(reportSql2))
                {
                    // MasterData2 is registered only when a second query was run.
                    formPrint.report1.RegisterData(formPrint.MasterData2, "MasterData2");
                    formPrint.report1.GetDataSource("MasterData2").Enabled = true;
                }

                //Get order data
                formPrint.OrderData = ExportHelper.GetOrderData(formPrint.CurrentOrder, ref Error);

                //Add column (Work offer name, Leader name)
                formPrint.OrderData.Columns.Add("OR_WOR_OFF_NAME", System.Type.GetType("System.String"));
                // Extra columns are added before the lookup below fills them on the first row.
                formPrint.OrderData.Columns.Add("OR_LEADER_NAME", System.Type.GetType("System.String"));
                formPrint.OrderData.Columns.Add("CUCO_PHONE", System.Type.GetType("System.String"));

                string workOffName = string.Empty;
                string leaderName = string.Empty;
                string phone = string.Empty;
                // The offer worker, leader and customer keys are read from the first order row, so
                // an empty order table raises an exception that ends in the catch below.
                ExportHelper.GetAddData(formPrint.OrderData.Rows[0]["OR_WORK_OFFER"].ToString(), formPrint.OrderData.Rows[0]["OR_WORK_LEADER"].ToString(), formPrint.OrderData.Rows[0]["OR_CUST"].ToString(), ref workOffName, ref leaderName, ref phone);
                formPrint.OrderData.Rows[0]["OR_WOR_OFF_NAME"] = workOffName;
                formPrint.OrderData.Rows[0]["OR_LEADER_NAME"] = leaderName;
                formPrint.OrderData.Rows[0]["CUCO_PHONE"] = phone;

                // Errors from GetOrderData and GetAddData are checked only here, after the row has
                // been filled.
                if (Error)
                {
                    return false;
                }

                formPrint.report1.RegisterData(formPrint.OrderData, "OrderData");
                formPrint.report1.GetDataSource("OrderData").Enabled = true;

                //Get company
                DataTable company = PrintMaterials.GetCompanyData(ref Error);
                // Company data is registered before its Error result is checked; that check
                // happens at the end.
                formPrint.report1.RegisterData(company, "CompanyData");
                formPrint.report1.GetDataSource("CompanyData").Enabled = true;

                //Add report title
                DataTable reportTitle = new DataTable();
                // A one-row table carries the report name from the settings as REPORT_NAME.
                reportTitle.Columns.Add("REPORT_NAME", System.Type.GetType("System.String"));

                DataRow titleRow = reportTitle.NewRow();
                titleRow["REPORT_NAME"] = reportName;
                reportTitle.Rows.Add(titleRow);

                formPrint.report1.RegisterData(reportTitle, "Title");
                formPrint.report1.GetDataSource("Title").Enabled = true;
                #endregion

                // This last check catches a failure in loading the company data.
                if (Error)
                {
                    return false;
                }

                return true;
            }
            catch (SystemException exc)
            {
                // The exception is shown to the user, and the caller just gets false.
                MessageBoxes.ShowErrorException(exc);
                return false;
            }
        }

        /// <summary>
        /// Returns a fragment of AND conditions for LISTELEMENTS queries from the stored layer,
        /// block and AUTO options; an empty string means no extra condition.
        /// </summary>
        private static string GetAdditionalFilter(ListHelper.ReportSettings reportSettings)
        {
            string filStr = string.Empty;

            //1. layer filter
            List<string> lstLayers = new List<string>();

            // Each enabled option adds its quoted layer codes as one list entry.
            if (reportSettings.ReportBselBase)//base
            {
                lstLayers.Add("'GR', 'G2'");
            }
            if (reportSettings.ReportBselEdge)//edge
            {
                lstLayers.Add("'KV', 'KH', 'KL', 'KR'");
            }
            if (reportSettings.ReportBselSur)//sur
            {
                lstLayers.Add("'OV', 'OH', 'LV', 'LH', 'OV2', 'OH2'");
            }
            if (reportSettings.ReportBselSo)//so
            {
                lstLayers.Add("'SO'");
            }
            if (reportSettings.ReportBselConti)//ND
            {
                lstLayers.Add("'ND'");
            }

            // A layer filter is added only when one to four of the five options are on; none or
            // all of them means no layer filter. For example, base and SO give " AND LAY IN ('GR',
            // 'G2', 'SO') ".
            if (lstLayers.Count > 0 && lstLayers.Count < 5)
            {
                filStr = filStr + " AND LAY IN (" + string.Join(", ", lstLayers) + ") ";
            }

            //2. BLOK_ELEM_ID and BLOK_ID filter
            if (!reportSettings.ReportBselBlokEl && !reportSettings.ReportBselBlok)
            {
                // With both block options off, only rows with empty BLOK_ELEM_ID and BLOK_ID
                // remain.
                filStr += " AND BLOK_ELEM_ID = '' AND BLOK_ID = '' ";
            }
            else if (!reportSettings.ReportBselBlokEl && reportSettings.ReportBselBlok)
            {
                // With only the block option on, the condition reduces to rows whose BLOK_ELEM_ID
                // is empty.
                filStr += " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID = '' AND BLOK_ID <> '')) ";
            }
            else if (reportSettings.ReportBselBlokEl && !reportSettings.ReportBselBlok)
            {
                // With only the block-element option on, rows must have both columns empty or both
                // filled; with both options on, no block condition is added.
                filStr += " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) ";
            }

            //3. Soh filter
            if (!reportSettings.ReportBselSoh)
            {
                // Unless the Soh option is on, rows need AUTO above zero.
                filStr += " AND AUTO > 0 ";
            }
            return filStr;
        }

        /// <summary>
        /// Maps the stored material type names for the current language to IDs and returns them as
        /// a comma list, or an empty string when nothing should be filtered.
        /// </summary>
        private static string GetFilterMatArt(ListHelper.ReportSettings reportSettings)
        {
            // One connection is opened and shared by all the ID lookups and the count query below.
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                string strFilter = string.Empty;
                int count = 0;

                //Get using materialsArt
                if (Global.Params.Language == Languages.Slovenski)
                {
                    if (reportSettings.MaterialsArtSlo != null)
                    {
                        // count is the size of the stored list, including names that resolve to no
                        // ID.
                        count = reportSettings.MaterialsArtSlo.Count;

                        foreach (string item in reportSettings.MaterialsArtSlo)
                        {
                            string artGenId = ExportHelper.GetMatArtId(item, conn);

                            if (!string.IsNullOrEmpty(artGenId))
                            {
                                if (string.IsNullOrEmpty(strFilter))
                                {
                                    strFilter = artGenId;
                                }
                                else
                                {
                                    strFilter = strFilter + "," + artGenId;
                                }
                            }
                        }
                    }
                }
                else if (Global.Params.Language == Languages.Hrvatski)
                {
                    if (reportSettings.MaterialsArtHrv != null)
                    {
                        count = reportSettings.MaterialsArtHrv.Count;

                        foreach (string item in reportSettings.MaterialsArtHrv)
                        {
                            string artGenId = ExportHelper.GetMatArtId(item, conn);

                            if (!string.IsNullOrEmpty(artGenId))
                            {
                                if (string.IsNullOrEmpty(strFilter))
                                {
                                    strFilter = artGenId;
                                }
                                else
                                {
                                    strFilter = strFilter + "," + artGenId;
                                }
                            }
                        }
                    }
                }
                else if (Global.Params.Language == Languages.Deutsch)
                {
                    if (reportSettings.MaterialsArtDeu != null)
                    {
                        count = reportSettings.MaterialsArtDeu.Count;

                        foreach (string item in reportSettings.MaterialsArtDeu)
                        {
                            string artGenId = ExportHelper.GetMatArtId(item, conn);

                            if (!string.IsNullOrEmpty(artGenId))
                            {
                                if (string.IsNullOrEmpty(strFilter))
                                {
                                    strFilter = artGenId;
                                }
                                else
                                {
                                    strFilter = strFilter + "," + artGenId;
                                }
                            }
                        }
                    }
                }
                else if (Global.Params.Language == Languages.English)
                {
                    if (reportSettings.MaterialsArtEng != null)
                    {
                        count = reportSettings.MaterialsArtEng.Count;

                        foreach (string item in reportSettings.MaterialsArtEng)
                        {
                            string artGenId = ExportHelper.GetMatArtId(item, conn);

                            if (!string.IsNullOrEmpty(artGenId))
                            {
                                if (string.IsNullOrEmpty(strFilter))
                                {
                                    strFilter = artGenId;
                                }
                                else
                                {
                                    strFilter = strFilter + "," + artGenId;
                                }
                            }
                        }
                    }
                }

                // When the stored list has as many entries as MATART has rows with MA_PAR_ID = -1,
                // it is treated as covering every type, and the filter is cleared. For example, 5
                // names and 5 such rows give an empty result. A language outside the four branches
                // leaves count and strFilter at their starting values.
                if (Data.Count("MATART", conn, "MA_PAR_ID = -1") == count)
                {
                    //Vse - brez pomena
                    strFilter = string.Empty;
                }
                return strFilter;
            }
        }

        /// <summary>
        /// The two types differ only in how Prepare treats an empty main result.
        /// </summary>
        public enum PrintTypes
        {
            Print = 0,
            Tasks = 1
        }
    }

    /// <summary>
    /// All public methods store their arguments in the static fields below and create a new Report
    /// before calling Prepare, so only one call should run at a time.
    /// </summary>
    public static class PrintOptimizer
    {
        #region Private
        /// <summary>
        /// Shared state between the public methods and Prepare, overwritten by every call.
        /// </summary>
        private static FastReport.Report report = null;
        private static string reportPath = null;
        private static string propQuery = null;
        private static string orKey = null;

        /// <summary>
        /// Reset by each public call and set by GetData when a query fails.
        /// </summary>
        private static bool error = false;
        #endregion

        #region Public methods
        public static void Design(string ReportPath, string PropQuery, string orderKey)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                orKey = orderKey;

                // Each call starts from a new Report, so no data or layout is carried over from a
                // previous call.
                report = new Report();
                if (Prepare())
                {
                    // The designer opens only when all data sources were prepared.
                    report.Design();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        public static void Preview(string ReportPath, string PropQuery, string orderKey)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                orKey = orderKey;

                report = new Report();
                if (Prepare())
                {
                    // The preview is shown only when Prepare succeeded.
                    report.Show();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        public static void Print(string ReportPath, string PropQuery, string orderKey)
        {
            try
            {
                error = false;
                reportPath = ReportPath;
                propQuery = PropQuery;
                orKey = orderKey;

                report = new Report();
                if (Prepare())
                {
                    // Printing starts only after Prepare succeeded.
                    report.Print();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }
        #endregion

        #region Private
        private static bool Prepare()
        {
            try
            {
                // A missing layout file is skipped, leaving the new report empty.
                if (File.Exists(reportPath))
                {
                    report.Load(reportPath);
                }

                // propQuery is run as is and becomes MasterData.
                DataTable data = GetData(propQuery, ref error);

                if (error)
                {
                    return false;
                }

                report.RegisterData(data, "MasterData");
                report.GetDataSource("MasterData").Enabled = true;

                //Add report order data
                DataTable dataOrder = GetData(@" SELECT * FROM ORDERS " +
                                              " LEFT OUTER JOIN WORKERS ON (WORKERS.WORK_KEY = ORDERS.OR_WORK_OFFER) " +
                                              " LEFT OUTER JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = ORDERS.OR_CUST) " +
                                              " LEFT OUTER JOIN PROJECTS ON (PROJECTS.PR_KEY = ORDERS.OR_PROJECT) " +
                                              " WHERE OR_KEY = " + orKey.Quoted(), ref error);

                if (error)
                {
                    return false;
                }

                report.RegisterData(dataOrder, "OrderData");
                report.GetDataSource("OrderData").Enabled = true;

                //Get company
                DataTable company = PrintMaterials.GetCompanyData(ref error);
                // The company table is registered without checking the error flag.
                report.RegisterData(company, "CompanyData");
                report.GetDataSource("CompanyData").Enabled = true;

                DataTable reportTitle = new DataTable();
                reportTitle.Columns.Add("REPORT_NAME", System.Type.GetType("System.String"));

                DataRow titleRow = reportTitle.NewRow();
                // The title is fixed here rather than taken from report settings.
                titleRow["REPORT_NAME"] = "Etikete";
                reportTitle.Rows.Add(titleRow);

                report.RegisterData(reportTitle, "Title");
                report.GetDataSource("Title").Enabled = true;

                return true;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
                return false;
            }
        }

        /// <summary>
        /// Gets data from query
        /// </summary>
        /// <param name="query">SQL Query</param>
        /// <param name="Error">Has error occurred</param>
        /// <returns></returns>
        private static DataTable GetData(string query, ref bool Error)
        {
            // On a Firebird error the empty "Result" table is returned with Error set, so callers
            // must check the flag rather than the table.
            DataTable result = new DataTable("Result");
            try
            {
                using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(query, conn))
                    {
                        using (FirebirdSql.Data.FirebirdClient.FbDataAdapter da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(cmd))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                da.Fill(ds);
                                // Only the first table filled from the query is returned.
                                result = ds.Tables[0];
                            }
                        }
                    }
                    // The connection is disposed here and again when the using block ends.
                    conn.Dispose();
                }
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException exc)
            {
                // Only Firebird exceptions are caught here; any other exception reaches the
                // caller's catch.
                Error = true;
                MessageBoxes.ShowErrorException(exc);
            }
            return result;
        }
        #endregion
    }
}
