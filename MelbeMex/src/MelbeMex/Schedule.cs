/*
 * Loads one worker's schedule for a single weekday from the WORKERSSCHEDULES table and places its
 * shift and up to three pause times on the calendar date given to the constructor. It then totals
 * the paid and unpaid pause time that falls inside a given interval. The constructor must run
 * first, because it fixes both the day number used in the query and the date used for placing the
 * times. ReadData fills the times and then calls SetScheduleDateData. FindPauseData reads those
 * placed pause times and writes PauseP and PauseN.
 */
namespace MelbeMex
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using VelraLin;

    public class Schedule
    {
        /// <summary>
        /// Weekday number used in the WS_DAY filter: Monday is 1 through Saturday 6, and Sunday is
        /// 7 rather than the 0 that DayOfWeek gives.
        /// </summary>
        private int day;
        /// <summary>
        /// The full moment given to the constructor. Its date supplies the calendar day for every
        /// time, and its time of day decides which side of midnight an overnight shift is placed.
        /// </summary>
        private DateTime date;

        public Schedule(DateTime d)
        {
            // For a Sunday, (int)DayOfWeek.Sunday is 0, so it is remapped to 7; a Wednesday gives
            // 3 unchanged.
            this.day = (d.DayOfWeek == DayOfWeek.Sunday) ? 7 : (int)d.DayOfWeek;
            this.date = d;
        }

        /// <summary>
        /// Schedule key passed to ReadData; it is set before the query, so it holds even if the
        /// read fails.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Shift start; after ReadData, this and To carry the constructor's calendar date, with
        /// seconds set to zero.
        /// </summary>
        public DateTime From { get; set; }

        public DateTime To { get; set; }

        public DateTime Pause1From { get; set; }

        public DateTime Pause1To { get; set; }

        /// <summary>
        /// Chooses whether pause 1 counts toward PauseP instead of PauseN in FindPauseData; pauses
        /// 2 and 3 follow the same pattern.
        /// </summary>
        public bool Pause1Payed { get; set; }

        public DateTime Pause2From { get; set; }

        public DateTime Pause2To { get; set; }

        public bool Pause2Payed { get; set; }

        public DateTime Pause3From { get; set; }

        public DateTime Pause3To { get; set; }

        public bool Pause3Payed { get; set; }

        /// <summary>
        /// Paid pause total written by FindPauseData from TimesHelper.SecondsToTime; it is built
        /// from zero seconds when the operation is exempt.
        /// </summary>
        public DateTime PauseP { get; set; }

        /// <summary>
        /// Unpaid pause total from FindPauseData; unlike PauseP, it is not zeroed by the exempt
        /// flag.
        /// </summary>
        public DateTime PauseN { get; set; }

        /// <summary>
        /// Reads at most one matching row. A NULL column becomes an empty string through ToString
        /// and is skipped, so its property keeps its earlier value, which on a fresh instance is
        /// DateTime.MinValue or false.
        /// </summary>
        public void ReadData(string workerKey, string scheduleKey)
        {
            this.Key = scheduleKey;
            try
            {
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    // The two keys go in as parameters, with null mapped to DBNull, while the day
                    // number is appended as text; it is an integer from 1 to 7 set by the
                    // constructor.
                    using (FbCommand cmd = new FbCommand(
                        " SELECT * FROM WORKERSSCHEDULES " + 
                        " WHERE WS_WORK_KEY = @WORK_KEY" + 
                        " AND " + 
                        " WS_SCH_KEY = @SCH_KEY" + 
                        " AND " + 
                        " WS_DAY = " +
                        this.day, 
                        con))
                    {
                        cmd.Parameters.AddWithValue("@WORK_KEY", (object)workerKey ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@SCH_KEY", (object)scheduleKey ?? DBNull.Value);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            // With no matching row nothing is assigned, but SetScheduleDateData
                            // still runs below, so on a fresh instance every time becomes midnight
                            // of the date.
                            if (dr.Read())
                            {        
                                if (!String.IsNullOrEmpty(dr["WS_FROM"].ToString()))
                                {
                                    // Convert.ToDateTime parses the column's string form with the
                                    // current culture; a value it cannot parse throws
                                    // FormatException, which the catch below handles.
                                    this.From = Convert.ToDateTime(dr["WS_FROM"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_TO"].ToString()))
                                {
                                    this.To = Convert.ToDateTime(dr["WS_TO"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P1_FROM"].ToString()))
                                {
                                    this.Pause1From = Convert.ToDateTime(dr["WS_P1_FROM"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P1_TO"].ToString()))
                                {
                                    this.Pause1To = Convert.ToDateTime(dr["WS_P1_TO"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P1_PAYED"].ToString()))
                                {
                                    this.Pause1Payed = dr["WS_P1_PAYED"].ToString().StrToBool();
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P2_FROM"].ToString()))
                                {
                                    this.Pause2From = Convert.ToDateTime(dr["WS_P2_FROM"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P2_TO"].ToString()))
                                {
                                    this.Pause2To = Convert.ToDateTime(dr["WS_P2_TO"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P2_PAYED"].ToString()))
                                {
                                    this.Pause2Payed = dr["WS_P2_PAYED"].ToString().StrToBool();
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P3_FROM"].ToString()))
                                {
                                    this.Pause3From = Convert.ToDateTime(dr["WS_P3_FROM"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P3_TO"].ToString()))
                                {
                                    this.Pause3To = Convert.ToDateTime(dr["WS_P3_TO"].ToString());
                                }

                                if (!String.IsNullOrEmpty(dr["WS_P3_PAYED"].ToString()))
                                {
                                    this.Pause3Payed = dr["WS_P3_PAYED"].ToString().StrToBool();
                                }
                            }

                            dr.Close();
                        }
                    }

                    con.Dispose();
                }

                // Runs only after the reader and connection are closed. It is skipped if any step
                // above throws, which leaves the times as the raw parsed values.
                SetScheduleDateData();
            }
            catch (SystemException se)
            {
                // Errors derived from SystemException, such as Firebird failures or parse errors,
                // are shown to the user and not rethrown, so the caller gets no sign that the read
                // failed.
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Rebuilds every time on the constructor's date, keeping only hour and minute. For a shift
        /// that crosses midnight, it then moves one end by a day and puts each pause on the start
        /// day or the end day.
        /// </summary>
        private void SetScheduleDateData()
        {
            this.From = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.From.Hour, this.From.Minute, 0);
            this.To = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.To.Hour, this.To.Minute, 0);
            this.Pause1From = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.Pause1From.Hour, this.Pause1From.Minute, 0);
            this.Pause1To = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.Pause1To.Hour, this.Pause1To.Minute, 0);
            this.Pause2From = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.Pause2From.Hour, this.Pause2From.Minute, 0);
            this.Pause2To = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.Pause2To.Hour, this.Pause2To.Minute, 0);
            this.Pause3From = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.Pause3From.Hour, this.Pause3From.Minute, 0);
            this.Pause3To = new DateTime(this.date.Year, this.date.Month, this.date.Day, this.Pause3To.Hour, this.Pause3To.Minute, 0);

            // An end earlier than the start means the shift crosses midnight. Example: for a 22:00
            // to 06:00 shift built for day D at 23:30, 23:30 lies between 22:00 and 23:59, so To
            // becomes D+1 06:00. Built for D at 03:00 instead, From becomes D-1 22:00 and To stays
            // D 06:00.
            if (To.TimeOfDay < From.TimeOfDay)
            {
                // Only its time of day is used, as the inclusive upper bound 23:59:00 of the
                // evening part of the shift.
                DateTime timeEnd = new DateTime(1, 1, 1, 23, 59, 0);
                if (date.TimeOfDay >= From.TimeOfDay && date.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    To = To.AddDays(1);
                }
                else
                {
                    From = From.AddDays(-1);
                }

                // A pause time at or after the shift start belongs to the start day, and any
                // earlier time belongs to the end day. With the 22:00 to 06:00 shift, a 23:00
                // pause goes on From's date and a 02:00 pause on To's date. An unset pause time of
                // 00:00 also lands on To's date.
                if (Pause1From.TimeOfDay >= From.TimeOfDay && Pause1From.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    Pause1From = new DateTime(From.Year, From.Month, From.Day, Pause1From.Hour, Pause1From.Minute, 0);
                }
                else
                {
                    Pause1From = new DateTime(To.Year, To.Month, To.Day, Pause1From.Hour, Pause1From.Minute, 0);
                }

                // Each pause start and end applies this rule on its own, so a pause that spans
                // midnight gets its start and end on different days.
                if (Pause1To.TimeOfDay >= From.TimeOfDay && Pause1To.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    Pause1To = new DateTime(From.Year, From.Month, From.Day, Pause1To.Hour, Pause1To.Minute, 0);
                }
                else
                {
                    Pause1To = new DateTime(To.Year, To.Month, To.Day, Pause1To.Hour, Pause1To.Minute, 0);
                }

                if (Pause2From.TimeOfDay >= From.TimeOfDay && Pause2From.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    Pause2From = new DateTime(From.Year, From.Month, From.Day, Pause2From.Hour, Pause2From.Minute, 0);
                }
                else
                {
                    Pause2From = new DateTime(To.Year, To.Month, To.Day, Pause2From.Hour, Pause2From.Minute, 0);
                }

                if (Pause2To.TimeOfDay >= From.TimeOfDay && Pause2To.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    Pause2To = new DateTime(From.Year, From.Month, From.Day, Pause2To.Hour, Pause2To.Minute, 0);
                }
                else
                {
                    Pause2To = new DateTime(To.Year, To.Month, To.Day, Pause2To.Hour, Pause2To.Minute, 0);
                }

                if (Pause3From.TimeOfDay >= From.TimeOfDay && Pause3From.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    Pause3From = new DateTime(From.Year, From.Month, From.Day, Pause3From.Hour, Pause3From.Minute, 0);
                }
                else
                {
                    Pause3From = new DateTime(To.Year, To.Month, To.Day, Pause3From.Hour, Pause3From.Minute, 0);
                }

                if (Pause3To.TimeOfDay >= From.TimeOfDay && Pause3To.TimeOfDay <= timeEnd.TimeOfDay)
                {
                    Pause3To = new DateTime(From.Year, From.Month, From.Day, Pause3To.Hour, Pause3To.Minute, 0);
                }
                else
                {
                    Pause3To = new DateTime(To.Year, To.Month, To.Day, Pause3To.Hour, Pause3To.Minute, 0);
                }
            }
        }

        /// <summary>
        /// Totals the scheduled pauses that lie wholly inside from to to, splitting them into paid
        /// and unpaid, and stores the results in PauseP and PauseN. It reads the pause times set by
        /// ReadData, so that must run first.
        /// </summary>
        public void FindPauseData(string actKey, DateTime from, DateTime to)
        {
            int sPauseP = 0;
            int sPauseN = 0;

            bool exemt = false;
            string typeTim = string.Empty;

            // The exempt flag that TimesHelper.CheckOperation sets for actKey decides below
            // whether paid pause time is reported.
            TimesHelper.CheckOperation(actKey, ref exemt, ref typeTim);

            // A pause counts only if it is fully contained, with both tests made on the values
            // from TimesHelper.GetDTHouMinSec. Example: with from 08:00 and to 12:00, a 10:00 to
            // 10:15 pause passes both tests and its length is added. A 11:50 to 12:10 pause fails
            // the second test, because 12:00 is before 12:10.
            if (TimesHelper.GetDTHouMinSec(from) <= TimesHelper.GetDTHouMinSec(Pause1From) && TimesHelper.GetDTHouMinSec(to) >= TimesHelper.GetDTHouMinSec(Pause1To))
            {
                if (Pause1Payed)
                {
                    sPauseP = sPauseP + TimesHelper.SecondsBetween(TimesHelper.GetDTHouMinSec(Pause1From), TimesHelper.GetDTHouMinSec(Pause1To));
                }
                else
                {
                    sPauseN = sPauseN + TimesHelper.SecondsBetween(TimesHelper.GetDTHouMinSec(Pause1From), TimesHelper.GetDTHouMinSec(Pause1To));
                }
            }

            // Pauses 2 and 3 are tested the same way and independently, so pauses that overlap one
            // another are each added in full.
            if (TimesHelper.GetDTHouMinSec(from) <= TimesHelper.GetDTHouMinSec(Pause2From) && TimesHelper.GetDTHouMinSec(to) >= TimesHelper.GetDTHouMinSec(Pause2To))
            {
                if (Pause2Payed)
                {
                    sPauseP = sPauseP + TimesHelper.SecondsBetween(TimesHelper.GetDTHouMinSec(Pause2From), TimesHelper.GetDTHouMinSec(Pause2To));
                }
                else
                {
                    sPauseN = sPauseN + TimesHelper.SecondsBetween(TimesHelper.GetDTHouMinSec(Pause2From), TimesHelper.GetDTHouMinSec(Pause2To));
                }
            }

            if (TimesHelper.GetDTHouMinSec(from) <= TimesHelper.GetDTHouMinSec(Pause3From) && TimesHelper.GetDTHouMinSec(to) >= TimesHelper.GetDTHouMinSec(Pause3To))
            {
                if (Pause3Payed)
                {
                    sPauseP = sPauseP + TimesHelper.SecondsBetween(TimesHelper.GetDTHouMinSec(Pause3From), TimesHelper.GetDTHouMinSec(Pause3To));
                }
                else
                {
                    sPauseN = sPauseN + TimesHelper.SecondsBetween(TimesHelper.GetDTHouMinSec(Pause3From), TimesHelper.GetDTHouMinSec(Pause3To));
                }
            }

            // An exempt operation reports zero paid pause time but keeps the unpaid total. Both
            // sums start at zero, so with no pause inside the interval each result is
            // SecondsToTime(0).
            PauseP = TimesHelper.SecondsToTime(exemt == true ? 0 : sPauseP);
            PauseN = TimesHelper.SecondsToTime(sPauseN);
        }
    }
}
