/*
 * Describes a window cut whose upper corners can be trimmed. PrepareData builds the outline and,
 * once Wall is set, takes the cut depth from the wall. CalcPlaceMac scales the macro by the window
 * size. ToString writes the trims, MacName and Mirror in the order the string[] constructor reads
 * them.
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
    /// Okno v steni
    /// </summary>
    public class IzrezOkno : IzrezSubstMacBase {
        public IzrezOkno()
            : base() {
            Width = 800;
            Height = 1200;
            Odmik = 500;
            OdmikT = 950;
            MacName = Path.Combine(Global.Params.MacPath, @"Okna\Okno1.mac");
        }

        public IzrezOkno(string[] data)
            : base() {
            OdrSD = MtConvert.StrToFloat(data[0]);
            OdrVD = MtConvert.StrToFloat(data[1]);
            OdrSL = MtConvert.StrToFloat(data[2]);
            OdrVL = MtConvert.StrToFloat(data[3]);
            MacName = data[4];
            Mirror = MtConvert.StrToBool(data[5]);
        }

        [DescriptionEx("Odrez ŠD"), CategoryEx("Dodatni podatki"), DisplayNameEx("Odrez ŠD")]
        public virtual double OdrSD { get; set; }

        [CategoryEx("Dodatni podatki"), DisplayNameEx("Odrez VD"), DescriptionEx("Odrez VD")]
        public virtual double OdrVD { get; set; }

        [DescriptionEx("Odrez ŠL"), CategoryEx("Dodatni podatki"), DisplayNameEx("Odrez ŠL")]
        public virtual double OdrSL { get; set; }

        [DescriptionEx("Odrez VL"), CategoryEx("Dodatni podatki"), DisplayNameEx("Odrez VL")]
        public virtual double OdrVL { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override string MacName2 { get; set; }

        public override IzreziTypes Type { get { return IzreziTypes.Okno; } }

        /// <summary>
        /// Builds seven points, closed by repeating the first. OdrVL and OdrSL trim the upper left
        /// corner down and across, and OdrVD and OdrSD do the same for the upper right. With all
        /// four at 0, the outline is the full Width by Height rectangle with repeated corner
        /// points.
        /// </summary>
        public override void PrepareData() {
            Ppt.Clear();
            Ppt.Add(new CPolyPt(0, 0, 0));
            Ppt.Add(new CPolyPt(0, 0, Height - OdrVL));
            Ppt.Add(new CPolyPt(0, OdrSL, Height));
            Ppt.Add(new CPolyPt(0, Width - OdrSD, Height));
            Ppt.Add(new CPolyPt(0, Width, Height - OdrVD));
            Ppt.Add(new CPolyPt(0, Width, 0));
            Ppt.Add(new CPolyPt(0, 0, 0));
            // Without a Wall, only the outline is rebuilt; DebIzreza and the substitute ECS keep
            // their previous values.
            if (Wall != null) {
                DebIzreza = Math.Abs(Wall.DebTelvoro);
                CalcEcsSubst(false);
            }
        }

        protected override void CalcPlaceMac(CMat44 ecs, double dodX) {
            base.CalcPlaceMac(ecs, dodX);
            // These are multiplied, so the sign from Mirror is kept: Width 800 gives fac 0.8, or
            // −0.8 when mirrored.
            Pmac.fac *= Width / 1000;
            Pmac.zfac *= Height / 1000;
        }

        public override string ToString() {
            string str = base.ToString();
            str += MtConvert.FormatUni(OdrSD) + ";";
            str += MtConvert.FormatUni(OdrVD) + ";";
            str += MtConvert.FormatUni(OdrSL) + ";";
            str += MtConvert.FormatUni(OdrVL) + ";";
            str += MacName + ";";
            str += MtConvert.FormatUni(Mirror) + ";";
            return str;
        }
    }
}
