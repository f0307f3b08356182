/*
 * Builds a SQL query string from a template query and optional list-view and date-picker
 * selections. Each list view with some but not all of its items selected yields an IN clause on
 * one column. The template's ORDER BY and GROUP BY tails are cut off. When a work-group filter
 * applies, a WORKERS join and group column are added, and then the tails are put back. Placeholder
 * tokens such as USE_DATE_RANGE and USE_SELECT_ORDER are replaced with the date range and IN
 * clauses, or with 1=1 when no filter applies. The returned query is entirely uppercase, including
 * the inserted keys and dates.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MelbeMex;

namespace MelbeMex
{
    public static class PrintTimes
    {
        /// <summary>
        /// sPropQuery must not be null. Every other argument may be null and then adds no filter,
        /// except that null date pickers fall back to the current date and time.
        /// </summary>
        public static string CreateFilter(string sPropQuery,
                                                   PlanlesListView listViewOrders2 = null,
                                                   PlanlesListView listViewActivities2 = null,
                                                   PlanlesListView listViewWorkers2 = null,
                                                   PlanlesListView listViewWorkGroup2 = null,
                                                   PlanlesListView listViewProject2 = null,
                                                   DateTimePicker textFrom2 = null,
                                                   DateTimePicker textTo2 = null)
        {
            string sSelectOrderClausula = string.Empty;

            // A view narrows the query only when its selection is partial: with 3 of 10 rows
            // selected the keys become an IN list, while 0 or all 10 selected leaves the string
            // empty and the placeholder later becomes 1=1.
            if ((listViewOrders2 != null) && (listViewOrders2.SelectedCount() > 0) && (listViewOrders2.SelectedCount() != listViewOrders2.Count()))
            {
                sSelectOrderClausula = listViewOrders2.GetSelectedDataStr();
            }
            string sSelectActivityClausula = string.Empty;

            if ((listViewActivities2 != null) && (listViewActivities2.SelectedCount() > 0) && (listViewActivities2.SelectedCount() != listViewActivities2.Count()))
            {
                sSelectActivityClausula = listViewActivities2.GetSelectedDataStr();
            }
            string sSelectWorkerClausula = string.Empty;

            if ((listViewWorkers2 != null) && (listViewWorkers2.SelectedCount() > 0) && (listViewWorkers2.SelectedCount() != listViewWorkers2.Count()))
            {
                sSelectWorkerClausula = listViewWorkers2.GetSelectedDataStr();
            }

            string strSelectWorkGroupClausula = string.Empty;
            if ((listViewWorkGroup2 != null) && (listViewWorkGroup2.SelectedCount() > 0) && (listViewWorkGroup2.SelectedCount() != listViewWorkGroup2.Count()))
            {
                strSelectWorkGroupClausula = listViewWorkGroup2.GetSelectedDataStr();
            }

            string strSelectProjectClausula = string.Empty;
            if ((listViewProject2 != null) && (listViewProject2.SelectedCount() > 0) && (listViewProject2.SelectedCount() != listViewProject2.Count()))
            {
                strSelectProjectClausula = listViewProject2.GetSelectedDataStr();
            }

            string Filter = "WHERE 1=1";

            string sOrderKeys = string.Empty;
            if (!string.IsNullOrEmpty(sSelectOrderClausula))
            {
                sOrderKeys = " LTI_ORDER IN (" + sSelectOrderClausula + ") ";
            }

            string sActKeys = string.Empty;
            if (!string.IsNullOrEmpty(sSelectActivityClausula))
            {
                sActKeys = " LTI_ACT IN (" + sSelectActivityClausula + ") ";
            }

            string sWorkKeys = string.Empty;
            if (!string.IsNullOrEmpty(sSelectWorkerClausula))
            {
                sWorkKeys = " LTI_WORK IN (" + sSelectWorkerClausula + ") ";
            }

            string sGroupKeys = string.Empty;
            if (!string.IsNullOrEmpty(strSelectWorkGroupClausula))
            {
                sGroupKeys = " WORKERS.WORK_GROUP IN (" + strSelectWorkGroupClausula + ") ";
            }

            string sProjectKeys = string.Empty;
            if (!string.IsNullOrEmpty(strSelectProjectClausula))
            {
                sProjectKeys = " OR_PROJECT IN (" + strSelectProjectClausula + ") ";
            }

            // Flattening line breaks lets a template with ORDER and BY on separate lines match
            // "ORDER BY". The space-delimited placeholders replaced at the end rely on this too.
            sPropQuery = sPropQuery.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");


            string lPartOrder = "";
            // ORDER BY is split off before GROUP BY, so the GROUP BY tail taken below never
            // contains the ORDER BY clause. Both tails are reattached in group-then-order order
            // when the filter text is appended.
            if (sPropQuery.ToUpper().Contains("ORDER BY"))
            {
                lPartOrder = " " + sPropQuery.ToUpper().Substring(sPropQuery.ToUpper().IndexOf("ORDER BY"), sPropQuery.Length - sPropQuery.ToUpper().IndexOf("ORDER BY"));
                sPropQuery = sPropQuery.ToUpper().Substring(0, sPropQuery.ToUpper().IndexOf("ORDER BY"));
            }

            string lPartGroup = string.Empty;
            if (sPropQuery.ToUpper().Contains("GROUP BY"))
            {
                lPartGroup = " " + sPropQuery.ToUpper().Substring(sPropQuery.ToUpper().IndexOf("GROUP BY"), sPropQuery.Length - sPropQuery.ToUpper().IndexOf("GROUP BY"));
                sPropQuery = sPropQuery.ToUpper().Substring(0, sPropQuery.ToUpper().IndexOf("GROUP BY"));
            }


            if (!string.IsNullOrEmpty(strSelectWorkGroupClausula))
            {
                // есть фильтр по бригаде добавляем WORKERS если его нет

                if (sPropQuery.ToUpper().Contains("WHERE"))
                {
                    // The join is spliced in just before WHERE so it stays in the FROM part, and
                    // the existing WHERE conditions follow it unchanged.
                    string lNewPart = sPropQuery.Substring(0, sPropQuery.ToUpper().IndexOf("WHERE"));
                    string lLastPart = sPropQuery.Substring(sPropQuery.ToUpper().IndexOf("WHERE"), sPropQuery.Length - sPropQuery.ToUpper().IndexOf("WHERE"));

                    // The " JOIN WORKERS " check keeps a template that already joins WORKERS from
                    // getting a second join.
                    if (!sPropQuery.ToUpper().Contains(" JOIN WORKERS "))
                    {
                        sPropQuery = lNewPart + " LEFT OUTER  JOIN WORKERS on LISTTIMES.LTI_WORK = WORKERS.WORK_KEY " + lLastPart;
                    }
                }
                else
                {
                    if (!sPropQuery.ToUpper().Contains(" JOIN WORKERS "))
                    {
                        sPropQuery = sPropQuery + " LEFT OUTER JOIN WORKERS on LISTTIMES.LTI_WORK = WORKERS.WORK_KEY ";
                    }
                }

                // добавляем группы в поля и группировку если работник не включен
                if (!string.IsNullOrEmpty(lPartGroup))
                {
                    // This needs FROM in the remaining query; without it IndexOf returns -1 and
                    // Substring throws. The column is inserted just before FROM so it becomes the
                    // last selected field, matching the ordinal appended to GROUP BY below.
                    string lNewPart = sPropQuery.Substring(0, sPropQuery.ToUpper().IndexOf("FROM"));
                    string lLastPart = sPropQuery.Substring(sPropQuery.ToUpper().IndexOf("FROM"), sPropQuery.Length - sPropQuery.ToUpper().IndexOf("FROM"));

                    // The text checked here is exactly what the next line inserts, so the column
                    // is never added twice.
                    if (!sPropQuery.ToUpper().Contains(" ,WORKERS.WORK_GROUP"))
                    {
                        sPropQuery = lNewPart + " ,WORKERS.WORK_GROUP " + lLastPart;
                    }

                    // When GROUP BY ends in an ordinal column number, for "GROUP BY 1,2" this adds
                    // ",3" for the new column; a bare "GROUP BY 1" adds ",2". When it ends in a
                    // name, the group column is added by name.
                    int ix = lPartGroup.LastIndexOf(',');
                    string lTail = ix >= 0 ? lPartGroup.Substring(ix + 1) : lPartGroup.Substring(lPartGroup.IndexOf("GROUP BY") + 8);
                    short xS;
                    lPartGroup = lPartGroup + "," + (short.TryParse(lTail, out xS) ? (xS + 1).ToString() : "WORKERS.WORK_GROUP");
                }
            }

            // Filter is always "WHERE 1=1". When the template already has a WHERE, the replace
            // strips it to an empty string, so only the tails are appended. Otherwise a WHERE 1=1
            // is added before them.
            if (sPropQuery.ToUpper().Contains("WHERE"))
            {
                sPropQuery = sPropQuery + " " + Filter.Replace("WHERE 1=1", "") + " " + lPartGroup + " " + lPartOrder;
            }
            else
            {
                sPropQuery = sPropQuery + " " + Filter + " " + lPartGroup + " " + lPartOrder;
            }

            string strDateFrom = string.Empty;
            if (textFrom2 != null)
            {
                strDateFrom = textFrom2.Text.Trim();
            }

            string strDateTo = string.Empty;
            if (textTo2 != null)
            {
                strDateTo = textTo2.Text.Trim();
            }
            // An empty or missing date falls back to DateTime.Now formatted with the current
            // culture, which includes the time of day.
            if (string.IsNullOrEmpty(strDateFrom))
            {
                DateTime dt = DateTime.Now;
                strDateFrom = dt.ToString();
            }
            if (string.IsNullOrEmpty(strDateTo))
            {
                DateTime dt = DateTime.Now;
                strDateTo = dt.ToString();
            }

            // Each step uppercases the whole query again, so placeholders match regardless of the
            // template's casing, and text inserted by the previous step is uppercased as well.
            sPropQuery = sPropQuery.ToUpper().Replace("USE_DATE_RANGE", "CAST(LTI_DATE AS DATE) BETWEEN '" + strDateFrom + "'" + " AND '" + strDateTo + "'");
            sPropQuery = sPropQuery.ToUpper().Replace("USE_SELECT_ORDER", sOrderKeys != string.Empty ? sOrderKeys : "1=1");
            sPropQuery = sPropQuery.ToUpper().Replace("USE_SELECT_ACTIVITY", sActKeys != string.Empty ? sActKeys : "1=1");
            sPropQuery = sPropQuery.ToUpper().Replace("USE_SELECT_WORKER", sWorkKeys != string.Empty ? sWorkKeys : "1=1");
            sPropQuery = sPropQuery.ToUpper().Replace("USE_SELECT_WORKGROUP", sGroupKeys != string.Empty ? sGroupKeys : "1=1");
            sPropQuery = sPropQuery.ToUpper().Replace("USE_SELECT_PROJECT", sProjectKeys != string.Empty ? sProjectKeys : "1=1");
            // The surrounding spaces stop this from matching inside " NOT_USE_NO_ORDER ", where
            // the token is preceded by an underscore. Each of the two tokens is therefore replaced
            // only by its own condition.
            sPropQuery = sPropQuery.ToUpper().Replace(" USE_NO_ORDER ", " LTI_ORDER = '' ");
            sPropQuery = sPropQuery.ToUpper().Replace(" NOT_USE_NO_ORDER ", " LTI_ORDER <> '' ");



            // Trim removes the leading and trailing spaces left by the padded concatenations
            // above.
            return sPropQuery.Trim();

        }
    }
}
