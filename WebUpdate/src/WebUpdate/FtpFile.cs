/*
 * Builds the static name lists that FtpDownload.Download later reads, by issuing FTP directory
 * listings under Settings.FtpAddress. GetFilesDetailList fills the main root list and chains to
 * the Planles listing, which in turn lists Planles/Text and Planles/Frx, then to Menu3.
 * GetFilesDetailListObdevan and GetFilesDetailListMegaOptimizer each fill their own list from the
 * root listing, and the latter also fills the Planles/Text list. The lists are only appended to
 * and never cleared, so calling a method twice adds every name twice. Each method reports its own
 * failure in a message box and returns normally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace WebUpdate
{
	public static class FtpFile
	{
		/// <summary>
		/// Each list holds the bare file names for one remote folder or product, in server listing
		/// order. Download sums their counts to size its progress range.
		/// </summary>
		public static List<string> DataList = new List<string>();
		public static List<string> DataPlanlesList = new List<string>();
		public static List<string> DataPlanlesTextList = new List<string>();
		public static List<string> DataPlanlesFrxList = new List<string>();
		public static List<string> DataMenu3List = new List<string>();
		//Obdevan
		public static List<string> DataObdevanList = new List<string>();
		//MegaOptimizer
		public static List<string> DataMegaOptimizerList = new List<string>();

		/// <summary>
		/// Root names are added to DataList once the Planles and Menu3 folders and the two other
		/// products' executables are left out. An exception anywhere in the root listing skips the
		/// Planles and Menu3 listings, since those calls come after it.
		/// </summary>
		public static void GetFilesDetailList()
		{
			try
			{
				FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(Settings.FtpAddress));
				reqFTP.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
				reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							// The first 11 characters of each root listing line are dropped before
							// any comparison. A line shorter than that throws, and the whole
							// listing ends in the catch.
							dataString = dataString.Substring(11);
							if ((dataString != "..") && (dataString != "."))
							{
								if ((dataString != "Planles") && (dataString != "Menu3") && (dataString != "Obdevan.exe") && (dataString != "MegaOPTIMIZER.exe"))
								{
									DataList.Add(dataString);
								}
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
				// These run only after the root listing has been read in full without an error.
				FtpFile.GetFilesDetailListFromPlanles();
				FtpFile.GetFilesMenu3();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Keeps just three root names for this product: its executable, WebUpdate.exe and
		/// MTfunc.dll. Names that are not on the server are simply absent from the list.
		/// </summary>
		public static void GetFilesDetailListObdevan()
		{
			try
			{
				//Obdevan mapa
				string remoteUri = Path.Combine(WebUpdate.Settings.FtpAddress);
				FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(remoteUri));
				reqFTP.Credentials = new NetworkCredential(WebUpdate.Settings.FtpUserName, WebUpdate.Settings.FtpPassword);
				reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							dataString = dataString.Substring(11);
							if ((dataString != "..") && (dataString != "."))
							{
								if ((dataString == "Obdevan.exe") || (dataString == "WebUpdate.exe") || (dataString == "MTfunc.dll"))
								{
									DataObdevanList.Add(dataString);
								}
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		public static void GetFilesDetailListMegaOptimizer()
		{
			try
			{
				//MegaOPTIMIZER mapa
				string remoteUri = Path.Combine(WebUpdate.Settings.FtpAddress);
				FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(remoteUri));
				reqFTP.Credentials = new NetworkCredential(WebUpdate.Settings.FtpUserName, WebUpdate.Settings.FtpPassword);
				reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							dataString = dataString.Substring(11);
							if ((dataString != "..") && (dataString != "."))
							{
								if ((dataString == "MegaOPTIMIZER.exe") || (dataString == "WebUpdate.exe") || (dataString == "MTfunc.dll"))
								{
									DataMegaOptimizerList.Add(dataString);
								}
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
				// The MegaOptimizer path also needs the Planles/Text files, so their list is
				// filled here. It is not filled when both this and GetFilesDetailList run, which
				// then lists those files twice.
				FtpFile.GetFilesDetailListFromPlanlesText();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Unlike the root listing, the subfolder listings use each line as it is, with no leading
		/// characters removed.
		/// </summary>
		private static void GetFilesDetailListFromPlanles()
		{
			try
			{
				//Planles mapa
				string remoteUri = Path.Combine(Settings.FtpAddress, "Planles//");
				FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(remoteUri));
				reqFTP.Credentials = new NetworkCredential(Settings.FtpUserName, Settings.FtpPassword);
				reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							if ((dataString != "..") && (dataString != "."))
							{
								// Text and Frx are subfolders, so they are left out here and
								// listed by their own methods below.
								if ((dataString != "Text") && (dataString != "Frx"))
								{
									DataPlanlesList.Add(dataString);
								}
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
				FtpFile.GetFilesDetailListFromPlanlesText();
				FtpFile.GetFilesDetailListFromPlanlesFrx();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Every entry except "." and ".." is kept, with no name filtering.
		/// </summary>
		private static void GetFilesDetailListFromPlanlesText()
		{
			try
			{
				//Planles/Text mapa
				string str = Path.Combine(WebUpdate.Settings.FtpAddress, "Planles", "Text//");
				FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(str));
				ftpWebRequest.Credentials = new NetworkCredential(WebUpdate.Settings.FtpUserName, WebUpdate.Settings.FtpPassword);
				ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)ftpWebRequest.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							if ((dataString != "..") && (dataString != "."))
							{
								DataPlanlesTextList.Add(dataString);
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private static void GetFilesDetailListFromPlanlesFrx()
		{
			try
			{
				//Planles/Frx mapa
				string str = Path.Combine(WebUpdate.Settings.FtpAddress, "Planles", "Frx//");
				FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(str));
				ftpWebRequest.Credentials = new NetworkCredential(WebUpdate.Settings.FtpUserName, WebUpdate.Settings.FtpPassword);
				ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)ftpWebRequest.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							if ((dataString != "..") && (dataString != "."))
							{
								DataPlanlesFrxList.Add(dataString);
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Called from GetFilesDetailList whether or not a local Menu3 folder exists. Download only
		/// checks for that folder later.
		/// </summary>
		private static void GetFilesMenu3()
		{
			try
			{
				//Menu3 mapa
				string str = Path.Combine(WebUpdate.Settings.FtpAddress, "Menu3//");
				FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(str));
				ftpWebRequest.Credentials = new NetworkCredential(WebUpdate.Settings.FtpUserName, WebUpdate.Settings.FtpPassword);
				ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
				using (FtpWebResponse response = (FtpWebResponse)ftpWebRequest.GetResponse())
				{
					using (StreamReader sReader = new StreamReader(response.GetResponseStream()))
					{
						string dataString = sReader.ReadLine();
						while (dataString != null)
						{
							if ((dataString != "..") && (dataString != "."))
							{
								DataMenu3List.Add(dataString);
								dataString = sReader.ReadLine();
							}
							else
							{
								dataString = sReader.ReadLine();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Messages.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
