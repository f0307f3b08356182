/*
 * Looks up the MSF_DESC text of a MELUSIFRANT row by its integer MSF_TYPE and returns an empty
 * string when no row has that type.
 */
#region Using
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;
#endregion
namespace MelbeMex
{
    public static class MELUSIFRNAT
    {
        public static string GetDesc(int msfType)
        {
            string result = string.Empty;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // The int type is written into the SQL as decimal text. When several rows share a
                // type, FIRST 1 without ORDER BY returns one of them, and the query does not fix
                // which.
                using (FbCommand cmd = new FbCommand("SELECT FIRST 1 MSF_DESC FROM MELUSIFRANT where MSF_TYPE = " + msfType.ToString(), conn))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = dr["MSF_DESC"].ToString();
                        }

                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }
    }
}
