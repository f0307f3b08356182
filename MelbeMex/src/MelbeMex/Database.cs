using System;
using System.IO;
using FirebirdSql.Data.Services;

namespace MelbeMex
{
    /// <summary>
    /// Database helpers of the order screen's service button.
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// Makes a package for checking an order: a backup of the database and a text file with
        /// the company, the order key and the user's message, in Check\&lt;order&gt;_&lt;date&gt; under
        /// the data folder. Returns the folder.
        /// </summary>
        public static string CreateDatabaseForCheck(string orKey, string message)
        {
            string folder = Path.Combine(Global.Params.DataPath ?? string.Empty, "Check",
                MakeFileName(orKey) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            Directory.CreateDirectory(folder);

            File.WriteAllLines(Path.Combine(folder, "Message.txt"), new[]
            {
                ServiceHelper.GetCompanyName(),
                orKey,
                DateTime.Now.ToString("dd.MM.yyyy HH:mm"),
                string.Empty,
                message ?? string.Empty
            });

            FbBackup backup = new FbBackup(Global.DB.ConnectionString);
            backup.BackupFiles.Add(new FbBackupFile(Path.Combine(folder, "Data.fbk")));
            backup.Execute();

            MessageBoxes.ShowInfo(folder);
            return folder;
        }

        /// <summary>
        /// The order key with the characters a file name cannot hold replaced by '_'.
        /// </summary>
        private static string MakeFileName(string key)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                key = key.Replace(c, '_');
            return key;
        }
    }
}
