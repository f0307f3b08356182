/*
 * Drives interactive parametrisation of element nodes in the CAD model. The user picks one or more
 * objects and can switch to one of their tools. The user then picks one or two reference borders,
 * each either an outline edge (a line entity) or a temporary parameter marker, and may type
 * offsets. The code then writes formula strings into the L, W, T, X, Y or Z parameters. EditLen,
 * EditWid, EditThk and EditT share one pattern: an element/tool prompt, a selection loop,
 * highlighting, border picking through EditSelectElementWithTools and EditSelectMarker, formulas
 * from ParamFunc, then a macro redraw and Megacad.Savecount. ParametriseElementNode chains length,
 * width and then X, Y and Z, passing EditWidSettings and EditTSettings so that picks made for the
 * first element are replayed for the others.
 */
using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Linq;
using MegaCAD.SelroDor;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Class implements functions for parametrisation.
    /// See <see cref="ParamFunc"/> class for formula composing methods.
    /// </summary>
    public static class Parametrise
    {
        #region ParamObject

        /// <summary>
        /// Holds a value together with a flag that records whether it was ever assigned. This lets
        /// an item explicitly set to default(T) be told apart from one never set. The parameterless
        /// constructor leaves the flag false, and any write through Item raises it.
        /// </summary>
        public class Wrapper<T>
        {
            /// <summary>
            /// Tracks assignment separately from item, because item alone cannot show whether
            /// default(T) was stored on purpose.
            /// </summary>
            private bool set;
            private T item;

            public T Item
            {
                get { return this.item; }
                // Inside this accessor the name set refers to the field, so every write marks the
                // wrapper as set, even a write of default(T).
                set { this.item = value; set = true; }
            }

            public Wrapper() { set = false; }
            /// <summary>
            /// Assigning through Item already raises the flag, so the explicit set = true that
            /// follows repeats that effect.
            /// </summary>
            public Wrapper(T item) { Item = item; set = true; }

            public bool IsSet() { return set; }
        }
        #endregion

        /// <summary>
        /// Lets the user choose one of elem's tools by previewing them one at a time. Each tool's
        /// CAD object is created and drawn, then the user clicks: a true result from GetPnt3D
        /// discards the preview and moves on to the next tool, and a false result confirms it. The
        /// method returns the confirmed tool node and leaves entTool holding the entity fetched for
        /// the preview. It returns null if elem is null, if it has no tools, or if no tool yields a
        /// CAD object.
        /// </summary>
        public static ElementNode EditSelectTool(ElementNode elem, ref CMegaEntity entTool)
        {
            if (elem == null)
            {
                return null;
            }
            // Only toolsCon is indexed below, so after the AddRange the index t runs over constant
            // tools first and then variable tools.
            var toolsCon = elem.GetElementTools();
            var toolsVar = elem.GetElementToolsVar();
            toolsCon.AddRange(toolsVar);
            // With no tools there is nothing to cycle, and the caller receives null in place of
            // the element.
            if (toolsCon.Count == 0)
            {
                return null;
            }

            CMegaObj3D toolMega = null;
            // iterate tools
            int t = 0;
            // The loop exits via the left-click branch, or returns null once every tool in a
            // row returned null from GetToolMegacadObject. A tool with no object is silently
            // skipped.
            int skipped = 0;
            while (true)
            {
                // Each pass asks the current tool for a fresh CAD object, so a tool can be
                // previewed again after a wrap-around.
                toolMega = toolsCon[t].GetToolMegacadObject();
                // The increment runs only when toolMega is null, because && short-circuits. For
                // example, with 3 tools of which none has an object, skipped reaches 3 after one
                // full pass and the method returns null.
                if (toolMega == null && ++skipped == toolsCon.Count)
                {
                    return null;
                }
                if (toolMega != null)
                {
                    // A tool that does yield an object restarts the count, so only a full run of
                    // object-less tools in a row ends the cycle.
                    skipped = 0;
                    // The preview entity is created and the view redrawn before the click, so the
                    // user sees which tool is on offer.
                    toolMega.CreateEntity();
                    Megacad.Redraw();

                    // The entity is fetched before the preview is deleted, so the caller can hand
                    // it to marker creation afterward through the ref parameter.
                    entTool = Megacad.Call.GetEntity(toolMega.id);
                    // The sibling method treats a true result from GetPnt3D as a right click, and
                    // here it rejects the current tool.
                    if (Megacad.Call.GetPnt3D(new CPoint3D(), false))
                    {
                        // wrong tool
                        toolMega.Delete();
                        Megacad.Redraw();
                    }
                    else
                    {
                        // tool selected
                        toolMega.Delete();
                        Megacad.Redraw();
                        // Breaking here leaves t on the confirmed tool, which is the index the
                        // method returns.
                        break;
                    }
                }
                // The index wraps around. With 3 tools, t runs 0, 1, 2, 0, and so on, so right
                // clicks keep cycling until the user confirms a tool.
                t++;
                if (t == toolsCon.Count)
                {
                    t = 0;
                }
            }

            return toolsCon[t];
        }

        /// <summary>
        /// Draws temporary parameter markers for elem through ParamFunc.CreateParamMarkers and lets
        /// the user click one. It then undoes the marker creation and returns the clicked entity.
        /// Callers read that entity's appl.id, L1 and L2 to decide how to build formulas. It
        /// returns null when elem is null or marker creation reports failure. type is the axis
        /// letter the caller derived from Ks or was given.
        /// </summary>
        public static CMegaEntity EditSelectMarker(ElementNode elem, CMegaEntity entTool, string type, bool drawLenWidLines)
        {
            if (elem == null)
            {
                return null;
            }
            // entTool is cast to CMegaObj3D, so marker creation works on the geometry of the
            // clicked object, or on the tool preview when EditSelectTool replaced the entity.
            if (!ParamFunc.CreateParamMarkers(entTool as CMegaObj3D, elem, type, drawLenWidLines, null, null, null, null, null))
            {
                return null;
            }
            CMegaEntity ent;
            MegaTypeFlags mtf = MegaTypeFlags.ENT_PARAM_MARKER;
            // When length/width lines are drawn, line entities must be clickable as well, or the
            // user could not pick those lines.
            if (drawLenWidLines)
            {
                mtf |= MegaTypeFlags.ENT_LINE;
            }
            ent = Entity.ClickEntity(mtf);
            // The undo runs after the click, so the markers are visible while the user chooses.
            // Callers then use only the returned entity's appl values.
            Megacad.Undo();
            return ent;
        }

        /// <summary>
        /// Lets the user click an entity and reports the result in one of two ways. A line entity
        /// whose appl.id is 3 yields an outline edge number in gabaridEdge and a null node. Any
        /// other entity yields its element node, and if that node has tools, a right click lets the
        /// user switch to one of them. The method returns null when the click loop is cancelled.
        /// Callers compare gabaridEdge with 99 to learn which kind of border was picked.
        /// </summary>
        public static ElementNode EditSelectElementWithTools(MTproMacro mac, ref MtEntity ent, out uint gabaridEdge)
        {
            // 99 is the value callers test for "no outline edge picked". They compare with < 99
            // for an edge and == 99 to fall back to a marker pick.
            gabaridEdge = 99;

            // ClickLoopMac fills ent, and because ent is passed by ref, the caller's MtEntity sees
            // the clicked entity.
            if (ent.ClickLoopMac())         // ent gets modified
            {
                mac.HighlightOff();

                // Every line entity takes this path and the method returns null. A line whose
                // appl.id is not 3 leaves gabaridEdge at 99, and callers then pass a null node to
                // EditSelectMarker, which returns null and aborts their flow.
                if (ent.Ent is CMegaLine)
                {
                    // entity is a line
                    if (ent.Ent.appl.id == 3)
                    {
                        // The edge number comes from the line's L1 value. For EditT it is later
                        // cast to CuboidEdges.
                        gabaridEdge = ent.Ent.appl.L1;
                    }
                }
                else
                {
                    // entity is not a line so it has to have a node
                    var elemWithTools = mac.GetNode(ent) as ElementNode;

                    if (elemWithTools.HasTools())
                    {
                        // The element is highlighted while the user decides between keeping it
                        // (left click) and cycling its tools (right click).
                        mac.HighlightEntity(ent.Ent);

                        if (Megacad.Call.GetPnt3D(new CPoint3D(), false))
                        {
                            //right-click
                            mac.HighlightOff();
                            // Passing ent.Ent by ref means the caller's entity becomes the tool
                            // preview entity. Later marker creation then uses the tool's geometry,
                            // not the element's.
                            elemWithTools = EditSelectTool(elemWithTools, ref ent.Ent);
                        }
                        else
                        {
                            // left-click
                            mac.HighlightOff();
                        }
                    }

                    // The returned node is the element itself or the chosen tool. It can be null
                    // if tool cycling found no tool with a CAD object.
                    return elemWithTools;
                }
            }
            return null;
        }

        /// <summary>
        /// Set Ks property of one or more selected nodes to the value chosen in a dialog, repeatedly until the selection is cancelled.
        /// </summary>
        /// <param name="multiSelect">Select multiple objects until right-click.</param>
        public static void EditKs(bool multiSelect = false)
        {
            // Repeats edit rounds until a selection is empty or cancelled. Each round sets Ks on
            // every selected object to one dialog value.
            while (true)
            {
                var objects = new List<ElementNode>();

                MTproMacro mac = null;

                if (multiSelect)
                {
                    // Multi-selection gathers Obj3D entities in one pass. An empty selection ends
                    // the method.
                    var objectsMEs = new EntityList(MegaTypeFlags.ENT_OBJ3D);
                    objectsMEs.SelectEntities();
                    if (objectsMEs.Items.Count == 0)
                    {
                        return;
                    }

                    // The macro is built from the first selected entity and is then used both to
                    // resolve every selected entity to a node and for the redraw.
                    MtEntity mt = new MtEntity();
                    mt.GetEntity(objectsMEs.Items[0].id);
                    mac = MTproMacro.Create(mt);

                    // Each entity maps to its node through the same macro. The as cast gives null
                    // for nodes of other types.
                    objects.AddRange(objectsMEs.Items.Select((e) => mac.GetNode(e) as ElementNode).ToList());
                }
                else
                {
                    // get singular object to edit
                    MtEntity objME = new MtEntity(MegaTypeFlags.ENT_OBJ3D);
                    // For a single selection, ClickLoopMac false means the user cancelled, and the
                    // method returns.
                    if (!objME.ClickLoopMac())     // objME gets modified
                    {
                        return;
                    }

                    mac = MTproMacro.Create(objME);

                    var obj = mac.GetNode(objME) as ElementNode;
                    if (obj == null)
                    {
                        return;
                    }

                    objects.Add(obj);
                }

                // This guard stops the dialog from opening with nothing to edit. The
                // single-selection branch already returns on null, so this mainly covers the
                // multi-selection case.
                if (objects.Count == 0)
                {
                    return;
                }

                using (var formEditKs = new FormKs())
                {
                    // init needed forms
                    formEditKs.Ks = objects[0].Ks.ValueInt;

                    if (formEditKs.ShowDialog() == DialogResult.OK)
                    {
                        foreach (var obj in objects)
                        {
                            // Ks is stored as a formula string of the integer. For example,
                            // choosing 3 writes "3" to every selected object.
                            obj.Ks.Formula = formEditKs.Ks.ToString();
                        }

                        // The macro is redrawn before Savecount and the CAD redraw, so the view
                        // shows the regenerated objects.
                        mac.Redraw(false);
                        Megacad.Savecount();

                        Megacad.Redraw();
                    }
                }
            }
        }

        /// <summary>
        /// Set Len / L property of selected element.
        /// </summary>
        /// <param name="select">Let the user select the element instead of using the passed one.</param>
        /// <param name="_elem">Selected element.</param>
        /// <param name="breakLoop">Stop after the first parametrisation instead of continuing until right-click.</param>
        /// <param name="multiSelect">Select multiple objects.</param>
        /// <param name="_elems">Receives the objects selected in multi-selection.</param>
        public static bool EditLen(bool select, ref ElementNode _elem, bool breakLoop, bool multiSelect = false, List<ElementNode> _elems = null)
        {
            // These offsets come from GetDistance when a border is an edge or a marker with
            // appl.id 2. They stay 0 when the dimension-line path is taken.
            double fromDistance = 0;
            double toDistance = 0;

            // A two-button prompt decides whether the element or one of its tools is parametrised.
            // Its ButtonAction is checked both for forcing single selection and during selection.
            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.MTpro.LoadString("Msg.ParameterElementTool", "Ali želite parametrizirati element ali orodje?");
                cmb.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                cmb.Btn1Tag = ButtonActions.Element;
                cmb.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                cmb.Btn2Tag = ButtonActions.Orodje;

                // When an element is passed in (select false), the prompt is skipped and the
                // method works on that element.
                if (select)
                {
                    // ask for context only if elem was not parsed to method and new selection has to be made
                    if (cmb.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                CMegaEntity gabLine1Mega = null;
                CMegaEntity gabLine2Mega = null;

                MtEntity gabEnt = new MtEntity(MegaTypeFlags.ENT_OBJ3D);
                MtEntity gabWithToolEnt = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);
                MtEntity gabWithToolEnt2 = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);

                // The axis letter handed to marker creation. It starts as "X" and is overwritten
                // from the first object's Ks on each pass.
                string s = "X";

                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.ParameterLength", "Parametrizacija dolžine"));

                // Tool mode forces single selection, because EditSelectTool cycles the tools of
                // one element at a time.
                if (cmb.ButtonAction == ButtonActions.Orodje)
                {
                    multiSelect = false;
                }

                // Each pass selects objects, picks one or two borders and writes formulas. A pass
                // ends in a return false on cancel, or in a break after one pass when breakLoop is
                // set. When breakLoop is false, the loop runs until the user cancels.
                while (true)
                {
                    MTproMacro mac = null;

                    var objects = new List<ElementNode>();

                    if (multiSelect)
                    {
                        var objectsMEs = new EntityList(MegaTypeFlags.ENT_OBJ3D);
                        objectsMEs.SelectEntities();
                        if (objectsMEs.Items.Count == 0)
                        {
                            return false;
                        }

                        MtEntity mt = new MtEntity();
                        mt.GetEntity(objectsMEs.Items[0].id);
                        mac = MTproMacro.Create(mt);

                        objects.AddRange(objectsMEs.Items.Select((e) => mac.GetNode(e) as ElementNode).ToList());

                        // The selection is copied out so that ParametriseElementNode can go on
                        // with the same objects for width and coordinates.
                        if (_elems != null)
                        {
                            _elems.Clear();
                            _elems.AddRange(objects);
                        }
                    }
                    else if (select)            // if elem was not parsed to method
                    {
                        Megacad.Call.MouseHelp(LangSupp.Element, LangSupp.Cancel, 0);

                        if (!gabEnt.ClickLoopMac())     // gabEnt gets modified
                        {
                            return false;
                        }
                        // The macro comes from the clicked entity, and its node becomes the
                        // element being edited. Because _elem is a ref parameter, the caller also
                        // receives it.
                        mac = MTproMacro.Create(gabEnt);
                        _elem = mac.GetNode(gabEnt) as ElementNode;

                        // The macro is stored on the node's parent. The branch that works on a
                        // passed element reads mac from _elem.Root.MTproMac.
                        _elem.Parent.MTproMac = mac;
                        if (cmb.ButtonAction == ButtonActions.Orodje)
                        {
                            // In tool mode the chosen tool node replaces _elem, and gabEnt.Ent
                            // becomes that tool's preview entity.
                            _elem = EditSelectTool(_elem, ref gabEnt.Ent);
                        }
                        objects.Add(_elem);
                    }
                    else
                    {
                        mac = _elem.Root.MTproMac;
                        objects.Add(_elem);
                    }

                    // An empty object list restarts the pass without prompting for borders.
                    if (objects.Count == 0)
                    {
                        continue;
                    }

                    foreach (ElementNode obj in objects)
                    {
                        // Each object is flagged as changed and highlighted, so the user can see
                        // what the borders will apply to.
                        obj.Act.Changed = true;
                        mac.HighlightEntity(obj);
                    }

                    Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.FirstBorder", "1. meja"), LangSupp.Cancel, 0);

                    // Ks 1 or 2 gives "X", 3 or 4 gives "Z", and 5 or 6 gives "Y", matching the
                    // length axes used for coordinates below. Any other Ks keeps the letter from
                    // the previous pass.
                    switch (objects[0].Ks.ValueInt)
                    {
                        case 1:
                        case 2:
                            s = "X";
                            break;
                        case 3:
                        case 4:
                            s = "Z";
                            break;
                        case 5:
                        case 6:
                            s = "Y";
                            break;
                    }

                    uint gaburPoint1;
                    // The first border is either an outline edge, reported in gaburPoint1, or an
                    // element whose markers are offered next.
                    ElementNode x1 = EditSelectElementWithTools(mac, ref gabWithToolEnt, out gaburPoint1);

                    // A marker is requested only when no outline edge was picked. With an edge,
                    // gabLine1Mega stays null.
                    gabLine1Mega = null;
                    // Only this first marker pick passes true for drawLenWidLines, so length and
                    // width lines are clickable here but not for the second border.
                    if (gaburPoint1 == 99)
                    {
                        gabLine1Mega = EditSelectMarker(x1, gabWithToolEnt.Ent, s, true);
                    }
                    // With neither an edge nor a marker, the highlight is removed and the whole
                    // edit ends with false.
                    if (gabLine1Mega == null && gaburPoint1 == 99)
                    {
                        mac.HighlightOff();
                        return false;
                    }

                    // A marker with appl.id 4 ties the object directly to x1. L refers to x1's L
                    // when L1 is 1 and to x1's W when L1 is 2. The coordinate along the Ks axis
                    // refers to x1's matching coordinate. No distance is asked for.
                    if (gabLine1Mega != null && gabLine1Mega.appl.id == 4)
                    {
                        // is dimension line
                        foreach (ElementNode obj in objects)
                        {
                            // A dimension line whose L1 is neither 1 nor 2 leaves L unchanged, but
                            // the switch below still rewrites the Ks coordinate.
                            if (gabLine1Mega.appl.L1 == 1)
                            {
                                // len
                                obj.L.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".L]";
                            }
                            else if (gabLine1Mega.appl.L1 == 2)
                            {
                                // wid
                                obj.L.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".W]";
                            }

                            // The switch uses each object's own Ks, not the first object's. In a
                            // mixed selection, each object's coordinate is therefore bound along
                            // its own axis.
                            switch (obj.Ks.ValueInt)
                            {
                                case 1:
                                case 2: // Ks = +X,-X
                                    obj.X.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".X]";
                                    break;
                                case 3:
                                case 4: // Ks = +Z,-Z
                                    obj.Z.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".Z]";
                                    break;
                                case 5:
                                case 6: // Ks = +Y,-Y
                                    obj.Y.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".Y]";
                                    break;
                            }
                        }
                        mac.Redraw(false);
                        Megacad.Savecount();
                    }
                    else
                    {
                        // An outline edge or a marker with appl.id 2 starts the two-border path.
                        // Any other marker kind writes nothing in this pass.
                        if (gaburPoint1 < 99 || (gabLine1Mega != null && gabLine1Mega.appl.id == 2))
                        {
                            // The offset for the first border is asked for before the second
                            // border is picked.
                            fromDistance = GetDistance();

                            Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.SecondBorder", "2. meja"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                            uint gaburPoint2;
                            ElementNode x2 = EditSelectElementWithTools(mac, ref gabWithToolEnt2, out gaburPoint2);

                            gabLine2Mega = null;
                            if (gaburPoint2 == 99)
                            {
                                // The second marker pick passes false for drawLenWidLines, so only
                                // marker entities, not lines, are clickable.
                                gabLine2Mega = EditSelectMarker(x2, gabWithToolEnt2.Ent, s, false);
                            }
                            // A failed second pick aborts the whole edit the same way a failed
                            // first pick does.
                            if (gabLine2Mega == null && gaburPoint2 == 99)
                            {
                                mac.HighlightOff();
                                return false;
                            }

                            // Formulas are written only when the second border is also an edge or
                            // an appl.id 2 marker. Otherwise the pass ends without changes.
                            if (gaburPoint2 < 99 || (gabLine2Mega != null && gabLine2Mega.appl.id == 2))
                            {
                                toDistance = GetDistance();

                                string str = "";
                                foreach (ElementNode obj in objects)
                                {
                                    // GetFormulaL returns the L formula and, through str, the
                                    // formula for the coordinate along the object's Ks axis. Both
                                    // are built from the two borders, their edge numbers and the
                                    // two offsets.
                                    obj.L.Formula = ParamFunc.GetFormulaL(obj, x1, gabLine1Mega, x2, gabLine2Mega, ref str, gaburPoint1, gaburPoint2, fromDistance, toDistance);
                                    switch (obj.Ks.ValueInt)
                                    {
                                        case 1:
                                        case 2: // Ks = +X,-X
                                            obj.X.Formula = str;
                                            break;
                                        case 3:
                                        case 4: // Ks = +Z,-Z
                                            obj.Z.Formula = str;
                                            break;
                                        case 5:
                                        case 6: // Ks = +Y,-Y
                                            obj.Y.Formula = str;
                                            break;
                                    }
                                }
                                mac.Redraw(false);
                                Megacad.Savecount();
                            }
                        }
                    }

                    // breakLoop limits the method to one successful or empty pass, which is how
                    // ParametriseElementNode uses it.
                    if (breakLoop)
                    {
                        break;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Set Wid / W property of selected element.
        /// </summary>
        /// <param name="select">Let the user select the element instead of using the passed one.</param>
        /// <param name="_elem">Selected element.</param>
        /// <param name="breakLoop">Stop after the first parametrisation instead of continuing until right-click.</param>
        /// <param name="multiSelect">Select multiple objects.</param>
        /// <param name="settings">Stores the chosen references for reuse.</param>
        /// <param name="useSettings">Reuse the references stored in settings instead of asking the user.</param>
        public static bool EditWid(bool select, ref ElementNode _elem, bool breakLoop, bool multiSelect = false, EditWidSettings settings = null, bool useSettings = false)
        {
            // Stored picks are replayed only when a settings object exists. For example,
            // useSettings true with settings null becomes false, and the user is asked as usual.
            useSettings &= settings != null;

            double fromDistance = 0;
            double toDistance = 0;
            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.MTpro.LoadString("Msg.ParameterElementTool", "Ali želite parametrizirati element ali orodje?");
                cmb.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                cmb.Btn1Tag = ButtonActions.Element;
                cmb.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                cmb.Btn2Tag = ButtonActions.Orodje;

                // The element/tool prompt is shown only when this call selects its own element. A
                // passed element skips it.
                if (select)
                {
                    // ask for context only if elem was not parsed to method and new selection has to be made
                    if (cmb.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                CMegaEntity wideLine1Mega = null;
                CMegaEntity wideLine2Mega = null;

                MtEntity wideEntity = new MtEntity(MegaTypeFlags.ENT_OBJ3D);
                MtEntity wideEntityWithTool = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);
                MtEntity wideEntityWithTool2 = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);

                string s = "X";

                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.ParameterWidth", "Parametrizacija širine"));

                // The status line asks for an element before the selection loop starts.
                Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.Element", "Element"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                // Tool cycling works on a single element, so tool mode turns multi-selection off.
                if (cmb.ButtonAction == ButtonActions.Orodje)
                {
                    multiSelect = false;
                }

                while (true)
                {
                    MTproMacro mac = null;

                    var objects = new List<ElementNode>();

                    // The selection step mirrors EditLen, except that the selected list is not
                    // copied out to the caller.
                    if (multiSelect)
                    {
                        var objectsMEs = new EntityList(MegaTypeFlags.ENT_OBJ3D);
                        objectsMEs.SelectEntities();
                        if (objectsMEs.Items.Count == 0)
                        {
                            return false;
                        }

                        MtEntity mt = new MtEntity();
                        mt.GetEntity(objectsMEs.Items[0].id);
                        mac = MTproMacro.Create(mt);

                        objects.AddRange(objectsMEs.Items.Select((e) => mac.GetNode(e) as ElementNode).ToList());
                    }
                    else if (select)            // if elem was not parsed to method
                    {
                        if (!wideEntity.ClickLoopMac())     // wideEntity gets modified
                        {
                            return false;
                        }
                        mac = MTproMacro.Create(wideEntity);
                        _elem = mac.GetNode(wideEntity) as ElementNode;

                        // The macro is stored on the parent for later calls, as in EditLen.
                        _elem.Parent.MTproMac = mac;
                        if (cmb.ButtonAction == ButtonActions.Orodje)
                        {
                            _elem = EditSelectTool(_elem, ref wideEntity.Ent);
                        }
                        objects.Add(_elem);
                    }
                    else
                    {
                        mac = _elem.Root.MTproMac;
                        objects.Add(_elem);
                    }

                    if (objects.Count == 0)
                    {
                        continue;
                    }

                    foreach (ElementNode obj in objects)
                    {
                        obj.Act.Changed = true;
                        mac.HighlightEntity(obj);
                    }

                    Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.FirstBorder", "1. meja"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                    // Width axes differ from length axes: Ks 1 or 3 gives "Y", 4 or 6 gives "X",
                    // and 2 or 5 gives "Z". Any other Ks keeps the previous letter.
                    switch (objects[0].Ks.ValueInt)
                    {
                        case 1:
                        case 3:
                            s = "Y";
                            break;
                        case 4:
                        case 6:
                            s = "X";
                            break;
                        case 2:
                        case 5:
                            s = "Z";
                            break;
                    }

                    uint gaburWidePoint1;

                    ElementNode x1;
                    // When replaying, the first border's edge number, element and marker come from
                    // settings, and no click is requested. ParametriseElementNode replays for
                    // every element after the first.
                    if (useSettings)
                    {
                        gaburWidePoint1 = settings.GabaridEdge1;
                        x1 = settings.Elem1;
                        wideLine1Mega = settings.Marker1;
                    }
                    else
                    {
                        // Without replay, the first border is picked by click. A marker is
                        // requested only if no edge was picked, and that marker pick offers
                        // length/width lines.
                        x1 = EditSelectElementWithTools(mac, ref wideEntityWithTool, out gaburWidePoint1);

                        wideLine1Mega = null;
                        if (gaburWidePoint1 == 99)
                        {
                            wideLine1Mega = EditSelectMarker(x1, wideEntityWithTool.Ent, s, true);
                        }

                        // Picks are recorded whenever a settings object is present, so the first
                        // call fills settings for the later replaying calls.
                        if (settings != null)
                        {
                            settings.GabaridEdge1 = gaburWidePoint1;
                            settings.Elem1 = x1;
                            settings.Marker1 = wideLine1Mega;
                        }
                    }



                    // A missing edge and a missing marker together end the edit, whether they came
                    // from a click or from stored settings.
                    if (wideLine1Mega == null && gaburWidePoint1 == 99)
                    {
                        mac.HighlightOff();
                        return false;
                    }

                    // A dimension-line marker sets W to x1's L (L1 1) or W (L1 2) and binds the
                    // coordinate along the width axis to x1's coordinate.
                    if (wideLine1Mega != null && wideLine1Mega.appl.id == 4)
                    {
                        // is dimension line
                        foreach (ElementNode obj in objects)
                        {
                            if (wideLine1Mega.appl.L1 == 1)
                            {
                                // len
                                obj.W.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".L]";
                            }
                            else if (wideLine1Mega.appl.L1 == 2)
                            {
                                // wid
                                obj.W.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".W]";
                            }

                            // The coordinate follows each object's own Ks through the width
                            // mapping, so Ks 1 binds Y rather than the X used for length.
                            switch (obj.Ks.ValueInt)
                            {
                                case 1:
                                case 3: // Ks = +Y,-Y
                                    obj.Y.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".Y]";
                                    break;
                                case 2:
                                case 5: // Ks = +Z,-Z
                                    obj.Z.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".Z]";
                                    break;
                                case 4:
                                case 6: // Ks = +X,-X
                                    obj.X.Formula = "[" + TreeIO.GetRelPath(obj.FullPath, x1.FullPath) + ".X]";
                                    break;
                            }
                        }
                        mac.Redraw(false);
                        Megacad.Savecount();
                    }
                    else
                    {
                        // An edge or an appl.id 2 marker leads to the two-border path with
                        // offsets. Other marker kinds write nothing.
                        if (gaburWidePoint1 < 99 || (wideLine1Mega != null && wideLine1Mega.appl.id == 2))
                        {
                            // Replay takes the stored first offset instead of opening the distance
                            // dialog. A fresh entry is recorded when settings exist.
                            if (useSettings)
                            {
                                fromDistance = settings.Dist1;
                            }
                            else
                            {
                                fromDistance = GetDistance();

                                if (settings != null)
                                {
                                    settings.Dist1 = fromDistance;
                                }
                            }

                            Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.SecondBorder", "2. meja"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                            uint gaburWidePoint2;

                            ElementNode x2;
                            // The second border is replayed or picked in the same way as the
                            // first, without length/width lines.
                            if (useSettings)
                            {
                                gaburWidePoint2 = settings.GabaridEdge2;
                                x2 = settings.Elem2;
                                wideLine2Mega = settings.Marker2;
                            }
                            else
                            {
                                x2 = EditSelectElementWithTools(mac, ref wideEntityWithTool2, out gaburWidePoint2);

                                wideLine2Mega = null;
                                if (gaburWidePoint2 == 99)
                                {
                                    wideLine2Mega = EditSelectMarker(x2, wideEntityWithTool2.Ent, s, false);
                                }

                                if (settings != null)
                                {
                                    settings.GabaridEdge2 = gaburWidePoint2;
                                    settings.Elem2 = x2;
                                    settings.Marker2 = wideLine2Mega;
                                }
                            }

                            if (wideLine2Mega == null && gaburWidePoint2 == 99)
                            {
                                mac.HighlightOff();
                                return false;
                            }

                            if (gaburWidePoint2 < 99 || (wideLine2Mega != null && wideLine2Mega.appl.id == 2))
                            {
                                // The second offset is replayed or asked for and recorded, in the
                                // same way as the first.
                                if (useSettings)
                                {
                                    toDistance = settings.Dist2;
                                }
                                else
                                {
                                    toDistance = GetDistance();

                                    if (settings != null)
                                    {
                                        settings.Dist2 = toDistance;
                                    }
                                }

                                string str = "";
                                foreach (ElementNode obj in objects)
                                {
                                    // GetFormulaW returns the W formula and fills str with the
                                    // coordinate formula along the width axis for this object.
                                    obj.W.Formula = ParamFunc.GetFormulaW(obj, x1, wideLine1Mega, x2, wideLine2Mega, ref str, gaburWidePoint1, gaburWidePoint2, fromDistance, toDistance);
                                    switch (obj.Ks.ValueInt)
                                    {
                                        case 1:
                                        case 3: // Ks = +Y,-Y
                                            obj.Y.Formula = str;
                                            break;
                                        case 2:
                                        case 5: // Ks = +Z,-Z
                                            obj.Z.Formula = str;
                                            break;
                                        case 4:
                                        case 6: // Ks = +X,-X
                                            obj.X.Formula = str;
                                            break;
                                    }
                                }
                                mac.Redraw(false);
                                Megacad.Savecount();
                            }
                        }
                    }

                    // With breakLoop, one pass is made. ParametriseElementNode calls this once per
                    // element.
                    if (breakLoop)
                    {
                        break;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Set Thk / T property of selected element.
        /// </summary>
        /// <param name="multiSelect">Select multiple objects.</param>
        public static void EditThk(bool multiSelect = false)
        {
            // The element/tool prompt is always shown here, because this method never takes a
            // passed element.
            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.MTpro.LoadString("Msg.ParameterElementTool", "Ali želite parametrizirati element ali orodje?");
                cmb.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                cmb.Btn1Tag = ButtonActions.Element;
                cmb.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                cmb.Btn2Tag = ButtonActions.Orodje;

                if (cmb.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // Both border markers are reset on each pass before use, so a value from an
                // earlier pass does not carry over.
                var thkLine1Mega = (CMegaEntity)null;
                var thkLine2Mega = (CMegaEntity)null;

                var thickEntity = new MtEntity(MegaTypeFlags.ENT_OBJ3D);
                var thickEntityWithTool = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);
                var thickEntityWithTool2 = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);

                string s = "X";

                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.ParameterThick", "Parametrizacija debeline"));

                if (cmb.ButtonAction == ButtonActions.Orodje)
                {
                    multiSelect = false;
                }

                // The loop exits only through break, on an empty selection, a cancelled click or a
                // failed border pick. It runs until the user stops.
                while (true)
                {
                    // The element prompt is set again on each pass, because the border prompts
                    // below replace it.
                    Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.Element", "Element"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                    MTproMacro mac = null;

                    var objects = new List<ElementNode>();

                    if (multiSelect)
                    {
                        var objectsMEs = new EntityList(MegaTypeFlags.ENT_OBJ3D);
                        objectsMEs.SelectEntities();
                        if (objectsMEs.Items.Count == 0)
                        {
                            break;
                        }

                        MtEntity mt = new MtEntity();
                        mt.GetEntity(objectsMEs.Items[0].id);
                        mac = MTproMacro.Create(mt);

                        objects.AddRange(objectsMEs.Items.Select((e) => mac.GetNode(e) as ElementNode).ToList());
                    }
                    else
                    {
                        if (!thickEntity.ClickLoopMac())     // thickEntity gets modified
                        {
                            break;
                        }
                        mac = MTproMacro.Create(thickEntity);
                        // The selected node is kept in a local, so unlike EditLen and EditWid no
                        // macro is stored on its parent.
                        var _elem = mac.GetNode(thickEntity) as ElementNode;

                        if (cmb.ButtonAction == ButtonActions.Orodje)
                        {
                            _elem = EditSelectTool(_elem, ref thickEntity.Ent);
                        }
                        objects.Add(_elem);
                    }

                    if (objects.Count == 0)
                    {
                        continue;
                    }

                    foreach (ElementNode obj in objects)
                    {
                        obj.Act.Changed = true;
                        mac.HighlightEntity(obj);
                    }

                    Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.FirstBorder", "1. meja"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                    // Thickness axes: Ks 1 or 6 gives "Z", 2 or 4 gives "Y", and 3 or 5 gives "X".
                    // Any other Ks keeps the previous letter.
                    switch (objects[0].Ks.ValueInt)
                    {
                        case 1:
                        case 6:
                            s = "Z";
                            break;
                        case 2:
                        case 4:
                            s = "Y";
                            break;
                        case 3:
                        case 5:
                            s = "X";
                            break;
                    }

                    uint gaburWidePoint1;
                    var x1 = EditSelectElementWithTools(mac, ref thickEntityWithTool, out gaburWidePoint1);

                    thkLine1Mega = null;
                    if (gaburWidePoint1 == 99)
                    {
                        // Neither marker pick here offers length/width lines.
                        thkLine1Mega = EditSelectMarker(x1, thickEntityWithTool.Ent, s, false);
                    }
                    if (thkLine1Mega == null && gaburWidePoint1 == 99)
                    {
                        mac.HighlightOff();
                        break;
                    }

                    // Thickness is written only through two borders, each an edge or an appl.id 2
                    // marker. Unlike length and width, no offsets are asked for.
                    if (gaburWidePoint1 < 99 || (thkLine1Mega != null && thkLine1Mega.appl.id == 2))
                    {
                        Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.SecondBorder", "2. meja"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                        uint gaburWidePoint2;
                        var x2 = EditSelectElementWithTools(mac, ref thickEntityWithTool2, out gaburWidePoint2);

                        thkLine2Mega = null;
                        if (gaburWidePoint2 == 99)
                        {
                            thkLine2Mega = EditSelectMarker(x2, thickEntityWithTool2.Ent, s, false);
                        }
                        if (thkLine2Mega == null && gaburWidePoint2 == 99)
                        {
                            mac.HighlightOff();
                            break;
                        }

                        if (gaburWidePoint2 < 99 || (thkLine2Mega != null && thkLine2Mega.appl.id == 2))
                        {
                            string str = "";
                            foreach (ElementNode obj in objects)
                            {
                                // GetFormulaT takes the two borders and their edge numbers but no
                                // distances. str receives the formula for the coordinate along the
                                // thickness axis.
                                obj.T.Formula = ParamFunc.GetFormulaT(obj, x1, thkLine1Mega, x2, thkLine2Mega, ref str, gaburWidePoint1, gaburWidePoint2);
                                // The switch repeats the thickness axis mapping per object. For
                                // example, Ks 4 writes str into Y.
                                switch (obj.Ks.ValueInt)
                                {
                                    case 2:
                                    case 4:
                                        obj.Y.Formula = str;
                                        break;
                                    case 1:
                                    case 6:
                                        obj.Z.Formula = str;
                                        break;
                                    case 3:
                                    case 5:
                                        obj.X.Formula = str;
                                        break;
                                }
                            }
                            mac.Redraw(false);
                            Megacad.Savecount();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the picks EditT records on its first call so that later calls with useSettings can
        /// replay them without prompting. The setters are internal, so only code in this assembly
        /// can fill it.
        /// </summary>
        public class EditTSettings
        {
            /// <summary>
            /// The marker clicked on the object itself. It decides whether a border element is
            /// needed at all.
            /// </summary>
            public CMegaEntity Marker1 { get; internal set; }
            public ElementNode Elem2 { get; internal set; }
            /// <summary>
            /// The edge number returned while picking the border element, 99 when a marker was
            /// picked instead.
            /// </summary>
            public uint GabaridEdge { get; internal set; }
            public double Dist1 { get; internal set; }

            public CMegaEntity Marker2 { get; internal set; }
            public double Dist2 { get; internal set; }
        }

        /// <summary>
        /// Parametrises the single coordinate named by type ("X", "Y" or "Z") for one or more
        /// elements. The user first clicks a marker on the object itself. If that marker has
        /// appl.id 2, the user picks a border element: an outline edge gives a formula from the
        /// edge and one offset, and otherwise a marker on the border element gives a formula
        /// relative to that element. With passedElement, the method runs one pass on that element
        /// without the element/tool prompt.
        /// </summary>
        public static void EditT(string type, ElementNode passedElement = null, bool multiSelect = false, EditTSettings settings = null, bool useSettings = false)
        {
            // As in EditWid, replay requires a settings object.
            useSettings &= settings != null;

            double distance = 0;

            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.MTpro.LoadString("Msg.ParameterElementTool", "Ali želite parametrizirati element ali orodje?");
                cmb.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                cmb.Btn1Tag = ButtonActions.Element;
                cmb.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                cmb.Btn2Tag = ButtonActions.Orodje;

                // The prompt is shown only when no element is passed in.
                if (passedElement == null)
                {
                    if (cmb.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                CMegaEntity coordSizeLine1Mega = null;
                CMegaEntity coordSizeLine2Mega = null;

                MtEntity coordObjFirstEnt = new MtEntity(MegaTypeFlags.ENT_OBJ3D);
                MtEntity coordObjWithToolEnt = new MtEntity(MegaTypeFlags.ENT_OBJ3D | MegaTypeFlags.ENT_WITH_TOOL);

                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.ParameterCoordinate", "Parametrizacija koordinate") + " " + type);

                MTproMacro mac = null;

                ElementNode objFirst = null;

                // A passed element or tool mode leaves a single object to edit, so multi-selection
                // is turned off.
                if (cmb.ButtonAction == ButtonActions.Orodje || passedElement != null)
                {
                    multiSelect = false;
                }

                // Cancelling a selection or a pick breaks the loop. With a passed element, the
                // final check ends it after one pass.
                while (true)
                {
                    Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.Element", "Element"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                    var objects = new List<ElementNode>();

                    if (passedElement == null)
                    {
                        if (multiSelect)
                        {
                            var objectsMEs = new EntityList(MegaTypeFlags.ENT_OBJ3D);
                            objectsMEs.SelectEntities();
                            if (objectsMEs.Items.Count == 0)
                            {
                                break;
                            }

                            MtEntity mt = new MtEntity();
                            mt.GetEntity(objectsMEs.Items[0].id);
                            mac = MTproMacro.Create(mt);

                            objects.AddRange(objectsMEs.Items.Select((e) => mac.GetNode(e) as ElementNode).ToList());
                        }
                        else
                        {
                            if (!coordObjFirstEnt.ClickLoopMac())     // coordObjFirstEnt gets modified
                            {
                                break;
                            }
                            mac = MTproMacro.Create(coordObjFirstEnt);
                            // objFirst is kept outside the loop because the tool step and the
                            // marker pick below both work on it.
                            objFirst = mac.GetNode(coordObjFirstEnt) as ElementNode;

                            objects.Add(objFirst);
                        }
                    }
                    else
                    {
                        objFirst = passedElement;
                        mac = objFirst.Root.MTproMac;
                        objects.Add(objFirst);
                    }

                    // In tool mode the chosen tool replaces the first object, and
                    // coordObjFirstEnt.Ent becomes the tool's preview entity for marker creation.
                    if (cmb.ButtonAction == ButtonActions.Orodje)
                    {
                        objFirst = EditSelectTool(objFirst, ref coordObjFirstEnt.Ent);
                        objects[0] = objFirst;
                    }
                    else if (objects.Count == 0)
                    {
                        continue;
                    }

                    // Replay reuses the first marker recorded by an earlier call instead of asking
                    // for a click.
                    if (useSettings)
                    {
                        coordSizeLine1Mega = settings.Marker1;
                    }
                    else
                    {
                        if (passedElement == null)
                        {
                            // coordObjFirstEnt is constructed above, so the choice depends on
                            // whether its Ent was set by the click or the tool step. If it was
                            // not, the CAD object is looked up through the macro by the node's
                            // Eid.
                            coordSizeLine1Mega = EditSelectMarker(objects[0], coordObjFirstEnt != null && coordObjFirstEnt.Ent != null ? coordObjFirstEnt.Ent : mac.GetMegacadObject(objects[0].Eid), type, false);
                        }
                        else
                        {
                            // A passed element has no clicked entity, so its CAD object comes from
                            // the macro by Eid.
                            coordSizeLine1Mega = EditSelectMarker(objFirst, mac.GetMegacadObject(objFirst.Eid), type, false);
                        }

                        if (settings != null)
                        {
                            settings.Marker1 = coordSizeLine1Mega;
                        }
                    }

                    // Without a first marker there is nothing to anchor the coordinate, and the
                    // method ends.
                    if (coordSizeLine1Mega == null)
                    {
                        break;
                    }

                    foreach (ElementNode obj in objects)
                    {
                        obj.Act.Changed = true;
                    }

                    // Only a first marker with appl.id 2 leads on to a border element. Other kinds
                    // only flag the objects as changed.
                    if (coordSizeLine1Mega.appl.id == 2)
                    {
                        Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.ElementBorder", "Mejni element"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);


                        ElementNode objSec;
                        uint upperCS;
                        // The border element and its edge number are replayed from settings, or
                        // picked and then recorded.
                        if (useSettings)
                        {
                            objSec = settings.Elem2;
                            upperCS = settings.GabaridEdge;
                        }
                        else
                        {
                            objSec = EditSelectElementWithTools(mac, ref coordObjWithToolEnt, out upperCS);

                            if (settings != null)
                            {
                                settings.Elem2 = objSec;
                                settings.GabaridEdge = upperCS;
                            }
                        }

                        // An edge number below 99 means an outline edge was picked. It is cast to
                        // CuboidEdges and combined with the first marker's L1 and L2 and one
                        // offset.
                        if (upperCS < 99)
                        {
                            var edge = (CuboidEdges)upperCS;

                            if (useSettings)
                            {
                                distance = settings.Dist1;
                            }
                            else
                            {
                                distance = GetDistance();

                                if (settings != null)
                                {
                                    settings.Dist1 = distance;
                                }
                            }

                            foreach (ElementNode obj in objects)
                            {
                                // A type other than "X", "Y" or "Z" writes no formula, although
                                // the redraw and save counter still run.
                                switch (type)
                                {
                                    case "X":
                                        obj.X.Formula = ParamFunc.GetFormulaX(obj, coordSizeLine1Mega.appl.L1, coordSizeLine1Mega.appl.L2, edge, distance);
                                        break;
                                    case "Y":
                                        obj.Y.Formula = ParamFunc.GetFormulaY(obj, coordSizeLine1Mega.appl.L1, coordSizeLine1Mega.appl.L2, edge, distance);
                                        break;
                                    case "Z":
                                        obj.Z.Formula = ParamFunc.GetFormulaZ(obj, coordSizeLine1Mega.appl.L1, coordSizeLine1Mega.appl.L2, edge, distance);
                                        break;
                                }
                            }
                            mac.Redraw(false);
                            Megacad.Savecount();
                        }
                        else
                        {
                            // Without an edge, the border is given by a marker on the border
                            // element, replayed or clicked. When clicked, it is drawn on the
                            // preview entity set by EditSelectElementWithTools.
                            if (useSettings)
                            {
                                coordSizeLine2Mega = settings.Marker2;
                            }
                            else
                            {
                                coordSizeLine2Mega = EditSelectMarker(objSec, coordObjWithToolEnt.Ent, type, false);

                                if (settings != null)
                                {
                                    settings.Marker2 = coordSizeLine2Mega;
                                }
                            }

                            // A missing second marker ends the method.
                            if (coordSizeLine2Mega == null)
                            {
                                break;
                            }

                            // The offset is replayed or asked for before the second marker's kind
                            // is checked, so a marker that is not appl.id 2 still prompts for a
                            // distance and then writes nothing.
                            if (useSettings)
                            {
                                distance = settings.Dist2;
                            }
                            else
                            {
                                distance = GetDistance();

                                if (settings != null)
                                {
                                    settings.Dist2 = distance;
                                }
                            }

                            // Only an appl.id 2 second marker produces a formula. It uses both
                            // markers' L1 and L2, the border element and the offset.
                            if (coordSizeLine2Mega.appl.id == 2)
                            {
                                foreach (ElementNode obj in objects)
                                {
                                    switch (type)
                                    {
                                        case "X":
                                            obj.X.Formula = ParamFunc.GetFormulaX(obj, coordSizeLine1Mega.appl.L1, coordSizeLine1Mega.appl.L2, objSec, coordSizeLine2Mega.appl.L1, coordSizeLine2Mega.appl.L2, distance);
                                            break;
                                        case "Y":
                                            obj.Y.Formula = ParamFunc.GetFormulaY(obj, coordSizeLine1Mega.appl.L1, coordSizeLine1Mega.appl.L2, objSec, coordSizeLine2Mega.appl.L1, coordSizeLine2Mega.appl.L2, distance);
                                            break;
                                        case "Z":
                                            obj.Z.Formula = ParamFunc.GetFormulaZ(obj, coordSizeLine1Mega.appl.L1, coordSizeLine1Mega.appl.L2, objSec, coordSizeLine2Mega.appl.L1, coordSizeLine2Mega.appl.L2, distance);
                                            break;
                                    }
                                }
                                mac.Redraw(false);
                                Megacad.Savecount();
                            }
                        }
                    }
                    // A passed element is handled in exactly one pass, which is how
                    // ParametriseElementNode calls this method once per coordinate and element.
                    if (passedElement != null)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the distance dialog and returns its Distance value. While the dialog closes with
        /// ActionContext set, the code runs Distance().GetDistanceForm on the dialog's current text
        /// box and shows the dialog again. The loop ends on Cancel or when the dialog closes with
        /// ActionContext false. The value is returned in both cases, so a cancel still yields
        /// whatever Distance holds.
        /// </summary>
        private static double GetDistance()
        {
            using (FormParamDistanceValue frm = new FormParamDistanceValue())
            {
                // Because the same form instance is reused, values entered before a
                // GetDistanceForm round are still there when the dialog reopens.
                while (frm.ShowDialog() != DialogResult.Cancel)
                {
                    if (frm.ActionContext)
                    {
                        new Distance().GetDistanceForm(frm.CurrentTextBox);
                    }
                    else
                    {
                        break;
                    }
                }
                return frm.Distance;
            }
        }

        /// <summary>
        /// Runs length, width and coordinate parametrisation in sequence. Length uses its own
        /// selection, which also fixes the set of elements. Width is then applied to each element,
        /// with picks made for the first element replayed for the rest. Finally X, Y and Z are
        /// edited, skipping any coordinate whose formula length or width already set through the
        /// element's Ks axis.
        /// </summary>
        public static void ParametriseElementNode(bool multiSelect = false)
        {
            // These flags decide per element and coordinate whether EditT is called. They are
            // reset before every element.
            bool parametrizeX = true;
            bool parametrizeY = true;
            bool parametrizeZ = true;

            ElementNode elem = null;

            // The list exists only for multi-selection, where EditLen fills it with the selected
            // objects.
            var elems = multiSelect ? new List<ElementNode>() : null;

            // EditLen selects by itself (select true), makes one pass (breakLoop true), and
            // returns the single element through elem or the selection through elems.
            bool hasUpdatedLen = EditLen(true, ref elem, true, multiSelect, elems);
            bool hasUpdatedWid = false;

            if (multiSelect)
            {
                // The method stops only when length made no change and nothing was selected. A
                // cancelled border pick after a selection still goes on to width.
                if (!hasUpdatedLen && elems.Count == 0)
                {
                    return;
                }

                // Only cuboid nodes take part in width and coordinates. A selection without
                // cuboids ends here.
                elems = elems.Where(e=>e is CuboidNode).ToList();
                if (elems.Count == 0)
                {
                    return;
                }
            }
            else
            {
                if (!hasUpdatedLen && elem == null)
                {
                    return;
                }
                // A single non-cuboid element stops the chain after its length was handled.
                if (elem != null && (!(elem is CuboidNode)) )
                {
                    return;
                }
                // A null elem at this point gives an empty list, and the loops below do nothing.
                elems = elem != null ? new List<ElementNode> { elem } : new List<ElementNode>();
            }

            // One settings object is shared by all width calls. The first call records its picks
            // and the later ones replay them.
            var s = new EditWidSettings();

            for (int i = 0; i < elems.Count; i++)
            {
                var e = elems[i];
                // hasUpdatedWid holds the result of the last call only. With three elements, the
                // third element's result decides whether width-driven coordinates are skipped for
                // all three.
                hasUpdatedWid = EditWid(false, ref e, true, settings: s, useSettings: i > 0);
            }

            foreach (var coord in new[] { "X", "Y", "Z" })
            {
                // Each coordinate gets fresh settings, so picks recorded for X are never replayed
                // for Y or Z.
                var s1 = new EditTSettings();
                for (int i = 0; i < elems.Count; i++)
                {
                    // The flags depend on each element's own Ks, so they are reset before that
                    // element is evaluated.
                    ResetParams(ref parametrizeX, ref parametrizeY, ref parametrizeZ);
                    if (hasUpdatedLen)
                    {
                        // Example with Ks 1: length clears X, and width (the following call)
                        // clears Y, so only Z is edited for that element.
                        updateParamsForL(elems[i], ref parametrizeX, ref parametrizeY, ref parametrizeZ);
                    }
                    if (hasUpdatedWid)
                    {
                        updateParamsForW(elems[i], ref parametrizeX, ref parametrizeY, ref parametrizeZ);
                    }
                    if ((coord == "X" && parametrizeX == true)
                        || (coord == "Y" && parametrizeY == true)
                        || (coord == "Z" && parametrizeZ == true))
                    {
                        // The first element is asked for its picks and later elements replay them,
                        // but replay starts from index 1 even if the first element skipped this
                        // coordinate.
                        Parametrise.EditT(coord, elems[i], settings: s1, useSettings: i > 0);
                    }
                }
            }
        }

        private static void ResetParams(ref bool parametrizeX, ref bool parametrizeY, ref bool parametrizeZ)
        {
            parametrizeX = true;
            parametrizeY = true;
            parametrizeZ = true;
        }

        /// <summary>
        /// Clears the coordinate that EditWid writes for this Ks. The mapping matches the width
        /// axis switch there: 1 or 3 gives Y, 2 or 5 gives Z, and 4 or 6 gives X.
        /// </summary>
        private static void updateParamsForW(ElementNode elem, ref bool parametrizeX, ref bool parametrizeY, ref bool parametrizeZ)
        {
            switch (elem.Ks.ValueInt)
            {
                case 1:
                case 3: // Ks = +Y,-Y
                    parametrizeY = false;
                    break;
                case 2:
                case 5: // Ks = +Z,-Z
                    parametrizeZ = false;
                    break;
                case 4:
                case 6: // Ks = +X,-X 
                    parametrizeX = false;
                    break;
            }
        }

        /// <summary>
        /// Clears the coordinate that EditLen writes for this Ks. The mapping matches the length
        /// axis switch there: 1 or 2 gives X, 3 or 4 gives Z, and 5 or 6 gives Y.
        /// </summary>
        private static void updateParamsForL(ElementNode elem, ref bool parametrizeX, ref bool parametrizeY, ref bool parametrizeZ)
        {
            switch (elem.Ks.ValueInt)
            {
                case 1:
                case 2: // Ks = +X,-X 
                    parametrizeX = false;
                    break;
                case 3:
                case 4: // Ks = +Z,-Z
                    parametrizeZ = false;
                    break;
                case 5:
                case 6: // Ks = +Y,-Y
                    parametrizeY = false;
                    break;
            }
        }

        /// <summary>
        /// Stores the chosen costom edges for parametrisation
        /// </summary>
        public class EditWidSettings
        {
            /// <summary>
            /// Edge numbers from EditSelectElementWithTools for the two borders, 99 when the border
            /// was a marker.
            /// </summary>
            public uint GabaridEdge1;
            public uint GabaridEdge2;
            /// <summary>
            /// Border elements, which can be null when the border was an outline edge.
            /// </summary>
            public ElementNode Elem1;
            public ElementNode Elem2;
            /// <summary>
            /// Markers clicked for each border, null when an edge was used or the pick failed.
            /// </summary>
            public CMegaEntity Marker1;
            public CMegaEntity Marker2;
            /// <summary>
            /// Offsets returned by GetDistance for the first and second border. They stay 0 until a
            /// two-border pass records them.
            /// </summary>
            public double Dist1;
            public double Dist2;
        }
    }
}
