/*
 * Finds formulas that reproduce the coordinates of a point inside a macro from the position and
 * size parameters of the macro's element nodes, and applies a chosen formula to a node's X, Y or Z
 * parameter. FindElemPar only reports matches for clicked points, while ShowOptions does the work:
 * it moves the point into the macro's local frame, tests each element node per axis against a
 * fixed list of sums built from its position, its size along that axis and optionally the source
 * node's size, and gathers the matching formulas per axis. A single match on an axis is applied
 * directly, while several are shown as point markers in the drawing for the user to click. The
 * choice goes either into a caller-supplied PointToElemParItem or, through ParametrizeElemParam,
 * into the source node. Which size parameter lies along which axis depends on the node's Ks value,
 * looked up in a static table that is built on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using MegaCAD.SelroDor;


namespace ElvoRix.MTpro
{
    /// <summary>
    /// Pairs a formula with the node whose parameters it was built from; ParametrizeElemParam
    /// passes that node to AdaptTo as the formula's origin when the formula is assigned to another
    /// node.
    /// </summary>
    public class PointToElemParItem
    {
        public NodeObject Parent { get; set; }
        public Formulizer Formulizer { get; set; }

        public PointToElemParItem(NodeObject parent, Formulizer formulizer)
        {
            this.Parent = parent;
            this.Formulizer = formulizer;
        }
    }

    public class PointToElemPar
    {
        /// <summary>
        /// Keeps, for one candidate on one axis, the node, its 3D object used to place markers, and
        /// the item to apply if that candidate's marker is clicked; ShowOptions maps marker ids
        /// back to these entries.
        /// </summary>
        private class MarkerMeta
        {
            public ElementNode Node;
            public CMegaObj3D Obj3D;
            public PointToElemParItem Item;
            public MarkerMeta(ElementNode node, CMegaObj3D obj3D, PointToElemParItem item)
            {
                this.Node = node;
                this.Obj3D = obj3D;
                this.Item = item;
            }
        }
        /// <summary>
        /// When no axis matches at all, true makes ShowOptions return UseRegularStretch and false
        /// makes it return Cancel.
        /// </summary>
        private bool stretch;
        /// <summary>
        /// When set, this is called with the axis index 0..2 for each axis that has no formula, in
        /// place of the message box.
        /// </summary>
        private MissingAxisFormulaCallback missingAxisFormulaCallback;

        public PointToElemPar(bool stretch)
        {
            this.stretch = stretch;
        }
        public PointToElemPar(bool stretch, MissingAxisFormulaCallback missingAxisFormulaCallback)
        {
            this.stretch = stretch;
            this.missingAxisFormulaCallback = missingAxisFormulaCallback;
        }

        /// <summary>
        /// Asks for a macro, then asks for 3D points until point input ends; each point is shown in
        /// absolute and macro-relative form and passed to ShowOptions in notify-only mode, so
        /// nothing is assigned.
        /// </summary>
        public void FindElemPar()
        {
            if (MTproMacro.ClickMacro() is MTproMacro mac)
            {
                CPoint3D clickPoint = new CPoint3D();
                while (Megacad.Call.GetPnt3D(clickPoint, false))
                {
                    MessageBox.Show("Absolutna kliknjena točka: " + clickPoint);
                    MessageBox.Show("Relativna točka v makru: " + (clickPoint - mac.Position));
                    ShowOptions(clickPoint, mac, true, true);
                }
            }
        }

        /// <summary>
        /// The values match the indexes used by posInMac.Get, the per-axis dictionaries in
        /// ShowOptions and GetAxis.
        /// </summary>
        private enum Axis { X = 0, Y = 1, Z = 2 }

        /// <summary>
        /// With the NodeObject constructor, any node that is neither an element nor a macro leaves
        /// both fields null, so Get returns null.
        /// </summary>
        public class ElemOrMacroNode
        {
            private ElementNode element;
            private MacroNode macro;

            public ElemOrMacroNode(ElementNode node)
            {
                element = node;
            }

            public ElemOrMacroNode(MacroNode node)
            {
                macro = node;
            }

            public ElemOrMacroNode(NodeObject node)
            {
                if (node is ElementNode)
                    element = node as ElementNode;
                else if (node is MacroNode)
                    macro = node as MacroNode;
            }

            public NodeObject Get()
            {
                if (element != null)
                    return element;
                return macro;
            }

            /// <summary>
            /// Each property looks up a parameter by name and gives null when it is not a ParFloat.
            /// </summary>
            public ParFloat X { get { return Get().Parameters["X"] as ParFloat; } }
            public ParFloat Y { get { return Get().Parameters["Y"] as ParFloat; } }
            public ParFloat Z { get { return Get().Parameters["Z"] as ParFloat; } }
            public ParFloat Ks { get { return Get().Parameters["Ks"] as ParFloat; } }
            public uint Eid
            {
                get
                {
                    if (element != null)
                        return element.Eid;
                    return macro.Eid;
                }
            }
        }

        /// <summary>
        /// Maps a Ks value to the name of the size parameter along each local axis; for example, Ks
        /// 2 gives X to "L", Y to "T" and Z to "W". Filled once by prepareLookup and shared by all
        /// instances.
        /// </summary>
        private static Dictionary<int, Dictionary<Axis, string>> axisDimension;

        public enum ShowOptionsResponse { Success, Cancel, UseRegularStretch }

        /// <summary>
        /// Returns Success after notify-only or after all axes are handled, Cancel when nothing
        /// matched and stretch is false or the dialog is not confirmed, and UseRegularStretch when
        /// nothing matched and stretch is true. With outItem set, the chosen item is copied into
        /// it; otherwise it is assigned to srcNode, which must then be given.
        /// </summary>
        public ShowOptionsResponse ShowOptions(CPoint3D pnt, MTproMacro mac, bool makePointRelativeToMacro, bool notifyOnly, ElemOrMacroNode srcNode = null, bool collectX = true, bool collectY = true, bool collectZ = true, bool showNotifications = true, PointToElemParItem outItem = null, bool presentAsMarkers = false, CPoint3D clickedPoint = null)
        {
            // All three maps are keyed by axis index and filled in step, so the same index in
            // formulas, items and markers refers to one candidate.
            var formulas = new Dictionary<int, List<string>>
            {
                [0] = new List<string>(),
                [1] = new List<string>(),
                [2] = new List<string>()
            };

            var items = new Dictionary<int, List<PointToElemParItem>>
            {
                [0] = new List<PointToElemParItem>(),
                [1] = new List<PointToElemParItem>(),
                [2] = new List<PointToElemParItem>()
            };

            var markers = new Dictionary<int, List<MarkerMeta>>
            {
                [0] = new List<MarkerMeta>(),
                [1] = new List<MarkerMeta>(),
                [2] = new List<MarkerMeta>()
            };

            // Subtracts the macro position, then undoes the macro's rotation about Z by applying
            // the inverse rotation; for example, an unrotated macro at (100,0,0) turns a point at
            // (130,20,0) into (30,20,0).
            CVector3D posInMac = pnt.ToVector3D();

            if (makePointRelativeToMacro)
            {
                posInMac -= mac.Position.ToVector3D();
                if (!Compare.IsZero(mac.Phi))
                {
                    CMat44 matrix = new CMat44();
                    matrix.RotateAxisZ(mac.Phi);
                    posInMac = matrix.GetInverse() * posInMac;
                }
            }

            // The source node's sizes per axis let candidates add or subtract a whole or half
            // source size; srcObj3D is passed on to marker creation.
            ParFloat[] srcDim = null;
            CMegaObj3D srcObj3D = null;
            if (srcNode != null)
            {
                srcDim = new ParFloat[]
                {
                    GetParameterAlongAxis(srcNode.Get(), Axis.X),
                    GetParameterAlongAxis(srcNode.Get(), Axis.Y),
                    GetParameterAlongAxis(srcNode.Get(), Axis.Z)
                };
                srcObj3D = mac.GetMegacadObject(srcNode.Eid) as CMegaObj3D;
            }

            // Returns true when at least one axis matched; the source node itself counts as a
            // match without being tested, so it is never a candidate for its own coordinates.
            mac.NodeData.Filter<ElementNode>(eNode =>
            {
                eNode.SetParametersParent();
                if (srcNode != null && eNode == srcNode.Get())
                    return true;
                // The node's position on each axis, paired by index with its size along that axis
                // from the Ks table, which is null for an unregistered Ks.
                ParFloat[] nodeDimensions = new ParFloat[] { eNode.X, eNode.Y, eNode.Z };
                ParFloat[] nodeParameters = new ParFloat[] {
                    GetParameterAlongAxis(eNode, Axis.X),
                    GetParameterAlongAxis(eNode, Axis.Y),
                    GetParameterAlongAxis(eNode, Axis.Z)
                };

                bool successfullOnce = false;
                for (int i = 0; i < nodeDimensions.Length; i++)
                {
                    ParFloat dim = nodeDimensions[i];
                    ParFloat par = nodeParameters[i];
                    double found = posInMac.Get(i);
                    bool success = false;
                    Formulizer f = null;
                    // Candidates are tried in a fixed order and the first equal one wins, so each
                    // node gives at most one formula per axis. Example: node X 100, size 40 along
                    // X, point x 120; 100 fails, 140 and 60 fail, 100+40/2 matches, giving
                    // position plus half size.
                    if (success = Compare.IsEqual(dim.Value, found))
                        f = Formulizer.Of(dim);
                    else if (par == null)
                        success = false;
                    else if (success = Compare.IsEqual(dim.Value + par.Value, found))
                        f = Formulizer.Of(dim) + Formulizer.Of(par);
                    else if (success = Compare.IsEqual(dim.Value - par.Value, found))
                        f = Formulizer.Of(dim) - Formulizer.Of(par);
                    else if (success = Compare.IsEqual(dim.Value + par.Value / 2.0, found))
                        f = Formulizer.Of(dim) + Formulizer.Of(par) / 2.0;
                    else if (success = Compare.IsEqual(dim.Value - par.Value / 2.0, found))
                        f = Formulizer.Of(dim) - Formulizer.Of(par) / 2.0;
                    else if (srcDim != null && srcDim[i] != null)
                    {
                        ParFloat src = srcDim[i];
                        if (success = Compare.IsEqual(dim.Value + par.Value + src.Value, found))
                            f = Formulizer.Of(dim) + Formulizer.Of(par) + src[eNode];
                        else if (success = Compare.IsEqual(dim.Value - par.Value + src.Value, found))
                            f = Formulizer.Of(dim) - Formulizer.Of(par) + src[eNode];
                        else if (success = Compare.IsEqual(dim.Value + par.Value - src.Value, found))
                            f = Formulizer.Of(dim) + Formulizer.Of(par) - src[eNode];
                        else if (success = Compare.IsEqual(dim.Value - par.Value - src.Value, found))
                            f = Formulizer.Of(dim) - Formulizer.Of(par) - src[eNode];
                        else if (success = Compare.IsEqual(dim.Value + par.Value + src.Value / 2.0, found))
                            f = Formulizer.Of(dim) + Formulizer.Of(par) + src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value - par.Value + src.Value / 2.0, found))
                            f = Formulizer.Of(dim) - Formulizer.Of(par) + src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value + par.Value - src.Value / 2.0, found))
                            f = Formulizer.Of(dim) + Formulizer.Of(par) - src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value - par.Value - src.Value / 2.0, found))
                            f = Formulizer.Of(dim) - Formulizer.Of(par) - src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value + par.Value / 2.0 + src.Value / 2.0, found))
                            f = Formulizer.Of(dim) + Formulizer.Of(par) / 2.0 + src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value - par.Value / 2.0 + src.Value / 2.0, found))
                            f = Formulizer.Of(dim) - Formulizer.Of(par) / 2.0 + src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value + par.Value / 2.0 - src.Value / 2.0, found))
                            f = Formulizer.Of(dim) + Formulizer.Of(par) / 2.0 - src[eNode] / 2.0;
                        else if (success = Compare.IsEqual(dim.Value - par.Value / 2.0 - src.Value / 2.0, found))
                            f = Formulizer.Of(dim) - Formulizer.Of(par) / 2.0 - src[eNode] / 2.0;
                    }
                    // The same formula is stored in all three lists; obj3D is null when the host
                    // object is not a CMegaObj3D.
                    if (success)
                    {
                        CMegaObj3D obj3D = mac.GetMegacadObject(eNode.Eid) as CMegaObj3D;
                        formulas[i].Add(f.str());
                        items[i].Add(new PointToElemParItem(eNode, f));
                        markers[i].Add(new MarkerMeta(eNode, obj3D, new PointToElemParItem(eNode, f)));
                    }
                    successfullOnce |= success;
                }
                return successfullOnce;
            }, NodeObject.FilterOption.StopDepthOnMatch);

            // Clearing an axis's strings makes it count as unmatched in the message and in the
            // checks below.
            if (!collectX)
            {
                formulas[(int)Axis.X].Clear();
            }
            
            if (!collectY)
            {
                formulas[(int)Axis.Y].Clear();
            }

            if (!collectZ)
            {
                formulas[(int)Axis.Z].Clear();
            }

            // Lists the formulas for every axis and returns without assigning anything; with
            // showNotifications false nothing is shown at all.
            if (notifyOnly)
            {
                List<string> forMsg = new List<string>();
                forMsg.Add("Formule, ki se ujemajo z X vrednostjo:");
                forMsg.AddRange(formulas[(int)Axis.X]);
                forMsg.Add("\nFormule, ki se ujemajo z Y vrednostjo:");
                forMsg.AddRange(formulas[(int)Axis.Y]);
                forMsg.Add("\nFormule, ki se ujemajo z Z vrednostjo:");
                forMsg.AddRange(formulas[(int)Axis.Z]);

                if (showNotifications)
                    MessageBox.Show(String.Join("\n", forMsg));
                return ShowOptionsResponse.Success;
            }
            else
            {
                if (formulas[(int)Axis.X].Count == 0 && formulas[(int)Axis.Y].Count == 0 && formulas[(int)Axis.Z].Count == 0)
                {
                    if (showNotifications)
                        MessageBox.Show("Koordinate ne bodo parametrizirane.");
                    if (!stretch)
                        return ShowOptionsResponse.Cancel;
                    return ShowOptionsResponse.UseRegularStretch;
                }
                
                ParamFunc.PointFilter filter = null;

                // Each axis is handled on its own: one with no formula is reported and skipped, a
                // single formula is applied at once, and several make the user pick.
                for (int axis = 0; axis < 3; axis++)
                {
                    if (formulas[axis].Count == 0)
                    {
                        if (missingAxisFormulaCallback != null)
                            missingAxisFormulaCallback(axis);
                        else if (showNotifications)
                            MessageBox.Show("Koordinata " + GetAxis(axis) + " ne bo parametrizirana.");
                        continue;
                    }

                    if (formulas[axis].Count == 1)
                    {
                        // outItem is overwritten for each resolved axis, so when several axes
                        // resolve the last one handled is what the caller gets.
                        if (outItem != null)
                        {
                            outItem.Parent = items[axis][0].Parent;
                            outItem.Formulizer = items[axis][0].Formulizer;
                        }
                        else ParametrizeElemParam(srcNode.Get(), items[axis][0], axis);
                    }
                    else
                    {
                        presentAsMarkers = true;

                        Megacad.Call.SetFuncText(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.ParameterCoordinate", "Parametrizacija koordinate") + " " + GetAxis(axis));

                        if (presentAsMarkers)
                        {
                            ParamFunc.MarkerCallback callback = null;
                            // idRef maps each marker id to its candidate and tmp collects the
                            // created markers for deletion after the pick; id counts from 0 across
                            // all candidates of this axis.
                            var idRef = new Dictionary<uint, MarkerMeta>();
                            List<CMegaPoint> tmp = new List<CMegaPoint>();
                            uint id = 0;
                            foreach (var x in markers[axis])
                            {
                                ParamFunc.IdProvider idProvider = null;
                                var mm = x;
                                CMegaObj3D obj3D = mm.Obj3D;
                                ElementNode node = mm.Node;
                                string layerParamName = GetAxis(axis);
                                bool fromOrigin = false;

                                // Keeps only marker points whose coordinate on this axis equals
                                // the clicked point's; without clickedPoint every point passes.
                                // Built once and reused for later candidates and axes.
                                if (filter == null)
                                    filter = pts => pts.Where(
                                        pt => clickedPoint == null || Compare.IsEqual(pt.Get(axis), clickedPoint.Get(axis))).
                                        ToArray();
                                ParamFunc.PointFilter specialFilter = filter;
                                // Always null at this point, so each candidate gets a provider
                                // that captures its own entry; every call records the entry under
                                // the next id.
                                if (idProvider == null)
                                    idProvider = (point, index) =>
                                    {
                                        idRef[id] = mm;
                                        return id++;
                                    };
                                ParamFunc.IdProvider specialIdProvider = idProvider;
                                if (callback == null)
                                    callback = mk => tmp.Add(mk);
                                ParamFunc.MarkerCallback specialCallback = callback;

                                ParamFunc.CreateParamMarkers(obj3D, node,
                                    layerParamName, fromOrigin,
                                    specialFilter, specialIdProvider,
                                    specialCallback, srcObj3D, srcNode?.Get() as ElementNode);
                            }

                            // The id read back from the clicked point is looked up in idRef to
                            // find the candidate whose marker was picked.
                            CMegaEntity entity = Entity.ClickEntity(MegaTypeFlags.CPOINT);
                            uint clickedId = entity.appl.L1;

                            // The markers are removed and the drawing redrawn before applying, so
                            // none stay behind whichever one was clicked.
                            tmp.ForEach(mk => mk.Delete());
                            Megacad.Redraw();

                            if (outItem != null)
                            {
                                outItem.Parent = idRef[clickedId].Item.Parent;
                                outItem.Formulizer = idRef[clickedId].Item.Formulizer;
                            }
                            else ParametrizeElemParam(srcNode.Get(), idRef[clickedId].Item, axis);
                        }
                        else
                        {
                            // Cancelling the dialog aborts the whole call, while a negative
                            // selection only skips this axis.
                            using (var window = new FormPointToElemPar(formulas[axis], GetAxis(axis)))
                            {
                                if (window.ShowDialog() != DialogResult.OK)
                                    return ShowOptionsResponse.Cancel;

                                int selectedIndex = window.GetSelection();
                                if (selectedIndex < 0) continue;

                                if (outItem != null)
                                {
                                    outItem.Parent = items[axis][selectedIndex].Parent;
                                    outItem.Formulizer = items[axis][selectedIndex].Formulizer;
                                }
                                else ParametrizeElemParam(srcNode.Get(), items[axis][selectedIndex], axis);
                            }
                        }

                        Megacad.Call.SetFuncText("");
                    }
                    
                }

                return ShowOptionsResponse.Success;
            }
        }

        /// <summary>
        /// Adds or replaces one axis entry for a Ks value, creating its inner map on first use.
        /// </summary>
        private static void register(int ks, Axis axis, string param)
        {
            if (!axisDimension.ContainsKey(ks))
                axisDimension[ks] = new Dictionary<Axis, string>();
            axisDimension[ks][axis] = param;
        }

        private static void register(int ks, string x, string y, string z)
        {
            register(ks, Axis.X, x);
            register(ks, Axis.Y, y);
            register(ks, Axis.Z, z);
        }

        /// <summary>
        /// Ks 1 to 6 cover the six orderings of L, W and T over X, Y and Z; 11 and 13 repeat those
        /// of 1 and 3. Any other Ks has no entry.
        /// </summary>
        private static void prepareLookup()
        {
            axisDimension = new Dictionary<int, Dictionary<Axis, string>>();
            register(1, "L", "W", "T");
            register(2, "L", "T", "W");
            register(3, "T", "W", "L");
            register(4, "W", "T", "L");
            register(5, "T", "L", "W");
            register(6, "W", "L", "T");
            register(11, "L", "W", "T");
            register(13, "T", "W", "L");
        }

        /// <summary>
        /// Builds the table on first use; returns null when Ks is not registered or the named
        /// parameter is not a ParFloat. Example: Ks 3 along Z gives the "L" parameter.
        /// </summary>
        private static ParFloat GetParameterAlongAxis(NodeObject node, Axis axis)
        {
            if (axisDimension == null)
                prepareLookup();

            int ks = node.Parameters["Ks"].ValueInt;
            if (!axisDimension.ContainsKey(ks))
                return null;
            return node.Parameters[axisDimension[ks][axis]] as ParFloat;
        }

        /// <summary>
        /// Writes to the node's X, Y or Z parameter the item's formula after AdaptTo, taking the
        /// item's Parent as the node the formula was built from.
        /// </summary>
        private void ParametrizeElemParam(NodeObject node, PointToElemParItem item, int i)
        {
            node.Parameters[GetAxis(i)].AssignFormula(item.Formulizer.AdaptTo(item.Parent, node));   
        }

        /// <summary>
        /// Gives the parameter name written by ParametrizeElemParam and shown in messages; any
        /// index outside 0..2 gives an empty string.
        /// </summary>
        private string GetAxis(int i)
        {
            switch (i)
            {
                case 0: return "X";
                case 1: return "Y";
                case 2: return "Z";
                default: return "";
            }
        }
    }
}
