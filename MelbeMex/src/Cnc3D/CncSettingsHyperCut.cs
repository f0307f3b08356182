/*
 * Holds the machine settings for HyperCut output, edited through a property grid in which every
 * option declared here is grouped under the HyperCut category, and all of them except Nesting
 * carry display-name and description attributes keyed by the property's own name.
 * SetDefaultSettings layers HyperCut-specific values over the base defaults. AddDefaultTools fills
 * the drill and router lists. ToString supplies the label shown for this settings set.
 */
using AdvProperyGridControl;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;

namespace Cnc3D
{
    public class CncSettingsHyperCut : CncSettingsBase, ICncNesting
    {

        /// <summary>
        /// The only option here without DisplayNameEx and DescriptionEx attributes.
        /// </summary>
        [UseCheckBox]
        [Category("HyperCut")]
        public bool Nesting { get; set; }

        [DescriptionEx("UseEdgeMachineOverdim")]
        [DisplayNameEx("UseEdgeMachineOverdim")]
        [UseCheckBox]
        [Category("HyperCut")]
        public bool UseEdgeMachineOverdim { get; set; }

        [DescriptionEx("MinAreaFormattingDouble")]
        [DisplayNameEx("MinAreaFormattingDouble")]
        [Category("HyperCut")]
        public double MinAreaFormattingDouble { get; set; }
        [DescriptionEx("MinAreaFormattingLeave")]
        [DisplayNameEx("MinAreaFormattingLeave")]
        [Category("HyperCut")]
        public double MinAreaFormattingLeave { get; set; }
        [DescriptionEx("MinAreaFormattingLeaveThk")]
        [DisplayNameEx("MinAreaFormattingLeaveThk")]
        [Category("HyperCut")]
        public double MinAreaFormattingLeaveThk { get; set; }
        [DescriptionEx("MinThkFormattingDouble")]
        [DisplayNameEx("MinThkFormattingDouble")]
        [Category("HyperCut")]
        public double MinThkFormattingDouble { get; set; }
        [DescriptionEx("SandwichConnHolesDia")]
        [DisplayNameEx("SandwichConnHolesDia")]
        [Category("HyperCut")]
        public double SandwichConnHolesDia { get; set; }

        [DescriptionEx("PneumaticHood")]
        [DisplayNameEx("PneumaticHood")]
        [UseCheckBox]
        [Category("HyperCut")]
        public bool PneumaticHood { get; set; }

        [DescriptionEx("WriteDxf")]
        [DisplayNameEx("WriteDxf")]
        [UseCheckBox]
        [Category("HyperCut")]
        public bool WriteDxf { get; set; }

        public CncSettingsHyperCut()
        {
        }

        public override string ToString()
        {
            string s = "HyperCut";
            if (!String.IsNullOrEmpty(Description))
            {
                s += " - ";
                s += Description;
            }
            return s;
        }

        internal override void SetDefaultSettings()
        {
            // The base defaults run first, so every assignment below overrides whatever value the
            // base set for the same member.
            base.SetDefaultSettings();
            HolesFilter = HoleFilters.WithoutHorizontal;
            // The diameter 8 entry is seeded only into an empty list, so existing entries are kept
            // and repeated calls never add it twice.
            if (HorDiameters.Count == 0)
            {
                HorDiameters.Add(new Diameter(8));
            }
            ConvertSpecialChars = true;
            UseEdgeMachineOverdim = true;
            MinAreaFormattingLeaveThk = 1.0;
            MinThkFormattingDouble = 99;
            NutFalzExtension = 7;
            FalzLeadInDist = 0.0;
            FormattingDep = 0.1;
            CuttingDep = 0.1;
            FormattingArcRad = 500;
            FormattingOverlap = 10.0;
            FormattingArcAngle = 15.0;
            CuttingArcRad = 250.0;
            CuttingOverlap = 5.0;
            CuttingArcAngle = 45.0;
        }

        internal override void AddDefaultTools()
        {
            // Clearing first means the drill list ends up holding exactly these five entries,
            // whatever it held before.
            Drills.Clear();
            Drills.Add(new Drill(3, "N", "3", 12000, 4500));
            Drills.Add(new Drill(5, "N", "5", 12000, 4500));
            Drills.Add(new Drill(8, "N", "8", 12000, 4000));
            Drills.Add(new Drill(10, "N", "10", 12000, 4000));
            Drills.Add(new Drill(35, "N", "4", 12000, 3000));

            // The router list is not cleared here, so these two entries are added after whatever
            // it already holds.
            Routers.Add(new Router("1", "Nesting 12 mm", 12.0, 18000.0, 3000.0, 900.0));
            Routers.Add(new Router("6", "Dia 8 mm", 8.0, 18000.0, 3600.0, 1200.0));
        }
    }
}
