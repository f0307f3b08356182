/*
 * Finds the highest OE_EL_ID among the ORELEMENTS rows of one order key, on a connection it opens
 * and disposes itself.
 */
#region Using
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;
#endregion
namespace MelbeMex
{
    public static class ORELEMENTS
    {
        /// <summary>
        /// Poišče največji OE_EL_ID glede na ORDER
        /// </summary>
        /// <param name="orKey"></param>
        /// <returns></returns>
        public static int GetMaxID(string orKey)
        {
            int result = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // MAX always yields one row. For an order with no elements that value is NULL, and
                // its text form is empty before the conversion below.
                using (FbCommand cmd = new FbCommand("SELECT MAX(OE_EL_ID) as OE_EL_ID FROM ORELEMENTS WHERE OE_OR_KEY = @OE_OR_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@OE_OR_KEY", orKey);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = MtConvert.StrToInt(dr["OE_EL_ID"].ToString());
                        }

                        dr.Close();
                    }
                }
                conn.Dispose();
            }

            // The maximum is returned as read, not incremented, unlike the generator-based
            // counters in MATSUPP and MATKTMKM3.
            return result;
        }
    }
}
