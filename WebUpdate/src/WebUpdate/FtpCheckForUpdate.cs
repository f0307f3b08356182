/*
 * Checks an FTP server for newer builds of installed program files and reports whether an update
 * is needed. Each public check reads the installed file's product version and downloads the server
 * copy into the temp folder, advancing a progress bar as it goes. It then reads the downloaded
 * file's version and compares the two with EqualVersion. Check first lets CheckLocalPlatform pick
 * the Win32 or Win64 server folder, while the other two checks always use Win64. All three append
 * that folder to the shared Settings.FtpAddress, and any exception is shown in a message box and
 * ends in false.
 */
using FirebirdSql.Data.FirebirdClient;

using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace WebUpdate
{
    public static class FtpCheckForUpdate
    {
        /// <summary>
        /// Returns true only when the server's MTpro.dll has a higher version than the local one.
        /// An equal or lower version returns false, and so does any failure. newProductVersion is
        /// set from the downloaded file.
        /// </summary>
        public static bool Check(ref string currentProductVersion, ref string newProductVersion, ProgressBar progressBarAll, Label current)
        {
            try
            {
                current.Text = Messages.CheckingVersionOnServer;
                current.Update();
                // Must run before the URL is built: it sets currentProductVersion and appends
                // Win32 or Win64 to Settings.FtpAddress, which the server URL below is built from.
                CheckLocalPlatform(ref currentProductVersion);//metoda pronalazi lokalni platform 

                progressBarAll.Minimum = 0;
                progressBarAll.Value = 0;

                // FileMode.Create below overwrites any earlier copy in the temp folder, and the
                // file is afterwards read only for its version.
                string fileDownload = Path.Combine(Path.GetTempPath(), "MTpro.dll");

                using (WebClient request = new WebClient())
                {
                    string urlOnServer = string.Empty;

                    urlOnServer = Path.Combine(Settings.FtpAddress, "Planles", "MTpro.dll");
                    FtpWebRequest reqFtp = (FtpWebRequest)FtpWebRequest.Create(urlOnServer);

                    reqFtp.Method = WebRequestMethods.Ftp.DownloadFile;
                    reqFtp.EnableSsl = false;
                    // Plain FTP without SSL, logging in with the user name and password held in
                    // Settings.
                    reqFtp.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
                    using (FtpWebResponse response = (FtpWebResponse)reqFtp.GetResponse())
                    {
                        using (Stream responseStream = response.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(responseStream))
                            {
                                using (FileStream writeStream = new FileStream(fileDownload, FileMode.Create))
                                {
                                    long Length = response.ContentLength;
                                    int bufferSize = 2048;
                                    int readCount;
                                    byte[] buffer = new byte[2048];

                                    // Copies the response in 2048-byte chunks until Read returns
                                    // 0, which marks the end of the stream.
                                    readCount = responseStream.Read(buffer, 0, bufferSize);

                                    while (readCount > 0)
                                    {
                                        writeStream.Write(buffer, 0, readCount);
                                        readCount = responseStream.Read(buffer, 0, bufferSize);

                                        // Maximum is assigned before Value because a ProgressBar
                                        // throws when Value would exceed Maximum.
                                        progressBarAll.Maximum = (int)writeStream.Length;
                                        progressBarAll.Value = (int)writeStream.Position;
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs after the using blocks have closed the file stream, so the version is read
                // from the complete, flushed download.
                newProductVersion = FileVersionInfo.GetVersionInfo(fileDownload).ProductVersion;
                current.Text = string.Empty;

                // EqualVersion returns false only when the server version is newer, so the
                // negation means an update is available.
                if (!EqualVersion(currentProductVersion, newProductVersion))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Network, file and version-parsing errors all end here, so the caller gets false
                // just as for an up-to-date file.
                MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }
        static bool EqualVersion(string currentProductVersion, string newProductVersion)
        {
            string[] arrayCurrent = currentProductVersion.Split('.');
            string[] arrayNew = newProductVersion.Split('.');

            if (Convert.ToInt16(arrayNew[0]) > Convert.ToInt16(arrayCurrent[0]))
            {
                return false;
            }

            if (Convert.ToInt16(arrayNew[0]) < Convert.ToInt16(arrayCurrent[0]))
            {
                return true;
            }

            if (Convert.ToInt16(arrayNew[1]) > Convert.ToInt16(arrayCurrent[1]))
            {
                return false;
            }

            if (Convert.ToInt16(arrayNew[1]) < Convert.ToInt16(arrayCurrent[1]))
            {
                return true;
            }

            if (Convert.ToInt16(arrayNew[2]) > Convert.ToInt16(arrayCurrent[2]))
            {
                return false;
            }

            if (Convert.ToInt16(arrayNew[2]) < Convert.ToInt16(arrayCurrent[2]))
            {
                return true;
            }

            // At the last part only a larger new value counts, and an equal or smaller one falls
            // through to true.
            if (Convert.ToInt16(arrayNew[3]) > Convert.ToInt16(arrayCurrent[3]))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Finds the installed version and the server platform folder by probing next to the
        /// executable, in order, Planles\MTpro.dll, MTadmin.exe and NTMEGA3D.EXE; the first file
        /// that exists decides.
        /// </summary>
        static void CheckLocalPlatform(ref string currentProductVersion)
        {
            currentProductVersion = "0.0.0.0";

            if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Planles", "MTpro.dll")))
            {
                FileVersionInfo versionCurrentInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Planles", "MTpro.dll"));

                // Bitness is taken from the file description text: any "32" in it selects Win32,
                // and everything else selects Win64.
                if (versionCurrentInfo.FileDescription.Contains("32"))
                {
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win32");
                }
                else
                {
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win64");
                }

                currentProductVersion = versionCurrentInfo.ProductVersion;
            }
            else if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MTadmin.exe")))
            {
                FileVersionInfo versionCurrentInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MTadmin.exe"));

                if (versionCurrentInfo.FileDescription.Contains("32"))
                {
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win32");
                }
                else
                {
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win64");
                }

                currentProductVersion = versionCurrentInfo.ProductVersion;
            }
            else if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "NTMEGA3D.EXE")))
            {
                // For this file the version is not read, so currentProductVersion stays 0.0.0.0. A
                // description naming neither 32 nor 64 leaves Settings.FtpAddress unchanged.
                FileVersionInfo versionCurrentInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "NTMEGA3D.EXE"));

                if (versionCurrentInfo.FileDescription.Contains("32"))
                {
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win32");

                    return;
                }
                else if (versionCurrentInfo.FileDescription.Contains("64"))
                {
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win64");

                    return;
                }
            }
            else
            {
                // With none of the known files installed, Win64 is assumed.
                Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win64");
            }
        }
        /// <summary>
        /// Same download-and-compare flow as Check, but for Obdevan.exe and always from the Win64
        /// folder. If Obdevan.exe is not installed, currentProductVersion keeps the value the
        /// caller passed in, and EqualVersion must be able to parse it.
        /// </summary>
        public static bool CheckObdevanExe(ref string currentProductVersion, ref string newProductVersion, ProgressBar progressBarAll, Label current)
        {
            try
            {
                current.Text = Messages.CheckingVersionOnServer;
                current.Update();

                if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Obdevan.exe")))
                {

                    // The ProductVersion of the installed copy is what the downloaded one is
                    // compared against below.
                    FileVersionInfo versionCurrentInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Obdevan.exe"));
                    currentProductVersion = versionCurrentInfo.ProductVersion;
                }

                progressBarAll.Minimum = 0;
                progressBarAll.Value = 0;

                string fileDownload = Path.Combine(Path.GetTempPath(), "Obdevan.exe");

                using (WebClient request = new WebClient())
                {
                    string urlOnServer = string.Empty;
                    // This appends to the shared address in Settings rather than to a local copy,
                    // so the change persists after this call returns.
                    Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win64");
                    urlOnServer = Path.Combine(Settings.FtpAddress, "Obdevan.exe");
                    FtpWebRequest reqFtp = (FtpWebRequest)FtpWebRequest.Create(urlOnServer);

                    reqFtp.Method = WebRequestMethods.Ftp.DownloadFile;
                    reqFtp.EnableSsl = false;
                    reqFtp.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
                    using (FtpWebResponse response = (FtpWebResponse)reqFtp.GetResponse())
                    {
                        using (Stream responseStream = response.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(responseStream))
                            {
                                using (FileStream writeStream = new FileStream(fileDownload, FileMode.Create))
                                {
                                    long Length = response.ContentLength;
                                    int bufferSize = 2048;
                                    int readCount;
                                    byte[] buffer = new byte[2048];

                                    readCount = responseStream.Read(buffer, 0, bufferSize);

                                    while (readCount > 0)
                                    {
                                        writeStream.Write(buffer, 0, readCount);
                                        readCount = responseStream.Read(buffer, 0, bufferSize);

                                        progressBarAll.Maximum = (int)writeStream.Length;
                                        progressBarAll.Value = (int)writeStream.Position;
                                    }
                                }
                            }
                        }
                    }
                }

                // Read only after the streams are disposed, so the temp file is complete.
                newProductVersion = FileVersionInfo.GetVersionInfo(fileDownload).ProductVersion;
                current.Text = string.Empty;

                if (!EqualVersion(currentProductVersion, newProductVersion))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }
      /// <summary>
      /// Identical flow for MegaOPTIMIZER.exe from the Win64 folder. A missing local file leaves
      /// the caller's currentProductVersion in place.
      /// </summary>
      public static bool CheckMegaOptimizerExe(ref string currentProductVersion, ref string newProductVersion, ProgressBar progressBarAll, Label current)
      {
         try
         {
            current.Text = Messages.CheckingVersionOnServer;
            current.Update();

            if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MegaOPTIMIZER.exe")))
            {

               FileVersionInfo versionCurrentInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MegaOPTIMIZER.exe"));
               currentProductVersion = versionCurrentInfo.ProductVersion;
            }

            progressBarAll.Minimum = 0;
            progressBarAll.Value = 0;

            string fileDownload = Path.Combine(Path.GetTempPath(), "MegaOPTIMIZER.exe");

            using (WebClient request = new WebClient())
            {
               string urlOnServer = string.Empty;
               // Like CheckObdevanExe, this changes the shared Settings.FtpAddress itself.
               Settings.FtpAddress = Path.Combine(Settings.FtpAddress, "Win64");
               urlOnServer = Path.Combine(Settings.FtpAddress, "MegaOPTIMIZER.exe");
               FtpWebRequest reqFtp = (FtpWebRequest)FtpWebRequest.Create(urlOnServer);

               reqFtp.Method = WebRequestMethods.Ftp.DownloadFile;
               reqFtp.EnableSsl = false;
               reqFtp.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
               using (FtpWebResponse response = (FtpWebResponse)reqFtp.GetResponse())
               {
                  using (Stream responseStream = response.GetResponseStream())
                  {
                     using (StreamReader reader = new StreamReader(responseStream))
                     {
                        using (FileStream writeStream = new FileStream(fileDownload, FileMode.Create))
                        {
                           long Length = response.ContentLength;
                           int bufferSize = 2048;
                           int readCount;
                           byte[] buffer = new byte[2048];

                           readCount = responseStream.Read(buffer, 0, bufferSize);

                           while (readCount > 0)
                           {
                              writeStream.Write(buffer, 0, readCount);
                              readCount = responseStream.Read(buffer, 0, bufferSize);

                              progressBarAll.Maximum = (int)writeStream.Length;
                              progressBarAll.Value = (int)writeStream.Position;
                           }
                        }
                     }
                  }
               }
            }

            newProductVersion = FileVersionInfo.GetVersionInfo(fileDownload).ProductVersion;
            current.Text = string.Empty;

            // True means the server copy is newer, and false also covers errors caught below.
            if (!EqualVersion(currentProductVersion, newProductVersion))
            {
               return true;
            }
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         return false;
      }
   }
}
