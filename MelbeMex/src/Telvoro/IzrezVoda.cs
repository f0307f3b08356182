/*
 * Describes a water cut made of three small outlines, one at the centre and one at each end of
 * Width. InsertMacros places two MacName2 macros at the ends. The base CalcPlaceMac is used
 * unchanged, so these macros are not scaled.
 */
using System;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.ComponentModel;
using MelbeMex;
using VelraLin;
using ElvoRix;

namespace Telvoro {
    public class IzrezVoda : IzrezSubstMacBase {
        public IzrezVoda() : base() {
        }

        public IzrezVoda(string[] data) : base() {
            MacName = data[0];
            MacName2 = data[1];
        }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double Height { get; set; }

        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override bool Mirror { get; set; }

        public override IzreziTypes Type { get { return IzreziTypes.Voda; } }

        /// <summary>
        /// Height is forced to 50 on each call. Each group after the first starts with CPolyPt.Jump
        /// and spans Height in the second coordinate; Width 300 gives groups at −25..25, −150..−100
        /// and 100..150.
        /// </summary>
        public override void PrepareData() {
            Height = 50;
            Ppt.Clear();
            Ppt.Add(new CPolyPt(0, - Height / 2, 0));
            Ppt.Add(new CPolyPt(Height / 2, Height / 2, 0));
            Ppt.Add(new CPolyPt(Height / 2, -Height / 2, 0));

            Ppt.Add(new CPolyPt(CPolyPt.Jump, -Width / 2, 0));
            Ppt.Add(new CPolyPt(Height / 2, - Width / 2 + Height, 0));
            Ppt.Add(new CPolyPt(Height / 2, -Width / 2, 0));

            Ppt.Add(new CPolyPt(CPolyPt.Jump, Width / 2 - Height, 0));
            Ppt.Add(new CPolyPt(Height / 2, Width / 2, 0));
            Ppt.Add(new CPolyPt(Height / 2, Width / 2 - Height, 0));

            DebIzreza = 50;
            // CalcEcsSubst sees Width 0 because the groups are already centred on 0. Width is then
            // restored, since InsertMacros uses it for the end offsets.
            var width = Width;
            Width = 0;
            CalcEcsSubst(false);
            Width = width;
        }

        public override string ToString() {
            string str = base.ToString();
            str += MacName + ";";
            str += MacName2 + ";";
            return str;
        }
    }
}
