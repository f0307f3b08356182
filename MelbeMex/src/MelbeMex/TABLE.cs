/*
 * Looks up the declared length of one column in a user table by querying Firebird's system tables,
 * and returns 0 when no such table column is found.
 */
#region Using
using FirebirdSql.Data.FirebirdClient;


using VelraLin;
#endregion

namespace MelbeMex
{
    /// <summary>
    /// Metode za pridoblanje informacij o tabeli
    /// </summary>
    public static class TABLE
    {
        /// <summary>
        /// Vrne dolzino polja ce tabela in polje obstojata
        /// </summary>
        /// <returns>dolžina 0 ali >0 </returns>
        public static int GetMaxFieldLenInTable(string table, string field)
        {
            int result = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // Joins each field to its RDB$RELATIONS row to drop views (RDB$VIEW_BLR set) and
                // system tables (nonzero RDB$SYSTEM_FLAG). It then joins the field's domain in
                // RDB$FIELDS for RDB$FIELD_LENGTH, which is in bytes and so exceeds the character
                // count for multi-byte character sets.
                string sql = " select  f.RDB$RELATION_NAME AS RELATION_NAME,  f.RDB$FIELD_NAME AS FIELD_NAME,  f.RDB$FIELD_SOURCE AS FIELD_SOURCE,  ff.RDB$FIELD_LENGTH AS FIELD_LENGTH" +
                             " from rdb$relation_fields f" +
                             " join rdb$relations r on" +
                             " f.rdb$relation_name = r.rdb$relation_name and" +
                             " r.rdb$view_blr is null and" +
                             " (r.rdb$system_flag is null or r.rdb$system_flag = 0)" +
                             " join RDB$FIELDS ff" +
                             " on f.RDB$FIELD_SOURCE = ff.RDB$FIELD_NAME" +
                             " where f.rdb$relation_name = @RELATION_NAME AND " +
                           "  f.rdb$field_name = @FIELD_NAME";

                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    // Unquoted identifiers are stored in upper case, so the names must be passed
                    // in that form; 'orders' will not find a table created as ORDERS.
                    cmd.Parameters.AddWithValue("@RELATION_NAME", table);
                    cmd.Parameters.AddWithValue("@FIELD_NAME", field);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Non-character columns also carry a length here, such as the byte
                            // size of a numeric type, so a nonzero result does not by itself mean
                            // a text column.
                            result = MtConvert.StrToInt(dr["FIELD_LENGTH"].ToString());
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
