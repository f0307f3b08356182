using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Order of a material's continuation rows (MATCONTI listed by MC_IDX). Moving a row swaps its
    /// MC_IDX with the neighbour's, through -99 as a parking id, as MatSupp does for suppliers.
    /// The caller reloads the list afterwards.
    /// </summary>
    public static class MatContiDGV
    {
        public static void Up(DataGridView dgv, BindingSource bs)
        {
            int i = bs.Position;
            if (i > 0)
                Swap(bs, i, i - 1);
        }

        public static void Down(DataGridView dgv, BindingSource bs)
        {
            int i = bs.Position;
            if (i >= 0 && i < bs.Count - 1)
                Swap(bs, i, i + 1);
        }

        private static void Swap(BindingSource bs, int a, int b)
        {
            int idA = System.Convert.ToInt32(((DataRowView)bs[a])["MC_IDX"]);
            int idB = System.Convert.ToInt32(((DataRowView)bs[b])["MC_IDX"]);
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbTransaction tr = conn.BeginTransaction())
                {
                    SetIdx(conn, tr, idA, -99);
                    SetIdx(conn, tr, idB, idA);
                    SetIdx(conn, tr, -99, idB);
                    tr.Commit();
                }
            }
        }

        private static void SetIdx(FbConnection conn, FbTransaction tr, int from, int to)
        {
            using (FbCommand cmd = new FbCommand("UPDATE MATCONTI SET MC_IDX = @TO WHERE MC_IDX = @FROM", conn, tr))
            {
                cmd.Parameters.AddWithValue("@TO", to);
                cmd.Parameters.AddWithValue("@FROM", from);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
