using System.IO;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static partial class ExportScmFlexStore
    {
        /// <summary>
        /// Writes the header and one line per board material (a material with a format length
        /// and width). The csv file is semicolon separated; the xls file is the same table tab
        /// separated, which Excel opens as a sheet (no Excel automation here).
        /// </summary>
        private static void CreateFile(string fileName, ExportType exportType)
        {
            StringBuilder text = new StringBuilder(CreateHeader()).AppendLine();
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT MAT_KEY2, MAT_DESC, MAT_F_LEN, MAT_F_WID, MAT_F_THK, MAT_COL, MAT_ROT" +
                                                     " FROM MATERIALS WHERE MAT_F_LEN > 0 AND MAT_F_WID > 0 ORDER BY MAT_KEY2", conn))
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        text.AppendLine(CreateLine(reader));
                }
            }
            string content = exportType == ExportType.xls ? text.ToString().Replace(';', '\t') : text.ToString();
            File.WriteAllText(fileName, content, Encoding.UTF8);
        }
    }
}
