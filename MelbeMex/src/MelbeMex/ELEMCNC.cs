/*
 * Returns the highest EC_IDX stored in ELEMCNC, found with one MAX query on a short-lived
 * connection. The value is returned as it is, without adding one.
 */
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// ELEMCNC
    /// </summary>
    public static class ELEMCNC
    {
        public static int GetLastECIDX()
        {
            int result = 0;
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT MAX(" + "EC_IDX" + ") AS " + "EC_IDX" + " FROM " + "ELEMCNC", conn))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader rsRet = cmd.ExecuteReader())
                    {
                        if (rsRet.Read())
                        {
                            // MAX over an empty table still yields one row holding NULL. Read
                            // therefore succeeds, and the value reaches the converter as an empty
                            // string, with 0 as its second argument.
                            result = MtConvert.StrToIntDef(rsRet["EC_IDX"].ToString(), 0);
                        }
                        rsRet.Close();
                    }
                }
            conn.Dispose(); }
            return result;
        }
    }
}
