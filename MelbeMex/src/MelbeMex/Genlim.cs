/*
 * Builds a reminder message about upcoming worker dates when the class is constructed. It reads
 * every row of WORKERS ordered by WORK_NAME1 and checks four date columns on each: medical exam,
 * safety exam, contract end and a free-form reminder. Each date falling after today and before ten
 * days from today adds one text line, using localized terms loaded once before the loop. The lines
 * are joined and shown in one info box, and any SystemException is shown in an error box instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class Genlim
    {
        /// <summary>
        /// All the work runs here, so creating an instance queries the database and may open a
        /// message box at once.
        /// </summary>
        public Genlim()
        {
            ReadWorkersGenlim();
        }

        private void ReadWorkersGenlim()
        {
            List<string> WorkersGenlims = new List<string>();

            try
            {
                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    FbCommand cmd = new FbCommand(" SELECT *  FROM WORKERS " + 
                        " ORDER BY WORK_NAME1", cn);
                    FbDataReader DR = cmd.ExecuteReader();


                    DateTime dt;
                    // Upper bound of the window, used exclusively; for example, if today is 1
                    // March, dates from 2 March through 10 March qualify, while today and 11 March
                    // do not.
                    DateTime dtEnd = DateTime.Now.Date.AddDays(10);

                    // Each term is fetched by key with a fallback text, once per call rather than
                    // once per row.
                    string HasTerm = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.Has", "ima");
                    string MedexTerm = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.Medex", "zdravniški pregled!");
                    string WGTerm = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.Wg", "izpit za Varstvo pri delu!");
                    string DealTerm = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.Contract", "poteče pogodba o delu");
                    string GenlimDateTerm = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.GenlimFromDay", "Opomnik z dne");
                    string ForWorkerTerm = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.ForWorker", "za delavca");

                    string sIme;

                    while (DR.Read())
                    {
                        sIme = DR["WORK_NAME1"].ToString();

                        // A NULL column yields an empty string from ToString, so this skips
                        // workers without that date; a non-empty value that cannot be parsed
                        // throws and ends the whole scan.
                        if (DR["WORK_DATE_MEDEX"].ToString() != "")
                        {
                            dt = Convert.ToDateTime(DR["WORK_DATE_MEDEX"].ToString()).Date;
                            // Time of day is dropped on both sides, so only the calendar date
                            // decides whether it is inside the window.
                            if (dt > DateTime.Now.Date && dt < dtEnd)
                            {
                                WorkersGenlims.Add(sIme + " " + HasTerm + " " + dt.ToString("dd.MM.yyyy") + " " + MedexTerm);
                            }
                        }

                        if (DR["WORK_DATE_WG"].ToString() != "")
                        {
                            dt = Convert.ToDateTime(DR["WORK_DATE_WG"].ToString()).Date;
                            if (dt > DateTime.Now.Date && dt < dtEnd)
                            {
                                WorkersGenlims.Add(sIme + " " + HasTerm + " " + dt.ToString("dd.MM.yyyy") + " " + WGTerm);
                            }
                        }

                        if (DR["WORK_DATE_CONTR"].ToString() != "")
                        {
                            dt = Convert.ToDateTime(DR["WORK_DATE_CONTR"].ToString()).Date;
                            if (dt > DateTime.Now.Date && dt < dtEnd)
                            {
                                // Unlike the exam entries, the contract line puts its date after
                                // the term and leaves out HasTerm.
                                WorkersGenlims.Add(sIme + " " + DealTerm + " " + dt.ToString("dd.MM.yyyy"));

                            }
                        }

                        if (DR["WORK_DATE_GENLIM"].ToString() != "")
                        {
                            dt = Convert.ToDateTime(DR["WORK_DATE_GENLIM"].ToString()).Date;
                            if ((dt > DateTime.Now.Date) && (dt < dtEnd))
                            {
                                // This entry starts with the reminder date and worker name, then
                                // puts WORK_DESC_GENLIM on its own line.
                                WorkersGenlims.Add(
                                    GenlimDateTerm + " " + Convert.ToDateTime(DR["WORK_DATE_GENLIM"].ToString()).ToString("dd.MM.yyyy") + " " +
                                    ForWorkerTerm + " " + DR["WORK_NAME1"].ToString() + ":" + Environment.NewLine +
                                    DR["WORK_DESC_GENLIM"].ToString()
                                );
                            }
                        }
                    }

                    DR.Close();
                    cn.Dispose();
                }

                // No box is shown when nothing falls inside the window.
                if (WorkersGenlims.Count > 0)
                {
                    string sGenlims = string.Empty;
                    foreach (string s in WorkersGenlims)
                    {
                        // Only the first entry goes in without a leading newline, so entries end
                        // up separated by exactly one line break.
                        if (string.IsNullOrEmpty(sGenlims))
                        {
                            sGenlims = s;
                        }
                        else
                        {
                            sGenlims = sGenlims + Environment.NewLine + s;
                        }
                    }

                    MessageBoxes.ShowInfo(sGenlims);
                }
            }
            catch (SystemException SEx)
            {
                // Any parse, connection or query failure lands here, and no reminders are shown.
                MessageBoxes.ShowErrorException(SEx);
            }
        }
    }

    
}
