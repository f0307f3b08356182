/*
 * Interactive copy, move, rotate and delete commands for macros placed in the drawing, the element
 * nodes inside them and the tools attached to elements. CopyMove asks which kind of object to act
 * on and hands off to CopyMoveMacro, CopyMoveElement or CopyMoveTool. On OK, each of these reads a
 * mode, a quantity and an X/Y/Z offset from FormCopyMove. The element and tool paths then add that
 * offset to node coordinates or to clones of the nodes. The macro path instead re-creates whole
 * macros, drawing new position names from Global.PosNr. Rotate adds an angle from DynamicRotate to
 * one element. DeleteElement removes selected nodes together with connectors that reference them
 * and any parents left empty, and DeleteMacro removes whole macros picked one by one.
 */
using System;
using System.Collections.Generic;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using System.Linq;
using MelbeMex;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MTpro
{
    public static partial class Edit
    {
        #region Private methods
        /// <summary>
        /// Repeats until the user makes an empty selection. Every selected element must belong to
        /// the same master macro as the first one. The selected bodies are gathered into a
        /// temporary macro so the user can place them. The offset between that placement and the
        /// picked start point, turned into the macro's own axes, prefills FormCopyMove. On OK the
        /// offset is applied to the element nodes, either by moving them or by adding clones.
        /// </summary>
        static private void CopyMoveElement()
        {
            while (true)
            {
                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FormCopyMove", "Premikanje/Kopiranje"));
                // Only ELEMENT entities can be picked here, whereas DeleteElement also accepts
                // TOOL entities.
                EntityList elems = new EntityList(MegaTypeFlags.ELEMENT);
                elems.SelectEntities();
                // An empty selection is the only normal way out of the outer loop.
                if (elems.Items.Count == 0)
                    return;
                ElvoRix.MtEntity entity = null;
                ElvoRix.MTpro.MTproMacro mTproMacroObj = null;
                uint masterId = 0;
                // The first entity fixes masterId and builds the MTproMacro that every later node
                // lookup goes through, so index 0 must be handled before the others.
                for (int i = 0; i < elems.Items.Count; i++)
                {
                    entity = new MtEntity();
                    entity.GetEntity(elems.Items[i].id);
                    if (i == 0)
                    {
                        masterId = entity.MasterMacId;
                        mTproMacroObj = ElvoRix.MTpro.MTproMacro.Create(entity);
                        // If no macro can be built from the first entity, the whole command ends
                        // rather than asking for a new selection.
                        if (mTproMacroObj == null)
                            return;
                    }
                    else
                    {
                        // A selection that spans different positions is rejected with a message,
                        // and the whole command ends instead of asking again.
                        if (entity.MasterMacId != masterId)
                        {
                            MessageBox.Show(LangSupp.MTpro.LoadString("Message.NotSamePos2", "Izbrani elementi ne pripadajo isti poziciji!"));
                            return;
                        }
                    }
                }

                // The start point is the reference for the whole move: the temporary bodies are
                // shifted by it, and the final offset is measured from it.
                CPoint3D firstPoint = new CPoint3D();
                Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.StartPoint", "Zač.točka"), LangSupp.Cancel, 0);
                if (Megacad.Call.GetPnt3D(firstPoint, true))
                {
                    ElvoRix.Macro3D macro3D = new ElvoRix.Macro3D("tmp");
                    macro3D.Only1 = true;
                    macro3D.TakeDpt = false;
                    foreach (CMegaEntity elem in elems.Items)
                    {
                        // Each selected body is passed through CopyBody, and its translation is
                        // reduced by the start point so that the start point becomes the temporary
                        // macro's origin, e.g. translation (500,200,0) with start point (500,0,0)
                        // becomes (0,200,0).
                        CMegaObj3D obj3D = Megacad.Call.CopyBody(elem as CMegaObj3D);
                        CMat44 tmpMat;
                        tmpMat = obj3D.GetBodyTransform();
                        tmpMat.Translation -= firstPoint.ToVector3D();
                        obj3D.SetBodyTransform(tmpMat);
                        macro3D.AddItem(obj3D);
                    }
                    // CreateMacro sets macro3D.id and macro3D.Position. The code below reads an id
                    // of 0 as no macro being placed, and the outer loop then asks for a new
                    // selection.
                    macro3D.CreateMacro();
                    Megacad.Redraw();
                    if (macro3D.id > 0)
                    {
                        // World displacement from the start point to where the temporary macro
                        // ended up.
                        CVector3D diff = macro3D.Position - firstPoint;

                        // Multiplying by the inverse of the Z rotation by the macro's Phi
                        // expresses the world displacement along the macro's own axes, which is
                        // the frame in which the element X/Y/Z values below are stored.
                        CMat44 rotMat = new CMat44();
                        rotMat.RotateAxisZ(mTproMacroObj.Phi);
                        CPoint3D diff1 = rotMat.GetInverse() * diff.ToPoint3D();
                        using (FormCopyMove form = new FormCopyMove())
                        {
                            form.Props.X = diff1.x;
                            form.Props.Y = diff1.y;
                            form.Props.Z = diff1.z;
                            // Only this handler turns on CopyParametric. The macro and tool
                            // handlers in this file leave it unset.
                            form.AllowCopyParametric = true;
                            // The dialog is shown again after each distance measurement. A result
                            // other than OK discards the temporary macro, and an OK applies the
                            // change once. Both then leave this loop for a new selection.
                            while (true)
                            {
                                DialogResult result = form.ShowDialog();
                                if (result != DialogResult.OK)
                                {
                                    // The temporary macro must be deleted here, because nothing
                                    // else removes it when the user cancels.
                                    macro3D.DeleteMacro();
                                    Megacad.Redraw();
                                    break;
                                }
                                // ActionContext means the user asked to measure a distance instead
                                // of confirming. The measurement is written into the focused text
                                // box, and the dialog is reopened without applying anything.
                                if (form.ActionContext == true)
                                {
                                    ElvoRix.Distance distance = new Distance();
                                    distance.GetDistanceForm(form.CurrentTextBox);
                                    continue;
                                }
                                ElementNode elem1;
                                foreach (CMegaEntity ent in elems.Items)
                                {
                                    // Entities that do not map to an ElementNode in the macro tree
                                    // are skipped silently.
                                    elem1 = mTproMacroObj.GetNode(ent) as ElementNode;
                                    if (elem1 != null)
                                    {
                                        // The original element's info id is kept so that every
                                        // clone's EInfo is built from the original's info rather
                                        // than from the previous clone's.
                                        ushort iIDBasic = elem1.iID;
                                        // In copy modes elem1 becomes the new clone on each pass,
                                        // so offsets accumulate: Qty 3 with X 100 places the
                                        // copies at +100, +200 and +300. In Move mode the same
                                        // node is shifted Qty times, i.e. by Qty*X in total.
                                        for (int i = 1; i <= form.Props.Qty; i++)
                                        {
                                            if (form.Props.Mode == CopyMoveModes.Copy || form.Props.Mode == CopyMoveModes.CopyParametric || form.Props.Mode == CopyMoveModes.Array)
                                            {
                                                // The clone is marked unchanged and added under the
                                                // same parent as the node it was cloned from.
                                                elem1 = elem1.Clone() as ElementNode;
                                                elem1.Elem.Changed = false;
                                                elem1.Parent.Nodes.Add(elem1, false);
                                            }
                                            // Offsets are rounded to 9 decimals before being added
                                            // to the coordinate values.
                                            elem1.X.AddValue(Math.Round(form.Props.X, 9), "");
                                            elem1.Y.AddValue(Math.Round(form.Props.Y, 9), "");
                                            elem1.Z.AddValue(Math.Round(form.Props.Z, 9), "");
                                            if (form.Props.Mode == CopyMoveModes.Copy || form.Props.Mode == CopyMoveModes.CopyParametric || form.Props.Mode == CopyMoveModes.Array)
                                            {
                                                // The new Eid is the root's current LastEid, and the
                                                // counter is advanced afterwards. This requires the
                                                // root to be a ComplexNode, or the cast yields null.
                                                elem1.Eid = (elem1.Root as ComplexNode).LastEid++;
                                                // A fresh info record is derived from the
                                                // original's, with ElemNr reset to 0 and the clone's
                                                // new Eid. StoreInfo returns the id that the clone
                                                // keeps in iID.
                                                EInfo info = new EInfo(iIDBasic);
                                                info.ElemNr = 0;
                                                info.Eid = elem1.Eid;
                                                elem1.iID = info.StoreInfo();

                                                mTproMacroObj.Append(elem1);
                                                if (form.Props.Mode == CopyMoveModes.CopyParametric)
                                                {
                                                    // Savecount is called before parametrising, so the
                                                    // appended clones are counted before the X/Y/Z
                                                    // parameters are edited.
                                                    Megacad.Savecount();
                                                    // An axis is parametrised only if its offset is
                                                    // nonzero at 3 decimals. For example, X 0.0004 is
                                                    // still added above but is not parametrised here.
                                                    if (Math.Round(form.Props.X, 3) != 0)
                                                        Parametrise.EditT("X", elem1, false);
                                                    if (Math.Round(form.Props.Y, 3) != 0)
                                                        Parametrise.EditT("Y", elem1, false);
                                                    if (Math.Round(form.Props.Z, 3) != 0)
                                                        Parametrise.EditT("Z", elem1, false);
                                                }
                                            }
                                        }
                                    }
                                }
                                // A move only needs the macro redrawn, while the copy modes added
                                // nodes and persist the macro's embedded data instead.
                                if (form.Props.Mode == CopyMoveModes.Move)
                                    mTproMacroObj.Redraw(false);
                                else
                                    mTproMacroObj.SaveEmbededData();

                                // The temporary macro is removed after a successful apply as well.
                                // The break then returns to the outer loop for a new selection.
                                macro3D.DeleteMacro();
                                Megacad.Savecount();
                                Megacad.Redraw();
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Picks a macro and asks which corner of its bounding box should serve as the reference
        /// point. The macro is re-created with its coordinate system origin at that corner, and the
        /// user places it. The displacement from the old position becomes the copy/move step. Move
        /// deletes the original macro. Copy and Array lay out Qty copies spaced by that step,
        /// giving them new position names unless the user chooses to treat them like the original.
        /// </summary>
        static private void CopyMoveMacro()
        {
            ElvoRix.MTpro.MTproMacro macro = ElvoRix.MTpro.MTproMacro.ClickMacro();
            if (macro == null)
                return;
            macro.NodeData.MTproMac = null;
            using (FormInsertPoint form = new FormInsertPoint())
            {
                DialogResult result = form.ShowDialog();
                // Only Cancel ends the command here. Any other result goes on to place the macro.
                if (result == DialogResult.Cancel)
                    return;
                // The offset and the incremental point are both shifted by the same corner
                // amounts, measured from the back bottom left. Front corners go -Depth along Y,
                // and Width and Height go along X and Z. For example, Width 600 and Depth 500 with
                // FrontBottomMiddle give an offset of (300,-500,0). Insert points without a case
                // keep a zero offset and the macro's own position.
                CMat44 offset = new CMat44();
                CPoint3D IncPnt3D = macro.Position.Clone();
                switch (form.InsertPoint)
                {
                    case InsertPoint.FrontBottomLeft:
                        offset.SetTranslation(0, -macro.BasicInfo.Depth, 0);
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        break;
                    case InsertPoint.FrontBottomMiddle:
                        offset.SetTranslation(macro.BasicInfo.Width / 2.0, -macro.BasicInfo.Depth, 0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width / 2.0;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        break;
                    case InsertPoint.FrontBottomRight:
                        offset.SetTranslation(macro.BasicInfo.Width, -macro.BasicInfo.Depth, 0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        break;
                    case InsertPoint.MiddleBottomLeft:
                        offset.SetTranslation(0, -macro.BasicInfo.Depth / 2.0, 0);
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth / 2.0;
                        break;
                    case InsertPoint.MiddleBottomRight:
                        offset.SetTranslation(macro.BasicInfo.Width, -macro.BasicInfo.Depth / 2.0, 0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth / 2.0;
                        break;
                    case InsertPoint.BackBottomLeft:
                        offset.SetTranslation(0, 0, 0);
                        break;
                    case InsertPoint.BackBottomMiddle:
                        offset.SetTranslation(macro.BasicInfo.Width / 2.0, 0, 0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width / 2.0;
                        break;
                    case InsertPoint.BackBottomRight:
                        offset.SetTranslation(macro.BasicInfo.Width, 0, 0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        break;
                    case InsertPoint.FrontMiddleLeft:
                        offset.SetTranslation(0, -macro.BasicInfo.Depth, macro.BasicInfo.Height / 2.0);
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height / 2.0;
                        break;
                    case InsertPoint.BackMiddleLeft:
                        offset.SetTranslation(0, 0, macro.BasicInfo.Height / 2.0);
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height / 2.0;
                        break;
                    case InsertPoint.FrontMiddleRight:
                        offset.SetTranslation(macro.BasicInfo.Width, -macro.BasicInfo.Depth, macro.BasicInfo.Height / 2.0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height / 2.0;
                        break;
                    case InsertPoint.BackMiddleRight:
                        offset.SetTranslation(macro.BasicInfo.Width, 0, macro.BasicInfo.Height / 2.0);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height / 2.0;
                        break;
                    case InsertPoint.FrontTopLeft:
                        offset.SetTranslation(0, -macro.BasicInfo.Depth, macro.BasicInfo.Height);
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.FrontTopMiddle:
                        offset.SetTranslation(macro.BasicInfo.Width / 2.0, -macro.BasicInfo.Depth, macro.BasicInfo.Height);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width / 2.0;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.FrontTopRight:
                        offset.SetTranslation(macro.BasicInfo.Width, -macro.BasicInfo.Depth, macro.BasicInfo.Height);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.MiddleTopLeft:
                        offset.SetTranslation(0, -macro.BasicInfo.Depth / 2.0, macro.BasicInfo.Height);
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth / 2.0;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.MiddleTopRight:
                        offset.SetTranslation(macro.BasicInfo.Width, -macro.BasicInfo.Depth / 2.0, macro.BasicInfo.Height);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.y = IncPnt3D.y - macro.BasicInfo.Depth / 2.0;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.BackTopLeft:
                        offset.SetTranslation(0, 0, macro.BasicInfo.Height);
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.BackTopMiddle:
                        offset.SetTranslation(macro.BasicInfo.Width / 2.0, 0, macro.BasicInfo.Height);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width / 2.0;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                    case InsertPoint.BackTopRight:
                        offset.SetTranslation(macro.BasicInfo.Width, 0, macro.BasicInfo.Height);
                        IncPnt3D.x = IncPnt3D.x + macro.BasicInfo.Width;
                        IncPnt3D.z = IncPnt3D.z + macro.BasicInfo.Height;
                        break;
                }
                // Setting the Mcs origin to the offset makes the chosen corner the reference point
                // during placement. SetIncPnt3D gives the same corner in world coordinates as the
                // incremental point.
                macro.TakeDpt = false;
                macro.Mcs = new CMat44();
                macro.Mcs.Origin = offset.Origin;

                CPoint3D oldPos = macro.Position.Clone();
                Megacad.Call.SetIncPnt3D(IncPnt3D);
                // CreateMacro changes macro.id, so the old id is saved first: Move deletes the
                // original through it.
                uint oldMacId = macro.id;

                // An id of 0 means no macro was placed. Returning here also skips the final
                // Redraw.
                macro.CreateMacro(0, macro.Position);
                if (macro.id == 0)
                    return;

                // When the placed macro's name does not match, it is wrapped in a new MTproMacro,
                // fully redrawn, and its id is adopted for the rest of the command.
                Macro checkMacro = Macro.Create(macro.id);
                if (checkMacro.name != macro.name)
                {
                    ElvoRix.MTpro.MTproMacro mTproMacroBase = new ElvoRix.MTpro.MTproMacro(checkMacro, true);
                    mTproMacroBase.RedrawFull();
                    macro.id = mTproMacroBase.id;
                }

                Megacad.Redraw();
                // Displacement from the original position to the placed one, reused as the step
                // between copies.
                CVector3D diff = macro.Position - oldPos;
                CPoint3D origPos = macro.Position;
                bool keepPosName = true;
                using (FormCopyMove form1 = new FormCopyMove())
                {
                    form1.Props.X = diff.x;
                    form1.Props.Y = diff.y;
                    form1.Props.Z = diff.z;
                    // The offset fields are hidden because the displacement already comes from the
                    // interactive placement.
                    form1.HideXYZvalues = true;
                    while (true)
                    {
                        result = form1.ShowDialog();
                        if (result != DialogResult.OK)
                        {
                            // Undo reverts the macro placed above, leaving the drawing as it was.
                            Megacad.Undo();
                            break;
                        }
                        if (form1.ActionContext == true)
                        {
                            ElvoRix.Distance distance = new Distance();
                            distance.GetDistanceForm(form1.CurrentTextBox);
                            continue;
                        }
                        // Move ignores Qty. Modes other than Move, Copy and Array make no change
                        // in this switch before the final Savecount.
                        switch (form1.Props.Mode)
                        {
                            case CopyMoveModes.Move:
                                Megacad.Call.DeleteMacro(oldMacId);
                                break;
                            case CopyMoveModes.Array:
                            case CopyMoveModes.Copy:
                                // keepPosName is true whenever the user does not answer Yes. In
                                // that case every copy, including the first, gets a new position
                                // name below.
                                keepPosName = (MessageBoxes.ShowYesNo(LangSupp.MTpro.LoadString("Msg.CopyPosEqualOrgPos", "Želite kopije pozicij obravnavati enako kot originalno pozicijo?"), false) != DialogResult.Yes);
                                // This list is used only to check whether a proposed position name
                                // is already taken.
                                ElvoRix.MTpro.MTproMacroList macroList = new ElvoRix.MTpro.MTproMacroList(true, true, false);
                                for (int i = 1; i <= form1.Props.Qty; i++)
                                {
                                    // The first copy is the macro already placed. It is replaced
                                    // by one with a new name only when keepPosName is set, and
                                    // otherwise it stays as it is.
                                    if (i == 1)
                                    {
                                        if (keepPosName)
                                        {
                                            Megacad.Call.DeleteMacro(macro.id);
                                            macro.NodeData.MTproMac = null;
                                            // Names are taken from the PosNr counter until one is
                                            // not already used by a macro. The counter is advanced
                                            // on every try and then saved, so numbers skipped here
                                            // are not offered again.
                                            do
                                            {
                                                macro.NodeData.Name = Global.PosNr.GetNextPos();
                                                Global.PosNr.NextNr++;
                                            } while (macroList.MacroNameExists(macro.NodeData.Name));

                                            // The copy is built from the same node data and size
                                            // at origPos, with Phi passed as the x of the rotation
                                            // point and the original macro name.
                                            ElvoRix.MTpro.MTproMacro.Create(macro.NodeData, macro.BasicInfo, origPos, null, new CPoint3D(macro.Phi, 0, 0), macro.name);
                                            Global.PosNr.Save();
                                        }
                                    }
                                    else
                                    {
                                        if (keepPosName)
                                        {
                                            macro.NodeData.MTproMac = null;
                                            do
                                            {
                                                macro.NodeData.Name = Global.PosNr.GetNextPos();
                                                Global.PosNr.NextNr++;
                                            } while (macroList.MacroNameExists(macro.NodeData.Name));

                                            ElvoRix.MTpro.MTproMacro.Create(macro.NodeData, macro.BasicInfo, origPos, null, new CPoint3D(macro.Phi, 0, 0), macro.name);
                                            Global.PosNr.Save();
                                        }
                                        else
                                        {
                                            // Without renaming, each further copy re-creates the
                                            // same macro at origPos with TakeDpt on and no Mcs
                                            // offset. A name mismatch is handled in the same way
                                            // as after the first placement.
                                            macro.TakeDpt = true;
                                            macro.Position = origPos.Clone();
                                            macro.Mcs = null;
                                            macro.CreateMacro();
                                            Macro checkMacro2 = Macro.Create(macro.id);
                                            if (checkMacro2.name != macro.name)
                                            {
                                                ElvoRix.MTpro.MTproMacro mTproMacroBase = new ElvoRix.MTpro.MTproMacro(checkMacro2, true);
                                                mTproMacroBase.RedrawFull();
                                            }
                                        }
                                    }
                                    // Each pass moves the next copy one step further. For example,
                                    // old (0,0,0), placed (1000,0,0) and Qty 3 give copies at x
                                    // 1000, 2000 and 3000.
                                    origPos += diff;
                                }
                                break;
                        }
                        // Reached only after an OK that was not a distance measurement.
                        Megacad.Savecount();
                        break;
                    }
                }
            }
            // Runs after the dialog closes, whether it was confirmed or cancelled, but not after
            // the early returns above.
            Megacad.Redraw();
        }
        /// <summary>
        /// Repeats while the user clicks elements. For the clicked element it cycles through its
        /// tools, showing each one temporarily until the user confirms. It then shifts the
        /// confirmed tool node, or Qty clones of it, by the offset from FormCopyMove. Finally it
        /// marks the element's Vis parameter changed and redraws the macro.
        /// </summary>
        static private void CopyMoveTool()
        {
            ElvoRix.MtEntity entity = new ElvoRix.MtEntity(MegaTypeFlags.ELEMENT);
            Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FormCopyMove", "Premikanje/Kopiranje"));
            Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.Element", "Element"), LangSupp.Cancel, 0);
            while (entity.ClickLoopMac())
            {
                MTproMacro macro = ElvoRix.MTpro.MTproMacro.Create(entity);
                // If no macro can be built for the clicked entity, the whole command ends.
                if (macro == null)
                    return;
                ElementNode elem = macro.GetNode(entity) as ElementNode;
                if (elem != null)
                {
                    List<ElementNode> tools = elem.GetElementTools();
                    if (tools.Count != 0)
                    {
                        // currentToolIndex is the tool on display. It is still the selected tool
                        // when the user confirms, because the break comes before the index is
                        // advanced.
                        int currentToolIndex = 0;
                        bool anyShown = false;
                        while (true)
                        {
                            Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.SelectTool", "Izbor orodja"));
                            Megacad.Call.MouseHelp(LangSupp.Next, LangSupp.Confirm, 0);
                            CMegaObj3D toolObj3D = tools[currentToolIndex].GetToolMegacadObject();
                            if (toolObj3D != null)
                            {
                                anyShown = true;
                                toolObj3D.CreateEntity();
                                Megacad.Redraw();
                                // A picked point means Next: the preview is removed and the next
                                // tool is shown. No point means Confirm, and the current index
                                // stays as the chosen tool.
                                if (!Megacad.Call.GetPnt3D(new CPoint3D(), false))
                                {
                                    toolObj3D.Delete();
                                    Megacad.Redraw();
                                    break;
                                }
                                toolObj3D.Delete();
                                Megacad.Redraw();
                            }

                            // The index wraps to 0 after the last tool. If a full cycle passes
                            // with no tool giving a drawable object, the loop stops and the
                            // element is skipped.
                            currentToolIndex++;
                            if (currentToolIndex == tools.Count)
                                currentToolIndex = 0;
                            if (currentToolIndex == 0 && !anyShown)
                                break;

                        }
                        if (!anyShown)
                            continue;
                        bool applied = false;
                        using (FormCopyMove form = new FormCopyMove())
                        {
                            // Starts from a zero offset, since tools have no placement step to
                            // measure.
                            form.Props.X = 0;
                            form.Props.Y = 0;
                            form.Props.Z = 0;
                            while (true)
                            {
                                DialogResult result = form.ShowDialog();
                                if (result != DialogResult.OK)
                                {
                                    break;
                                }
                                if (form.ActionContext == true)
                                {
                                    ElvoRix.Distance distance = new Distance();
                                    distance.GetDistanceForm(form.CurrentTextBox);
                                    continue;
                                }
                                // In Copy and Array each clone is cloned again, so the offsets
                                // accumulate as in CopyMoveElement. Move shifts the chosen tool
                                // Qty times, and CopyParametric is treated like Move here.
                                ElementNode node = tools[currentToolIndex];
                                for (int i = 1; i <= form.Props.Qty; i++)
                                {
                                    if (form.Props.Mode == CopyMoveModes.Copy || form.Props.Mode == CopyMoveModes.Array)
                                    {
                                        node = node.Clone() as ElementNode;
                                        node.Parent.Nodes.Add(node, false);
                                    }
                                    node.X.AddValue(Math.Round(form.Props.X, 9), "");
                                    node.Y.AddValue(Math.Round(form.Props.Y, 9), "");
                                    node.Z.AddValue(Math.Round(form.Props.Z, 9), "");
                                }
                                applied = true;
                                break;
                            }
                        }
                        // Nothing is redrawn or saved when the dialog was cancelled, and the loop
                        // waits for the next element click.
                        if (!applied)
                            continue;
                        // The owning element's Vis parameter is flagged as changed before the
                        // macro is redrawn.
                        elem.Parameters["Vis"].Changed = true;
                        macro.Redraw(false);
                        Megacad.Savecount();
                    }
                }
            }
        }
        #endregion
        #region StaticMethods
        /// <summary>
        /// Asks with three buttons whether to work on a macro, an element or a tool, and runs the
        /// matching handler. Cancel does nothing.
        /// </summary>
        static public void CopyMove()
        {
            using (CustomMessageBox form = new CustomMessageBox(CustomMessageBoxTypes.ThreeButtons))
            {
                form.Message = LangSupp.MTpro.LoadString("Msg.MoveMakroElementTool", "Ali želite premakniti makro, element ali orodje?");
                form.Btn1Text = LangSupp.MTpro.LoadString("Msg.Makro", "Makro");
                form.Btn1Tag = ButtonActions.Makro;
                form.Btn2Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                form.Btn2Tag = ButtonActions.Element;
                form.Btn3Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                form.Btn3Tag = ButtonActions.Orodje;
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                switch (form.ButtonAction)
                {
                    case ButtonActions.Makro:
                        CopyMoveMacro();
                        break;
                    case ButtonActions.Element:
                        CopyMoveElement();
                        break;
                    case ButtonActions.Orodje:
                        CopyMoveTool();
                        break;
                }
            }
        }

        /// <summary>
        /// Repeats while the user clicks elements. After FormRotate supplies an axis and the user
        /// picks a point, DynamicRotate returns the angle and, when set, a new origin. The angle is
        /// added to the element's rotation for that axis. Each coordinate then gets the difference
        /// between the new origin and its current Value, e.g. X 100 and new origin x 250 add 150.
        /// </summary>
        static public void Rotate()
        {
            ElvoRix.MtEntity entity = new ElvoRix.MtEntity(MegaTypeFlags.ELEMENT);
            while (entity.ClickLoopMac())
            {
                MTproMacro macro = ElvoRix.MTpro.MTproMacro.Create(entity);
                if (macro == null)
                    return;
                ElementNode elem = macro.GetNode(entity) as ElementNode;
                if (elem != null)
                {
                    using (FormRotate form = new FormRotate())
                    {
                        DialogResult result = form.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            // The picked point is handed to DynamicRotate as the insertion point
                            // of the rotation.
                            CPoint3D insertPnt = Megacad.Call.GetPnt3D();
                            RotationResult rotationResult = DynamicRotate.Rotate(entity.Ent, form.Axis, elem, macro, insertPnt);
                            double ang = rotationResult.Ang;
                            // An axis other than X, Y or Z leaves all rotation values unchanged.
                            switch (form.Axis)
                            {
                                case "X":
                                    elem.Rx.AddValue(ang, "");
                                    break;
                                case "Y":
                                    elem.Ry.AddValue(ang, "");
                                    break;
                                case "Z":
                                    elem.Rz.AddValue(ang, "");
                                    break;
                            }

                            if (rotationResult.NewOrigin != null)
                            {
                                elem.X.AddValue(rotationResult.NewOrigin.x - elem.X.Value, "");
                                elem.Y.AddValue(rotationResult.NewOrigin.y - elem.Y.Value, "");
                                elem.Z.AddValue(rotationResult.NewOrigin.z - elem.Z.Value, "");
                            }
                        }
                    }
                    // The redraw and Savecount run even when the rotate dialog was cancelled.
                    macro.Redraw(false);
                    Megacad.Savecount();
                }
            }
        }

        /// <summary>
        /// Repeats until the selection is empty. The first entity fixes the master macro, and
        /// entities from other macros are skipped silently. For each node that has an Eid, it
        /// releases extra material and block links, removes the node, and deletes its entities and
        /// those of its direct children. It also deletes connectors whose limit parameters point at
        /// that Eid, and removes parents left empty. If the emptiness reaches the position, the
        /// whole macro is deleted.
        /// </summary>
        static private void DeleteElement()
        {
            while (true)
            {
                EntityList elems = new EntityList(MegaTypeFlags.ELEMENT | MegaTypeFlags.TOOL);
                elems.SelectEntities();
                if (elems.Items.Count == 0)
                    return;
                ElvoRix.MtEntity entity = null;
                ElvoRix.MTpro.MTproMacro mTproMacroObj = null;
                uint masterId = 0;
                for (int i = 0; i < elems.Items.Count; i++)
                {
                    entity = new MtEntity(elems.Items[i]);
                    if (i == 0)
                    {
                        masterId = entity.MasterMacId;
                        mTproMacroObj = ElvoRix.MTpro.MTproMacro.Create(entity);
                        if (mTproMacroObj == null)
                            return;
                    }
                    if (entity.MasterMacId == masterId)
                    {
                        var elem = mTproMacroObj.GetNode(entity);
                        // Only nodes that carry an Eid can be deleted, because their drawing
                        // entities are looked up by that Eid.
                        if ((elem is IEid) == false)
                            continue;
                        if (elem is HoleNode || elem is MacroNode)
                        {
                            // Holes and macro nodes give back the extra material they added to
                            // their parent element.
                            RemoveFromElemExtraMat(elem);
                        }
                        if (elem is ElementNode && (elem as ElementNode).Type == ElementTypes.Block)
                        {
                            RemoveBlockIDfromParts(elem as ElementNode);
                        }

                        // Only direct children have their entities deleted by Eid. Deeper
                        // descendants are not visited here.
                        elem.Remove(true);
                        mTproMacroObj.DeleteEnties((elem as IEid).Eid);
                        foreach (var subElem in elem.Nodes)
                        {
                            if (subElem is IEid)
                                mTproMacroObj.DeleteEnties((subElem as IEid).Eid);
                        }
                        // Connectors are matched by parameter: LimEl2 for connectors, LimStr for
                        // hinges, and any of LimL, LimR, LimB or LimT for lifts. A match deletes
                        // both the entities and the node.
                        foreach (var conn in mTproMacroObj.NodeData.GetHoles())
                        {
                            if (conn is MTconnConnector)
                            {
                                if ((conn as MTconnConnector).Parameters["LimEl2"].ValueUInt == (elem as IEid).Eid)
                                {
                                    mTproMacroObj.DeleteEnties(conn.Eid);
                                    conn.Remove(true);
                                }
                            }
                            else if (conn is MTconnHinge)
                            {
                                if ((conn as MTconnHinge).Parameters["LimStr"].ValueUInt == (elem as IEid).Eid)
                                {
                                    mTproMacroObj.DeleteEnties(conn.Eid);
                                    conn.Remove(true);
                                }
                            }
                            else if (conn is MTLift)
                            {
                                if ((conn as MTLift).Parameters["LimL"].ValueUInt == (elem as IEid).Eid || (conn as MTLift).Parameters["LimR"].ValueUInt == (elem as IEid).Eid
                                               || (conn as MTLift).Parameters["LimB"].ValueUInt == (elem as IEid).Eid || (conn as MTLift).Parameters["LimT"].ValueUInt == (elem as IEid).Eid)
                                {
                                    mTproMacroObj.DeleteEnties(conn.Eid);
                                    conn.Remove(true);
                                }
                            }
                        }
                        // Climbs from the removed node, deleting each parent that is left with no
                        // children. An empty PositionNode stops the climb and deletes the whole
                        // master macro instead.
                        if (elem.Parent is ComplexNode)//Razdelan ni v več nivojev
                        {
                            while (elem.Parent.Nodes.Count == 0)
                            {
                                if (elem.Parent is PositionNode)
                                {
                                    Megacad.Call.DeleteMacro(masterId);
                                    break;
                                }
                                else
                                {
                                    elem.Parent.Remove(true);
                                    elem = elem.Parent;
                                }
                            }
                        }
                    }
                }
                // Redraw, data save and Savecount happen once per selection, after all its
                // entities have been processed.
                mTproMacroObj.Redraw(false);
                mTproMacroObj.SaveEmbededData();
                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Clears BlokID and BlokElemID on every element info record that has the block's BlokID,
        /// and writes each one back with ExChangeInfo. ToList takes the matching records first, so
        /// changing BlokID inside the loop cannot affect which records are visited.
        /// </summary>
        private static void RemoveBlockIDfromParts(ElementNode block)
        {
            EInfo blkInfo = new EInfo(block.iID);
            string blkId = blkInfo.BlokID;
            EInfoList infoList = new EInfoList(null, EInfoListTypes.All);
            infoList.GetElemInfoList();
            foreach (var item in infoList.Where(info => info.BlokID == blkId).ToList())
            {
                item.BlokID = "";
                item.BlokElemID = "";
                item.ExChangeInfo();
            }
        }

        /// <summary>
        /// Only acts when the node's parent is an ElementNode. The material comes from MTLock,
        /// MTHandle or MacroNode; any other node type, including other holes, changes nothing. The
        /// parent's ExtraMat has that material removed through RemoveAuto1Material with 1, and the
        /// updated info is written back.
        /// </summary>
        static private void RemoveFromElemExtraMat(NodeObject elem)
        {
            ElementNode parent = elem.Parent as ElementNode;
            if (parent == null)
                return;

            String material = "";
            if (elem is MTLock)
                material = (elem as MTLock).Mat.Value;
            else if(elem is MTHandle)
                material = (elem as MTHandle).Mat.Value;
            else if (elem is MacroNode)
                material = (elem as MacroNode).Mat.Value;
            else
                return;

            EInfo eleminfo = new EInfo(parent.iID);
            eleminfo.ExtraMat.RemoveAuto1Material(material, 1);
            eleminfo.ExChangeInfo();
        }

        /// <summary>
        /// Repeats until no macro is picked. Each picked macro is deleted, counted with Savecount
        /// and redrawn before the next pick.
        /// </summary>
        static private void DeleteMacro()
        {
            while (true)
            {
                ElvoRix.MTpro.MTproMacro macro = ElvoRix.MTpro.MTproMacro.ClickMacro();
                if (macro == null)
                    return;
                macro.DeleteMacro();
                Megacad.Savecount();
                Megacad.Redraw();
            }
        }
        #endregion
    }
}
