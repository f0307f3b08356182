/*
 * Runs one update of the installation in this program's own folder. When the form is shown, it
 * picks one of three branches depending on which executables sit beside it, and reads the
 * installed version from file version resources. Two branches also build an upper version limit
 * from the licence data. It then lists the version folders on the FTP server, picks the highest
 * one allowed and appends it to Settings.FtpAddress. If the user agrees, it waits until the
 * related programs are closed and passes the file list and progress controls to FtpDownload. Every
 * path ends with the form closing itself, and failures are shown in message boxes.
 */
using MelbeMex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace WebUpdate
{
    public partial class FormDownload : Form
    {
        /// <summary>
        /// Returns false only when ntmega3d.exe exists beside this program and its file version is
        /// lower than minMegacadVersion. A missing file counts as acceptable.
        /// </summary>
        private static bool CheckVersion()
        {
            Version currentMegaVersion = new Version();
            string appPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ntmega3d.exe");
            if (File.Exists(appPath))
            {
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(appPath);
                currentMegaVersion = new Version(myFileVersionInfo.FileVersion.Replace(",", "."));
            }
            else
            {
                return true;
            }

            if (currentMegaVersion < minMegacadVersion)
            {
                MessageBox.Show("MegaCAD Version " + currentMegaVersion + " too old!" + "\nPlease update MegaCAD minimal to version " + minMegacadVersion);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The FTP connection values are assigned before Settings.ReadGlobalSettings runs. Every
        /// later FTP call in this form reads them from Settings.
        /// </summary>
        public FormDownload()
        {
            InitializeComponent();
            Settings.FtpAddress = "ftp://ftp.update.example//Update//";
            Settings.FtpUserName = "updateuser@mail.example";
            Settings.FtpPassword = "<FTP_PASSWORD>";
            Settings.ReadGlobalSettings();
        }

        /// <summary>
        /// Sets the window title from Global.Params.Language. Any other language keeps the title
        /// set in InitializeComponent.
        /// </summary>
        private void FormDownload_Load(object sender, EventArgs e)
        {
            if (Global.Params.Language == Languages.Slovenski)
            {
                this.Text = "Prenos datotek";
            }
            else if (Global.Params.Language == Languages.Hrvatski)
            {
                this.Text = "Prijenos datoteka";
            }
            else if (Global.Params.Language == Languages.English)
            {
                this.Text = "Transfer File";
            }
            else if (Global.Params.Language == Languages.Deutsch)
            {
                this.Text = "Dateien untenladen";
            }
        }

        /// <summary>
        /// Lists the FTP root and returns the name of the version folder to install, or null after
        /// an error or when no folder qualifies. Without allowedVersion it returns the highest
        /// name. With it, the result is the highest name that does not sort above allowedVersion.
        /// </summary>
        private string GetAvailableUpdateFolder(string allowedVersion = null)
        {
            // traverse ftp folder
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(Settings.FtpAddress));
            ftpRequest.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
            // ListDirectory returns bare names, one per line, which the loop below reads until
            // ReadLine returns null at the end of the stream.
            ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;

            List<string> folders = new List<string>();

            try
            {
                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string folder = reader.ReadLine();
                    while (folder != null)
                    {
                        // Some servers include the current and parent directory entries in the
                        // listing, and those must never be picked as a version.
                        if (folder != "." && folder != "..")
                        {
                            folders.Add(folder);
                        }
                        folder = reader.ReadLine();
                    }
                }
            }
            catch (SystemException se)
            {
                // Connection, login and listing errors all end here, and the caller treats null as
                // "close the form".
                MessageBox.Show(se.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (folders.Count == 0)
            {
                return null;
            }
            folders = folders.OrderByDescending(ver => ver).ToList();
            string latestVersion = folders.First();

            if (allowedVersion == null)
            {
                return latestVersion;
            }

            folders = folders.Where(ver => String.Compare(allowedVersion, ver) >= 0).ToList();
            if (folders.Count == 0)
            {
                MessageBox.Show("No available update!");
                return null;
            }
            string availableVersion = folders.First();

            // The user is told when a newer folder exists on the server that the licence does not
            // allow.
            if (availableVersion != latestVersion)
            {
                MessageBox.Show(
                    Messages.ActualVersionAvailable(latestVersion) + "\n" + Messages.AllowedVersion(availableVersion),
                    Messages.TitleMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return availableVersion;
        }

        private string GetCurrentVersion()
        {
            if (File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"Vellavik\MTpro.dll")))
            {
                return FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"Vellavik\MTpro.dll")).ProductVersion.ToString();
            }
            else if (File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"MTadmin.exe")))
            {
                return FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"MTadmin.exe")).ProductVersion.ToString();
            }
            else
            {
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// Same pattern as GetCurrentVersion, but only for Obdevan.exe.
        /// </summary>
        private string GetObdevanCurrentVersion()
        {
            string obdevanPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"Obdevan.exe");
            if (File.Exists(obdevanPath))
            {
                return FileVersionInfo.GetVersionInfo(obdevanPath).ProductVersion.ToString();
            }
            else
            {
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// Same pattern as GetCurrentVersion, but only for MegaOPTIMIZER.exe.
        /// </summary>
        private string GetMegaOptimizerCurrentVersion()
        {
            string megaOptimizerPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"MegaOPTIMIZER.exe");
            if (File.Exists(megaOptimizerPath))
            {
                return FileVersionInfo.GetVersionInfo(megaOptimizerPath).ProductVersion.ToString();
            }
            else
            {
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// Runs in Shown rather than Load so the window is already visible while the blocking FTP
        /// work happens on the UI thread.
        /// </summary>
        private void FormDownload_Shown(object sender, EventArgs e)
        {
            lblCurrentFile.Text = string.Empty;
            string currentPublicVersion;
            bool isObdevanActive = File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"Obdevan.exe"));
            bool isMtadminActive = File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"MTadmin.exe"));
            bool isMegaOptimizerActive = File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"MegaOPTIMIZER.exe"));

            // The branch is chosen in a fixed order. Obdevan.exe without MTadmin.exe takes the
            // first branch. Otherwise MegaOPTIMIZER.exe takes the second, and everything else
            // falls to the third. So an installation with both Obdevan.exe and MTadmin.exe goes to
            // the second or third branch.
            if (isObdevanActive && !isMtadminActive)
            {
                // open ftp server and check version
                currentPublicVersion = GetObdevanCurrentVersion();
                lblCurrentFile.Text = Messages.CheckingVersionOnServer;
                // Update() forces an immediate repaint. The following FTP call blocks the message
                // loop, so without it the label would not change until the call finished.
                lblCurrentFile.Update();
                string availableVersion = GetAvailableUpdateFolder();
                if (availableVersion == null)
                {
                    this.Close();
                    return;
                }
                // Settings.FtpAddress now points at the chosen version folder. This append must
                // happen exactly once per run, because a second append would stack folder names.
                Settings.FtpAddress = Settings.FtpAddress + availableVersion;
                string message = Messages.VersionInfo(currentPublicVersion, availableVersion);
                var dialogResult = MessageBox.Show(message, Messages.TitleQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (TransferObdevan())
                    {
                        MessageBox.Show(Messages.SuccessfulUpdate, Messages.TitleMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else if (isMegaOptimizerActive)
            {
                // open ftp server and check version
                currentPublicVersion = GetMegaOptimizerCurrentVersion();
                // Unlike the first branch, this one limits the server folder to the version
                // allowed by the licence.
                lblCurrentFile.Text = Messages.CheckingCopyProtection;
                lblCurrentFile.Update();
                string allowedVersion = GetAllowedVersionFromCopyProtection();
                if (allowedVersion == null)
                {
                    this.Close();
                    return;
                }

                lblCurrentFile.Text = Messages.CheckingVersionOnServer;
                lblCurrentFile.Update();
                string availableVersion = GetAvailableUpdateFolder(allowedVersion);
                if (availableVersion == null)
                {
                    this.Close();
                    return;
                }

                Settings.FtpAddress = Settings.FtpAddress + availableVersion;
                string message = Messages.VersionInfo(currentPublicVersion, availableVersion);
                var dialogResult = MessageBox.Show(message, Messages.TitleQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (TransferMegaOptimizer())
                    {
                        MessageBox.Show(Messages.SuccessfulUpdate, Messages.TitleMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // The host-version check runs only when that executable is present, and a too-old
                // version stops the update before any FTP traffic.
                if (File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"NTMEGA3D.EXE")))
                {
                    if (!CheckVersion())
                    {
                        this.Close();
                        return;
                    }
                }

                // open ftp server and check version
                currentPublicVersion = GetCurrentVersion();
                lblCurrentFile.Text = Messages.CheckingCopyProtection;
                lblCurrentFile.Update();
                string allowedVersion = GetAllowedVersionFromCopyProtection();
                if (allowedVersion == null)
                {
                    this.Close();
                    return;
                }
                lblCurrentFile.Text = Messages.CheckingVersionOnServer;
                lblCurrentFile.Update();
                string availableVersion = GetAvailableUpdateFolder(allowedVersion);
                // When no allowed folder is found, the release notes are still fetched from the
                // unchanged base address before the form closes.
                if (availableVersion == null)
                {
                    FormDownload.DownloadReleaseNotes();
                    this.Close();
                    return;
                }

                Settings.FtpAddress = Settings.FtpAddress + availableVersion;
                string message = Messages.VersionInfo(currentPublicVersion, availableVersion);
                var dialogResult = MessageBox.Show(message, Messages.TitleQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    // The result of Transfer is ignored here, because Transfer reports its own
                    // errors and opens the release notes itself.
                    this.Transfer();
                }
            }

            Close();
        }

        /// <summary>
        /// Waits until the blocking programs are closed, downloads the file list into the program
        /// directory, runs InstallIcons.exe when a Menu3 folder exists, and opens the release notes
        /// for the current language in Notepad. It returns false only after an exception, which it
        /// has already shown to the user.
        /// </summary>
        private bool Transfer()
        {
            try
            {
                if (this.CheckProcess() == false)
                {
                    FtpFile.GetFilesDetailList();
                    // The first argument is the folder of this executable and the second is the
                    // process working directory. They are the same only when the program starts
                    // from its own folder.
                    FtpDownload.Download(System.IO.Path.GetDirectoryName(Application.ExecutablePath), Directory.GetCurrentDirectory(), progressBarAll, progressBarCurrent, lblCurrentFile);
                    if (Directory.Exists(Path.Combine(Directory.GetCurrentDirectory(), "Menu3")))
                    {
                        this.ExecuteInstallIcons();
                    }
                    string releaseNotesFile = string.Empty;
                    if (Global.Params.Language == Languages.Slovenski)
                    {
                        releaseNotesFile = "ReleaseNotesSlo.txt";
                    }
                    else if (Global.Params.Language == Languages.Hrvatski)
                    {
                        releaseNotesFile = "ReleaseNotesHrv.txt";
                    }
                    else if (Global.Params.Language == Languages.English)
                    {
                        releaseNotesFile = "ReleaseNotesEng.txt";
                    }
                    else if (Global.Params.Language == Languages.Deutsch)
                    {
                        releaseNotesFile = "ReleaseNotesDeu.txt";
                    }

                    // With an unmatched language the file name is empty, so the path becomes the
                    // Vellavik folder itself and File.Exists returns false.
                    releaseNotesFile = Path.Combine(Directory.GetCurrentDirectory(), "Vellavik", releaseNotesFile);

                    if (File.Exists(releaseNotesFile))
                    {
                        Process.Start("notepad.exe", releaseNotesFile);
                    }

                    return true;
                }
            }
            catch (SystemException se)
            {
                MessageBox.Show(se.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same sequence as Transfer, using the Obdevan-specific process check and file list. There
        /// is no icon setup and no release notes.
        /// </summary>
        private bool TransferObdevan()
        {
            try
            {
                if (this.CheckProcessObdevan() == false)
                {
                    FtpFile.GetFilesDetailListObdevan();
                    FtpDownload.Download(System.IO.Path.GetDirectoryName(Application.ExecutablePath), Directory.GetCurrentDirectory(), progressBarAll, progressBarCurrent, lblCurrentFile);
                    return true;
                }
            }
            catch (SystemException se)
            {
                MessageBox.Show(se.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same sequence as TransferObdevan, using the MegaOptimizer-specific process check and
        /// file list.
        /// </summary>
        private bool TransferMegaOptimizer()
        {
            try
            {
                if (this.CheckProcessMegaOptimizer() == false)
                {
                    FtpFile.GetFilesDetailListMegaOptimizer();
                    FtpDownload.Download(System.IO.Path.GetDirectoryName(Application.ExecutablePath), Directory.GetCurrentDirectory(), progressBarAll, progressBarCurrent, lblCurrentFile);
                    return true;
                }
            }
            catch (SystemException se)
            {
                MessageBox.Show(se.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Shows the running programs returned by FtpDownload.CheckOpenProgram one per line, then
        /// calls itself to check again once the user dismisses the message. It only returns when
        /// the list is empty, so the download cannot start while those programs still run.
        /// </summary>
        private bool CheckProcess()
        {
            List<string> list_WinExecProcesses = FtpDownload.CheckOpenProgram();
            if (list_WinExecProcesses.Count > 0)
            {
                string listaWinExecProcesses = string.Empty;
                foreach (string str in list_WinExecProcesses)
                {
                    if (string.IsNullOrEmpty(listaWinExecProcesses))
                    {
                        listaWinExecProcesses = str;
                    }
                    else
                    {
                        listaWinExecProcesses += Environment.NewLine + str;
                    }
                }

                MessageBox.Show(Messages.NeedToCloseProgram + Environment.NewLine + listaWinExecProcesses + Environment.NewLine, Messages.TitleMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Each retry adds a stack frame, and the user is asked again after every
                // dismissal.
                return CheckProcess();
            }
            return false;
        }

        /// <summary>
        /// Same retry loop as CheckProcess, using FtpDownload.CheckOpenProgramObdevan.
        /// </summary>
        private bool CheckProcessObdevan()
        {
            List<string> list_WinExecProcesses = FtpDownload.CheckOpenProgramObdevan();
            if (list_WinExecProcesses.Count > 0)
            {
                string listaWinExecProcesses = string.Empty;
                foreach (string str in list_WinExecProcesses)
                {
                    if (string.IsNullOrEmpty(listaWinExecProcesses))
                    {
                        listaWinExecProcesses = str;
                    }
                    else
                    {
                        listaWinExecProcesses += Environment.NewLine + str;
                    }
                }

                MessageBox.Show(Messages.NeedToCloseProgram + Environment.NewLine + listaWinExecProcesses + Environment.NewLine, Messages.TitleMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return CheckProcessObdevan();
            }
            return false;
        }

        /// <summary>
        /// Same retry loop as CheckProcess, using FtpDownload.CheckOpenProgramMegaOptimizer.
        /// </summary>
        private bool CheckProcessMegaOptimizer()
        {
            List<string> list_WinExecProcesses = FtpDownload.CheckOpenProgramMegaOptimizer();
            if (list_WinExecProcesses.Count > 0)
            {
                string listaWinExecProcesses = string.Empty;
                foreach (string str in list_WinExecProcesses)
                {
                    if (string.IsNullOrEmpty(listaWinExecProcesses))
                    {
                        listaWinExecProcesses = str;
                    }
                    else
                    {
                        listaWinExecProcesses += Environment.NewLine + str;
                    }
                }

                MessageBox.Show(Messages.NeedToCloseProgram + Environment.NewLine + listaWinExecProcesses + Environment.NewLine, Messages.TitleMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return CheckProcessMegaOptimizer();
            }
            return false;
        }

        /// <summary>
        /// Starts InstallIcons.exe without waiting for it, so Transfer goes on to the release notes
        /// while it runs.
        /// </summary>
        private void ExecuteInstallIcons()
        {
            if (File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"InstallIcons.exe")))
            {
                Process.Start(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"InstallIcons.exe"));
            }
        }

        private string GetAllowedVersionFromCopyProtection()
        {
            Global.Create();
            // Global.Create runs first because the licence is created after it.
            CopyProtection licence = CopyProtection.Create(false, null, true);
            if (licence == null)
            {
                MessageBox.Show("No CopyProtection File!");
                return null;
            }

            // Any single module whose Unregistered flag is false is enough to allow updates.
            var updateLicence = licence.Modules.FirstOrDefault(m => m.Unregistered == false);
            if (updateLicence == null)
            {
                MessageBox.Show("No update licence!");
                return null;
            }
            // Two-digit parts keep the result comparable, as a string, with the folder names in
            // GetAvailableUpdateFolder.
            var allowedVersion = licence.Version + "." + (licence.ValidDate.Year - 2000).ToString() + "." + licence.ValidDate.Month.ToString("D2") + "." + licence.ValidDate.Day.ToString("D2");
            return allowedVersion;
        }

        /// <summary>
        /// Minimum file version of ntmega3d.exe required by CheckVersion.
        /// </summary>
        static Version minMegacadVersion = new Version("20.20.07.07");

        /// <summary>
        /// Runs only when MTadmin.exe exists. It downloads the release notes for the current
        /// language from Win64\Vellavik on the server into the local Vellavik folder and opens them
        /// in Notepad. Any failure only shows a message box.
        /// </summary>
        private static void DownloadReleaseNotes()
        {
            try
            {
                string appPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"MTadmin.exe");
                if (File.Exists(appPath))
                {
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(appPath);

                    string releaseNotesFile = string.Empty;
                    if (Global.Params.Language == Languages.Slovenski)
                    {
                        releaseNotesFile = "ReleaseNotesSlo.txt";
                    }
                    else if (Global.Params.Language == Languages.Hrvatski)
                    {
                        releaseNotesFile = "ReleaseNotesHrv.txt";
                    }
                    else if (Global.Params.Language == Languages.English)
                    {
                        releaseNotesFile = "ReleaseNotesEng.txt";
                    }
                    else if (Global.Params.Language == Languages.Deutsch)
                    {
                        releaseNotesFile = "ReleaseNotesDeu.txt";
                    }
                    // The remote path is relative to Settings.FtpAddress, which at this point has
                    // not had a version folder appended.
                    FtpDownload.DownloadFile(Path.Combine(@"Win64\Vellavik\", releaseNotesFile),
                        Path.Combine(Directory.GetCurrentDirectory(), "Vellavik", releaseNotesFile));
                    releaseNotesFile = Path.Combine(Directory.GetCurrentDirectory(), "Vellavik", releaseNotesFile);
                    if (File.Exists(releaseNotesFile))
                    {
                        Process.Start("notepad.exe", releaseNotesFile);
                    }
                }
            }
            catch (SystemException se)
            {
                MessageBox.Show(se.Message.ToString(), "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
