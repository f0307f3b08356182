/*
 * Models a machine-bound licence whose per-module states are stored as encrypted XML, and checks
 * it at run time. CopyProtection collects machine data through WMI and hashes CPU, BIOS and
 * baseboard identifiers into HardwareID. Create decrypts and deserializes a licence file, and when
 * validation fails it downgrades every module to Unregistered. IsRegistered answers per-module
 * queries, using the registry-stored last start date for demo licences and repeating Megacad.Call
 * feature logins when that protection is active. Update refreshes the machine data, saves the file
 * and uploads it through Ftp. CPversion must be set before any hardware ID is computed, because
 * biosId reads it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using AlsaZo;
using Microsoft.Win32;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// One licensed module and its state. The three bool properties below are views of the single
    /// State value.
    /// </summary>
    [Serializable]
    public class CopyProtectionModule
    {
        public CopyProtectionModule() { }

        public CopyProtectionModule(CopyProtectionModules module) {
            this.Module = module;
        }

        public CopyProtectionModule(CopyProtectionModules module, CopyProtectionModuleStates state) {
            Module = module;
            State = state;
        }

        [System.ComponentModel.Browsable(false)]
        public CopyProtectionModuleStates State { get; set; }

        public CopyProtectionModules Module { get; set; }

        /// <summary>
        /// Setting a bool view to true switches State to that value. Setting it to false does
        /// nothing, so clearing one flag never picks another state.
        /// </summary>
        public bool Unregistered {
            get { return State == CopyProtectionModuleStates.Unregistered; }
            set {
                if(value) State = CopyProtectionModuleStates.Unregistered;
            }
        }

        public bool Registered {
            get { return State == CopyProtectionModuleStates.Registered; }
            set {
                if(value) State = CopyProtectionModuleStates.Registered;
            }
        }

        public bool Demo {
            get { return State == CopyProtectionModuleStates.Demo; }
            set {
                if(value) State = CopyProtectionModuleStates.Demo;
            }
        }

        /// <summary>
        /// Returns the module enum name, which lets lists and grids show the module by name.
        /// </summary>
        public override string ToString() {
            return Module.ToString();
        }
    }

    [Serializable]
    public class CopyProtection
    {
        /// <summary>
        /// cpVersion is the current licence format written by the bool constructor and by
        /// SetCopyProtectionData. mcCPversion is both the suffix of the feature names and the year
        /// offset used for ValidDate.
        /// </summary>
        private int cpVersion = 1;
        private int mcCPversion = 22;

        /// <summary>
        /// Parameterless constructor used by XML deserialization. CPversion stays 0 here, so the
        /// HardwareID computed now uses the longer BIOS field set; CpuID, BiosID and BaseID are not
        /// filled. Values read from a file replace these defaults.
        /// </summary>
        public CopyProtection() {
            ComputerName = Environment.MachineName;
            WindowsSerialNumber = GetWindowsSerialNumber();
            HardwareID = GetHardwareID();
            UserName = Environment.UserName;
            MCuserName = GetMClicUserName();
            ValidDate = DateTime.Today;

            // CompanyName is skipped when the app domain's friendly name contains REGISTRATION, in
            // any letter case.
            if(!AppDomain.CurrentDomain.FriendlyName.ToUpper().Contains("REGISTRATION"))
                CompanyName = COMPANY.GetName();
            Modules = new List<CopyProtectionModule>();
        }

        /// <summary>
        /// Builds a fresh licence for this machine. CPversion is assigned first so that
        /// GetHardwareID and biosId use the current, shorter BIOS field set.
        /// </summary>
        public CopyProtection(bool def) {
            CPversion = cpVersion;
            ComputerName = Environment.MachineName;
            WindowsSerialNumber = GetWindowsSerialNumber();
            HardwareID = GetHardwareID();
            CpuID = GetProcessorId();
            BiosID = biosId();
            BaseID = baseId();
            UserName = Environment.UserName;
            MCuserName = GetMClicUserName();
            ValidDate = DateTime.Today;

            if(!AppDomain.CurrentDomain.FriendlyName.ToUpper().Contains("REGISTRATION"))
                CompanyName = COMPANY.GetName();
            Modules = new List<CopyProtectionModule>();

            // Inside the CAD host, when the base feature login succeeds, modules come from feature
            // logins, and ValidDate becomes December 31 of year 2000 + mcCPversion.
            if(UseMegacadCopyProtection()) {
                Version = mcCPversion;
                ValidDate = new DateTime(2000 + mcCPversion, 12, 31);

                CLoginInfo loginInfo = new CLoginInfo();
                // A result of 0 is treated as a granted feature. With Version 22 the feature name
                // is "MTpro_2022", and this one feature registers two modules.
                if(Megacad.Call.Login2Feature("MTpro_20" + Version, cbLogin, loginInfo) == 0) {
                    Modules.Add(new CopyProtectionModule(CopyProtectionModules.MTpro, CopyProtectionModuleStates.Registered));
                    Modules.Add(new CopyProtectionModule(CopyProtectionModules.ElementList, CopyProtectionModuleStates.Registered));
                }

                if(Megacad.Call.Login2Feature("MTbohr_20" + Version, cbLogin, loginInfo) == 0) {
                    Modules.Add(new CopyProtectionModule(CopyProtectionModules.Drilling, CopyProtectionModuleStates.Registered));
                }

                if(Megacad.Call.Login2Feature("MTexportElem_20" + Version, cbLogin, loginInfo) == 0) {
                    Modules.Add(new CopyProtectionModule(CopyProtectionModules.ExportElements, CopyProtectionModuleStates.Registered));
                }

                if(Megacad.Call.Login2Feature("MTcnc_20" + Version, cbLogin, loginInfo) == 0) {
                    Modules.Add(new CopyProtectionModule(CopyProtectionModules.CncProcessor3D, CopyProtectionModuleStates.Registered));
                }
            }
            else {
                // Without that protection, three modules are added with the default State value of
                // the enum.
                Modules.Add(new CopyProtectionModule(CopyProtectionModules.ElementList));
                Modules.Add(new CopyProtectionModule(CopyProtectionModules.MTpro));
                Modules.Add(new CopyProtectionModule(CopyProtectionModules.Drilling));
            }
        }

        /// <summary>
        /// Checks whether the licence was written in the current format. A licence created through
        /// the parameterless constructor, without SetCopyProtectionData, still has CPversion 0 and
        /// fails.
        /// </summary>
        public bool IsCurrentCPversion() {
            return CPversion == cpVersion;
        }

        public int CPversion { get; set; }

        /// <summary>
        /// Public field set by UseMegacadCopyProtection. PingMegacadCopyProtection reads it, and it
        /// is also written to the XML like the properties.
        /// </summary>
        public bool MegaCADcopyProtection;

        public string ComputerName { get; set; }
        public string WindowsSerialNumber { get; set; }
        public string HardwareID { get; set; }
        public string CpuID { get; set; }
        public string BiosID { get; set; }
        public string BaseID { get; set; }
        public string UserName { get; set; }
        public string MCuserName { get; set; }
        public string CompanyName { get; set; }
        public int Version { get; set; }
        public DateTime ValidDate { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Language { get; set; }

        public List<CopyProtectionModule> Modules { get; set; }


        /// <summary>
        /// Returns the first entry of the multi-string USER value in lower case. It returns "" when
        /// the key or value is missing, when the value is not a string array, when the array is
        /// empty, or on any exception.
        /// </summary>
        public static string GetMClicUserName() {
            try {
                string[] keys = null;
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MegaTech\MegaProtect2");
                if(regkey != null)
                    keys = regkey.GetValue("USER") as string[];

                if(keys != null && keys.Length > 0)
                    return keys[0].ToLower();
            }
            catch { return ""; }
            return "";
        }


        /// <summary>
        /// With loadFromTmp the given name is resolved in the temp folder; otherwise fileName is
        /// ignored and MTpro.lic in the data path is used. Returns null when the file is missing or
        /// when reading fails, and a failure also shows the error text.
        /// </summary>
        public static CopyProtection Create(bool loadFromTmp, string fileName = null, bool validate = true) {
            if(loadFromTmp)
                fileName = Path.Combine(Path.GetTempPath(), fileName);
            else
                fileName = Path.Combine(Global.Params.MegacadDataPath, "MTpro.lic");

            if(!File.Exists(fileName))
                return null;
            try {
                string text = XmlSettings.ReadEncryptedFile(fileName, KEY, MAGIC);
                // A nil ValidDate in the XML is replaced with today's date in round-trip format
                // before deserializing, so such a file loads with today as its validity date.
                text = text.Replace("<ValidDate xsi:nil=\"true\" />", "<ValidDate>" + DateTime.Today.ToString("o") + "</ValidDate>");
                CopyProtection cp = XmlSettings.ReadFromXmlString(text, typeof(CopyProtection)) as CopyProtection;

                if(cp != null) {
                    // The hardware ID is recomputed on this machine with the loaded CPversion, so
                    // a version-0 file is hashed with the same BIOS fields it was created with. On
                    // failure the licence is still returned, with every module set to
                    // Unregistered.
                    if(validate && !cp.ValidateLicense(cp.GetHardwareID(), GetCurrentVersion())) {
                        cp.Modules.ForEach(m => m.State = CopyProtectionModuleStates.Unregistered);
                    }
                }

                return cp;
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }

            return null;
        }

        public static int GetCurrentVersion() {
            string fileName = Path.Combine(Global.Params.AppPath, "MTadmin.exe");
            if(!File.Exists(fileName))
                return 1;

            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(fileName);
            return fileVersionInfo.FileMajorPart;
        }

        /// <summary>
        /// A MegaProtect user name takes precedence, with ':' replaced by '_'. Otherwise dots and
        /// commas are removed and the text is upper-cased; a trailing " DOO" or " AG" and any "
        /// GMBH" are cut, and dashes and underscores become spaces. For example, "ABC d.o.o."
        /// becomes "ABC DOO" and then "ABC".
        /// </summary>
        public static string ProcessCompanyName(string company) {
            string user = GetMClicUserName();
            if(!string.IsNullOrEmpty(user))
                return user.Replace(":", "_");

            company = company.SumnikToSicnik().Replace(".", "").ToUpper();
            company = company.Replace(",", "");

            if(company.EndsWith(" DOO"))
                company = company.Substring(0, company.Length - 4);

            company = company.Replace(" GMBH", "");

            if(company.EndsWith(" AG"))
                company = company.Substring(0, company.Length - 3);

            company = company.Replace("-", " ");
            company = company.Replace("_", " ");

            return company;
        }

        /// <summary>
        /// Builds "name_computer_hardwareID.lic", with spaces turned into underscores only in the
        /// name; for example "ABC Co", "PC1" and "9F0A" give "ABC_Co_PC1_9F0A.lic".
        /// </summary>
        public static string ProcessLicenceFileName(string name, string computerName, string hardwareID) {
            return string.Format("{0}_{1}_{2}.lic", name.SumnikToSicnik().Replace(" ", "_"),
                computerName.SumnikToSicnik(), hardwareID);
        }

        /// <summary>
        /// Callback passed to every Login2Feature call; it answers OK each time.
        /// </summary>
        private CB_Return cbLogin(CLoginInfo info, object objPara) {
            return CB_Return.OK;
        }

        /// <summary>
        /// Returns false outside the CAD host. Inside it, a successful base feature login also sets
        /// MegaCADcopyProtection.
        /// </summary>
        private bool UseMegacadCopyProtection() {
            if(!Global.Params.InMegaCAD)
                return false;

            CLoginInfo loginInfo = new CLoginInfo();
            string feature = "MegaCAD_" + mcCPversion + "_3D_JVA";
            short result = Megacad.Call.Login2Feature(feature, cbLogin, loginInfo);
            if(result == 0)
                MegaCADcopyProtection = true;
            return MegaCADcopyProtection;
        }

        /// <summary>
        /// Refreshes all machine-bound fields for this computer. CPversion comes first because
        /// GetHardwareID depends on it, and Version is set to the running MTadmin major version so
        /// that ValidateLicense's version check passes here.
        /// </summary>
        internal void SetCopyProtectionData() {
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

        /// <summary>
        /// Returns the written path, or "" on any failure. A licenceName sends the file to the temp
        /// folder, where Create with loadFromTmp reads it back; otherwise MTpro.lic in the data
        /// path is written.
        /// </summary>
        public string Save(string licenceName = null) {
            string fileName = string.Empty;
            try {
                if(!string.IsNullOrEmpty(licenceName))
                    fileName = Path.Combine(Path.GetTempPath(), licenceName);
                else
                    fileName = Path.Combine(Global.Params.MegacadDataPath, "MTpro.lic");

                XmlSettings.WriteEncryptedFile(fileName, this, KEY, MAGIC);
                return fileName;
            }
            catch {
            }
            return "";
        }

        /// <summary>
        /// The query selects only SerialNumber, so the loop keeps the value of the last instance.
        /// The placeholder string is returned if the query fails before any value is read.
        /// </summary>
        private string GetWindowsSerialNumber() {
            string serialNumber = "WindowsSerialNumberError";
            try {
                ManagementObjectSearcher objMOS = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_OperatingSystem");
                ManagementObjectCollection objMOC = objMOS.Get();
                foreach(ManagementObject mo in objMOC) {
                    foreach(PropertyData po in mo.Properties) {
                        serialNumber = po.Value.ToString();
                    }
                }
            }
            catch { }

            return serialNumber;
        }

        /// <summary>
        /// Same pattern as above: the last ProcessorId found, or the placeholder when WMI fails.
        /// </summary>
        private string GetProcessorId() {
            string cpuId = "XXXXXXX";
            try {
                ManagementObjectSearcher objMOS = new ManagementObjectSearcher("Select ProcessorId FROM Win32_Processor");
                ManagementObjectCollection objMOC = objMOS.Get();
                foreach(ManagementObject mo in objMOC) {
                    foreach(PropertyData po in mo.Properties) {
                        cpuId = po.Value.ToString();
                    }
                }
            }
            catch { }

            return cpuId;
        }

        /// <summary>
        /// Joins the CPU, BIOS and baseboard identifiers under labelled lines and hashes them, so a
        /// change to any one of them changes the ID.
        /// </summary>
        private string GetHardwareID() {
            string processorId = GetProcessorId();
            string biosId = this.biosId();
            string baseId = this.baseId();

            string hash = string.Concat("CPU >> " + processorId, "\nBIOS >> " + biosId,
                                        "\nBASE >> " + baseId);
            return GetHash(hash);
        }

        /// <summary>
        /// Encodes the text as ASCII, which turns non-ASCII characters into '?', then returns the
        /// MD5 digest as 32 upper-case hex characters.
        /// </summary>
        private static string GetHash(string s) {
            MD5 md5 = new MD5CryptoServiceProvider();
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] arrStr = enc.GetBytes(s);

            return GetHexString(md5.ComputeHash(arrStr));
        }

        /// <summary>
        /// Writes the high nibble of each byte first; byte 0x3C gives n2 = 3 and n1 = 12, which is
        /// "3C".
        /// </summary>
        private static string GetHexString(byte[] bt) {
            string s = string.Empty;

            for(int i = 0; i < bt.Length; i++) {
                byte b = bt[i];
                int n, n1, n2;
                n = (int)b;
                n1 = n & 15;
                n2 = (n >> 4) & 15;
                if(n2 > 9)
                    s += ((char)(n2 - 10 + (int)'A')).ToString();
                else
                    s += n2.ToString();
                if(n1 > 9)
                    s += ((char)(n1 - 10 + (int)'A')).ToString();
                else
                    s += n1.ToString();
            }
            return s;
        }

        /// <summary>
        /// Reads the property from the first instance only: the loop breaks after that instance,
        /// even when its value is null, which leaves "". The next instance is tried only when
        /// reading the property throws. Errors from GetInstances reach the caller.
        /// </summary>
        private string identifier(string wmiClass, string wmiProperty) {
            string result = "";
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach(ManagementObject mo in moc) {
                if(result == "") {
                    try {
                        if(mo[wmiProperty] != null) {
                            result = mo[wmiProperty].ToString();
                        }
                        break;
                    }
                    catch {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// With CPversion 0 six BIOS fields are used, otherwise three. The version stored in a
        /// licence therefore decides which recipe reproduces its HardwareID.
        /// </summary>
        private string biosId() {
            try {
                if(CPversion == 0)
                    return identifier("Win32_BIOS", "Manufacturer") + identifier("Win32_BIOS", "SMBIOSBIOSVersion") +
                           identifier("Win32_BIOS", "IdentificationCode") + identifier("Win32_BIOS", "SerialNumber") +
                           identifier("Win32_BIOS", "ReleaseDate") + identifier("Win32_BIOS", "Version");
                return identifier("Win32_BIOS", "Manufacturer") + identifier("Win32_BIOS", "IdentificationCode") +
                               identifier("Win32_BIOS", "SerialNumber");
            }
            catch {
                return "BiosIdError";
            }
        }

        private string baseId() {
            try {
                return identifier("Win32_BaseBoard", "Model") + identifier("Win32_BaseBoard", "Manufacturer") +
                       identifier("Win32_BaseBoard", "Name") + identifier("Win32_BaseBoard", "SerialNumber");
            }
            catch {
                return "BaseIdError";
            }
        }

        /// <summary>
        /// Used by both Create and Save for the encrypted file, so a licence can only be read with
        /// the same values it was written with.
        /// </summary>
        public static int KEY = 258968584;
        public static byte[] MAGIC = Encoding.UTF8.GetBytes("MTCP");

        /// <summary>
        /// Fails when the running MTadmin major version is above the licensed Version (for example,
        /// 23 against 22), when the DLL check fails, or when the hardware ID differs.
        /// </summary>
        private bool ValidateLicense(string hardwareID, int ver) {
            if(ver > Version)
                return false;

            if(!CheckDllVersion())
                return false;

            if(hardwareID != HardwareID)
                return false;

            return true;
        }

        /// <summary>
        /// The check without a reminder of a demo's remaining days (Hidden), as IsRegistered(module, 0, showMessage).
        /// </summary>
        public bool IsRegistered(CopyProtectionModules module, CopyProtectionModes mode, bool showMessage) {
            return IsRegistered(module, 0, showMessage);
        }

        /// <summary>
        /// Looks up the first entry for the module; a missing entry and an Unregistered state both
        /// return false, with an optional message.
        /// </summary>
        public bool IsRegistered(CopyProtectionModules module, int demoMessageDays = 0, bool showMessage = false) {
            var m = Modules.Where(q => q.Module == module).FirstOrDefault();

            if(m == null) {
                if(showMessage)
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ModulNotRegistered", "Modul ni registriran!"));
                return false;
            }

            if(m.State == CopyProtectionModuleStates.Unregistered) {
                if(showMessage)
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ModulNotRegistered", "Modul ni registriran!"));
                return false;
            }

            // The feature login is repeated before the state is evaluated; its outcome does not
            // affect the result returned here.
            PingMegacadCopyProtection(module);

            if(m.State == CopyProtectionModuleStates.Registered) {
                return true;
            }

            if(m.State == CopyProtectionModuleStates.Demo) {
                DateTime date = GetInternetDateTime();
                // The time part of ValidDate is dropped so that the comparisons below work on
                // whole days.
                DateTime dateValid = new DateTime(ValidDate.Year, ValidDate.Month, ValidDate.Day, 0, 0, 0);

                // A current date earlier than the last recorded start date is treated as not
                // registered. When the registry date could not be read, it is DateTime ticks 0, so
                // this check never fires.
                if(date < ReadLastStartDateFromRegistry()) {
                    if(showMessage)
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ModulNotRegistered", "Modul ni registriran!"));
                    return false;
                }

                // Counts the whole days left: a ValidDate of the 10th checked on the 7th gives 3,
                // and a ValidDate already passed gives a negative value.
                int days = (dateValid - date).Days;
                if(days < 0) {
                    if(showMessage)
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EndTestPeriod", "Testno obdobje končano!"));
                    return false;
                }

                // With demoMessageDays above zero, the result is true for any days >= 0, including
                // the last day; the remaining-days message is shown only below the threshold and
                // when showMessage is set.
                if(demoMessageDays > 0) {
                    if(days < demoMessageDays) {
                        if(showMessage) {
                            string message = LangSupp.Data.LoadString("Msg.EndTestPeriodDays", "Do konca preskusne dobe je še {0} dni.");
                            MessageBoxes.ShowInfo(string.Format(message, days.ToString()));
                        }

                        return true;
                    }
                    return true;
                }

                // With demoMessageDays 0, only a ValidDate after today passes, so the last day
                // itself (days 0) returns false here.
                int result = DateTime.Compare(dateValid, date);

                if(result > 0) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a licence version of CPversion.(year−2000).month.day from ValidDate and compares
        /// it, component by component, with the MTpro.dll file version. A newer DLL is reported and
        /// rejected. Outside the CAD host, or when the version cannot be read or parsed, the check
        /// passes.
        /// </summary>
        private bool CheckDllVersion() {
            if(!Global.Params.InMegaCAD)
                return true;

            try {
                Version lv = new Version(CPversion, ValidDate.Year - 2000, ValidDate.Month, ValidDate.Day);
                Version dv = new Version(FileVersionInfo.GetVersionInfo(Path.Combine(Global.Params.VellavikPath, "MTpro.dll")).FileVersion);

                if(dv > lv) {
                    MessageBoxes.ShowInfo(CompanyName + "\r\n" + ComputerName + "\r\nValid Version: " + lv.ToString() +
                                          "\r\nDll Version: " + dv.ToString());
                    return false;
                }
            }
            catch {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Repeats the feature login that matches the module; it only runs when the CAD protection
        /// was found active.
        /// </summary>
        private void PingMegacadCopyProtection(CopyProtectionModules module) {
            if(!MegaCADcopyProtection)
                return;

            CLoginInfo loginInfo = new CLoginInfo();

            if(module == CopyProtectionModules.MTpro || module == CopyProtectionModules.ElementList) {
                Megacad.Call.Login2Feature("MTpro_20" + Version, cbLogin, loginInfo);
            }
            else if(module == CopyProtectionModules.Drilling) {
                Megacad.Call.Login2Feature("MTbohr_20" + Version, cbLogin, loginInfo);
            }
            else if(module == CopyProtectionModules.ExportElements) {
                Megacad.Call.Login2Feature("MTexportElem_20" + Version, cbLogin, loginInfo);
            }
            else if(module == CopyProtectionModules.CncProcessor3D) {
                Megacad.Call.Login2Feature("MTcnc_20" + Version, cbLogin, loginInfo);
            }
        }

        // Gets the current date  
        public static DateTime GetInternetDateTime() {
            DateTime dt = DateTime.Today;
            return dt;
        }

        /// <summary>
        /// Tries at most two of the servers, in random order, on TCP port 13. A reply is accepted
        /// only if it has at least six space-separated tokens and the sixth is "0". The date comes
        /// from the second token as YY-MM-DD, with 2000 added to the year, and the time of day is
        /// set to midnight. On failure it returns false and leaves dateTime unchanged.
        /// </summary>
        public static bool DateTimeFromServer(string[] servers, ref DateTime dateTime) {
            Random rnd = new Random();
            foreach(string server in servers.OrderBy(s => rnd.NextDouble()).Take(2)) {
                try {
                    string response = string.Empty;
                    using(var reader = new StreamReader(new TcpClient(server, 13).GetStream())) {
                        response = reader.ReadToEnd();
                    }
                    if(!String.IsNullOrEmpty(response)) {
                        string[] tokens = response.Split(' ');
                        if(tokens.Length >= 6) {
                            string health = tokens[5];
                            if(health == "0") {
                                string[] dateParts = tokens[1].Split('-');
                                string[] timeParts = tokens[2].Split(':');
                                dateTime = new DateTime(Convert.ToInt32(dateParts[0]) + 2000, Convert.ToInt32(dateParts[1]), Convert.ToInt32(dateParts[2]), 0, 0, 0);
                                return true;
                            }
                        }
                    }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Stores the current date as a yyMMdd string in value Mtd under the current user's key; a
        /// missing key or a write error ends in the error box.
        /// </summary>
        public static void WriteLastStartDateToRegistry() {
            try {
                using(RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"System\CurrentControlSet", true)) {
                    rk.SetValue("Mtd", DateTime.Now.ToString("yyMMdd"));
                }
            }
            catch {
                MessageBox.Show("Error writing last date.");
            }
        }

        /// <summary>
        /// Parses the yyMMdd string written above. It returns DateTime ticks 0 when the key is
        /// absent, and also after showing the error box when the value is missing or unparsable.
        /// </summary>
        public static DateTime ReadLastStartDateFromRegistry() {
            DateTime date = new DateTime(0);

            try {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"System\CurrentControlSet");

                if(rk != null) {
                    date = DateTime.ParseExact(rk.GetValue("Mtd").ToString(), "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch {
                MessageBox.Show("Error checking last date.");
                date = new DateTime(0);
            }

            return date;
        }

        /// <summary>
        /// Refreshes the machine data, writes MTpro.lic to the data path, and uploads that same
        /// file into a folder named after the processed company. The uploaded name uses the
        /// HardwareID of Global.CopyProtection.
        /// </summary>
        public void Update() {
            SetCopyProtectionData();
            Save();

            string company = ProcessCompanyName(CompanyName);
            Ftp.CreateFolder(Path.Combine("Licence", company));
            string fileName = ProcessLicenceFileName(Name, Environment.MachineName, Global.CopyProtection.HardwareID);
            Ftp.Upload(Path.Combine("Licence", company, fileName), Path.Combine(Global.Params.MegacadDataPath, "MTpro.lic"));
        }
    }
}
