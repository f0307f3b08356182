/*
 * Holds the program's user settings as one object whose attributes drive how a property grid shows
 * them, and stores them as XML in the ini folder. Create picks the source in a fixed order: a
 * legacy MegaT.ini first, which is converted together with MTpro.ini onto a fresh default object;
 * otherwise MegaT.xml if present; otherwise plain constructor defaults. Save writes the same XML
 * file that Create reads. The constructor and every file path read Global.Params, so that object
 * must be set before any of them run. MacFileEditor is a separate grid editor that lets a string
 * value be picked as a macro file.
 */
using AdvProperyGridControl;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Text;

namespace ElvoRix
{
    /// <summary>
    /// Properties are plain auto-properties with no validation. A property the constructor skips
    /// (User, Frame, CloudLastSync, UseCloudSynchronization, UseOpenGLedgeMat, both
    /// CuttingParOffset strings, ConnectorAllowedTolerance, CheckDuplicatedElemNr, UseColor) starts
    /// at its type's default: null, false, 0 or the enum's zero value.
    /// </summary>
    public class SettingsMTpro
    {
#pragma warning disable CS0169, CS0414, CS0219, IDE0044

        #region Hidden properties

        /// <summary>
        /// Browsable(false) keeps these six properties out of the property grid while leaving them
        /// public. The constructor sets the position name and the three sizes, and the sizes can
        /// also come from the legacy [Position] section.
        /// </summary>
        [Browsable(false)]
        public string LastPosName { get; set; }

        [Browsable(false)]
        public double LastPosW { get; set; }

        [Browsable(false)]
        public double LastPosD { get; set; }

        [Browsable(false)]
        public double LastPosH { get; set; }

        /// <summary>
        /// Set only from the legacy Ogrodje key during conversion; a fresh object leaves it false.
        /// </summary>
        [Browsable(false)]
        public bool Frame { get; set; }

        [Browsable(false)]
        public DateTime CloudLastSync { get; set; }

        #endregion Hidden properties

        // L O N G   N A M E S

        [DisplayNameEx("User")]
        [CategoryEx("Osnova")]
        public string User { get; set; }

        [DisplayNameEx("UseCloudSynchronization")]
        [UseCheckBox]
        [CategoryEx("Osnova")]
        public bool UseCloudSynchronization { get; set; }

        [DisplayNameEx("ShowF11")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool ShowF11 { get; set; }

        [DisplayNameEx("DefineParams")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool DefineParams { get; set; }

        [DisplayNameEx("DefineMaterials")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool DefineMaterials { get; set; }

        [DisplayNameEx("UseOpenGLmat")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool UseOpenGLmat { get; set; }

        [DisplayNameEx("UseOpenGLedgeMat")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool UseOpenGLedgeMat { get; set; }

        [DisplayNameEx("ShowHatchEdges")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool ShowHatchEdges { get; set; }

        [DisplayNameEx("SaveChangedPar")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool SaveChangedPar { get; set; }

        /// <summary>
        /// Its default depends on the UI language; see the constructor.
        /// </summary>
        [DisplayNameEx("SaveChangedMat")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool SaveChangedMat { get; set; }

        [DisplayNameEx("ParametrizePositions")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool ParametrizePositions { get; set; }

        /// <summary>
        /// Kept as text, not a number. The constructor sets neither offset, so both start null.
        /// </summary>
        [DisplayNameEx("CuttingParOffsetLength")]
        [CategoryEx("Risanje")]
        public string CuttingParOffsetLength { get; set; }

        [DisplayNameEx("CuttingParOffsetWidth")]
        [CategoryEx("Risanje")]
        public string CuttingParOffsetWidth { get; set; }

        [DisplayNameEx("LookupTextureType")]
        [CategoryEx("Risanje")]
        public LookupTextureTypes LookupTextureType { get; set; }

        [DisplayNameEx("ConnectorAllowedTolerance")]
        [CategoryEx("Risanje")]
        public double ConnectorAllowedTolerance { get; set; }

        [DisplayNameEx("CheckDuplicatedElemNr")]
        [UseCheckBox]
        [CategoryEx("Risanje")]
        public bool CheckDuplicatedElemNr { get; set; }

        /// <summary>
        /// Twelve macro-insertion switches. The constructor turns all of them on except
        /// InsertMacDowels, which starts false.
        /// </summary>
        [DisplayNameEx("InsertMacDowels")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacDowels { get; set; }

        [DisplayNameEx("InsertMacConnectors")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacConnectors { get; set; }

        [DisplayNameEx("InsertMacLamellos")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacLamellos { get; set; }

        [DisplayNameEx("InsertMacHinges")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacHinges { get; set; }

        [DisplayNameEx("InsertMacHandles")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacHandles { get; set; }

        [DisplayNameEx("InsertMacSilencers")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacSilencers { get; set; }

        [DisplayNameEx("InsertMacLocks")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacLocks { get; set; }

        [DisplayNameEx("InsertMacDrives")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacDrives { get; set; }

        [DisplayNameEx("InsertMacLegs")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacLegs { get; set; }

        [DisplayNameEx("InsertMacLifts")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacLifts { get; set; }

        [DisplayNameEx("InsertMacSlideDoors")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacSlideDoors { get; set; }

        [DisplayNameEx("InsertMacInteriors")]
        [UseCheckBox]
        [CategoryEx("Vnos makrov")]
        public bool InsertMacInteriors { get; set; }

        [DisplayNameEx("UseColor")]
        [DescriptionEx("UseColor")]
        [CategoryEx("Barve")]
        public UseColorTypes UseColor { get; set; }

        /// <summary>
        /// The constructor always creates a HolesAttributes here. The MTpro.ini conversion writes
        /// straight into its Group and Color sub-objects with no null check.
        /// </summary>
        [DisplayNameEx("HolesAttr")]
        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [CategoryEx("Barve")]
        public HolesAttributes HolesAttr { get; set; }

#pragma warning restore CS0169, CS0414, CS0219, IDE0044

        /// <summary>
        /// Sets the defaults for a brand-new object. The same defaults are the base that the legacy
        /// conversion overwrites key by key, so any key missing from the old ini files keeps the
        /// value set here.
        /// </summary>
        public SettingsMTpro()
        {
            // Default last position: name "01" and sizes 800, 560 and 720. These are the same
            // numbers the [Position] conversion passes to StrToFloatDef.
            LastPosName = "01";
            LastPosW = 800;
            LastPosD = 560;
            LastPosH = 720;

            ShowF11 = true;
            DefineParams = true;
            DefineMaterials = true;
            SaveChangedPar = true;
            // Reads Global.Params.Language, so Global.Params must exist before any SettingsMTpro
            // is built, including the builds inside Create and ConvertOldSettings. Only Hrvatski
            // turns SaveChangedMat off; every other language turns it on.
            if (Global.Params.Language == Languages.Hrvatski)
            {
                SaveChangedMat = false;
            }
            else
            {
                SaveChangedMat = true;
            }
            UseOpenGLmat = true;
            ShowHatchEdges = true;

            ParametrizePositions = true;

            HolesAttr = new HolesAttributes(); // privzete barve in grupe za luknje

            LookupTextureType = LookupTextureTypes.MegaCAD;

            InsertMacDowels = false;
            InsertMacConnectors = true;
            InsertMacLamellos = true;
            InsertMacHinges = true;
            InsertMacHandles = true;
            InsertMacSilencers = true;
            InsertMacLocks = true;
            InsertMacDrives = true;
            InsertMacLegs = true;
            InsertMacLifts = true;
            InsertMacSlideDoors = true;
            InsertMacInteriors = true;
        }

        /// <summary>
        /// Returns settings from the first source found: MegaT.ini converted, then MegaT.xml, then
        /// defaults. The ini test comes first and nothing here removes or renames that file. While
        /// it stays in the folder, the conversion runs on every call and values saved to MegaT.xml
        /// are not read.
        /// </summary>
        public static SettingsMTpro Create()
        {
            string fName = Path.Combine(Global.Params.IniPath, "MegaT.ini");
            if (File.Exists(fName))
            {
                // The conversion also opens MTpro.ini from the same folder with File.ReadAllLines.
                // If that second file is absent, ReadAllLines throws FileNotFoundException, which
                // propagates out of Create.
                return ConvertOldSettings(fName);
            }

            // new settings
            fName = Path.Combine(Global.Params.IniPath, "MegaT.xml");

            // The XML result is cast to SettingsMTpro, so the file must deserialize to that type.
            // With no XML file, the constructor defaults are returned without being written
            // anywhere.
            return File.Exists(fName) ? (SettingsMTpro)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "MegaT.xml"), typeof(SettingsMTpro)) : new SettingsMTpro();
        }

        /// <summary>
        /// Writes MegaT.xml, the second source Create checks. If MegaT.ini is still present, it
        /// takes precedence over this file on the next Create.
        /// </summary>
        public void Save()
        {
            XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "MegaT.xml"), this);
        }

        /// <summary>
        /// Reads the legacy MegaT.ini line by line. It remembers the last line starting with '[' as
        /// the current section and uses only the Name key of a section exactly equal to
        /// "[Settings]", storing its value in User. It then applies MTpro.ini to the same object,
        /// so the result is the defaults overlaid first by MegaT.ini and then by MTpro.ini.
        /// </summary>
        private static SettingsMTpro ConvertOldSettings(string fName)
        {
            string[] lines = File.ReadAllLines(fName, Encoding.Default);

            string section = "";
            SettingsMTpro settings = new SettingsMTpro();

            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                // A header is any line starting with '[' and is compared whole and
                // case-sensitively. A header like "[settings]" or one with trailing spaces makes
                // the keys below it ignored.
                if (line.StartsWith("["))
                {
                    section = line;
                }
                else
                {
                    // Splits on every '=', so only the text between the first and second '=' is
                    // used: "Name=a=b" gives User "a". A line without '=' yields one part and is
                    // skipped.
                    var parts = line.Split('=');
                    if (parts.Length >= 2)
                    {
                        if (section == "[Settings]")
                        {
                            // Matches by prefix, so a key such as NameX also sets User, and when
                            // several lines match, the last one wins. The value is not trimmed:
                            // "Name= x" gives " x".
                            if (line.StartsWith("Name"))
                            {
                                settings.User = parts[1];
                            }
                        }
                    }
                }
            }

            ConvertOldMTproIni(settings);

            return settings;
        }

        /// <summary>
        /// Overlays MTpro.ini onto settings with the same section scan as ConvertOldSettings. It
        /// matches "[SETTINGS]" in capitals and also "[Position]". Keys are tested by prefix in an
        /// else-if chain, so each line sets at most one property, the first matching prefix wins,
        /// and values come untrimmed from parts[1].
        /// </summary>
        private static void ConvertOldMTproIni(SettingsMTpro settings)
        {
            string fName = Path.Combine(Global.Params.IniPath, "MTpro.ini");
            string[] lines = File.ReadAllLines(fName, Encoding.Default);

            string section = "";

            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                if (line.StartsWith("["))
                {
                    section = line;
                }
                else
                {
                    var parts = line.Split('=');
                    if (parts.Length >= 2)
                    {
                        if (section == "[SETTINGS]")
                        {
                            if (line.StartsWith("GrupaVrstneLuknje"))
                            {
                                // Each Grupa key passes its own number, 41 through 50, to
                                // StrToIntDef and stores the int as a ushort Group. The cast is
                                // unchecked unless the build checks overflow, so values outside 0
                                // to 65535 wrap: -1 becomes 65535 and 65536 becomes 0.
                                settings.HolesAttr.Shelves.Group = (ushort)MtConvert.StrToIntDef(parts[1], 41);
                            }
                            else if (line.StartsWith("GrupaMozniki"))
                            {
                                settings.HolesAttr.Dowels.Group = (ushort)MtConvert.StrToIntDef(parts[1], 42);
                            }
                            else if (line.StartsWith("GrupaEkscentri"))
                            {
                                settings.HolesAttr.Connectors.Group = (ushort)MtConvert.StrToIntDef(parts[1], 43);
                            }
                            else if (line.StartsWith("GrupaKotneSpone"))
                            {
                                settings.HolesAttr.Hinges.Group = (ushort)MtConvert.StrToIntDef(parts[1], 44);
                            }
                            else if (line.StartsWith("GrupaVodila"))
                            {
                                settings.HolesAttr.Drives.Group = (ushort)MtConvert.StrToIntDef(parts[1], 45);
                            }
                            else if (line.StartsWith("GrupaRocaji"))
                            {
                                settings.HolesAttr.Handles.Group = (ushort)MtConvert.StrToIntDef(parts[1], 46);
                            }
                            else if (line.StartsWith("GrupaDusilci"))
                            {
                                settings.HolesAttr.Silencers.Group = (ushort)MtConvert.StrToIntDef(parts[1], 47);
                            }
                            else if (line.StartsWith("GrupaKljucavnice"))
                            {
                                settings.HolesAttr.Locks.Group = (ushort)MtConvert.StrToIntDef(parts[1], 48);
                            }
                            else if (line.StartsWith("GrupaNogice"))
                            {
                                settings.HolesAttr.Legs.Group = (ushort)MtConvert.StrToIntDef(parts[1], 49);
                            }
                            else if (line.StartsWith("GrupaDefault"))
                            {
                                settings.HolesAttr.Default.Group = (ushort)MtConvert.StrToIntDef(parts[1], 50);
                            }
                            else if (line.StartsWith("ShowF11"))
                            {
                                // Boolean keys pass true as the second argument to StrToBool; only
                                // Ogrodje in [Position] passes false.
                                settings.ShowF11 = MtConvert.StrToBool(parts[1], true);
                            }
                            else if (line.StartsWith("ShBarvaVrstneLuknje"))
                            {
                                // The color value is an integer that Color.FromArgb(int) splits as
                                // 0xAARRGGBB. ConvertIntegerToColor then swaps red and blue, so
                                // the integer is effectively read with red in its lowest byte.
                                // Example: 255 first gives blue 255, and the swap turns it into
                                // red 255.
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Shelves.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaMozniki"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Dowels.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaEkscentri"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Connectors.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaKotneSpone"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Hinges.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaVodila"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Drives.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaRocaji"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Handles.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaDusilci"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Silencers.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaKljucavnice"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Locks.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaNogice"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Legs.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("ShBarvaDefault"))
                            {
                                int fColor = MtConvert.StrToInt(parts[1]);
                                settings.HolesAttr.Default.Color.Col = ConvertIntegerToColor(System.Drawing.Color.FromArgb(fColor));
                            }
                            else if (line.StartsWith("DefineParams"))
                            {
                                settings.DefineParams = MtConvert.StrToBool(parts[1], true);
                            }
                            else if (line.StartsWith("DefineMaterials"))
                            {
                                settings.DefineMaterials = MtConvert.StrToBool(parts[1], true);
                            }
                            else if (line.StartsWith("SaveChangedPar"))
                            {
                                settings.SaveChangedPar = MtConvert.StrToBool(parts[1], true);
                            }
                            else if (line.StartsWith("SaveChangedMat"))
                            {
                                settings.SaveChangedMat = MtConvert.StrToBool(parts[1], true);
                            }
                        }
                        else if (section == "[Position]")
                        {
                            // Position keys map across names: Length goes to LastPosW, Width to
                            // LastPosD and Depth to LastPosH. Each passes the matching constructor
                            // default (800, 560 or 720) to StrToFloatDef.
                            if (line.StartsWith("Length"))
                            {
                                settings.LastPosW = MtConvert.StrToFloatDef(parts[1], 800);
                            }
                            else if (line.StartsWith("Width"))
                            {
                                settings.LastPosD = MtConvert.StrToFloatDef(parts[1], 560);
                            }
                            else if (line.StartsWith("Depth"))
                            {
                                settings.LastPosH = MtConvert.StrToFloatDef(parts[1], 720);
                            }
                            else if (line.StartsWith("Ogrodje"))
                            {
                                settings.Frame = MtConvert.StrToBool(parts[1], false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an opaque color from the input's blue, green and red as the new red, green and
        /// blue. Alpha is dropped and red and blue trade places: (R 10, G 20, B 30) becomes (R 30,
        /// G 20, B 10, A 255).
        /// </summary>
        private static System.Drawing.Color ConvertIntegerToColor(System.Drawing.Color color)
        {
            return System.Drawing.Color.FromArgb(color.B, color.G, color.R);
        }
    }

    /// <summary>
    /// Modal edit style makes the grid offer a button for the value, and that button calls
    /// EditValue.
    /// </summary>
    public class MacFileEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Builds a search pattern for the picker from the current value's folder plus *.mac. A
        /// null or folderless value casts to a string with no directory part, so the pattern comes
        /// from Global.Params.MacPath instead. MacPath therefore needs a trailing separator: "m\"
        /// gives "m\*.mac", but "m" gives "m*.mac".
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var filename = (string)value;
            var folder = Path.GetDirectoryName(filename);
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = Global.Params.MacPath + "*.mac";
            }
            else
            {
                // GetDirectoryName returns the folder without a trailing separator, so the
                // backslash is added before the pattern.
                folder += @"\*.mac";
            }

            var macFilename = AlsaZo.Megacad.Call.GetFilename("Select macro file", folder);
            // When GetFilename returns null, value is returned unchanged and the property keeps
            // its previous path.
            if (macFilename != null)
            {
                value = macFilename;
            }

            return value;
        }
    }
}
