/*
 * Loads the MATCONTI rows for one material key into a list of MatConti. Each call uses its own
 * connection, which is opened and disposed within the call.
 */
using System.Collections.Generic;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class MatContiList : List<MatConti>
    {
        public MatContiList()
        {
        }

        public static MatContiList Create(string key)
        {
            MatContiList ret = new MatContiList();
            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
            {
                connection.Open();
                using (FbCommand cmd = new FbCommand("SELECT * FROM MATCONTI WHERE MC_MAT_KEY = @key", connection))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MatConti conti = new MatConti();
                            // Rows are matched on MC_MAT_KEY, but each item's key is read from
                            // MC_MAT_KC. Only the key and the quantity are read, so MatDesc and
                            // Unit stay null on every loaded item.
                            conti.MatKey = reader["MC_MAT_KC"].ToString();
                            // The quantity is read as text through ToString and then converted
                            // with MtConvert.StrToFloatCC.
                            conti.Qty = MtConvert.StrToFloatCC(reader["MC_QTY"].ToString());
                            ret.Add(conti);
                        }
                        reader.Close();
                    }
                }
            }
            return ret;
        }
    }
}
