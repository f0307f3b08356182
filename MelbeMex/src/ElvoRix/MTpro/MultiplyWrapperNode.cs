/*
 * Stands in for one repeated copy of an element below a MultiplyComplexNode: it copies the
 * source's position and sizes, shifts Z by the copy index times the multiplier's Zof, and builds
 * geometry by lending that Z to the source node for one call.
 */
using AlsaZo;
using VelraLin;
using System;
namespace ElvoRix.MTpro
{
    public class MultiplyWrapperNode: ElementNode
    {
        public int Idx { get; set; }

        ElementNode node; // lahko private

        public static ElementNode Wrap(CMegaEntity entity, ElementNode node)
        {
            // Without a MultiplyComplexNode ancestor the node is returned unwrapped; otherwise the
            // copy index comes from the entity's appl.L2.
            MultiplyComplexNode parent = node.GetMultyParent();

            if (parent == null)
                return node;

            uint entityIndex = entity.appl.L2;
            return new MultiplyWrapperNode(parent, node, (int)entityIndex, true);
        }

        public MultiplyWrapperNode(MultiplyComplexNode multiNode, ElementNode node, int idx, bool setT = false) : base(node.Name)
        {
            // Parent shranimo kot originalni node, kljub temu da se ta node nikoli ne vstavi v nodetree.
            // Do tega nam pride, da lahko na aktivacije in vse gledamo glede na izvorni element.
            this.Parent = node;
            this.Idx = idx;

            double lo = multiNode.Zof.Value;
            // For example Z=10, Zof=25 and idx=2 give 10 + 2*25 = 60; idx 0 keeps the source Z.
            double z = node.Z.Value + idx * lo;

            X.Value = node.X.Value;
            Y.Value = node.Y.Value;
            Z.Value = z;
            L.Value = node.L.Value;
            W.Value = node.W.Value;
            if (setT) T.Value = node.T.Value;

            Type = node.Type;
            Eid = node.Eid;

            this.node = node;
        }

        public override int ImageIndex
        {
            get
            {
                return 0;
            }
        }
        public override NodeObject Clone()
        {
            throw new NotSupportedException();
        }
        public override CMegaObj3D GetMegacadObject()
        {
            var z = node.Z.Value;
            // Only Z is swapped into the source and restored afterwards, so every other value of
            // the built object, including activity and sizes, comes from the source node.
            node.Z.Value = this.Z.Value;
            var res = node.GetMegacadObject();
            node.Z.Value = z;
            return res;
        }
        public override void InitializeEcs()
        {
            throw new NotSupportedException();
        }
        public override CMat44 GetManualyComputedEcs()
        {
            // Delegates to the source node, so the matrix is built from the source's Z rather than
            // this wrapper's.
            return (Parent as ElementNode).GetManualyComputedEcs();
        }
    }
}
