/*
 * Describes a rectangular wall cut whose macro is scaled to the cut's size. PrepareData rebuilds
 * the outline in Ppt and then calls CalcEcsSubst with the Sredina flag. The placement inherited
 * from IzrezSubstMacBase is adjusted in CalcPlaceMac. ToString writes Sredina and MacName in the
 * same order the string[] constructor reads them.
 */
using System;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.ComponentModel;
using System.IO;
using MelbeMex;
using VelraLin;
using AdvProperyGridControl;

namespace Telvoro {
    /// <summary>
    /// Class za elektriko v steni
    /// </summary>
    public class IzrezElektro : IzrezSubstMacBase {
        public IzrezElektro()
            : base() {
            Width = 60;
            Height = 60;
            DebIzreza = 60;
            Odmik = 1250;
            OdmikT = 1250;
            MacName = Path.Combine(Global.Params.MacPath, @"Elektrika\Stikalo1x.mac");
        }

        public IzrezElektro(string[] data)
            : base() {
            Sredina = MtConvert.StrToBool(data[0]);
            MacName = data[1];
        }

        [DisplayNameEx("Sredina"), DescriptionEx("Sredina"), UseCheckBox()]
        [CategoryEx("Dodatni podatki")]
        public bool Sredina { get; set; }

        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override string MacName2 { get; set; }

        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override bool Mirror { get; set; }

        public override IzreziTypes Type { get { return IzreziTypes.Elektro; } }


        /// <summary>
        /// Builds a closed five-point rectangle, Width by Height, whose last point repeats the
        /// first. Each call sets DebIzreza to 50, replacing the 60 set by the parameterless
        /// constructor.
        /// </summary>
        public override void PrepareData() {
            Ppt.Clear();
            Ppt.Add(new CPolyPt(0, 0, 0));
            Ppt.Add(new CPolyPt(0, 0, Height));
            Ppt.Add(new CPolyPt(0, Width, Height));
            Ppt.Add(new CPolyPt(0, Width, 0));
            Ppt.Add(new CPolyPt(0, 0, 0));
            DebIzreza = 50;
            CalcEcsSubst(Sredina);
        }

        protected override void CalcPlaceMac(CMat44 ecs, double dodX) {
            base.CalcPlaceMac(ecs, dodX);
            // These are assigned rather than multiplied, so they replace whatever base set,
            // including any sign from Mirror; Width 60 gives fac 0.06.
            Pmac.fac = Width / 1000;
            Pmac.zfac = Height / 1000;
        }

        public override string ToString() {
            string str = base.ToString();
            str += MtConvert.FormatUni(Sredina) + ";";
            str += MacName + ";";
            return str;
        }
    }

}
