/*
 * Keeps the WebUpdate.exe in the application folder current, formats worker time and weekday
 * values for the chosen interface language, and moves files and folders to and from an FTP server.
 * Every FTP operation builds its request through MakeRequest, which joins relative paths to
 * FtpAddress and adds the shared credentials, binary mode and passive mode. Downloads and deletes
 * first pass the path through FindFileOnFtp, which retries with a case-insensitive search of the
 * parent folder's listing when the exact name is not found. Most failures are shown in a message
 * box and returned as false or null rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Globalization;
using VelraLin.LanguageSupport;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using AlsaZo;

namespace MelbeMex
{
  /// <summary>
  /// Copies the temp-folder WebUpdate.exe into Global.Params.AppPath, then deletes the temp copy
  /// whether or not it replaced the installed one.
  /// </summary>
  public static class WebUpdate
  {
    // Update file
    public static void UpdateFile()
    {
      try
      {
        string fileWebUpdate = Path.Combine(Path.GetTempPath(), "WebUpdate.exe");
        string destFile = Path.Combine(Global.Params.AppPath, "WebUpdate.exe");
        // Test if Web program exists in tempath
        if (File.Exists(fileWebUpdate))
        {
          // If exists, test if exists in Application path
          if (File.Exists(destFile))
          {
            // If exists, test the veersion number
            Version versionWeb = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(fileWebUpdate).ProductVersion);
            Version versionDest = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(destFile).ProductVersion);
            if (versionWeb >= versionDest)
              File.Copy(fileWebUpdate, destFile, true);

          }
          else
            // No, copy new file to apppath
            File.Copy(fileWebUpdate, destFile, true);

          // Reached only when the temp file existed and no earlier step threw. After an exception
          // the temp copy stays for the next call.
          File.Delete(fileWebUpdate);
        }
      }
      catch (SystemException e1)
      {
        // IO errors and version-parse errors both derive from SystemException, so they end here
        // instead of reaching the caller.
        MessageBoxes.ShowErrorException(e1);
      }

    }
  }
  
  public class Workers
  {
    /// <summary>
    /// Work group tab chosen in the workers lookup (its tooltip text); empty for all.
    /// </summary>
    public static string WorkTab;

    /// <summary>
    /// Adds seconds to an hours:minutes string, so "07:30" becomes "07:30:00" and null or empty
    /// becomes "00:00:00". The input format is not checked.
    /// </summary>
    public string GetValue(string value)
    {
      if (String.IsNullOrEmpty(value))
        return "00:00:00";
      else
        return value + ":00";
    }

    /// <summary>
    /// Maps 1 = Monday through 7 = Sunday onto DayNames, which starts with Sunday at index 0, so 7
    /// uses index 0. The result is the first three letters of the localized name: en-GB with 3
    /// gives "Wed", de-DE with 1 gives "Mon". Any other number returns an empty string.
    /// </summary>
    public string GetValueDays(int value)
    {
      CultureInfo culture = null;
      if (Global.Params.Language == Languages.Slovenski)
        culture = new CultureInfo("sl-SI");
      else if (Global.Params.Language == Languages.Hrvatski)
        culture = new CultureInfo("hr-HR");
      else if (Global.Params.Language == Languages.Deutsch)
        culture = new CultureInfo("de-DE");
      else if (Global.Params.Language == Languages.English)
        culture = new CultureInfo("en-GB");
      if (value == 1)
        return culture.DateTimeFormat.DayNames[1].Substring(0, 3);
      else if (value == 2)
        return culture.DateTimeFormat.DayNames[2].Substring(0, 3);
      else if (value == 3)
        return culture.DateTimeFormat.DayNames[3].Substring(0, 3);
      else if (value == 4)
        return culture.DateTimeFormat.DayNames[4].Substring(0, 3);
      else if (value == 5)
        return culture.DateTimeFormat.DayNames[5].Substring(0, 3);
      else if (value == 6)
        return culture.DateTimeFormat.DayNames[6].Substring(0, 3);
      else if (value == 7)
        return culture.DateTimeFormat.DayNames[0].Substring(0, 3);
      else
        return "";
    }
  }

  // The class would function as needed with the updates to the FTP
  public class Ftp
  {

    // The host URL for the FTP transactions
    public static string FtpAddress = "ftp://ftp.files.example//";

    //The User Name that has access to the FTP server
    public static string FtpUserName = "user@files.example";

    //The corresponding Password
    public static string FtpPassword = "<FTP_PASSWORD>";

    // Download file to local folder
    public static bool DownloadFile(string remoteFile, string localFile, ProgressBar progressBarAll = null, bool delete = true)
    {
      // Stays false unless the remote file was found and the whole stream was written.
      bool result = false;
      try
      {
        // Only the minimum and value are reset here. The maximum is raised during the copy as
        // bytes arrive.
        if (progressBarAll != null)
        {
          progressBarAll.Minimum = 0;
          progressBarAll.Value = 0;
        }

        // Find correct filename chars cases
        remoteFile = MelbeMex.Ftp.FindFileOnFtp(remoteFile);

        // Null means no name matched in any letter case. The method then returns false without a
        // message.
        if (remoteFile != null)
        {
          // If file exists, delete it before copy
          if (File.Exists(localFile) && delete)
            File.Delete(localFile);

          // Get the object used to communicate with the server.
          FtpWebRequest request = MakeRequest(remoteFile);

          request.Method = WebRequestMethods.Ftp.DownloadFile;

          using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
          using (Stream responseStream = response.GetResponseStream())
          using (StreamReader reader = new StreamReader(responseStream))
          using (FileStream writer = new FileStream(localFile, FileMode.Create))
          {
            // Get the ContentLength.
            long length = response.ContentLength;
            // The server stream is copied in 2048-byte blocks until Read returns 0.
            int bufferSize = 2048;
            int readCount;
            byte[] buffer = new byte[2048];

            readCount = responseStream.Read(buffer, 0, bufferSize);
            while (readCount > 0)
            {
              writer.Write(buffer, 0, readCount);
              readCount = responseStream.Read(buffer, 0, bufferSize);
              if (progressBarAll != null)
              {
                // Maximum is set to the bytes written so far before Value is set, so Value never
                // exceeds Maximum. A WinForms ProgressBar throws if it does.
                progressBarAll.Maximum = (int)writer.Length;
                progressBarAll.Value = (int)writer.Position;
              }
            }
          }
          result = true;
        }
      }
      catch (Exception ex)
      {
        // Any failure, including a listing or probe error inside FindFileOnFtp, is shown here, and
        // false is returned.
        MessageBox.Show(ex.Message, "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return result;
    }

    // Get list of files at given folder
    public static string[] DownloadFiles(string folderName)
    {
      // Make sure that folderName ends with a slash (/)
      //   "public" -> "public/" ; "public/demo" -> "public/demo/"
      if (!folderName.EndsWith("/"))
        folderName += "/";

      // Names of files in this folder
      StringBuilder directoryRaw = new StringBuilder();

      try
      {
        // A folder such as "public/" is resolved against FtpAddress by MakeRequest.
        FtpWebRequest request = MakeRequest(folderName);

        // SET METHOD TO LIST DIRECTORY
        request.Method = WebRequestMethods.Ftp.ListDirectory;

        // Get directory listing
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
          // Add each filename to a NEWLINE-DELIMITED STRING
          string Line = reader.ReadLine();
          while (Line != null)
          {
            // The "." and ".." entries are skipped. For other entries, everything up to the first
            // slash is dropped, so "public/a.txt" becomes "a.txt". A plain "a.txt" is unchanged,
            // because IndexOf gives -1 and nothing is removed.
            if (Line.ToString() != "." && Line.ToString() != "..")
            {
              // Remove folder name
              Line = Line.Remove(0, Line.IndexOf("/") + 1);
              directoryRaw.Append(Line);
              directoryRaw.Append("\n");
            }
            Line = reader.ReadLine();
          }

          // Remove last newline if found
          if (directoryRaw.Length != 0)
            directoryRaw.Remove(directoryRaw.ToString().LastIndexOf('\n'), 1);

          reader.Close();
        }
        // The newline-joined names are split back into an array. An empty folder gives an array
        // holding one empty string, not an empty array.
        return directoryRaw.ToString().Split('\n');
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        // Returns null on any error after showing the message, so callers must check before
        // iterating.
        return null;
      }
    }

    // Upload file to given folder
    public static bool Upload(string remoteFile, string localFile, ProgressBar progressBarAll = null)
    {
      // A missing local file is reported before any connection is opened.
      if (!File.Exists(localFile))
      {
        MessageBox.Show("File " + localFile + " does not exists!");
        return false;
      }
      FileInfo objFile = new FileInfo(localFile);

      try
      {
        // Get the object used to communicate with the server.
        FtpWebRequest request = MakeRequest(remoteFile);

        request.Method = WebRequestMethods.Ftp.UploadFile;

        // Copy the contents of the file to the request stream.
        request.ContentLength = objFile.Length;
        // The file is sent in 2048-byte blocks. ContentLength is set first from the file size.
        int bufferLength = 2048;
        byte[] buffer = new byte[bufferLength];
        int contentLength;

        using (FileStream fs = objFile.OpenRead())
        using (Stream stream = request.GetRequestStream())
        {
          contentLength = fs.Read(buffer, 0, bufferLength);

          while (contentLength != 0)
          {
            stream.Write(buffer, 0, contentLength);
            contentLength = fs.Read(buffer, 0, bufferLength);
            if (progressBarAll != null)
            {
              // The total number of blocks is not computed. Value grows by one per block and
              // Maximum is then kept one above it.
              progressBarAll.Value += 1;
              progressBarAll.Maximum = progressBarAll.Value + 1;
            }
          }
        }
        return true;
      }
      catch (SystemException e1)
      {
        // Connection, login and write errors are shown and turned into false.
        MessageBoxes.ShowErrorException(e1);
        return false;
      }
    }

    // Find FTP file with wrong filename chars cases on the server
    public static string FindFileOnFtp(string remoteFile)
    {

      // First test, if file exists
      FtpWebRequest requestDate = MakeRequest(remoteFile);
      // A timestamp request is used only as an existence probe. If it succeeds, the path is
      // returned exactly as given.
      requestDate.Method = WebRequestMethods.Ftp.GetDateTimestamp;
      try
      {
        using (FtpWebResponse responseDate = (FtpWebResponse)requestDate.GetResponse())
          return remoteFile;
      }
      catch (WebException e)
      {
        // The exact name failed, so the parent folder is listed to look for the same name in
        // another letter case.
        try
        {
          // Second, test if file exists with other chars cases
          string result = null;
          // On Windows, GetDirectoryName gives "public\demo" for "public/demo/A.TXT". Each
          // backslash is replaced by "//", and a slash is appended, giving "public//demo/".
          string folderName = Path.GetDirectoryName(remoteFile).Replace("\\", @"//");
          if (!folderName.EndsWith("/"))
            folderName += "/";
          string fileName = Path.GetFileName(remoteFile);
          FtpWebRequest request = MakeRequest(folderName);
          request.Method = WebRequestMethods.Ftp.ListDirectory;
          using (WebResponse response = request.GetResponse())
          using (StreamReader reader = new StreamReader(response.GetResponseStream()))
          {
            string Line = reader.ReadLine();
            while (Line != null)
            {
              if (Line.ToString() != "." && Line.ToString() != "..")
              {
                Line = Line.Remove(0, Line.IndexOf("/") + 1);
                // Names are compared in lower case, and the first match wins. "A.TXT" therefore
                // matches "a.txt" on the server.
                if (fileName.ToLower() == Line.ToLower())
                {
                  result = Line;
                  break;
                }
              }
              Line = reader.ReadLine();
            }
            reader.Close();
          }
          if (!String.IsNullOrEmpty(result))
          {
            // The server's own spelling is joined to the folder, for example "public//demo/a.txt".
            // Later requests then use the real name.
            result = Path.Combine(folderName, result);
            return result;
          }
        }
        catch
        {
          // If the listing itself fails, the status of the original probe decides. A
          // file-unavailable status gives null.
          FtpWebResponse response = (FtpWebResponse)e.Response;
          if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            return null;
        }
      }
      // Null covers every case where no matching name was found.
      return null;
    }

    // Test if file exists
    public static string GetFileName(string folderName, string file)
    {
      // Unlike the exact checks elsewhere, this is a substring match. Asking for "a.txt" also
      // returns a "data.txt" entry if it comes first. The result is the raw listing line, or an
      // empty string. Exceptions are not caught here.
      if (!folderName.EndsWith("/"))
        folderName += "/";

      string result = string.Empty;
      FtpWebRequest request = MakeRequest(folderName);
      request.Method = WebRequestMethods.Ftp.ListDirectory;
      using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
      using (Stream stream = response.GetResponseStream())
      using (StreamReader reader = new StreamReader(stream))
      {
        while (!reader.EndOfStream)
        {
          string resLine = reader.ReadLine().ToString();
          if (resLine != ".." && resLine != "." && resLine.Contains(file))
          {
            result = resLine;
            break;
          }
        }
      }
      return result;
    }

    // Create new folder on FTP server
    public static void CreateFolder(string folder)
    {
      if (!folder.EndsWith("/"))
        folder += "/";
      // The directory is created only when the listing probe fails. Errors from MakeDirectory
      // reach the caller.
      if (!FolderExist(folder))
      {
        FtpWebRequest request = MakeRequest(folder);
        request.Method = WebRequestMethods.Ftp.MakeDirectory;
        using (FtpWebResponse response = (FtpWebResponse)request.GetResponse()) using (Stream stream = response.GetResponseStream()) stream.Close();
      }
    }

    // Test if folder exists
    public static bool FolderExist(string folder)
    {
      // Any exception counts as missing, so a network or login failure also gives false.
      try
      {
        if (!folder.EndsWith("/"))
          folder += "/";
        FtpWebRequest request = MakeRequest(folder);
        request.Method = WebRequestMethods.Ftp.ListDirectory;
        using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
          return true;
      }
      catch
      { return false; }
    }

    // Delete ftp folder with subfolders
    public static void DeleteFolder(string folder)
    {
      // A missing folder is ignored. Otherwise each listed name is deleted through DeleteFile,
      // whose false results are ignored, before the folder itself is removed. Errors from
      // RemoveDirectory reach the caller.
      if (!FolderExist(folder)) return;
      string[] files = DownloadFiles(folder);
      List<string> filesList = new List<string>();
      foreach (string f in files)
        filesList.Add(f);
      foreach (string f in filesList)
        DeleteFile(Path.Combine(folder, f));
      FtpWebRequest request = MakeRequest(folder);
      request.Method = WebRequestMethods.Ftp.RemoveDirectory;
      using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
      using (Stream dataStream = response.GetResponseStream()) dataStream.Close();
    }

    // Rename ftp folder
    public static void RenameFolder(string folder, string newFolderName)
    {
      // A folder that does not exist is skipped without error. The new name is sent as given, and
      // errors from the rename reach the caller.
      if (!FolderExist(folder)) return;
      FtpWebRequest request = MakeRequest(folder);
      request.Method = WebRequestMethods.Ftp.Rename;
      request.RenameTo = newFolderName;
      FtpWebResponse response = (FtpWebResponse)request.GetResponse();
      response.Close();
    }

    // Delete ftp file
    public static bool DeleteFile(string file)
    {
      // The path is first resolved to the server's letter case. If no match is found, the method
      // returns false without sending a delete.
      file = FindFileOnFtp(file);
      if (file != null)
      {
        try
        {
          FtpWebRequest request = MakeRequest(file);
          request.Method = WebRequestMethods.Ftp.DeleteFile;
          using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
          using (Stream dataStream = response.GetResponseStream()) dataStream.Close();
          return true;
        }
        catch { return false; }
      }
      else
        return false;
    }

    // Set connection to FTP
    private static FtpWebRequest MakeRequest(string path)
    {
      FtpWebRequest result = null;
      // Any path starting with "ftp", in any case, is taken as a full URL. Any other path is
      // appended to FtpAddress: because FtpAddress ends with a slash, Path.Combine simply
      // concatenates, so "public/a.txt" follows the server root.
      if (path.ToLower().StartsWith("ftp"))
        result = (FtpWebRequest)WebRequest.Create(path);
      else
        result = (FtpWebRequest)FtpWebRequest.Create(Path.Combine(FtpAddress, path));
      // Each request gets its own credential object built from the shared user name and password
      // fields.
      result.Credentials = new NetworkCredential(FtpUserName, FtpPassword);
      result.EnableSsl = false;
      // Binary mode sends bytes unchanged, so executables and archives are not altered by
      // line-ending conversion.
      result.UseBinary = true;
      result.UsePassive = true;
      return result;
    }
  }
}
