/*
 * Builds a license record bound to one machine. The constructor and SetCopyProtectionData collect
 * the machine name, the user, the OS serial and WMI identifiers for the processor, BIOS and
 * baseboard, and GetHardwareID folds the last three into an MD5 hex digest. Create reads an
 * encrypted XML license file and turns it into an object. When validate is set, it compares the
 * stored HardwareID and Version with a freshly computed digest and the admin executable's major
 * version, and sets every module to Unregistered on a mismatch. CPversion decides which BIOS
 * properties enter the digest, so it must be set before hashing. COMPANY reads single columns from
 * the database's COMPANY table.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.Text;
using VelraLin;
using System.Net.Sockets;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace MelbeMex
{
    /// <summary>
    /// A module and its license state. The three bool properties are views of State, and their
    /// setters act only on true, so assigning false leaves State unchanged.
    /// </summary>
    [Serializable]
    public class CopyProtectionModule
    {
        /// <summary>
        /// Leaves Module and State at their enum defaults.
        /// </summary>
        public CopyProtectionModule()
        {

        }

        public CopyProtectionModule(CopyProtectionModules module)
        {
            Module = module;
        }

        public CopyProtectionModule(CopyProtectionModules module, CopyProtectionModuleStates state)
        {
            Module = module;
            State = state;
        }

        /// <summary>
        /// Shows the module's enum name wherever this object is displayed as text.
        /// </summary>
        public override string ToString()
        {
            return Module.ToString();
        }

        public CopyProtectionModules Module { get; set; }

        public bool Unregistered 
        { 
            get
            {
                return State == CopyProtectionModuleStates.Unregistered;
            }
            set
            {
                // Setting true replaces whatever state was there before; a later true on another
                // view overrides it in turn.
                if (value) State = CopyProtectionModuleStates.Unregistered;
            }
        }

        public bool Registered
        {
            get
            {
                return State == CopyProtectionModuleStates.Registered;
            }
            set
            {
                if (value) State = CopyProtectionModuleStates.Registered;
            }
        }

        public bool Demo
        {
            get
            {
                return State == CopyProtectionModuleStates.Demo;
            }
            set
            {
                if (value) State = CopyProtectionModuleStates.Demo;
            }
        }


        /// <summary>
        /// Hidden from property grids, so a grid shows the three bool views instead; all of them
        /// read and write this property.
        /// </summary>
        [Browsable(false)]
        public CopyProtectionModuleStates State { get; set; }

    }

    [Serializable]
    public class CopyProtection
    {
        // MTPRO.LIC must be encrypted with the same magic value
        public static int KEY = 258968584;
        /// <summary>
        /// Passed together with KEY to ReadEncryptedFile; both must stay unchanged or existing
        /// license files no longer open.
        /// </summary>
        public static byte[] MAGIC = Encoding.UTF8.GetBytes("MTCP");

        /// <summary>
        /// Chooses the BIOS property set that biosId hashes: 0 uses six properties, any other value
        /// uses three. A newly constructed object is still 0 here until SetCopyProtectionData runs.
        /// </summary>
        public int CPversion {get; set;}

        public string ComputerName { get; set; }

        public string WindowsSerialNumber { get; set; }

        /// <summary>
        /// Upper-case MD5 hex digest of the processor, BIOS and baseboard identifiers.
        /// ValidateLicense compares it exactly with a digest computed on the running machine.
        /// </summary>
        public string HardwareID { get; set; }

        public string CpuID { get; set; }

        public string BiosID { get; set; }

        public string BaseID { get; set; }

       

        public string UserName { get; set; }

        public string MCuserName { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// ValidateLicense fails when the current major program version is greater than this value.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Defaults to today's date at construction.
        /// </summary>
        public DateTime ValidDate { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Language { get; set; }


        public bool MegaCADcopyProtection = false;

        /// <summary>
        /// Starts as an empty list, so Create can reset module states without a null check.
        /// </summary>
        public List<CopyProtectionModule> Modules { get; set; }

        /// <summary>
        /// The digest scheme that SetCopyProtectionData copies into CPversion.
        /// </summary>
        private int cpVersion = 1;

        /// <summary>
        /// Construction runs WMI queries and, in most processes, a database query, so both must be
        /// reachable. HardwareID is computed here while CPversion is still 0.
        /// </summary>
        public CopyProtection()
        {
            ComputerName  = Environment.MachineName;
            WindowsSerialNumber = GetWindowsSerialNumber();
            HardwareID = GetHardwareID();
            UserName = Environment.UserName;
            MCuserName = GetMClicUserName();
            ValidDate = DateTime.Today;

            // ToUpper before Contains makes the check case-insensitive, so a friendly name such as
            // Registration.exe skips the database lookup.
            if (!AppDomain.CurrentDomain.FriendlyName.ToUpper().Contains("REGISTRATION"))
            {
                // An exception from GetName is not caught here and propagates out of the
                // constructor.
                CompanyName = COMPANY.GetName();
            }
            Modules = new List<CopyProtectionModule>();
        }

        /// <summary>
        /// Returns the first entry of the multi-string USER value under a current-user registry
        /// key, lower-cased. It returns an empty string when the key is missing, when the value is
        /// missing or isn't a string array, when the array is empty, or on any exception.
        /// </summary>
        private static string GetMClicUserName()
        {
            try
            {
                string[] str_array = null;
                RegistryKey RKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MegaTech\MegaProtect2");
                if (RKey != null) str_array = RKey.GetValue("USER") as string[];
                if (str_array != null && str_array.Length > 0)
                {
                    return str_array[0].ToLower();
                }
            }
            catch
            {
                return "";
            }

            return "";
        }

        /// <summary>
        /// With loadFromTmp, fileName is resolved inside the user temp folder and must not be null,
        /// or Path.Combine throws before the try. Otherwise fileName is ignored and the fixed
        /// license file in the data path is used. Returns null when the file is missing, when
        /// deserialization yields no object, or after showing an exception message. A license that
        /// fails validation is still returned, with every module set to Unregistered.
        /// </summary>
        public static CopyProtection Create(bool loadFromTmp, string fileName = null, bool validate = true)
        {
            if (loadFromTmp)
            {
                fileName = Path.Combine(Path.GetTempPath(), fileName); 
            }
            else
            {
                fileName = Path.Combine(Global.Params.MegacadDataPath, "MTpro.lic");
            }
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                string xml = XmlSettings.ReadEncryptedFile(fileName, KEY, MAGIC);
                
                CopyProtection cp = XmlSettings.ReadFromXmlString(xml, typeof(CopyProtection)) as CopyProtection;
                if (cp != null)
                {
                    // GetHardwareID runs on the loaded object, so it uses the CPversion stored in
                    // the file and rebuilds the digest with the same BIOS property set the license
                    // was made with.
                    if (validate && !cp.ValidateLicense(cp.GetHardwareID(), GetCurrentVersion()))
                    {
                        // Example: the file holds Version 3 and the admin executable's major
                        // version is 4, so validation fails and every module becomes Unregistered.
                        cp.Modules.ForEach(m => m.State = CopyProtectionModuleStates.Unregistered);
                    }
                }
                return cp;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            return null;
        }


        public static int GetCurrentVersion()
        {
            string fName = Path.Combine(Global.Params.AppPath, "MTadmin.exe");
            if (!File.Exists(fName))
            {
                return 1;
            }
            var ver = FileVersionInfo.GetVersionInfo(fName);
            return ver.FileMajorPart;
        }


        /// <summary>
        /// A non-empty registry user name takes priority, with only its colons changed to
        /// underscores. Otherwise the company name is processed as below.
        /// </summary>
        public static string ProcessCompanyName(string company)
        {
            string name = GetMClicUserName();
            if (!string.IsNullOrEmpty(name))
            {
                return name.Replace(":", "_");
            }

            // replace special chars
            company = company.SumnikToSicnik().Replace(".", "").ToUpper();
            company = company.Replace(",", "");
            if (company.EndsWith(" DOO"))
            {
                company = company.Substring(0, company.Length - 4);
            }
            company = company.Replace(" GMBH", "");
            if (company.EndsWith(" AG"))
            {
                company = company.Substring(0, company.Length - 3);
            }
            company = company.Replace("-", " ");
            company = company.Replace("_", " ");
            
            return company;
        }

        public static string ProcessLicenceFileName(string name, string computerName, string hardwareID)
        {
            // Only spaces in name become underscores; the computer name is only transliterated.
            // Example: "Main Office", "PC1", "AB12" gives "Main_Office_PC1_AB12.lic".
            return name.SumnikToSicnik().Replace(" ", "_") + "_" + computerName.SumnikToSicnik() + "_" + hardwareID + ".lic";
        }

        /// <summary>
        /// Refreshes every machine field before a new license is written. CPversion is set first
        /// because biosId, which runs inside GetHardwareID and again for BiosID, reads it.
        /// </summary>
        internal void SetCopyProtectionData()
        {
            CPversion = cpVersion;
            HardwareID = GetHardwareID();
            Version = GetCurrentVersion();
            ComputerName = Environment.MachineName;
            WindowsSerialNumber = GetWindowsSerialNumber();
            UserName = Environment.UserName;
            CpuID = GetProcessorId();
            BiosID = biosId();
            BaseID = baseId();
        }

        private string GetWindowsSerialNumber()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_OperatingSystem");
            ManagementObjectCollection mc = searcher.Get();
            string nsnWindows = string.Empty;
            // If WMI returns several instances or properties, the last value read wins; the result
            // is empty when nothing is returned.
            foreach (ManagementObject m_msObject in mc)
            {
                foreach (PropertyData property in m_msObject.Properties)
                {
                    nsnWindows = property.Value.ToString();
                }
            }
            return nsnWindows;
        }

        private string GetProcessorId()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select ProcessorId FROM Win32_Processor");
            ManagementObjectCollection mc = searcher.Get();
            string procId = string.Empty;
            // On a machine with several processors, the last processor's id is kept.
            foreach (ManagementObject m_msObject in mc)
            {
                foreach (PropertyData property in m_msObject.Properties)
                {
                    procId = property.Value.ToString();
                }
            }
            return procId;
        }

        private string GetHardwareID()
        {
            string procId = GetProcessorId();
            string biosID = biosId();
            string baseID = baseId();
            // Each part gets its own label, so the same text split differently between CPU, BIOS
            // and baseboard still gives a different digest.
            string stringToComputeHash = "CPU >> " + procId + "\nBIOS >> " + biosID + "\nBASE >> " + baseID;
            string hardwareID = GetHash(stringToComputeHash);
            return hardwareID;
        }

        private static string GetHash(string s)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // ASCIIEncoding turns each non-ASCII character into '?' before hashing, so such
            // characters change the digest only by their position.
            ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            byte[] bt = enc.GetBytes(s);
            return GetHexString(provider.ComputeHash(bt));
        }

        /// <summary>
        /// Writes the high nibble, then the low nibble, in upper case. Example: 0x3C gives n2=3,
        /// n1=12, so the text is "3C"; 16 MD5 bytes give 32 characters.
        /// </summary>
        private static string GetHexString(byte[] bt)
        {
            string s = string.Empty;
            for (int i = 0; i < bt.Length; i++)
            {
                byte b = bt[i];
                int n, n1, n2;
                n = (int)b;
                n1 = n & 15;
                n2 = (n >> 4) & 15;
                if (n2 > 9)
                {
                    s += ((char)(n2 - 10 + (int)'A')).ToString();
                }
                else s += n2.ToString();
                if (n1 > 9)
                {
                    s += ((char)(n1 - 10 + (int)'A')).ToString();
                }
                else s += n1.ToString();
            }
            return s;
        }


        /// <summary>
        /// Reads the property from the first instance whose access doesn't throw, then stops, even
        /// when that value is null. Instances that throw are skipped. The result is empty when no
        /// instance gives a value.
        /// </summary>
        private string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (result == "")
                {
                    try
                    {
                        if (mo[wmiProperty] != null)
                            result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each branch's property list and order are part of the digest. Changing them for a given
        /// CPversion breaks every license made with that scheme.
        /// </summary>
        private string biosId()
        {
            if (CPversion == 0)
            {
                return identifier("Win32_BIOS", "Manufacturer")
                    + identifier("Win32_BIOS", "SMBIOSBIOSVersion")
                    + identifier("Win32_BIOS", "IdentificationCode")
                    + identifier("Win32_BIOS", "SerialNumber")
                    + identifier("Win32_BIOS", "ReleaseDate")
                    + identifier("Win32_BIOS", "Version");
            }
            else
            {
                return identifier("Win32_BIOS", "Manufacturer")
                    + identifier("Win32_BIOS", "IdentificationCode")
                    + identifier("Win32_BIOS", "SerialNumber");

            }
        }

        private string baseId()
        {
            // Values are joined without separators, in the order Model, Manufacturer, Name,
            // SerialNumber.
            return identifier("Win32_BaseBoard", "Model")
            + identifier("Win32_BaseBoard", "Manufacturer")
            + identifier("Win32_BaseBoard", "Name")
            + identifier("Win32_BaseBoard", "SerialNumber");
        }

        /// <summary>
        /// Both checks must pass. With a licensed Version of 5, running version 4 or 5 passes and
        /// version 6 fails. The digest comparison is ordinal and case-sensitive.
        /// </summary>
        private bool ValidateLicense(string hardwareID, int ver)
        {
            if (ver > Version)
            {
                return false;
            }
            if (hardwareID != HardwareID)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the local date at midnight without any network access.
        /// </summary>
        public static DateTime GetInternetDateTime()
        {
            DateTime result = DateTime.Today;
            return result;
        }

        /// <summary>
        /// Tries at most two servers on TCP port 13 (daytime) and reads each reply to the end. The
        /// reply is split on single spaces; the sixth field must be "0", and the second field holds
        /// a yy-mm-dd date. On the first success it sets dateTime to midnight of that date and
        /// returns true. Connection and parse errors move on to the next server, and a false result
        /// leaves dateTime unchanged.
        /// </summary>
        public static bool DateTimeFromServer(string[] servers, ref DateTime dateTime)
        {
            var rnd = new Random();
            // Ordering by a random key shuffles the servers; Take(2) caps the attempts, with fewer
            // when the array is shorter.
            foreach (string tar in servers.OrderBy(s => rnd.NextDouble()).Take(2))
                try
                {
                    var load = string.Empty;
                    using (TcpClient host = new TcpClient(tar, 13))
                        load = new StreamReader(host.GetStream()).ReadToEnd();
                    if (string.IsNullOrEmpty(load) == false)
                    {
                        var comp = load.Split(' ');
                        if (comp.Length >= 6)
                        {
                            var status = comp[5];
                            if (status == "0") // Success received
                            {
                                var est = comp[1].Split('-');
                                // The two-digit year gets 2000 added, and the time of day is
                                // dropped.
                                dateTime = new DateTime(Convert.ToInt32(est[0]) + 2000, Convert.ToInt32(est[1]), Convert.ToInt32(est[2]), 0, 0, 0);
                                return true;
                            }
                        }
                    }
                }
                catch
                {

                }

            return false;
        }


        /// <summary>
        /// Reads the Mtd value as yyMMdd text under a current-user key. A missing key returns tick
        /// 0. A missing value or unparsable text throws inside the try, which shows a message and
        /// also returns tick 0.
        /// </summary>
        public static DateTime ReadLastStartDateFromRegistry()
        {
            DateTime lastDate = new DateTime(0);
            try
            {
                RegistryKey RKey = Registry.CurrentUser.OpenSubKey(@"System\CurrentControlSet");
                if (RKey != null) lastDate = DateTime.ParseExact(RKey.GetValue("Mtd").ToString(), "yyMMdd", CultureInfo.InvariantCulture);
            }
            catch
            {
                MessageBox.Show("Error checking last date.");
                lastDate = new DateTime(0);
            }
            return lastDate;
        }
    }

    /// <summary>
    /// Each method opens its own connection and reads one column from the first row the query
    /// returns. It returns an empty string, or 0, when there are no rows. Connection or query
    /// errors propagate to the caller.
    /// </summary>
    public static class COMPANY
    {
        public static string GetCurrency()
        {
            string result = string.Empty;
            using (var fb_con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                fb_con.Open();
                string sql = "SELECT COMP_CURRENCY FROM COMPANY ";
                using (var SQLDataReader = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, fb_con).ExecuteReader())
                {
                    if (SQLDataReader.Read())
                    {
                        result = SQLDataReader["COMP_CURRENCY"].ToString();
                    }
                    SQLDataReader.Close();
                }
                fb_con.Dispose();
            }
            return result;
        }

        public static string GetCountryCode()
        {
            string result = string.Empty;
            using (var fb_con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                fb_con.Open();
                string sql = "SELECT COMP_COUNTRY_K FROM COMPANY ";
                using (var SQLDataReader = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, fb_con).ExecuteReader())
                {
                    if (SQLDataReader.Read())
                    {
                        result = SQLDataReader["COMP_COUNTRY_K"].ToString();
                    }
                    SQLDataReader.Close();
                }
                fb_con.Dispose();
            }
            return result;
        }

        public static string GetName()
        {
            string result = string.Empty;
            using (var fb_con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                fb_con.Open();
                string sql = "SELECT COMP_NAME1 FROM COMPANY ";
                using (var SQLDataReader = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, fb_con).ExecuteReader())
                {
                    if (SQLDataReader.Read())
                    {
                        result = SQLDataReader["COMP_NAME1"].ToString();
                    }
                    SQLDataReader.Close();
                }
                fb_con.Dispose();
            }
            return result;
        }

        public static string GetName3()
        {
            string result = string.Empty;
            using (var fb_con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                fb_con.Open();
                string sql = "SELECT COMP_NAME3 FROM COMPANY ";
                using (var SQLDataReader = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, fb_con).ExecuteReader())
                {
                    if (SQLDataReader.Read())
                    {
                        result = SQLDataReader["COMP_NAME3"].ToString();
                    }
                    SQLDataReader.Close();
                }
                fb_con.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Uses the same pattern and converts the COMP_DB_VER text with MtConvert.StrToInt.
        /// </summary>
        public static int GetDbVer()
        {
            int result = 0;
            using (var fb_con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                fb_con.Open();
                string sql = "SELECT COMP_DB_VER FROM COMPANY";
                using (var SQLDataReader = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, fb_con).ExecuteReader())
                {
                    if (SQLDataReader.Read())
                    {
                        result = MtConvert.StrToInt(SQLDataReader["COMP_DB_VER"].ToString());
                    }
                    SQLDataReader.Close();
                }
                fb_con.Dispose();
            }
            return result;
        }
    }
}
