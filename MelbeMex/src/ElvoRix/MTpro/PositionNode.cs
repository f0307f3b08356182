/*
 * Complex node that carries the W, D, H, Info and MirXY parameters and reports its X, Y, Z and Phi
 * from MTproMac, giving 0 for each when MTproMac is null. Its origin and rotation are always zero
 * vectors, and Init starts the LastEid counter at 1.
 */
using AlsaZo;
using System.Xml.Serialization;
using VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class PositionNode : ComplexNode
	{
        public override int ImageIndex { get { return 0; } }

        /// <summary>
        /// Not stored parameters: each read goes to MTproMac, and the values are excluded from XML.
        /// </summary>
        [XmlIgnore]
        public double X { get { return MTproMac == null ? 0 : MTproMac.Position.x; } }
        [XmlIgnore]
        public double Y { get { return MTproMac == null ? 0 : MTproMac.Position.y; } }
        [XmlIgnore]
        public double Z { get { return MTproMac == null ? 0 : MTproMac.Position.z; } }
        [XmlIgnore]
        public double Phi { get { return MTproMac == null ? 0 : MTproMac.Phi; } }
        [XmlIgnore]
        public ParFloat W { get { return Parameters.Get<ParFloat>("W"); } }
        [XmlIgnore]
        public ParFloat D { get { return Parameters.Get<ParFloat>("D"); } }
        [XmlIgnore]
        public ParFloat H { get { return Parameters.Get<ParFloat>("H"); } }
        [XmlIgnore]
        public ParString Info { get { return Parameters.Get<ParString>("Info"); } }
        [XmlIgnore]
        public ParFloat MirXY { get { return Parameters.Get<ParFloat>("MirXY"); } }

        public PositionNode() : base() { Init(); }
        public PositionNode(string name) : base(name) { Init(); }
        /// <summary>
        /// The sizes are assigned after Init, because Init registers W, D and H with 0.
        /// </summary>
        public PositionNode(string name, double wid, double dep, double hig) : base(name)
        {
            Init();

            W.Value = wid;
            D.Value = dep;
            H.Value = hig;
        }

        protected override void Init()
        {
            // Starting at 1 keeps handed-out Eids nonzero, since SetEInfoGetThk treats an Eid of 0
            // as unassigned.
            LastEid = 1;

            Parameters.Add(new ParFloat("W", false, LangSupp.MTpro.LoadString("W", "Širina"), 0));
            Parameters.Add(new ParFloat("D", false, LangSupp.MTpro.LoadString("D", "Globina"), 0));
            Parameters.Add(new ParFloat("H", false, LangSupp.MTpro.LoadString("H", "Višina"), 0));
            Parameters.Add(new ParString("Info", LangSupp.MTpro.LoadString("Info", "Info"), ""));
            // Registered with the same two-choice caption as Vipl.
            Parameters.Add(new ParFloat("MirXY", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("MirXY", "Zrcaljenje v XY"), 0));
        }

        /// <summary>
        /// Fixed zero origin and rotation.
        /// </summary>
        public override CVector3D GetOrigin() { return new CVector3D(0, 0, 0); }
        public override CVector3D GetRotation() { return new CVector3D(0, 0, 0); }
    }
}
