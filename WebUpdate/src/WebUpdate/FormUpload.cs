/*
 * Publishes a build: it uploads program files, module files, text tables, release notes, a menu
 * and report templates to a version-named folder on an FTP server, then copies the same set into
 * four local installer trees and one more folder. The work starts when the form is first shown and
 * runs on the UI thread. Each copy or upload updates the label and advances one progress bar, and
 * Application.DoEvents keeps the window repainting between files. Upload fills frxList before
 * UploadToFtp and LocalCopy read it. Source files that do not exist are skipped without any
 * message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using MelbeMex;

namespace WebUpdate
{
    public partial class FormUpload : Form
    {
        /// <summary>
        /// Report template names built by FillFrxList inside Upload; UploadToFtp and LocalCopy both
        /// loop over it, so they must not run before Upload has filled it.
        /// </summary>
        List<string> frxList;

        /// <summary>
        /// Server base address and login shared by every FTP request in this form, read by both
        /// UploadFile and MakeRequest.
        /// </summary>
        public static class Ftp
        {
            public static string FtpAddress = "ftp://files.example/";
            public static string FtpUserName = "upload@files.example";
            public static string FtpPassword = "<FTP_PASSWORD>";
        }

        /// <summary>
        /// Relative remote folder, set once in the constructor to Update or UpdateTest plus the
        /// version; every upload path is built under it.
        /// </summary>
        string ftpFolder = string.Empty;

        string localFolder = string.Empty;         // Instal MTpro.Net, 64-bit
        string localFolder1 = string.Empty;        // Instal MTpro.Net, 32-bit MegaCAD2023
        string localFolder2 = string.Empty;        // Instal MTpro.Net, 32bit MegaCAD2024
        string localFolder3 = string.Empty;        // Instal MTpro.Net, 32bit MegaCAD2025

        /// <summary>
        /// The constructor fixes all destinations before the form is shown, so Upload needs no
        /// further setup beyond frxList.
        /// </summary>
        public FormUpload()
        {
            InitializeComponent();
            // The remote folder is named after the file version of MTpro.dll, so each release
            // lands in its own folder. This path is built from the executable folder, as in Upload.
            string version = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Vellavik", "MTpro.dll")).FileVersion;

            // The two named build machines publish to a separate UpdateTest tree, keeping their
            // uploads apart from the Update tree used on any other machine.
            if (Environment.MachineName == "DEV-WORKSTATION" || Environment.MachineName.ToUpper() == "BUILD-PC")
            {
                ftpFolder = Path.Combine("UpdateTest", version);
            }
            else
            {
                ftpFolder = Path.Combine("Update", version);
            }

            localFolder = @"E:\Inst_MTproNet\";           // MTpro.Net 64 bit
            localFolder1 = @"F:\Cd\MegaCAD_2023_64\LangSup\1\";
            localFolder2 = @"F:\Cd\MegaCAD_2024\LangSup\1\";
            localFolder3 = @"F:\Cd\MegaCAD_2025\LangSup\1\";

            // On the same two machines the three 32-bit installer trees are read from another
            // drive; the 64-bit tree keeps its default.
            if (Environment.MachineName == "DEV-WORKSTATION" || Environment.MachineName == "BUILD-PC")
            {
                localFolder1 = @"E:\Cd\MegaCAD_2023_64\LangSup\1\";
                localFolder2 = @"E:\Cd\MegaCAD_2024\LangSup\1\";
                localFolder3 = @"E:\Cd\MegaCAD_2025\LangSup\1\";
            }

            Settings.ReadGlobalSettings();
        }

        private void FormUpload_Load(object sender, EventArgs e)
        {
            lblCurrentFile.Text = "Checking...";
        }

        /// <summary>
        /// Upload runs from Shown rather than Load, so the window and its "Checking..." label are
        /// already on screen before the long synchronous work begins.
        /// </summary>
        private void FormUpload_Shown(object sender, EventArgs e)
        {
            Upload();
        }

        public void Upload()
        {
            try
            {
                string executablePath = Path.GetDirectoryName(Application.ExecutablePath);

                progressBarAll.Minimum = 0;
                progressBarAll.Value = 0;

                var dinfo = new DirectoryInfo(Path.Combine(executablePath, "Vellavik", "Text"));
                FileInfo[] xlsxFiles = dinfo.GetFiles("*.xlsx");

                frxList = FillFrxList();

                // Each handled file adds one step, so the maximum is a fixed allowance plus
                // per-file terms; with 3 xlsx files and the 22 templates it is 95 + 12 + 88 + 62 =
                // 257. Skipped missing files add no step, so the bar can stop short of full.
                progressBarAll.Maximum = 95 + xlsxFiles.Length * 4 + 4 * frxList.Count + 4 + 45 + 4 + 9;

                // The FTP upload runs first; if it throws, no local copy is made, because the
                // catch below ends the whole run.
                UploadToFtp(executablePath, xlsxFiles);

                // Only the 64-bit tree passes "Menu3" and "Vellavik64"; the three 32-bit trees
                // share the same folder names and get the three-folder menu layout.
                LocalCopy(executablePath, xlsxFiles, localFolder, "MegaCAD64", @"Vellavik64", "Menu3");                 // MTpro.Net 64 bit
                LocalCopy(executablePath, xlsxFiles, localFolder1, "MegaCAD", @"MegaCAD\Vellavik");
                LocalCopy(executablePath, xlsxFiles, localFolder2, "MegaCAD", @"MegaCAD\Vellavik");      // MTpro.Net 2024 (32bit) 
                LocalCopy(executablePath, xlsxFiles, localFolder3, "MegaCAD", @"MegaCAD\Vellavik");      // MTpro.Net 2025 (32bit) 

                CopyFile(Path.Combine(executablePath, "WebUpdate.exe"), @"D:\MegaOPTIMIZER\");

                // The form closes itself only after every step succeeded; after an exception it
                // stays open behind the message box.
                Dispose();
            }
            catch (SystemException se)
            {
                MessageBox.Show(se.Message.ToString(), "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UploadToFtp(string executablePath, FileInfo[] xlsxFiles)
        {
            Application.DoEvents();
            Text = "Prenos datotek: FTP";

            // Parents are created before children, so each make-directory request is issued after
            // the folder above it was created or already existed.
            CreateFolder(Path.Combine(Ftp.FtpAddress, ftpFolder));
            CreateFolder(Path.Combine(Ftp.FtpAddress, ftpFolder, "Vellavik"));
            CreateFolder(Path.Combine(Ftp.FtpAddress, ftpFolder, "Vellavik", "Frx"));
            CreateFolder(Path.Combine(Ftp.FtpAddress, ftpFolder, "Vellavik", "Text"));
            CreateFolder(Path.Combine(Ftp.FtpAddress, ftpFolder, "Menu3"));

            UploadFile(Path.Combine(executablePath, "MTfunc.dll"), ftpFolder);
            UploadFile(Path.Combine(executablePath, "MTadmin.exe"), ftpFolder);
            UploadFile(Path.Combine(executablePath, "TiCo.exe"), ftpFolder);
            UploadFile(Path.Combine(executablePath, "InstallIcons.exe"), ftpFolder);
            UploadFile(Path.Combine(executablePath, "WebUpdate.exe"), ftpFolder);
            UploadFile(Path.Combine(@"C:\Obdevan\", "Obdevan.exe"), ftpFolder);
            UploadFile(@"D:\MegaOPTIMIZER\MegaOPTIMIZER.exe", ftpFolder);

            UploadFile(Path.Combine(executablePath, "AlsaZo.dll"), ftpFolder);

            UploadFile(Path.Combine(executablePath, "Vellavik", "MTpro.dll"), Path.Combine(ftpFolder, "Vellavik"));
            UploadFile(Path.Combine(executablePath, "Vellavik", "Convert.dll"), Path.Combine(ftpFolder, "Vellavik"));

            UploadFile(Path.Combine(executablePath, "Vellavik", "ReleaseNotesSlo.txt"), Path.Combine(ftpFolder, "Vellavik"));
            UploadFile(Path.Combine(executablePath, "Vellavik", "ReleaseNotesHrv.txt"), Path.Combine(ftpFolder, "Vellavik"));
            UploadFile(Path.Combine(executablePath, "Vellavik", "ReleaseNotesDeu.txt"), Path.Combine(ftpFolder, "Vellavik"));

            foreach (FileInfo fi in xlsxFiles)
            {
                // Files are taken by name from the source Text folder and placed in the matching
                // remote Text folder.
                UploadFile(Path.Combine(executablePath, "Vellavik", "Text", Path.GetFileName(fi.ToString())), Path.Combine(ftpFolder, "Vellavik", "Text"));
            }
            UploadFile(Path.Combine(executablePath, "Extra.def"), Path.Combine(ftpFolder, "Vellavik"));
            UploadFile(Path.Combine(executablePath, @"Menu3\MTpro.mnu"), Path.Combine(ftpFolder, @"Menu3"));            

            foreach (string frxName in frxList)
            {
                // The existence check lets templates missing from the build folder be skipped
                // quietly; UploadFile would also return early for them.
                if (File.Exists(Path.Combine(executablePath, "Vellavik", "Frx", Path.GetFileName(frxName))))
                {
                    UploadFile(Path.Combine(executablePath, "Vellavik", "Frx", Path.GetFileName(frxName)),
                           Path.Combine(ftpFolder, "Vellavik", "Frx"));
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// folderNameMegaCad receives the program files; folderNameVellavik receives the module
        /// files, text tables and templates. A menu value of "Menu3" selects one menu folder, and
        /// any other value copies the menu into three. Target folders must already exist, otherwise
        /// File.Copy throws and the run stops.
        /// </summary>
        private void LocalCopy(string executablePath, FileInfo[] xlsxFiles, string localFolder, string folderNameMegaCad, string folderNameVellavik, string menu = "")
        {
            Application.DoEvents();

            Text = "Prenos datotek: lokalno";
            CopyFile(Path.Combine(executablePath, "MTfunc.dll"), Path.Combine(localFolder, folderNameMegaCad));
            CopyFile(Path.Combine(executablePath, "MTadmin.exe"), Path.Combine(localFolder, folderNameMegaCad));
            CopyFile(Path.Combine(executablePath, "AlsaZo.dll"), Path.Combine(localFolder, folderNameMegaCad));
            CopyFile(Path.Combine(executablePath, "InstallIcons.exe"), Path.Combine(localFolder, folderNameMegaCad));
            CopyFile(Path.Combine(executablePath, "WebUpdate.exe"), Path.Combine(localFolder, folderNameMegaCad));

            CopyFile(Path.Combine(executablePath, "Vellavik", "MTpro.dll"), Path.Combine(localFolder, folderNameVellavik));
            CopyFile(Path.Combine(executablePath, "Vellavik", "Convert.dll"), Path.Combine(localFolder, folderNameVellavik));

            CopyFile(Path.Combine(executablePath, "Vellavik", "ReleaseNotesSlo.txt"), Path.Combine(localFolder, folderNameVellavik));
            CopyFile(Path.Combine(executablePath, "Vellavik", "ReleaseNotesHrv.txt"), Path.Combine(localFolder, folderNameVellavik));
            CopyFile(Path.Combine(executablePath, "Vellavik", "ReleaseNotesDeu.txt"), Path.Combine(localFolder, folderNameVellavik));

            foreach (FileInfo fi in xlsxFiles)
            {
                CopyFile(Path.Combine(executablePath, "Vellavik", "Text", Path.GetFileName(fi.ToString())), Path.Combine(localFolder, folderNameVellavik, "Text"));
            }
            CopyFile(Path.Combine(executablePath, "Extra.def"), Path.Combine(localFolder, folderNameVellavik));

            {
                // The extra braces only limit the scope of foldersMnu.
                string[] foldersMnu = null;
                if (menu == "Menu3")
                {
                    foldersMnu = new string[1] { @"Menu3" };
                }
                else
                {
                    foldersMnu = new string[3] { @"Menues_oem\Standard", @"Menues_oem2\Standard", @"Menues_sr\Standard" };
                }

                foreach (string menuFolder in foldersMnu)
                {
                    // The same MTpro.mnu is copied into every chosen menu folder of the target
                    // tree.
                    CopyFile(Path.Combine(executablePath, @"Menu3\MTpro.mnu"), Path.Combine(localFolder, menuFolder));
                }

                foreach (string frxName in frxList)
                {
                    // For the "Vellavik64" tree the templates go straight into localFolder\Frx. The
                    // copies made earlier in this call have already used the unchanged name.
                    if (folderNameVellavik == "Vellavik64")
                    {
                        folderNameVellavik = "";             // za MTpro.Net pri kopiranju dat. Frx ne kreiramo folder "Vellavik", da so Frx datoteke neposredno v glavni mapi
                    }
                    // Templates here come from Global.Params.FrxPath, not from the build folder,
                    // so Global.Params must be set before Upload; if it is null this throws and
                    // Upload's catch shows the error. After the switch, Path.Combine skips the
                    // empty part and the target becomes localFolder\Frx.
                    CopyFile(Path.Combine(Global.Params.FrxPath, Path.GetFileName(frxName)), Path.Combine(localFolder, folderNameVellavik, "Frx"));
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Copies a file into fileFolder, keeping its name unless targetFileName is not empty, and
        /// advances the progress bar by one. A missing source returns without a step.
        /// </summary>
        private void CopyFile(string fileNameOrig, string fileFolder, string targetFileName = "")
        {
            if (!File.Exists(fileNameOrig))
            {
                return;
            }
            Application.DoEvents();
            lblCurrentFile.Text = Path.GetFileName(fileNameOrig);

            string fileNameNew = Path.GetFileName(fileNameOrig);
            if (targetFileName != "")
            {
                fileNameNew = targetFileName;
            }

            // File.Copy without the overwrite flag throws when the target exists, so any older
            // copy is deleted first.
            if (File.Exists(Path.Combine(fileFolder, fileNameNew)))
            {
                File.Delete(Path.Combine(fileFolder, fileNameNew));
            }
            File.Copy(fileNameOrig, Path.Combine(fileFolder, fileNameNew));

            progressBarAll.Value += 1;
        }

        //Upload File
        private void UploadFile(string filename, string ftpFolder)
        {
            // Like CopyFile, a missing source is skipped without a progress step.
            if(!File.Exists(filename))
            {
                return;
            }
            Application.DoEvents();
            lblCurrentFile.Text = Path.GetFileName(filename);

            var fileInfo = new FileInfo(filename);

            filename = Path.GetFileName(filename);

            string ftpAddress;
            // The remote name is the bare file name placed under ftpFolder, so the local directory
            // layout is not reused.
            ftpAddress = Path.Combine(Ftp.FtpAddress, ftpFolder, filename);
            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(ftpAddress));

            reqFTP.Credentials = new NetworkCredential(Ftp.FtpUserName, Ftp.FtpPassword);

            reqFTP.KeepAlive = false;
            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
            reqFTP.UseBinary = true;
            // ContentLength announces the whole file size before the data is sent.
            reqFTP.ContentLength = fileInfo.Length;
            reqFTP.UsePassive = true;
            const int BUFFER_SIZE = 2048;
            byte[] buff = new byte[BUFFER_SIZE];
            int contentLen;

            FileStream fs = fileInfo.OpenRead();
            try
            {
                Stream strm = reqFTP.GetRequestStream();
                try
                {
                    // The file is streamed in 2048-byte chunks until Read returns 0; a 5000-byte
                    // file goes as 2048, 2048 and 904 bytes.
                    contentLen = fs.Read(buff, 0, BUFFER_SIZE);
                    while (contentLen != 0)
                    {
                        strm.Write(buff, 0, contentLen);
                        contentLen = fs.Read(buff, 0, BUFFER_SIZE);
                    }
                    strm.Close();
                    fs.Close();
                }
                finally
                {
                    if (strm != null) strm.Dispose();
                }
            }
            finally
            {
                if (fs != null) fs.Dispose();
            }

            progressBarAll.Value += 1;
        }

        //Create Folder
        public static void CreateFolder(string folder)
        {
            // A trailing slash makes the request address a directory, which both the existence
            // check and the make-directory request expect.
            if (!folder.EndsWith("/"))
                folder += "/";

            // Creating a folder that already exists would fail, so an existing folder is left
            // alone and the request is skipped.
            if (FolderExist(folder))
                return;

            FtpWebRequest request = MakeRequest(folder);
            request.Method = WebRequestMethods.Ftp.MakeDirectory;

            using (var resp = (FtpWebResponse)request.GetResponse())
                using (var stream = resp.GetResponseStream())
                    stream.Close();
        }

        //Check if folder exist
        public static bool FolderExist(string folder)
        {
            try
            {
                if (!folder.EndsWith("/"))
                    folder += "/";

                FtpWebRequest request = MakeRequest(folder);
                // Existence is tested by listing the folder; any failure, including a missing
                // folder, an unreachable server or a login error, counts as "does not exist".
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                using (var resp = (FtpWebResponse)request.GetResponse())
                    return true;
            }
            catch
            {
                return false;
            }
        }

        private static FtpWebRequest MakeRequest(string path)
        {
            FtpWebRequest reqFTP = null;
            // Full ftp addresses are used unchanged; any other path is taken as relative to the
            // base address.
            if (path.ToLower().StartsWith("ftp"))
            {
                reqFTP = (FtpWebRequest)(WebRequest.Create(path));
            }
            else
            {
                reqFTP = (FtpWebRequest)(WebRequest.Create(Path.Combine(Ftp.FtpAddress, path)));
            }
            reqFTP.Credentials = new NetworkCredential(Ftp.FtpUserName, Ftp.FtpPassword);

            reqFTP.EnableSsl = false;

            reqFTP.UseBinary = true;
            reqFTP.UsePassive = true;

            return reqFTP;
        }

        /// <summary>
        /// Fixed set of report templates handled on every run. It assigns the field as well as
        /// returning it, so the assignment in Upload stores the same list.
        /// </summary>
        private List<string> FillFrxList()
        {
            frxList = new List<string>();
            frxList.Add("Calculation.frx");
            frxList.Add("CalculationPos.frx");
            frxList.Add("CuttingList.frx");
            frxList.Add("CuttingListFittings.frx");
            frxList.Add("ElementListMat.frx");
            frxList.Add("ElementListPos.frx");
            frxList.Add("Etikete.frx");
            frxList.Add("Etikete2.frx");
            frxList.Add("GlassList.frx");
            frxList.Add("MasivList.frx");
            frxList.Add("MaterialList.frx");
            frxList.Add("MaterialListPos.frx");
            frxList.Add("MaterialOrder.frx");
            frxList.Add("MaterialOrderEnquiry.frx");
            frxList.Add("PosList.frx");
            frxList.Add("PosListWeight.frx");
            frxList.Add("SurfacesList.frx");
            frxList.Add("OptimizerLayouts.frx");
            frxList.Add("Header.frx");
            frxList.Add("Offer.frx");
            frxList.Add("Delivery.frx");
            frxList.Add("Invoice.frx");         

            return frxList;
        }
    }
}
