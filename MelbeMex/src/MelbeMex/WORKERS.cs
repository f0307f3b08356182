/*
 * Reads and updates one worker's row in WORKERS, along with the schedules linked to it through
 * WORKERSSCHEDULES and SCHEDULES. GetKey, GetDurBreak and GetLastStartOperation each open their
 * own connection and read only the first row; when none comes back they return an empty string, 0
 * or the default DateTime. LoginWorker stamps three start columns with one timestamp and stores a
 * schedule key, looking it up when the caller passes none. LogOutWorker sets those four columns
 * back to NULL, after which GetLastStartOperation returns its default. GetDurBreak and LoginWorker
 * catch SystemException and report it through MessageBoxes; the other methods here have no handler
 * of their own.
 */
using VelraLin;
using System;
using System.Collections.Generic;

namespace MelbeMex
{
    /// <summary>
    /// WORKERS
    /// </summary>
    public static class WORKERS
    {
        /// <summary>
        /// Retorna el nom del treballador a partir de la seva clau
        /// </summary>
        public static string GetName(string workKey)
        {
            // Delegates to MelbeMex.Data.ReadString with the WORKERS table, the WORK_NAME1 column
            // and the key. GetKey does the reverse lookup with its own query.
            return MelbeMex.Data.ReadString("WORKERS", "WORK_NAME1", workKey);
        }

        public static string GetKey(string workName1)
        {
            // A null or empty name returns an empty string without touching the database, which is
            // also why the parameter below needs no DBNull mapping.
            if (string.IsNullOrEmpty(workName1))
            {
                return "";
            }
            else
            {
                string result = string.Empty;
                using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT "
                                                                                                                       + "WORK_KEY"
                                                                                                                       + " FROM " + "WORKERS"
                                                                                                                       + " WHERE " + "WORK_NAME1" + " = @WORK_NAME1", conn))
                    {
                        cmd.Parameters.AddWithValue("@WORK_NAME1", workName1);
                        using (FirebirdSql.Data.FirebirdClient.FbDataReader rsWor = cmd.ExecuteReader())
                        {
                            // There is no ORDER BY, so when several workers share the same
                            // WORK_NAME1, the key comes from whichever row Firebird returns first.
                            // No match leaves string.Empty.
                            if (rsWor.Read())
                            {
                                result = (rsWor["WORK_KEY"]).ToString();
                            }
                            rsWor.Close();
                        }
                    }
                conn.Dispose(); }
                return result;
            }
        }
        public static int GetDurBreak(string workKey)
        {
            // Everything, including opening the connection, sits inside the try. A connection
            // failure therefore also ends in the message box and a 0 return.
            try
            {
                // A missing worker also leaves 0 here, so callers cannot tell it apart from a zero
                // break or from a caught error.
                int result = 0;
                using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT "
                                                                                                                       + "WORK_DUR_BREAK"
                                                                                                                       + "  FROM " + "WORKERS"
                                                                                                                       + "  WHERE " + "WORK_KEY" + " = @WORK_KEY", conn))
                    {
                        // A null key is sent as DBNull, which matches no row, so the result stays
                        // 0.
                        cmd.Parameters.AddWithValue("@WORK_KEY", (object)workKey ?? DBNull.Value);
                        using (FirebirdSql.Data.FirebirdClient.FbDataReader rsWor = cmd.ExecuteReader())
                        {
                            if (rsWor.Read())
                            {
                                result = MtConvert.StrToInt(rsWor["WORK_DUR_BREAK"].ToString());
                            }
                            rsWor.Close();
                        }
                    }
                conn.Dispose(); }
                return result;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return 0;
            }
        }
        public static System.DateTime GetLastStartOperation(string workKey)
        {
            // Starts as default(DateTime), which is returned when no worker matches or when
            // WORK_LAST_OPER is NULL, as it is after LogOutWorker. Callers can detect that case
            // only by comparing with the default.
            DateTime result;
            result = new DateTime();
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT "
                                                                                                                   + "WORK_LAST_OPER"
                                                                                                                   + "  FROM " + "WORKERS"
                                                                                                                   + "  WHERE " + "WORK_KEY" + " = @WORK_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@WORK_KEY", (object)workKey ?? DBNull.Value);
                    conn.Open();
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader rsWor = cmd.ExecuteReader())
                    {
                        if (rsWor.Read() && !(rsWor["WORK_LAST_OPER"] is DBNull))
                        {
                            // The value goes through a string round trip, so it parses under the
                            // current culture; a NULL column leaves the result at its default.
                            result = Convert.ToDateTime(rsWor["WORK_LAST_OPER"].ToString());
                        }
                        rsWor.Close();
                    }
                }
            conn.Dispose(); }
            return result;
        }

        /// <summary>
        /// Assigna l'hora de la darrera connexió del Treballador.
        /// De la dada es dedueix l'hora de connexió de la màquina 
        /// en el primer treball que efectuï.
        /// </summary>
        /// <param name="workKey"></param>
        /// <param name="dt"></param>
        /// <param name="wsSchKey">Si era null o blanc l'assigna pel
        /// que conté la taula de calendaris dels treballadors, si no ho deixa igual.</param>
        public static void LoginWorker(string workKey, ref System.DateTime dt, ref string wsSchKey)
        {
            try
            {
                // The schedule lookup runs only when the caller passes no key. A key that is
                // passed in is written unchanged.
                if (string.IsNullOrEmpty(wsSchKey))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT "
                                                                                                                           + "WS_SCH_KEY"
                                                                                                                           + " FROM " + "WORKERSSCHEDULES"
                                                                                                                           + "  WHERE " + "WS_WORK_KEY" + " = @WS_WORK_KEY", conn))
                        {
                            cmd.Parameters.AddWithValue("@WS_WORK_KEY", (object)workKey ?? DBNull.Value);
                            using (FirebirdSql.Data.FirebirdClient.FbDataReader rsWrk = cmd.ExecuteReader())
                            {
                                // Only the first schedule row is used. With no WORKERSSCHEDULES
                                // row, wsSchKey keeps its null or empty value, which is then
                                // written as NULL or as an empty string.
                                if (rsWrk.Read())
                                {
                                    wsSchKey = rsWrk["WS_SCH_KEY"].ToString();
                                }
                                rsWrk.Close();
                            }
                        }
                    conn.Dispose(); }
                }
                {
                    // The same dt goes into WORK_LAST_START, WORK_LAST_OPER and WORK_START_ORIG,
                    // so right after login GetLastStartOperation returns dt through its string
                    // round trip. dt is only read here, even though it is passed by ref.
                    var withBlock = new CollectionParametersSql();
                    withBlock.Add(new ParametriSql("WORK_LAST_START", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp, 50, dt));
                    withBlock.Add(new ParametriSql("WORK_LAST_OPER", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp, 50, dt));
                    withBlock.Add(new ParametriSql("WORK_START_ORIG", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp, 50, dt));
                    // The declared size is the string's own length, so a null or empty key is
                    // declared with size 0 while its value is DBNull or empty.
                    withBlock.Add(new ParametriSql("WORK_SCH", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, (wsSchKey ?? string.Empty).Length, (object)wsSchKey ?? DBNull.Value));
                    withBlock.Add(new ParametriSql("WORK_KEY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, (workKey ?? string.Empty).Length, (object)workKey ?? DBNull.Value));

                    // All five values travel in the parameter collection rather than the SQL text.
                    // The WHERE on WORK_KEY limits the update to that worker's row or rows.
                    SqlFunc.ExecuteCmdSql(" UPDATE " + "WORKERS"
                                                 + " SET "
                                                 + " WORK_LAST_START" + " = " + "@" + "WORK_LAST_START"
                                                 + ", " + " WORK_LAST_OPER" + " = " + "@" + "WORK_LAST_OPER"
                                                 + ", " + " WORK_START_ORIG" + " = " + "@" + "WORK_START_ORIG"
                                                 + ", " + " WORK_SCH" + " = " + "@" + "WORK_SCH"
                                                 + " WHERE " + "WORK_KEY" + " = " + "@" + "WORK_KEY", withBlock, false);
                }
            }
            catch (SystemException ex)
            {
                // The error is reported rather than rethrown, so the caller gets no signal. If the
                // schedule lookup had already succeeded, the ref wsSchKey keeps its new value even
                // when the UPDATE failed.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Esborra dins la taula Treballadors l'hora i el calendari 
        /// de la darrera connexió del Treballador.
        /// </summary>
        /// <param name="workKey"></param>
        public static void LogOutWorker(string workKey)
        {
            // There is no try/catch here, so anything SqlFunc.ExecuteCmdSql lets through reaches
            // the caller, unlike in LoginWorker.
            var parameters = new CollectionParametersSql();
            parameters.Add(new ParametriSql("WORK_KEY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, (workKey ?? string.Empty).Length, (object)workKey ?? DBNull.Value));
            // Clears exactly the four columns that LoginWorker sets. A null workKey is sent as
            // DBNull and matches no row, so nothing changes.
            SqlFunc.ExecuteCmdSql(" UPDATE " + "WORKERS"
                                         + " SET "
                                         + " WORK_LAST_START" + " = null"
                                         + ", " + " WORK_LAST_OPER" + " = null"
                                         + ", " + "WORK_START_ORIG" + " = null"
                                         + ", " + " WORK_SCH" + " = null "
                                         + " WHERE " + "WORK_KEY" + " = " + "@" + "WORK_KEY", parameters, false);
        }

        /// <summary>
        /// Estableix la relació de calendaris del treballador
        /// </summary>
        /// <param name="workKey"></param>
        /// <returns>Un diccionary clau(clau del calendari) valor(descripció del calendari)</returns>
        public static Dictionary<string, string> GetWorkerSchedules(string workKey)
        {
            // Keys are schedule keys and values are their SCH_DESC. A worker with no schedules, or
            // a null workKey, gives an empty dictionary rather than null.
            Dictionary<string, string> result = new Dictionary<string, string>();
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                // The INNER JOIN drops WORKERSSCHEDULES rows whose key has no SCHEDULES row.
                // DISTINCT applies to both selected columns, not only the parenthesised key.
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT DISTINCT("
                                                                                                                   + "WS_SCH_KEY) as WS_SCH_KEY, "
                                                                                                                   + "SCH_DESC"
                                                                                                                   + "  FROM " + "WORKERSSCHEDULES"
                                                                                                                   + "  INNER JOIN " + "SCHEDULES"
                                                                                                                   + " ON " + "SCHEDULES" + "." + "SCH_KEY" + " = " + "WORKERSSCHEDULES" + "." + "WS_SCH_KEY"
                                                                                                                   + "  WHERE " + "WS_WORK_KEY" + " = @WS_WORK_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@WS_WORK_KEY", (object)workKey ?? DBNull.Value);
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader rsSched = cmd.ExecuteReader())
                    {
                        while (rsSched.Read())
                        {
                            // Dictionary.Add throws ArgumentException if a schedule key arrives
                            // twice. After the DISTINCT, that can only happen when one key joins
                            // to more than one SCH_DESC.
                            result.Add((rsSched["WS_SCH_KEY"]).ToString(), (rsSched["SCH_DESC"]).ToString());
                        }
                        rsSched.Close();
                    }
                }
            conn.Dispose(); }
            return result;
        }
    }
}
