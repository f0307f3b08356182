/*
 * Replaces an old element key with a new one in every user-table column whose domain is D_ELEMENT,
 * except the LISTELEMENTS table and the listed key columns. The column list is read from the
 * Firebird system tables on one connection while the UPDATE statements run on a second connection
 * inside a single transaction. A failed update rolls back all updates. Errors are shown in a
 * message box and not passed to the caller.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class Rename
    {
        //posodobi tabele, ki lahko vsebujejo element
        public static void RenameRelatedTable(string OldValue,string NewValue)
        {
            try
            {
                // An empty old or new key returns without opening any connection.
                if (string.IsNullOrEmpty(OldValue)) {return;}
                if (string.IsNullOrEmpty(NewValue)) { return; }
                    
                FbConnection conn = new FbConnection(Global.DB.ConnectionString);
                // A second connection is used so the updates can run while the reader on the first
                // one is still open.
                FbConnection conn1 = new FbConnection(Global.DB.ConnectionString);

                FbCommand cmd = null, cmd1 = null;

                try
                {
                    conn.Open();

                    // Lists columns of the D_ELEMENT domain from rdb$relation_fields, keeping only
                    // tables: views have a non-null rdb$view_blr and system tables a non-zero
                    // system flag.
                    cmd = new FbCommand(" select f.rdb$relation_name as table_name, f.rdb$field_name as field_name, f.rdb$field_source  from rdb$relation_fields f " +
                                            " join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name " +
                                            " and r.rdb$view_blr is null " +
                                            " and(r.rdb$system_flag is null or r.rdb$system_flag = 0) " +
                                            " where f.rdb$field_source = 'D_ELEMENT' and " +
                                            " (" +
                                            "    (f.rdb$relation_name <> 'LISTELEMENTS') and" +
                                            "    (f.rdb$field_name <> 'EL_KEY') " +
                                            "    and (f.rdb$field_name <> 'EEM_EL_KEY') " +
                                            "    and (f.rdb$field_name <> 'EC_EL_KEY') and" +
                                            "    (f.rdb$field_name <> 'EAC_EL_KEY') " +
                                            " )   " +
                                            "   order by 1, f.rdb$field_position ", conn);

                    FbDataReader dr = cmd.ExecuteReader();

                    conn1.Open();

                    cmd1 = new FbCommand("", conn1);
                    FbTransaction transaction = cmd1.Connection.BeginTransaction();
                    cmd1.Transaction = transaction;
                    // The parameters are added once and reused; only CommandText changes for each
                    // column.
                    cmd1.Parameters.AddWithValue("@NewValue", NewValue);
                    cmd1.Parameters.AddWithValue("@OldValue", OldValue);

                    while (dr.Read())
                    {
                        try
                        {
                            // Table and column names are formatted into the text because
                            // identifiers cannot be parameters, while the key values stay
                            // parameters.
                            cmd1.CommandText = string.Format("UPDATE {0} SET {1} = @NewValue WHERE {1} = @OldValue ", dr["table_name"].ToString(), dr["field_name"].ToString());
                            cmd1.ExecuteNonQuery();
                        }
                        catch
                        {
                            // The rollback undoes every update made so far; the rethrow skips the
                            // commit and reaches the catch below.
                            transaction.Rollback();
                            throw;
                        }
                    }
                    // If no column matched, an empty transaction is committed.
                    transaction.Commit();
                    dr.Close();
                }
                catch (SystemException e)
                {
                    MessageBoxes.ShowErrorException(e);
                }
                finally
                {
                    // Both connections are disposed whether the updates succeeded or not.
                    conn.Dispose();
                    conn1.Dispose();
                }
            }
            catch(SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
            }
        }
    }
}
