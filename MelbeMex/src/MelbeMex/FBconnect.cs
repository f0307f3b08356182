/*
 * Holds connection settings for two Firebird databases and one SQL Server database, and turns them
 * into connection strings. Create loads the settings from an XML file under the data path, or
 * writes a file of constructor defaults when none exists. Both Firebird strings are built by
 * GetConnectionStringBuilder, which sets fixed login values, enables pooling only for embedded
 * servers, and points at a bundled client library when the installed client reports version 5.0.
 * GetNewConnectionString rewrites an existing connection string so it targets a per-language
 * template database. Public get/set properties and a parameterless constructor let the settings be
 * written to and read from the XML file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public class FBconnect
    {
        public string Database { get; set; }
        public string Datasource { get; set; }
        public int Port { get; set; }
        public FbServerType ServerType { get; set; }

        public string Database2 { get; set; }
        public string Datasource2 { get; set; }
        public int Port2 { get; set; }
        public FbServerType ServerType2 { get; set; }

        /// <summary>
        /// Database3, Datasource3, UserName and Password feed only ConnectionStringMSSQL.
        /// </summary>
        public string Database3 { get; set; }
        public string Datasource3 { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public string ConnectionString
        {
            get
            {
                return GetConnectionStringBuilder(Datasource, this.Database, Port, ServerType).ToString();
            }
        }

        public string ConnectionString2
        {
            get
            {
                return GetConnectionStringBuilder(Datasource2, Database2, Port2, ServerType2).ToString();
            }
        }

        public string ConnectionStringMSSQL
        {
            get
            {
                // Either a non-empty UserName or a non-empty Password selects SQL login. For
                // example, UserName set and Password empty still produces User Id plus an empty
                // Password entry. Only when both are empty does it fall back to Windows
                // authentication with Trusted_Connection.
                if (!string.IsNullOrEmpty(UserName) || !string.IsNullOrEmpty(Password))
                {
                    string sqlConnectString = "";
                    sqlConnectString += "Server=" + Datasource3 + ";";
                    sqlConnectString += "Database=" + Database3 + ";";
                    sqlConnectString += "User Id=" + UserName + ";";
                    sqlConnectString += "Password=" + Password + ";";
                    return sqlConnectString;
                }
                else
                {
                    string sqlConnectString = "";
                    sqlConnectString += "Server=" + Datasource3 + ";";
                    sqlConnectString += "Database=" + Database3 + ";";
                    sqlConnectString += "Trusted_Connection = True";
                    return sqlConnectString;                    
                }
            }
        }

        /// <summary>
        /// Defaults used on first run, when Create writes them out. The first database lives under
        /// the data path, the second on a fixed drive path, and the SQL Server names are
        /// placeholders.
        /// </summary>
        public FBconnect()
        {
            this.Database = Path.Combine(Global.Params.DataPath, "Data1.fdb");
            Datasource = "localhost";
            Port = 3050;
            ServerType = FbServerType.Embedded;

            Database2 = @"Y:\DATA1.FDB";
            Datasource2 = "localhost";
            Port2 = 3050;
            ServerType2 = FbServerType.Embedded;

            Database3 = "TEST";
            Datasource3 = "TEST";           
        }

        /// <summary>
        /// Returns the saved settings when the file exists. Otherwise it returns defaults and
        /// persists them, so the next start reads the same values back from the file.
        /// </summary>
        public static FBconnect Create()
        {
            FBconnect fbConnectXML = null;
            string xmlPath = Path.Combine(Global.Params.VellavikDataPath, @"Ini_dat\MTconn.xml");
            if (File.Exists(xmlPath))
            {
                fbConnectXML = (FBconnect)XmlSettings.ReadFromXmlFile(xmlPath, typeof(FBconnect));
            }
            else
            {
                //datoteka z nastavitvami ne obstaja: ustvari novo
                fbConnectXML = new FBconnect();
                XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.VellavikDataPath, @"Ini_dat\MTconn.xml"), fbConnectXML);
            }

            return fbConnectXML;
        }

        /// <summary>
        /// Applies per-environment overrides before building the string: on one named machine the
        /// database path is replaced by a fixed local file, and one fixed host name is swapped for
        /// a fixed address. Neither override is applied by the ConnectionString properties.
        /// </summary>
        public string GetConnectionString(string datasource, string database, int port, FbServerType serverType)
        {
            if (Environment.MachineName == "DEV-WORKSTATION")
            {
                database = @"c:\mtpro\slo\Data1test.fdb";
            }
            else if (datasource.Trim() == "db.server.example")
            {
                datasource = "203.0.113.10";
            }
            return GetConnectionStringBuilder(datasource, database, port, serverType).ToString();
        }

        /// <summary>
        /// Builds a Firebird connection string from the given location, with fixed login values, a
        /// 15-second connection lifetime and a 16384-byte packet size.
        /// </summary>
        public FbConnectionStringBuilder GetConnectionStringBuilder(string datasource, string database, int port, FbServerType serverType)
        {
            FbConnectionStringBuilder returnValue = new FbConnectionStringBuilder();
            returnValue.UserID = "SYSDBA";
            returnValue.Password = "masterkey";

            returnValue.Database = database;
            returnValue.DataSource = datasource;

            returnValue.Port = port;
            returnValue.ConnectionLifeTime = 15;

            //FbServerType.Embedded
            if (serverType == FbServerType.Embedded)
            {
                // Pooling is switched on only for embedded servers; for any other server type each
                // connection is opened fresh.
                returnValue.Pooling = true;
            }
            else
            {
                returnValue.Pooling = false;
            }

            // Only takes effect while pooling is enabled.
            returnValue.MaxPoolSize = 50;

            returnValue.ServerType = serverType;
            returnValue.PacketSize = 16384;

            // GetVersionDll returns an empty string when ib_util.dll is missing, and otherwise
            // Major.Minor of its product version. A product version of 5.0.1 therefore gives 5.0
            // and selects the bundled fbclient.dll, while a 2.5.x library gives 2.5 and leaves the
            // default client.
            string version = UpgradeFirebirdFrom25To50.GetVersionDll();
            if (version == "5.0")
            {
                returnValue.ClientLibrary = Path.Combine(Global.Params.AppPath, "fbclient.dll");
            }

            return returnValue;
        }

        /// <summary>
        /// Keeps everything from the given connection string except the database file and client
        /// library. For example, Hrvatski with a 5.0 client gives
        /// VellavikPath\Ini_dat_hrv\Data5.fdb. A null lang or any other language leaves the
        /// original Database unchanged.
        /// </summary>
        public static string GetNewConnectionString(string connection, VelraLin.LanguageSupport.Languages? lang)
        {
            FbConnectionStringBuilder cs = new FbConnectionStringBuilder(connection);
            string fileName = "Data1.fdb";
            string version = UpgradeFirebirdFrom25To50.GetVersionDll();
            if (version=="5.0")
            {
                fileName = "Data5.fdb";
            }
            if (lang == VelraLin.LanguageSupport.Languages.Slovenski)
            {
                cs.Database = Path.Combine(Global.Params.VellavikPath, @"Ini_dat_slo", fileName);
            }
            else if (lang == VelraLin.LanguageSupport.Languages.Hrvatski)
            {
                cs.Database = Path.Combine(Global.Params.VellavikPath, @"Ini_dat_hrv", fileName);
            }
            else if (lang == VelraLin.LanguageSupport.Languages.Deutsch)
            {
                cs.Database = Path.Combine(Global.Params.VellavikPath, @"Ini_dat_deu", fileName);
            }  
          
            if (version == "5.0")
            {
                cs.ClientLibrary = Path.Combine(Global.Params.AppPath, "fbclient.dll");
            }

            return cs.ConnectionString;
        }
    }
}
