/*
 * Holds the settings for WoodWop program output as plain settable properties, each tagged with
 * attributes that group and label it under "WoodWop" in a property grid, with booleans shown as
 * checkboxes. SetDefaultSettings runs the base defaults first and then overwrites them with
 * WoodWop values. It picks the length, width and thickness parameter names by the current
 * application language. AddDefaultTools adds one router and two saws to the inherited tool lists.
 * ToString builds the label for a settings entry from a fixed text plus the optional Description.
 */
using System;
using MelbeMex;
using VelraLin.LanguageSupport;
using System.ComponentModel;

namespace Cnc3D {
    /// <summary>
    /// Adds WoodWop-specific options on top of CncSettingsBase and implements ICncNesting; nothing
    /// in this class overrides behaviour beyond defaults, tools and the display label.
    /// </summary>
    public class CncSettingsWoodWop : CncSettingsBase, ICncNesting {
        [CategoryEx("WoodWop"), DisplayNameEx("Type"), DescriptionEx("Type")]
        public WWtypes Type { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("Nicla"), DescriptionEx("Nicla")]
        public WWnullpoints Nicla { get; set; }

        /// <summary>
        /// Stored as raw strings. Defaults are comma-separated pairs such as "L,Laenge", and
        /// nothing in this class splits or checks them, so any edited text is kept as typed.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("ParamLen"), DescriptionEx("ParamLen")]
        public string ParamLen { get; set; }
   
        [CategoryEx("WoodWop"), DisplayNameEx("ParamWid"), DescriptionEx("ParamWid")]
        public string ParamWid { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ParamThk"), DescriptionEx("ParamThk")]
        public string ParamThk { get; set; }   
        
        /// <summary>
        /// SetDefaultSettings turns this on, but NcStopX and NcStopY get no value there, so they
        /// stay at whatever they held before.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("NcStop"), DescriptionEx("NcStop")]
        [AdvProperyGridControl.UseCheckBox]
        public bool NcStop { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("NcStopX"), DescriptionEx("NcStopX")]
        public double NcStopX { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("NcStopY"), DescriptionEx("NcStopY")]
        public double NcStopY { get; set; }

        /// <summary>
        /// SetDefaultSettings gives Fm 1 and Fw 800; no range is enforced on either setter.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("Fm"), DescriptionEx("Fm")]
        public int Fm { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("Fw"), DescriptionEx("Fw")]
        public int Fw { get; set; }

        /// <summary>
        /// Defaults are 1 for VerOptiMode and HorOptiMode and -1 for HorOptiModeHS, so
        /// HorOptiModeHS starts out different from the other two.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("VerOptiMode"), DescriptionEx("VerOptiMode")]
        public int VerOptiMode { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("HorOptiMode"), DescriptionEx("HorOptiMode")]
        public int HorOptiMode { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("HorOptiModeHS"), DescriptionEx("HorOptiModeHS")]
        public int HorOptiModeHS { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("QuickMode"), DescriptionEx("QuickMode")]
        [AdvProperyGridControl.UseCheckBox]
        public bool QuickMode { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("QuickModePenetrated"), DescriptionEx("QuickModePenetrated")]
        [AdvProperyGridControl.UseCheckBox]
        public bool QuickModePenetrated { get; set; }

        /// <summary>
        /// Unlike most properties here, these three use the plain System.ComponentModel Category,
        /// and this one a plain Description, so the category and description text are given
        /// literally rather than through the Ex attributes.
        /// </summary>
        [DisplayNameEx("MultiPassSingleDep"), Category("WoodWop"), Description("povrtavanje. če je velika ali globoka luknja, gre 2x ali 3x notri. ne velja za prebojne luknje.")]
        public int MultiPassSingleDep { get; set; }
        /// <summary>
        /// Both MultiPassDia and MultiPassDepth default to 9999.9, and MultiPassSingleDep defaults
        /// to 10.
        /// </summary>
        [DisplayNameEx("MultiPassDia"), Category("WoodWop")]
        public double MultiPassDia { get; set; }
        [DisplayNameEx("MultiPassDepth"), Category("WoodWop")]
        public double MultiPassDepth { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("Overdim2Xoffset"), DescriptionEx("Overdim2Xoffset")]
        [AdvProperyGridControl.UseCheckBox]
        public bool Overdim2Xoffset { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("WriteEdgeLines"), DescriptionEx("WriteEdgeLines")]
        [AdvProperyGridControl.UseCheckBox]
        public bool WriteEdgeLines { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("Nesting"), DescriptionEx("Nesting")]
        [AdvProperyGridControl.UseCheckBox]
        public bool Nesting { get; set; }

        /// <summary>
        /// Uses the plain Category attribute, as do several below, and is switched on by default.
        /// </summary>
        [Category("WoodWop"), DisplayNameEx("UseEdgeMachineOverdim"), DescriptionEx("UseEdgeMachineOverdim")]
        [AdvProperyGridControl.UseCheckBox]
        public bool UseEdgeMachineOverdim { get; set; }

        /// <summary>
        /// No default is set for MinAreaFormattingDouble or MinAreaFormattingLeave.
        /// MinAreaFormattingLeaveThk defaults to 1 and MinThkFormattingDouble to 99.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("MinAreaFormattingDouble"), DescriptionEx("MinAreaFormattingDouble")]
        public double MinAreaFormattingDouble { get; set; }

        [Category("WoodWop"), DisplayNameEx("MinAreaFormattingLeave"), DescriptionEx("MinAreaFormattingLeave")]
        public double MinAreaFormattingLeave { get; set; }

        [Category("WoodWop"), DisplayNameEx("MinAreaFormattingLeaveThk"), DescriptionEx("MinAreaFormattingLeaveThk")]
        public double MinAreaFormattingLeaveThk { get; set; }

        [Category("WoodWop"), DisplayNameEx("MinThkFormattingDouble"), DescriptionEx("MinThkFormattingDouble")]
        public double MinThkFormattingDouble { get; set; }

        [Category("WoodWop"), DisplayNameEx("SandwichConnHolesDia"), DescriptionEx("SandwichConnHolesDia")]
        public double SandwichConnHolesDia { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("TwoTables"), DescriptionEx("TwoTables")]
        [AdvProperyGridControl.UseCheckBox]
        public bool TwoTables { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("DoubleSidedSpindles"), DescriptionEx("DoubleSidedSpindles")]
        [AdvProperyGridControl.UseCheckBox]
        public bool DoubleSidedSpindles { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("InsertDowels"), DescriptionEx("InsertDowels")]
        [AdvProperyGridControl.UseCheckBox]
        public bool InsertDowels { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("InsertDowels4x"), DescriptionEx("InsertDowels4x")]
        [AdvProperyGridControl.UseCheckBox]
        public bool InsertDowels4x { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("InsertDowelsInVarnishedParts"), DescriptionEx("InsertDowelsInVarnishedParts")]
        [AdvProperyGridControl.UseCheckBox]
        public bool InsertDowelsInVarnishedParts { get; set; }

        /// <summary>
        /// DowelLength defaults to 32, GlueTime to 100 and DowelDepMinus to 1.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("DowelLength"), DescriptionEx("DowelLength")]
        public double DowelLength { get; set; }

        /// <summary>
        /// Has no DisplayNameEx or Description, so a property grid shows the bare property name.
        /// </summary>
        [Category("WoodWop")]
        public int GlueTime { get; set; }

        [Category("WoodWop")]
        public double DowelDepMinus { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("MeasurePiece"), DescriptionEx("MeasurePiece")]
        [AdvProperyGridControl.UseCheckBox]
        public bool MeasurePiece { get; set; }

        /// <summary>
        /// The three Clamex strings and the clamp program and variable strings below get no default
        /// here and stay null until set.
        /// </summary>
        [CategoryEx("WoodWop"), DisplayNameEx("ClamexCompHor"), DescriptionEx("ClamexCompHor")]
        public string ClamexCompHor { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClamexCompVer"), DescriptionEx("ClamexCompVer")]
        public string ClamexCompVer { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClamexCompUni"), DescriptionEx("ClamexCompUni")]
        public string ClamexCompUni { get; set; }
        
        [CategoryEx("WoodWop"), DisplayNameEx("UseCustomOpenNutExtension"), DescriptionEx("UseCustomOpenNutExtension")]
        [AdvProperyGridControl.UseCheckBox]
        public bool UseCustomOpenNutExtension { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("InsertClamps"), DescriptionEx("InsertClamps")]
        [AdvProperyGridControl.UseCheckBox]
        public bool InsertClamps { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClampsProgram"), DescriptionEx("ClampsProgram")]
        public string ClampsProgram { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("UseClampsVariables"), DescriptionEx("UseClampsVariables")]
        [AdvProperyGridControl.UseCheckBox]
        public bool UseClampsVariables { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClampsVariable"), DescriptionEx("ClampsVariable")]
        public string ClampsVariable { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClampsVariableX1"), DescriptionEx("ClampsVariableX1")]
        public string ClampsVariableX1 { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClampsF1"), DescriptionEx("ClampsF1")]
        public double ClampsF1 { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ClampsF2"), DescriptionEx("ClampsF2")]
        public double ClampsF2 { get; set; }

        /// <summary>
        /// Assigns nothing itself. The WoodWop defaults are applied only when SetDefaultSettings is
        /// called.
        /// </summary>
        public CncSettingsWoodWop() : base() {
        }

        public override string ToString() {
            string s = "WoodWop 4/4.5/5/6/7/8";
            if (!string.IsNullOrEmpty(Description)) {
                s += " - ";
                s += Description;
            }
            return s;
        }

        /// <summary>
        /// The base call comes first so that the cutting-arc values and other assignments below win
        /// over anything the base sets for the same members.
        /// </summary>
        internal override void SetDefaultSettings() {
            base.SetDefaultSettings();
            CuttingArcRad = 150d;
            CuttingOverlap = 10d;
            CuttingArcAngle = 45d;
            Fm = 1;
            Fw = 800;
            VerOptiMode = 1;
            HorOptiMode = 1;
            HorOptiModeHS = -1;
            MultiPassSingleDep = 10;
            MultiPassDia = 9999.9;
            MultiPassDepth = 9999.9;
            NcStop = true;
            // The language is read when this runs, so defaults follow the language active at that
            // moment. Deutsch and Hrvatski get their own names, and every other language falls
            // through to the last set.
            if (Global.Params.Language == Languages.Deutsch) {
                ParamLen = "L,Laenge";
                ParamWid = "B,Breite";
                ParamThk = "D,Dicke";
            } else if (Global.Params.Language == Languages.Hrvatski) {
                ParamLen = "L,Duzina";
                ParamWid = "B,Sirina";
                ParamThk = "D,Debljina";
            } else {
                ParamLen = "L,Dolzina";
                ParamWid = "B,Sirina";
                ParamThk = "D,Debelina";
            }
            // The remaining defaults are assigned after the language choice. Their order among
            // themselves does not matter, since each sets a different property.
            UseEdgeMachineOverdim = true;
            MinAreaFormattingLeaveThk = 1d;
            MinThkFormattingDouble = 99d;
            DowelLength = 32d;
            GlueTime = 100;
            DowelDepMinus = 1d;
        }
        
        /// <summary>
        /// Appends to the inherited Routers and Saws without clearing them first, so a second call
        /// adds a second copy of each tool. The router is given 18 as its last value, matching its
        /// "Dia 18 mm" label. Each saw, one of type X and one of type Y, gets an empty string, 0
        /// and 125.
        /// </summary>
        internal override void AddDefaultTools() {
            Routers.Add(new Router("101", "Dia 18 mm", 18d));
            Saws.Add(new Saw(SawTypes.X, "", 0d, 125d));
            Saws.Add(new Saw(SawTypes.Y, "", 0d, 125d));
        }

    } 
}
