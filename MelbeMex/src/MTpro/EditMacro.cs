/*
 * Lets the user pick macros and elements in the drawing and edit them through FormMain or
 * FormPosition dialogs, then redraws the affected macros and calls Megacad.Savecount. Each public
 * entry point runs a dialog loop: an OK result carries an action code, the loop carries out that
 * action in the drawing (picking, highlighting, drawing) and reopens the dialog, and any other
 * result ends the loop. EditVarMulti edits several selected entities at once by taking the first
 * node as the reference, checking that the others match it by type and parameter names, and
 * copying its changed values to them. EditPosition renames and resizes a position macro, updates
 * every macro that has the old name and, when enabled, shifts neighbours after a width or height
 * change. Small helpers turn a position into NetTopologySuite lines and polygons in plan view.
 */
using System; 
using System.Collections.Generic;   
using System.Linq; 
using System.Windows.Forms; 
  
using AlsaZo;
using ElvoRix; 
using MelbeMex; 
using ElvoRix.MTpro; 
using ElvoRix.Locator; 
using VelraLin.LanguageSupport;

namespace MTpro
{
    public static partial class Edit
    {  

        /// <summary>
        /// The form's path is cleared before the pick, so a missed or cancelled pick leaves it
        /// empty; a successful loop pick stores the name of the master macro found by ClickLoopMac.
        /// </summary>
        public static void SelectMacro(FormMain form) 
        {   
            MtEntity ent = new MtEntity(MegaTypeFlags.MTF_OBJ3D); 

            form.SelectedElementFullPath = ""; 

            if (ent.ClickLoopMac())
	        {
		        // The macro is wrapped from the entity whose id ClickLoopMac left in MasterMacId.
		        MTproMacro mac = new MTproMacro((CMegaMacro)Megacad.Call.GetEntity(ent.MasterMacId), true); 
		        if (mac != null) 
		        {   
			        form.SelectedElementFullPath = mac.name;  
		        }   
	        }

        } 

        /// <summary>
        /// Relies on MTproMacro.ClickEntity leaving the picked node in the static
        /// MTproMacro.SelectedNode; the path stays empty when no macro is hit or no node is set.
        /// </summary>
        public static void SelectElement(FormMain form) 
        {   
            MtEntity ent = new MtEntity(MegaTypeFlags.MTF_OBJ3D); 

            form.SelectedElementFullPath = ""; 

            MTproMacro mac = MTproMacro.ClickEntity();

            if (mac != null)
	        {  
		        NodeObject node = MTproMacro.SelectedNode;
		        if (node == null)
			        return; 

                form.SelectedElementFullPath = node.FullPath;  
	        }  

        } 

        /// <summary>
        /// Works like SelectElement, but it stores the node itself; a picked node that is not an
        /// ElementNode becomes null through the as cast.
        /// </summary>
        public static void SelectElementLimit(FormMain form) 
        {   
            MtEntity ent = new MtEntity(MegaTypeFlags.MTF_OBJ3D); 

            form.SelectedElementLimit = null;   

            MTproMacro mac = MTproMacro.ClickEntity();

            if (mac != null)
	        {  
		        NodeObject node = MTproMacro.SelectedNode;
		        if (node == null)
			        return; 

                form.SelectedElementLimit = MTproMacro.SelectedNode as ElementNode;  
	        }  

        } 

        /// <summary>
        /// Callback for EntityLoop. It returns CB_nextEnt in every case, so the loop visits all
        /// entities, and only entities whose eid and master macro both match are highlighted in red
        /// with DrawInvID.
        /// </summary>
        static CB_Return callback_showEid(CMegaEntity ent, object objPara) 
        {
	        eidWithMacId para = objPara as eidWithMacId; 
             
	        // The eid test runs first, so an MtEntity is built only for entities that might match.
	        if (ent.appl.GetEid() != para.Eid)
		        return CB_Return.CB_nextEnt; 

            MtEntity mtEnt = new MtEntity(ent); 

            if (mtEnt.MasterMacId != para.MacId)
                return CB_Return.CB_nextEnt;
             
	        Megacad.Call.DrawInvID(ent.id, 1, System.Drawing.Color.Red, 5);

            return CB_Return.CB_nextEnt; 
        }

        /// <summary>
        /// Takes one of two paths. A node without an operation parent has all its entities in this
        /// macro highlighted, then EraseInv clears them. A node under an operation is shown only if
        /// it is one of the tools or tool variables of that operation's parent element; its tool
        /// object is created, shown during a pick, then deleted.
        /// </summary>
        public static void ShowElement(NodeObject node) 
        {   
	        // Only IEid nodes carry an eid that can be located in the drawing; others are ignored.
	        if (!(node is IEid))
		        return;  

	        List<ElementNode> toolsAndVars = null;
	        OperationNode opNode = node.GetOperationParent();

	        if (opNode == null)
	        {   
		        uint eid = (node as IEid).Eid; 
		        // An eid of 0 has nothing to find, so no loop is run.
		        if (eid == 0) 
			        return; 
		
		        eidWithMacId para = new eidWithMacId(); 
		        para.Eid = eid; 
		        // MacId restricts matches to this node's macro, so entities with the same eid in
		        // other macros stay unmarked.
		        para.MacId = node.Root.MTproMac.id; 
		        Megacad.Call.EntityLoop(MegaTypeFlags.MTF_OBJ3D, 
			        new EntityCallback(callback_showEid), para); 
                // Placed between the highlight and EraseInv, so the marked entities stay on screen
                // during this pick; its result is not used.
                Megacad.Call.ClickEntity(MegaTypeFlags.MTF_OBJ3D, false);  

                Megacad.Call.EraseInv(); 
                Megacad.Redraw(); 
		        return;   
	        }
	        else
	        {
		        // Tools and tool variables of the operation's parent element are merged into one
		        // list to search; the parent is used as an ElementNode.
		        toolsAndVars = (opNode.Parent as ElementNode).GetElementTools(); 
		        toolsAndVars.AddRange((opNode.Parent as ElementNode).GetElementToolsVar()); 
	        }

	        if (toolsAndVars.Count == 0) 
		        return; 

	        // Matching is by reference: the node must be the very object in the list.
	        ElementNode tool = toolsAndVars.Where(n => n == node).FirstOrDefault(); 
	        if (tool == null) 
		        return; 
         
	        var toolMegCad = tool.GetToolMegacadObject(); 
	        if (toolMegCad != null) 
	        {   
		        // The tool object is drawn, kept visible during the pick, then deleted, and the
		        // view is redrawn so it does not remain.
		        toolMegCad.CreateAndDispose();
		        Megacad.Redraw(); 
		        Megacad.Call.ClickEntity(MegaTypeFlags.MTF_OBJ3D, false);   
		        toolMegCad.Delete();
		        Megacad.Redraw(); 
	        }  
        } 

        /// <summary>
        /// The user picks a macro, and the dialog opens on a list built from it. Each OK result
        /// runs one action and reopens the dialog; any other result ends editing.
        /// </summary>
        public static void EditMacro()
        {   
            MTproMacro mac = MTproMacro.ClickMacro();  
            if (mac == null)
                return; 

            MTproMacroList list = new MTproMacroList(mac); 

            using (FormMain form = new FormMain(FormMainModes.Full)) 
            {   
                form.MTproMacList = list;   

                while (form.ShowDialog() == DialogResult.OK)
                {   
                    // ActionContext means the dialog wants a distance measured into
                    // CurrentTextBox; the dialog reopens without running a FormAction.
                    if (form.ActionContext)
                    {
                        new ElvoRix.Distance().GetDistanceForm(form.CurrentTextBox); 
                        continue;
                    }

                    switch (form.FormAction)
                    {   
                        case FormMainActions.DrawMacro:
                            // A draw node without a macro gets a new macro, which is added to the
                            // form's list so the dialog shows it; otherwise the existing macro is
                            // fully redrawn and the macro returned by RedrawFull is kept.
                            if (form.DrawNode.MTproMac == null)
                            {
                                mac = MTproMacro.Create(form.DrawNode); 
                                form.MTproMacList.Add(mac); 
                            }
                            else
                            {
                                mac = form.DrawNode.MTproMac;    
                                mac = mac.RedrawFull(); 
                            }
                            // Savecount follows every draw action.
                            Megacad.Savecount();                                          
                            break;  
                        case FormMainActions.SelectElement:  
                            SelectElement(form); 
                            break;   
                        case FormMainActions.ShowElement:  
                    		ShowElement(form.SelectedNode);  
                            break; 
                        case FormMainActions.ShowCutPlane:
                            (form.SelectedNode as CutNode).Highlight(); 
                            break; 
                        // The dialog has closed, so a pick in the drawing with any entity type
                        // lets the user work there before the dialog reopens; the pick result is
                        // ignored.
                        case FormMainActions.HideForm:
                            Megacad.Call.ClickEntity(MegaTypeFlags.MTF_ALL, false);
                            break;
                    }
                }
            }            
        }  

        /// <summary>
        /// Each outer pass asks for 3D objects and text blocks; an empty selection ends the method.
        /// A pass can also end early and ask again when the picks differ in type, the node kind is
        /// not editable, or the dialog is cancelled.
        /// </summary>
        public static void EditVarMulti()
        {
            using (FormMain form = new FormMain(FormMainModes.EditVar)) 
            {   
                while (true)
                {
                    EntityList list = new AlsaZo.EntityList(MegaTypeFlags.MTF_OBJ3D | MegaTypeFlags.MTF_TXTBLK); 
                    list.SelectEntities();
                    if (list.Items.Count == 0)
                        break; 

                    // Keeps one MTproMacro per macro id, so entities from the same macro share one
                    // instance and each macro is redrawn once at the end.
                    Dictionary<uint, MTproMacro> mcDict = new Dictionary<uint, MTproMacro>(); 
                    List<NodeObject> nodeList = new List<NodeObject>(); 

                    MtEntity ent;
                    MTproMacro mac2;
                    foreach (CMegaEntity ent2 in list.Items)
                    {
                        ent = new MtEntity();
                        ent.GetEntity(ent2.id);

                        // Entities for which Create yields null do not belong to any node list and
                        // are skipped.
                        mac2 = MTproMacro.Create(ent);
                        if (mac2 != null)
                        {
                            if (mcDict.ContainsKey(mac2.id))
                            {
                                mac2 = mcDict[mac2.id];
                            }
                            else
                            {
                                mcDict[mac2.id] = mac2;
                            }

                            // The node is taken from the shared instance, so nodes of one macro
                            // live in the same tree.
                            nodeList.Add(mac2.GetNode(ent));
                        }
                    }

                    // Only the first selected node is the reference; every other node is compared
                    // against it and later receives its changed values. A selection that yields
                    // no macros is dropped and the user is asked to pick again.
                    if (nodeList.Count == 0)
                        continue;

                    NodeObject current = nodeList[0];
                    nodeList.RemoveAt(0);

                    // A mismatch shows the message once and leaves canBreak false, so this pass is
                    // dropped and the outer loop asks for a new selection.
                    bool canBreak = true;
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        if (!IsEqual(current, nodeList[i]))
                        {
                            MessageBox.Show(LangSupp.MTpro.LoadString("Msg.EditVarSameType", "Izbor različnih tipov elementov v edit var ni predviden!"));
                            canBreak = false;
                            break;
                        }
                    }

                    if (canBreak)
                    {
                        // Only these node kinds are editable; any other reference node sends the
                        // user back to selecting.
                        if (!(current is ElementNode) && !(current is HoleNode) && !(current is DimensionsNode) && !(current is DimensionNode) && !(current is MacroNode) && !(current is ProfilNode))
                        {
                            continue; 
                        } 

                        NodeObject node = null; 

                        if (current is HoleNode)
                        {
                            node = current; 
                        }
                        else if (current is DimensionsNode)
                        {
                            node = current; 
                        }
                        else if (current is DimensionNode)
                        {
                            node = current; 
                        }
                        else if (current is MacroNode)
                        {
                            node = current; 
                        }
                        else if (current is ProfilNode)
                        {
                            node = current; 
                        }
                        else
                        {
                            // For an element, its parent is edited, and the other nodes are moved
                            // up one level too so they stay level with the reference. The walk
                            // then climbs until a node has at least one parameter that is neither
                            // reserved nor formula-driven; reaching the root ends the whole
                            // method.
                            node = current.Parent;
                            
                            for (int i = 0; i < nodeList.Count; i++)
                            {
                                nodeList[i] = nodeList[i].Parent; 
                            } 

                            while (node.Parameters.Count(par => !par.Reserved && string.IsNullOrEmpty(par.Formula)) == 0)
                            {
                                node = node.Parent; 
                                if (node == null)
                                    return; 
                            }

                            // Each other node climbs on its own test, so it may stop at a
                            // different depth than the reference.
                            for (int i = 0; i < nodeList.Count; i++)
                            {
                                while (nodeList[i].Parameters.Count(par => !par.Reserved && string.IsNullOrEmpty(par.Formula)) == 0)
                                {
                                    nodeList[i] = nodeList[i].Parent;
                                    if (nodeList[i] == null)
                                        return;
                                }
                            }
                        }

                        // Old values are recorded only when there are other nodes, since they
                        // serve only to find what to copy to them.
                        Dictionary<Parameter, object> hashVarOld = null;

                        if (nodeList.Count > 0)
                        {
                            hashVarOld = new Dictionary<Parameter, object>();

                            foreach (Parameter p in node.Parameters)
                            {
                                hashVarOld[p] = p.Value;
                            }
                        }

                        // The form gets a list built from the dictionary's first macro, and node's
                        // path selects it in the dialog.
                        form.MTproMacList = new MTproMacroList(mcDict.First().Value);

                        form.SelectedElementFullPath = node.FullPath;
                    
                        bool restart = false;
                        while (true)
                        {
                            // An OK result with ActionContext, SelectElementLimit or a free-holes
                            // action reopens the dialog. CopyPasteVariables or a non-OK result
                            // restarts selection and skips copying and redraw. Any other OK action
                            // leaves the loop to apply the edits.
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                if (form.ActionContext)
                                {
                                    new ElvoRix.Distance().GetDistanceForm(form.CurrentTextBox);
                                }
                                else
                                { 
                                    if (form.FormAction == FormMainActions.CopyPasteVariables)
                                    {
                                        restart = true;
                                        break;
                                    } 

                                    if (form.FormAction == FormMainActions.SelectElementLimit)
                                    {
                                        SelectElementLimit(form); 
                                    }
                                    else if (form.FormAction == FormMainActions.FreeHolesUpdateSide)
                                    {
                                        // node is passed as MTFreeHoles; for other node types the
                                        // cast gives null.
                                        HolesWizardFunc.HolesFreeUpdateSide(node as MTFreeHoles); 
                                    }
                                    else if (form.FormAction == FormMainActions.FreeHolesUpdatePosH)
                                    {
                                        HolesWizardFunc.HolesFreeUpdatePosH(node as MTFreeHoles); 
                                    }
                                    else
                                    {
                                        break; 
                                    } 
                                }
                            }
                            else
                            {
                                restart = true;
                                break;
                            }
                        }  

                        if (restart)
                            continue;

                        // nastavi spremembe lastnosti v vse ostale makre (ki delijo isto vsebino) 
                        if (nodeList.Count > 0)
                        {
                            // A parameter counts as changed when its value is not the one recorded
                            // before the dialog. It is copied by name, and nodes without a
                            // parameter of that name are skipped.
                            foreach (Parameter p in node.Parameters)
                            {
                                if (hashVarOld[p] != p.Value)
                                {
                                    foreach (NodeObject node2 in nodeList)
                                    {
                                        Parameter p2 = node2.Parameters[p.Name]; 
                                        if (p2 != null)
                                        {
                                            p2.Value = p.Value; 
                                        }
                                    }
                                }
                            }
                        }

                        // Each macro is redrawn once. When the light Redraw(false) leaves
                        // NeedRedraw set on the returned macro, a full redraw follows.
                        foreach (MTproMacro mac in mcDict.Values) 
                        {
                            MTproMacro redrawn = mac.Redraw(false);
                            if (redrawn.NeedRedraw)
                            {
                                redrawn.RedrawFull();
                            }
                        }

                        Megacad.Savecount();
                    }
                }
            }
        }

        /// <summary>
        /// Two nodes match when their runtime types are equal and, after stepping from elements to
        /// their parents, complex nodes share Type and the sorted parameter name lists are
        /// identical. For example {W,H,D} matches {D,W,H}, but {W,H} does not match {W,H,D}.
        /// </summary>
        static bool IsEqual(NodeObject a, NodeObject b)
        {
            if (a.GetType() != b.GetType())
                return false; 

            if (a is ElementNode)
                a = a.Parent;
            if (b is ElementNode)
                b = b.Parent;
            if (a is ComplexNode && (a as ComplexNode).Type != (b as ComplexNode).Type)
                return false;

            var paraListA = a.Parameters.Select(p => p.Name).ToList(); 
            var paraListB = b.Parameters.Select(p => p.Name).ToList();

            paraListA.Sort();
            paraListB.Sort();

            return paraListA.SequenceEqual(paraListB); 
        }



        /// <summary>
        /// Loops until a pick finds no macro. Layer and group are saved before the dialog because
        /// changing either one calls for a full redraw instead of a light one.
        /// </summary>
        public static void EditPosition()
        {
            MTproMacro mac;

            while (true)
            { 
                mac = MTproMacro.ClickMacro();
                if (mac == null)
                    return;

                string oldMacName = mac.name;

                var layer = mac.BasicInfo.Layer;
                var group = mac.BasicInfo.Group;

                mac.SetOldBasicInfo();

                using (FormPosition form = new FormPosition(mac.BasicInfo))
                {
                    form.Edit = true;
                    // Normal chasing is offered only when the macro's root node is not itself a
                    // PositionNode.
                    form.AllowNormalChasing = !(mac.NodeData is PositionNode);

                    while (form.ShowDialog() == DialogResult.OK)
                    {
                        if (form.ActionContext)
                        {
                            new ElvoRix.Distance().GetDistanceForm(form.CurrentTextBox);
                            continue;
                        }

                        // On a rename, a name already used by another macro shows a message and
                        // reopens the dialog, keeping the entered values.
                        if (oldMacName != mac.BasicInfo.PosName)
                        {
                            MTproMacroList macroList = new MTproMacroList(true, true, false);
                            if (macroList.MacroNameExists(mac.BasicInfo.PosName))
                            {
                                MessageBox.Show(string.Format(LangSupp.MTpro.LoadString("Message.PosExists", "Pozicija z imenom {0} že obstaja!"), mac.BasicInfo.PosName));
                                continue;
                            }
                        }

                        // The old width and height are read from the node before the dialog values
                        // overwrite it, so the neighbour shift below can compare them.
                        double oldWidth = (mac.NodeData as ComplexNode).W.Value;
                        double newWidth = mac.BasicInfo.Width;  
                        double oldHeight = (mac.NodeData as ComplexNode).H.Value;
                        double newHeight = mac.BasicInfo.Height;

                        (mac.NodeData as ComplexNode).Name = mac.BasicInfo.PosName;
                        (mac.NodeData as ComplexNode).W.Value = mac.BasicInfo.Width;
                        (mac.NodeData as ComplexNode).D.Value = mac.BasicInfo.Depth;
                        (mac.NodeData as ComplexNode).H.Value = mac.BasicInfo.Height;

                        // A changed group or layer needs RedrawFull; otherwise Redraw(false) is
                        // enough.
                        if (group != mac.BasicInfo.Group || layer != mac.BasicInfo.Layer)
                        { 
                            mac.RedrawFull(); 
                        }
                        else
                        { 
                            mac.Redraw(false); 
                        }   

                        Megacad.Savecount();

                        // Every macro still carrying the old name gets the edited basic info and
                        // the new name, and is saved back to the drawing.
                        MTproMacroList oldList = new MTproMacroList(false, true, false);
                        foreach (var act in oldList.Where(m => m.name == oldMacName).ToList())
                        {
                            mac.BasicInfo.CopyTo(act.BasicInfo);
                            act.name = mac.NodeData.Name;
                            act.SaveMinfoToMegacad();
                        }

                        Megacad.Savecount();

                        // Without ParametrizePositions the edit ends after saving, and neighbours
                        // are not moved.
                        if (!MelbeMex.Global.SettingsMTpro.ParametrizePositions) 
                            break; 

                        // Neighbours are shifted only for the dimension that changed according to
                        // Compare.IsEqual, and each shift gets the old and new value.
                        if (!Compare.IsEqual(oldWidth, newWidth)) 
                        {
                            TranslateAdjacentOnRight(mac, oldWidth, newWidth); 
                        }

                        if (!Compare.IsEqual(oldHeight, newHeight))
                        {
                            TranslateAdjacentOnTop(mac, oldHeight, newHeight);
                        }

                        // One accepted edit closes the dialog, and the outer loop asks for the
                        // next macro.
                        break;
                    }
                }  
            }  
        }  

        /// <summary>
        /// Returns the root node when it is a PositionNode; otherwise the parent of the first
        /// Corpus complex node, if that parent is a PositionNode; otherwise null.
        /// </summary>
        static PositionNode GetPosition(MTproMacro mac)
        {
            PositionNode pos = null; 

            if (mac.NodeData is PositionNode)
            {
                pos = mac.NodeData as PositionNode;
            }
            else
            {
                ComplexNode cn = mac.NodeData.FindFirstComplexNode(ComplexTypes.Corpus);
                if (cn != null)
                {
                    pos = cn.Parent as PositionNode;
                }
            }

            return pos; 
        } 

        /// <summary>
        /// Builds the right edge in local coordinates from (w,0) to (w,D), rotates it by Phi about
        /// the origin, then moves it to the macro position. A width of 0 or less falls back to
        /// pos.W. Example: W=600, D=560, Phi=0 and position (1000,200) give (1600,200)-(1600,760).
        /// </summary>
        static NetTopologySuite.Geometries.LineString GetPositionRightSide(MTproMacro mac, double width = -1)
        {
            PositionNode pos = GetPosition(mac);
            if (pos == null) 
                return null;

            NetTopologySuite.Geometries.Coordinate p1 = new NetTopologySuite.Geometries.Coordinate(width > 0 ? width : pos.W.Value, 0);
            NetTopologySuite.Geometries.Coordinate p2 = new NetTopologySuite.Geometries.Coordinate(width > 0 ? width : pos.W.Value, pos.D.Value);

            NetTopologySuite.Geometries.LineString line = factory.CreateLineString(new NetTopologySuite.Geometries.Coordinate[] { p1, p2 });
             
            line = NetTopologySuite.Geometries.Utilities.AffineTransformation.RotationInstance(pos.Phi).Transform(line) as NetTopologySuite.Geometries.LineString;
            line = NetTopologySuite.Geometries.Utilities.AffineTransformation.TranslationInstance(mac.Position.x, mac.Position.y).Transform(line) as NetTopologySuite.Geometries.LineString;

            return line; 
        }

        /// <summary>
        /// Gives the plan outline as the XY rectangle of the macro's box, with the ring closed by
        /// repeating p1. UserData holds the box's z range as {minZ, maxZ} for callers that check
        /// heights.
        /// </summary>
        static NetTopologySuite.Geometries.Polygon GetPositionTopDownOutline(MTproMacro mac)
        {
            Box3 box = mac.GetBox(); 

            NetTopologySuite.Geometries.Coordinate p1 = new NetTopologySuite.Geometries.Coordinate(box.Min.x, box.Min.y);
            NetTopologySuite.Geometries.Coordinate p2 = new NetTopologySuite.Geometries.Coordinate(box.Max.x, box.Min.y);
            NetTopologySuite.Geometries.Coordinate p3 = new NetTopologySuite.Geometries.Coordinate(box.Max.x, box.Max.y);
            NetTopologySuite.Geometries.Coordinate p4 = new NetTopologySuite.Geometries.Coordinate(box.Min.x, box.Max.y); 

            NetTopologySuite.Geometries.Polygon pol = factory.CreatePolygon(new NetTopologySuite.Geometries.Coordinate[] { p1, p2, p3, p4, p1 });
            pol.UserData = new double[] { box.Min.z, box.Max.z };
             
            return pol; 
        } 

        /// <summary>
        /// Finds the position the same way as GetPosition, then builds the left edge at local x=0
        /// from (0,0) to (0,D) and rotates and translates it like the right side. Example: D=560,
        /// Phi=0 and position (1000,200) give (1000,200)-(1000,760).
        /// </summary>
        static NetTopologySuite.Geometries.LineString GetPositionLeftSide(MTproMacro mac)
        {
            PositionNode pos = null;

            if (mac.NodeData is PositionNode)
            {
                pos = mac.NodeData as PositionNode;
            }
            else
            {
                ComplexNode cn = mac.NodeData.FindFirstComplexNode(ComplexTypes.Corpus);
                if (cn != null)
                {
                    pos = cn.Parent as PositionNode;
                }
            }

            if (pos == null)
                return null;
             
            NetTopologySuite.Geometries.Coordinate p1 = new NetTopologySuite.Geometries.Coordinate(0,0);
            NetTopologySuite.Geometries.Coordinate p2 = new NetTopologySuite.Geometries.Coordinate(0, pos.D.Value);

            NetTopologySuite.Geometries.LineString line = factory.CreateLineString(new NetTopologySuite.Geometries.Coordinate[] { p1, p2 });
            line = NetTopologySuite.Geometries.Utilities.AffineTransformation.RotationInstance(pos.Phi).Transform(line) as NetTopologySuite.Geometries.LineString;
            line = NetTopologySuite.Geometries.Utilities.AffineTransformation.TranslationInstance(mac.Position.x, mac.Position.y).Transform(line) as NetTopologySuite.Geometries.LineString;

            return line;
        }

    }
}
