/*
 * Holds the application's global settings and shared state. One Global instance in Params keeps
 * the folder paths and language, saved to Path.xml through XmlSettings, while static fields hold
 * the database connection, material caches, special-user flags and a DPI factor. Create is the
 * entry point: it builds a throwaway Global only to find the data folder, loads the saved
 * instance, and rebuilds it when IniPath is missing. It then sets the report locale, the DPI
 * factor and the database connection, in that order. DpiRecalc, ClearCache and
 * CorrectCurrentCulture need Create, or at least a constructor, to have run first.
 */
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MelbeMex
{
	public class Global
	{
		/// <summary>
		/// MD_TYPE of a debiting document.
		/// </summary>
		public enum MaterialDocTypes
		{
			/// <summary>
			/// Cast from the DocNumberTypes member so that both enums give the same integer for a
			/// debiting document.
			/// </summary>
			udTypeDEBITING = (int)SettingsData.DocNumberTypes.Razknjizba
		}

		public static Global Params;
		public static FBconnect DB;
		public static PositionNumber PosNr;
        public static SettingsData SettingsData;
        public static ElvoRix.Mgt Mgt;
        public static ElvoRix.SettingsMTpro SettingsMTpro;

        public static ElvoRix.MTpro.UserParameters MTproUserParamTable;
        public static ElvoRix.MTpro.DrivesList DrivesData;
        public static Cnc3D.CncSettingsList CncSettingsList;

        public static CopyProtection CopyProtection;
        /// <summary>
        /// These three caches are static but are replaced by CreateCacheObjects in every
        /// constructor, so building any Global, including the temporary one in Create, drops their
        /// contents.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> MatDataCache;
        public static System.Collections.Generic.Dictionary<string, uint> MatOPGLmatNoCache;
        public static System.Collections.Generic.Dictionary<string, MelbeMex.Material> MatObjectCache;
        public static Cloud CloudData;
        public static CenikArtiklov CenikArtiklov;

        /// <summary>
        /// The XmlIgnore fields are worked out at run time by the constructors and are not saved to
        /// Path.xml.
        /// </summary>
        [XmlIgnore]
		public System.Version MCver;	
		[XmlIgnore]
		public string MegacadPath;
		[XmlIgnore]
		public string MegacadDataPath;
		[XmlIgnore]
		public string MacPath;
		[XmlIgnore]
		public string PrtPath;
		[XmlIgnore]
		public string VellavikPath;
		[XmlIgnore]
		public string VellavikDataPath;
		[XmlIgnore]
		public string TextPath;
		[XmlIgnore]
		public string DataPath;
		[XmlIgnore]
		public string FastReportLocale;
		/// <summary>
		/// Zero means not measured yet; SetDpiRecalc sets it only once.
		/// </summary>
		static double dpiFactor;

		#region Public properties

		[DisplayNameEx("Data;Language")]
		public Languages Language { get; set; }

		[Editor(typeof(FolderNameEditor),
				typeof(UITypeEditor)), DisplayNameEx("Data;IniPath")]
		public string IniPath { get; set; }
        
        [DisplayNameEx("Data;PicPath"), Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string PicPath { get; set; }

        [DisplayNameEx("Data;MtsxPath"), Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string MtsxPath { get; set; }

        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor)), DisplayNameEx("Data;FrxPath")]
        public string FrxPath { get; set; }

        [DisplayNameEx("Data;MRpath"), Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string MRpath { get; set; }

		[Browsable(false), XmlIgnore, Editor(typeof(FolderNameEditor),
				typeof(UITypeEditor)), DisplayNameEx("Data;CloudPath")]
		public string CloudPath { get; set; }

		[Browsable(false), XmlIgnore]
		public bool InMegaCAD
		{
			// True unless the AppDomain name starts with one of the two prefixes checked, so any
			// other host name counts as running inside the CAD program.
			get { return !AppDomain.CurrentDomain.FriendlyName.StartsWith("MTadmin") 
					&& !AppDomain.CurrentDomain.FriendlyName.StartsWith("MegaOPTIMIZER"); }
		}

        [XmlIgnore, Browsable(false)]
        public string MRtexturesPath
        {
            get
            {
				// Example: MRpath "C:\MR\Data\" is trimmed to "C:\MR\Data", its parent is "C:\MR",
				// and the result is "C:\MR\Textures". An empty MRpath gives the relative
				// "Textures".
				string temp = MRpath.TrimEnd(Path.DirectorySeparatorChar);
                if (!String.IsNullOrEmpty(temp))
                    return Path.Combine(Directory.GetParent(temp).FullName, "Textures");
                return "Textures";
            }
        }


        [Browsable(false), XmlIgnore]
        public string AppPath
        {
            get { return MegacadPath; }
        }

        /// <summary>
        /// The add-on's folder in the CAD host's folder (Convert.dll, Extra.def).
        /// </summary>
        [Browsable(false), XmlIgnore]
        public string PlanlesPath
        {
            get { return Path.Combine(MegacadPath, "Planles\\"); }
        }
		#endregion
		#region Special users
		public static bool Obdevan { get; set; }
		public static bool ObdevanKonfigurator { get; set; }
		public static bool Raldalor { get; set; }
		public static bool HitSyriria { get; set; }
		public static bool Dorlerex { get; set; }
		public static bool RalnoMexIxdeto { get; set; }
		public static bool MTadmin { get; set; }
		public static bool TiCo { get; set; }
		public static bool MegaOPTIMIZER { get; set; }
		#endregion

		public static  MegaRAY.MRcatalogs MrCatalogGlobal { get; set; }

		#region Constructors
		/// <summary>
		/// SetMacAndPrtPath recomputes the program and data folders itself, so the paths set here
		/// are reassigned before the ini file is read. In practice this branch adds only MCver.
		/// </summary>
		public Global()
		{
			MegacadPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
			VellavikPath = Path.Combine(MegacadPath, "Vellavik\\");
			MegacadDataPath = MegacadPath;
			VellavikDataPath = VellavikPath;
			TextPath = Path.Combine(VellavikPath, "Text\\");
			if (InMegaCAD)
			{
				System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(MegacadPath + "ntmega3d.exe");
				MCver = new Version(fileVersionInfo.FileVersion.Replace(",", "."));
				MegacadDataPath = GetMegaCADdataPath(MegacadPath);
				if (string.IsNullOrEmpty(MegacadDataPath)) MegacadDataPath = MegacadPath;
				VellavikDataPath = Path.Combine(MegacadDataPath, "Vellavik\\");
			}
			SetMacAndPrtPath();
			CreateCacheObjects();
		}

		/// <summary>
		/// Used when the saved settings have no IniPath. It rebuilds every path from defaults for
		/// the given language.
		/// </summary>
		public Global(Languages lang)
		{
			SetDefaultParams(lang);
			if (InMegaCAD)
			{
				System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(MegacadPath + "ntmega3d.exe");
				MCver = new Version(fileVersionInfo.FileVersion.Replace(",", "."));
			}
			SetMacAndPrtPath();
			CreateCacheObjects();
		}

		void SetDefaultParams(Languages lang)
		{
			Language = lang;
			MegacadPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
			VellavikPath = Path.Combine(MegacadPath, "Vellavik\\");
			MegacadDataPath = GetMegaCADdataPath(MegacadPath);
			VellavikDataPath = Path.Combine(MegacadDataPath, "Vellavik\\");
			TextPath = Path.Combine(VellavikPath, "Text\\");

			PicPath = Path.Combine(VellavikDataPath, "Pictures\\");
			// The folder name carries the language code. Deutsch, for example, gives
			// "Ini_dat_deu\".
			IniPath = Path.Combine(VellavikDataPath, "Ini_dat_" + GetLanguageCode() + "\\");
			DataPath = IniPath;
			FrxPath = Path.Combine(VellavikDataPath, "Frx\\");
			MtsxPath = IniPath + "Mtsx\\";
			MRpath = "";
			SetMacAndPrtPath();
		}
		#endregion

		#region Methods
		public static void Create()
		{
			try
			{
				Global g = new Global();
				// Path.xml is read from the unsuffixed Ini_dat folder, which is the same file that
				// Save writes, not the language-specific IniPath.
				string iniDat = Path.Combine(g.VellavikDataPath, @"Ini_dat\");
				string globalXML = Path.Combine(iniDat, "Path.xml");
				Params = (Global)XmlSettings.ReadFromXmlFile(globalXML, typeof(Global));
				// When the file cannot be read, Create stops here, so DB, the locale and the DPI
				// factor stay unset.
				if (Params == null)
				{
					//globalni parametri so bili obrisani ali spremenjeni
					MessageBox.Show("File " + globalXML + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (Params.IniPath == null)
				{
					//stare nastavitve, treba je generirati nove
					Params = new Global(Params.Language);
					Params.Save();
				}
				// Runs before DataPath is copied so that a renamed Mtsx folder is already saved.
				RenameMtsToMtsx();
                Params.DataPath = Params.IniPath;
				// Throws for a language outside the four handled. The catch below then reports it
				// and the database connection is never created.
				Params.SetFastReportLocale();
				SetDpiRecalc();
				DB = FBconnect.Create();
                CopyProtection.WriteLastStartDateToRegistry();
            }
			catch (Exception ex)
			{
				MessageBox.Show("Error in creating global variables:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		static void CreateCacheObjects()
		{
			MatDataCache = new System.Collections.Generic.Dictionary<string, string>();
			MatOPGLmatNoCache = new System.Collections.Generic.Dictionary<string, uint>();
			MatObjectCache = new System.Collections.Generic.Dictionary<string, Material>();
		}

		public static void ClearCache()
		{
			// Throws if no Global has been constructed, because the dictionaries are created only
			// by the constructors.
			MatDataCache.Clear();
			MatOPGLmatNoCache.Clear();
			MatObjectCache.Clear();
		}

		public static void SetDpiRecalc()
		{
			if (dpiFactor != 0) return; // setted yet
			using (System.Windows.Forms.Control control = new System.Windows.Forms.Control())
			{
				using (System.Drawing.Graphics g = control.CreateGraphics())
				{
					// The factor is relative to 96 DPI. A screen at 144 DPI gives 1.5.
					dpiFactor = (double)g.DpiX / 96.0;
				}
			}
		}

		static void RenameMtsToMtsx()
		{
			// Only paths that contain a "\Mts\" segment are touched. "...\Ini_dat_slo\Mts\"
			// becomes "...\Ini_dat_slo\Mtsx\". Any failure is swallowed and leaves the old path in
			// place.
			if (Params.MtsxPath.Contains("\\Mts\\"))
			{
				
				try
				{
					if (Directory.Exists(Params.MtsxPath))
					{
						Directory.Move(Params.MtsxPath, Params.MtsxPath.Replace("\\Mts\\", "\\Mtsx\\"));
						Params.MtsxPath = Params.MtsxPath.Replace("\\Mts\\", "\\Mtsx\\");
						Params.Save();
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// The flags stay false until this is called. Three are set from substrings of the
		/// upper-cased company name and the rest from prefixes of the AppDomain name.
		/// </summary>
		public static void SetSpecialUsers() 
		{
			string comp = COMPANY.GetName().ToUpper();
			Obdevan = comp.Contains("OBDEVAN");
			ObdevanKonfigurator = AppDomain.CurrentDomain.FriendlyName.StartsWith("Obdevan");
			Raldalor = comp.Contains("RALDALOR");
			HitSyriria = comp.Contains("SYRIRIA");
			Dorlerex = comp.Contains("VALSATO");
			RalnoMexIxdeto = comp.Contains("IXDETO");
			MTadmin = AppDomain.CurrentDomain.FriendlyName.StartsWith("MTadmin");
			TiCo = AppDomain.CurrentDomain.FriendlyName.StartsWith("TiCo");
			MegaOPTIMIZER = AppDomain.CurrentDomain.FriendlyName.StartsWith("MegaOPTIMIZER");
        }

		public static bool DontDownloadData()
		{
			var machine = Environment.MachineName.ToUpper();
			// Returns true on the two listed machine names, or when any of the five special-user
			// flags is set.
			if (machine == "WIN10" || machine == "WIN11") return true;
			if (Obdevan || ObdevanKonfigurator || MTadmin || TiCo || MegaOPTIMIZER) return true;
			return false;
		}

		/// <summary>
		/// Same flag test as DontDownloadData, but without the machine-name check.
		/// </summary>
		public static bool DontUpdateDataOrMtsx()
		{
			if (Obdevan || ObdevanKonfigurator || MTadmin || TiCo || MegaOPTIMIZER) return true;
			return false;
		}

		public static int DpiRecalc(int val)
		{
			// Without Create the factor falls back to 1 after a warning, so the value comes back
			// unscaled. With 1.5, DpiRecalc(20) gives 30, and the cast truncates fractions.
			if (dpiFactor == 0)
			{
				MessageBox.Show("Internal message: dpiFactor not initialized! Call Global.Create() first!");
				dpiFactor = 1;
			}
			else if (dpiFactor == 1.0) return val;
			return (int)(val * dpiFactor);
		}

		public void Save()
		{
			XmlSettings.WriteToXmlFile(Path.Combine(VellavikDataPath, @"Ini_dat\Path.xml"), this);
		}

		void SetMacAndPrtPath()
		{
			MegacadPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
			VellavikPath = Path.Combine(MegacadPath, "Vellavik\\");
			MegacadDataPath = GetMegaCADdataPath(MegacadPath);
			VellavikDataPath = Path.Combine(MegacadDataPath, "Vellavik\\");
			PrtPath = Path.Combine(MegacadPath, "Prt\\");
			MacPath = Path.Combine(MegacadPath, "Mac\\");
			// The ini is read from the data folder with the system default encoding. Its first two
			// lines hold the Prt and Mac entries. With two lines or fewer, the defaults set just
			// above are kept.
			string[] section = File.ReadAllLines(Path.Combine(MegacadDataPath, "megacad.ini"), System.Text.Encoding.Default);
			if (section == null) return;
			if (section.Length <= 2) return;
			string prtLine = section[0];
			string macLine = section[1];
			PrtPath = ExtractPathFromMegacadIni(prtLine, "prt");
			MacPath = ExtractPathFromMegacadIni(macLine, "mac");
			if (Environment.MachineName == "WIN10") CloudPath = "F:\\OneDrive";
		}

		string ExtractPathFromMegacadIni(string line, string defPath)
		{
			try
			{
				// Takes the text from index 4 up to the first '*'. If '*' is at index 12,
				// characters 4 to 11 are returned. With no '*', Substring throws and the catch
				// returns the default folder under the data path.
				int y = line.IndexOf('*');
				return line.Substring(4, y - 4);
			}
			catch
			{
				MessageBox.Show("Error in Megacad.ini!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return Path.Combine(MegacadDataPath, defPath + "\\");
			}
		}

		public void SetFastReportLocale()
		{
			switch (Language)
			{
				case (Languages.Slovenski):
					FastReportLocale = Path.Combine(TextPath, "Slovenian.frl");
					break;
				case (Languages.Hrvatski):
					FastReportLocale = Path.Combine(TextPath, "Croatian.frl");
					break;
				case (Languages.Deutsch):
					FastReportLocale = Path.Combine(TextPath, "German.frl");
					break;
				case (Languages.English):
					// English uses the library's built-in strings, so no locale file is loaded.
					FastReportLocale = "";
					break;
				default:
					throw new NotImplementedException("Language " + Language + " not supported!");
			}
			if (!String.IsNullOrEmpty(FastReportLocale))
				FastReport.Utils.Res.LoadLocale(FastReportLocale);
		}

		public string GetLanguageCode()
		{
			switch (Language)
			{
				case (Languages.Slovenski): return "slo";
				case (Languages.Hrvatski): return "hrv";
				case (Languages.Deutsch): return "deu";
				case (Languages.English): return "eng";
				// Any language not listed falls back to the Slovenian code.
				default: return "slo";
			}
		}

		static string GetMegaCADdataPath(string mc_path)
		{
            try
            {
                string megacadDataPath = "";
                string startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                string megapfad = Path.Combine(startupFolder, "megapfad.ini");
                if (!File.Exists(megapfad)) return mc_path;
                foreach (string row in File.ReadAllLines(megapfad))
                {
                    // Matches a row that contains the quoted full path of the host executable,
                    // ignoring case. mc_path already ends with a backslash.
                    if (row.ToLower().IndexOf("\"" + mc_path.ToLower() + "ntmega3d.exe\"") >= 0)
                    {
                        megacadDataPath = ExtractDataPath(row);
                        break;
                    }
                }
                // Falls back to the program folder when the ini exists but no row names this executable.
                return megacadDataPath == "" ? mc_path : megacadDataPath;
            }
            catch
            {
                MessageBox.Show("Error finding MegaCAD data path!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return mc_path;
            }
		}

		static string ExtractDataPath(string str)
		{
			// Skips to the third double quote and keeps the text after it, up to the last quote.
			// For a row such as "C:\MC\ntmega3d.exe" "D:\Data\", this gives D:\Data\. With fewer
			// than three quotes, Substring throws and GetMegaCADdataPath's catch returns the
			// program folder.
			int start, stevecnarekovic = 0;
			for (start = 0; start < str.Length; start++)
			{
				if (str[start] == '\"') stevecnarekovic++;
				if (stevecnarekovic >= 3) break;
			}
			string ret = str.Substring(start + 1);
			ret = ret.Remove(ret.LastIndexOf('\"'));
			return ret;
		}

		public static void LoadMrCatalog()
		{
			MrCatalogGlobal = new MegaRAY.MRcatalogs();
		}

		public static void CorrectCurrentCulture()
		{
			// Acts only when the current culture has an empty name, as the invariant culture does.
			// It picks a culture from Params.Language, which must already be loaded, and otherwise
			// uses the UI culture's name.
			if (String.IsNullOrEmpty(System.Globalization.CultureInfo.CurrentCulture.Name))
			{
				if (Params.Language == Languages.Slovenski)
					System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("sl-SI");
				else if (Params.Language == Languages.Hrvatski)
					System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("hr-HR");
				else if (Params.Language == Languages.Deutsch)
					System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				else System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentUICulture.Name);
			}
		}

        public static bool DeveloperPC
        {
            get
            {
				var machine = Environment.MachineName.ToUpper();
				// True only on the listed machine names.
				return machine == "WIN10" || Environment.MachineName == "DEVPC-B" || machine == "WIN11" ||
					machine == "DEVPC-A" || Environment.MachineName == "DEVPC-C";
            }
        }

		public static bool RalnoMexPC
		{
			get
			{
				var machine = Environment.MachineName.ToUpper();
				return machine == "KORISNIK-PC" || machine == "ACER-LT";
			}
		}

		/// <summary>
		/// The office PCs that may also edit images; the code names none of them, so no machine matches.
		/// </summary>
		public static bool OrgCadPC
		{
			get { return false; }
		}

		#endregion
    }
}

namespace Grass
{
	using System.Xml.Serialization;

	/// <summary>
	/// XML-serializable root element with no namespace. Each Produktdaten child element becomes one
	/// array item, and generated is read from an attribute.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class dataroot
	{

		private datarootProduktdaten[] produktdatenField;

		private System.DateTime generatedField;

		[System.Xml.Serialization.XmlElementAttribute("Produktdaten")]
		public datarootProduktdaten[] Produktdaten
		{
			get
			{
				return this.produktdatenField;
			}
			set
			{
				this.produktdatenField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime generated
		{
			get
			{
				return this.generatedField;
			}
			set
			{
				this.generatedField = value;
			}
		}
	}
}
