/*
 * Interactive commands that change parametric element macros in the drawing through picks and
 * small dialogs. Each command builds an MTproMacro from a picked entity, uses GetNode to find the
 * entity's ElementNode, and changes that node's parameters or child nodes. It then calls a macro
 * redraw or SaveEmbededData, followed by Megacad.Savecount. The selection-based commands change
 * only entities that share the first selected item's master macro, and most commands keep looping
 * on new input until a pick or selection comes back empty. A pick that yields no macro returns
 * from the whole command. The chamfer command stores the chosen edges as a '#'-joined text of edge
 * codes on a Chamfer3DNode, and the stretch helper turns a dragged face into changes of X, Y, Z
 * and L, W or T.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using VelraLin;
using VelraLin.LanguageSupport;
using ElvoRix;
using ElvoRix.MTpro;
using AlsaZo;

namespace MTpro
{
    public static partial class Edit
    {
        #region Odrez teles

        /// <summary>
        /// Lets the user pick bodies one after another and, for each element body, choose the edges
        /// one 3D chamfer covers and its two offsets. Temporary edge lines show the choice:
        /// LightGreen for edges in the chamfer, red for the rest. The codes of the green lines,
        /// joined with '#', become the chamfer's Edges text, so a chamfer on edges with codes 3 and
        /// 7 stores "3#7". The method returns, ending the whole command, when a pick yields no
        /// macro or when no chamfer node is found to edit.
        /// </summary>
        public static void Chamfer3D()
        {
            // Picks entities of any type; each true result of ClickLoopMac is one picked body, and
            // a false result ends the command normally.
            ElvoRix.MtEntity mtSel = new ElvoRix.MtEntity(AlsaZo.MegaTypeFlags.ENTITY);
            while (mtSel.ClickLoopMac())
            {
                // Both flags start true for every pick and are cleared by the kinds of edge chosen
                // further down. A vertical edge clears _auto_TW1, and a top or bottom edge clears
                // _auto_TW2. They decide the dialog labels and which bracketed formula a ticked
                // box writes.
                bool _auto_TW1 = true;
                bool _auto_TW2 = true;

                // A null macro returns from the method instead of moving to the next pick, so one
                // pick outside any macro ends the command.
                var mac = MTproMacro.Create(mtSel);

                if (mac == null)
                {
                    return;
                }

                // Creates temporary edge lines for the picked body. Each line carries its
                // CuboidEdges code in appl.L1, and these lines are deleted again before the dialog
                // opens. A body whose node is no element (a fitting macro's body) gets none, so the
                // pick is passed over.
                List<CMegaLine> _edgeLines = mac.GetNode(mtSel) is ElementNode ? CuboidFunc.CreateLines(mtSel.Ent as CMegaObj3D) : null;

                if (_edgeLines != null)
                {
                    // 1. ce obstaja ze kaksen odrez 3d za telo in je sestavni del makra
                    // 2. postavi selection, da izbere sestavni del makra
                    // povleče se lokalni selection v vse 3d odreze
                    // 3. odreže se dodan na glavni node makra

                    string _remsg = "";

                    // Stays true unless the element has no chamfer yet or the user chooses
                    // DefineNew. When it is false, nodeChamfer is left null, and a new
                    // Chamfer3DNode is added further down instead of an existing one being edited.
                    bool _showemsg = true;

                    // Same node that the edge-line test above checked, so parent is an ElementNode
                    // here.
                    var parent = mac.GetNode(mtSel) as ElementNode;

                    // Stays null when a new chamfer is to be created. Otherwise it holds the
                    // chamfer node whose offsets, formulas and Edges text are overwritten after
                    // the dialog.
                    Chamfer3DNode nodeChamfer = null;

                    // The prompt appears only when the element already has a chamfer. Cancel removes
                    // the edge lines, moves on to the next click and leaves the element unchanged.
                    if (parent.FirstOrNull<Chamfer3DNode>(n => true) != null)
                    {
                        // EditExisting leaves _showemsg true, so an existing chamfer is chosen
                        // below and later overwritten.
                        switch (PromptUser())
                        {
                            case RoundOrChamferUserSelection.Cancel:
                                {
                                    foreach (CMegaLine _line in _edgeLines)
                                    {
                                        _line.Delete();
                                    }
                                    Megacad.Redraw();
                                    continue;
                                }

                            // ModifyNew leads to a further Chamfer3DNode being added to the
                            // element, which already has at least one.
                            case RoundOrChamferUserSelection.ModifyNew:
                                {
                                    _showemsg = false;
                                    break;
                                }

                            case RoundOrChamferUserSelection.EditExisting:
                                {

                                    break;
                                }
                        }
                    }
                    else
                    {
                        _showemsg = false;
                    }

                    if (_showemsg)
                    {
                        // Collects the element's chamfer nodes, with StopDepthOnMatch passed to
                        // the filter. The preview below steps through them by index from 0.
                        var nodeFilter = parent.Filter<Chamfer3DNode>(n => true, NodeObject.FilterOption.StopDepthOnMatch);

                        // When there are several chamfers, each one is previewed in turn. Any
                        // point click shows the next one, wrapping round after the last, and
                        // aborting the point input keeps the chamfer shown at that moment. When
                        // none has stored edges there is nothing to preview, and the first is taken.
                        if (nodeFilter.Count > 1 && nodeFilter.Any(n => n.Edges.Value != ""))
                        {
                            // idx points at the chamfer to show next. It is advanced right after
                            // use and wraps to 0 after the last, so with three chamfers the order
                            // is 0, 1, 2, 0, 1, and so on.
                            int idx = 0;

                            while (true)
                            {
                                nodeChamfer = nodeFilter[idx++];

                                if (idx >= nodeFilter.Count)
                                {
                                    idx = 0;
                                }

                                _remsg = nodeChamfer.Edges.Value;

                                // A chamfer with empty Edges is skipped without waiting for a
                                // click. Because at least one chamfer has edges, the loop always
                                // reaches one that waits, and the chamfer kept when input is
                                // aborted always has edges.
                                if (_remsg == "")
                                {
                                    continue;
                                }

                                // The Edges text is split on '#' and each token is compared whole.
                                // For "12#3", edges with codes 3 and 12 match, but an edge with
                                // code 1 does not.
                                string[] _selEdges = _remsg.Split('#');

                                foreach (CMegaLine line in _edgeLines)
                                {
                                    // appl.L1 holds the line's CuboidEdges code, set when the line
                                    // was created. Its decimal uint text is the token format
                                    // stored in Edges.
                                    CuboidEdges markedEdge = (CuboidEdges)line.appl.L1;

                                    bool isFound = _selEdges.Contains(((uint)markedEdge).ToString());

                                    // LightGreen marks an edge inside the chamfer and red one
                                    // outside it. These are the same two colours the pick loop
                                    // toggles and the final pass reads.
                                    line.attr.rgb = (isFound) ? System.Drawing.Color.LightGreen : System.Drawing.Color.Red;

                                    line.ExChangeAttribs();
                                }

                                Megacad.Redraw();

                                _remsg = "";

                                if (!Megacad.Call.GetPnt3D(new CPoint3D(), false))
                                {
                                    break;
                                }
                            }

                            Megacad.Redraw();
                        }
                        else
                        {
                            // A single chamfer is taken directly, without preview or point input.
                            nodeChamfer = nodeFilter[0];
                        }

                        // A null chamfer here returns from the method, ending the command instead
                        // of only this pick.
                        if (nodeChamfer == null)
                        {
                            return;
                        }

                        // Colours the lines from the chosen chamfer's edges, so picking starts
                        // from that chamfer's edge set. After the preview this repeats the
                        // colouring last shown; on the single-chamfer path it is the only
                        // colouring.
                        _remsg = nodeChamfer.Edges.Value;

                        if (_remsg != "")
                        {
                            string[] _selEdges = _remsg.Split('#');

                            foreach (CMegaLine line in _edgeLines)
                            {
                                CuboidEdges markedEdge = (CuboidEdges)line.appl.L1;

                                bool isFound = _selEdges.Contains(((uint)markedEdge).ToString());

                                line.attr.rgb = (isFound) ? System.Drawing.Color.LightGreen : System.Drawing.Color.Red;

                                line.ExChangeAttribs();
                            }

                            // Cleared because the edge list is rebuilt after picking, only from
                            // the lines that are green at that point.
                            _remsg = "";
                        }
                    }


                    Megacad.Redraw();

                    // Each click on one of this body's edge lines flips its colour. A click that
                    // returns nothing ends picking and moves on to building the edge list.
                    while (true)
                    {
                        CMegaLine selLine = (CMegaLine)Megacad.Call.ClickEntity(MegaTypeFlags.SURFACEOREDGE, true);

                        if (selLine == null)
                        {
                            break;
                        }

                        // Matching is by id, not by object reference, against the lines created
                        // for this pick.
                        var _selLin = _edgeLines.FirstOrDefault(e => e.id == selLine.id);

                        // A line that is none of the edge lines is passed over.
                        if (_selLin == null)
                        {
                            continue;
                        }

                        // Only a colour equal to opaque red turns LightGreen. Any other colour,
                        // green or not, turns red.
                        selLine.attr.rgb =
                            (selLine.attr.rgb == System.Drawing.Color.FromArgb(255, System.Drawing.Color.Red)) ?
                                System.Drawing.Color.LightGreen : System.Drawing.Color.Red;

                        // When the attribute change succeeds, the list entry takes the clicked
                        // line's id and attributes. The final pass then reads the toggled colour
                        // from _edgeLines, and later clicks on the same line still match. If the
                        // change fails, the entry keeps its old colour and the click has no effect
                        // on the result.
                        if (selLine.ExChangeAttribs())
                        {
                            _selLin.id = selLine.id;
                            _selLin.attr.AssignFrom(selLine.attr);
                        }

                        Megacad.Redraw();
                    }

                    // Every temporary line is deleted, chosen or not, and only the green ones add
                    // their code to _remsg. For example, green lines with codes 4 and 9, in that
                    // list order, give "4#9", the same format the preview splits.
                    foreach (CMegaLine _line in _edgeLines)
                    {
                        _line.Delete();

                        if (_line.attr.rgb == System.Drawing.Color.FromArgb(255, System.Drawing.Color.LightGreen))
                        {
                            CuboidEdges markedEdge = (CuboidEdges)_line.appl.L1;

                            if (_remsg != "")
                            {
                                _remsg += "#";
                            }

                            _remsg += ((uint)markedEdge).ToString();

                            // Choosing only vertical edges leaves _auto_TW2 true. Choosing only
                            // top or bottom edges leaves _auto_TW1 true. A mix clears both flags.
                            // Codes in neither group clear no flag.
                            switch (markedEdge)
                            {
                                case (CuboidEdges.VerticalLeftFront):
                                case (CuboidEdges.VerticalRightFront):
                                case (CuboidEdges.VerticalLeftBack):
                                case (CuboidEdges.VerticalRightBack):
                                    {
                                        _auto_TW1 = false;
                                        break;
                                    }
                                case (CuboidEdges.FrontTop):
                                case (CuboidEdges.LeftTop):
                                case (CuboidEdges.RightTop):
                                case (CuboidEdges.BackTop):
                                case (CuboidEdges.FrontBottom):
                                case (CuboidEdges.RightBottom):
                                case (CuboidEdges.LeftBottom):
                                case (CuboidEdges.BackBottom):
                                    {
                                        _auto_TW2 = false;
                                        break;
                                    }
                            }
                        }
                    }

                    Megacad.Redraw();

                    // With no green edge _remsg is empty, so no dialog opens and nothing is
                    // redrawn or saved. The edge lines are already deleted, and the loop waits for
                    // the next body.
                    if (_remsg != "")
                    {
                        using (FormRoundChamfer roundForm = new FormRoundChamfer(true))
                        {
                            roundForm.LabelOdm1 = LangSupp.MTpro.LoadString("FormRoundChamfer.LOff1Rad", "Odmik 1:");
                            roundForm.LabelOdm2 = LangSupp.MTpro.LoadString("FormRoundChamfer.LOff2", "Odmik 2:");

                            // _auto_TW2 is tested first, so the W labels win if both flags are
                            // still true. With both flags cleared, LabelTW is empty and the
                            // generic offset labels set above stay.
                            if (_auto_TW2)
                            {
                                roundForm.LabelTW = "W";
                                roundForm.LabelOdm1 = LangSupp.MTpro.LoadString("FormRoundChamfer.LOffL", "Odmik L:");
                                roundForm.LabelOdm2 = LangSupp.MTpro.LoadString("FormRoundChamfer.LOffW", "Odmik W:");

                            }
                            else if (_auto_TW1)
                            {
                                roundForm.LabelTW = "T";
                                roundForm.LabelOdm1 = LangSupp.MTpro.LoadString("FormRoundChamfer.LOffLW", "Odmik LW:");
                                roundForm.LabelOdm2 = LangSupp.MTpro.LoadString("FormRoundChamfer.LOffT", "Odmik T:");
                            }
                            else
                            {
                                roundForm.LabelTW = "";
                            }

                            // These keep their zero or empty values only when the dialog is
                            // cancelled, and then they are not used.
                            double _off1 = 0, _off2 = 0;
                            string _form1 = "", _form2 = "";
                            bool _cancelled = false;

                            // The dialog is shown again until it is either confirmed without
                            // ActionContext or cancelled.
                            while (true)
                            {
                                if (roundForm.ShowDialog() == DialogResult.OK)
                                {
                                    // With ActionContext set, OK runs a distance input into the
                                    // dialog's current text box. The loop then shows the dialog
                                    // again instead of taking the values.
                                    if (roundForm.ActionContext)
                                    {
                                        Distance _distanceResult = new Distance();

                                        _distanceResult.GetDistanceForm(roundForm.CurrentTextBox);
                                    }
                                    else
                                    {
                                        // Off1 and Off2 give the numeric offsets; Auto1 and Auto2
                                        // give the formula texts written to the chamfer below.
                                        _off1 = roundForm.Off1;
                                        _off2 = roundForm.Off2;
                                        _form1 = roundForm.Auto1;
                                        _form2 = roundForm.Auto2;

                                        bool _selTW1 = roundForm.ChkTW1;
                                        bool _selTW2 = roundForm.ChkTW2;

                                        break;
                                    }
                                }
                                else
                                {
                                    // Cancelling skips to the next pick with the element
                                    // unchanged. The form is still disposed, because continue
                                    // leaves the using block.
                                    _cancelled = true;
                                    break;
                                }
                            }

                            if (_cancelled)
                            {
                                continue;
                            }

                            // The node is looked up again for the same pick. If it is not an
                            // ElementNode, this body is passed over without any change.
                            var root = mac.GetNode(mtSel) as ElementNode;
                            if (root == null)
                            {
                                continue;
                            }

                            // Edits the chosen chamfer in place. When none was chosen, because the
                            // element had no chamfer or ModifyNew was picked, a new Chamfer3DNode
                            // is added under the element.
                            Chamfer3DNode chamfer = (nodeChamfer != null) ?
                                nodeChamfer : (Chamfer3DNode)root.Nodes.Add(new Chamfer3DNode(LangSupp.MTpro.LoadString("Chamfer3D", "Odrez 3D")), false);

                            // Both values are taken from the dialog regardless of the flags; only
                            // the formulas depend on them.
                            chamfer.Off1.Value = _off1;
                            chamfer.Off2.Value = _off2;
                            // The formulas typed in the dialog, which a ticked box below replaces.
                            chamfer.Off1.Formula = _form1;
                            chamfer.Off2.Formula = _form2;

                            // With only vertical edges chosen, a ticked box writes "[.T]" as that
                            // offset's formula and an unticked box keeps the typed formula. With
                            // both flags false, neither block runs and the typed formulas remain.
                            if (_auto_TW1)
                            {
                                if (roundForm.ChkTW1)
                                {
                                    chamfer.Off1.Formula = @"[.T]";
                                }
                                else
                                {
                                    chamfer.Off1.Formula = _form1;
                                }

                                if (roundForm.ChkTW2)
                                {
                                    chamfer.Off2.Formula = @"[.T]";
                                }
                                else
                                {
                                    chamfer.Off2.Formula = _form2;
                                }
                            }

                            // Runs after the T block. When both flags are true, its "[.W]" or
                            // typed formula replaces whatever that block wrote.
                            if (_auto_TW2)
                            {
                                if (roundForm.ChkTW1)
                                {
                                    chamfer.Off1.Formula = @"[.W]";
                                }
                                else
                                {
                                    chamfer.Off1.Formula = _form1;
                                }

                                if (roundForm.ChkTW2)
                                {
                                    chamfer.Off2.Formula = @"[.W]";
                                }
                                else
                                {
                                    chamfer.Off2.Formula = _form2;
                                }
                            }

                            // The '#'-joined edge codes replace the chamfer's previous edge set
                            // completely.
                            chamfer.Edges.Value = _remsg;

                            // Flags the element's Vis parameter as changed before the macro is
                            // redrawn.
                            root.Parameters["Vis"].Changed = true;
                        }

                        // Reached only when the dialog was confirmed and the element node was
                        // found again; the cancel paths continue past this redraw and Savecount.
                        mac.Redraw(false);

                        Megacad.Savecount();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Applies one set of L, W and T from a dialog to every element node in a selection, and
        /// repeats with new selections until one is empty. Only entities of the first item's master
        /// macro are changed. The dialog opens at the first element node and is filled from clones
        /// of its three parameters, so cancelling leaves that node as it was.
        /// </summary>
        public static void EditLWT()
        {
            ParFloat l = null, w = null, t = null;

            while (true)
            {
                EntityList el = new EntityList(MegaTypeFlags.ENTITY);

                el.SelectEntities();

                // An empty selection ends the command.
                if (el.Items.Count == 0) return;

                // Each selection asks again, at its first element.
                l = null;

                MtEntity ent = null;

                MTproMacro mac = null;

                uint selMacId = 0;

                for (int i = 0; i < el.Items.Count; i++)
                {
                    ent = new MtEntity();

                    ent.GetEntity(el.Items[i].id);

                    if (i == 0)
                    {
                        // The first item fixes both the master macro id and the macro; later items
                        // of another master macro are skipped.
                        selMacId = ent.MasterMacId;

                        mac = MTproMacro.Create(ent);

                        // No macro for the first item ends the whole command, not just this
                        // selection.
                        if (mac == null) return;
                    }

                    if (ent.MasterMacId == selMacId)
                    {
                        // Entities that do not map to an ElementNode are skipped, and the dialog
                        // waits for the first one that does.
                        ElementNode node = mac.GetNode(ent) as ElementNode;

                        if (node != null)
                        {
                            if (l == null)
                            {
                                // Opens once per selection, at the first item that maps to an
                                // element node. Later nodes reuse l, w and t without asking.
                                using (FormEditLWT form = new FormEditLWT())
                                {
                                    form.L = (ParFloat)(node.L.Clone());
                                    form.W = (ParFloat)(node.W.Clone());
                                    form.T = (ParFloat)(node.T.Clone());

                                    if (form.ShowDialog() == DialogResult.OK)
                                    {
                                        l = form.L;
                                        w = form.W;
                                        t = form.T;
                                    }
                                    else
                                    {
                                        // Cancel leaves the item loop before any node of this
                                        // selection is changed. The redraw and Savecount below
                                        // still run.
                                        break;
                                    }
                                }
                            }

                            // Vis.Changed is set on each node reached, even when none of the three
                            // values is written.
                            node.Vis.Changed = true;

                            // Each value is written only when its dialog copy has no formula; the
                            // node then takes that formula text and the value. For example, L with
                            // no formula and value 500 sets the node's L to 500, while a W
                            // carrying a formula leaves the node's W untouched.
                            if (string.IsNullOrEmpty(l.Formula))
                            {
                                node.L.Formula = l.Formula;
                                node.L.Value = l.Value;
                            }

                            if (string.IsNullOrEmpty(w.Formula))
                            {
                                node.W.Formula = w.Formula;
                                node.W.Value = w.Value;
                            }

                            if (string.IsNullOrEmpty(t.Formula))
                            {
                                node.T.Formula = t.Formula;
                                node.T.Value = t.Value;
                            }
                        }
                    }
                }

                // Runs once per selection, after all items, on the macro of the first item.
                mac.Redraw(false);

                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Asks whether to deactivate elements or a tool, then sets Act to 0 on the chosen nodes.
        /// The element branch repeats selections until one is empty and changes only element nodes
        /// of the first item's master macro. The tool branch handles one macro pick and one tool,
        /// then returns.
        /// </summary>
        public static void DeactivateElements()
        {
            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.MTpro.LoadString("Msg.DeactivateElementTool",
                    "Ali želite deaktivirati element ali orodje?");

                cmb.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                cmb.Btn1Tag = VelraLin.ButtonActions.Element;

                cmb.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                cmb.Btn2Tag = VelraLin.ButtonActions.Orodje;

                // Cancel ends the command. Any other result continues, and any action other than
                // Element takes the tool branch.
                if (cmb.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                if (cmb.ButtonAction == VelraLin.ButtonActions.Element)
                {
                    // dectivate element
                    while (true)
                    {
                        EntityList el = new EntityList(MegaTypeFlags.ENTITY);

                        el.SelectEntities();

                        if (el.Items.Count == 0) return;

                        MtEntity ent = null;

                        MTproMacro mac = null;

                        uint selMacId = 0;

                        for (int i = 0; i < el.Items.Count; i++)
                        {
                            ent = new MtEntity();

                            ent.GetEntity(el.Items[i].id);

                            if (i == 0)
                            {
                                selMacId = ent.MasterMacId;

                                mac = MTproMacro.Create(ent);

                                // No macro for the first item ends the whole command.
                                if (mac == null) return;
                            }

                            // Entities of other macros in the selection, and ones without an
                            // element node, are passed over.
                            if (ent.MasterMacId == selMacId)
                            {
                                ElementNode node = mac.GetNode(ent) as ElementNode;

                                if (node != null)
                                {
                                    // Sets Act to 0; the node itself is not removed from the
                                    // macro.
                                    node.Act.Value = 0;
                                }
                            }
                        }

                        mac.Redraw(false);

                        Megacad.Savecount();
                    }
                }
                else
                {
                    // element tool
                    MTproMacro m1 = MTproMacro.ClickEntity();

                    // A pick that yields no macro ends the command.
                    if (m1 == null) return;

                    // m4 starts without a picked entity; EditSelectTool receives its Ent by
                    // reference.
                    ElvoRix.MtEntity m4 = new ElvoRix.MtEntity(MegaTypeFlags.ENTITY);

                    // Lets the user pick a tool of the currently selected element node, and
                    // returns the node of that tool, or null when the element has none to show.
                    ElementNode m2 = Parametrise.EditSelectTool(MTproMacro.SelectedNode as ElementNode, ref m4.Ent);

                    // No tool chosen ends the command without changes.
                    if (m2 == null) return;

                    m1.GetNode(m4.Ent);

                    // Deactivates the tool node returned by EditSelectTool, not the element it
                    // belongs to.
                    m2.Act.Value = 0;

                    // The change is flagged on the selected node's Vis parameter before m1 is
                    // redrawn and saved.
                    MTproMacro.SelectedNode.Parameters["Vis"].Changed = true;

                    m1.Redraw(false);

                    Megacad.Savecount();
                }
            }
        }

        #region Hide / show

        /// <summary>
        /// Hides element nodes chosen by selection, repeating until a selection is empty. Each
        /// node's Vis is set to 0, the macro maps the hidden nodes to drawing ids, and those
        /// entities are hidden directly. The macro's embedded data is then saved; this method calls
        /// no macro redraw.
        /// </summary>
        public static void HideElements()
        {
            while (true)
            {
                EntityList el = new EntityList(MegaTypeFlags.ENTITY);

                el.SelectEntities();

                if (el.Items.Count == 0) return;

                MtEntity ent = null;

                MTproMacro mac = null;

                uint selMacId = 0;

                // Collects the nodes hidden in this selection for the id lookup below.
                List<ElementNode> hiddenElements = new List<ElementNode>();

                for (int i = 0; i < el.Items.Count; i++)
                {
                    ent = new MtEntity();

                    ent.GetEntity(el.Items[i].id);

                    if (i == 0)
                    {
                        selMacId = ent.MasterMacId;

                        mac = MTproMacro.Create(ent);

                        // No macro for the first item ends the whole command.
                        if (mac == null) return;
                    }

                    if (ent.MasterMacId == selMacId)
                    {
                        ElementNode node = mac.GetNode(ent) as ElementNode;

                        if (node != null)
                        {
                            node.Vis.Value = 0;

                            hiddenElements.Add(node);
                        }
                    }
                }

                // Returns the drawing ids belonging to the hidden nodes. When it is empty, the
                // visibility call is skipped.
                uint[] invisibleIds = mac.GetInvisibleIds(hiddenElements, false);

                if (invisibleIds.Length > 0)
                {
                    Megacad.Call.SetVisibility(invisibleIds,
                        SetVisibilityFlags.HIDEONLY | SetVisibilityFlags.NODIALOG);
                }

                // Saves the changed Vis values with the macro, since the drawing itself was
                // changed only through SetVisibility.
                mac.SaveEmbededData();

                Megacad.Savecount();

                Megacad.Redraw();
            }
        }

        /// <summary>
        /// Makes every node of each picked macro visible again. The result of ShowAllNodes is
        /// turned into drawing ids, those ids are shown with SHOWONLY, and the macro is fully
        /// redrawn. It loops on picks and returns when a pick yields no macro.
        /// </summary>
        public static void ShowAllElements()
        {
            MtEntity mtSel = new MtEntity(MegaTypeFlags.ENTITY);

            while (mtSel.ClickLoopMac())
            {
                var mac = MTproMacro.Create(mtSel);

                if (mac == null) return;

                var includeIds = mac.NodeData.ShowAllNodes();

                // The true argument is used for the show path; HideElements passes false.
                var invisibleIds = mac.GetInvisibleIds(includeIds, true);

                if (invisibleIds.Length > 0)
                {
                    // Shows the ids without a dialog; an empty id list skips the call.
                    Megacad.Call.SetVisibility(invisibleIds, SetVisibilityFlags.SHOWONLY | SetVisibilityFlags.NODIALOG);
                }

                mac.RedrawFull();

                Megacad.Savecount();
                Megacad.Redraw();
            }
        }

        #endregion

        /// <summary>
        /// Stretches a cuboid or profile element, or a tool chosen from it, by dragging one of its
        /// faces. The Element or Tool choice is asked once and holds for every later pick.
        /// DynamicCuboid.Stretch reports the dragged side, the size change and a point, and
        /// InteractiveElementChangeStretch turns them into parameter changes. The macro is redrawn
        /// and Savecount is called only when both return true.
        /// </summary>
        public static void InteractiveElementChange()
        {
            // One entity object serves every pick. Its Ent is passed by reference to
            // EditSelectTool, and that Ent is then the one given to Stretch.
            ElvoRix.MtEntity entity = new ElvoRix.MtEntity(MegaTypeFlags.ENTITY);

            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.MTpro.LoadString("Msg.EditElementTool", "Ali želite urediti element ali orodje?");
                cmb.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                cmb.Btn1Tag = VelraLin.ButtonActions.Element;
                cmb.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                cmb.Btn2Tag = VelraLin.ButtonActions.Orodje;

                // Cancel ends the command before any pick.
                if (cmb.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                while (entity.ClickLoopMac())
                {
                    var mac = MTproMacro.Create(entity);

                    // A pick without a macro ends the command.
                    if (mac == null) return;

                    ElementNode elem = mac.GetNode(entity) as ElementNode;

                    if (cmb.ButtonAction == VelraLin.ButtonActions.Orodje)
                    {
                        // In tool mode the element is replaced by the chosen tool node. When that
                        // is null, the pick does nothing.
                        elem = (Parametrise.EditSelectTool(elem, ref entity.Ent));
                    }

                    if (elem != null)
                    {
                        // Only CuboidNode and ProfilNode are stretched; other nodes ignore the
                        // pick.
                        if (elem is CuboidNode || elem is ProfilNode)
                        {
                            CuboidSides facetype;

                            double diff;

                            AlsaZo.CVector3D newP;

                            // The second argument is true when T's formula is exactly "0" or the
                            // node is a profile. The third argument is true only for a profile.
                            if (DynamicCuboid.Stretch(entity.Ent, (elem.T.Formula == "0" || elem is ProfilNode),
                                (elem is ProfilNode), out facetype, out diff, out newP))
                            {
                                // Redraw and Savecount run only when the stretch was accepted and
                                // the difference was nonzero.
                                if (InteractiveElementChangeStretch(mac, elem, facetype, diff, newP))
                                {
                                    mac.Redraw(false);

                                    Megacad.Savecount();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a stretch to elem's parameters and returns whether the caller should redraw and
        /// save. diff is added to the size along the dragged side. newP, taken into the macro's
        /// unrotated frame, shifts X, Y and Z when that side moves the element's origin. In each of
        /// the six Ks cases, one side of every opposite pair shifts X, Y and Z and changes the
        /// size, while the other side changes only the size. Any other Ks value changes nothing yet
        /// returns true.
        /// </summary>
        private static bool InteractiveElementChangeStretch(MTproMacro mac, ElementNode elem, CuboidSides side, double diff, AlsaZo.CVector3D newP)
        {
            // A zero difference returns false, so the caller neither redraws nor calls Savecount.
            if (diff == 0)
            {
                return false;
            }

            // Phi is compared after rounding to three decimals, so a Phi of 0.0004 counts as no
            // rotation and newP is used unchanged.
            if (mac.Phi.Round(3) != 0)
            {
                CMat44 rotMatrix = new CMat44();

                rotMatrix.RotateAxisZ(mac.Phi);

                // Multiplying by the inverse of the Z rotation by Phi undoes the macro's rotation,
                // so newP's components line up with the macro's own axes before they are added to
                // X, Y and Z.
                newP = rotMatrix.GetInverse() * newP;
            }

            // The switch on Ks.ValueInt handles the values 1 to 6. Each maps the six sides to
            // parameter changes in its own way, and sides without a case change nothing.
            switch (elem.Ks.ValueInt)
            {
                case (1): // lXYT
                    {
                        switch (side)
                        {
                            case (CuboidSides.BaseBack):
                                {
                                    // On the back side T grows, and Z moves with it only when Z's
                                    // formula mentions [T]. Example: diff 5 with a Z formula
                                    // "[T]+10" adds 5 to Z and 5 to T; with an empty Z formula
                                    // only T grows by 5.
                                    if (!string.IsNullOrEmpty(elem.Z.Formula) && elem.Z.Formula.IndexOf(@"[T]") >= 0)
                                    {
                                        elem.Z.AddValue(diff);
                                    }

                                    elem.T.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.BaseFront):
                                {
                                    // Here the front side moves the origin: X, Y and Z shift by
                                    // newP, and T grows by diff.
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z, "[T]");

                                    elem.T.AddValue(diff, "[Z]");
                                    break;
                                }
                            case (CuboidSides.EdgeFront):
                                {
                                    // Y is shifted by -diff, against the W growth, only when Y's
                                    // formula mentions [W].
                                    if (!string.IsNullOrEmpty(elem.Y.Formula) && elem.Y.Formula.IndexOf(@"[W]") >= 0)
                                    {
                                        elem.Y.AddValue(-diff);
                                    }

                                    elem.W.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeBack):
                                {
                                    // For this case the back edge moves the origin, and the front
                                    // edge changes W alone.
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y, "[W]");

                                    elem.Z.AddValue(newP.z);
                                    elem.W.AddValue(diff, "[Y]");
                                    break;
                                }
                            case (CuboidSides.EdgeLeft):
                                {
                                    // For Ks 1 to 4 the left edge moves the origin and the right
                                    // edge only adds diff to L; for Ks 5 and 6 the two are
                                    // swapped.
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.L.AddValue(diff, "[X]");
                                    break;
                                }
                            case (CuboidSides.EdgeRight):
                                {
                                    elem.L.AddValue(diff);
                                    break;
                                }
                        }

                        break;
                    }
                case (2): // lXZT
                    {
                        switch (side)
                        {
                            case (CuboidSides.BaseBack):
                                {
                                    // Unlike Ks 1, the coordinate that follows T here is Y, and it
                                    // is shifted by -diff.
                                    if (!string.IsNullOrEmpty(elem.Y.Formula) && elem.Y.Formula.IndexOf(@"[T]") >= 0)
                                    {
                                        elem.Y.AddValue(-diff);
                                    }

                                    elem.T.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.BaseFront):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y, "[T]");
                                    elem.Z.AddValue(newP.z);

                                    elem.T.AddValue(diff, "[Y]");
                                    break;
                                }
                            case (CuboidSides.EdgeFront):
                                {
                                    elem.X.AddValue(newP.x);
                                    // Y gets an empty text as its second argument, and Z is
                                    // shifted by -newP.z rather than newP.z.
                                    elem.Y.AddValue(newP.y, "");
                                    elem.Z.AddValue(-newP.z);
                                    elem.W.AddValue(diff, "[Z]");
                                    break;
                                }
                            case (CuboidSides.EdgeBack):
                                {
                                    elem.W.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeLeft):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.L.AddValue(diff, "[X]");
                                    break;
                                }
                            case (CuboidSides.EdgeRight):
                                {
                                    elem.L.AddValue(diff);
                                    break;
                                }
                        }

                        break;
                    }
                case (3): // lYZT
                    {
                        switch (side)
                        {
                            case (CuboidSides.BaseBack):
                                {
                                    // For Ks 3 and 5 the back side moves the origin, and the front
                                    // side only grows T.
                                    elem.X.AddValue(newP.x, "[T]");
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);

                                    elem.T.AddValue(diff, "[X]");
                                    break;
                                }
                            case (CuboidSides.BaseFront):
                                {
                                    // X follows T by +diff only when X's formula mentions [T].
                                    if (!string.IsNullOrEmpty(elem.X.Formula) && elem.X.Formula.IndexOf(@"[T]") >= 0)
                                    {
                                        elem.X.AddValue(diff);
                                    }

                                    elem.T.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeFront):
                                {
                                    // Same handling as the front edge of Ks 1: Y is shifted by
                                    // -diff when its formula mentions [W].
                                    if (!string.IsNullOrEmpty(elem.Y.Formula) && elem.Y.Formula.IndexOf(@"[W]") >= 0)
                                    {
                                        elem.Y.AddValue(-diff);
                                    }

                                    elem.W.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeBack):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y, "[W]");
                                    elem.Z.AddValue(newP.z);
                                    elem.W.AddValue(diff, "[Y]");
                                    break;
                                }
                            case (CuboidSides.EdgeLeft):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.L.AddValue(diff, "[Z]");
                                    break;
                                }
                            case (CuboidSides.EdgeRight):
                                {
                                    elem.L.AddValue(diff);
                                    break;
                                }
                        }
                        break;
                    }
                case (4): // wXYT
                    {
                        switch (side)
                        {
                            case (CuboidSides.BaseBack):
                                {
                                    if (!string.IsNullOrEmpty(elem.Y.Formula) && elem.Y.Formula.IndexOf(@"[T]") >= 0)
                                    {
                                        elem.Y.AddValue(-diff);
                                    }

                                    elem.T.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.BaseFront):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y, "[T]");
                                    elem.Z.AddValue(newP.z);

                                    elem.T.AddValue(diff, "[Y]");
                                    break;
                                }
                            case (CuboidSides.EdgeFront):
                                {
                                    // For Ks 4 and 6 the front edge grows W, with X following by
                                    // +diff when its formula mentions [W]; the back edge moves the
                                    // origin.
                                    if (!string.IsNullOrEmpty(elem.X.Formula) && elem.X.Formula.IndexOf(@"[W]") >= 0)
                                    {
                                        elem.X.AddValue(diff);
                                    }

                                    elem.W.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeBack):
                                {
                                    elem.X.AddValue(newP.x, "[W]");
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.W.AddValue(diff, "[X]");
                                    break;
                                }
                            case (CuboidSides.EdgeLeft):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.L.AddValue(diff, "[Z]");
                                    break;
                                }
                            case (CuboidSides.EdgeRight):
                                {
                                    elem.L.AddValue(diff);
                                    break;
                                }
                        }
                        break;
                    }
                case (5): // wYZT
                    {
                        switch (side)
                        {
                            case (CuboidSides.BaseBack):
                                {
                                    elem.X.AddValue(newP.x, "[T]");
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.T.AddValue(diff, "[X]");
                                    break;
                                }
                            case (CuboidSides.BaseFront):
                                {
                                    if (!string.IsNullOrEmpty(elem.X.Formula) && elem.X.Formula.IndexOf(@"[T]") >= 0)
                                    {
                                        elem.X.AddValue(diff);
                                    }

                                    elem.T.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeFront):
                                {
                                    // For Ks 5 the front edge moves the origin, with Z shifted by
                                    // -newP.z. The back edge only grows W, with Z following by
                                    // +diff when its formula mentions [W].
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(-newP.z, "[W]");
                                    elem.W.AddValue(diff, "[Z]");
                                    break;
                                }
                            case (CuboidSides.EdgeBack):
                                {
                                    if (!string.IsNullOrEmpty(elem.Z.Formula) && elem.Z.Formula.IndexOf(@"[W]") >= 0)
                                    {
                                        elem.Z.AddValue(diff);
                                    }

                                    elem.W.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeLeft):
                                {
                                    elem.L.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeRight):
                                {
                                    // For Ks 5 and 6 the right edge moves the origin, with Y
                                    // shifted by -newP.y and an empty second argument; L grows by
                                    // diff.
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(-newP.y, "");
                                    elem.Z.AddValue(newP.z);
                                    elem.L.AddValue(diff, "[Y]");
                                    break;
                                }
                        }
                        break;
                    }
                case (6): // wXZT
                    {
                        switch (side)
                        {
                            case (CuboidSides.BaseBack):
                                {
                                    // Z follows T by +diff only when Z's formula mentions [T], the
                                    // same as on the back side of Ks 1.
                                    if (!string.IsNullOrEmpty(elem.Z.Formula) && elem.Z.Formula.IndexOf(@"[T]") >= 0)
                                    {
                                        elem.Z.AddValue(diff);
                                    }

                                    elem.T.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.BaseFront):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z, "[T]");
                                    elem.T.AddValue(diff, "[Z]");
                                    break;
                                }
                            case (CuboidSides.EdgeFront):
                                {
                                    if (!string.IsNullOrEmpty(elem.X.Formula) && elem.X.Formula.IndexOf(@"[W]") >= 0)
                                    {
                                        elem.X.AddValue(diff);
                                    }

                                    elem.W.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeBack):
                                {
                                    elem.X.AddValue(newP.x, "[W]");
                                    elem.Y.AddValue(newP.y);
                                    elem.Z.AddValue(newP.z);
                                    elem.W.AddValue(diff, "[X]");
                                    break;
                                }
                            case (CuboidSides.EdgeLeft):
                                {
                                    elem.L.AddValue(diff);
                                    break;
                                }
                            case (CuboidSides.EdgeRight):
                                {
                                    elem.X.AddValue(newP.x);
                                    elem.Y.AddValue(-newP.y, "");
                                    elem.Z.AddValue(newP.z);
                                    elem.L.AddValue(diff, "[Y]");
                                    break;
                                }
                        }
                        break;
                    }
            }
            // Reached for every nonzero diff, including unhandled Ks values and sides, so the
            // caller then redraws and calls Savecount.
            return true;
        }
    }
}
