/*
 * Copies image rows from the remote server database into the local Firebird database on demand,
 * and pushes manager data such as orders to a remote database whose connection details come from
 * an XML settings file. DownloadImageFromServer first looks the image up locally through
 * GetLocalImgId. Only when that lookup fails does it copy the matching remote row, with every
 * column except the key, and then look the id up again. UploadDataToServer builds the remote
 * connection string through GetRemoteConnectionString and stops unless both databases report an
 * identical version; otherwise it runs the transfer under a one-step progress form. Both public
 * methods catch SystemException and report it in a message box instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    //===================================================================================
    //Functions for Plan Les Manager + Scripting
    //===================================================================================
    #region ManagerHelper Class
    public static partial class ManagerHelper
    {
        //===================================================================================
        #region DownloadImageFromServer
        public static int DownloadImageFromServer(string imgFile)
        {            
            // -1 means "not found"; it is both the fallback handed to GetLocalImgId and the value
            // returned when the image is in neither database or an error occurs before the lookup.
            int imgId = -1;           

            try
            {
                // A local hit skips the whole download, so an image already in the local IMAGES
                // table is never fetched or inserted a second time.
                imgId = GetLocalImgId(imgFile, imgId);
                if (imgId == -1)
                {
                    using (var localConnection = new FbConnection(Global.DB.ConnectionString))
                    {
                        localConnection.Open();
                        using (var localCommand = new FbCommand("", localConnection))
                        {
                            // Local and remote connections stay open together until the insert has
                            // run, since the row is read remotely and written locally in one pass.
                            using (var remoteConnection = ConnectToVellavikServer(true))
                            {
                                using (var remoteCommand = new FbCommand("SELECT * FROM IMAGES WHERE IMG_FILE = @IMG_FILE", remoteConnection))
                                {
                                    // A null file name is sent as DBNull, and SQL equality with
                                    // NULL matches no row, so nothing is copied and -1 comes back.
                                    remoteCommand.Parameters.AddWithValue("@IMG_FILE", (object)imgFile ?? DBNull.Value);

                                    //Get Table schema
                                    TableSchema schema = null;
                                    GetShema("IMAGES", ref schema);

                                    //Insert command
                                    List<string> fields = new List<string>();
                                    string insertCmdText = string.Empty;
                                    string insertCmdValues = string.Empty;

                                    //Exclude Key Field from INSERT Command
                                    foreach (var item in schema)
                                    {
                                        if (item.Name != "IMG_ID")
                                        {
                                            fields.Add(item.Name);                                            
                                        }
                                    }
                                    insertCmdText = "INSERT INTO IMAGES ( " + string.Join(",", fields) + " )";
                                    // If the schema held IMG_ID, IMG_FILE and IMG_BLOB, the two
                                    // parts join to "INSERT INTO IMAGES ( IMG_FILE,IMG_BLOB )
                                    // VALUES ( @IMG_FILE,@IMG_BLOB )", so each parameter added
                                    // below must be named exactly like its column.
                                    insertCmdValues = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";
                                    
                                    //Get Data From Remote Database
                                    using (FbDataReader reader = remoteCommand.ExecuteReader())
                                    {
                                        // Only the first matching remote row is copied; when there
                                        // is no match nothing is inserted and the second lookup
                                        // still returns -1.
                                        if (reader.Read())
                                        {
                                            //Get all fields
                                            foreach (var field in fields)
                                            {
                                                if (field != "IMG_BLOB")
                                                {
                                                    // Each non-blob value is passed as its string form,
                                                    // together with the schema, to AddFiledWithValue,
                                                    // which adds the parameter for that field.
                                                    AddFiledWithValue(localCommand, field.ToString(), reader[field].ToString(), schema);
                                                }
                                                else if (field == "IMG_BLOB")
                                                {
                                                    // The blob's string form serves as an emptiness
                                                    // test: a NULL column reads as DBNull, whose
                                                    // ToString is empty, so it is stored as DBNull
                                                    // instead of being cast to byte[], which would
                                                    // throw.
                                                    byte[] img = System.Text.Encoding.UTF8.GetBytes(reader[field].ToString());
                                                    if (img.Length != 0)
                                                    {
                                                        byte[] data = (byte[])reader[field];

                                                        localCommand.Parameters.Add("@IMG_BLOB", FbDbType.Binary).Value = data;                                                        
                                                    }
                                                    else
                                                    {
                                                        localCommand.Parameters.Add("@IMG_BLOB", FbDbType.Binary).Value = DBNull.Value;
                                                    }
                                                }
                                            }

                                            //Execture Insert command
                                            localCommand.CommandText = insertCmdText + insertCmdValues;
                                            // Every @name in the command text needs a parameter,
                                            // so this must run only after the field loop has added
                                            // one per column.
                                            localCommand.ExecuteNonQuery();
                                        }
                                        reader.Close();
                                    }                                   
                                }
                                remoteConnection.Dispose();
                            }                            
                        }
                        localConnection.Dispose();

                        // The second lookup returns the id the local database holds for the newly
                        // inserted row; imgId is still -1 here, so it stays -1 if no row was
                        // inserted.
                        imgId = GetLocalImgId(imgFile, imgId);
                    }
                }
            }
            catch (SystemException ex)
            {
                // After the message, execution falls through and returns whatever imgId held: -1
                // if the failure came before a successful lookup.
                MessageBoxes.ShowErrorException(ex);
            }

            return imgId;
        }

        /// <summary>
        /// Returns the IMG_ID of the first local row whose IMG_FILE equals imgFile, converted by
        /// MtConvert.StrToInt, or the passed imgId unchanged when no row matches; each call opens
        /// its own connection.
        /// </summary>
        private static int GetLocalImgId(string imgFile, int imgId)
        {
            using (var localConnection = new FbConnection(Global.DB.ConnectionString))
            {
                localConnection.Open();
                using (var localCommand = new FbCommand("SELECT IMG_ID FROM IMAGES WHERE IMG_FILE = @IMG_FILE", localConnection))
                {
                    localCommand.Parameters.AddWithValue("@IMG_FILE", (object)imgFile ?? DBNull.Value);

                    using (var localReader = localCommand.ExecuteReader())
                    {
                        if (localReader.Read())
                        {
                            imgId = MtConvert.StrToInt(localReader["IMG_ID"].ToString());
                        }
                        localReader.Close();
                    }
                }
                localConnection.Dispose();
            }
            return imgId;
        }
        #endregion

        //===================================================================================
        #region UploadDataToServer
        public static void UploadDataToServer(ManagerTypes managerType, string orKey)
        {
            try
            {
                string remoteConnectionString = GetRemoteConnectionString();
                // Without a remote connection string the upload ends silently, with neither an
                // error nor a finished message.
                if (string.IsNullOrEmpty(remoteConnectionString))
                {
                    //Prekini
                    return;
                }

                // Any version result other than Identical stops the transfer before anything is
                // written remotely.
                COMPANY.DbVerComparison resultDBver = COMPANY.CompareDBver(Global.DB.ConnectionString, remoteConnectionString);
                if (resultDBver != COMPANY.DbVerComparison.Identical)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.DatabaseIsNoEqual", "Bazi nista uskaljeni. Prenos je prekinjen!"));
                    return;
                }

                //Overwrite?
                DialogResult overwriteResult = DialogResult.Yes;

                using (FormProgress f = new FormProgress())
                {
                    // The progress form is set up for a single step, advanced once after the
                    // transfer call returns.
                    f.Init(1);
                    f.Show(false, true);
                    f.SetCustomLabel(LangSupp.Data.LoadString("Msg.Uploading", "Prenos") + " " + orKey);
                    // Only ManagerTypes.Orders has a case here; for any other type the switch runs
                    // nothing.
                    switch (managerType)
                    {
                        case ManagerTypes.Orders:
                            // overwriteResult is fixed at Yes above and is passed on unchanged.
                            TransferOrders(Global.DB.ConnectionString, remoteConnectionString, orKey, overwriteResult);
                            break;
                    }
                    f.Increment();
                }
                // Shown after the progress form is disposed, whenever no SystemException escaped
                // the transfer.
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.TransferFinished", "Prenos je končan!"));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private static string GetRemoteConnectionString()
        {   
            // The remote database path, host, port and server type all come from
            // SettingsManager.xml in the ini folder.
            SettingsManager smgr = (SettingsManager)XmlSettings.ReadFromXmlFile(System.IO.Path.Combine(Global.Params.IniPath, "SettingsManager.xml"), typeof(SettingsManager));

            FbConnectionStringBuilder csb = new FbConnectionStringBuilder();

            csb.UserID = "SYSDBA";
            csb.Password = "masterkey";
            csb.Database = smgr.Database;
            csb.DataSource = smgr.DataSource;
            csb.Port = Convert.ToInt32(smgr.Port);
            csb.ConnectionLifeTime = 15;
            // Pooling is enabled only for an embedded server type and disabled for every other
            // type.
            if (smgr.ServerType == FbServerType.Embedded)
            {
                csb.Pooling = true;
            }
            else
            {
                csb.Pooling = false;
            }
            csb.MaxPoolSize = 50;
            csb.ServerType = smgr.ServerType;
            csb.PacketSize = 16384;

            // When GetVersionDll reports "5.0", the client library is pinned to the fbclient.dll
            // in the application folder; otherwise the provider's default is kept.
            string dllVer = UpgradeFirebirdFrom25To50.GetVersionDll();
            if (dllVer == "5.0")
            {
                csb.ClientLibrary = System.IO.Path.Combine(Global.Params.AppPath, "fbclient.dll");
            }

            return csb.ToString();
        }
        #endregion
    }
    #endregion
}
