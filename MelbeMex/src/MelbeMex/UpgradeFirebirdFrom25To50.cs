#define LOKALNO

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VelraLin;
using System.Security.Principal;

namespace MelbeMex
{
    public static class UpgradeFirebirdFrom25To50
    {
        // NUGET> Install-Package FirebirdSql.Data.FirebirdClient

#if LOKALNO
        public static void DownloadClientFilesForBackupFB25()
        {
            if (Directory.Exists(Path.Combine(Global.Params.AppPath, "Firebird_2_5")))
            {
                return;
            }

            using (FormProgress formProgress = new FormProgress())
            {                
                formProgress.HideButton = false;
                formProgress.label.Text = "Transfer files...";
                formProgress.progressBar1.Value = 0;
                formProgress.Show();
                Application.DoEvents();
                DownloadFromFtp("Firebird_2_5", Global.Params.AppPath, true, formProgress);
            }
        }

        public static void CreateBackupFB25fdbFile(string databasePathName)
        {
            using (FormProgress formProgress = new FormProgress())
            {
                formProgress.HideButton = false;
                formProgress.label.Text = "Backup database...";
                formProgress.progressBar1.Value = 0;
                formProgress.Show();
                Application.DoEvents();

                if (!Directory.Exists(Path.Combine(Global.Params.AppPath, "Firebird_2_5")))
                {
                    DownloadClientFilesForBackupFB25();
                }

                formProgress.label.Text = "Backup database...";
                Application.DoEvents();

                string backupProgram = Path.Combine(Global.Params.AppPath, "Firebird_2_5", "gbak.exe");
                string dbDirectoryName = Path.GetDirectoryName(databasePathName);
                string dbName = Path.GetFileName(databasePathName);

                if (!BackupDatabase(backupProgram,
                    Path.Combine(dbDirectoryName, dbName),
                    Path.Combine(dbDirectoryName, Path.ChangeExtension(dbName, ".fbk")),
                    "SYSDBA", "masterkey"))
                {
                    MessageBoxes.ShowInfo("Backup ni uspel!");
                    return;
                }
            }
        }

        private static bool BackupDatabase(string gbakPath, string databasePath, string backupPath, string user, string password)
        {
            string arguments = "-B -V -user " + user.DoubleQuoted() + " -password " + password.DoubleQuoted() + " " + databasePath.DoubleQuoted() + " " + backupPath.DoubleQuoted();
            return RunProcess(gbakPath, arguments);
        }

        private static StringBuilder errors = new StringBuilder();
        private static StringBuilder output = new StringBuilder();
        private static bool hadErrors = false;

        private static bool RunProcess(string executablePath, string arguments)
        {
            Process proc = new Process();
            proc.StartInfo.FileName = executablePath;
            proc.StartInfo.Arguments = arguments;
            proc.StartInfo.CreateNoWindow = false;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            proc.EnableRaisingEvents = true;

            errors = new StringBuilder();
            output = new StringBuilder();
            hadErrors = false;

            proc.OutputDataReceived += Proc_OutputDataReceived;
            proc.ErrorDataReceived += Proc_ErrorDataReceived;

            proc.Start();
            proc.BeginErrorReadLine();
            proc.BeginOutputReadLine();
            proc.WaitForExit();

            string outData = output.ToString();
            string errString = errors.ToString();

            if (proc.ExitCode != 0 || hadErrors)
            {
                MessageBox.Show("error:" + errString);
                return false;
            }

            return true;
        }

        private static void Proc_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!hadErrors)
                hadErrors = !string.IsNullOrEmpty(e.Data);

            if (!string.IsNullOrEmpty(e.Data))
                errors.Append(e.Data);
        }

        private static void Proc_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
                output.Append(e.Data);
        }

        public static void DownloadClienFilesFB50()
        {
            using (FormProgress formProgress = new FormProgress())
            {
                formProgress.HideButton = false;
                formProgress.label.Text = "Transer files...";
                formProgress.progressBar1.Value = 0;
                formProgress.Show();
                Application.DoEvents();
                DownloadFromFtp("FirebirdEmbedded_5_0/x64", Global.Params.AppPath, false, formProgress);
                DownloadFromFtp("FirebirdEmbedded_5_0/x64/intl", Global.Params.AppPath, false, formProgress);
                DownloadFromFtp("FirebirdEmbedded_5_0/x64/plugins", Global.Params.AppPath, false, formProgress);
            }
        }

        private static void DownloadFromFtp(string folder, string path, bool createFolder, FormProgress formProgress=null)
        {
            string folderPath = string.Empty;
            if (createFolder)
            {
                folderPath = Path.Combine(path, folder);
            }
            else
            {
                folderPath = path;
                if (folder.ToLower().EndsWith("intl") || folder.ToLower().EndsWith("plugins"))
                {
                    folderPath = Path.Combine(path, Path.GetFileName(folder.Replace('/', '\\')));
                }
            }
            Directory.CreateDirectory(folderPath);

            var fileNames = Ftp.DownloadFiles(folder);
            foreach (var fileName in fileNames)
            {
                if (!IsPlainFileName(fileName))
                {
                    continue;
                }
                if (fileName.ToLower()!= "intl" && fileName.ToLower() != "plugins")
                {
                    formProgress.label.Text = "Transfer file: " + fileName;
                    Application.DoEvents();
                    Ftp.DownloadFile(Path.Combine(folder, fileName), Path.Combine(folderPath, fileName), formProgress.progressBar1, false);
                }
            }
        }

        private static bool IsPlainFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
            {
                return false;
            }
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            return Path.GetFileName(fileName) == fileName;
        }

        public static void CreateBackupClientFilesFB25()
        {
            string path = Path.Combine(Global.Params.AppPath, "_Firebird25");
            if (Directory.Exists(path))
            {
                return;
            }

            Directory.CreateDirectory(path);
            Directory.CreateDirectory(Path.Combine(Global.Params.AppPath, "_Firebird25", "intl"));
            Directory.CreateDirectory(Path.Combine(Global.Params.AppPath, "_Firebird25", "udf"));

            foreach (string filename in new List<string> { "intl\\fbintl.conf", "intl\\fbintl.dll", "udf\\fbudf.dll", "udf\\fbudf.sql", "udf\\fbudf.txt",
                "udf\\ib_udf.dll", "udf\\ib_udf.sql", "udf\\ib_udf2.sql", "fbembed.dll", "firebird.msg", "ib_util.dll",
                "icudt30.dll", "icuin30.dll", "icuuc30.dll" })
            {
                string pathFile = Path.Combine(Global.Params.AppPath, filename);
                if (File.Exists(pathFile))
                {
                     if (pathFile.ToLower().Contains("firebird.msg"))
                    {
                        File.Copy(pathFile, Path.Combine(path, filename));
                    }
                    else
                    {
                        File.Move(pathFile, Path.Combine(path, filename));
                    }
                }
            }
            string udfPath = Path.Combine(Global.Params.AppPath, "udf");
            if (Directory.Exists(udfPath) && Directory.GetFileSystemEntries(udfPath).Length == 0)
            {
                Directory.Delete(udfPath);
            }
        }
#endif

        public static string GetVersionDll()
        {
            string dllPath = Path.Combine(Global.Params.AppPath, "ib_util.dll");
            if (!File.Exists(dllPath))
            {
                return "";
            }
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(dllPath);
            Version v = new Version(myFileVersionInfo.ProductVersion);
            return v.Major.ToString() + "." + v.Minor.ToString();


        }
    }
}
