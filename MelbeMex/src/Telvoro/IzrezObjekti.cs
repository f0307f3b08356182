/*
 * Defines two abstract bases for wall cuts. IzrezSubstMacBase owns a single CPlaceMac, Pmac, which
 * CalcPlaceMac overwrites on every call. InsertMacros and AddMcMacros each compute a placement and
 * pass Pmac straight on, so every insertion must follow its own CalcPlaceMac. IzrezObjBase instead
 * turns the outline Ppt into a prism and moves it along the wall.
 */
using System;
using AlsaZo;
using System.Windows.Forms;
using MelbeMex;
using VelraLin.LanguageSupport;
using VelraLin;
using System.ComponentModel;
using AdvProperyGridControl;
using ElvoRix;


namespace Telvoro {
    /// <summary>
    /// Izrez objekta, ki vstavlja še makro
    /// </summary>
    public abstract class IzrezSubstMacBase : IzrezBase {
        public IzrezSubstMacBase() : base() {
            Pmac = new CPlaceMac();
            Pmac.dcs = new CMat44();
            InsertMacro = true;
        }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public CPlaceMac Pmac { get; private set; }

        [DescriptionEx("Zrcalno"), CategoryEx("Osnovni podatki"), DisplayNameEx("Zrcalno")]
        [UseCheckBox()]
        public virtual bool Mirror { get; set; }

        [DisplayNameEx("Ime makra"), DescriptionEx("Ime makra")]
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryEx("Osnovni podatki")]
        public string MacName { get; set; }

        [CategoryEx("Osnovni podatki")]
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        [DescriptionEx("Ime makra 2"), DisplayNameEx("Ime makra 2")]
        public virtual string MacName2 { get; set; }

        [DescriptionEx("Vnos makra"), UseCheckBox(), DisplayNameEx("Vnos makra"), CategoryEx("Osnovni podatki")]
        public virtual bool InsertMacro {  get; set; }

        /// <summary>
        /// Resets the factors and dcs, then starts from EcsSubst.Origin in wall coordinates. Only
        /// one of the two branches adds Width to x: Mirror without Opposite, or Opposite without
        /// Mirror for types other than Voda. Example: with Width 800, Odmik2 20 and only Opposite
        /// set, x grows by 800, y grows by 20, and dcs turns by 180°.
        /// </summary>
        protected virtual void CalcPlaceMac(CMat44 ecs, double dodX) {
            CPoint3D origin = new CPoint3D();

            Pmac.fac = 1;
            Pmac.yfac = 1;
            Pmac.zfac = 1;
            Pmac.dcs.SetToIdentity();

            origin = EcsSubst.Origin;
            if(Mirror) {
                Pmac.fac *= -1;
                Pmac.yfac *= -1;
                Pmac.zfac *= -1;
                Pmac.dcs.mat[2, 2] = -1;
                if(!Opposite)
                    origin.x += Width;
            }
            if(Opposite) {
                if (!Mirror && Type != IzreziTypes.Voda)
                    origin.x += Width;
                origin.y += Odmik2;
                Pmac.dcs.RotateAxisZ(Math.PI);
            } else
                origin.y -= Odmik2;
            origin.x += dodX;
            // Maps the local point through ecs, adds the ecs origin and the room macro position,
            // then turns dcs by the angle of the wall's X axis in the XY plane.
            CPoint3D dpt = (ecs * origin.ToVector3D()).ToPoint3D();
            Pmac.dpt = ecs.Origin + dpt;
            Pmac.dpt += Room.Mac3D.Position;
            Pmac.dcs.RotateAxisZ(ecs.VectorX.AngleOfVector_XY());
            Pmac.flags = PlaceMacFlags.BlockZ | PlaceMacFlags.BlockY | PlaceMacFlags.SetZ;

        }

        /// <summary>
        /// Does nothing when InsertMacro is false, and skips empty names. For Voda, two extra
        /// MacName2 copies are placed at ±(Width/2 − Height/2); Width 300 and Height 50 give −125
        /// and +125.
        /// </summary>
        internal void InsertMacros(CMegaObj3D wall, uint idPrev) {
            if(!InsertMacro)
                return;
            CalcPlaceMac(wall.ecs, 0);
            if(!string.IsNullOrEmpty(MacName))
                AlsaZo.Macro.InsertMacro(MacName, null, null, Pmac, idPrev);
            if(Type == IzreziTypes.Voda) {
                CalcPlaceMac(wall.ecs, -Width / 2 + Height / 2);
                if(!string.IsNullOrEmpty(MacName2))
                    AlsaZo.Macro.InsertMacro(MacName2, null, null, Pmac, idPrev);
                CalcPlaceMac(wall.ecs, Width / 2 - Height / 2);
                if(!string.IsNullOrEmpty(MacName2))
                    AlsaZo.Macro.InsertMacro(MacName2, null, null, Pmac, idPrev);
            }
        }

        internal void AddMcMacros(CMegaObj3D obj, ElvoRix.Macro3D mac) {
            if(mac is Wall) {
                CalcPlaceMac(obj.ecs, 0);
            }
            else if(mac is Top) {
                Top top = mac as Top;
                // Top placement starts from the first item of Wall, then tilts by π/2 minus the
                // angle between the body Z axis and vertical. At 30° this turns 60°, and DebStropa
                // is divided by cos 30°, about 1.155 times, before KolencniZid is added.
                CalcPlaceMac(Wall.Items[0].ecs, 0);
                var bt = obj.GetBodyTransform();
                var angle = Math.Acos(Math.Abs(bt.VectorZ.z));
                Pmac.dcs.RotateAxisRelX(Math.PI/2 - angle);
                Pmac.dpt.z = top.KolencniZid + Room.DebStropa / Math.Cos(angle);
            }
            else
                return;
            // Reached only for Wall or Top. Unlike InsertMacros, this path does not check
            // InsertMacro or empty names before adding.
            mac.AddMCmacro(MacName, Pmac, 0, 0, 0, 0, 0);
            if(Type == IzreziTypes.Voda) {
                CalcPlaceMac(obj.ecs, -Width / 2 + Height / 2);
                mac.AddMCmacro(MacName2, Pmac, 0, 0, 0, 0, 0);
                CalcPlaceMac(obj.ecs, Width / 2 - Height / 2);
                mac.AddMCmacro(MacName2, Pmac, 0, 0, 0, 0, 0);
            }
        }
    }


    /// <summary>
    /// Base class for all cuts that can be inserted in wall that produce one 3D object. (Radiators, claddings and chimneys)
    /// </summary>
    public abstract class IzrezObjBase : IzrezBase {
        [DescriptionEx("Debelina"), CategoryEx("Osnovni podatki"), DisplayNameEx("Debelina")]
        public double Debelina { get; set; }
   

        /// <summary>
        /// Makes a 3D object from polygon that were defined
        /// </summary>
        /// <returns></returns>
        public CMegaObj3D GetObject3D(CMegaObj3D wall) {
            // The prism depth is the room height for Dimnik; other types use Debelina, with the
            // sign set by Opposite. Returns null when CreatePrism does.
            double h;

            if(Type == IzreziTypes.Dimnik)
                h = Room.Visina;
            else if(Opposite)
                h = Debelina;
            else
                h = -Debelina;
            var obj = Obj3D.CreatePrism(Ppt, h, Ecs);
            if(obj == null)
                return null;
            if(Type == IzreziTypes.Dimnik)
                obj.attr.rgb = Room.ColTelvoro.Col;
            // With Side, the offset is measured from the far end: DolTelvoro 4000, Width 600 and
            // Odmik 200 give dx 3200.
            double dx = Side ? Wall.DolTelvoro - Width - Odmik : Odmik;
            // The object gets a clone of the wall ecs. It is then moved to the local point (dx,
            // GetOriginY(), OdmikT), shifted by Odmik2 in the same way CalcPlaceMac does.
            obj.ecs = wall.ecs.Clone();
            CPoint3D poz = new CPoint3D(dx, GetOriginY(), OdmikT);
            if(Opposite)
                poz.y += Odmik2;
            else
                poz.y -= Odmik2;
            CPoint3D origin = (obj.ecs * poz.ToVector3D()).ToPoint3D();
            obj.ecs.Origin += origin;
            return obj;
        }
    }
}
