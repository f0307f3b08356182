/*
 * Reads the IMAGES table, whose rows tie a stored file path and blob data to a folder value and an
 * IMG_ID. Count and GetFolder work per folder. Count passes a folder condition to the shared
 * Data.Count helper. GetFolder derives a directory from the first stored file path, using a
 * connection the caller supplies. GetImage, GetFolderForImage and GetImageFile each open and
 * dispose their own connection, and the last two look a row up by its integer id. Each lookup
 * returns an empty string when no row matches.
 */
#region Using
using System;
using System.Windows.Forms;
using System.IO;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
#endregion

namespace MelbeMex
{
    /// <summary>
    /// Slike v tabeli IMAGES
    /// </summary>
    public static class IMAGES
    {
        #region Count
        /// <summary>
        /// Štetje zapisov za mapo
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static int Count(string folder)
        {
            // The folder passes through Quoted and is joined into the condition text that
            // Data.Count receives together with the table name.
            return Data.Count("IMAGES", null, "IMG_FOLDER = " + folder.Quoted());
        }
        #endregion
        #region Get
        /// <summary>
        /// Vrne pravilno koncno mapo glede na pot zato je dodano Path.GetDirectoryName .....
        /// </summary>
        /// <param name="imgFolder"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string GetFolder(string imgFolder, FbConnection connect)
        {
            string result = string.Empty;
            // The caller must pass an open connection; it is neither opened nor closed here. FIRST
            // 1 with no ORDER BY returns one matching row, and the query does not fix which one.
            using (FbCommand cmd = new FbCommand("SELECT FIRST 1 IMG_FILE FROM IMAGES " +
                                                            "WHERE IMG_FOLDER = @IMG_FOLDER", connect))
            {
                cmd.Parameters.AddWithValue("@IMG_FOLDER", imgFolder);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        result = dr["IMG_FILE"].ToString();
                    }
                    dr.Close();
                }
            }

            if (!string.IsNullOrEmpty(result))
            {
                // Keeps only the directory part of the stored path, e.g. 'C:\img\a\pic.jpg'
                // becomes 'C:\img\a', which need not equal the IMG_FOLDER value used to find the
                // row.
                result = Path.GetDirectoryName(result);
            }
            return result;
        }

        public static string GetImage(string folder)
        {
            string result = string.Empty;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // Only the first row read is used, even when the folder holds several images.
                using (FbCommand cmd = new FbCommand("SELECT IMG_BLOB FROM IMAGES WHERE IMG_FOLDER = @IMG_FOLDER", conn))
                {
                    cmd.Parameters.AddWithValue("@IMG_FOLDER", folder);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Binary blob data is returned as a Base64 string; other values as text.
                            object value = dr["IMG_BLOB"];
                            byte[] bytes = value as byte[];
                            // A NULL blob arrives as DBNull, which is not a byte array; its text
                            // form is an empty string, so the result stays empty.
                            result = bytes != null ? Convert.ToBase64String(bytes) : value.ToString();
                        }
                        dr.Close();
                    }
                }
                return result;
                
            }
        }
        public static string GetFolderForImage(int image)
        {
            string result = string.Empty;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                // The int id is written into the SQL as its decimal text; FIRST 1 keeps the result
                // to one row.
                using (FbCommand cmd = new FbCommand("SELECT FIRST 1 IMG_FOLDER FROM IMAGES " +
                                             "WHERE IMG_ID = " + image, conn))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = dr["IMG_FOLDER"].ToString();
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }
        public static string GetImageFile(int image)
        {
            string result = string.Empty;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT IMG_FILE FROM IMAGES " +
                                               "WHERE IMG_ID = " + image, conn))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Returns the full stored path, whereas GetFolder trims it to the
                            // directory.
                            result = dr["IMG_FILE"].ToString();
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }
        #endregion
    }
}
