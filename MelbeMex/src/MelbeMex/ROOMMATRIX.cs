/*
 * Totals RM_QTY in ROOMMATRIX for one project, product and first variant, running the query on a
 * connection supplied by the caller.
 */
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class ROOMMATRIX
    {
        /// <summary>
        /// The connection must already be open; this method neither opens nor disposes it, so the
        /// caller keeps ownership. SUM always returns exactly one row, and that value is NULL when
        /// no rows match.
        /// </summary>
        public static int GetPosQtySumOnVar1(FbConnection connect, string orProject, string pos, string var1)
        {
            int qty = 0;
            FbCommand cmd = new FbCommand(
                "SELECT SUM(RM_QTY) as SUM_QTY " +
                "FROM ROOMMATRIX " +
                " WHERE RM_PR_KEY = @orProject" +
                "   AND RM_PRODUCT = @pos" +
                "   AND RM_VAR1 = @var1",
                connect);
            cmd.Parameters.AddWithValue("@orProject", orProject);
            cmd.Parameters.AddWithValue("@pos", pos);
            cmd.Parameters.AddWithValue("@var1", var1);
            try
            {
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        qty = reader["SUM_QTY"].ToString().StrToInt();
                    }
                    reader.Close();
                }
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return qty;
        }
    }
}
