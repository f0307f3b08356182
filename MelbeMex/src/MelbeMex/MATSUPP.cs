/*
 * Gives access to the MATSUPP table, which links materials to suppliers. It provides column-name
 * constants for building SQL, two instance fields that carry one read result, and static queries.
 * GetLastMATSUPPID predicts the next MS_ID from the G$_MS_ID generator. The two Exist overloads
 * test whether a material–supplier link is present: the first opens its own connection, and the
 * second uses the caller's connection and also matches the supplier number.
 */
#region Using

using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;

#endregion

namespace MelbeMex
{
    /// <summary>
    /// Povezava dobavitelji in materiali tabela MATSUPP
    /// </summary>
    public class MATSUPP
    {
        // Table and column names, for SQL built from them
        public const string TableName = "MATSUPP";
        public const string MS_SUPP_KEY = "MS_SUPP_KEY";
        public const string MS_MAT_KEY = "MS_MAT_KEY";
        public const string MS_PRICE = "MS_PRICE";
        /// <summary>
        /// MS_DISCOUNT has no suffix, and the further discount columns are numbered 2 to 4.
        /// </summary>
        public const string MS_DISCOUNT = "MS_DISCOUNT";
        public const string MS_DISCOUNT_2 = "MS_DISCOUNT_2";
        public const string MS_DISCOUNT_3 = "MS_DISCOUNT_3";
        public const string MS_DISCOUNT_4 = "MS_DISCOUNT_4";

        // One supplier link as read by a caller: how many rows matched and the supplier's number
        public int recordCount;
        public string MS_SUPP_NR;

        /// <summary>
        /// Pridobi zadnji MS_ID in vrne števec
        /// </summary>
        /// <returns></returns>
        public static int GetLastMATSUPPID()
        {
            int result = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // Step 0 only reads the generator, so the id computed below is a prediction, not a
                // reservation.
                string SQL = "SELECT GEN_ID(G$_MS_ID, 0) as MS_ID FROM RDB$DATABASE";
                using (FbCommand cmd = new FbCommand(SQL, conn))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = MtConvert.StrToInt(dr["MS_ID"].ToString());
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            // E.g. a generator value of 100 gives 101; if no row was read the result is 1.
            return result + 1;
        }
        /// <summary>
        /// Poišče če podatek obstaja  - Key , Key
        /// </summary>
        /// <param name="msMatKey"></param>
        /// <param name="msSuppKey"></param>
        /// <returns></returns>
        public static bool Exist(string msMatKey, string msSuppKey)
        {
            // Stays false when no link row exists for the pair.
            bool result = false;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                string SQL = "SELECT MS_MAT_KEY " +
                             "FROM MATSUPP " +
                             "WHERE MS_MAT_KEY = @MS_MAT_KEY" +
                                   " AND  MS_SUPP_KEY = @MS_SUPP_KEY";
                using (FbCommand cmd = new FbCommand(SQL, conn))
                {
                    // Both keys must match exactly; the supplier number is not part of this test,
                    // so any link row for the pair counts.
                    cmd.Parameters.AddWithValue("@MS_MAT_KEY", msMatKey);
                    cmd.Parameters.AddWithValue("@MS_SUPP_KEY", msSuppKey);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Finding a row is enough; the selected column itself is not read.
                        if (dr.Read())
                        {
                            result = true;
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Poišče če podatek obstaja  - Key , Key
        /// </summary>
        /// <param name="msMatKey"></param>
        /// <param name="msSuppKey">obstaja samo ena povezava med MAT & SUPP</param>
        /// <param name="msSuppNr"> številka kalkulacije</param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static bool Exist(string msMatKey, string msSuppKey,string msSuppNr, FbConnection connect)
        {
            bool result = false;
            // The connection belongs to the caller: it is opened when closed and left open
            // afterwards, so repeated checks can share it.
            if (connect.State != ConnectionState.Open)
            {
                connect.Open();
            }
            // Adding MS_SUPP_NR means a link with the same material and supplier but a different
            // number does not count.
            string SQL = "SELECT MS_MAT_KEY " +
                         "FROM MATSUPP " +
                         "WHERE MS_MAT_KEY = @MS_MAT_KEY" +
                               " AND  MS_SUPP_KEY = @MS_SUPP_KEY" +
                               " AND MS_SUPP_NR = @MS_SUPP_NR";
            using (FbCommand cmd = new FbCommand(SQL, connect))
            {
                cmd.Parameters.AddWithValue("@MS_MAT_KEY", msMatKey);
                cmd.Parameters.AddWithValue("@MS_SUPP_KEY", msSuppKey);
                cmd.Parameters.AddWithValue("@MS_SUPP_NR", msSuppNr);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        result = true;
                    }
                    dr.Close();
                }
            }

            return result;
        }
    }
}
