using System.Drawing;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Single values of the MATERIALS table by material key.
    /// </summary>
    public static class MATERIALS
    {
        /// <summary>
        /// Weight unit (MAT_W_UN) of the material; empty when there is none.
        /// </summary>
        public static string GetWUn(string matKey)
        {
            return Data.ReadString("MATERIALS", "MAT_W_UN", matKey);
        }

        /// <summary>
        /// Thickness (MAT_THICK) of the material as text; empty when there is none.
        /// </summary>
        public static string GetThick(string matKey)
        {
            return Data.ReadString("MATERIALS", "MAT_THICK", matKey);
        }

        /// <summary>
        /// Whether the material exists; uses connect when given, else its own connection.
        /// </summary>
        public static bool Exist(string matKey, FbConnection connect)
        {
            bool own = connect == null;
            if (own)
                connect = new FbConnection(Global.DB.ConnectionString);
            try
            {
                if (connect.State != System.Data.ConnectionState.Open)
                    connect.Open();
                using (FbCommand cmd = new FbCommand("SELECT COUNT(*) FROM MATERIALS WHERE MAT_KEY = @MAT_KEY", connect))
                {
                    cmd.Parameters.AddWithValue("@MAT_KEY", matKey);
                    return System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            finally
            {
                if (own)
                    connect.Dispose();
            }
        }

        /// <summary>
        /// The material's picture (IMAGES row of MAT_IMAGE_ID); null when it has none.
        /// </summary>
        public static Image GetImage(string matKey)
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT IMAGES.IMG_BLOB FROM MATERIALS INNER JOIN IMAGES ON IMAGES.IMG_ID = MATERIALS.MAT_IMAGE_ID WHERE MATERIALS.MAT_KEY = @MAT_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@MAT_KEY", matKey);
                    var data = cmd.ExecuteScalar() as byte[];
                    return data == null || data.Length == 0 ? null : Image.FromStream(new MemoryStream(data));
                }
            }
        }

        public static int Count()
        {
            return Data.Count("MATERIALS", null, null, null);
        }

        /// <summary>
        /// One above the highest MAT_ID, the id for a new material.
        /// </summary>
        public static int GetLastMATID()
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT COALESCE(MAX(MAT_ID), 0) FROM MATERIALS", conn))
                    return System.Convert.ToInt32(cmd.ExecuteScalar()) + 1;
            }
        }
    }
}
