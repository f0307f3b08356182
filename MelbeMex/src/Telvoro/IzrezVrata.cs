/*
 * Describes a door cut whose top is lowered by Vt, with the macro scaled to the door size and the
 * wall thickness. ToString writes Vt, MacName and Mirror in the order the string[] constructor
 * reads them.
 */
using System;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.ComponentModel;
using System.IO;
using MelbeMex;
using VelraLin;


namespace Telvoro {
    /// <summary>
    /// Vrata v steni
    /// </summary>
    public class IzrezVrata : IzrezSubstMacBase {
        public IzrezVrata() : base() {
            Width = 900;
            Height = 2100;
            Odmik = 150;
            MacName = Path.Combine(Global.Params.MacPath, @"Vrata\Vrata1.mac");
        }

        public IzrezVrata(string[] data) : base() {
            Vt = MtConvert.StrToFloat(data[0]);
            MacName = data[1];
            Mirror = MtConvert.StrToBool(data[2]);
        }

        /// <summary>
        /// Property za velikost loka
        /// </summary>
        [CategoryEx("Dodatni podatki"), DisplayNameEx("Višina loka"), DescriptionEx("Višina loka")]
        public double Vt { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override string MacName2 { get; set; }

        public override IzreziTypes Type { get { return IzreziTypes.Vrata; } }

        /// <summary>
        /// Vt lowers both upper corners and is passed as the first argument of the upper right
        /// point. Wall must be set before this runs, because DebIzreza comes from Wall.DebTelvoro.
        /// </summary>
        public override void PrepareData() {
            Ppt.Clear();
            Ppt.Add(new CPolyPt(0, 0, 0));
            Ppt.Add(new CPolyPt(0, 0, Height - Vt));
            Ppt.Add(new CPolyPt(Vt, Width, Height - Vt));
            Ppt.Add(new CPolyPt(0, Width, 0));
            Ppt.Add(new CPolyPt(0, 0, 0));
            DebIzreza = Math.Abs(Wall.DebTelvoro);
            CalcEcsSubst(false);
        }

        protected override void CalcPlaceMac(CMat44 ecs, double dodX) {
            base.CalcPlaceMac(ecs, dodX);
            // Divides by 1000, 200 and 2000: the default 900 by 2100 door in a wall 100 thick
            // gives 0.9, 0.5 and 1.05.
            Pmac.fac *= Width / 1000;
            Pmac.yfac *= Math.Abs(DebIzreza)/200;
            Pmac.zfac *= Height / 2000;
        }

        public override string ToString() {
            string str = base.ToString();
            str += MtConvert.FormatUni(Vt) + ";";
            str += MacName + ";";
            str += MtConvert.FormatUni(Mirror) + ";";
            return str;
        }




    }
}
