/*
 * Answers two questions about the ELEMENTS table, each on its own short-lived Firebird connection:
 * which EL_ID a new element should take, and whether an element with a given EL_KEY is already
 * stored. Both run a single query and look only at the first row.
 */
using VelraLin;
using System;

namespace MelbeMex
{
    /// <summary>
    /// ELEMENTS
    /// </summary>
    public static class ELEMENTS
    {
        /// <summary>
        /// Retorna el següent EL_ID a utilitzar pels ELEMENTS nous que s'introdueixin.
        /// </summary>
        public static int GetLastELID()
        {
            int result = 0;
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT MAX(" + "EL_ID" + ") as " + "EL_ID" + " FROM " + "ELEMENTS" + " ", conn))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader rsSuppExIm = cmd.ExecuteReader())
                    {
                        if (rsSuppExIm.Read())
                        {
                            // An empty table still gives one row with NULL, so the converter gets
                            // an empty string here. Unlike the other index readers, no second
                            // argument is passed.
                            result = MtConvert.StrToInt(rsSuppExIm["EL_ID"].ToString());
                        }
                        rsSuppExIm.Close();
                    }
                }
            conn.Dispose(); }
            // Adds one to the stored maximum, so a highest EL_ID of 41 gives 42. The ELEMCNC and
            // ELEMEXTRAMAT readers return the bare maximum instead.
            return result + 1;
        }

        /// <summary>
        /// Retorna si existeix un element amb la clau donada
        /// </summary>
        public static bool Exist(string key)
        {
            bool result = false;
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT " + "EL_KEY" + " FROM " + "ELEMENTS" + " WHERE " + "EL_KEY" + " = @EL_KEY", conn))
                {
                    // A null key becomes DBNull, and NULL never compares equal in SQL, so the
                    // query finds no row and the method returns false.
                    cmd.Parameters.AddWithValue("@EL_KEY", (object)key ?? DBNull.Value);
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader rsEl = cmd.ExecuteReader())
                    {
                        // Only the existence of a first row matters, so a key stored more than
                        // once still gives true.
                        if (rsEl.Read())
                        {
                            result = true;
                        }
                        rsEl.Close();
                    }
                }
            conn.Dispose(); }
            return result;
        }
    }
}
