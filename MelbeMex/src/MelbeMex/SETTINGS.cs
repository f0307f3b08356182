/*
 * Reads program settings stored as key/value rows in the SETTINGS table. GetValue returns the
 * SET_VAL for a key, and Exists reports whether the key's row is present. GetDefaultMatArtID
 * chains two queries on one connection: it reads a setting value, treats it as a MATART
 * description and maps it to that row's MA_ID. Each method opens and disposes its own connection.
 */
#region Using

using VelraLin.LanguageSupport;

using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

#endregion

namespace MelbeMex
{
    /// <summary>
    /// Nastavitve programa
    /// </summary>
    public static class SETTINGS
    {
        #region Get
        /// <summary>
        /// Pridobi vrednost iz SETTING tabele za podani kljuc
        /// </summary>
        /// <param name="key"></param>
        public static string GetValue(string key)
        {
            // Empty means either a missing key or a stored empty or NULL value; Exists tells these
            // apart.
            string result = string.Empty;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                using (FbCommand cmd = new FbCommand("SELECT SET_VAL FROM SETTINGS WHERE SET_KEY = @SET_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@SET_KEY", key);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // A NULL SET_VAL comes through as DBNull, whose text form is empty.
                            result = dr["SET_VAL"].ToString();
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Vrne sifrant podloznega materiala ce je podatek vpisan v SETTINGS
        /// </summary>
        /// <param name="defMatArt"></param>
        /// <returns></returns>
        public static int GetDefaultMatArtID(string defMatArt)
        {
            string art = string.Empty;
            // Stays 0 when the setting is missing or empty, or when no MATART row has that
            // description.
            int matArtId = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(" SELECT SET_VAL " +
                                                     " FROM SETTINGS " +
                                                     " WHERE SET_KEY = @SET_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@SET_KEY", defMatArt);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                          art = dr["SET_VAL"].ToString();
                        }
                        dr.Close();
                    }
                }
                // The second query runs only when the first found a non-empty value, and it reuses
                // the same open connection.
                if (!string.IsNullOrEmpty(art))
                {
                    using (FbCommand cmd = new FbCommand(" SELECT MA_ID " +
                                                         " FROM MATART " +
                                                         " WHERE MA_DESC = @MA_DESC", conn))
                    {
                        // MATART is matched on its description text, so the setting must hold the
                        // exact MA_DESC; a setting value 'X' returns the MA_ID of the row whose
                        // MA_DESC is 'X'.
                        cmd.Parameters.AddWithValue("@MA_DESC", art);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                matArtId = MtConvert.StrToInt(dr["MA_ID"].ToString());
                            }
                            dr.Close();
                        }
                    }
                }
                conn.Dispose();
            }
            return matArtId;
        }
        #endregion
        #region Exist
        /// <summary>
        /// Če nastavitev obstaja true sicer false
        /// </summary>
        /// <param name="setKey"></param>
        /// <returns></returns>
        public static bool Exists(string setKey)
        {
            bool result = false;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // Only the presence of the row decides the answer; the stored value may be empty.
                using (FbCommand cmd = new FbCommand("SELECT SET_KEY FROM SETTINGS WHERE SET_KEY = @SET_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@SET_KEY", setKey);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = true;
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }            
            return result;
        }
        #endregion
    }
}
