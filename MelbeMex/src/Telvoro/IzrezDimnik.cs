/*
 * Describes a chimney built into a wall. PrepareData outlines it as Width along the wall and
 * Debelina deep. GetObject3D in the base class extrudes that outline by the room height and gives
 * it the room colour.
 */
using System;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.ComponentModel;
using MelbeMex;
using VelraLin;

namespace Telvoro {
    /// <summary>
    /// Dimnik v steni
    /// </summary>
    public class IzrezDimnik : IzrezObjBase {
        public IzrezDimnik() : base() { }

        /// <summary>
        /// Reads Debelina from data[0], which is the field ToString appends after the base fields,
        /// so the two must stay in step.
        /// </summary>
        public IzrezDimnik(string[] data) : base() {
            Debelina = MtConvert.StrToFloat(data[0]);
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override double Height { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override double OdmikT { get; set; }

        public override IzreziTypes Type { get { return IzreziTypes.Dimnik; } }

        /// <summary>
        /// Prepares the pointlist for object
        /// </summary>
        public override void PrepareData() {
            Ppt.Clear();
            Ppt.Add(new CPolyPt(0, 0, 0));
            // The outline lies in the Y/Z plane, with Y running along Width and Z going down to
            // -Debelina. A chimney 400 wide and 250 deep spans Y 0 to 400 and Z 0 to -250, and the
            // last point repeats the first to close the outline.
            Ppt.Add(new CPolyPt(0, 0, -Debelina));
            Ppt.Add(new CPolyPt(0, Width, -Debelina));
            Ppt.Add(new CPolyPt(0, Width, 0));
            Ppt.Add(new CPolyPt(0, 0, 0));
            Ecs.SetToIdentity();
            CalcEcsSubst(false);
            // The cut depth is the room height rather than Debelina, which matches the extrusion
            // height GetObject3D uses for chimneys.
            DebIzreza = Room.Visina;
        }

        public override string ToString() {
            string str = base.ToString();
            str += MtConvert.FormatUni(Debelina) + ";";
            return str;
        }
    }
}
