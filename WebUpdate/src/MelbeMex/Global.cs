using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using WebUpdate;
using VelraLin;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;

namespace MelbeMex
{
    // MT razne globalne podatke, in tudi podatkovni bazi

    public class Global
    {
        /// <summary>
        /// Set by Create. It stays null until then, and also when Path.xml could not be read.
        /// </summary>
        public static Global Params;
        public static FBconnect DB;      // povezava v bazo in TiCo.ini datoteko!!

        public WebUpdate.Languages Language { get; set; }

        [XmlIgnore]
        public string MCver;       //verzija megacada na katerem je MT
        [XmlIgnore]
        public string MegacadPath; // path na katerem je MT
        [XmlIgnore]
        public string MegacadDataPath; // path na katerem je MT - PODATKOVNI del (lahko je različen od MegacadPath)
        [XmlIgnore]
        public string MacPath;     // MAC path
        [XmlIgnore]
        public string PrtPath;     // PRT path
        [XmlIgnore]
        public string VellavikPath; // Vellavik path
        [XmlIgnore]
        public string VellavikDataPath; // Vellavik path - podatki (lahko je različen od VellavikPath)
        [XmlIgnore]
        public string TextPath;    // text path
        public string IniPath { get; set; } // Path.xml, ybs.ini, trajanja.dbf, itd...
        public string PicPath { get; set; }
        public string MtsxPath { get; set; } // mapa z imeni materialov Cenik mapa
        [XmlIgnore]
        public string DataPath;    // mapa z bazo materialov ($Ceniki, $Catalog)
        public string FrxPath { get; set; }  // mapa s fastreport report datotekami (FastReport datotekami; .FRX, ...)
        [XmlIgnore]
        public string FastReportLocale;  // mapa v kateri se nahajajo FastReport lokalizacije
        [XmlIgnore]
        [Browsable(false)]
        public bool InMegaCAD
        {
            // True in every process except one whose AppDomain name starts with "MTadmin".
            get
            {
                string currentAppdomainName = AppDomain.CurrentDomain.FriendlyName;
                return !currentAppdomainName.StartsWith("MTadmin");
            }
        }
        public string MRpath { get; set; }     // MyReport path -> mapa za shranjevanje My reportov (Uporabnik->Nastavitve okolja->Moja poročila)

        [XmlIgnore][Browsable(false)]
        public string AppPath // path do Megacad-a
        {
            get
            {
                return MegacadPath;
            }
        }

        public static bool Obdevan { get; set; }
        public static bool Raldalor { get; set; }

        /// <summary>
        /// Set in Create; 0 means Create has not run yet.
        /// </summary>
        private static double dpiFactor;  // faktor, ki se uporabi za skaliranje pri izpisu // za 96 dpi, bo dpiFactor 1; za 120dpi pa 5/4

        public Global()
        {
            MegacadPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

            VellavikPath = Path.Combine(MegacadPath, "Vellavik\\");

            MegacadDataPath = MegacadPath;
            VellavikDataPath = VellavikPath;

            TextPath = Path.Combine(VellavikPath, "Text\\");

            if (InMegaCAD)
            {
                //MC verzija
                string file = Path.Combine(MegacadPath, "ntmega3d.exe");
                // The data path is looked up only when ntmega3d.exe sits in the executable folder.
                if (File.Exists(file))
                {
                    FileVersionInfo fi1 = FileVersionInfo.GetVersionInfo(file);
                    MCver = fi1.FileVersion;
                    MegacadDataPath = GetMegaCADdataPath(MegacadPath);
                    VellavikDataPath = Path.Combine(MegacadDataPath, "Vellavik\\");
                }
            }

            // SetMacAndPrtPath recomputes MegacadPath, VellavikPath and both data paths, so its
            // results replace the values set above. It also reads megacad.ini from the data folder
            // and throws if that file is missing.
            SetMacAndPrtPath();
        }

        /// <summary>
        /// Builds defaults for lang. Create uses it when the stored file has no IniPath.
        /// </summary>
        public Global(Languages lang)
        {
            SetDefaultParams(lang);

            if (InMegaCAD)
            {
                //MC verzija
                FileVersionInfo fi1 = FileVersionInfo.GetVersionInfo(MegacadPath + "ntmega3d.exe");
                MCver = fi1.FileVersion;
            }

            SetMacAndPrtPath();
        }

        private void SetDefaultParams(Languages lang)
        {
            Language = lang;

            MegacadPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

            VellavikPath = Path.Combine(MegacadPath, "Vellavik\\");

            MegacadDataPath = GetMegaCADdataPath(MegacadPath);
            VellavikDataPath = Path.Combine(MegacadDataPath, "Vellavik\\");

            TextPath = Path.Combine(VellavikPath, "Text\\");

            PicPath = Path.Combine(VellavikDataPath, "Pictures\\");
            // Example: Deutsch gives ...\Vellavik\Ini_dat_deu\. IniPath ends in a backslash, so
            // MtsxPath becomes ...\Ini_dat_deu\Mtsx\.
            IniPath = Path.Combine(VellavikDataPath, "Ini_dat_" + GetLanguageCode() + "\\");

            DataPath = IniPath;
            FrxPath = Path.Combine(VellavikDataPath, "Frx\\");
            MtsxPath = IniPath + "Mtsx\\";
            MRpath = "";

            SetMacAndPrtPath();
        }

        public static void Create()
        {
            //ustvari parametre
            try
            {
                Global tp_def = new Global();

                // Path.xml is always read from Ini_dat without a language suffix, the same place
                // Save writes to.
                string ini_path = Path.Combine(tp_def.VellavikDataPath, "Ini_dat\\");
                string ibPath = Path.Combine(ini_path, "Path.xml");

                Params = (Global)VelraLin.XmlSettings.ReadFromXmlFile(ibPath, typeof(Global));

                if (Params == null)
                {
                    MessageBox.Show("File " + ibPath + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A stored file without IniPath is replaced by defaults for its language and
                // written back.
                if (Params.IniPath == null)         // nova globalna nastavitev je opredelila jezik -> treba je še dodati ime jezika v IniPath
                {
                    Params = new Global(Params.Language);
                    Params.Save();
                }
                RenameMtsToMtsx();

                // DataPath is XmlIgnore, so it is not stored and has to be set again after every
                // load.
                Params.DataPath = Params.IniPath;    // vsaj v MT moramo poskrbeti, da je DataPath identičen IniPath

                //faktor, ki se uporabi za skaliranje pri izpisu

                using (Control c = new Control())
                using (Graphics g = c.CreateGraphics())
                {
                    // Example: 120 dpi gives 120 / 96 = 1.25.
                    dpiFactor = (double)(g.DpiX) / 96;         // za 96 dpi, bo dpi-faktor 1; za 120dpi pa 5/4
                }

                //povezava na bazo

                DB = FBconnect.Create();
            }
            catch (Exception ex)
            {
                // Any exception skips the remaining steps, so dpiFactor or DB may stay unset.
                MessageBox.Show("Error in creating global variables:" + "\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void RenameMtsToMtsx()
        {
            // Runs only while the stored path still contains \Mts\. Any failure is ignored and
            // leaves the old path in place.
            if (Params.MtsxPath.Contains(@"\Mts\"))
            {
                try
                {
                    if (Directory.Exists(Params.MtsxPath))
                    {
                        Directory.Move(Params.MtsxPath, Params.MtsxPath.Replace(@"\Mts\", @"\Mtsx\"));                   // poimeno MTSX - da se pojmuje ločenost od MTS datotek, kakršne uporablja MEGA Library
                        Params.MtsxPath = Params.MtsxPath.Replace(@"\Mts\", @"\Mtsx\");
                        Params.Save();
                    }
                }
                catch { }
            }
        }

        public static void SetSpecialUsers()
        {
            string kup = COMPANY.GetName().ToUpper();

            Obdevan = kup.Contains("OBDEVAN");
            Raldalor = kup.Contains("RALDALOR");
        }

        // ------------------------------------ F U N C T I O N S ---------------------------
        public static int DpiRecalc(int val)
        {
            if (dpiFactor == 0)
            {
                MessageBox.Show("Internal message: dpiFactor not initialized! Call Global.Create() first!");
                // Falls back to 1 after the message so callers keep working.
                dpiFactor = 1;
            }
            // The result is truncated: 10 at 1.25 gives 12.
            return (int)(val * dpiFactor);
        }

        public void Save()
        {
            XmlSettings.WriteToXmlFile(Path.Combine(VellavikDataPath, "Ini_dat\\Path.xml"), this);
        }

        private void SetMacAndPrtPath()
        {
            MegacadPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
            VellavikPath = Path.Combine(MegacadPath, "Vellavik\\");

            MegacadDataPath = GetMegaCADdataPath(MegacadPath);
            VellavikDataPath = Path.Combine(MegacadDataPath, "Vellavik\\");

            PrtPath = Path.Combine(MegacadPath, "Prt\\");
            MacPath = Path.Combine(MegacadPath, "Mac\\");


            // Encoding.Default is the system ANSI code page.
            string[] lines = File.ReadAllLines(Path.Combine(MegacadDataPath, "megacad.ini"), System.Text.Encoding.Default);

            if (lines == null) return;
            // With two lines or fewer, the defaults under MegacadPath remain.
            if (lines.Length <= 2) return;

            string line_1 = lines[0];
            string line_2 = lines[1];

            PrtPath = ExtractPathFromMegacadIni(line_1, @"prt");
            MacPath = ExtractPathFromMegacadIni(line_2, @"mac");
        }

        private string ExtractPathFromMegacadIni(string line, string defPath)
        {
            try
            {
                int jj = line.IndexOf('*');
                // Takes the text from index 4 up to the first '*'. Example: "abcdC:\Prt\*" gives
                // "C:\Prt\". Without a '*' the length is negative and the catch returns
                // MegacadDataPath\defPath\.
                return line.Substring(4, jj - 4);
            }
            catch
            {
                MessageBox.Show("Error in Megacad.ini!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Path.Combine(MegacadDataPath, defPath + @"\");
            }
        }

        // SLO, HRV, DEU, ENG
        public string GetLanguageCode()
        {
            switch (Language)
            {
                case Languages.Slovenski: return "slo";
                case Languages.Hrvatski: return "hrv";
                case Languages.Deutsch: return "deu";
                case Languages.English: return "eng";

                default:
                    // An unset or unknown language falls back to "slo".
                    return "slo";
            }
        }

        // vrne pot do podatkovne mape MegaCAD-a iz megapfad.ini
        private static string GetMegaCADdataPath(string mc_path)
        {
            try
            {
                string res = string.Empty;

                string windowsDir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                string megaPfadPath = Path.Combine(windowsDir, "megapfad.ini");
                // Without megapfad.ini the executable folder serves as the data folder.
                if (!File.Exists(megaPfadPath)) return mc_path;

                foreach (string line in File.ReadAllLines(megaPfadPath))
                {
                    // Case-insensitive match on the quoted full path of ntmega3d.exe in this
                    // folder; mc_path already ends in a backslash.
                    if (line.ToLower().IndexOf($"\"{mc_path.ToLower()}ntmega3d.exe\"") >= 0)
                    {
                        res = ExtractDataPath(line);
                        break;
                    }
                }

                // Falls back to mc_path when no line matches.
                return res == string.Empty ? mc_path : res;
            }
            catch
            {
                MessageBox.Show("Error finding MegaCAD data path!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return mc_path;                  // v primeru napake vrne izvorni MegacadPath
            }

        }

        /// <summary>
        /// Returns the text after the third double quote, up to the last one. Example:
        /// "C:\M\ntmega3d.exe" "D:\Data\" gives D:\Data\. With fewer than three quotes, Remove(-1)
        /// throws and the caller returns mc_path.
        /// </summary>
        private static string ExtractDataPath(string str)
        {
            int i;
            int count = 0;

            for (i = 0; i < str.Length; ++i)
            {
                if (str[i] == '\"')
                    count++;

                if (count == 3)
                    break;
            }

            string subs = str.Substring(i + 1);
            subs = subs.Remove(subs.LastIndexOf('\"'));

            return subs;
        }
    }
}
