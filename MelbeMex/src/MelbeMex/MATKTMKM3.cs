/*
 * Reads the current value of the Firebird generator G$_MK3_ID and returns the number one above it.
 */
#region Using
using VelraLin;
using VelraLin.LanguageSupport;

using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

#endregion

namespace MelbeMex
{
    /// <summary>
    /// Tabela prvzetih materialov za plan MATAKTMKM3
    /// </summary>
    public static class MATKTMKM3
    {
        /// <summary>
        /// Pridobi zadnji MK3_ID in vrne števec
        /// </summary>
        /// <returns></returns>
        public static int GetLastMK3_ID()
        {
            int result = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // GEN_ID with a step of 0 reads the generator without advancing it, so the number
                // returned is not reserved and two callers can get the same value.
                string SQL = " SELECT GEN_ID(G$_MK3_ID, 0) as MK3_ID FROM RDB$DATABASE ";
                using (FbCommand cmd = new FbCommand(SQL, conn))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = MtConvert.StrToInt(dr["MK3_ID"].ToString());
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            // E.g. a generator at 41 gives 42; if no row was read the result is 1.
            return result + 1;
        }
    }
}
