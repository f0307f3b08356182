/*
 * Describes a prism element extruded from the polygon points in the Ppt parameter with thickness
 * T. GetMegacadObject refreshes ElemEcs, builds the prism, then derives L and W from the polygon's
 * bounding rectangle through SetLW so that the zero-size check can apply.
 */
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class PrismNode : ElementNode
    {
        public override int ImageIndex { get { return 5; } }
        /// <summary>
        /// Točke poligona (lista visin TAU, ki opisuje točke)
        /// </summary>
        [XmlIgnore]
        public ParPpt Ppt { get { return Parameters.Get<ParPpt>("Ppt"); } }

        public PrismNode() { }
        public PrismNode(string name) : base(name) { }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public PrismNode(PrismNode node) : base(node) { }

        public override NodeObject Clone()
        {
            return new PrismNode(this);
        }

        protected override void Init()
        {
            base.Init();
            Parameters.Add(new ParPpt("Ppt", LangSupp.MTpro.LoadString("Ppt", "Točke črtovja")));
        }

        public override void InitializeEcs()
        {
            double h = T.Value;

            // The base orientation comes from Matrix4x4.GetKs; only desno_spodaj gets an extra
            // offset of T along x, for example T=18 gives Move(18, 0, 0).
            ElemEcs = Matrix4x4.GetKs(Ks.ValueInt);

            if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.desno_spodaj))
                ElemEcs.Move(h, 0, 0);

            ElemEcs.RotateAxisX(MtConvert.DegToRad(Rx.Value));
            ElemEcs.RotateAxisY(MtConvert.DegToRad(Ry.Value));
            ElemEcs.RotateAxisZ(MtConvert.DegToRad(Rz.Value));

            ElemEcs.Move(X.Value, Y.Value, Z.Value);
        }

        public override CMegaObj3D GetMegacadObject()
        {
            if (!Act.ValueBool)
                return null;

            InitializeEcs();

            // The prism is built before SetLW, so L and W are checked after creation and the
            // object is dropped when L, W or T is zero.
            CMegaObj3D obj = Obj3D.CreatePrism(Ppt.ToList(), T.Value, ElemEcs);
            SetLW();

            if (L.Value * W.Value * T.Value == 0)
                return null;

            return obj;
        }

        /// <summary>
        /// Nastavi L in W glede na gabarite, izracun pa v megacadu
        /// </summary>
        public void SetLW()
        {
            // Any exception is swallowed, and when CreateEntity fails nothing is set, so L and W
            // may keep their previous values.
            try
            {
                CMegaPolyLine p = new CMegaPolyLine();
                p.ppt = Ppt.ToList().ToArray();
                if (p.CreateEntity())
                {
                    // L and W become the width and height of the polyline's bounding rectangle,
                    // for example corners (0,0) and (120,80) give L=120, W=80; the temporary
                    // entity is deleted afterwards.
                    CMegaRect r = Megacad.Call.GetElmRec(new uint[] { p.id });

                    L.Value = r.pntUpperRight.x - r.pntLowerLeft.x;
                    W.Value = r.pntUpperRight.y - r.pntLowerLeft.y;

                    p.Delete();
                }
            }
            catch
            {
            }
        }
    }
}
