/*
 * Reports whether the LISTS table holds any row for a given report kind and list type, using a
 * connection it opens and disposes itself.
 */
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static class LISTS
    {
        /// <summary>
        /// listArt is compared by its enum's integer value. Reading one row settles the answer, so
        /// duplicate rows change nothing, and no matching row gives false.
        /// </summary>
        public static bool Exists(ReportTypes listArt, int listType)
        {
            bool exists = false;
            using (FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                connect.Open();

                FbCommand cmd = new FbCommand("SELECT * FROM LISTS WHERE LIST_ART = " + (int)listArt + " AND LIST_TYPE = " + listType, connect);
                try
                {
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            exists = true;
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
            return exists;
        }
    }
}
