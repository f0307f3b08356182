/*
 * Holds the Firebird connection parameters, loads them from or seeds them into an XML file, and
 * builds the connection string from them. Create reads MTconn.xml in the Ini_dat folder of the
 * data path through XmlSettings, and when the file is missing writes the constructor defaults
 * there, so later runs read the same values. ConnectionString uses only the primary Database,
 * Datasource, Port and ServerType. It adds a ClientLibrary entry when GetVersionDll reports 5.0
 * for ib_util.dll in the application folder. Global.Params must be set before the constructor,
 * Create or ConnectionString runs, since each reads its paths.
 */
using System;
using System.IO;
using System.Diagnostics;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// parametri za connect na FB
    /// </summary>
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
        public string Database3 { get; set; }
        public string Datasource3 { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Built fresh on each read, so a changed property shows at the next call; the parts are
        /// joined with semicolons, and ServerType is written as its enum's integer value.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                string databaseString = "";

                databaseString += @"User=SYSDBA;";
                databaseString += @"Password=masterkey;";
                databaseString += @"Database=" + this.Database + @";";
                databaseString += @"DataSource=" + this.Datasource + @";";
                databaseString += @"Port=" + this.Port.ToString() + ";";
                databaseString += @"Dialect=3;";
                databaseString += @"Charset=NONE;";
                databaseString += @"Role=;";
                databaseString += @"Connection lifetime=15;";
                // Pooling is turned on only for an embedded server; every other server type gets
                // Pooling=false.
                if (this.ServerType == FbServerType.Embedded)
                    databaseString += @"Pooling=true;";
                else
                    databaseString += @"Pooling=false;";
                databaseString += @"MinPoolSize=0;";
                databaseString += @"MaxPoolSize=50;";
                databaseString += @"Packet Size=8192;";
                databaseString += @"ServerType=" + ((int)this.ServerType).ToString();

                string verDll = GetVersionDll();
                if (verDll == "5.0")
                    databaseString += ";ClientLibrary=" + Path.Combine(Global.Params.AppPath, "fbclient.dll");

                return databaseString;
            }

        }

        public FBconnect()
        {
            Database = Path.Combine(Global.Params.DataPath, "Data1.fdb");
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
        /// Can return null when the file exists but neither plain nor encrypted parsing succeeds,
        /// because ReadFromXmlFile shows the error and returns null in that case.
        /// </summary>
        public static FBconnect Create()
        {
            FBconnect fbc = null;
            string fn = Path.Combine(Global.Params.VellavikDataPath, @"Ini_dat\MTconn.xml");
            if (File.Exists(fn))
            {
                fbc = (FBconnect)XmlSettings.ReadFromXmlFile(fn, typeof (FBconnect));
            }
            else
            {
                fbc = new FBconnect();
                XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.VellavikDataPath, @"Ini_dat\MTconn.xml"), fbc);
            }
            return fbc;
        }

        public static string GetVersionDll()
        {
            string dllFn = Path.Combine(Global.Params.AppPath,"ib_util.dll");

            if (!File.Exists(dllFn)) return "";

            FileVersionInfo dllVerInfo = FileVersionInfo.GetVersionInfo(dllFn);
            // A ProductVersion that Version cannot parse, such as an empty one, throws here.
            var ver = new Version(dllVerInfo.ProductVersion);
            return ver.Major + "." + ver.Minor;
        }

    }
}
