/*
 * Holds the Biesse CIX output options and implements ICncNesting. Its properties show in a
 * property grid under the Biesse category, some with DisplayNameEx and DescriptionEx labels.
 * SetDefaultSettings first takes the base defaults and then replaces the formatting and cutting
 * arc values and sets the multi-pass, pocket and formatting-area values. AddDefaultTools supplies
 * one router and one saw. ToString builds the label from the fixed name and the optional
 * Description.
 */
using System;
using System.ComponentModel;
using AdvProperyGridControl;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    public class CncSettingsBiesseCix : CncSettingsBase, ICncNesting
    {
        [DisplayNameEx( "Type" )]
        [Category( "Biesse" )]
        public BWtypes Type { get; set; }

        [DisplayNameEx( "SoleOrigin" )]
        [UseCheckBox]
        [Category( "Biesse" )]
        [DescriptionEx( "SoleOrigin" )]
        public bool SoleOrigin { get; set; }

        /// <summary>
        /// The description text is in Slovenian and is a plain Description rather than a
        /// DescriptionEx key: a large or deep hole is drilled in two or three passes, but through
        /// holes are not.
        /// </summary>
        [Category( "Biesse" )]
        [Description( "povrtavanje. če je velika ali globoka luknja, gre 2x ali 3x notri. ne velja za prebojne luknje." )]
        [DisplayNameEx( "MultiPassNum" )]
        public int MultiPassNum { get; set; }


        [Category( "Biesse" )]
        [DisplayNameEx( "MultiPassDia" )]
        public double MultiPassDia { get; set; }

        [DisplayNameEx( "MultiPassDepth" )]
        [Category( "Biesse" )]
        public double MultiPassDepth { get; set; }

        [UseCheckBox]
        [Category( "Biesse" )]
        public bool YOffsetNeg { get; set; }

        [Category( "Biesse" )]
        public double MaxField_5_8 { get; set; }

        [Category( "Biesse" )]
        public double MaxField_9_12 { get; set; }

        [Category( "Biesse" )]
        [UseCheckBox]
        public bool Nesting { get; set; }

        [UseCheckBox]
        [Category( "Biesse" )]
        [DisplayNameEx( "UseEdgeMachineOverdim" )]
        [DescriptionEx( "UseEdgeMachineOverdim" )]
        public bool UseEdgeMachineOverdim { get; set; }

        [Category( "Biesse" )]
        [DisplayNameEx( "MinAreaFormattingDouble" )]
        [DescriptionEx( "MinAreaFormattingDouble" )]
        public double MinAreaFormattingDouble { get; set; }

        [DescriptionEx( "MinAreaFormattingLeave" )]
        [DisplayNameEx( "MinAreaFormattingLeave" )]
        [Category( "Biesse" )]
        public double MinAreaFormattingLeave { get; set; }

        [DescriptionEx( "MinAreaFormattingLeaveThk" )]
        [Category( "Biesse" )]
        [DisplayNameEx( "MinAreaFormattingLeaveThk" )]
        public double MinAreaFormattingLeaveThk { get; set; }

        [DisplayNameEx( "MinThkFormattingDouble" )]
        [DescriptionEx( "MinThkFormattingDouble" )]
        [Category( "Biesse" )]
        public double MinThkFormattingDouble { get; set; }

        [Category( "Biesse" )]
        [DisplayNameEx( "SandwichConnHolesDia" )]
        [DescriptionEx( "SandwichConnHolesDia" )]
        public double SandwichConnHolesDia { get; set; }

        [Category( "Biesse" )]
        public double GOU { get; set; }

        [Category( "Biesse" )]
        public int SHP { get; set; }

        [Category( "Biesse" )]
        public int SHT { get; set; }

        [Category( "Biesse" )]
        public string CustStr { get; set; }

        [DescriptionEx( "PocketWSP" )]
        [Category( "Biesse" )]
        [DisplayNameEx( "PocketWSP" )]
        public double PocketWSP { get; set; }

        [Category( "Biesse" )]
        [DisplayNameEx( "PocketDSP" )]
        [DescriptionEx( "PocketDSP" )]
        public double PocketDSP { get; set; }



        public CncSettingsBiesseCix()
        {
        }

        /// <summary>
        /// A Description of "Shop" gives "Biesse CIX - Shop", and a null or empty Description gives
        /// just "Biesse CIX".
        /// </summary>
        public override string ToString()
        {
            string ret = "Biesse CIX";
            if( !string.IsNullOrEmpty( Description ) )
            {
                ret += " - ";
                ret += Description;
            }
            return ret;
        }

        internal override void SetDefaultSettings()
        {
            // The base defaults are set first, so every assignment below overrides any value the
            // base class gave the same property.
            base.SetDefaultSettings();

            // Formatting and cutting share the same arc values: radius 200, overlap 10, angle 45.
            this.FormattingArcRad = 200;
            this.FormattingOverlap = 10;
            this.FormattingArcAngle = 45;
            this.FormOpenArcRad = 200;
            this.FormOpenArcAngle = 45;

            this.CuttingArcRad = 200;
            this.CuttingOverlap = 10;
            this.CuttingArcAngle = 45;

            

            // One pass, and the diameter and depth limits are set to 9999.9, far above any normal
            // hole.
            this.MultiPassNum = 1;
            this.MultiPassDia = 9999.9;
            this.MultiPassDepth = 9999.9;

            // GOU, SHT and SHP are only given numbers here, and nothing in this class uses them.
            this.GOU = 0.3;
            this.SHT = 1;
            this.SHP = 3;

            // Only UseEdgeMachineOverdim, MinAreaFormattingLeaveThk and MinThkFormattingDouble get
            // new defaults. The other formatting-area values and PocketWSP keep whatever the base
            // class or the type default gives them.
            this.UseEdgeMachineOverdim = true;
            this.MinAreaFormattingLeaveThk = 1.0;
            this.MinThkFormattingDouble = 99;

            this.PocketDSP = 400;
        }

        internal override void AddDefaultTools()
        {
            // One 18 mm router is added under the key DIA18, and one X-type saw under the name
            // LAMA120.
            Routers.Add( new Router("DIA18", "Dia 18 mm", 18) );
            Saws.Add( new Saw( SawTypes.X, "LAMA120", 4, 120 ) );
        }
    }
}
