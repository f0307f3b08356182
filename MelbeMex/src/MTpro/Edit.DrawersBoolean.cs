/*
 * Interactive editing commands for MTpro cabinet macros. Each command takes picks or a selection
 * of line entities, maps them to nodes in an MTproMacro tree, and changes node values or formula
 * strings. Formulas point at other nodes through bracketed relative paths built with
 * TreeIO.GetRelPath. After a change the command redraws the macro and calls Megacad.Savecount. The
 * commands share no state, and each one finishes its own selection before it edits anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ElvoRix;
using ElvoRix.MTpro;

using AlsaZo;

using VelraLin;
using VelraLin.LanguageSupport;

namespace MTpro
{
    public static partial class Edit
    {
        /// <summary>
        /// Repeats picks until ClickLoopMac returns false. A pick on a drawer bottom or on any of
        /// the four drawer sides calls DecreaseVal on the parent drawer, then redraws the macro and
        /// calls Savecount. Picks on other element types, including DrawerFront, are ignored, and
        /// the loop waits for the next pick.
        /// </summary>
        public static void DrawerDecrease()
        {
            // Picks are filtered to line entities, and the same entity object is refilled on each
            // pick.
            ElvoRix.MtEntity elem = new ElvoRix.MtEntity(MegaTypeFlags.Line);

            while (elem.ClickLoopMac())
            {
                MTproMacro m = MTproMacro.Create(elem);
                // A pick outside any MTpro macro ends the whole command, not just this pick.
                if (m == null)
                {
                    return;
                }

                ElementNode node = m.GetNode(elem) as ElementNode;

                if (node != null)
                {
                    if (node.Type == MelbeMex.ElementTypes.DrawerBottom
                      || node.Type == MelbeMex.ElementTypes.DrawerSideRight
                      || node.Type == MelbeMex.ElementTypes.DrawerSideLeft
                      || node.Type == MelbeMex.ElementTypes.DrawerSideFront
                      || node.Type == MelbeMex.ElementTypes.DrawerSideBack)
                    {
                        // The drawer is the parent of the picked part; if the parent does not
                        // implement IDrawer, the pick changes nothing.
                        IDrawer drawer = node.Parent as IDrawer;

                        if (drawer != null)
                        {
                            drawer.DecreaseVal();
                            m.Redraw(false);
                            Megacad.Savecount();
                        }
                    }
                }
            }//end while(elem.ClickLoopMac())
        }

        /// <summary>
        /// Works like DrawerDecrease, using the same pick loop and the same five part types, but
        /// calls IncreaseVal on the parent drawer.
        /// </summary>
        public static void DrawerIncrease()
        {
            ElvoRix.MtEntity elem = new ElvoRix.MtEntity(MegaTypeFlags.Line);

            while (elem.ClickLoopMac())
            {
                // A pick outside a macro ends the command.
                MTproMacro m = MTproMacro.Create(elem);
                if (m == null)
                {
                    return;
                }

                ElementNode node = m.GetNode(elem) as ElementNode;

                if (node != null)
                {
                    if (node.Type == MelbeMex.ElementTypes.DrawerBottom
                      || node.Type == MelbeMex.ElementTypes.DrawerSideRight
                      || node.Type == MelbeMex.ElementTypes.DrawerSideLeft
                      || node.Type == MelbeMex.ElementTypes.DrawerSideFront
                      || node.Type == MelbeMex.ElementTypes.DrawerSideBack)
                    {
                        IDrawer drawer = node.Parent as IDrawer;

                        if (drawer != null)
                        {
                            drawer.IncreaseVal();
                            m.Redraw(false);
                            Megacad.Savecount();
                        }
                    }
                }
            }//end while(elem.ClickLoopMac())
        }

        /// <summary>
        /// Each round takes two picks: first a drawer part, which gives the drawer, then a drawer
        /// front in the same macro. If the front matches a limit, a clone of the drawer is added
        /// under the macro's Drawers common node. Its Z formula is taken from the matching limit's
        /// Sz1.
        /// </summary>
        public static void CopyDrawer()
        {
            ElvoRix.MtEntity elem = new ElvoRix.MtEntity(MegaTypeFlags.Line);

            while (elem.ClickLoopMac())
            {
                MTproMacro m = MTproMacro.Create(elem);
                if (m == null)
                {
                    return;
                }

                ElementNode node = m.GetNode(elem) as ElementNode;

                if (node != null)
                {
                    if (node.Type == MelbeMex.ElementTypes.DrawerBottom
                      || node.Type == MelbeMex.ElementTypes.DrawerSideRight
                      || node.Type == MelbeMex.ElementTypes.DrawerSideLeft
                      || node.Type == MelbeMex.ElementTypes.DrawerSideFront
                      || node.Type == MelbeMex.ElementTypes.DrawerSideBack)
                    {
                        IDrawer drawer = node.Parent as IDrawer;

                        if (drawer != null)
                        {
                            // Limits are gathered once per drawer pick, before the second pick,
                            // for the drawer parent's full path.
                            Limits l = new Limits(LimitTypes.LIM_PREDAL, m, false, true);
                            l.MinDep = false;
                            l.FindLimits(LimitTypes.LIM_PREDAL, node.Parent.FullPath);

                            List<Limit> limits = new List<Limit>();

                            // Only one second pick is taken per round (an if, not a loop); the
                            // outer while then asks for a new drawer.
                            ElvoRix.MtEntity elem1 = new ElvoRix.MtEntity(MegaTypeFlags.Line);
                            if (elem1.ClickLoopMac())
                            {
                                // Each continue in this block jumps to the next outer round, so
                                // SaveEmbededData and Savecount below are skipped for that round.
                                if (m.id != elem1.MasterMacId)
                                {
                                    continue;
                                }

                                ElementNode node2 = m.GetNode(elem1) as ElementNode;
                                if (node2 == null)
                                {
                                    continue;
                                }

                                // A second pick that is not a DrawerFront falls through to the
                                // save without copying.
                                if (node2.Type == MelbeMex.ElementTypes.DrawerFront)
                                {
                                    // FindLimit fills the list with the limits found for this
                                    // front; if it finds none, the round is skipped.
                                    l.FindLimit(node2, limits);
                                    if (limits.Count == 0)
                                    {
                                        continue;
                                    }

                                    // The direct cast requires the drawer parent to be a
                                    // DrawerComplexNode; an IDrawer of another type would throw
                                    // InvalidCastException here.
                                    DrawerComplexNode drawerNode = (DrawerComplexNode)node.Parent.Clone();
                                    // The copy is placed under the Drawers common node of the
                                    // macro's PositionNode root.
                                    ComplexNode zone = (m.NodeData as PositionNode).AddCommonNode(CommonNodeNames.Drawers);

                                    // The front must lie inside a multiply parent; otherwise the
                                    // round is skipped.
                                    MultiplyComplexNode zd = node2.GetMultyParent();
                                    if (zd == null)
                                    {
                                        continue;
                                    }

                                    Limit li = null;
                                    // If several limits match, the last one wins. The Z comparison
                                    // is exact floating-point equality with the front's Z, which
                                    // Limits sets as Z1 (the body's ecs origin is its centre).
                                    foreach (Limit d in limits)
                                    {
                                        if (d.Z1 == node2.Z.Value)
                                        {
                                            li = d;
                                        }
                                    }

                                    // The clone is added to the zone before its Z formula is set,
                                    // and only then appended to the macro for drawing.
                                    if (li != null)
                                    {
                                        zone.Nodes.Add(drawerNode, false);
                                        drawerNode.Z.Formula = li.Sz1;
                                        m.Append(drawerNode, null, false, false);
                                    }
                                }
                            }

                            // Also runs when the second pick ended the click loop or was not a
                            // front, as long as the pick was in the same macro.
                            m.SaveEmbededData();
                            Megacad.Savecount();
                        }
                    }
                }
            }//end while(elem.ClickLoopMac())
        }
        #region Equal sides distance

        /// <summary>
        /// Spaces a selection of middle sides (along X) or middle bottoms (along Z) evenly between
        /// the nearest outer neighbours. Each one gets a formula, so the spacing follows later
        /// changes to the neighbours.
        /// </summary>
        public static void EqualSidesDistance()
        {
            EntityList list = new EntityList(MegaTypeFlags.Line);
            list.SelectEntities();

            if (list.Items.Count == 0)
            {//ni elementov
                return;
            }
            MTproMacro mac = null;
            MtEntity mega = null;
            ElementNode node = null;
            List<ElementNode> tys = new List<ElementNode>();

            for (int i = 0; i < list.Items.Count; i++)
            {
                mega = new MtEntity();
                mega.GetEntity(list.Items[i].id);
                // Only the first selected entity sets the macro; every later entity is resolved
                // against that macro.
                if (i == 0)
                {
                    mac = MTproMacro.Create(mega);
                }
                // If the first entity is not in a macro the command returns; later entities never
                // reach this check.
                if (mac == null)
                {
                    return;
                }

                // Entities that do not map to element nodes are skipped.
                ElementNode picked = mac.GetNode(mega) as ElementNode;
                if (picked == null)
                {
                    continue;
                }
                // node ends up as the last resolved element, and its type alone picks the mode for
                // the whole selection; mixed types are not checked.
                node = picked;
                tys.Add(node);
            }

            if (node == null)
            {
                return;
            }

            // Sorts ascending so that tys[0] is the first element and Last() the last one; for any
            // other type no formulas are written below.
            if (node.Type == MelbeMex.ElementTypes.MiddleSide)
            {
                tys = tys.OrderBy(e => e.X.Value).ToList();
            }
            else if (node.Type == MelbeMex.ElementTypes.MiddleBottom)
            {
                tys = tys.OrderBy(e => e.Z.Value).ToList();
            }

            Limits l = new Limits(LimitTypes.LIM_NOT, mac, false, true);

            if (node.Type == MelbeMex.ElementTypes.MiddleSide)
            {
                // The left neighbour is searched from the lowest-X side and the right neighbour
                // from the highest-X side.
                ElementNode left = l.FindFirstLeftNeighbor(tys[0]);
                ElementNode right = l.FindFirstRightNeighbor(tys.Last());

                int i = 0;
                foreach (ElementNode n in tys)
                {
                    string lp = TreeIO.GetRelPath(n.FullPath, left.FullPath, true);
                    string rp = TreeIO.GetRelPath(n.FullPath, right.FullPath, true);

                    // last is the clear span from the left neighbour's far face (X+T) to the right
                    // neighbour's X.
                    string last = "[" + rp + ".X]-([" + lp + ".X]+[" + lp + ".T])";
                    string f = "[" + lp + ".X]+[" + lp + ".T]";

                    // X_i = start + i*T + (i+1)*(span - n*T)/(n+1), with [T] the node's own
                    // thickness. For example, with the left face ending at 18, the right neighbour
                    // at 618 and n=2, T=18: gap = (600-36)/3 = 188, so X0 = 206 and X1 = 412.
                    // Every gap is then 188. The spacing is even only if all nodes share one
                    // thickness.
                    n.X.Formula = f + "+[T]*" + (i).ToString() + "+" + (i + 1).ToString() + "*(" + last + "-" + tys.Count.ToString() + "*[T])/" + (tys.Count + 1).ToString();
                    i++;
                }
            }
            else if (node.Type == MelbeMex.ElementTypes.MiddleBottom)
            {
                // The neighbour below the lowest element and the neighbour above the highest one.
                ElementNode down = l.FindFirstBelowNeighbor(tys[0]);
                ElementNode top = l.FindFirstAboveNeighbor(tys.Last());

                int i = 0;
                foreach (ElementNode n in tys)
                {
                    string lp;
                    // A neighbour whose name starts with '#' is not referenced by path. A lower
                    // one is replaced by the constant 0, an upper one by POSH.
                    if (down.Name.StartsWith("#"))
                    {
                        lp = "0";
                    }
                    else
                    {
                        lp = TreeIO.GetRelPath(n.FullPath, down.FullPath, true);
                    }

                    string rp;
                    if (top.Name.StartsWith("#"))
                    {
                        rp = "POSH";
                    }
                    else
                    {
                        rp = TreeIO.GetRelPath(n.FullPath, top.FullPath, true);
                    }

                    string last;
                    if (rp == "POSH")
                    {
                        last = "POSH";
                    }
                    else
                    {
                        last = "[" + rp + ".Z]";
                    }
                    string f;
                    // With a lower bound of 0 the span is just the upper bound and the start is 0;
                    // otherwise the lower neighbour's thickness is subtracted.
                    if (lp == "0")
                    {
                        f = "0";
                    }
                    else
                    {
                        last += "-([" + lp + ".Z]+[" + lp + ".T])";
                        f = "[" + lp + ".Z]+[" + lp + ".T]";
                    }

                    // Same spacing as the X case. For example, a lower bound of 0, an upper
                    // neighbour at Z=700, one element and T=18 give 0 + (700-18)/2 = 341, which
                    // leaves 341 both below and above.
                    n.Z.Formula = f + "+[T]*" + (i).ToString() + "+" + (i + 1).ToString() + "*(" + last + "-" + tys.Count.ToString() + "*[T])/" + (tys.Count + 1).ToString();
                    i++;
                }
            }

            mac.Redraw(false);
            Megacad.Savecount();
        }
        #endregion Equal sides distance

        /// <summary>
        /// Takes two selections, the base elements and then the tools. For every tool and every
        /// base, it adds an OperationNode holding a copy of the tool to the base. Subtract and
        /// Intersect then remove the tool from the model. Other operations ask once whether to
        /// delete the tool; the answer decides whether the copies keep a link to it.
        /// </summary>
        public static void ElementBooleanOperation(Operations operation)
        {
            string op = LangSupp.MTpro.LoadString("Operation." + operation.ToString());

            Megacad.Call.SetFuncText(op + " - " + LangSupp.MTpro.LoadString("Operation.SelectBlank"));

            EntityList list = new EntityList(MegaTypeFlags.Line);
            list.SelectEntities();

            if (list.Items.Count == 0)
            {
                return;
            }

            MtEntity mega = new MtEntity();
            // Only the first base entity sets the macro; tools are resolved against that macro as
            // well.
            mega.GetEntity(list.Items[0].id);

            MTproMacro mac = MTproMacro.Create(mega);
            if (mac == null)
            {
                MessageBox.Show(LangSupp.MTpro.LoadString("Msg.NoMTproMacro", "Izbrani element ni MTpro konstrukcija!!"));
                return;
            }

            // Entities that are not element nodes give null entries; the list is not filtered.
            List<ElementNode> baseNodes = list.Items.Select(i =>
            {
                MtEntity meg = new MtEntity();
                meg.GetEntity(i.id);
                return mac.GetNode(meg) as ElementNode;
            }).ToList();

            Megacad.Call.SetFuncText(op + " - " + LangSupp.MTpro.LoadString("Operation.SelectTool"));

            list = new EntityList(MegaTypeFlags.Line);
            list.SelectEntities();
            if (list.Items.Count == 0)
            {
                return;
            }

            mega = new MtEntity();
            mega.GetEntity(list.Items[0].id);

            List<ElementNode> toolNodes = list.Items.Select(i =>
            {
                MtEntity meg = new MtEntity();
                meg.GetEntity(i.id);
                return mac.GetNode(meg) as ElementNode;
            }).ToList();

            // Shared by all tools, so the delete question is asked at most once per command.
            DialogResult result = DialogResult.None;
            for (int i = 0; i < toolNodes.Count; i++)
            {
                ElementNode tool = toolNodes[i];
                // Becomes true when the tool sits in a multiply parent; that does not change
                // between bases.
                bool ciklus = false;

                for (int j = 0; j < baseNodes.Count; j++)
                {
                    ElementNode baseNode = baseNodes[j];

                    OperationNode op2 = baseNode.Nodes.Add(new OperationNode(operation), false) as OperationNode;
                    op2.Rwb.Value = 0;

                    ElementNode n = null;
                    // For an array tool, the whole array parent is cloned into the operation node.
                    // Only the clone at the tool's index is kept, and formula paths are rewritten
                    // for the move away from the array parent. n stays null on this branch.
                    if ((tool.Parent as MultiplyComplexNode) != null)
                    {//element je element na zaporedju
                        ciklus = true;
                        (tool.Parent as ComplexNode).Operation = ComplexOperations.Undefined;
                        NodeObject arrayParent = tool.Parent;

                        NodeObject com = op2.Nodes.Add(arrayParent.Clone(), false);
                        NodeObject oNode = com.Nodes[arrayParent.Nodes.IndexOf(tool)];
                        com.Nodes.Clear();

                        com.Nodes.Add(oNode, false);

                        NodeObject.ChangeRelPathInFormulasOnMove(com, arrayParent);
                    }
                    else
                    {
                        n = op2.Nodes.Add(tool.Clone(), false) as ElementNode;
                    }

                    string s;
                    if (operation == Operations.Subtract
                      || operation == Operations.Intersect)
                    {
                        // The tool is removed only on the last base, so that earlier bases can
                        // still clone it.
                        if (ciklus)
                        {
                            if (j == baseNodes.Count - 1)
                            {
                                // Every CAD entity of the macro whose node is the tool is deleted,
                                // and then the array parent is removed from the tree.
                                foreach (CMegaEntity entity in mac.Items)
                                {
                                    if (tool == mac.GetNode(entity))
                                    {
                                        entity.Delete();
                                    }
                                }

                                tool.Parent.Remove(true);
                            }
                        }
                        else
                        {
                            // Steps run in this order: the tool leaves the tree, the copy's
                            // relative paths are rewritten against it, then the tool's CAD object,
                            // found by Eid, is deleted.
                            if (j == baseNodes.Count - 1)
                            {
                                tool.Remove(true);
                            }
                            n.Parameters.ChangeRelPathInFormulas(tool, n);
                            if (j == baseNodes.Count - 1)
                            {
                                mac.GetMegacadObject(tool.Eid, null).Delete();
                            }
                        }
                    }
                    else
                    {
                        // The answer is given once and applies to every later tool and base.
                        if (result == DialogResult.None)
                        {
                            result = MessageBox.Show(LangSupp.MTpro.LoadString("Msg.DeleteTool", "Želite izbrisati orodje") + "?",
                              LangSupp.MTpro.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo);
                        }

                        // For array tools no formulas are changed here; only the deletion after
                        // the base loop depends on the answer.
                        if (!ciklus)
                        {
                            // With Yes, the copy's paths are rewritten as if the tool moved, since
                            // the tool is deleted after the loop. With No, the copy's position,
                            // rotation, Ks and size formulas point at the tool, so it follows the
                            // tool, and Elem is cleared.
                            if (result == DialogResult.Yes)
                            {
                                n.Parameters.ChangeRelPathInFormulas(tool, n);
                            }
                            else
                            {
                                s = TreeIO.GetRelPath(n.FullPath, tool.FullPath, true);
                                n.Act.Formula = "[" + s + ".Act]";
                                n.X.Formula = "[" + s + ".X]";
                                n.Y.Formula = "[" + s + ".Y]";
                                n.Z.Formula = "[" + s + ".Z]";
                                n.Rx.Formula = "[" + s + ".Rx]";
                                n.Ry.Formula = "[" + s + ".Ry]";
                                n.Rz.Formula = "[" + s + ".Rz]";
                                n.Ks.Formula = "[" + s + ".Ks]";
                                n.L.Formula = "[" + s + ".L]";
                                n.W.Formula = "[" + s + ".W]";
                                n.T.Formula = "[" + s + ".T]";
                                n.Elem.Formula = "";
                                n.Elem.Value = "";
                            }
                        }
                    }
                    baseNode.Parameters["Vis"].Changed = true;
                }

                // Runs after all bases for this tool. For Subtract and Intersect, result stays
                // None, so nothing is deleted twice.
                if (result == DialogResult.Yes)
                {
                    if (ciklus)
                    {
                        foreach (CMegaEntity entity in mac.Items)
                        {
                            if (tool == mac.GetNode(entity))
                            {
                                entity.Delete();
                            }
                        }

                        tool.Parent.Remove(true);
                    }
                    else
                    {
                        mac.GetMegacadObject(tool.Eid, null).Delete();
                        tool.Remove(true);
                    }
                }
            }

            // The whole macro is redrawn and its embedded data saved once, after all tools.
            mac.Redraw(false);
            mac.SaveEmbededData();
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Repeatedly takes two macro picks and swaps their position, rotation angle Phi and width.
        /// Cancelling either pick ends the command.
        /// </summary>
        public static void ExChangeMacroPosition()
        {
            while (true)
            {
                MTproMacro firstMacro = MTproMacro.ClickMacro();
                if (firstMacro == null)
                {
                    return;
                }

                MTproMacro secondMacro = MTproMacro.ClickMacro();
                if (secondMacro == null)
                {
                    return;
                }

                // Both sets of values are copied before any assignment, so the second macro gets
                // the first macro's original values.
                CPoint3D p1 = firstMacro.Position.Clone();
                double angle1 = firstMacro.Phi;

                CPoint3D p2 = secondMacro.Position.Clone();
                double angle2 = secondMacro.Phi;

                // The width is read from BasicInfo but written to the W parameter of the root
                // node, which must be a ComplexNode.
                double w1 = firstMacro.BasicInfo.Width;
                double w2 = secondMacro.BasicInfo.Width;

                firstMacro.Position = p2.Clone();
                firstMacro.Phi = angle2;
                (firstMacro.NodeData as ComplexNode).W.Value = w2;

                secondMacro.Position = p1.Clone();
                secondMacro.Phi = angle1;
                (secondMacro.NodeData as ComplexNode).W.Value = w1;

                firstMacro.Redraw(false);
                secondMacro.Redraw(false);

                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Splits a carcass at the selected middle sides. After a settings dialog, the first top,
        /// bottom, base front and back that were asked for are cut into pieces between the middle
        /// sides, with linked formulas. For a back, grooves are also subtracted from each middle
        /// side.
        /// </summary>
        public static void DivideCorpusOnMiddleSide()
        {
            EntityList list = new EntityList(MegaTypeFlags.Line);
            list.SelectEntities();

            if (list.Items.Count == 0)
            {
                return;
            }

            MtEntity mega = null;
            MTproMacro mac = null;
            // The first entity sets both the macro and the master id; entities with another master
            // id are ignored.
            uint masterId = 0;
            List<ElementNode> mideles = new List<ElementNode>();
            for (int i = 0; i < list.Items.Count; i++)
            {
                mega = new MtEntity();
                mega.GetEntity(list.Items[i].id);

                if (i == 0)
                {
                    masterId = mega.MasterMacId;
                    mac = MTproMacro.Create(mega);
                    if (mac == null)
                    {
                        return;
                    }
                }

                if (mega.MasterMacId == masterId)
                {
                    var node = mac.GetNode(mega);
                    if ((node as ElementNode) != null)
                    {
                        // Only middle sides are kept, in selection order; the chaining below uses
                        // that order, not sorted positions.
                        if ((node as ElementNode).Type == MelbeMex.ElementTypes.MiddleSide)
                        {
                            mideles.Add(node as ElementNode);
                        }
                    }
                }
            }

            using (FormDivideCorpus f = new FormDivideCorpus())
            {
                // Any result other than Cancel continues.
                if (f.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                #region Pridobivanje podatkov iz forme

                bool withTop = f.Settings.Top;
                bool withBottom = f.Settings.Bottom;
                bool toSide = f.Settings.ToSide;
                bool withBase = f.Settings.Base;
                bool withBack = f.Settings.Back;

                ElementNode top = null;
                if (withTop)
                {
                    // If there are several elements of a type, only the first is used; a type with
                    // none is skipped like an option left off.
                    top = mac.NodeData.GetElements(MelbeMex.ElementTypes.Top).FirstOrDefault();
                }

                ElementNode bottom = null;
                if (withBottom)
                {
                    bottom = mac.NodeData.GetElements(MelbeMex.ElementTypes.Bottom).FirstOrDefault();
                }

                ElementNode side = null;
                if (toSide)
                {
                    side = mac.NodeData.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
                }

                ElementNode baseNode = null;
                if (withBase)
                {
                    baseNode = mac.NodeData.GetElements(MelbeMex.ElementTypes.BaseFront).FirstOrDefault();
                }

                ElementNode back = null;
                if (withBack)
                {
                    back = mac.NodeData.GetElements(MelbeMex.ElementTypes.Back).FirstOrDefault();
                }

                // first marks the first middle side; i indexes mideles so that i+1 names the next
                // one.
                bool first = true;
                int i = 0;
                string formTop = "";
                string formBottom = "";
                string formBase = "";
                double depth = f.Settings.Depth;
                double airBack = f.Settings.AirBack;
                double bra = f.Settings.Extension;
                double width = f.Settings.Width;
                bool br = f.Settings.UtorBrazda;
                // Without the UtorBrazda option, the groove width equals the Extension value.
                if (!br)
                {
                    width = bra;
                }

                #endregion Pridobivanje podatkov iz forme

                foreach (ElementNode n in mideles)
                {
                    string newRelPath;

                    if (top != null)
                    {
                        // The H formula of the middle side's parent gets the top's thickness added
                        // once for each middle side processed.
                        newRelPath = TreeIO.GetRelPath(n.Parent.FullPath, top.FullPath, true);
                        var h = (n.Parent as ComplexNode).H;
                        h.Formula = h.Formula + "+[" + newRelPath + ".T]";

                        newRelPath = TreeIO.GetRelPath(top.FullPath, n.FullPath, true);
                        ElementNode tp = top.Clone() as ElementNode;

                        // Only on the first middle side, the original top is cut so that it ends
                        // at that side; its L formula is kept for the last piece.
                        if (first)
                        {
                            formTop = top.L.Formula;
                            top.L.Formula = "[" + newRelPath + ".X]-[X]";
                            top.L.Changed = true;
                        }

                        // Each piece starts at the far face of the current middle side. It ends at
                        // the next middle side, or with the original length formula for the last
                        // one.
                        if (mideles.Last() == n)
                        {//zadnja
                            tp.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]";
                            tp.L.Formula = formTop;
                        }
                        else
                        {//ni zadnja
                            tp.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]";
                            newRelPath = TreeIO.GetRelPath(top.FullPath, mideles[i + 1].FullPath, true);
                            tp.L.Formula = "[" + newRelPath + ".X]-[X]";
                        }
                        // top now points at the new piece, so the next piece is cloned from it and
                        // added beside it.
                        top = top.Parent.Nodes.Add(tp, false) as ElementNode;
                    }

                    if (bottom != null)
                    {
                        // With the to-side option set, the middle side's Z follows the left side
                        // rather than the bottom.
                        if (toSide && side != null)
                        {
                            newRelPath = TreeIO.GetRelPath(n.Parent.FullPath, side.FullPath, true);
                        }
                        else
                        {
                            newRelPath = TreeIO.GetRelPath(n.Parent.FullPath, bottom.FullPath, true);
                        }

                        (n.Parent as ComplexNode).Z.Formula = "[" + newRelPath + ".Z]";

                        // Bottom pieces are chained the same way as top pieces: cut the original
                        // once, then start each piece after a middle side.
                        newRelPath = TreeIO.GetRelPath(bottom.FullPath, n.FullPath, true);
                        ElementNode bo = bottom.Clone() as ElementNode;

                        if (first)
                        {
                            formBottom = bottom.L.Formula;
                            bottom.L.Formula = "[" + newRelPath + ".X]-[X]";
                        }

                        if (mideles.Last() == n)
                        {//zadnja
                            bo.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]";
                            bo.L.Formula = formBottom;
                        }
                        else
                        {//ni zadnja
                            bo.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]";
                            // Uses mideles[i+1] before i is increased at the end of the loop body.
                            newRelPath = TreeIO.GetRelPath(bottom.FullPath, mideles[i + 1].FullPath, true);
                            bo.L.Formula = "[" + newRelPath + ".X]-[X]";
                        }
                        bottom = bottom.Parent.Nodes.Add(bo, false) as ElementNode;
                    }

                    if (baseNode != null)
                    {
                        // Overwrites any Z formula set by the bottom block just above.
                        newRelPath = TreeIO.GetRelPath(n.Parent.FullPath, baseNode.FullPath, true);
                        (n.Parent as ComplexNode).Z.Formula = "[" + newRelPath + ".Z]";

                        // Base-front pieces follow the same chaining as top and bottom.
                        newRelPath = TreeIO.GetRelPath(baseNode.FullPath, n.FullPath, true);
                        ElementNode bn = baseNode.Clone() as ElementNode;

                        if (first)
                        {
                            formBase = baseNode.L.Formula;
                            baseNode.L.Formula = "[" + newRelPath + ".X]-[X]";
                        }

                        if (mideles.Last() == n)
                        {//zadnja
                            bn.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]";
                            bn.L.Formula = formBase;
                        }
                        else
                        {//ni zadnja
                            bn.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]";
                            newRelPath = TreeIO.GetRelPath(baseNode.FullPath, mideles[i + 1].FullPath, true);
                            bn.L.Formula = "[" + newRelPath + ".X]-[X]";
                        }
                        baseNode = baseNode.Parent.Nodes.Add(bn, false) as ElementNode;
                    }

                    if (back != null)
                    {
                        (n.Parent as ComplexNode).Y.Formula += "+" + bra.FormatUni();
                        (n.Parent as ComplexNode).D.Formula += "+" + bra.FormatUni();

                        newRelPath = TreeIO.GetRelPath(back.FullPath, n.FullPath, true);
                        ElementNode bo = back.Clone() as ElementNode;

                        // The original back is narrowed once, to end at the first middle side plus
                        // depth and less AirBack.
                        if (first)
                        {
                            back.W.Formula = "[" + newRelPath + ".X]-[X]+" + depth.FormatUni() + "-" + airBack.FormatUni();
                        }

                        if (mideles.Last() == n)
                        {//zadnja
                            // Each back piece starts depth minus AirBack inside the middle side's
                            // far face, which gives the overlap the grooves receive.
                            bo.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]-" + depth.FormatUni() + "+" + airBack.FormatUni();
                            bo.W.Formula = "[.X]+[.W]-[X]";
                        }
                        else
                        {//ni zadnja
                            bo.X.Formula = "[" + newRelPath + ".X]+[" + newRelPath + ".T]-" + depth.FormatUni() + "+" + airBack.FormatUni();
                            newRelPath = TreeIO.GetRelPath(back.FullPath, mideles[i + 1].FullPath, true);
                            bo.W.Formula = "[" + newRelPath + ".X]-[X]+" + depth.FormatUni() + "-" + airBack.FormatUni();
                        }
                        // back is not reassigned, so each piece is cloned from the original back
                        // as changed on the first pass.
                        back.Parent.Nodes.Add(bo, false);
                    }

                    // Increased only after all four panel blocks, so they index the following
                    // middle side with i+1.
                    i++;
                    first = false;

                    #region Dodam odtor v zaledji
                    // Two grooves are subtracted from the middle side, one at its X and one ending
                    // at its far face. Each is width wide and depth deep, shifted in Y by
                    // Extension minus width. For example, Extension 10 and width 8 give "[..Y]-2";
                    // without UtorBrazda the shift is 0.
                    if (withBack)
                    {
                        CuboidNode b1 = new CuboidNode(LangSupp.MTpro.LoadString("Utor", "Utor"));
                        b1.X.Formula = "[..X]";
                        b1.Y.Formula = "[..Y]-" + (bra - width).FormatUni();
                        b1.Z.Formula = "[..Z]";
                        b1.Ks.Value = 3;
                        b1.L.Formula = "[..L]";
                        b1.W.Value = width;
                        b1.T.Value = depth;

                        OperationNode op = new OperationNode(Operations.Subtract);

                        op.Nodes.Add(b1, false);

                        CuboidNode b2 = b1.Clone() as CuboidNode;
                        b2.X.Formula = "[..X]+[..T]-" + depth.FormatUni();
                        op.Nodes.Add(b2, false);

                        n.Nodes.Add(op, false);
                    }
                    #endregion Dodam odtor v zaledji
                }

                // A full redraw, since panels were added to the tree, followed by one Savecount.
                mac.RedrawFull();
                Megacad.Savecount();
            }
        }
    }
}
