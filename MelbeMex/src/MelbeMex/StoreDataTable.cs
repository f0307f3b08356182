using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Tables kept in memory between the forms, so a form reopened on unchanged data does not read
    /// it again; callers compare the row count with TotalCountRecord to see whether it changed.
    /// </summary>
    public static class StoreDataTable
    {
        public static DataTable dtMATERIALS = new DataTable();
        public static DataTable dtMATSUPP = new DataTable();
        public static DataTable dtMATCONTI = new DataTable();
        public static DataTable dtMATKTMKM3 = new DataTable();
        public static DataTable dtElements = new DataTable();
        public static DataTable dtImages = new DataTable();
        public static DataTable dtMatMemo = new DataTable();

        /// <summary>
        /// Rows in table, with where ("WHERE ..." or empty) appended as given.
        /// </summary>
        public static int TotalCountRecord(string table, string where)
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT COUNT(*) FROM " + table + " " + where, conn))
                    return System.Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Adds image imgId to dtImages (nothing when there is no such image).
        /// </summary>
        public static void FillDataTableImages(object imgId)
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT IMG_ID, IMG_BLOB FROM IMAGES WHERE IMG_ID = @IMG_ID", conn))
                {
                    cmd.Parameters.AddWithValue("@IMG_ID", imgId);
                    using (FbDataReader reader = cmd.ExecuteReader())
                        dtImages.Load(reader, LoadOption.OverwriteChanges);
                }
            }
        }

        public static void ClearDataTableElements()
        {
            dtElements.Clear();
        }

        public static void ClearDataTableMATKTMKM3()
        {
            dtMATKTMKM3.Clear();
        }
    }
}
