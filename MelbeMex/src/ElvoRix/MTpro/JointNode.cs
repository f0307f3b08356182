/*
 * Finds the joints between elements of two macros, or of one macro with itself, and indexes them
 * by element pair. Build collects a surface for each element and feeds the elements and surfaces,
 * as two parallel lists, to JointLocator. It then merges joints on multi-part elements and marks
 * twin hinges as master and slave. Last, Restore links each joint back to this node and fills
 * elementJointRef, the index that getJoints reads, so Build must finish before getJoints is used.
 * Misses in that index can be computed on demand from just the two elements.
 */
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix.MTpro
{
    public class JointNode
    {
        private MTproMacro mac1;
        private MTproMacro mac2;
        
        /// <summary>
        /// Elements in the same order as the surfaces passed to JointLocator; a multi-part element
        /// appears once per part.
        /// </summary>
        private System.Collections.Generic.List<ElementNode> ElemList;

        /// <summary>
        /// Key from MakeKey to the joints of that element pair; replaced as a whole by each
        /// Restore.
        /// </summary>
        private Dictionary<String, List<ElvoRix.Locator.Joint>> elementJointRef;                 // elementReference->Joint[]

        /// <summary>
        /// Set by Build and null until then; Restore returns early while it is null.
        /// </summary>
        public List<ElvoRix.Locator.Joint> Joints;

        public JointNode(MTproMacro mac1, MTproMacro mac2)
        {
            this.mac1 = mac1;
            this.mac2 = mac2;
        }

        /// <summary>
        /// Gathers elements of the allowed types from each macro, finds joints geometrically, then
        /// merges, pairs twins and indexes, in that order.
        /// </summary>
        public void Build()
        {
            List<MTproMacro> macs = new List<MTproMacro>();
            if (mac1 != null) macs.Add(mac1);
            // A self pair (both names equal) contributes its elements once, not twice.
            if (mac2 != null && mac1.name != mac2.name) macs.Add(mac2);
            List<MelbeMex.ElementTypes> types = new List<MelbeMex.ElementTypes>();
            bool[,] matrix = ConnectionMatrix.matrix;
            if (matrix == null)
            {
                ConnectionMatrix.Load(null);
            }
            matrix = ConnectionMatrix.matrix;
            // Only types whose matrix row has at least one true entry are gathered; for example, a
            // type whose row is all false has no elements in the search.
            if (matrix!=null)
            {                
                int d = ConnectionMatrix.ElemTypes.Length;
                for (int a = 0; a < d; a++)
                {
                    bool ok = false;
                    for (int b = 0; b < d; b++)
                    {                        
                        if (matrix[a,b])
                        {
                            ok = true;
                            break;
                        }
                    }
                    if (ok)
                    {
                        MelbeMex.ElementTypes et = (MelbeMex.ElementTypes)ConnectionMatrix.ElemTypes.GetValue(a);
                        types.Add(et);
                    }
                }
            }
            else
            {
                // Used when no matrix could be loaded.
                types.AddRange(new MelbeMex.ElementTypes[] {
                default(MelbeMex.ElementTypes),
                MelbeMex.ElementTypes.SideRight,
                MelbeMex.ElementTypes.Top,
                MelbeMex.ElementTypes.Bottom,
                MelbeMex.ElementTypes.Back,
                MelbeMex.ElementTypes.MiddleBottom,
                MelbeMex.ElementTypes.MiddleSide,
                MelbeMex.ElementTypes.BaseFront,
                MelbeMex.ElementTypes.BaseMiddleSide,
                MelbeMex.ElementTypes.Shelf,
                MelbeMex.ElementTypes.Other});
            }
            List<AlsaZo.CAdf> adfList = new List<CAdf>();
            ElemList = new List<ElementNode>();
            foreach (MTproMacro mac in macs)
            {
                // Elements with T below 1, or W or L below 20, are left out before any surface is
                // made.
                List<ElementNode> elemList = mac.NodeData.GetElements(types.ToArray()).Where(e => e.T.Value >= 1 && e.W.Value >= 20 && e.L.Value >=20).ToList();
                PrepareJointData(mac, elemList, ElemList, adfList);
            }
            {
                // geometric locator
                ElvoRix.Locator.JointLocator jl = new ElvoRix.Locator.JointLocator(ElemList, adfList);

                Joints = jl.Joints;

                // Done before UpdateTwinTypes and Restore, so twins and the index see the merged
                // joints.
                Joints = MergeMulty(Joints);
                UpdateTwinTypes();
                Restore();
            }
        }

        /// <summary>
        /// Appends to ElemList and adfList together, one entry in each per surface made, so index i
        /// in both refers to the same element. Elements for which no surface is made are left out
        /// of both.
        /// </summary>
        public static void PrepareJointData(MTproMacro mac, List<ElementNode> elemList, List<ElementNode> ElemList, List<CAdf> adfList)
        {
            foreach (ElementNode elem in elemList)
            {
                // Elements that are inactive or invisible are switched on for a moment so a CAD
                // object can be made for them; the original values are saved first.
                if (!elem.Act.ValueBool || !elem.Vis.ValueBool)
                {
                    double act = elem.Act.Value;
                    double vis = elem.Vis.Value;
                    double t = elem.T.Value;
                    if (!elem.Act.ValueBool)
                    {
                        // Only inactive elements get this tiny T value; invisible but active ones
                        // keep their own.
                        elem.T.Value = 0.0001;
                    }
                    elem.Act.Value = 1;
                    elem.Vis.Value = 1;
                    CMegaObj3D mo = elem.GetMegacadObject();                    
                    if (mo != null)
                    {
                        CMat44 rot = new CMat44();
                        // Builds the macro's placement: a rotation about Z by Phi, or identity
                        // when Phi is 0, and a translation to Position.
                        if (elem.Root.MTproMac.Phi != 0)
                        {
                            rot.RotateAxisZ(elem.Root.MTproMac.Phi);
                        }
                        else rot.SetToIdentity();
                        CMat44 tra = new CMat44();
                        CPoint3D pos = elem.Root.MTproMac.Position;
                        tra.SetTranslation(pos.x, pos.y, pos.z);
                        CAdf moAdf = mo.ToAdf();
                        if (moAdf != null)
                        {
                            CMat44 ecs = moAdf.ecs;
                            // The rotation is multiplied in before the translation; the
                            // transformed object is then read again with ToAdf, so the stored
                            // surface carries the placed transform.
                            ecs = ecs * rot;
                            ecs = ecs * tra;
                            mo.SetBodyTransform(ecs);
                            adfList.Add(mo.ToAdf());
                            mo.Dispose();
                            ElemList.Add(elem);
                        }
                    }
                    // Act, Vis and T are put back whether or not a surface was made.
                    elem.Act.Value = act;
                    elem.Vis.Value = vis;
                    elem.T.Value = t;
                }
                else
                {
                    // Parts of a multi-part element: each 3D object for its Eid becomes a separate
                    // CMultyAdf surface, and the element is added once per part.
                    if (elem.GetMultyParent() != null)
                    {
                        foreach (CMegaEntity me in mac.GetMegacadObjects(elem.Eid))
                        {
                            if (me is CMegaObj3D)
                            {
                                CMegaObj3D mo3 = me as CMegaObj3D;
                                CAdf adf = mo3.ToAdf();
                                if (adf != null)
                                {
                                    adfList.Add(new CMultyAdf(elem, adf));
                                    ElemList.Add(elem);
                                }
                            }
                        }
                        continue;
                    }
                    // An active, visible element uses the macro's object for its Eid as it stands,
                    // with no extra transform.
                    CMegaObj3D mo1 = mac.GetMegacadObject(elem.Eid, null) as CMegaObj3D;
                    CAdf adf1 = null;
                    if (mo1 != null) adf1 = mo1.ToAdf();
                    if (adf1 != null)
                    {
                        adfList.Add(adf1);
                        ElemList.Add(elem);
                    }
                }
            }
        }

        /// <summary>
        /// Multy Adf Surface
        /// </summary>
        private class CMultyAdf : CAdf
        {
            ElementNode node;
            CAdf adf;

            public CMultyAdf(ElementNode node, CAdf adf)
            {
                this.node = node;
                this.adf = adf;
                // Copies the wrapped surface's transform, points and polygons so it acts as that
                // surface; its type is what MergeMulty looks for.
                ecs = adf.ecs;
                pnt_lst = adf.pnt_lst;
                pol_lst = adf.pol_lst;
            }
        }
		
		/// <summary>
		/// Joins joints that touch a multi-part surface and have the same SurfaceA and SurfaceB
		/// elements into one joint. Other joints keep their order, and merged joints are appended
		/// at the end. A pair with A and B swapped stays a separate joint.
		/// </summary>
		private static List<ElvoRix.Locator.Joint> MergeMulty(List<ElvoRix.Locator.Joint> joints)
		{

			List<ElvoRix.Locator.Joint> joints1 = joints.Where(j => j.SurfaceA.adf is CMultyAdf || j.SurfaceB.adf is CMultyAdf).ToList();

			if (joints1.Count == 0) return joints;

			List<ElvoRix.Locator.Joint> joints2 = new List<ElvoRix.Locator.Joint>();

			// Runs until every multi-part joint has been taken out; joints passed over when
			// indexes shift after RemoveAt are handled on a later pass.
			while (joints1.Count > 0)
			{
				for (int i = 0; i < joints1.Count; i++)
				{
					
					ElvoRix.Locator.Joint j = joints1[i];
					bool exists = false;
					foreach (ElvoRix.Locator.Joint j1 in joints2)
					{
						if (j1.SurfaceA.ElementNode == j.SurfaceA.ElementNode
							&& j1.SurfaceB.ElementNode == j.SurfaceB.ElementNode)
						{
							exists = true;

							// The points are appended, so each copied ring is offset by the
							// previous point count. For example, if j1 has 4 points, a ring
							// [0,1,2,3] from j becomes [4,5,6,7].
							int ix = j1.points.Count;
							j1.points.AddRange(j.points);
							foreach (ElvoRix.Locator.LinearIndexRing ring in j.Cycles)
							{
								ElvoRix.Locator.LinearIndexRing r = new ElvoRix.Locator.LinearIndexRing();
								r.nodes = new List<int>(ring.nodes);
								for (int x = 0; x < r.nodes.Count; x++)
								{
									r.nodes[x] += ix;
								}
								j1.Cycles.Add(r);
							}
							break;
						}
					}
					joints1.RemoveAt(i);
					if (!exists)
					{
						joints2.Add(j);
					}
					else
					{
						// Starts the scan again from the beginning after a merge, because the list
						// has just shifted.
						i = -1;
					}

				}
			}

			// Copies the list so the locator's own list is left unchanged.
			joints = new List<ElvoRix.Locator.Joint>(joints);
			joints.RemoveAll(j => j.SurfaceA.adf is CMultyAdf || j.SurfaceB.adf is CMultyAdf);
			joints.AddRange(joints2);

			return joints;
		}

        /// <summary>
        /// Finds joints for the given elements without caching anything and without splitting
        /// multi-part elements.
        /// </summary>
        public static List<ElvoRix.Locator.Joint> GetJoints(MTproMacro mac, List<ElementNode> elemList)
        {

            List<ElementNode> ElemList = new List<ElementNode>();
            List<CAdf> adfList = new List<CAdf>();
            Sync(mac, elemList, ElemList, adfList);

            ElvoRix.Locator.JointLocator jl = new ElvoRix.Locator.JointLocator(ElemList, adfList);
            return jl.Joints;
        }

        /// <summary>
        /// Like PrepareJointData, but multi-part elements are not split into parts.
        /// </summary>
        public static void Sync(MTproMacro mac, List<ElementNode> elemList, List<ElementNode> ElemList, List<CAdf> adfList)
        {
            foreach (ElementNode elem in elemList)
            {
                if (!elem.Act.ValueBool || !elem.Vis.ValueBool)
                {
                    double act = elem.Act.Value;
                    double vis = elem.Vis.Value;
                    double t = elem.T.Value;
                    if (!elem.Act.ValueBool)
                    {
                        elem.T.Value = 0.0001;
                    }
                    elem.Act.Value = 1;
                    elem.Vis.Value = 1;
                    CMegaObj3D mo = elem.GetMegacadObject();
                    // Unlike PrepareJointData, the placement is built even when there is no CAD
                    // object.
                    CMat44 rot = new CMat44();
                    if (elem.Root.MTproMac.Phi != 0)
                    {
                        rot.RotateAxisZ(elem.Root.MTproMac.Phi);
                    }
                    else rot.SetToIdentity();
                    CMat44 tra = new CMat44();
                    CPoint3D pos = elem.Root.MTproMac.Position;
                    tra.SetTranslation(pos.x, pos.y, pos.z);
                    CAdf moAdf = mo == null ? null : mo.ToAdf();
                    if (moAdf != null)
                    {
                        CMat44 ecs = moAdf.ecs;
                        ecs = ecs * rot;
                        ecs = ecs * tra;
                        mo.SetBodyTransform(ecs);
                        adfList.Add(mo.ToAdf());
                        mo.Dispose();
                        ElemList.Add(elem);
                    }
                    elem.Act.Value = act;
                    elem.Vis.Value = vis;
                    elem.T.Value = t;
                }
                else
                {
                    CMegaObj3D mo1 = mac.GetMegacadObject(elem.Eid, null) as CMegaObj3D;
                    CAdf adf1 = null;
                    if (mo1 != null) adf1 = mo1.ToAdf();
                    if (adf1 != null)
                    {
                        adfList.Add(adf1);
                        ElemList.Add(elem);
                    }
                }
            }
        }

        /// <summary>
        /// Groups joints by their primary element, into one map when the second element has Ks 1
        /// and another when it has Ks 3. In each group of two or more, each joint is paired with a
        /// twin, marked Master, and the twin is marked Slave. Both get the same spacing.
        /// </summary>
        private void UpdateTwinTypes()
        {
            var hingesX = new Dictionary<ElementNode, List<Tuple<ElvoRix.Locator.Joint, ElementNode>>>();
            var hingesZ = new Dictionary<ElementNode, List<Tuple<ElvoRix.Locator.Joint, ElementNode>>>();

            foreach (var joint in this.Joints)
            {
                ElementNode second = null, primary = null;
                // The out order is second first, then primary.
                joint.GetElementsInOrder(out second, out primary);

                if (second.Ks.ValueInt == 1)
                {
                    if (!hingesX.ContainsKey(primary)) hingesX[primary] = new List<Tuple<ElvoRix.Locator.Joint, ElementNode>>();
                    hingesX[primary].Add(Tuple.Create(joint, second));
                }
                else if (second.Ks.ValueInt == 3)
                {
                    if (!hingesZ.ContainsKey(primary)) hingesZ[primary] = new List<Tuple<ElvoRix.Locator.Joint, ElementNode>>();
                    hingesZ[primary].Add(Tuple.Create(joint, second));
                }
            }

            foreach (var pair in hingesX)
            {
                ElementNode primary = pair.Key;
                List<Tuple<ElvoRix.Locator.Joint, ElementNode>> hinges = pair.Value;
                if (hinges.Count < 2) continue;
                foreach (var tuple in hinges)
                {
                    // The joint's second element is passed as primary, and the group's shared
                    // element as sharedSecondary.
                    var twinHinge = FindTwinZ(tuple.Item1, tuple.Item2, hinges, primary);
                    if (twinHinge != null)
                    {
                        tuple.Item1.TwinType = ElvoRix.Locator.TwinTypes.Master;
                        twinHinge.TwinType = ElvoRix.Locator.TwinTypes.Slave;

                        // Spacing is the distance from this joint's SurfaceA plane to a point on
                        // the twin's SurfaceA plane.
                        var distance = tuple.Item1.SurfaceA.plane.getDistance(twinHinge.SurfaceA.plane.p);
                        tuple.Item1.TwinTypeSpacing = distance;
                        twinHinge.TwinTypeSpacing = distance;
                    }
                }
            }

            foreach (var pair in hingesZ)
            {
                ElementNode primary = pair.Key;
                List<Tuple<ElvoRix.Locator.Joint, ElementNode>> hinges = pair.Value;
                if (hinges.Count < 2) continue;
                foreach(var tuple in hinges)
                {
                    var twinHinge = FindTwinX(tuple.Item1, tuple.Item2, hinges, primary);
                    if (twinHinge != null)
                    {
                        tuple.Item1.TwinType = ElvoRix.Locator.TwinTypes.Master;
                        twinHinge.TwinType = ElvoRix.Locator.TwinTypes.Slave;

                        var distance = tuple.Item1.SurfaceA.plane.getDistance(twinHinge.SurfaceA.plane.p);
                        tuple.Item1.TwinTypeSpacing = distance;
                        twinHinge.TwinTypeSpacing = distance;
                    }
                }   
            }
        }


        /// <summary>
        /// Picks x, y or z of the element's origin for index 0, 1 or 2; any other index gives 0.
        /// </summary>
        private static double GetOriginComponent(ElementNode node, int c)
        {
            var v = node.GetOrigin();
            switch(c)
            {
                case 0: return v.x;
                case 1: return v.y;
                case 2: return v.z;
                default: return 0;
            }
        }       

        /// <summary>
        /// Get the other leg of the twin hinge
        /// </summary>
        private ElvoRix.Locator.Joint FindTwinZ(ElvoRix.Locator.Joint joint, ElementNode primary, List<Tuple<ElvoRix.Locator.Joint, ElementNode>> related, ElementNode sharedSecondary)
        {
            // Find correct ecs axis
            var maxIndex = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(AlsaZo.Matrix4x4.GetKs(sharedSecondary.Ks.ValueInt).VectorZ);

            // A candidate must still be Single and have an equal Z value. It must also lie on the
            // other side of the shared element along the chosen axis. For example, with the shared
            // origin at 500, this element at 300 and the candidate at 700, the signs are negative
            // and positive, so the candidate is the twin.
            var z0 = primary.Z.Value;
            var oz0 = GetOriginComponent(primary, maxIndex);
            var oz3 = GetOriginComponent(sharedSecondary, maxIndex);

            foreach (var tuple in related)
            {
                if (!ReferenceEquals(tuple.Item1, joint) &&
                   tuple.Item1.TwinType == ElvoRix.Locator.TwinTypes.Single &&
                   Compare.IsEqual(z0, tuple.Item2.Z.Value))
                {
                    var oz1 = GetOriginComponent(tuple.Item2, maxIndex);
                    // Math.Sign gives 0 for a value equal to the shared origin, which counts as
                    // different from both -1 and 1.
                    if (Math.Sign(oz0 - oz3) != Math.Sign(oz1 - oz3))
                        return tuple.Item1;
                }
            }

            return null;
        }

        /// <summary>
        /// Same as FindTwinZ, but it matches on equal X values and compares Z values directly
        /// instead of an origin axis.
        /// </summary>
        private ElvoRix.Locator.Joint FindTwinX(ElvoRix.Locator.Joint joint, ElementNode primary, List<Tuple<ElvoRix.Locator.Joint, ElementNode>> related, ElementNode sharedSecondary)
        {
            var x0 = primary.X.Value;
            var z0 = primary.Z.Value;
            var z3 = sharedSecondary.Z.Value;

            foreach (var tuple in related)
            {
                if (!ReferenceEquals(tuple.Item1, joint) &&
                   tuple.Item1.TwinType == ElvoRix.Locator.TwinTypes.Single &&
                   Compare.IsEqual(x0, tuple.Item2.X.Value))
                {
                    var z1 = tuple.Item2.Z.Value;
                    if (Math.Sign(z0 - z3) != Math.Sign(z1 - z3))
                        return tuple.Item1;
                }
            }

            return null;
        }


        /// <summary>
        /// Umbenannte Joints aktualisieren
        /// </summary>
        public void Restore(NodeObject targetNode = null)
        {
            // wenn Joints NULL, dann Joint-Berechnung nicht aufgerufen
            if (Joints == null) return;


            // referenzen updaten
            foreach (ElvoRix.Locator.Joint joint in Joints) joint.Node = this;

            // With targetNode set, the new index holds only joints that touch that node; pairs
            // without it drop out and are computed again through getJoints when asked for.
            elementJointRef = new Dictionary<string, List<ElvoRix.Locator.Joint>>();

            foreach (ElvoRix.Locator.Joint joint in Joints)
            {
                ElementNode e1 = joint.SurfaceA.ElementNode;
                ElementNode e2 = joint.SurfaceB.ElementNode;

                // Reference equality is used, so only the very same node object matches.
                if (targetNode != null && !ReferenceEquals(targetNode, e1) && !ReferenceEquals(targetNode, e2)) continue;

                string key = MakeKey(e1, e2);

                if (!elementJointRef.ContainsKey(key))
                    elementJointRef[key] = new List<ElvoRix.Locator.Joint>();

                elementJointRef[key].Add(joint);
            }
        }


        /// <summary>
        /// Returns the indexed list itself, so callers that change it change the cache. On a miss
        /// it can compute joints from the two elements alone; an empty result is not stored, so the
        /// next call computes again.
        /// </summary>
        public List<ElvoRix.Locator.Joint> getJoints(ElementNode elementNode1, ElementNode elementNode2, bool createNewIfNull)
        {
            string key = MakeKey(elementNode1, elementNode2);

            if (elementJointRef.ContainsKey(key))
            {
                return elementJointRef[key];
            }

            if (createNewIfNull)
            {
                List<ElementNode> ElemList = new List<ElementNode>();
                List<CAdf> adfList = new List<CAdf>();


                List<ElementNode> elemList1 = new List<ElementNode>();
                elemList1.Add(elementNode1);
                List<ElementNode> elemList2 = new List<ElementNode>();
                elemList2.Add(elementNode2);

                // Each element's macro is found by its root name, and its surface is prepared as
                // in Build; both calls add to the same parallel lists.
                PrepareJointData(JointCache.getMacro(elementNode1), elemList1, ElemList, adfList);
                PrepareJointData(JointCache.getMacro(elementNode2), elemList2, ElemList, adfList);

                ElvoRix.Locator.JointLocator jl = new ElvoRix.Locator.JointLocator(ElemList, adfList);
                if (jl.Joints.Count > 0)
                {
                    List<ElvoRix.Locator.Joint> joints = jl.Joints;
                    elementJointRef[key] = joints;
                    return joints;
                }
            }

            return null;
        }

        /// <summary>
        /// For example, e1 with root R and Eid 7 and e2 with root S and Eid 3 give "S:3-&gt;R:7" in
        /// either argument order.
        /// </summary>
        public static string MakeKey(ElementNode e1, ElementNode e2)
        {
            // Ordering by Eid, then by root name for equal Eids of different macros, makes the key
            // the same whichever element is passed first.
            if (e1.Eid < e2.Eid || e1.Eid == e2.Eid && string.CompareOrdinal(e1.Root.Name, e2.Root.Name) < 0)
                return e1.Root.Name + ":" + e1.Eid + "->" + e2.Root.Name + ":" + e2.Eid;
            else
                return e2.Root.Name + ":" + e2.Eid + "->" + e1.Root.Name + ":" + e1.Eid;
        }

        /// <summary>
        /// True when either element's Act is off.
        /// </summary>
        public bool isDeactivated(ElvoRix.Locator.Joint c)
        {
            return !c.SurfaceA.ElementNode.Act.ValueBool || !c.SurfaceB.ElementNode.Act.ValueBool;
        }
    }
}
