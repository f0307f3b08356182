/*
 * Maps a material-order key to the supplier's material number by querying MATORDERDET on
 * MOD_MO_KEY. It falls back to the key itself when nothing usable comes back. The method opens and
 * disposes its own connection from Global.DB.ConnectionString, and errors are not caught.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    using VelraLin;

    public static class GetOrderMatSuppNr
    {
        public static string GetMatKey(string matKey)
        {
            string result = string.Empty;

            // This connection is separate from any connection the caller holds.
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                // Ищем номер материала поставщика MOD_MAT_SUPP_NR по ключу заказа материала MOD_MO_KEY;
                // если он не найден, возвращаем сам ключ

                string query = " SELECT MOD_MAT_SUPP_NR " +
                    " FROM MATORDERDET " +
                    " WHERE MOD_MO_KEY = @matKey";

                using (FbCommand command = new FbCommand(query, connect))
                {
                    // A null key is sent as DBNull. An equality test against NULL matches no row,
                    // so the fallback then returns null.
                    command.Parameters.AddWithValue("@matKey", (object)matKey ?? DBNull.Value);

                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        // Only the first returned row is read, so if several detail rows share the
                        // key, the database's row order decides which number is used.
                        if (reader.Read())
                        {
                            result = reader["MOD_MAT_SUPP_NR"].ToString();
                        }

                        reader.Close();
                    }
                }

                connect.Dispose();
            }

            if (string.IsNullOrEmpty(result))
            {
                return matKey;
            }
            else
            {
                return result;
            }
        }
    }
}
