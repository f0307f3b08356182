/*
 * Describes a cladding panel on a wall as a Width by Height rectangle. GetObject3D in the base
 * class extrudes it by -Debelina, or by +Debelina when Opposite is set.
 */
using System;
using AlsaZo;
using VelraLin.LanguageSupport;
using MelbeMex;
using VelraLin;

namespace Telvoro {
    /// <summary>
    /// Obloga na steno.
    /// </summary>
    public class IzrezObloga : IzrezObjBase {
        public IzrezObloga() : base() { }

        /// <summary>
        /// data[0] is the thickness that ToString writes after the base fields.
        /// </summary>
        public IzrezObloga(string[] data) : base() {
            Debelina = MtConvert.StrToFloat(data[0]);
        }

        public override IzreziTypes Type { get { return IzreziTypes.Obloga; } }

        /// <summary>
        /// Prepares the pointlist for object
        /// </summary>
        public override void PrepareData() {
            Ppt.Clear();
            Ppt.Add(new CPolyPt(0, 0, 0));
            Ppt.Add(new CPolyPt(0, 0, Height));
            Ppt.Add(new CPolyPt(0, Width, Height));
            Ppt.Add(new CPolyPt(0, Width, 0));
            Ppt.Add(new CPolyPt(0, 0, 0));
            // The negative depth matches the default-side extrusion, so Debelina 20 gives a depth
            // of -20.
            DebIzreza = -Debelina;
            CalcEcsSubst(false);
        }

        public override string ToString() {
            string str = base.ToString();
            str += MtConvert.FormatUni(Debelina) + ";";
            return str;
        }    
    }
}
