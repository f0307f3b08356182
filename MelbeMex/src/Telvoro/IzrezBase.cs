using System;
using System.Collections.Generic;
using System.ComponentModel;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Telvoro {
    /// <summary>
    /// Base of all cuts in a wall or ceiling (doors, windows, sockets, radiators, ...). The outline
    /// Ppt lies in its own x-y plane (x along the wall, y up); Ecs stands it up in the wall and
    /// EcsSubst moves it to its place in wall coordinates (x along the wall from its start, y
    /// across the wall's thickness, z up from the floor).
    /// </summary>
    public abstract class IzrezBase {
        /// <summary>
        /// A new cut stands upright: Ecs turns the outline's y axis to z, so the prism of depth
        /// DebIzreza runs across the wall (towards -y).
        /// </summary>
        public IzrezBase() {
            Ppt = new List<CPolyPt>();
            Ecs = new CMat44();
            Ecs.SetToIdentity();
            Ecs.RotateAxisX(Math.PI / 2);
            EcsSubst = new CMat44();
            EcsSubst.SetToIdentity();
        }

        /// <summary>
        /// Room the cut belongs to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public Room Room { get; set; }

        /// <summary>
        /// Wall the cut lies in (for a ceiling cut the wall its offsets are measured on).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public Wall Wall { get; set; }

        [DescriptionEx("Širina"), CategoryEx("Osnovni podatki"), DisplayNameEx("Širina")]
        public double Width { get; set; }

        [DescriptionEx("Višina"), CategoryEx("Osnovni podatki"), DisplayNameEx("Višina")]
        public virtual double Height { get; set; }

        /// <summary>
        /// Distance from the wall's start (with Side from its end) to the cut.
        /// </summary>
        [DescriptionEx("Odmik"), CategoryEx("Osnovni podatki"), DisplayNameEx("Odmik")]
        public double Odmik { get; set; }

        /// <summary>
        /// Height of the cut's lower edge above the floor.
        /// </summary>
        [DescriptionEx("Odmik od tal"), CategoryEx("Osnovni podatki"), DisplayNameEx("Odmik od tal")]
        public virtual double OdmikT { get; set; }

        /// <summary>
        /// Distance of the cut from the wall's face, across the wall.
        /// </summary>
        [DescriptionEx("Odmik od stene"), CategoryEx("Osnovni podatki"), DisplayNameEx("Odmik od stene")]
        public virtual double Odmik2 { get; set; }

        /// <summary>
        /// The cut is on the wall's other face.
        /// </summary>
        [DescriptionEx("Nasprotna stran"), CategoryEx("Osnovni podatki"), DisplayNameEx("Nasprotna stran")]
        [AdvProperyGridControl.UseCheckBox()]
        public virtual bool Opposite { get; set; }

        /// <summary>
        /// Odmik counts from the wall's end instead of its start (the half of the wall that was
        /// clicked).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool Side { get; set; }

        [Browsable(false)]
        public abstract IzreziTypes Type { get; }

        /// <summary>
        /// Depth of the cut's prism.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public double DebIzreza { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public List<CPolyPt> Ppt { get; private set; }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public CMat44 Ecs { get; private set; }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public CMat44 EcsSubst { get; private set; }

        /// <summary>
        /// An existing cut is being edited.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool EditMode { get; set; }

        /// <summary>
        /// Builds the outline (Ppt), the depth (DebIzreza) and the placement (EcsSubst).
        /// </summary>
        public abstract void PrepareData();

        /// <summary>
        /// The face of the wall the cut starts from: the face at the larger y, or with Opposite
        /// the other one. Objects (radiators, ...) stand outside that face.
        /// </summary>
        protected double GetOriginY() {
            double deb = Wall == null ? 0 : Wall.DebTelvoro;
            return Opposite ? Math.Min(0, deb) : Math.Max(0, deb);
        }

        /// <summary>
        /// Places the cut in wall coordinates: x at Odmik from the wall's start (with Side from
        /// its end), z at OdmikT, y on the face the cut starts from. With centre, Odmik and OdmikT
        /// give the cut's centre instead of its lower left corner. A cut from the other face is
        /// moved by its depth, so that its prism (running towards -y) lies inside the wall.
        /// </summary>
        protected void CalcEcsSubst(bool centre) {
            double x = Side && Wall != null ? Wall.DolTelvoro - Width - Odmik : Odmik;
            double z = OdmikT;
            if (centre) {
                x -= Width / 2;
                z -= Height / 2;
            }
            double y = GetOriginY();
            if (Opposite)
                y += Math.Abs(DebIzreza);
            EcsSubst.SetToIdentity();
            EcsSubst.Move(x, y, z);
        }

        /// <summary>
        /// The cut as stored in the wall's macro info: type, the common values and the wall's
        /// name, each followed by ';'; subclasses append their own values.
        /// </summary>
        public override string ToString() {
            string str = ((int)Type).ToString() + ";";
            str += MtConvert.FormatUni(Width) + ";";
            str += MtConvert.FormatUni(Height) + ";";
            str += MtConvert.FormatUni(Odmik) + ";";
            str += MtConvert.FormatUni(OdmikT) + ";";
            str += MtConvert.FormatUni(Odmik2) + ";";
            str += MtConvert.FormatUni(Opposite) + ";";
            str += MtConvert.FormatUni(Side) + ";";
            str += (Wall == null ? "" : Wall.name) + ";";
            return str;
        }

        /// <summary>
        /// Number of values ToString writes before a subclass's own.
        /// </summary>
        private const int CommonFields = 9;

        /// <summary>
        /// Reads a cut written by ToString. Without a wall (ceiling cuts) the wall is looked up
        /// by its stored name among the room's main walls; until that is possible it is a
        /// placeholder that carries only the name.
        /// </summary>
        public static IzrezBase GetFromString(string data, Room room, Wall wall) {
            string[] param = data.Split(';');
            string[] own = new string[Math.Max(0, param.Length - CommonFields)];
            Array.Copy(param, Math.Min(CommonFields, param.Length), own, 0, own.Length);

            IzrezBase izrez;
            switch ((IzreziTypes)MtConvert.StrToInt(param[0])) {
                case IzreziTypes.Vrata:
                    izrez = new IzrezVrata(own);
                    break;
                case IzreziTypes.Okno:
                    izrez = new IzrezOkno(own);
                    break;
                case IzreziTypes.Elektro:
                    izrez = new IzrezElektro(own);
                    break;
                case IzreziTypes.Voda:
                    izrez = new IzrezVoda(own);
                    break;
                case IzreziTypes.Radiator:
                    izrez = new IzrezRadiator(own);
                    break;
                case IzreziTypes.Obloga:
                    izrez = new IzrezObloga(own);
                    break;
                case IzreziTypes.Dimnik:
                    izrez = new IzrezDimnik(own);
                    break;
                case IzreziTypes.StresnoOkno:
                    izrez = new IzrezStresnoOkno(own);
                    break;
                default:
                    throw new NotSupportedException("Izrez type not supported!");
            }

            izrez.Width = MtConvert.StrToFloat(param[1]);
            izrez.Height = MtConvert.StrToFloat(param[2]);
            izrez.Odmik = MtConvert.StrToFloat(param[3]);
            izrez.OdmikT = MtConvert.StrToFloat(param[4]);
            izrez.Odmik2 = MtConvert.StrToFloat(param[5]);
            izrez.Opposite = MtConvert.StrToBool(param[6]);
            izrez.Side = MtConvert.StrToBool(param[7]);
            izrez.Room = room;
            if (wall == null) {
                string wallName = param[8];
                if (room != null && room.MainWalls != null)
                    wall = room.MainWalls.FindWall(wallName);
                if (wall == null) {
                    wall = new Wall();
                    wall.name = wallName;
                }
            }
            izrez.Wall = wall;
            return izrez;
        }
    }
}
