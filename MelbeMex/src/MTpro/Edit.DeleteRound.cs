/*
 * Runs interactive Megacad commands that delete parts of MTpro macros and add or edit 3D edge
 * roundings on cuboid elements. Delete asks what kind of object to remove and hands off to one of
 * four delete routines. DeleteTool, DeleteSklop and Round3D each loop over user picks until the
 * pick or click call ends the loop. For each pick they resolve the macro and its node, change the
 * node tree, redraw the macro and call Megacad.Savecount. Round3D stores the chosen edges as a
 * '#'-joined list of numeric edge values on a Round3DNode, together with a radius value and
 * formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;

namespace MTpro {
   public static partial class Edit {
      /// <summary>
      /// Repeats until the pick loop ends or a pick hits no macro. For each picked element it
      /// previews that element's tools one at a time, lets the user choose one and confirm, and
      /// then removes the tool node.
      /// </summary>
      static void DeleteTool() {
         MtEntity pick = new MtEntity(MegaTypeFlags.Point);
         // One message box is created for the whole command and filled in again before each
         // confirmation, so it is disposed only when the pick loop ends.
         using (VelraLin.CustomMessageBox msg=new VelraLin.CustomMessageBox(VelraLin.CustomMessageBoxTypes.TwoButtons)) {
            while (pick.ClickLoopMac()) {
               MTproMacro m = MTproMacro.Create(pick);
               // A pick that resolves to no macro ends the whole command, not just this pick.
               if (m == null) {
                  break;
               }
               ElementNode node = m.GetNode(pick) as ElementNode;
               if (node != null) {
                  List<ElementNode> tools = node.GetElementTools();
                  List<ElementNode> toolsvar = node.GetElementToolsVar();
                  // Variable tools come after the plain tools, so toolCounter indexes this
                  // combined list.
                  tools.AddRange(toolsvar);
                  if (tools.Count != 0) {//Tool node exists                        
                     int toolCounter = 0;
                     bool dummyError = false;
                     bool toolSelected = false;
                     // Cycles through the tools and temporarily draws each one that has a 3D
                     // object. A GetPnt3D call that returns false selects the tool shown, and
                     // toolCounter then still points at it. Any other answer deletes the preview
                     // and moves to the next tool. For example, with three tools where only 0 and
                     // 2 have objects, the order shown is 0, 2, 0, 2 and so on.
                     while (true) {
                        CMegaObj3D objTool = tools[toolCounter].GetToolMegacadObject();
                        if (objTool != null) {//we found first parent object
                           objTool.CreateEntity();
                           Megacad.Redraw();

                           if (!Megacad.Call.GetPnt3D(new CPoint3D(), false)) {
                              objTool.Delete();
                              Megacad.Redraw();
                              toolSelected = true;
                              break;
                           } else {
                              objTool.Delete();
                              Megacad.Redraw();
                              dummyError = true;
                           }
                        }
                        toolCounter++;
                        // After a full pass the loop wraps to 0. It stops only if no tool produced
                        // an object, because dummyError is never reset once any preview was shown.
                        // In that case toolSelected stays false.
                        if (toolCounter == tools.Count) {
                           toolCounter = 0;
                           if (!dummyError) {
                              break;
                           }
                        }
                     }
                     // No tool was chosen, so the command goes on to the next pick.
                     if (!toolSelected) {
                        continue;
                     }
                     msg.Message = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.DeleteTool", "Ali želite izbrisati orodje?");
                     msg.Btn1Text = VelraLin.LanguageSupport.LangSupp.Yes;
                     msg.Btn1Tag = VelraLin.ButtonActions.Yes;
                     msg.Btn2Text = VelraLin.LanguageSupport.LangSupp.No;
                     msg.Btn2Tag = VelraLin.ButtonActions.No;
                     if (msg.ShowDialog() == System.Windows.Forms.DialogResult.OK && msg.ButtonAction == VelraLin.ButtonActions.Yes) {
                        // Sets how far up the removal reaches. Under a ComplexNode, the
                        // grandparent is removed when the complex node is its only child,
                        // otherwise the complex node is removed. Elsewhere, the parent goes when
                        // the tool is its only child, otherwise only the tool goes. This way a
                        // container is not left without children.
                        if (tools[toolCounter].Parent is ComplexNode) {
                           if (tools[toolCounter].Parent.Parent.Nodes.Count == 1) {
                              tools[toolCounter].Parent.Parent.Remove(true);
                           }
                           else {
                              tools[toolCounter].Parent.Remove(true);
                           }
                        }
                        else if (tools[toolCounter].Parent.Nodes.Count == 1) {
                           tools[toolCounter].Parent.Remove(true);
                        }
                        else {
                           tools[toolCounter].Remove(true);
                        }

                        // Flags the element's Vis parameter as changed before the macro redraw,
                        // then records the change with Savecount.
                        node.Parameters["Vis"].Changed = true;
                        m.Redraw(false);
                        Megacad.Savecount();
                     }
                  }
               }
            }
         }
      }
      /// <summary>
      /// Repeats until ClickEntity returns no macro. Each click removes every element with a
      /// nonzero Eid that sits beside the selected node, together with its drawn entities and the
      /// holes tied to it. Containers left empty are pruned, up to deleting the whole macro.
      /// </summary>
      static void DeleteSklop() {
         while (true) {
            MTproMacro m = MTproMacro.ClickEntity();
            if (m == null) {
               break;
            }
            // Takes all element siblings under the selected node's parent that have a nonzero Eid,
            // not only the clicked one.
            var elNodes = MTproMacro.SelectedNode.Parent.GetElementsWithEidNotZero().Where(n => n is ElementNode).Select(n => (ElementNode)n).ToList();
            bool macroDeleted = false;
            // The loop ends early once the macro itself has been deleted, because the remaining
            // nodes no longer have a macro to update.
            for (int i = 0; i < elNodes.Count && !macroDeleted; i++) {
               NodeObject node = elNodes[i];
               if (node is HoleNode || node is MacroNode) {
                  RemoveFromElemExtraMat(node);
               }
               node.Remove(true);
               // Drawn entities are deleted by Eid, both the node's own and those of each child
               // that carries an Eid.
               m.DeleteEnties(((IEid)node).Eid);
               foreach (var childNode in node.Nodes) {
                  if (childNode is IEid) {
                     m.DeleteEnties(((IEid)childNode).Eid);
                  }
               }

               // Removes holes that refer to the deleted element by Eid. This covers connectors
               // through LimEl2, hinges through LimStr, and lifts through any of LimL, LimR, LimB
               // or LimT.
               foreach (var hole in m.NodeData.GetHoles()) {
                  if (hole is MTconnConnector) {
                     if (((MTconnConnector)hole).Parameters["LimEl2"].ValueUInt == ((IEid)node).Eid) {
                        m.DeleteEnties(hole.Eid);
                        hole.Remove(true);
                     }
                  }
                  else if (hole is MTconnHinge) {
                     if (((MTconnHinge)hole).Parameters["LimStr"].ValueUInt == ((IEid)node).Eid) {
                        m.DeleteEnties(hole.Eid);
                        hole.Remove(true);
                     }
                  }
                  else if (hole is MTLift) {
                     if (((MTLift)hole).Parameters["LimL"].ValueUInt == ((IEid)node).Eid || ((MTLift)hole).Parameters["LimR"].ValueUInt == ((IEid)node).Eid || ((MTLift)hole).Parameters["LimB"].ValueUInt == ((IEid)node).Eid || ((MTLift)hole).Parameters["LimT"].ValueUInt == ((IEid)node).Eid) {
                        m.DeleteEnties(hole.Eid);
                        hole.Remove(true);
                     }
                  }
               }//inner foreach

               // Walks upward while the current parent has no children left. Each empty container
               // is removed. When the empty parent is a PositionNode, the whole macro is deleted
               // instead. Example: an element that was the only child of complex node C under
               // position P removes C, and if P is then empty, the macro is deleted.
               if (node.Parent is ComplexNode) {
                  while (node.Parent.Nodes.Count == 0) {
                     if (node.Parent is PositionNode) {
                        Megacad.Call.DeleteMacro(m.id);
                        macroDeleted = true;
                        break;
                     }
                     else {
                        node.Parent.Remove(true);
                     }

                     node = node.Parent;
                  }
               }
            }//outer for i
            // Redraw and saving the embedded data make sense only while the macro still exists.
            // Savecount runs either way.
            if (!macroDeleted) {
               m.Redraw(false);
               m.SaveEmbededData();
            }
            Megacad.Savecount();
         }
      }

      /// <summary>
      /// Shows a four-button choice and calls the matching delete routine. Cancel returns at once,
      /// and an action with no case here does nothing.
      /// </summary>
      public static void Delete() {
         using (VelraLin.CustomMessageBox msg = new VelraLin.CustomMessageBox(VelraLin.CustomMessageBoxTypes.FourButtons)) {
            msg.Message = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.DeleteWhat", "Kaj želite izbrisati?");
            msg.Btn1Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Makro", "Makro");
            msg.Btn1Tag = VelraLin.ButtonActions.Makro;
            msg.Btn2Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Element", "Element");
            msg.Btn2Tag = VelraLin.ButtonActions.Element;
            msg.Btn3Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
            msg.Btn3Tag = VelraLin.ButtonActions.Orodje;
            msg.Btn4Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Complex", "Sklop");
            msg.Btn4Tag = VelraLin.ButtonActions.Sklop;
            if (msg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
               return;
            }

            switch (msg.ButtonAction) {
               case VelraLin.ButtonActions.Makro:
                  DeleteMacro();
                  break;
               case VelraLin.ButtonActions.Element:
                  DeleteElement();
                  break;
               case VelraLin.ButtonActions.Orodje:
                  DeleteTool();
                  break;
               case VelraLin.ButtonActions.Sklop:
                  DeleteSklop();
                  break;
            }
         }
      }

      /// <summary>
      /// For each picked element, draws its cuboid edges as temporary lines. The user can first
      /// choose an existing rounding to edit, then toggles edges by clicking them. The green edges,
      /// the radius and an optional formula tied to a dimension are stored on a Round3DNode.
      /// </summary>
      public static void Round3D() {
         MtEntity pick = new MtEntity(MegaTypeFlags.Point);

         while (pick.ClickLoopMac()) {
            // These flags are reset for every pick. Each allowed flag stays true only while no
            // green edge rules out a radius shortcut taken from a dimension. TwoOrLess counts
            // vertical edges seen since the last top or bottom edge, in line order.
            string edges = "";
            bool allowedVertical=true, allowedHorizontal=true, allowedTopBotm = true;
            bool allowedTwoLeft = true, allowedTwoRight = true, allowedTwoWidth=true, allowedTwoLength=true;
            int TwoOrLess = 0;

            MTproMacro m = MTproMacro.Create(pick);
            if (m == null) {
               break;
            }

            // A body whose node is no element (a fitting macro's body) gets no edge lines, so the
            // pick is passed over.
            List<CMegaLine> lines = m.GetNode(pick) is ElementNode ? CuboidFunc.CreateLines(pick.Ent as CMegaObj3D) : null;

            if (lines != null) {
               ElementNode node = m.GetNode(pick) as ElementNode;
               Round3DNode rnod = null;

               // An element that already has any Round3DNode makes the command ask whether to edit
               // one of them or to add a new one.
               bool editExisting = node.FirstOrNull<Round3DNode>(n => true) != null;
               if (editExisting) {
                  RoundOrChamferUserSelection choice = PromptUser();
                  if (choice == RoundOrChamferUserSelection.Cancel) {
                     // The preview lines are deleted on cancel, so the next pick starts with a
                     // clean drawing.
                     foreach (CMegaLine previewLine in lines) {
                        previewLine.Delete();
                     }
                     Megacad.Redraw();
                     continue;
                  }
                  else if (choice == RoundOrChamferUserSelection.ModifyNew) {
                     // Choosing a new rounding leaves rnod null, so a fresh Round3DNode is added
                     // once the edges are confirmed.
                     editExisting = false;
                  }
                  else if (choice != RoundOrChamferUserSelection.EditExisting) {
                     continue; //Ignore possible future options
                  }
               }

               if (editExisting) {
                  // Collects the element's roundings, as filtered by Filter with StopDepthOnMatch.
                  var list = node.Filter<Round3DNode>(n => true, NodeObject.FilterOption.StopDepthOnMatch);
                  if (list.Count > 1 && list.Any(n => n.Edges.Value != "")) {
                     int index = 0;
                     // With several roundings, each is previewed in turn: its edges are green and
                     // the other edges are red. A right-click picks the one shown. Entries with an
                     // empty Edges value are skipped without prompting; when every entry is empty
                     // there is nothing to preview, and the first is taken below.
                     while (true) {
                        rnod = list[index++];
                        if (index >= list.Count) {
                           index = 0;
                        }
                        edges = rnod.Edges.Value;
                        if (edges != "") {
                           string[] existing = edges.Split('#');
                           foreach (CMegaLine line in lines) {
                              string edge = line.appl.L1.ToString();
                              bool exists = existing.Contains(edge);
                              line.attr.rgb = exists ? System.Drawing.Color.LightGreen : System.Drawing.Color.Red;
                              line.ExChangeAttribs();
                           }
                           Megacad.Redraw();
                           edges = "";//We will later rebuild it
                           if (!Megacad.Call.GetPnt3D(new CPoint3D(), false)) {
                              break;
                           }
                        }
                     }
                     Megacad.Redraw();
                  }
                  else {
                     // With a single rounding, or only empty edge lists, the first entry is taken
                     // without any preview.
                     rnod = list[0];
                  }
                  // A null rounding ends the whole command, not just this pick.
                  if (rnod == null) {
                     return;
                  }

                  // Colours the lines by the chosen rounding: an edge whose numeric value appears
                  // in the stored list is green, every other edge is red. Example: a stored "3#7"
                  // turns edges 3 and 7 green.
                  edges = rnod.Edges.Value;
                  if (edges != "") {
                     string[] existing = edges.Split('#');
                     foreach (CMegaLine line in lines) {
                        string edge = line.appl.L1.ToString();
                        bool exists = existing.Contains(edge);
                        line.attr.rgb = exists ? System.Drawing.Color.LightGreen : System.Drawing.Color.Red;
                        line.ExChangeAttribs();
                     }
                     edges = "";//We will later rebuild it
                  }
               }

               Megacad.Redraw();
               CMegaLine selLine;
               // Toggles edge colours until ClickEntity returns null. Clicked lines that are not
               // among this element's preview lines are ignored.
               while ((selLine = (CMegaLine)Megacad.Call.ClickEntity(MegaTypeFlags.Line, true)) != null) {
                  CMegaLine updateLine = lines.FirstOrDefault(e => e.id == selLine.id);
                  if (updateLine == null) {
                     continue;
                  }
                  // Comparing against FromArgb(255, Red) checks the ARGB value only, because Color
                  // equality also compares the known-colour state. Any line that is not red,
                  // including a line in its default colour for a new rounding, turns green on its
                  // first click.
                  selLine.attr.rgb = (selLine.attr.rgb == System.Drawing.Color.FromArgb(255, System.Drawing.Color.Red)) ? System.Drawing.Color.LightGreen : System.Drawing.Color.Red;
                  if (selLine.ExChangeAttribs()) {
                     // Copies the id and the new attributes back into the preview list, because
                     // the loop below reads the colours from that list.
                     updateLine.id = selLine.id;
                     updateLine.attr.AssignFrom(selLine.attr);
                  }
                  Megacad.Redraw();
               }

               // Deletes every preview line. Only the green ones add their CuboidEdges value to
               // edges and clear the shortcut flags that the edge rules out.
               foreach (CMegaLine randomLine in lines) {
                  randomLine.Delete();
                  if (randomLine.attr.rgb != System.Drawing.Color.FromArgb(255, System.Drawing.Color.LightGreen)) {
                     continue;
                  }

                  //nepomebno je ali je bil selectiran direktno
                  //od uporabnika med zaokrozitvijo ali pa samo
                  //odstranimo med prikazom na zacetku
                  CuboidEdges edge = (CuboidEdges)randomLine.appl.L1;
                  if (edges != "") {
                     edges += "#";
                  }
                  edges += ((uint)edge).ToString();

                  // Top edges clear allowedHorizontal and bottom edges clear allowedVertical. A
                  // vertical edge clears both of those and allowedTopBotm, plus one side flag and
                  // one of width or length.
                  switch (edge) {
                     case CuboidEdges.VerticalLeftFront:
                       allowedVertical = false;
                        allowedHorizontal=false;
                        allowedTopBotm = false;
                        allowedTwoRight = false;
                        allowedTwoWidth = false;
                        TwoOrLess++;
                        break;

                     case CuboidEdges.VerticalRightFront:
                        allowedVertical = false;
                        allowedHorizontal = false;
                        allowedTopBotm = false;
                        allowedTwoRight = false;
                        allowedTwoLength = false;
                        TwoOrLess++;
                        break;

                     case CuboidEdges.VerticalLeftBack:
                        allowedVertical = false;
                        allowedHorizontal = false;
                        allowedTopBotm = false;
                        allowedTwoLeft = false;
                        allowedTwoWidth = false;
                        TwoOrLess++;
                        break;

                     case CuboidEdges.VerticalRightBack:
                        allowedVertical = false;
                        allowedHorizontal = false;
                        allowedTopBotm = false;
                        allowedTwoLeft = false;
                        allowedTwoLength = false;
                        TwoOrLess++;
                        break;

                     case CuboidEdges.FrontTop:
                     case CuboidEdges.RightTop:
                     case CuboidEdges.LeftTop:
                     case CuboidEdges.BackTop:
                        allowedHorizontal = false;
                        TwoOrLess=0;
                        break;

                     case CuboidEdges.FrontBottom:
                     case CuboidEdges.RightBottom:
                     case CuboidEdges.LeftBottom:
                     case CuboidEdges.BackBottom:
                        allowedVertical = false;
                        TwoOrLess=0;
                        break;
                  }
               }
               Megacad.Redraw();

               // With no green edge nothing is stored, and an existing rounding is left unchanged.
               if (edges != "") {
                  using (FormRoundChamfer form = new FormRoundChamfer(false)) {
                     // The node is looked up again from the pick. If none is found, this pick is
                     // skipped without saving.
                     node = m.GetNode(pick) as ElementNode;
                     if (node == null) {
                        continue;
                     }
                     // The first shortcut flag still true sets the label. Only FrontTop gives "T".
                     // A top and a bottom edge give "T/2". Only VerticalLeftFront gives "L/2".
                     // VerticalLeftFront with VerticalLeftBack gives "W/2". All four verticals on
                     // a square element give "LW/2".
                     if (allowedVertical) {
                        form.LabelTW = "T";
                     }
                     else if(allowedHorizontal){
                        form.LabelTW = "T";
                     }
                     else if(allowedTopBotm){
                        form.LabelTW = "T/2";
                     }
                     else if(allowedTwoLeft||allowedTwoRight){
                        form.LabelTW = "L/2";
                     }
                     else if(allowedTwoWidth||allowedTwoLength){
                        form.LabelTW = "W/2";
                     }
                     else if(TwoOrLess==4&&node.L.Value==node.W.Value){
                        form.LabelTW = "LW/2";
                     }
                     else{
                        form.LabelTW = "";
                     }

                     bool confirmed = false;
                     // OK with ActionContext false confirms the values. Any other OK opens the
                     // distance picker for the current text box and shows the form again. Cancel
                     // skips the pick, and the previews are already deleted by then.
                     while (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        if (form.ActionContext == false) {
                           confirmed = true;
                           break;
                        }
                        new ElvoRix.Distance().GetDistanceForm(form.CurrentTextBox);
                    }
                     if (!confirmed) {
                        continue;
                     }

                     double value=form.Rad;
                     string formula=form.Auto1;
                     if (rnod == null) {
                        rnod = (Round3DNode)node.Nodes.Add(new Round3DNode(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Round3D", "Zaokrožitev 3D")), false);
                     }
                    rnod.Rad.Value = value;
                    rnod.Rad.Formula = formula;

                    // When ChkTW1 is checked, the formula is replaced by the dimension reference
                    // of the same branch as the label. For example, "T/2" becomes "[.T]/2", and
                    // the square "LW/2" case uses "[.W]/2".
                    if (allowedVertical||allowedHorizontal){
                       if (form.ChkTW1) {
                           rnod.Rad.Formula = "[.T]";
                       } else {
                           rnod.Rad.Formula = formula;
                       }
                    } else if (allowedTopBotm) {
                       if (form.ChkTW1) {
                           rnod.Rad.Formula = "[.T]/2";
                       }else{
                           rnod.Rad.Formula = formula;
                       }

                    } else if (allowedTwoLeft||allowedTwoRight) {
                        if (form.ChkTW1) {
                           rnod.Rad.Formula = "[.L]/2";
                       } else {
                           rnod.Rad.Formula = formula;
                       }

                    } else if (allowedTwoWidth||allowedTwoLength) {
                       if (form.ChkTW1) {
                           rnod.Rad.Formula = "[.W]/2";
                       }else{
                           rnod.Rad.Formula = formula;
                       }
                    }else if(TwoOrLess==4 && node.L.Value==node.W.Value){
                        if(form.ChkTW1){
                             rnod.Rad.Formula = "[.W]/2";
                        }else{
                             rnod.Rad.Formula = formula;
                        }
                    }

                       // A bare "W" or "L" typed as a formula is rewritten as the bracketed
                       // reference to that dimension.
                       if(rnod.Rad.Formula=="W"){
                          rnod.Rad.Formula = "[.W]";
                       }
                       else if(rnod.Rad.Formula=="L"){
                          rnod.Rad.Formula = "[.L]";
                       }
                    
                    // Replaces the stored edge list with the edges rebuilt above. Edges that are
                    // no longer green drop out of the list.
                    rnod.Edges.Value = edges;

                    node.Parameters["Vis"].Changed = true;
                  }
                  // Redraws the macro and records the change with Savecount. This happens only
                  // when at least one edge was green.
                  m.Redraw(false);
                  Megacad.Savecount();
               }
            }
         }
      }

      /// <summary>
      /// Maps the two-button dialog to a choice: Cancel gives Cancel, the "new" button gives
      /// ModifyNew, and any other button gives EditExisting.
      /// </summary>
      static RoundOrChamferUserSelection PromptUser() {
         using (VelraLin.CustomMessageBox msg=new VelraLin.CustomMessageBox(VelraLin.CustomMessageBoxTypes.TwoButtons)){
            msg.Message = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.AddNewOrEditExisting", "Želite dodati novega ali popraviti obstoječega?");
            msg.Btn1Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.New", "Novo");
            msg.Btn1Tag = VelraLin.ButtonActions.AddRecord;
            msg.Btn2Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Existing", "Obstoječe");
            msg.Btn2Tag = VelraLin.ButtonActions.Exist;
            if (msg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
               return RoundOrChamferUserSelection.Cancel;
            }
            return msg.ButtonAction == VelraLin.ButtonActions.AddRecord ? RoundOrChamferUserSelection.ModifyNew : RoundOrChamferUserSelection.EditExisting;
         }
      }
   }
}
