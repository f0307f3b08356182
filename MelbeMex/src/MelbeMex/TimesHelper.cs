/*
 * Turns TIMES entries into per-entry hour breakdowns in the LISTTIMES table, and holds the date
 * and time helpers that calculation uses. WriteListTimes empties LISTTIMES, loads holiday dates
 * with FillHolidayList and reads the filtered TIMES rows ordered by worker and start. For each row
 * it rebases the night window and the schedule onto that row's date with SetNightBeginEnd and
 * SetScheduleFromTo. It then splits the duration into night, overtime and normal hours, and moves
 * those into weekday, absence, holiday and driving columns. Estimated hours come from the row
 * itself or from CalculateEstimated over a date range, and an optional pass adds placeholder rows
 * for days a worker has no entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelraLin;
using MelbeMex;

namespace MelbeMex
{
    /// <summary>
    /// All members are static, so the two lists below are shared by every caller instead of
    /// belonging to one report run.
    /// </summary>
    public static class TimesHelper
    {
        /// <summary>
        /// Midnight dates on which some TIMES entry has activity type PRA; FillHolidayList fills it
        /// and IsHoliday searches it to send a day's hours to the on-holiday column.
        /// </summary>
        private static List<DateTime> HolidayList = new List<DateTime>();
        /// <summary>
        /// Worker keys in the order they first appear in the ordered TIMES query; WriteListTimes
        /// clears it at the start and the placeholder pass walks it, so only workers with at least
        /// one matching entry get placeholder days.
        /// </summary>
        private static List<string> workersList = new List<string>();

        /// <summary>
        /// Fill LISTTIMES table with depending of several params.
        /// </summary>
        /// <param name="sWhere">SQL condition through workgroup(or workers) and dates</param>
        /// <param name="LIST_ADD_EMPTY">Add referral for empty hours. Doesn't necessary if it's only per one day </param>
        public static void WriteListTimes(ProgressBar progressBar, int sessionID, string sWhere = null, bool? LIST_ADD_EMPTY =  null, 
                                          string fromDate = null, string toDate = null, bool? shift = null)
        {
            // sWhere is appended unchanged after the joins, so it must carry its own WHERE keyword
            // and must not contain ORDER BY, which is added later; fromDate and toDate are parsed
            // with Convert.ToDateTime only when neither is empty or a single space.
            using (var connect = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                try
                {
                    // LISTTIMES is emptied before anything else, so an exception later in the run
                    // leaves it holding only the rows inserted up to that point.
                    SqlFunc.ExecuteCmdSql("DELETE FROM LISTTIMES");
                    workersList.Clear();
                    // Null dates become empty strings so the later range checks, which treat ""
                    // and " " alike as no range, never meet a null.
                    fromDate = fromDate ?? "";
                    toDate = toDate ?? "";

                    int weekday = 0;
                    // Only the hour and minute of these settings matter: SetNightBeginEnd rebuilds
                    // both values on each row's date, so carrying the day-shifted values from one
                    // row to the next does not drift.
                    var nightBegin = Global.SettingsData.NightWorkBeg;
                    var nightEnd = Global.SettingsData.NightWorkEnd;
                    // Today's date at 23:59; it is compared below with an entry's finish time, so
                    // it matches only entries ending at 23:59 on the current day.
                    var endOfDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);

                    var lastWorker = "";

                    // When true, the Saturday step leaves the pause-P hours in paupa instead of
                    // folding them into the Saturday total.
                    var subtrSatPauPh = Global.SettingsData.SubtrSatPauPa;

                    progressBar.Value = 0;
                    connect.Open();

                    // FillHolidayList reads every PRA entry in TIMES, not only those matching
                    // sWhere, so a holiday recorded for any worker marks that date for all
                    // workers.
                    FillHolidayList(connect);

                    var sql = " SELECT TIMES.*, ACTIVITIES.ACT_TYPE, WORKERS.WORK_GROUP " +
                              " FROM TIMES " +
                              " LEFT OUTER JOIN ACTIVITIES " +
                              " on TIMES.T_ACT = ACTIVITIES.ACT_KEY " +
                              " LEFT OUTER JOIN WORKERS " +
                              " on TIMES.T_WORK = WORKERS.WORK_KEY " +
                              " LEFT OUTER JOIN ORDERS " +
                              " on TIMES.T_ORDER = ORDERS.OR_ORDER_NR ";
                    if (!string.IsNullOrEmpty(sWhere))
                    {
                        sql += sWhere;
                    }

                    // When shift is true, the final query text is shown in a message box before it
                    // runs.
                    if (shift != null && shift == true && shift != null)
                    {
                        MessageBox.Show(sql + " ORDER BY T_WORK, T_BEGIN ");
                    }

                    // estimated is declared outside the loop, so a row that does not recalculate
                    // it carries the previous row's value.
                    var addOneWorkerEmpty = false;
                    double estimated = 0;

                    // Ordering by worker and then start keeps each worker's entries together,
                    // which the lastWorker comparison relies on to find the first row of each
                    // worker.
                    using (var command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql + " ORDER BY T_WORK, T_BEGIN ", connect))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CollectionParametersSql data = new CollectionParametersSql();   //parametri v LISTTIMES

                            // Every bucket is in hours and starts at zero for each row; later
                            // steps add one bucket into another and zero the source, so each step
                            // sees only what earlier steps left.
                            var norm = 0.0;
                            var night = 0.0;
                            var satrd = 0.0;
                            var ovtime = 0.0;
                            var paupa = 0.0;
                            var paunp = 0.0;
                            var abspa = 0.0;
                            var absnp = 0.0;
                            var holid = 0.0;
                            var onhol = 0.0;
                            var drive = 0.0;
                            var sundayrd = 0.0;
                            var leave = 0.0;
                            var sleave = 0.0;
                            var sick = 0.0;
                            // skipNormOvtime marks an entry lying wholly inside the night window
                            // and nightToEnd one counted as night from its start; either flag
                            // bypasses the schedule, weekday and holiday steps. beforeSchedule and
                            // afterSchedule mark an entry wholly outside the schedule, which keeps
                            // it out of the normal-hours step.
                            var skipNormOvtime = false;
                            var nightToEnd = false;
                            var beforeSchedule = false;
                            var afterSchedule = false;

                            // Calendar date of the start, used for the weekday and holiday tests;
                            // it is already at midnight, so IsHoliday can compare it with ==.
                            var castDate = Convert.ToDateTime(reader["T_BEGIN"].ToString()).Date;

                            string t_work = reader["T_WORK"].ToString();
                            // First row of a new worker: the key is recorded once and the flag
                            // makes the range estimate below be computed for this row only.
                            if (lastWorker != t_work)
                            {
                                workersList.Add(t_work);
                                addOneWorkerEmpty = true;
                            }
                            else
                            {
                                addOneWorkerEmpty = false;
                            }
                            lastWorker = t_work;

                            var t_act = reader["T_ACT"].ToString();
                            var t_order = reader["T_ORDER"].ToString();
                            var begin = Convert.ToDateTime(reader["T_BEGIN"].ToString());
                            var doBegin = begin;
                            var end = Convert.ToDateTime(reader["T_END"].ToString());
                            var doFinish = end;
                            var dtPauseP = Convert.ToDateTime(reader["T_PAUSE_P"].ToString());
                            var dtPauseN= Convert.ToDateTime(reader["T_PAUSE_N"].ToString());

                            var t_remark = reader["T_REMARK"].ToString()??"";
                            var t_sch = reader["T_SCH"].ToString();

                            // The original begin and end are optional: an empty column value is
                            // stored as null instead of being parsed.
                            DateTime? beginOrig = reader["T_BEGIN_ORIG"].ToString() != "" ? Convert.ToDateTime(reader["T_BEGIN_ORIG"].ToString()) : null;
                            DateTime? endOrig = reader["T_END_ORIG"].ToString() != "" ? Convert.ToDateTime(reader["T_END_ORIG"].ToString()) : null;

                            var actType = reader["ACT_TYPE"].ToString();
                            var userName = LoginRights.UserName;
                            // Without a date range the estimate comes from the entry's own
                            // T_ESTIMATED, with 0.0 passed as the default.
                            if ((fromDate == " " && toDate == " ") || (fromDate == "" && toDate == ""))
                                estimated = MtConvert.StrToFloatDef(reader["T_ESTIMATED"].ToString(), 0.0);
                            // Monday to Saturday keep their DayOfWeek numbers 1 to 6 and Sunday
                            // becomes 7, so weekday == 6 means Saturday and weekday == 7 means
                            // Sunday.
                            weekday = castDate.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)castDate.DayOfWeek;

                            var IsHolDate = IsHoliday(HolidayList, castDate);

                            // Schedule bounds come from each entry's own T_FROM and T_TO; only
                            // their hour and minute survive SetScheduleFromTo.
                            var schFrom = Convert.ToDateTime(reader["T_FROM"].ToString());
                            var schTo = Convert.ToDateTime(reader["T_TO"].ToString());
                            var qty = MtConvert.StrToFloatCC(reader["T_QTY"].ToString());

                            // Pauses are stored as times of day; hours plus minutes / 60 gives
                            // decimal hours, so 00:30 becomes 0.5 and 01:15 becomes 1.25, and
                            // seconds are ignored.
                            paupa = dtPauseP.TimeOfDay.Hours + (Convert.ToDouble(dtPauseP.TimeOfDay.Minutes) / 60);
                            paunp = dtPauseN.TimeOfDay.Hours + (Convert.ToDouble(dtPauseN.TimeOfDay.Minutes) / 60);
                            // paunpLeft is the unpaid pause not yet deducted; each branch that
                            // takes a slice of the entry subtracts it and then sets it to 0, so
                            // the pause is deducted only once.
                            var paunpLeft = paunp;
                            // Both windows are rebased onto the entry's start date and, where they
                            // cross midnight, one end is shifted by a day so that the window
                            // containing or following the start is used.
                            SetNightBeginEnd(begin, ref nightBegin, ref nightEnd);
                            SetScheduleFromTo(begin, ref schFrom, ref schTo);

                            // Night split, with a 22:00-06:00 window: a 23:00-07:00 entry takes
                            // this branch, counts 7 night hours minus the unpaid pause and
                            // continues from 06:00 as day work; a 23:00-05:00 entry is all night
                            // and skips the later steps.
                            if ((doBegin >= nightBegin) && (doBegin < nightEnd))
                            {
                                if (doFinish > nightEnd)
                                {
                                    night += (SecondsBetween(doBegin, nightEnd) / 3600.0);
                                    // The unpaid pause is subtracted only from the first bucket
                                    // the entry is split into.
                                    night -= paunpLeft;
                                    paunpLeft = 0;
                                    doBegin = nightEnd;
                                }
                                else
                                {
                                    night += (SecondsBetween(doBegin, doFinish) / 3600.0);
                                    night -= paunp;
                                    skipNormOvtime = true;
                                }
                            }
                            else if (doBegin >= nightBegin)
                            {
                                night += (SecondsBetween(doBegin, doFinish) / 3600.0);
                                night -= paunp;
                                nightToEnd = true;
                            }
                            else if (doFinish > nightBegin)
                            {
                                night += (SecondsBetween(nightBegin, doFinish) / 3600.0);
                                // Adds one minute (1/60 h) when the entry ends at endOfDay, so a
                                // 23:59 finish counts as if it ran to midnight.
                                if (doFinish == endOfDay)
                                    night += (1.0 / 60);
                                night -= paunpLeft;
                                paunpLeft = 0;
                                doFinish = nightBegin;
                            }

                            // Schedule split for whatever the night step left. With a 07:00-15:00
                            // schedule and no pauses, a 06:00-16:00 entry gets 1 h of overtime
                            // here and doBegin moves to 07:00; the next block adds 16:00 minus
                            // 15:00 = 1 h and pulls doFinish to 15:00, leaving 8 h for the normal
                            // step.
                            if (!skipNormOvtime && !nightToEnd)
                            {
                                if (doBegin <= schFrom)
                                {
                                    if (doFinish > schFrom)
                                    {
                                        ovtime += (SecondsBetween(doBegin, schFrom) / 3600.0);  //vsi delavni casi izven normalnega delovnika
                                        ovtime -= paunpLeft;
                                        paunpLeft = 0;
                                        doBegin = schFrom;
                                    }
                                    else
                                    {
                                        // The entry ends at or before schFrom, so all of it is
                                        // overtime and beforeSchedule keeps it out of the normal
                                        // step.
                                        ovtime += (SecondsBetween(doBegin, doFinish) / 3600.0);
                                        ovtime -= paunpLeft;
                                        paunpLeft = 0;
                                        beforeSchedule = true;
                                    }
                                }
                                else if (doBegin >= schTo)
                                {
                                    // Starting at or after schTo marks the whole entry as after
                                    // the schedule; the next block then counts all of it as
                                    // overtime.
                                    afterSchedule = true;
                                }
                            }

                            // Hours past schTo become overtime: either the tail is cut off and
                            // doFinish moves to schTo, or, for an entry already after the
                            // schedule, the whole remaining span is counted.
                            if (!skipNormOvtime && !nightToEnd && doFinish >= schTo)
                            {
                                if (!afterSchedule)
                                {
                                    ovtime += (SecondsBetween(schTo, doFinish) / 3600.0);//vsi delavni casi izven normalnega delovnika
                                    ovtime -= paunpLeft;
                                    paunpLeft = 0;
                                    doFinish = schTo;
                                }
                                else
                                {
                                    ovtime += (SecondsBetween(doBegin, doFinish) / 3600.0);//vsi delavni casi izven normalnega delovnika
                                    ovtime -= paunpLeft;
                                    paunpLeft = 0;
                                }
                            }

                            // What remains between doBegin and doFinish lies inside the schedule.
                            // ODP and ODN add that span to the pause-P or pause-N hours instead of
                            // norm. Otherwise norm is the span minus any unpaid pause not yet
                            // deducted and minus the pause-P hours, so 07:00-15:00 with a 00:30
                            // T_PAUSE_P gives norm 7.5 and paupa 0.5.
                            if (!afterSchedule && !beforeSchedule && !skipNormOvtime && !nightToEnd)  //vsi delovni casi VNORMALNEM delovniku
                            {
                                if (actType == "ODP")                           // delo popoldan
                                    paupa += (SecondsBetween(doBegin, doFinish) / 3600.0);
                                else if (actType == "ODN")                      // delo ponoci
                                    paunp += (SecondsBetween(doBegin, doFinish) / 3600.0);
                                else
                                {
                                    norm = (SecondsBetween(doBegin, doFinish) / 3600.0);
                                    norm -= paunpLeft;
                                    paunpLeft = 0;
                                    norm -= paupa;
                                }
                            }

                            // Saturday (weekday 6) moves norm and overtime into satrd; pause-P
                            // hours join them only when subtrSatPauPh is false.
                            if (!skipNormOvtime && !nightToEnd && weekday == (int)DayOfWeek.Saturday)  //sobota
                            {
                                if (subtrSatPauPh)                                                //odmor se upostelvi za delovni cas
                                {
                                    satrd = norm;
                                    satrd += ovtime;
                                    norm = 0;
                                    ovtime = 0;
                                }
                                else
                                {
                                    satrd = norm;
                                    satrd += ovtime;
                                    satrd += paupa;
                                    norm = 0;
                                    ovtime = 0;
                                    paupa = 0;
                                }
                            }

                            // Sunday (weekday 7) always moves norm, overtime and pause-P hours
                            // into sundayrd.
                            if (!skipNormOvtime && !nightToEnd && weekday == 7)  // nedelja
                            {
                                sundayrd = norm;
                                sundayrd += ovtime;
                                sundayrd += paupa;
                                norm = 0;
                                ovtime = 0;
                                paupa = 0;
                            }

                            // Absence activities add the entry's norm, overtime and pause-P hours
                            // to abspa and, by type, also to holid, leave, sleave or sick (OPL
                            // only to abspa), then zero the sources; these checks run even for
                            // night entries, whose night hours are never moved.
                            if ((actType == "OPL") || (actType == "PRA") || (actType == "PRA") || (actType == "DOP") || (actType == "IDP") || (actType == "BOL"))
                            {
                                if (actType == "PRA")
                                    holid += norm + ovtime + paupa;
                                if (actType == "DOP")
                                    leave += norm + ovtime + paupa;
                                if (actType == "IDP")
                                    sleave += norm + ovtime + paupa;
                                if (actType == "BOL")
                                    sick += norm + ovtime + paupa;
                                abspa += norm + ovtime + paupa;

                                norm = 0;
                                ovtime = 0;
                                paupa = 0;

                                // A PRA entry on Saturday keeps its holid value but adds nothing
                                // to abspa; unless the entry was all night, its Saturday norm and
                                // overtime have already moved to satrd by this point.
                                if (actType == "PRA" && weekday == (int)DayOfWeek.Saturday)      //praznik na soboto se sobota ne steje za placo
                                    abspa = 0;
                            }

                            // ONP hours go to absnp instead of abspa and feed none of the specific
                            // absence columns.
                            if (actType == "ONP")
                            {
                                absnp += norm + ovtime + paupa;
                                norm = 0;
                                ovtime = 0;
                                paupa = 0;
                            }

                            // On a holiday date, any activity other than PRA has its norm,
                            // overtime, pause-P and Saturday hours moved to onhol, while Sunday
                            // and night hours stay put; absence types have already had norm,
                            // overtime and pause-P zeroed, so only satrd can still move for them.
                            if (!skipNormOvtime && !nightToEnd && (IsHolDate) && (actType != "PRA"))                //v primeru da je praznik
                            {
                                // Norm + ovtim + DrNP naredimo o Hold.
                                onhol += norm;
                                onhol += ovtime;
                                onhol += paupa;
                                onhol += satrd;
                                norm = 0;
                                satrd = 0;
                                ovtime = 0;
                                paupa = 0;
                            }

                            // VOZ collects the remaining normal, overtime, pause-P, Saturday and
                            // Sunday hours into drive; because the holiday step runs first, on a
                            // holiday date (for entries not wholly at night) only Sunday hours are
                            // left to move.
                            if (actType == "VOZ")
                            {
                                drive += norm;
                                drive += ovtime;
                                drive += paupa;
                                drive += satrd;
                                drive += sundayrd;

                                norm = 0;
                                paupa = 0;
                                satrd = 0;
                                ovtime = 0;
                                sundayrd = 0;
                            }

                            // One LISTTIMES row per TIMES entry: the source fields are copied and
                            // the buckets written as computed above.
                            data.Add(new ParametriSql("LTI_WORK", t_work));
                            data.Add(new ParametriSql("LTI_ACT", t_act));
                            data.Add(new ParametriSql("LTI_ORDER", t_order));
                            data.Add(new ParametriSql("LTI_BEGIN", begin));
                            data.Add(new ParametriSql("LTI_END", end));
                            data.Add(new ParametriSql("LTI_PAUSE_P", dtPauseP));
                            data.Add(new ParametriSql("LTI_PAUSE_N", dtPauseN));
                            data.Add(new ParametriSql("LTI_REMARK", t_remark));
                            data.Add(new ParametriSql("LTI_SCH", t_sch));
                            data.Add(new ParametriSql("LTI_BEGIN_ORIG", beginOrig));
                            data.Add(new ParametriSql("LTI_END_ORIG", endOrig));
                            data.Add(new ParametriSql("LTI_DUR_NORMAL", norm));
                            data.Add(new ParametriSql("LTI_DUR_OVTIME", ovtime));
                            data.Add(new ParametriSql("LTI_DUR_NIGHT", night));
                            data.Add(new ParametriSql("LTI_DUR_ONSAT", (satrd == 0 ? 0 : satrd)));
                            data.Add(new ParametriSql("LTI_DUR_ONSUN", sundayrd));
                            data.Add(new ParametriSql("LTI_DUR_ONHOL", onhol));
                            data.Add(new ParametriSql("LTI_DUR_PAUPA", paupa == 0 ? 0 : paupa));
                            data.Add(new ParametriSql("LTI_DUR_PAUNP", paunp == 0 ? 0 : paunp));
                            data.Add(new ParametriSql("LTI_DUR_ABSPA", abspa));
                            data.Add(new ParametriSql("LTI_DUR_ABSNP", absnp));
                            data.Add(new ParametriSql("LTI_DUR_DRIVE", drive));
                            data.Add(new ParametriSql("LTI_DUR_HOLIDAY", holid == 0? 0 : holid));
                            data.Add(new ParametriSql("LTI_DUR_LEAVE", leave));
                            data.Add(new ParametriSql("LTI_DUR_SLEAVE", sleave));
                            data.Add(new ParametriSql("LTI_DUR_SICK", sick));

                            // For the first row of each worker, when a date range is given, the
                            // estimate is the sum of CalculateEstimated over every Monday to
                            // Friday in the range, using this row's schedule key for all days; the
                            // worker's later rows reuse that total, so a one-week range adds five
                            // days.
                            if (addOneWorkerEmpty && fromDate != " " && toDate != " " && fromDate != "" && toDate != "")
                            {
                                var dateFrom = Convert.ToDateTime(fromDate).Date;
                                var dateTo = Convert.ToDateTime(toDate).Date;
                                estimated = 0;
                                for (var rdDate = dateFrom; rdDate <= dateTo; rdDate = rdDate.AddDays(1))
                                {
                                    var weekDay = rdDate.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)rdDate.DayOfWeek;
                                    if (weekDay < (int)DayOfWeek.Saturday)
                                    {
                                        estimated += CalculateEstimated(rdDate, t_work, t_sch);
                                    }
                                }
                            }
                            data.Add(new ParametriSql("LTI_DUR_ESTIM", estimated));
                            data.Add(new ParametriSql("LTI_USER", userName));
                            data.Add(new ParametriSql("ID", sessionID));
                            data.Add(new ParametriSql("LTI_QTY", qty));

                            SqlFunc.ExecuteInsertCmd("LISTTIMES", data);
                        }
                        reader.Close();
                    }

                    // Placeholder pass, run only with a date range and LIST_ADD_EMPTY true: for
                    // each worker in workersList and each day in the range, a LISTTIMES lookup on
                    // that worker and day decides whether an empty row is inserted.
                    if (fromDate != " " && toDate != " " && fromDate != "" && toDate != "")
                    {
                        var dtpFrom = Convert.ToDateTime(fromDate).Date;
                        var dtpTo = Convert.ToDateTime(toDate).Date;

                        if (LIST_ADD_EMPTY != null && LIST_ADD_EMPTY != null && LIST_ADD_EMPTY == true)
                        {
                            foreach (var workKey in workersList)
                            {
                                for (var reportDate = dtpFrom; reportDate <= dtpTo; reportDate = reportDate.AddDays(1))
                                {
                                    weekday = reportDate.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)reportDate.DayOfWeek;
                                    estimated = 0;
                                    // The placeholder estimate is a fixed 8 hours on Monday to
                                    // Friday and 0 on weekends, not taken from the schedule as in
                                    // the per-entry path.
                                    if (weekday < (int)DayOfWeek.Saturday) estimated = 8;
                                    // Add an empty record if none exists for the day.
                                    string sqlWhere = " SELECT * FROM LISTTIMES " +
                                                      " WHERE LTI_WORK = @work " +
                                                      " AND CAST(LTI_DATE AS DATE) " +
                                                      " BETWEEN @dayFrom AND @dayTo";

                                    // The worker and day are bound as parameters; with dayFrom and
                                    // dayTo equal, BETWEEN matches that single date of LTI_DATE.
                                    using (var commandCount = new FirebirdSql.Data.FirebirdClient.FbCommand(sqlWhere, connect))
                                    {
                                        commandCount.Parameters.AddWithValue("@work", workKey);
                                        commandCount.Parameters.AddWithValue("@dayFrom", reportDate.Date);
                                        commandCount.Parameters.AddWithValue("@dayTo", reportDate.Date);
                                        using (var readerCount = commandCount.ExecuteReader())
                                        {
                                            // No row for that day: insert a placeholder with
                                            // activity 'X', begin and end both at midnight of the
                                            // day, and every duration zero.
                                            if (!readerCount.Read())
                                            {
                                                CollectionParametersSql data = new CollectionParametersSql();   //parametri v LISTTIMES
                                                data.Add(new ParametriSql("LTI_WORK", workKey));
                                                data.Add(new ParametriSql("LTI_ACT", 'X'));
                                                data.Add(new ParametriSql("LTI_BEGIN", reportDate));
                                                data.Add(new ParametriSql("LTI_END", reportDate));
                                                data.Add(new ParametriSql("LTI_DUR_NORMAL", 0));
                                                data.Add(new ParametriSql("LTI_DUR_OVTIME", 0));
                                                data.Add(new ParametriSql("LTI_DUR_NIGHT", 0));
                                                data.Add(new ParametriSql("LTI_DUR_ONSAT", 0));
                                                data.Add(new ParametriSql("LTI_DUR_ONSUN", 0));
                                                data.Add(new ParametriSql("LTI_DUR_ONHOL", 0));
                                                data.Add(new ParametriSql("LTI_DUR_PAUPA", 0));
                                                data.Add(new ParametriSql("LTI_DUR_PAUNP", 0));
                                                data.Add(new ParametriSql("LTI_DUR_ABSPA", 0));
                                                data.Add(new ParametriSql("LTI_DUR_ABSNP", 0));
                                                data.Add(new ParametriSql("LTI_DUR_DRIVE", 0));
                                                data.Add(new ParametriSql("LTI_DUR_HOLIDAY", 0));
                                                data.Add(new ParametriSql("LTI_DUR_LEAVE", 0));
                                                data.Add(new ParametriSql("LTI_DUR_SLEAVE", 0));
                                                data.Add(new ParametriSql("LTI_DUR_SICK", 0));
                                                data.Add(new ParametriSql("LTI_DUR_ESTIM", estimated));
                                                data.Add(new ParametriSql("LTI_USER", LoginRights.UserName));
                                                data.Add(new ParametriSql("ID", sessionID));
                                                SqlFunc.ExecuteInsertCmd("LISTTIMES", data); //dodamo prazen zapis v LISTTIMES
                                            }
                                            readerCount.Close();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached only if nothing above threw; an exception jumps to the catch and
                    // leaves the bar as it was.
                    progressBar.Value += 1;
                }
                catch (SystemException ex)
                {
                    // Exceptions derived from SystemException are shown in a message box and not
                    // rethrown, so the method returns normally and LISTTIMES may be incomplete.
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Scheduled hours for one day: the From-To length minus each unpaid pause whose start lies
        /// in [From, To). The factor 1 - Convert.ToInt16(payed) is 0 for a paid pause and 1 for an
        /// unpaid one, so 07:00-15:00 with a 30-minute unpaid pause gives (28800 - 1800) / 3600 =
        /// 7.5.
        /// </summary>
        private static double CalculateEstimated(DateTime date, string work, string scheduleKey)
        {
            Schedule schedule = new Schedule(date);
            schedule.ReadData(work, scheduleKey);
            double pause1 = 0, pause2 = 0, pause3 = 0;
            double estimated = 0;

            // A pause that starts outside the schedule is ignored even if it overlaps it.
            if (schedule.Pause1From >= schedule.From && schedule.Pause1From < schedule.To)
                pause1 = (double)SecondsBetween(schedule.Pause1From, schedule.Pause1To) * (-Convert.ToInt16(schedule.Pause1Payed) + 1);
            if (schedule.Pause2From >= schedule.From && schedule.Pause2From < schedule.To)
                pause2 = (double)SecondsBetween(schedule.Pause2From, schedule.Pause2To) * (-Convert.ToInt16(schedule.Pause2Payed) + 1);
            if (schedule.Pause3From >= schedule.From && schedule.Pause3From < schedule.To)
                pause3 = (double)SecondsBetween(schedule.Pause3From, schedule.Pause3To) * (-Convert.ToInt16(schedule.Pause3Payed) + 1);
            estimated = SecondsBetween(schedule.From, schedule.To);

            return (estimated - pause1 - pause2 - pause3) / 3600;
        }

        /// <summary>
        /// Whole seconds built from the TimeSpan's day, hour, minute and second parts, dropping
        /// milliseconds; the result is negative when EndDateTime is earlier, and 1 day 2 h 3 s
        /// gives 86400 + 7200 + 3 = 93603.
        /// </summary>
        public static int SecondsBetween(DateTime StartDateTime, DateTime EndDateTime)
        {
            TimeSpan ts = EndDateTime.Subtract(StartDateTime);
            return ts.Days * 24 * 60 * 60 + ts.Hours * 60 * 60 + ts.Minutes * 60 + ts.Seconds;
        }
        /// <summary>
        /// Same scheme in whole minutes; seconds and smaller are dropped, so 90 seconds gives 1.
        /// </summary>
        public static int MinutesBetween(DateTime StartDateTime, DateTime EndDateTime)
        {
            TimeSpan ts = EndDateTime.Subtract(StartDateTime);
            return ts.Days * 24 * 60 +  ts.Hours * 60 + ts.Minutes;
        }
        /// <summary>
        /// Keeps the time of day to the second and replaces the date with today's.
        /// </summary>
        public static DateTime GetDTHouMinSec(DateTime datetime)
        {
            DateTime time;
            time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, datetime.Hour, datetime.Minute, datetime.Second);
            return time;
        }
        /// <summary>
        /// Today at midnight plus sec seconds; 86400 or more lands on a later day and a negative
        /// value on an earlier one.
        /// </summary>
        public static DateTime SecondsToTime(int sec)
        {
            TimeSpan time = TimeSpan.FromSeconds(sec);
            return DateTime.Today.Add(time);
        }

        /// <summary>
        /// Adds the midnight date of every TIMES entry whose activity type is PRA across the whole
        /// table; DISTINCT removes identical begin timestamps, not repeated dates.
        /// </summary>
        private static void FillHolidayList(FirebirdSql.Data.FirebirdClient.FbConnection connect)
        {
            using (var command = new FirebirdSql.Data.FirebirdClient.FbCommand(
                                           " SELECT  DISTINCT TIMES.T_BEGIN as T_BEGIN, ACTIVITIES.ACT_TYPE " +
                                           " FROM TIMES" +
                                           " LEFT OUTER JOIN ACTIVITIES " +
                                           " ON TIMES.T_ACT = ACTIVITIES.ACT_KEY " +
                                           " WHERE ACTIVITIES.ACT_TYPE = 'PRA' " +
                                           " ORDER BY T_BEGIN ", connect))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var tBegin = Convert.ToDateTime(reader["T_BEGIN"].ToString());
                    // The time of day is dropped so the value can be compared directly with a
                    // row's castDate.
                    var holiDate = new DateTime(tBegin.Year, tBegin.Month, tBegin.Day, 0, 0, 0);
                    HolidayList.Add(holiDate);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Linear search comparing full DateTime values, so currDate must be at midnight to match.
        /// </summary>
        private static bool IsHoliday(List<DateTime> HolidayList, DateTime currDate)
        {
            foreach (var holi in HolidayList)
            {
                if (holi == currDate)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the activity type for ACT_KEY into actType and sets pause_is_0 to true for ODN,
        /// ODP, ONP, OPL, PRA, DOP, IDP and BOL. pause_is_0 is never set to false, and when no
        /// activity row is found actType keeps the value the caller passed in.
        /// </summary>
        public static void CheckOperation(string ACT_KEY, ref bool pause_is_0, ref string actType)
        {
            using (var connect = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                using (var command = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT ACT_TYPE " +
                                            " FROM ACTIVITIES " +
                                            " WHERE ACT_KEY = " + ACT_KEY.Quoted(), connect))
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        actType = reader["ACT_TYPE"].ToString();
                    }

                    // The message is shown when the resulting type is null or empty, which covers
                    // a key with no activity row only if the caller passed an empty actType.
                    if (string.IsNullOrEmpty(actType))
                    {
                        MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.OperationNotExist", "Operacija ne obstaja!"));
                    }
                    reader.Close();
                }
            }

            if (actType == "ODN" || actType == "ODP" || actType == "ONP" ||
                actType == "OPL" || actType == "PRA" || actType == "DOP" ||
                actType == "IDP" || actType == "BOL" )
            {
                pause_is_0 = true;
            }
        }

        /// <summary>
        /// Moves the night window's hour and minute onto begin's date and picks which night is
        /// meant. If begin's time is at or after the window end, up to 23:59:00, the window ends
        /// tomorrow; otherwise it started yesterday. With 22:00-06:00, begin 08:00 gives 22:00
        /// today to 06:00 tomorrow, and begin 03:00 gives 22:00 yesterday to 06:00 today.
        /// </summary>
        public static void SetNightBeginEnd(DateTime begin, ref DateTime night_begin, ref DateTime night_end)
        {
            // Only this value's time of day is used, as the upper bound 23:59:00.
            var endOfDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);
            night_begin = new DateTime(begin.Year, begin.Month, begin.Day, night_begin.Hour, night_begin.Minute, 0);
            night_end = new DateTime(begin.Year, begin.Month, begin.Day, night_end.Hour, night_end.Minute, 0);

            if ((begin.TimeOfDay >= night_end.TimeOfDay) && (begin.TimeOfDay <= endOfDay.TimeOfDay))
            {
                night_end = night_end.AddDays(1);
                return;
            }

            night_begin = night_begin.AddDays(-1);
        }

        /// <summary>
        /// Moves the schedule's hour and minute onto begin's date. Only a schedule that crosses
        /// midnight (end time earlier than start time) has one end shifted: a begin at or after the
        /// start time pushes the end to the next day, and an earlier begin pulls the start to the
        /// previous day. With 22:00-06:00, begin 23:00 gives 22:00 today to 06:00 tomorrow, and
        /// begin 02:00 gives 22:00 yesterday to 06:00 today.
        /// </summary>
        public static void SetScheduleFromTo(DateTime begin, ref DateTime schFrom, ref DateTime schTo)
        {
            var endOfDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);

            schFrom = new DateTime(begin.Year, begin.Month, begin.Day, schFrom.Hour, schFrom.Minute, 0);
            schTo = new DateTime(begin.Year, begin.Month, begin.Day, schTo.Hour, schTo.Minute, 0);

            if (schTo.TimeOfDay < schFrom.TimeOfDay)
            {
                if ((begin.TimeOfDay >= schFrom.TimeOfDay) && (begin.TimeOfDay <= endOfDay.TimeOfDay))
                {
                    schTo = schTo.AddDays(1);
                    return;
                }

                schFrom = schFrom.AddDays(-1);
            }
        }
    }
}
