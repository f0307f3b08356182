/*
 * Looks up the EA_ID of an ELEMART row by description and parent id, using its own connection and
 * returning 0 when no row matches.
 */
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class ELEMART
    {
        /// <summary>
        /// eaParId defaults to -1 and goes into the query as EA_PAR_ID = -1, so a call that omits
        /// it matches only rows stored with that value. Only the first matching row is read.
        /// </summary>
        public static int GetEaId(string eaDesc,int eaParId=-1)
        {
            int eaId = 0;
            using (FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                connect.Open();

                FbCommand cmd = new FbCommand(" SELECT EA_ID FROM ELEMART " +
                                               " WHERE EA_DESC = @eaDesc" +
                                               " AND " +
                                               " EA_PAR_ID = " + eaParId, connect);
                cmd.Parameters.AddWithValue("@eaDesc", eaDesc);
                try
                {
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            eaId = reader["EA_ID"].ToString().StrToInt();
                        }
                        reader.Close();
                    }
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
                connect.Dispose();
            }
            return eaId;
        }
    }
}
