/*
 * Holds the machine settings for the Maestro output target, built on CncSettingsBase and
 * implementing ICncNesting. Each property carries a "Maestro" category attribute, and many also
 * carry a checkbox marker, localized name and description keys, or a folder-picker editor, so they
 * are laid out for a property grid. SetDefaultSettings applies the base defaults first, then
 * overrides the arc and overlap values and fills in the park, table, converter and folder
 * settings. AddDefaultTools seeds one router and one saw. ToString supplies the label shown for
 * this settings entry.
 */
using AdvProperyGridControl;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;

namespace Cnc3D
{
    public class CncSettingsMaestro : CncSettingsBase, ICncNesting
    {
        [Category("Maestro")]
        public String DefFile { get; set; }
        [Category("Maestro")]
        public double MaxHalfTable { get; set; }
        [Category("Maestro")]
        public double MaxIL { get; set; }
        [Category("Maestro")]
        public double MaxILplus { get; set; }
        [Category("Maestro")]
        public double ILplusOffsetY { get; set; }
        [Category("Maestro")]
        public double MaxEH { get; set; }
        [Category("Maestro"), UseCheckBox]
        public bool BasicB { get; set; }
        [Category("Maestro")]
        public String FixedField { get; set; }

        

        //Mechanical options
        [Category("Maestro")]
        public int MechanicalOptions { get; set; }
        [Category("Maestro"), UseCheckBox]
        public bool AutomechanicalOptions { get; set; }
        [Category("Maestro"), UseCheckBox]
        public bool Lifters { get; set; }

        
        [Category("Maestro")]
        public int TableOptions { get; set; }

        //Park

        [Category("Maestro"), UseCheckBox]
        public bool Park { get; set; }
        [Category("Maestro")]
        public double ParkDistance { get; set; }

        [Category("Maestro")]
        public double MaxParkDistance { get; set; }

        [Category("Maestro"), UseCheckBox]
        public bool ParkRelative { get; set; }

        [Category("Maestro")]
        public int PneumaticHoodPosition { get; set; }

        
        //Converter
        [Category("Maestro"), UseCheckBox]
        public bool Convert { get; set; }
        [Category("Maestro"), UseCheckBox]
        public bool ShowProgress { get; set; }
        /// <summary>
        /// FolderNameEditor registered as the UITypeEditor makes the property grid offer a
        /// folder-browse dialog for this path instead of plain text entry; PathTools below uses the
        /// same editor.
        /// </summary>
        [Category("Maestro"), EditorAttribute(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public String PathConvertor { get; set; }
        [Category("Maestro"), EditorAttribute(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public String PathTools { get; set; }
        [Category("Maestro")]
        public int XConverterMode { get; set; }
        [Category("Maestro"), UseCheckBox]
        public bool DeleteXcs { get; set; }

        [Category("Maestro"), UseCheckBox]
        public bool Nesting { get; set; }
        [Category("Maestro"), UseCheckBox, DisplayNameEx("UseEdgeMachineOverdim"), DescriptionEx("UseEdgeMachineOverdim")]
        public bool UseEdgeMachineOverdim { get; set; }

        [CategoryEx("Maestro"), DisplayNameEx("MinAreaFormattingDouble"), DescriptionEx("MinAreaFormattingDouble")]
        public double MinAreaFormattingDouble { get; set; }

        
        [Category("Maestro"), DisplayNameEx("MinAreaFormattingLeave"), DescriptionEx("MinAreaFormattingLeave")]
        public double MinAreaFormattingLeave { get; set; }

        [Category("Maestro"), DisplayNameEx("MinAreaFormattingLeaveThk"), DescriptionEx("MinAreaFormattingLeaveThk")]
        public double MinAreaFormattingLeaveThk { get; set; }

        [Category("Maestro"), DisplayNameEx("MinThkFormattingDouble"), DescriptionEx("MinThkFormattingDouble")]
        public double MinThkFormattingDouble { get; set; }

        [Category("Maestro"), DisplayNameEx("SandwichConnHolesDia"), DescriptionEx("SandwichConnHolesDia")]
        public double SandwichConnHolesDia { get; set; }

        [Category("Maestro"), DisplayNameEx("ExtendPartOnOpenGroove"), DescriptionEx("ExtendPartOnOpenGroove")]
        public double ExtendPartOnOpenGroove { get; set; }

        [Category("Maestro"), UseCheckBox]
        public bool ToolBlower { get; set; }
        [Category("Maestro"), DisplayNameEx("SinkerHeight")]
        public double SinkerHeight { get; set; }

        [Category("Maestro"), UseCheckBox, DisplayNameEx("PreserveWorkingSequence"), DescriptionEx("PreserveWorkingSequence")]
        public bool PreserveWorkingSequence { get; set; }

        [Category("Maestro"), UseCheckBox, DisplayNameEx("MultipleDrillingCanChangeWorkingSequence"), DescriptionEx("MultipleDrillingCanChangeWorkingSequence")]
        public bool MultipleDrillingCanChangeWorkingSequence { get; set; }

        [Category("Maestro"), UseCheckBox, DisplayNameEx("UseBreakableMachining"), DescriptionEx("UseBreakableMachining")]
        public bool UseBreakableMachining { get; set; }

        [CategoryEx("Maestro"), UseCheckBox, DisplayNameEx("MeasurePiece"), DescriptionEx("MeasurePiece")]
        public bool MeasurePiece { get; set; }

        
        [CategoryEx("Maestro"), UseCheckBox, DisplayNameEx("InsertDowels"), DescriptionEx("InsertDowels")]
        public bool InsertDowels { get; set; }

        [CategoryEx("Maestro"), DisplayNameEx("DowelLength"), DescriptionEx("DowelLength")]
        public double DowelLength { get; set; }


        [CategoryEx("Maestro"), UseCheckBox, DisplayNameEx("VakuumYneg"), DescriptionEx("VakuumYneg")]
        public bool VakuumYneg { get; set; }


        [Category("Maestro"), UseCheckBox, DisplayNameEx("SetAutoSetup"), DescriptionEx("SetAutoSetup")]
        public bool SetAutoSetup { get; set; }

        /// <summary>
        /// The constructor sets nothing, so a new instance holds null strings, zeros and false
        /// until SetDefaultSettings runs.
        /// </summary>
        public CncSettingsMaestro()
        {
        }

        public override string ToString()
        {
            string res = "Maestro";

            if (!String.IsNullOrEmpty(Description))
            {
                res += " - ";
                res += Description;
            }

            return res;
        }
        internal override void SetDefaultSettings()
        {
            // The base defaults run first, so every assignment below wins over any base value for
            // the same property.
            base.SetDefaultSettings();

            // Formatting, open-formatting and cutting moves all get the same approach arc: radius
            // 1.5 and angle 90, with an overlap of 10 for formatting and cutting.
            FormattingArcRad = 1.5;
            FormattingOverlap = 10;
            FormattingArcAngle = 90;

            FormOpenArcRad = 1.5;
            FormOpenArcAngle = 90;

            CuttingArcRad = 1.5;
            CuttingOverlap = 10;
            CuttingArcAngle = 90;

            // Only the properties listed here get defaults; the rest (MaxIL, MaxILplus, MaxEH,
            // FixedField, Lifters and others) keep the zero, false or null values left by the
            // constructor.
            PneumaticHoodPosition = 1;
            DefFile = "DEF";
            Park = false;
            ParkDistance = 1500;
            MaxParkDistance = 2700;
            MaxHalfTable = 1300;
            MechanicalOptions = 0;
            AutomechanicalOptions = true;
            TableOptions = 11;

            // PathConvertor is cleared here and then set again from the Program Files folder at
            // the end of this method, so the later value is what remains.
            PathConvertor = "";
            Convert = true;
            XConverterMode = 0;
            DeleteXcs = true;
            UseEdgeMachineOverdim = true;
            MinAreaFormattingLeaveThk = 1;
            MinThkFormattingDouble = 99;

            SinkerHeight = 11;


            MultipleDrillingCanChangeWorkingSequence = true;

            // Path is fixed to a root folder on drive C; CreateDirectory makes it on every
            // defaults run and does not fail if the folder already exists.
            Path = "C:\\Maestro\\";
            ConvertSpecialChars = true;

            //All around paths
            Directory.CreateDirectory(Path);
            // Path.Combine joins the special folder with the fixed subfolders; the converter path
            // is built under Program Files, and the tool path under the user's Personal
            // (Documents) folder, ending in "Tlgx".
            PathConvertor = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),"SCM Group", "Maestro");
            PathTools = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SCM Group", "Maestro", "Tlgx");
        }

        /// <summary>
        /// Seeds the tool lists so a fresh profile starts with one 18 mm router keyed "E001" and
        /// one saw of type X.
        /// </summary>
        internal override void AddDefaultTools()
        {
            Routers.Add(new Router("E001", "Dia 18 mm", 18));
            Saws.Add(new Saw(SawTypes.X, "066", 4, 120));
        }



    }
}
