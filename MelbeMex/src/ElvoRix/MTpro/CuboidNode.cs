/*
 * Describes a box-shaped element whose placement matrix is rebuilt from its own parameters each
 * time geometry is requested. GetMegacadObject first recomputes ElemEcs through InitializeEcs,
 * then passes length, width and thickness with that matrix to Obj3D.CreateCuboid; the parameters
 * and the Ks code come from ElementNode.
 */
using AlsaZo;
using VelraLin;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class CuboidNode: ElementNode
    {
        #region Properties
        public override int ImageIndex { get { return 3; } }
        #endregion Properties
        
        public CuboidNode() { }
        public CuboidNode(string name) : base(name) { }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="node"></param>
        public CuboidNode(CuboidNode node) : base(node) { }

        public override NodeObject Clone()
        {
            // The copy goes through ElementNode's copy constructor, which gives it an Eid of 0 and
            // an ElemEcs taken through Clone.
            return new CuboidNode(this);
        }

        /// <summary>
        /// Sets the ECS at the box centre for each coordinate system, swapping which of l, w and t
        /// lies on each axis. Ks 99 keeps the base orientation without an offset. Any other Ks
        /// is treated like Ks 99.
        /// </summary>
        public override void InitializeEcs()
        {
            double l = L.Value;
            double w = W.Value;
            double t = T.Value;

            // Ks.ValueInt picks the base orientation and the offset to the box centre: for example
            // Ks 1 with l=100, w=40, t=10 moves by (50, -20, 5), while Ks 3 puts t first and l
            // last, giving (5, -20, 50).
            switch (Ks.ValueInt)
            {
                case 1:
                    ElemEcs = new CMat44(Matrix4x4.Ks1);
                    ElemEcs.Move(l / 2, -w / 2.0, t / 2.0);
                    break;
                case 2:
                    ElemEcs = new CMat44(Matrix4x4.Ks2);
                    ElemEcs.Move(l / 2, -t / 2, w / 2);
                    break;
                case 3:
                    ElemEcs = new CMat44(Matrix4x4.Ks3);
                    ElemEcs.Move(t / 2, -w / 2.0, l / 2.0);
                    break;
                case 4:
                    ElemEcs = new CMat44(Matrix4x4.Ks4);
                    ElemEcs.Move(w / 2, -t / 2, l / 2);
                    break;
                case 5:
                    ElemEcs = new CMat44(Matrix4x4.Ks5);
                    ElemEcs.Move(t / 2, -l / 2, w / 2);
                    break;
                case 6:
                    ElemEcs = new CMat44(Matrix4x4.Ks6);
                    ElemEcs.Move(w / 2, -l / 2, t / 2);
                    break;
                case 11: // Zasukano 90 izvedba, X levo
                    ElemEcs = new CMat44(Matrix4x4.Ks11);
                    ElemEcs.Move(l / 2.0, -w / 2.0, t / 2.0);
                    break;
                case 13: // Zasukano 90 izvedba, X levo
                    ElemEcs = new CMat44(Matrix4x4.Ks13);
                    ElemEcs.Move(t / 2.0, -w / 2.0, l / 2.0);
                    break;
                case 99:
                default:
                    ElemEcs = new CMat44(Matrix4x4.Ks1);
                    break;
            }

            // The rotations run in X, Y, Z order after the Ks offset and before the move to X, Y,
            // Z; the angles are stored in degrees and converted here.
            ElemEcs.RotateAxisX(MtConvert.DegToRad(Rx.Value));
            ElemEcs.RotateAxisY(MtConvert.DegToRad(Ry.Value));
            ElemEcs.RotateAxisZ(MtConvert.DegToRad(Rz.Value));

            ElemEcs.Move(X.Value, Y.Value, Z.Value);
        }

        public override CMegaObj3D GetMegacadObject()
        {
            if (!Act.ValueBool)
                return null;

            // ElemEcs is refreshed before the size check, so it is updated even when null is
            // returned.
            InitializeEcs();


            // A zero in any of L, W or T makes the product zero and gives no object, for example
            // L=100, W=0; negative sizes are not rejected here.
            if (L.Value * W.Value * T.Value == 0)
                return null;

            return Obj3D.CreateCuboid(L.Value, W.Value, T.Value, ElemEcs);
        }
    }
}
