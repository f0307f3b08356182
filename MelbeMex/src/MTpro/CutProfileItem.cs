/*
 * Finds, for one selected element of an MTproMacro, the joined elements lying at its left and
 * right ends, and stores them in a MacroItem; a separate settings class holds two cut flags and an
 * element name chosen by language. Of wraps the selected node, gathers candidate element nodes,
 * and computes joints with relaxed tolerances. It then sorts each joined neighbour onto a side by
 * distance and by globalDirection. Static state in Plane.EPS and JointLocator.checkJointSizes is
 * changed for the joint search and set back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;
using AlsaZo;
using ElvoRix.Locator;



using NetTopologySuite.Geometries;

namespace MTpro
{
    public class SettingsHandleProfileChanel
    {
        public bool CutRight { get; set; }
        public bool CutLeft { get; set; }
        public string Element { get; set; }

        /// <summary>
        /// Both cut flags start true. Element is set only for the three tested languages and stays
        /// null for any other.
        /// </summary>
        public SettingsHandleProfileChanel()
        {
            CutLeft = true;
            CutRight = true;

            if (MelbeMex.Global.Params.Language == default(VelraLin.LanguageSupport.Languages))
            {
                Element = "4ROCLET";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
            {
                Element = "4RUC_AL_1";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
            {
                Element = "GL";
            }
        }
    }

    public class MacroItem
    {
        public MTproMacro Mac { get; set; }

        public ElementNode SelectedElement { get; set; }
        public ElementNode HorElement { get; set; }

        public ElementNode LeftNodeToCut { get; set; }
        public ElementNode RightNodeToCut { get; set; }

        public List<CuboidNode> Cuts { get; set; }

        /// <summary>
        /// Prefers the left node, falls back to the right one, and is null when neither was found.
        /// </summary>
        public ElementNode FirstNonNullNodeToCut 
        {
            get 
            {
                if (this.LeftNodeToCut == null)
                {
                    return this.RightNodeToCut;
                }
                return this.LeftNodeToCut;
            }
        }
        public ElementNode NextFront { get; set; }

        public CMegaEntity Ent { get; set; }

        public static MacroItem Of(CMegaEntity mEnt, MTproMacro mac, ElvoRix.MtEntity ent, CVector3D globalDirection)
        {
            MacroItem item = new MacroItem();
            // Cuts is created empty only here; a MacroItem built with new has a null list.
            item.Cuts = new List<CuboidNode>();

            ElementNode mElement = mac.GetNode(ent) as ElementNode;
            item.Mac = mac;
            item.Ent = mEnt;
            item.SelectedElement = MultiplyWrapperNode.Wrap(mEnt, mElement);

            ElementTypes[] types = new ElementTypes[] { default(ElementTypes), ElementTypes.MiddleSide, ElementTypes.SideRight };

            List<ElementNode> list;
            // Candidates are active nodes with nonzero Eid whose Type is one of the three above,
            // searched at full depth.
            list = mac.NodeData.Filter<ElementNode>((ElementNode n) => n.Act.ValueBool && n.Eid != 0 && (types == null || types.Contains(n.Type)), NodeObject.FilterOption.FullDepth);
            // The selected element is added so joints between it and the candidates are found.
            list.Add(item.SelectedElement);
            // The plane tolerance is half the selected element's T during the joint search, for
            // example 9 when T is 18, and is set to -1 afterwards.
            Plane.EPS = item.SelectedElement.T.Value / 2;

            // Joint size checks stay off only for GetJoints; finally turns them back on even if it
            // throws.
            JointLocator.checkJointSizes = false;
            List<Joint> joints = new List<Joint>();
            try
            {
                joints = JointNode.GetJoints(mac, list);
            }
            finally
            {
                JointLocator.checkJointSizes = true;
            }
            
            Plane.EPS = -1;

            CMat44 eSelE = item.SelectedElement.GetManualyComputedEcs();
            CPoint3D leftE = eSelE.Origin;
            // The right end is the origin moved W along the element's Y axis.
            CPoint3D rightE = leftE + eSelE.VectorY * item.SelectedElement.W.Value;

            foreach (Joint joint in joints)
            {
                // Joints not touching the selected element are skipped, and a later joint
                // overwrites an earlier one on the same side.
                bool nrec = joint.SurfaceA.ElementNode == item.SelectedElement || joint.SurfaceB.ElementNode == item.SelectedElement;
                if (nrec)
                {
                    ElementNode nEle = joint.SurfaceA.ElementNode == item.SelectedElement ? joint.SurfaceB.ElementNode : joint.SurfaceA.ElementNode;
                    CMat44 mat = nEle.GetManualyComputedEcs();
                    double distL = mat.Origin.DistanceToPoint(leftE);
                    double distR = mat.Origin.DistanceToPoint(rightE);
                    double dotL = globalDirection % leftE.ToVector3D();
                    double dotR = globalDirection % rightE.ToVector3D();
                    // Example: a neighbour 0.1 from the left end and 2.0 from the right, with dotL
                    // 0 and dotR 3, becomes LeftNodeToCut. If dotL exceeds dotR, the sides swap.
                    if (distL < distR)
                    {
                        if (dotL < dotR)
                            item.LeftNodeToCut = nEle;
                        else
                            item.RightNodeToCut = nEle;
                    }
                    else
                    {
                        if (dotL < dotR)
                            item.RightNodeToCut = nEle;
                        else
                            item.LeftNodeToCut = nEle;
                    }
                }
            }
            return item;
        }
    }
}
