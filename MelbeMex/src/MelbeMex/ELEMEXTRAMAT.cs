/*
 * Returns the highest EEM_IDX stored in ELEMEXTRAMAT, found with one MAX query on a short-lived
 * connection, without adding one to it.
 */
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// ELEMEXTRAMAT
    /// </summary>
    public static class ELEMEXTRAMAT
    {
        public static int GetLastEEM_IDX()
        {
            int result = 0;
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT MAX(" + "EEM_IDX" + ") AS " + "EEM_IDX" + " FROM " + "ELEMEXTRAMAT", conn))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader rsRet = cmd.ExecuteReader())
                    {
                        if (rsRet.Read())
                        {
                            // An empty table yields one row holding NULL, which reaches the
                            // converter as an empty string along with 0 as its second argument.
                            result = MtConvert.StrToIntDef(rsRet["EEM_IDX"].ToString(), 0);
                        }
                        rsRet.Close();
                    }
                }
            conn.Dispose(); }
            return result;
        }
    }
}
