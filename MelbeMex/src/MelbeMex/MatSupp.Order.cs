using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Order of a material's suppliers (MATSUPP rows listed by MS_ID; the first is the material's
    /// main supplier). Moving a supplier swaps its MS_ID with the neighbour's, through -99 as a
    /// parking id so two rows never share an id. The caller reloads the list afterwards.
    /// </summary>
    public static class MatSupp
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

        /// <summary>
        /// Moves the current supplier to the top, past every supplier above it.
        /// </summary>
        public static void FirstPlace(DataGridView dgv, BindingSource bs)
        {
            for (int i = bs.Position; i > 0; i--)
                Swap(bs, i, i - 1);
        }

        private static void Swap(BindingSource bs, int a, int b)
        {
            var rowA = (DataRowView)bs[a];
            var rowB = (DataRowView)bs[b];
            int idA = System.Convert.ToInt32(rowA["MS_ID"]);
            int idB = System.Convert.ToInt32(rowB["MS_ID"]);
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbTransaction tr = conn.BeginTransaction())
                {
                    SetId(conn, tr, idA, -99);
                    SetId(conn, tr, idB, idA);
                    SetId(conn, tr, -99, idB);
                    tr.Commit();
                }
            }
        }

        private static void SetId(FbConnection conn, FbTransaction tr, int from, int to)
        {
            using (FbCommand cmd = new FbCommand("UPDATE MATSUPP SET MS_ID = @TO WHERE MS_ID = @FROM", conn, tr))
            {
                cmd.Parameters.AddWithValue("@TO", to);
                cmd.Parameters.AddWithValue("@FROM", from);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
