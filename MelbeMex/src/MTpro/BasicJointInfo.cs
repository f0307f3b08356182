/*
 * Finds, for elements of a target macro, the elements they meet at joints. Side-type elements from
 * all given macros are collected in X order, and bottom or top types in Z order, walking nested
 * complex nodes. Each horizontal/vertical pair is checked in the joint cache. The first joint's
 * surface normal then decides whether the partner is a left/right neighbour of the horizontal
 * element or an above/below neighbour of the vertical one. Items with no neighbour from the target
 * macro are removed.
 */
using System;
using System.Collections.Generic;
using ElvoRix.Locator;
using ElvoRix.MTpro;
using AlsaZo;
using System.Linq;

namespace MTpro
{
    /// <summary>
    /// A horizontal element and the vertical elements found on its left and right.
    /// </summary>
    public class HorItem
    {
        public ElementNode Elem;
        public ElementNode Left, Right;

        public HorItem(ElementNode Elem)
        {
            this.Elem = Elem;
        }

        internal ElementNode Other(ElementNode elementNode1, ElementNode elementNode2)
        {
            // Returns whichever of the two joint elements is not Elem.
            if (Elem != elementNode1) return elementNode1;
            else return elementNode2;
        }

        /// <summary>
        /// The neighbour with the greater centre x becomes Right; an equal or smaller x becomes
        /// Left. A later neighbour on the same side replaces the earlier one.
        /// </summary>
        internal void Update(ElementNode ver)
        {
            CPoint3D p1 = (ver.Root.MTproMac.GetMegacadObject(ver.Eid) as CMegaObj3D).GetCenterFromPoints();
            CPoint3D p2 = (Elem.Root.MTproMac.GetMegacadObject(Elem.Eid) as CMegaObj3D).GetCenterFromPoints();

            if (p1.x > p2.x) Right = ver;
            else Left = ver;
        }
    }

    /// <summary>
    /// A vertical element and the horizontal elements found below and above it.
    /// </summary>
    public class VerItem
    {
        public ElementNode Elem;
        public ElementNode Below, Above;

        public VerItem(ElementNode Elem)
        {
            this.Elem = Elem;
        }

        internal ElementNode Other(ElementNode elementNode1, ElementNode elementNode2)
        {
            if (Elem != elementNode1) return elementNode1;
            else return elementNode2;
        }

        /// <summary>
        /// A greater centre z becomes Above; an equal or smaller z becomes Below. A later neighbour
        /// on the same side replaces the earlier one.
        /// </summary>
        internal void Update(ElementNode hor)
        {
            CPoint3D p1 = (hor.Root.MTproMac.GetMegacadObject(hor.Eid) as CMegaObj3D).GetCenterFromPoints();
            CPoint3D p2 = (Elem.Root.MTproMac.GetMegacadObject(Elem.Eid) as CMegaObj3D).GetCenterFromPoints();

            if (p1.z > p2.z) Above = hor;
            else Below = hor;
        }
    }

    /// <summary>
    /// Basic info about joints between elements of target macro and other macros.
    /// </summary>
    public class BasicJointInfo
    {
        public List<HorItem> HorItems { get; set; }
        public List<VerItem> VerItems { get; set; }

        List<ElementNode> hors;
        List<ElementNode> vers;

        public BasicJointInfo(MTproMacro targetMacro, MTproMacroList macros)
        {
            hors = new List<ElementNode>();
            vers = new List<ElementNode>();

            foreach (var mac in macros)
                FillElements(mac, mac.NodeData);

            Prepare();

            // Items with no neighbours are dropped, and so are items where no non-null neighbour
            // belongs to the target macro; belongs treats null as no match, so an item with one
            // neighbour from the target and one empty side is kept.
            HorItems.RemoveAll(hi =>
                (hi.Left == null && hi.Right == null) ||
                (!belongs(hi.Left, targetMacro) && !belongs(hi.Right, targetMacro)));

            VerItems.RemoveAll(vi =>
                (vi.Above == null && vi.Below == null) ||
                (!belongs(vi.Above, targetMacro) && !belongs(vi.Below, targetMacro)));

            HorItems = HorItems.Distinct().ToList();
            VerItems = VerItems.Distinct().ToList();
        }

        /// <summary>
        /// A node's macro is its own MTproMac when set, otherwise its root's; macros are matched by
        /// id.
        /// </summary>
        static bool belongs(ElementNode node, MTproMacro mac)
        {
            if (node == null) return false;
            else
            {
                var otherMac = node.MTproMac != null ? node.MTproMac : node.Root.MTproMac;
                return mac.id == otherMac.id;
            }
        }

        /// <summary>
        /// Identify the horizontal and vertical elements which form
        /// a joint.
        /// </summary>
        private void Prepare()
        {
            HorItems = hors.Select(h => new HorItem(h)).ToList();
            VerItems = vers.Select(v => new VerItem(v)).ToList();

            // Every pair is checked, so the work grows with the number of horizontals times the
            // number of verticals.
            foreach (var hi in HorItems)
            {
                foreach (var vi in VerItems)
                {
                    var joints = JointCache.getFromCache(hi.Elem, vi.Elem, true);

                    if (joints != null && joints.Count > 0)
                    {
                        var joint = joints[0];
                        // The largest normal component picks the case: x means left/right, z means
                        // above/below. A normal mostly along y matches neither and the joint is
                        // ignored.
                        var isLeftRight = joint.SurfaceA.plane.n.getMaxAbsComponentIndex() == 0;
                        var isAboveBelow = joint.SurfaceA.plane.n.getMaxAbsComponentIndex() == 2;

                        if (isAboveBelow)
                            vi.Update(vi.Other(joint.SurfaceA.ElementNode, joint.SurfaceB.ElementNode));

                        if (isLeftRight)
                            hi.Update(hi.Other(joint.SurfaceA.ElementNode, joint.SurfaceB.ElementNode));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the vertical insertion index to keep "vers" sorted by "x" value.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private int FindVerticalIndex(double x)
        {
            // Returns the first index whose X is greater than x, so equal values keep insertion
            // order. Values [0, 400, 800] with x = 400 give 2.
            int ix = 0;
            foreach (ElementNode en in vers)
            {
                if (en.X.Value > x)
                    return ix;

                ix++;
            }

            return vers.Count;
        }

        /// <summary>
        /// Returns the horizontal insertion index to keep "hors" sorted by "z" value.
        /// </summary>
        /// <param name="z"></param>
        /// <returns></returns>
        private int FindHorizontalIndex(double z)
        {
            int ix = 0;
            foreach (ElementNode en in hors)
            {
                if (en.Z.Value > z)
                    return ix;

                ix++;
            }

            return hors.Count;
        }

        /// <summary>
        /// Fills "vers" or "hors" taking the insertion sorting into account.
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="node"></param>
        private void FillElements(MTproMacro mac, NodeObject node)
        {
            // Element types outside the listed sides and bottoms/tops are skipped. Complex nodes
            // are searched recursively, and other node types are ignored.
            foreach (NodeObject item in node.Nodes)
            {
                if (item is ElementNode)
                {
                    var en = item as ElementNode;
                    switch (en.Type)
                    {
                        case MelbeMex.ElementTypes.SideLeft:
                        case MelbeMex.ElementTypes.SideRight:
                        case MelbeMex.ElementTypes.MiddleSide:
                            vers.Insert(FindVerticalIndex(en.X.Value), en);
                            break;
                        case MelbeMex.ElementTypes.Bottom:
                        case MelbeMex.ElementTypes.Top:
                        case MelbeMex.ElementTypes.MiddleBottom:
                            hors.Insert(FindHorizontalIndex(en.Z.Value), en);
                            break;
                    }
                }
                else if (item is ComplexNode)
                {
                    FillElements(mac, item);
                }
            }
        }
    }
}
