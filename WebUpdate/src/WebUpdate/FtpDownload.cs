/*
 * Fetches update files from an FTP server into local folders while driving two progress bars and a
 * file-name label, and checks which related programs are running. Download walks the static file
 * lists in FtpFile in a fixed order: root, Planles, Planles/Text, Planles/Frx, Menu3, Obdevan and
 * MegaOptimizer. It hands each name to Transfer, which builds the remote path and the local target
 * from the subfolder and streams the file in 2048-byte chunks. DownloadFile is a separate path for
 * a single file: it first probes the server with FindFileOnFtp, and both build their requests
 * through MakeRequest.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace WebUpdate
{
	public static class FtpDownload
	{
		/// <summary>
		/// The FtpFile lists must already be filled before this is called, because the bar range is
		/// sized from their counts at entry. Files are shown relative to programPath, or to
		/// dataPath for Menu3.
		/// </summary>
		public static void Download(string programPath, string dataPath, ProgressBar progressBarAll, ProgressBar progressBarCurrent, Label currentFile)
		{
			try
			{
				int count = FtpFile.DataList.Count + FtpFile.DataPlanlesList.Count + FtpFile.DataPlanlesTextList.Count + FtpFile.DataMenu3List.Count + FtpFile.DataObdevanList.Count + FtpFile.DataPlanlesFrxList.Count + FtpFile.DataMegaOptimizerList.Count;
				progressBarAll.Minimum = 1;
				progressBarAll.Value = 1;
				// Value starts at 1 and rises by one before each file, so after all count files it
				// equals count + 1, the Maximum. For example, 5 files give a range of 1..6.
				progressBarAll.Maximum = count + 1;
				//Current folder files
				foreach (string file in FtpFile.DataList)
				{
					progressBarAll.Value++;
					currentFile.Text = GetRelativePath(programPath, file);
					currentFile.Update();
					// WebUpdate.exe is written to the user's temp directory rather than to
					// programPath. Every other root file goes straight into programPath.
					if (file == "WebUpdate.exe")
					{
						Transfer(Path.GetTempPath(), file, "", progressBarCurrent);
					}
					else
					{
						Transfer(programPath, file, "", progressBarCurrent);
					}
				}
				//Planles folder files
				foreach (string file in FtpFile.DataPlanlesList)
				{
					progressBarAll.Value++;
					// The label gets the path relative to programPath. For example, with
					// programPath "C:\App" and file "a.txt" it shows "\Planles\a.txt".
					currentFile.Text = GetRelativePath(programPath, Path.Combine(programPath, "Planles", file));
					currentFile.Update();
					Transfer(programPath, file, "Planles", progressBarCurrent);
				}
				//Planles/Text folder files
				foreach (string file in FtpFile.DataPlanlesTextList)
				{
					progressBarAll.Value++;
					currentFile.Text = GetRelativePath(programPath, Path.Combine(programPath, "Planles\\Text", file));
					currentFile.Update();
					Transfer(programPath, file, "Planles/Text", progressBarCurrent);
				}
				//Planles/Frx folder files
				foreach (string file in FtpFile.DataPlanlesFrxList)
				{
					progressBarAll.Value++;
					currentFile.Text = GetRelativePath(programPath, Path.Combine(programPath, "Planles\\Frx", file));
					currentFile.Update();
					// The label shows a path under programPath, but the file is saved to
					// Params.FrxPath. Transfer leaves that directory unchanged for this subfolder.
					Transfer(MelbeMex.Global.Params.FrxPath, file, "Planles/Frx", progressBarCurrent);
				}
				//Menu3 folder files
				if (Directory.Exists(Path.Combine(dataPath, "Menu3")))
				{
					// Runs only when dataPath already contains a Menu3 folder. Otherwise these
					// files are skipped and progressBarAll ends short of its Maximum by their
					// count.
					foreach (string file in FtpFile.DataMenu3List)
					{
						progressBarAll.Value++;
						currentFile.Text = GetRelativePath(dataPath, Path.Combine(dataPath, "Menu3", file));
						currentFile.Update();
						Transfer(dataPath, file, "Menu3", progressBarCurrent);
					}
				}
				//Current folder files OBDEVAN
				foreach (string file in FtpFile.DataObdevanList)
				{
					progressBarAll.Value++;
					currentFile.Text = GetRelativePath(programPath, file);
					currentFile.Update();
					if (file == "WebUpdate.exe")
					{
						Transfer(Path.GetTempPath(), file, "", progressBarCurrent);
					}
					else
					{
						Transfer(programPath, file, "", progressBarCurrent);
					}
				}
				//Current folder at MegaOptimizer application
				foreach (string file in FtpFile.DataMegaOptimizerList)
				{
					progressBarAll.Value++;
					currentFile.Text = GetRelativePath(programPath, file);
					currentFile.Update();
					if (file == "WebUpdate.exe")
					{
						Transfer(Path.GetTempPath(), file, "", progressBarCurrent);
					}
					else
					{
						Transfer(programPath, file, "", progressBarCurrent);
					}
				}
			}
			catch (Exception ex)
			{
				// An exception that Transfer does not catch itself lands here and stops the whole
				// sequence, so the files after it are not processed.
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The prefix test ignores case. On a match, the remainder is returned with its leading
		/// separator, e.g. "C:\App" and "c:\app\x.dll" give "\x.dll". Bare file names do not match
		/// and come back unchanged.
		/// </summary>
		public static string GetRelativePath(string workingDirectory, string fullPath)
		{
			if (fullPath.ToUpper().StartsWith(workingDirectory.ToUpper()))
			{
				return fullPath.Substring(workingDirectory.Length);
			}

			return fullPath;
		}

		/// <summary>
		/// Downloads one file under Settings.FtpAddress, plus the subfolder when one is given, into
		/// currentDirectory, adjusted by subfolder. progressBarCurrent is reset for each file.
		/// </summary>
		public static void Transfer(string currentDirectory, string fileName, string subfolder, ProgressBar progressBarCurrent)
		{
			try
			{
				progressBarCurrent.Minimum = 0;
				progressBarCurrent.Value = 0;
				using (WebClient client = new WebClient())
				{
					string strFile = string.Empty;
					// An empty subfolder means the server root and the target directory as given.
					// Planles, Planles/Text and Menu3 add the subfolder to the local directory as
					// well. A subfolder not listed here leaves strFile empty.
					if (string.IsNullOrEmpty(subfolder))
					{
						strFile = Path.Combine(Settings.FtpAddress, fileName);
					}
					else if (subfolder == "Planles")
					{
						strFile = Path.Combine(Settings.FtpAddress, subfolder, fileName);
						currentDirectory = Path.Combine(currentDirectory, subfolder);
					}
					else if (subfolder == "Planles/Text")
					{
						strFile = Path.Combine(Settings.FtpAddress, subfolder, fileName);
						currentDirectory = Path.Combine(currentDirectory, subfolder);
					}
					else if (subfolder == "Planles/Frx")
					{
						strFile = Path.Combine(Settings.FtpAddress, subfolder, fileName);
						// Path.Combine with a single argument returns it as is, so Frx files land
						// directly in the given directory.
						currentDirectory = Path.Combine(currentDirectory);
					}
					else if (subfolder == "Menu3")
					{
						strFile = Path.Combine(Settings.FtpAddress, subfolder, fileName);
						currentDirectory = Path.Combine(currentDirectory, subfolder);
					}
					FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strFile);
					request.Method = WebRequestMethods.Ftp.DownloadFile;
					request.EnableSsl = false;
					request.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
					using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
					{
						using (Stream reader = response.GetResponseStream())
						{
							using (StreamReader sReader = new StreamReader(reader))
							{
								string strFilePath = Path.Combine(currentDirectory, fileName);
								using (FileStream fileStreamWithPath = new FileStream(strFilePath, FileMode.Create))
								{
									long cl = response.ContentLength;
									int bufferSize = 2048;
									int readCount;
									byte[] buffer = new byte[2048];
									// The first read happens before the loop, and each pass writes
									// the previous chunk before reading the next. A read of 0
									// means the stream has ended.
									readCount = reader.Read(buffer, 0, bufferSize);
									while (readCount > 0)
									{
										fileStreamWithPath.Write(buffer, 0, readCount);
										readCount = reader.Read(buffer, 0, bufferSize);
										// Both the Maximum and the Value follow the bytes written
										// so far, so the bar tracks the growing file rather than
										// response.ContentLength.
										progressBarCurrent.Maximum = (int)fileStreamWithPath.Length;
										progressBarCurrent.Value = (int)fileStreamWithPath.Position;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are swallowed silently when the target directory path contains "Frx".
				// Every other failure shows the message, and Download then goes on to its next
				// file.
				if (!currentDirectory.Contains("Frx"))
				{
					MessageBox.Show(ex.Message, "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Returns a display name for each product that has at least one process running under the
		/// given name (no ".exe"). The list is empty when none is running.
		/// </summary>
		public static List<string> CheckOpenProgram()
		{
			List<string> openProgram = new List<string>();
			//MtAdmin
			Process[] dataMtadmin = Process.GetProcessesByName("MTadmin");
			if (dataMtadmin.Length > 0)
			{
				openProgram.Add("MegaTischler");
			}
			//Odprema
			Process[] dataOdprema = Process.GetProcessesByName("Odprema");
			if (dataOdprema.Length > 0)
			{
				openProgram.Add("Odprema");
			}
			//Tico
			Process[] dataTico = Process.GetProcessesByName("TiCo");
			if (dataTico.Length > 0)
			{
				openProgram.Add("Tico");
			}
			//MegaCAD
			Process[] dataMegaCad = Process.GetProcessesByName("NTMEGA3D");
			if (dataMegaCad.Length > 0)
			{
				openProgram.Add("MegaCAD");
			}
			return openProgram;
		}

		public static List<string> CheckOpenProgramObdevan()
		{
			List<string> openProgram = new List<string>();
			//Obdevan
			Process[] dataObdevan = Process.GetProcessesByName("Obdevan");
			if (dataObdevan.Length > 0)
			{
				openProgram.Add("Obdevan");
			}
			return openProgram;
		}

		public static List<string> CheckOpenProgramMegaOptimizer()
		{
			List<string> openProgram = new List<string>();
			//MegaOPTIMIZER
			Process[] dataMegaOptimizer = Process.GetProcessesByName("MegaOPTIMIZER");
			if (dataMegaOptimizer.Length > 0)
			{
				openProgram.Add("MegaOPTIMIZER");
			}
			return openProgram;
		}

		/// <summary>
		/// Returns true only when the file exists on the server and the whole copy finished without
		/// an exception. A missing remote file returns false without showing a message.
		/// </summary>
		public static bool DownloadFile(string remoteFile, string localFile)
		{
			bool isSuccess = false;
			try
			{
				// FindFileOnFtp returns the path unchanged when it exists, or null otherwise.
				remoteFile = FtpDownload.FindFileOnFtp(remoteFile);
				if (remoteFile != null)
				{
					if (File.Exists(localFile))
					{
						// The old local copy is removed before anything is written. If the
						// download then fails, the local file is left missing or partly written.
						File.Delete(localFile);
					}
					FtpWebRequest request = FtpDownload.MakeRequest(remoteFile);
					request.Method = WebRequestMethods.Ftp.DownloadFile;
					using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
					{
						using (Stream reader = response.GetResponseStream())
						{
							using (StreamReader sReader = new StreamReader(reader))
							{
								using (FileStream fileStreamWithPath = new FileStream(localFile, FileMode.Create))
								{
									long contentLength = response.ContentLength;
									int bufferSize = 2048;
									int readCount;
									byte[] buffer = new byte[2048];
									readCount = reader.Read(buffer, 0, bufferSize);
									while (readCount > 0)
									{
										fileStreamWithPath.Write(buffer, 0, readCount);
										readCount = reader.Read(buffer, 0, bufferSize);
									}
								}
							}
						}
					}
					isSuccess = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return isSuccess;
		}

		/// <summary>
		/// A path that already starts with "ftp", in any case, is used as a full URI. Anything else
		/// is joined onto Settings.FtpAddress. Every request gets the configured credentials,
		/// binary mode and passive mode, without SSL.
		/// </summary>
		private static FtpWebRequest MakeRequest(string path)
		{
			FtpWebRequest request = null;
			if (path.ToLower().StartsWith("ftp"))
			{
				request = (FtpWebRequest)WebRequest.Create(path);
			}
			else
			{
				request = (FtpWebRequest)WebRequest.Create(Path.Combine(Settings.FtpAddress, path));
			}
			request.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
			request.EnableSsl = false;
			request.UseBinary = true;
			request.UsePassive = true;
			return request;
		}

		/// <summary>
		/// Asks the server for the file's timestamp only to learn whether the file exists. The
		/// remote path comes back on success and null on a WebException. Other exception types
		/// propagate to the caller.
		/// </summary>
		public static string FindFileOnFtp(string remoteFile)
		{
			FtpWebRequest request = FtpDownload.MakeRequest(remoteFile);
			request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
			try
			{
				using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
					return remoteFile;
			}
			catch (WebException ex)
			{
				// Both the unavailable-file status and any other FTP error lead to null.
				FtpWebResponse response = (FtpWebResponse)ex.Response;
				if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
				{
					return null;
				}
			}
			return null;
		}
	}
}
