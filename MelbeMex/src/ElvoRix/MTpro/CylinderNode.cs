/*
 * Produces a solid cylinder from the node's Dia and Dep parameters. GetMegacadObject checks
 * activity, may take Dep from T, builds the placement matrix in InitializeEcs, and passes that
 * matrix with the radius to the cylinder factory. InitializeEcs must run after Dep is final,
 * because it centres the cylinder using half of Dep.
 */
using MelbeMex;
using AlsaZo;
using VelraLin;
using System.Xml.Serialization;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class CylinderNode : ElementNode
    {
        public override int ImageIndex { get { return 7; } }
        [XmlIgnore]
        public ParFloat Dia { get { return Parameters.Get<ParFloat>("Dia"); } }
        [XmlIgnore]
        public ParFloat Dep { get { return Parameters.Get<ParFloat>("Dep"); } }


        public CylinderNode()
            : base()
        {

        }

        public CylinderNode(string name)
            : base(name)
        {
        }

        public CylinderNode(CylinderNode node)
            : base(node)
        {

        }

        public override NodeObject Clone()
        {
            return new CylinderNode(this);
        }

        protected override void Init()
        {
            base.Init();
            // Dia is a diameter; GetMegacadObject halves it to get the radius.
            Parameters.Add(new ParFloat("Dia", false, LanguageSupport.LangSupp.MTpro.LoadString("Dia", "Premer"), 0));
            Parameters.Add(new ParFloat("Dep", true, LanguageSupport.LangSupp.MTpro.LoadString("Dep", "Globina"), 0));
        }

        public override void InitializeEcs()
        {
            double d = Dep.Value;

            // Opposite Ks pairs (1/6, 2/4, 3/5) share one axis; the move centres the cylinder on
            // its depth, e.g. Dep 18 shifts by 9. Any other Ks is treated like Ks 1.
            switch (Ks.ValueInt)
            {
                case 1:
                case 6:
                default:
                    ElemEcs = new CMat44(Matrix4x4.Ks1);
                    ElemEcs.Move(0, 0, d / 2);
                    break;
                case 2:
                case 4:
                    ElemEcs = new CMat44(Matrix4x4.Ks2);
                    ElemEcs.Move(0, -d / 2, 0);
                    break;
                case 3:
                case 5:
                    ElemEcs = new CMat44(Matrix4x4.Ks3);
                    ElemEcs.Move(d / 2, 0, 0);
                    break;
            }

            // The matrix is built in this order: Ks base with the centring shift, then the X, Y
            // and Z rotations (degrees converted to radians), then the position move.
            ElemEcs.RotateAxisX(MtConvert.DegToRad(Rx.Value));
            ElemEcs.RotateAxisY(MtConvert.DegToRad(Ry.Value));
            ElemEcs.RotateAxisZ(MtConvert.DegToRad(Rz.Value));
            ElemEcs.Move(X.Value, Y.Value, Z.Value);
        }

        public override CMegaObj3D GetMegacadObject()
        {
            if (!Act.ValueBool)
                return null;

            // When T's formula is the literal "0", Dep is overwritten with T's current value, and
            // this write stays on the node after the call.
            if (T.Formula == "0")
                this.Dep.Value = this.T.Value;

            InitializeEcs();

            // A zero diameter or depth yields no body; for example, Dia 35 with Dep 0 returns
            // null.
            if (Dep.Value * Dia.Value == 0)
                return null;

            // The radius is half the diameter, so Dia 35 gives radius 17.5.
            return Obj3D.CreateCylinder(Dep.Value, Dia.Value / 2, ElemEcs);
        }
    }
}
