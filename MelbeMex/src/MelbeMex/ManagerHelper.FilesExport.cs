/*
 * Moves data between the local Firebird database, a remote server database, an FTP store and CSV
 * files. The .mtsx helpers copy a drawing file with its companion image files to or from FTP. The
 * macro helpers turn a local macro path into the path used on FTP with per-language dictionaries,
 * and ask before overwriting. They remember "for all" answers in the shared TransferAllYes and
 * TransferAllNo flags. DownloadDataFromServer opens a connection through ConnectToVellavikServer
 * and passes each id to a per-type Transfer method. The rest run small SQL statements: deletes,
 * description replacements and existence counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MelbeMex
{
  public static partial class ManagerHelper
  {
    /// <summary>
    /// Downloads fileName from the FTP folder lastFolderFtpMtsx into the local folder
    /// lastFolderMtsx, together with its companion files when it is an .mtsx file. ftpUserName and
    /// ftpPassword are not read here. The Ftp class supplies the connection. The returned value is
    /// the result of the last DownloadFile call, or false after an exception or when fileName has
    /// no extension.
    /// </summary>
    public static bool TransferMtsx(string lastFolderMtsx, string lastFolderFtpMtsx, string ftpUserName, string ftpPassword, string fileName, ProgressBar progressBar)
    {
      // The extension is taken from the combined path, but it is the same as fileName's own
      // extension, and the comparison below ignores case.
      string ext = Path.GetExtension(Path.Combine(lastFolderFtpMtsx, fileName));

      List<string> files = new List<string>();

      if (ext.ToUpper() == ".MTSX")
      {
        // The base name ends at the first dot, not the last. For example, "Door.v2.mtsx" gives
        // "Door", so the companions are "Door.WMF", "Door.jpg", "Door.bmp", "Door_200.png" and
        // "Door_48.png".
        string name = fileName.Substring(0, fileName.IndexOf("."));
        files.Add(fileName);
        files.Add(name + ".WMF");
        files.Add(name + ".jpg");
        files.Add(name + ".bmp");
        files.Add(name + "_200.png");
        files.Add(name + "_48.png");

      }
      else
      {
        files.Add(fileName);
      }

      bool result = false;
      // A name without an extension is treated as a folder. The user gets the Msg.FolderCannotCopy
      // message, and nothing is transferred. This check runs after the list is built, so the list
      // is simply discarded.
      if (String.IsNullOrEmpty(Path.GetExtension(fileName)))
      {
        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.FolderCannotCopy", "Mape ni možno kopirati!"));
        return result;
      }

      try
      {
        progressBar.Visible = true;
        progressBar.Value = 0;
        // One progress step per file, so an .mtsx download runs from 0 to 6.
        progressBar.Maximum = files.Count;

        foreach (string file in files)
        {
          // Each download overwrites result, so a failed early file is hidden if a later one
          // succeeds. Companion files are requested even if they do not exist on the server.
          result = Ftp.DownloadFile(Path.Combine(lastFolderFtpMtsx, file), Path.Combine(lastFolderMtsx, file));
          progressBar.Value = progressBar.Value + 1;
        }
      }

      catch (SystemException E)
      {
        MessageBoxes.ShowErrorException(E);
        result = false;
      }
      finally
      {
        // The bar is hidden on every exit path, including after an exception.
        progressBar.Visible = false;
      }
      return result;

    }

    /// <summary>
    /// Mirror of TransferMtsx in the upload direction: it sends the local file and, for .mtsx, the
    /// same five companion names to lastFolderFtpMtsx. The FTP credentials parameters are not read
    /// here either.
    /// </summary>
    public static bool UploadMtsxToFtp(string lastFolderMtsx, string lastFolderFtpMtsx, string ftpUserName, string ftpPassword, string fileName, ProgressBar progressBar)
    {
      string ext = Path.GetExtension(Path.Combine(lastFolderMtsx, fileName));

      List<string> files = new List<string>();

      if (ext.ToUpper() == ".MTSX")
      {
        string name = fileName.Substring(0, fileName.IndexOf("."));
        files.Add(fileName);
        files.Add(name + ".WMF");
        files.Add(name + ".jpg");
        files.Add(name + ".bmp");
        files.Add(name + "_200.png");
        files.Add(name + "_48.png");

      }
      else
      {
        files.Add(fileName);
      }

      bool result = false;
      if (String.IsNullOrEmpty(Path.GetExtension(fileName)))
      {
        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.FolderCannotCopy", "Mape ni možno kopirati!"));
        return result;
      }

      try
      {
        progressBar.Visible = true;
        progressBar.Value = 0;
        progressBar.Maximum = files.Count;

        foreach (string file in files)
        {
          // Companion files missing on disk are skipped, but the progress bar still advances. If
          // none of the files exist, result stays false.
          if (File.Exists(Path.Combine(lastFolderMtsx, file)))
          {
            result = Ftp.Upload(Path.Combine(lastFolderFtpMtsx, file), Path.Combine(lastFolderMtsx, file));
          }
          progressBar.Value = progressBar.Value + 1;
        }
      }

      catch (SystemException E)
      {
        MessageBoxes.ShowErrorException(E);
        result = false;
      }
      finally
      {
        progressBar.Visible = false;
      }
      return result;

    }

    /// <summary>
    /// Returns the last length characters of value. For example, ("abcdef", 3) gives "def", and a
    /// value no longer than length comes back unchanged.
    /// </summary>
    public static string RightValue(string value, int length)
    {
      if (value.Length > length)
      {
        return value.Substring(value.Length - length, length);
      }
      else
      {
        return value;
      }
    }

    /// <summary>
    /// Appends a language-specific subfolder such as "Mtsx/Slo" directly to ftp, with no separator
    /// added, so the caller must pass an address ending in a slash. Any language not listed returns
    /// ftp unchanged.
    /// </summary>
    public static string CreateFtpAddres(string ftp)
    {
      if (Global.Params.Language == Languages.Slovenski)
      {
        ftp = ftp + "Mtsx/Slo";
      }
      else if (Global.Params.Language == Languages.Hrvatski)
      {
        ftp = ftp + "Mtsx/Hrv";
      }
      else if (Global.Params.Language == Languages.Deutsch)
      {
        ftp = ftp + "Mtsx/Deu";
      }
      else if (Global.Params.Language == Languages.English)
      {
        ftp = ftp + "Mtsx/Eng";
      }
      return ftp;
    }

    public static void Delete(String table, String tableKey, String key)
    {
      // An empty or null key deletes nothing. Otherwise every row whose tableKey column equals the
      // Quoted() key is removed.
      if (!String.IsNullOrEmpty(key))
      {
        SqlFunc.ExecuteCmdSql("DELETE FROM " + table + " WHERE " + tableKey + "=" + key.Quoted());
      }
    }

    /// <summary>
    /// Same as Delete, but runs on the caller's open connection instead of the one
    /// SqlFunc.ExecuteCmdSql uses.
    /// </summary>
    public static void DeleteRight(string table, string tableKey, string key, FbConnection connect)
    {
      if (!String.IsNullOrEmpty(key))
      {
        SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM " + table + " WHERE " + tableKey + "=" + key.Quoted(), connect);
      }
    }

    public static void UpdateDesc(String table, String tableDesc, String oldDesc, String newDesc)
    {
      // Rewrites only rows whose tableDesc contains oldDesc, replacing every occurrence inside the
      // text. For example, with oldDesc "Oak" and newDesc "Ash", "Oak door" becomes "Ash door".
      SqlFunc.ExecuteCmdSql("UPDATE " + table + " SET " + tableDesc + "=replace(" + tableDesc + "," + oldDesc.Quoted()+ ", " + newDesc.Quoted() + ") WHERE " + tableDesc + " LIKE " + ("%" + oldDesc + "%").Quoted());
    }

    /// <summary>
    /// Writes the rows whose key is in items to &lt;DataPath&gt;/&lt;managerType&gt;.csv. The first
    /// line holds the column names, and each further line holds one row, with ";" separating
    /// fields. The query is built for the chosen type, its column names are read from a schema-only
    /// pass, and the data is then read with the same command.
    /// </summary>
    public static void ExportData(ManagerTypes managerType, List<string> items, string connString)
    {
      FbConnection connect = new FbConnection(connString);
      FbCommand selectCommand = null;
      try
      {
        connect.Open();

        string ids = string.Empty;
        // Builds one placeholder per item. For three items, ids is "@p0,@p1,@p2", and the same
        // names are bound to the item values below.
        for (int i = 0; i < items.Count; i++)
        {
          string paramName = "@p" + i.ToString();
          if (String.IsNullOrEmpty(ids))
          {
            ids = paramName;
          }
          else
          {
            ids = ids + "," + paramName;
          }
        }

        switch (managerType)
        {
          case ManagerTypes.Materials:
            selectCommand = new FbCommand("SELECT * FROM MATERIALS WHERE MAT_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Elements:
            selectCommand = new FbCommand("SELECT * FROM ELEMENTS WHERE EL_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.UserParameters:
            selectCommand = new FbCommand("SELECT * FROM USERPARAMETERS WHERE UP_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.PostCodes:
            selectCommand = new FbCommand("SELECT * FROM POSTNUMBERS WHERE PN_POST IN (" + ids + ")", connect);
            break;
          case ManagerTypes.CountryCodes:
            selectCommand = new FbCommand("SELECT * FROM COUNTRYCODES WHERE CCD_COUNTRY_K IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Costs:
            selectCommand = new FbCommand("SELECT * FROM COSTS WHERE COSTS_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Units:
            selectCommand = new FbCommand("SELECT * FROM UNITS WHERE UN_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Currencies:
            selectCommand = new FbCommand("SELECT * FROM CURRENCY WHERE CUR_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Workers:
            selectCommand = new FbCommand("SELECT * FROM WORKERS WHERE WORK_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Customers:
            selectCommand = new FbCommand("SELECT * FROM CUSTOMERS WHERE CUST_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Suppliers:
            selectCommand = new FbCommand("SELECT * FROM SUPPLIERS WHERE SUPP_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Activities:
            selectCommand = new FbCommand("SELECT * FROM ACTIVITIES WHERE ACT_KEY IN (" + ids + ")", connect);
            break;
          case ManagerTypes.Orders:
            selectCommand = new FbCommand("SELECT * FROM ORDERS WHERE OR_KEY IN (" + ids + ")", connect);
            break;
          // Templates and MatArts are matched on their description column instead of a key, and
          // export only the listed columns, not every column.
          case ManagerTypes.Templates:
            selectCommand = new FbCommand("SELECT TPL_IDX, TPL_DESC, TPL_TYPE FROM TEMPLATES WHERE TPL_DESC IN (" + ids + ")", connect);
            break;
          case ManagerTypes.MatArts:
            selectCommand = new FbCommand("SELECT MA_ID, MA_PAR_ID, MA_DESC, MA_IDX FROM MATART WHERE MA_DESC IN (" + ids + ")", connect);
            break;
        }

        if (selectCommand != null)
        {
          for (int i = 0; i < items.Count; i++)
          {
            selectCommand.Parameters.AddWithValue("@p" + i.ToString(), items[i]);
          }
        }

        DataTable schemaTable = new DataTable();
        // SchemaOnly returns column metadata without rows. Its ColumnName values fix both the
        // header and the column order used for every data row.
        using (FbDataReader reader = selectCommand.ExecuteReader(CommandBehavior.SchemaOnly))
        {
          schemaTable = reader.GetSchemaTable();
          // Close the reader.
          reader.Close();
        }

        var line = new StringBuilder();
        string fields = string.Empty;


        foreach (DataRow dataRow in schemaTable.Rows)
        {
          if (!string.IsNullOrEmpty(fields))
          {
            fields = fields + ";" + dataRow["ColumnName"].ToString();
          }
          else
          {
            fields = dataRow["ColumnName"].ToString();
          }
        }
        line.AppendLine(fields);

        using (FbDataReader oReader = selectCommand.ExecuteReader())
        {
          while (oReader.Read())
          {
            fields = string.Empty;
            foreach (DataRow dataRow in schemaTable.Rows)
            {
              if (!string.IsNullOrEmpty(fields))
              {
                // Each value is written with ToString() exactly as it is, so the output holds
                // whatever text each value's ToString() produces.
                fields = fields + ";" + oReader[dataRow["ColumnName"].ToString()].ToString();
              }
              else
              {
                fields = oReader[dataRow["ColumnName"].ToString()].ToString();
              }
            }
            line.AppendLine(fields);
          }
          // Close the reader.
          oReader.Close();
        }
        string csvName = managerType.ToString() + ".csv";
        string pathForExport = Path.Combine(Global.Params.DataPath, csvName);
        // An existing file of the same name is replaced. UTF-8 keeps non-ASCII characters in
        // descriptions.
        File.WriteAllText(pathForExport, line.ToString(), System.Text.Encoding.UTF8);
        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccessfulCreateFile", "Uspešno ustvarjena datoteka") + " " + pathForExport);
      }
      catch (SystemException E)
      {
        MessageBoxes.ShowErrorException(E);
      }
      finally
      {
        // The command is only created for the listed manager types, so it is disposed only when
        // one was created. The connection is always disposed.
        if (selectCommand != null)
        {
          selectCommand.Dispose();
        }
        connect.Dispose();
      }
    }

    /// <summary>
    /// Empties each cached shema* table held in static fields of this class. Tables that were never
    /// created are null and are skipped.
    /// </summary>
    public static void ClearAllTables()
    {
      if (shemaMaterials != null)
      {
        shemaMaterials.Clear();
      }

      if (shemaMatKtmKm3 != null)
      {
        shemaMatKtmKm3.Clear();
      }

      if (shemaMatConti != null)
      {
        shemaMatConti.Clear();
      }

      if (shemaMatAct != null)
      {
        shemaMatAct.Clear();
      }

      if (shemaMatHoles != null)
      {
        shemaMatHoles.Clear();
      }

      if (shemaMatKey != null)
      {
        shemaMatKey.Clear();
      }

      if (shemaElements != null)
      {
        shemaElements.Clear();
      }

      if (shemaElemExtraMat != null)
      {
        shemaElemExtraMat.Clear();
      }

      if (shemaElemCnc != null)
      {
        shemaElemCnc.Clear();
      }

      if (shemaElemAct != null)
      {
        shemaElemAct.Clear();
      }

      if (shemaCommonTable != null)
      {
        shemaCommonTable.Clear();
      }

      if (shemaWorkers != null)
      {
        shemaWorkers.Clear();
      }

      if (shemaWorkersSchedules != null)
      {
        shemaWorkersSchedules.Clear();
      }

      if (shemaCustomers != null)
      {
        shemaCustomers.Clear();
      }

      if (shemaCustContact != null)
      {
        shemaCustContact.Clear();
      }

      if (shemaSuppliers != null)
      {
        shemaSuppliers.Clear();
      }
    }

    public static void CopyMacFile(string mac, CopyTypeMacFile copyTypeMacFile)
    {
      if (string.IsNullOrEmpty(mac))
      {
        return;
      }

      // Only names whose extension contains "MAC" in any case, such as ".mac", go on. Anything
      // else returns silently.
      if (!Path.GetExtension(mac).ToUpper().Contains("MAC"))
      {
        return;
      }

      // Any other CopyTypeMacFile value does nothing.
      if (copyTypeMacFile == CopyTypeMacFile.DownloadFromFtp)
      {
        CopyMacFileFromFtp(mac);
      }
      else if (copyTypeMacFile == CopyTypeMacFile.UploadToFtp)
      {
        CopyMacFileToFtp(mac);
      }

    }

    /// <summary>
    /// Maps a backslash-separated macro path segment by segment through dicLanguage. Folder
    /// segments are looked up as they stand. For the file name, digits and hyphens are removed
    /// before the lookup and put back after the translated name, and the extension becomes ".mac".
    /// Segments with no entry stay unchanged.
    /// </summary>
    private static string TranslateMacFileToSlo(string macFile, Dictionary<string, string> dicLanguage)
    {
      string[] files = macFile.Split('\\');
      for (int i = 0; i < files.Length; i++)
      {
        if (i == files.Length - 1)
        {
          // zadnji
          string fn = Path.GetFileNameWithoutExtension(files[i]);
          // For example, "Vrata-2" becomes "Vrata" for the lookup, and Diference returns "-2", so
          // a hit gives the translated name + "-2.mac".
          fn = Regex.Replace(fn, "[\\d-]", String.Empty);
          string diference = Diference(Path.GetFileNameWithoutExtension(files[i]), fn);
          if (dicLanguage.ContainsKey(fn))
          {
            files[i] = dicLanguage[fn] + diference + ".mac";
          }
        }
        else
        {
          if (dicLanguage.ContainsKey(files[i]))
          {
            files[i] = dicLanguage[files[i]];
          }
        }
      }
      return String.Join("\\", files);
    }

    /// <summary>
    /// Downloads one macro from the FTP "Mac" folder into the local MacPath, keeping the local path
    /// mac. On FTP it may use the translated path newMac. If the local file already exists, the
    /// user chooses Yes, No, Yes to all or No to all. The two "all" answers are stored in the
    /// static TransferAllYes and TransferAllNo flags, which later calls read until something else
    /// resets them.
    /// </summary>
    public static void CopyMacFileFromFtp(string mac)
    {
      Translate translate = new Translate();
      // FillDic must run before dicDeu or dicHrv are read.
      translate.FillDic();

      // A language without names of its own in Translate.txt (English) keeps the Slovenian ones.
      string newMac = mac;

      if (Global.Params.Language == Languages.Slovenski)
      {
        newMac = mac;
      }
      else if (Global.Params.Language == Languages.Deutsch)
      {
        newMac = TranslateMacFileToSlo(mac, translate.dicDeu);
      }
      else if (Global.Params.Language == Languages.Hrvatski)
      {
        newMac = TranslateMacFileToSlo(mac, translate.dicHrv);
      }

      // Creates the local subfolders first, so the download has a folder to write into.
      Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path.Combine(Global.Params.MacPath, mac)));

      if (TransferAllYes)
      {
        Ftp.DownloadFile(Path.Combine(Ftp.FtpAddress, "Mac//", newMac), Path.Combine(Global.Params.MacPath, mac));
        return;
      }
      else if (TransferAllNo)
      {
        // With "No to all" in effect, only macros missing locally are downloaded, and existing
        // ones are kept without asking.
        if (!File.Exists(Path.Combine(Global.Params.MacPath, mac)))
        {
          Ftp.DownloadFile(Path.Combine(Ftp.FtpAddress, "Mac//", newMac), Path.Combine(Global.Params.MacPath, mac));
          return;
        }
      }
      else
      {
        if (File.Exists(Path.Combine(Global.Params.MacPath, mac)))
        {
          using (CustomMessageBox box = new CustomMessageBox(CustomMessageBoxTypes.FourButtons))
          {
            box.Message = LangSupp.Data.LoadString("ManagerHelper.MacroExist", "Makro {0} že obstaja. Ga želite prepisati?");
            // The {0} in the loaded text receives the macro path.
            box.Message = String.Format(box.Message, mac);

            box.Btn1Text = LangSupp.Data.LoadString("ManagerHelper.Yes", "Da");
            box.Btn1Tag = ButtonActions.Yes;

            box.Btn2Text = LangSupp.Data.LoadString("ManagerHelper.No", "Ne");
            box.Btn2Tag = ButtonActions.No;

            box.Btn3Text = LangSupp.Data.LoadString("ManagerHelper.AllYes", "Da za vse");
            box.Btn3Tag = ButtonActions.All;

            box.Btn4Text = LangSupp.Data.LoadString("ManagerHelper.AllNo", "Ne za vse");
            // The fourth button, labelled "No to all", is tagged Cancel, and the switch below
            // treats Cancel as "No to all".
            box.Btn4Tag = ButtonActions.Cancel;

            box.ShowDialog();


            switch (box.ButtonAction)
            {
              case ButtonActions.Yes:
                Ftp.DownloadFile(Path.Combine(Ftp.FtpAddress, "Mac//", newMac), Path.Combine(Global.Params.MacPath, mac));
                break;
              case ButtonActions.No:
                break;
              case ButtonActions.All:
                Ftp.DownloadFile(Path.Combine(Ftp.FtpAddress, "Mac//", newMac), Path.Combine(Global.Params.MacPath, mac));
                // After this, later calls overwrite without asking, until the flag is reset.
                TransferAllYes = true;
                return;
              case ButtonActions.Cancel:
                TransferAllNo = true;
                break;
            }
          }
        }
        else
        {
          Ftp.DownloadFile(Path.Combine(Ftp.FtpAddress, "Mac//", newMac), Path.Combine(Global.Params.MacPath, mac));
        }
      }
    }

    /// <summary>
    /// Uploads the local macro MacPath/mac to the same relative path under the FTP "Mac" folder. It
    /// does nothing when the remote "Mac" folder is missing, and creates any missing subfolders one
    /// level at a time.
    /// </summary>
    public static void CopyMacFileToFtp(string mac)
    {
      if (Ftp.FolderExist("Mac//"))
      {
        string sourceFile = Path.Combine(Global.Params.MacPath, mac);
        string ftpFile = Path.Combine("Mac//", mac);

        // Backslashes become "//" for the FTP path. For example, mac "A\B\x.mac" gives
        // "Mac//A//B/".
        string ftpFolder = Path.Combine("Mac//", Path.GetDirectoryName(mac).Replace(@"\", "//")) + "/";

        if (!Ftp.FolderExist(ftpFolder))
        {
          // Splitting "A//B" on '/' gives "A", "", "B". The empty parts are skipped below, so
          // "Mac//A" is created first and then "Mac//A//B".
          string[] folders = Path.GetDirectoryName(mac).Replace(@"\", "//").Split('/');
          string folderTrans = string.Empty;
          foreach (string folder in folders)
          {
            if (folder.Length > 0)
            {
              if (String.IsNullOrEmpty(folderTrans))
              {
                folderTrans = folder;
              }
              else
              {
                folderTrans = folderTrans + "//" + folder;
              }
              Ftp.CreateFolder(Path.Combine("Mac//", folderTrans));
            }
          }
        }

        // The remote copy is deleted before the upload, so the new file takes its place.
        Ftp.DeleteFile(ftpFile);
        Ftp.Upload(ftpFile, sourceFile);
      }
    }

    /// <summary>
    /// Returns true when at least one row of table has keyField equal to keyValue. The value is
    /// bound as a parameter, while the table and column names are inserted into the SQL text. A
    /// fresh connection is opened from the connection string on every call.
    /// </summary>
    public static bool CheckIfExistRecord(string table, string keyField, string keyValue, string connection)
    {
      bool result = false;
      using (FbConnection connect = new FbConnection(connection))
      {
        connect.Open();

        string sql = String.Format("SELECT count(*) as COU FROM {0} WHERE {1} = @keyValue", table, keyField);

        using (FbCommand command = new FbCommand(sql, connect))
        {
          command.Parameters.AddWithValue("@keyValue", keyValue);
          using (FbDataReader reader = command.ExecuteReader())
          {
            // COU is converted with StrToIntDef(0), and an empty result set gives false.
            if (reader.Read() && reader["COU"].ToString().StrToIntDef(0) > 0)
            {
              result = true;
            }
            reader.Close();
          }
        }
        connect.Dispose();
      }
      return result;
    }

    /// <summary>
    /// Same count check with two conditions that must both match: descField equal to descValue and
    /// typeField equal to typeValue.
    /// </summary>
    public static bool CheckIfExistRecord(string table, string descField, string descValue, string typeField, string typeValue, string connection)
    {
      bool result = false;
      using (FbConnection connect = new FbConnection(connection))
      {
        connect.Open();

        string sql = String.Format("SELECT count(*) as COU FROM {0} WHERE {1} = @descValue and {2} = @typeValue", table, descField, typeField);

        using (FbCommand command = new FbCommand(sql, connect))
        {
          command.Parameters.AddWithValue("@descValue", descValue);
          command.Parameters.AddWithValue("@typeValue", typeValue);
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read() && reader["COU"].ToString().StrToIntDef(0) > 0)
            {
              result = true;
            }
            reader.Close();
          }
        }
        connect.Dispose();
      }
      return result;
    }

    /// <summary>
    /// Keeps, in their original order, the characters of first that do not occur anywhere in
    /// second. For example, "Okno2Krilo" against "OknoKrilo" gives "2", so a digit from the middle
    /// is moved to the end when the name is rebuilt.
    /// </summary>
    private static string Diference(string first, string second)
    {
      return string.Join("", first.ToArray().Where(item => !second.Contains(item.ToString())));
    }

    /// <summary>
    /// Looks up triggerName in Firebird's RDB$TRIGGERS system table of the main database. Any
    /// SystemException is shown to the user, and the method returns false.
    /// </summary>
    private static bool TriggerExist(string triggerName)
    {
      bool result = false;

      try
      {
        string connectString = Global.DB.ConnectionString;

        using (FbConnection connect = new FbConnection(connectString))
        {
          connect.Open();

          using (FbCommand cmd = new FbCommand(" select count(*) as cou  from RDB$TRIGGERS  where RDB$TRIGGER_NAME = @triggerName", connect))
          {
            cmd.Parameters.AddWithValue("@triggerName", triggerName);
            using (FbDataReader reader = cmd.ExecuteReader())
            {
              if (reader.Read() && reader["cou"].ToString().StrToIntDef(0) != 0)
              {
                result = true;
              }
              reader.Close();
            }
          }
          connect.Close();
        }
      }
      catch (SystemException E)
      {
        MessageBoxes.ShowErrorException(E);
      }
      return result;
    }

    /// <summary>
    /// Copies each id in list from the server database into the local one, using the Transfer
    /// method for managerType. A progress form advances once per id. Nothing happens when
    /// Global.DontDownloadData() is true.
    /// </summary>
    public static void DownloadDataFromServer(ManagerTypes managerType, List<string> list)
    {
      if (Global.DontDownloadData())
      {
        return;
      }

      try
      {
        // The server connection is opened here, but only its connection string is passed to the
        // Transfer methods.
        using (FbConnection vellavikConnection = ConnectToVellavikServer())
        {
          CopyTypeMacFile copyTypeMacFile = CopyTypeMacFile.DownloadFromFtp;
          // These stay DownloadFromFtp and DialogResult.No for the whole loop, so every item gets
          // the same mode and "all" answer.
          DialogResult allAction = DialogResult.No;

          using (FormProgress fp = new FormProgress())
          {
            fp.Init(list.Count);
            fp.Show(false, true);
            foreach (string id in list)
            {
              fp.SetCustomLabel("Downloading: " + id);

              switch (managerType)
              {
                case ManagerTypes.Materials:
                  TransferMaterials(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, null, copyTypeMacFile, allAction, DialogResult.Yes);
                  break;
                case ManagerTypes.Elements:
                  TransferElements(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, copyTypeMacFile, allAction);
                  break;
                case ManagerTypes.UserParameters:
                  TransferUserParameters(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, id, false, allAction);
                  break;
                case ManagerTypes.PostCodes:
                  TransferTable(ManagerTypes.PostCodes, vellavikConnection.ConnectionString, Global.DB.ConnectionString, "POSTNUMBERS", "PN_POST", id, allAction);
                  break;
                case ManagerTypes.CountryCodes:
                  TransferTable(ManagerTypes.CountryCodes, vellavikConnection.ConnectionString, Global.DB.ConnectionString, "COUNTRYCODES", "CCD_COUNTRY_K", id, allAction);
                  break;
                case ManagerTypes.Costs:
                  TransferTable(ManagerTypes.Costs, vellavikConnection.ConnectionString, Global.DB.ConnectionString, "COSTS", "COSTS_KEY", id, allAction);
                  break;
                case ManagerTypes.Units:
                  // Units passes ManagerTypes.Costs as its type argument, with the UNITS table and
                  // UN_KEY key.
                  TransferTable(ManagerTypes.Costs, vellavikConnection.ConnectionString, Global.DB.ConnectionString, "UNITS", "UN_KEY", id, allAction);
                  break;
                case ManagerTypes.Currencies:
                  TransferTable(ManagerTypes.Currencies, vellavikConnection.ConnectionString, Global.DB.ConnectionString, "CURRENCY", "CUR_KEY", id, allAction);
                  break;
                case ManagerTypes.Workers:
                  TransferWorkers(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, allAction);
                  break;
                case ManagerTypes.Customers:
                  TransferCustomers(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, allAction);
                  break;
                case ManagerTypes.Suppliers:
                  TransferSuppliers(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, allAction);
                  break;
                case ManagerTypes.Activities:
                  TransferTable(ManagerTypes.Activities, vellavikConnection.ConnectionString, Global.DB.ConnectionString, "ACTIVITIES", "ACT_KEY", id, allAction);
                  break;
                case ManagerTypes.Orders:
                  TransferOrders(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, allAction);
                  break;
                case ManagerTypes.Projects:
                  TransferProjects(vellavikConnection.ConnectionString, Global.DB.ConnectionString, id, allAction);
                  break;
                // Images and Templates ids only advance the progress bar, and nothing is
                // transferred for them.
                case ManagerTypes.Images:

                  break;
                case ManagerTypes.Templates:

                  break;
                default:
                  break;
              }
              fp.Increment();
            }
          }
          vellavikConnection.Dispose();
        }
      }
      catch (SystemException E)
      {
        MessageBoxes.ShowErrorException(E);
      }
    }

    /// <summary>
    /// Downloads each macro in list, given as its Slovenian path, from FTP into MacPath under the
    /// path for the current language. The remote file is always read from the Slovenian path. When
    /// overwrite is false, macros that already exist locally are kept.
    /// </summary>
    public static void TransferFromVellavikServer(List<string> list, bool overwrite)
    {
      if (Global.DontDownloadData())
      {
        return;
      }

      try
      {
        // TranslateMacroPath reads the shared MacroTranslate.translate, so it is replaced and
        // filled before the loop.
        MacroTranslate.translate = new Translate();
        MacroTranslate.translate.FillDic();

        foreach (string mac in list)
        {
          string macSlo = mac;
          string macHrv = String.Empty;
          string macGer = String.Empty;
          string macEng = String.Empty;
          string macOther = String.Empty;
          MacroTranslate.TranslateMacroPath(ref macHrv, ref macGer, ref macEng, ref macOther, macSlo);

          string newMac = string.Empty;

          // English has no translated names, so it uses the Slovenian path, as Slovenian does.
          if (Global.Params.Language == Languages.Slovenski || Global.Params.Language == Languages.English)
          {
            newMac = macSlo;
          }
          else if (Global.Params.Language == Languages.Deutsch)
          {
            newMac = macGer;
          }
          else if (Global.Params.Language == Languages.Hrvatski)
          {
            newMac = macHrv;
          }

          Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path.Combine(Global.Params.MacPath, newMac)));

          string localFile = Path.Combine(Global.Params.MacPath, newMac);

          // Deleting first lets the existence check below trigger a fresh download when overwrite
          // is true.
          if (File.Exists(localFile))
          {
            if (overwrite)
            {
              File.Delete(localFile);
            }
          }

          if (!File.Exists(localFile))
          {
            Ftp.DownloadFile(Path.Combine(Ftp.FtpAddress, "Mac//", macSlo), Path.Combine(Global.Params.MacPath, newMac));
          }
        }
      }
      catch (SystemException E)
      {
        MessageBoxes.ShowErrorException(E);
      }
    }

    /// <summary>
    /// Builds and opens a connection to the server database. The host depends on the machine name.
    /// The database file name and port depend on the Firebird client version reported by
    /// GetVersionDll. The folder depends on the language, or is always the Slovenian one when
    /// alwaysSlo is true. The caller owns the returned open connection and must dispose it.
    /// </summary>
    private static FbConnection ConnectToVellavikServer(bool alwaysSlo = false)
    {
      FbConnection vellavikConnection = new FbConnection();
      string ipAddress = string.Empty;
      string vellavikDBPath = string.Empty;
      int port = 0;

      if (Environment.MachineName.ToUpper() == "WIN10" || Environment.MachineName.ToUpper() == "WIN11")
      {
        ipAddress = "192.168.1.8";
      }
      else
      {
        ipAddress = "dbserver.example";
      }

      string databaseFile = "data1.fdb";
      string dll = UpgradeFirebirdFrom25To50.GetVersionDll();
      // Only the exact string "5.0" selects the data5.fdb file, and the same test below selects
      // port 3055 instead of 3050.
      if (dll == "5.0")
      {
        databaseFile = "data5.fdb";
      }

      if (Global.Params.Language == Languages.Slovenski || alwaysSlo)
      {
        vellavikDBPath = "c:\\mtpro\\slo\\" + databaseFile;
      }
      else if (Global.Params.Language == Languages.Hrvatski)
      {
        vellavikDBPath = "c:\\mtpro\\hrv\\" + databaseFile;
      }
      else if (Global.Params.Language == Languages.Deutsch)
      {
        // German-language installations use the "ch" database folder when the company country code
        // is CH, and the "deu" folder otherwise.
        if (COMPANY.GetCountryCode().ToUpper() == "CH")
        {
          vellavikDBPath = "c:\\mtpro\\ch\\" + databaseFile;
        }
        else
        {
          vellavikDBPath = "c:\\mtpro\\deu\\" + databaseFile;
        }
      }
      else if (Global.Params.Language == Languages.English)
      {
        vellavikDBPath = "c:\\mtpro\\eng\\" + databaseFile;
      }

      if (dll == "5.0")
      {
        port = 3055;
      }
      else
      {
        port = 3050;
      }

      vellavikConnection.ConnectionString = Global.DB.GetConnectionString(ipAddress, vellavikDBPath, port, FbServerType.Default);

      // A new connection is never open at this point, so the check always opens it and the method
      // returns it open.
      if (vellavikConnection.State != ConnectionState.Open)
      {
        vellavikConnection.Open();
      }

      return vellavikConnection;
    }
  }
}
