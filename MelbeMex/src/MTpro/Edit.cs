/*
 * Commands for editing placed MTpro macros in the CAD drawing: shifting neighbouring macros when
 * one is resized, cutting elements with a plane, editing an existing cut, and setting a middle
 * side between limit elements. The resize helpers gather touching neighbours from the outline
 * geometry, then move every gathered macro except the first by the size difference. The
 * interactive commands share one pattern: pick a macro, find the clicked element node, show a
 * dialog (re-shown after each distance pick), change the nodes, then `Redraw` and
 * `Megacad.Savecount`. `CutElements` previews each cut side as a temporary red body that is undone
 * before the next one is drawn. For ray cuts it calls `SetParametric`, which writes offsets and
 * rotations as formulas so the cut follows the element's size parameters.
 */
using System.Collections.Generic;
using AlsaZo;
using ElvoRix.Locator;
using System;
using System.Linq;
using ElvoRix.MTpro;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
using NetTopologySuite.Geometries;
using System.Drawing;
using ElvoRix;

namespace MTpro
{
    public static partial class Edit
    {
        #region Trans functions

        /// <summary>
        /// Collects every macro stacked on top of `target`, directly or through other stacked
        /// macros, and raises all of them by the height change.
        /// </summary>
        private static void TranslateAdjacentOnTop(MTproMacro target,double oldHeight, double newHeight)
        {
            MTproMacroList degrees = new ElvoRix.MTpro.MTproMacroList(true, true, false);
            List<MTproMacro> froms = new List<MTproMacro>();
            froms.Add(target);

            // Signed height change; for example, oldHeight 700 and newHeight 720 give 20, and a
            // shrink gives a negative value.
            double translate = newHeight - oldHeight;
            
            // Breadth-first growth of `froms`: a macro is added when its bottom meets the top of
            // an already collected macro and their outlines overlap.
            for (int i = 0; i < froms.Count; i++)
            {
                MTproMacro from = froms[i];

                Polygon from1 = GetPositionTopDownOutline(from);
                // The outline carries a two-value array in UserData; the code compares index 1 of
                // a lower macro with index 0 of an upper one, so 0 is read as the bottom and 1 as
                // the top.
                double[] nnn = from1.UserData as double[];
                bool changed = false;
                
                foreach (MTproMacro item in degrees)
                {
                    // Skips macros already collected, so each macro is added at most once and the
                    // search ends.
                    if (item.name == from.name || froms.Any(m => m.name == item.name))
                    {
                        continue;
                    }

                    Polygon to = GetPositionTopDownOutline(item);
                    double[] nnn2 = to.UserData as double[];

                    // Only the target's top (i == 0) is reduced by `translate`. With a read top of
                    // 720 and translate 20, neighbours whose bottom is 700 match. The overlap area
                    // must exceed 1 so that outlines that only touch along an edge are ignored.
                    if (Compare.IsEqual(nnn[1] - (i == 0 ? translate : 0), nnn2[0]) && from1.Intersection(to).Area > 1)
                    {
                        froms.Add(item);
                        changed = true;
                    }
                }

                if (changed)
                {
                    // Setting -1 makes the loop restart at 0 after its increment, so the whole
                    // list is scanned again once it has grown.
                    i = -1;
                }
            }

            // Nothing rests on the target, so nothing is moved.
            if (froms.Count == 1)
            {
                return;
            }

            // Orders the collected macros by their bottom value; the move loop below skips only
            // the first entry after this sort.
            froms.Sort((c1, c2) => (GetPositionTopDownOutline(c1).UserData as double[])[0].CompareTo((GetPositionTopDownOutline(c2).UserData as double[])[0]));

            for (int i = 1; i < froms.Count; i++)
            {
                // The height change is passed as the third numeric argument of the move.
                MacMove.Move(froms[i], 0, 0, translate, 0, true, true, true);
            }
        }

        
        /// <summary>
        /// Moves the chain of macros lying against the right side of `target` sideways by the width
        /// change plus `additionalTranslation`. The chain is followed from each found macro's own
        /// right side.
        /// </summary>
        public static void TranslateAdjacentOnRight(MTproMacro target,double oldWidth, double newWidth, double additionalTranslation = 0, bool saveCount = true)
        {
            MTproMacroList degrees = new ElvoRix.MTpro.MTproMacroList(true, true, false);
            // Removing the target keeps it from being matched against its own side.
            degrees.RemoveAll(mac => mac.name == target.name);
            if (degrees.Count == 0)
            {
                return;
            }
            List<KeyValuePair<MTproMacro, LineString>> froms = new List<KeyValuePair<MTproMacro, LineString>>();
            // The target's right side is taken at `oldWidth`, so neighbours are found where they
            // touched the target before the resize.
            LineString lineRightTarget = GetPositionRightSide(target, oldWidth);

            if (lineRightTarget == null)
            {
                return;
            }

            froms.Add(new KeyValuePair<MTproMacro, LineString>(target, lineRightTarget));

            // Each pass finds at most one new neighbour. The loop ends when a pass finds none, and
            // since each found macro leaves `degrees`, it always ends.
            while (true)
            {
                MTproMacro find = null;

                foreach (MTproMacro item in degrees)
                {
                    // The height overlap is tested against the original target, not against the
                    // macro in the chain that was touched.
                    if (OverlapOnZ(target, item))
                    {
                        // Despite the variable name, this holds the candidate's left side, which
                        // is compared with the collected right sides.
                        LineString lineRightItem = GetPositionLeftSide(item);
                        if (lineRightItem != null)
                        {
                            NetTopologySuite.Algorithm.RobustLineIntersector ds = new NetTopologySuite.Algorithm.RobustLineIntersector();

                            foreach (var from in froms)
                            {
                                LineString from1 = from.Value;
                                // A side that lies further than `Compare.EPS` from this right side
                                // cannot touch it.
                                if (lineRightItem.Distance(from1) > Compare.EPS)
                                {
                                    continue;
                                }

                                CVector2D v1 = new CVector2D(lineRightItem.Coordinates[0].X, lineRightItem.Coordinates[0].Y) - new CVector2D(lineRightItem.Coordinates[1].X, lineRightItem.Coordinates[1].Y); ;
                                CVector2D v2 = (new CVector2D(from1.Coordinates[0].X, from1.Coordinates[0].Y) - new CVector2D(from1.Coordinates[1].X, from1.Coordinates[1].Y));

                                v1 = v1.CreateUnitVector();
                                v2 = v2.CreateUnitVector();

                                // The two sides must be parallel, in the same or opposite
                                // direction, in unit-vector form.
                                if (v1 == v2 || v1 == -v2)
                                {
                                    // Both sides are widened by `buffer`. The widened shapes must
                                    // overlap by more than 110% of `baseArea`, which filters out
                                    // sides that meet only at a corner.
                                    if (lineRightItem.Buffer(buffer).Intersection(from1.Buffer(buffer)).Area > baseArea * 1.1)
                                    {
                                        find = item;
                                        break;
                                    }
                                }
                            }

                            if (find != null)
                            {
                                break;
                            }

                        }
                    }
                }

                if (find == null)
                {
                    break;
                }
                
                degrees.Remove(find);
                // The found macro leaves the candidate pool, and its right side, taken with -1 as
                // the width argument, extends the chain.
                lineRightTarget = GetPositionRightSide(find, -1);
                // A found macro with no right side is dropped from the search but is not added to
                // `froms`, so it is not moved.
                if (lineRightTarget != null)
                {
                    froms.Add(new KeyValuePair<MTproMacro, LineString>(find, lineRightTarget));
                }
            }
            
            // For example, oldWidth 600 and newWidth 800 with additionalTranslation 0 shift every
            // chained neighbour by 200 along the first axis. Index 0, the target, is skipped.
            double translate = newWidth - oldWidth;

            for (int i = 1; i < froms.Count; i++)
            {
                MacMove.Move(froms[i].Key, translate + additionalTranslation, 0, 0, 0, true, true, false);
            }

            // Callers can pass false to move several chains and save once at the end.
            if (saveCount)
            {
                Megacad.Savecount();
            }
            
        }

        /// <summary>
        /// True when the vertical extents [z, z + H] of the two macros' positions overlap. False if
        /// either macro has no position node.
        /// </summary>
        private static bool OverlapOnZ(MTproMacro mac0, MTproMacro mac1)
        {
            PositionNode p0 = GetPosition(mac0);

            if (p0 == null)
            {
                return false;
            }

            PositionNode p1 = GetPosition(mac1);
            if (p1 == null)
            {
                return false;
            }

            double from0 = mac0.Position.z;
            double to0 = mac0.Position.z + p0.H.Value;

            double from1 = mac1.Position.z;
            double to1 = mac1.Position.z + p1.H.Value;

            // The ends count as overlapping: 0..100 and 100..200 give true, because neither strict
            // inequality holds.
            if (to0 < from1 || from0 > to1)
            {
                return false;
            }


            return true;
        }


        #endregion

        /// <summary>
        /// Lets the user click element nodes one after another and place a middle side between the
        /// limits defined by the parent complex node.
        /// </summary>
        public static void EditMiddleSidePosition()
        {
            MtEntity mtEntity = new MtEntity(MegaTypeFlags.MEGA_MASTER);

            while (mtEntity.ClickLoopMac())
            {
                MTproMacro item = MTproMacro.Create(mtEntity);

                if (item == null)
                {
                    continue;
                }

                ElementNode node1 = item.GetNode(mtEntity) as ElementNode;

                if (node1 == null)
                {
                    continue;
                }

                using (FormPregrada formPregrada = new FormPregrada(true, node1))
                {
                    bool accepted = false;
                    // Cancel drops this element. With ActionContext set, a distance is measured
                    // into the active text box and the dialog is shown again. Any other OK accepts
                    // the input.
                    while (true)
                    {
                        if (formPregrada.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                        if (!formPregrada.ActionContext)
                        {
                            accepted = true;
                            break;
                        }
                        new Distance().GetDistanceForm(formPregrada.CurrentTextBox);
                    }

                    if (!accepted)
                    {
                        continue;
                    }

                    // The limits come from the parent, so an element whose parent is not a
                    // ComplexNode is skipped.
                    ComplexNode cNode = node1.Parent as ComplexNode;

                    if (cNode == null)
                    {
                        continue;
                    }

                    // Each limit is the node at the relative path held at the start of the
                    // parent's X, W, Z and H formulas: left, right, bottom and top.
                    ElvoRix.MTpro.Limit nodeLimit = new ElvoRix.MTpro.Limit();
                    nodeLimit.Left = cNode.GetRelPathNode(cNode.X.ParsedFormulaStart) as ElementNode;
                    nodeLimit.Right = cNode.GetRelPathNode(cNode.W.ParsedFormulaStart) as ElementNode;
                    nodeLimit.Bottom = cNode.GetRelPathNode(cNode.Z.ParsedFormulaStart) as ElementNode;
                    nodeLimit.Top = cNode.GetRelPathNode(cNode.H.ParsedFormulaStart) as ElementNode;

                    Construction.SetMiddleSide(node1, nodeLimit, formPregrada.Props);

                    item.Redraw(false);
                    Megacad.Savecount();
                }
            }
        }

        /// <summary>
        /// Repeatedly lets the user select elements of one position, choose how the cut plane is
        /// defined, preview both sides of the cut, and attach a CutNode to each selected element.
        /// </summary>
        public static void CutElements()
        {
            while (true)
            {
                EntityList entityList = new EntityList(MegaTypeFlags.MEGA_MASTER);
                entityList.SelectEntities();
                if (entityList.Items.Count == 0)
                {
                    break;
                }
                MtEntity m = null;
                uint masterMacId = 0;

                // All selected entities must belong to the same master macro. A mismatch shows a
                // message and ends the whole command, not just this round.
                for (int i = 0; i < entityList.Items.Count; i++)
                {
                    // After the loop, `m` holds the last selected entity, and the macro is built
                    // from it.
                    m = new MtEntity();

                    m.GetEntity(entityList.Items[i].id);
                
                    if (i == 0)
                    {
                        masterMacId = m.MasterMacId;
                    }
                    else if(m.MasterMacId != masterMacId)
                    {
                        MessageBox.Show(LangSupp.MTpro.LoadString("Message.NotSamePos2", "Izbrani elementi ne pripadajo isti poziciji!"));
                        return;                    
                    }
                }

                CutElementTypes cutElementTypes = CutElementTypes.Select2edges;

                using (FormCutElement formCutElement = new FormCutElement())
                {
                    if (formCutElement.ShowDialog() == DialogResult.OK)
                    {
                        cutElementTypes = formCutElement.Type;
                    }
                    else
                    {
                        break;
                    }
                }

                MTproMacro mac = MTproMacro.Create(m);

                if (mac == null)
                {
                    break;
                }

                // `cm` rotates by the macro's Phi about Z and places the origin at the macro
                // position. It links macro-local and global coordinates.
                CMat44 cm = new CMat44();
                cm.RotateAxisZ(mac.Phi);
                cm.Origin = mac.Position;

                CMat44 cutPlaneInGlobal;

                if (cutElementTypes == CutElementTypes.Select3P)
                {
                    // Three points are picked. Cancelling any pick ends the command. The second
                    // pick becomes the first plane point, the third the second, and the first the
                    // third.
                    CPoint3D or2 = new CPoint3D();
                    if (!Megacad.Call.GetPnt3D(or2, true))
                    {
                        return;
                    }
                    CPoint3D or3 = new CPoint3D();
                    if (!Megacad.Call.GetPnt3D(or3, true))
                    {
                        return;
                    }
                    CPoint3D or1 = new CPoint3D();
                    if (!Megacad.Call.GetPnt3D(or1, true))
                    {
                        return;
                    }

                    // The picked points are brought into macro-local coordinates through the
                    // inverse of `cm` before the plane is built.
                    CPoint3D p1Inmac = cm.GetInverse() * or2;
                    CPoint3D p2Inmac = cm.GetInverse() * or3;
                    CPoint3D p3Inmac = cm.GetInverse() * or1;
                    
                    cutPlaneInGlobal = CMat44.FromPoints(p1Inmac, p2Inmac, p3Inmac);
                    
                }
                else if (cutElementTypes == CutElementTypes.Select2edges)
                {
                    // The work-plane command changes the UCS. It is read and the previous UCS is
                    // restored at once, so the user's UCS stays the same after the pick.
                    CMat44 oldUcs = Megacad.Call.GetUcs();
                    Megacad.Call.MegaCMD("SetWPElm");
                    CMat44 get = Megacad.Call.GetUcs();
                    Megacad.Call.SetUcs(oldUcs);
                    cutPlaneInGlobal = get * cm.GetInverse();
                }
                else if (cutElementTypes == CutElementTypes.SelectRay)
                {
                    CMat44 oldUcs = Megacad.Call.GetUcs();
                    Megacad.Call.MegaCMD("SetWPRay");
                    CMat44 get = Megacad.Call.GetUcs();
                    Megacad.Call.SetUcs(oldUcs);
                    cutPlaneInGlobal = get * cm.GetInverse();
                }
                else
                {
                    return;
                }



                // A plane that cannot be built ends the command with a message.
                if (cutPlaneInGlobal == null)
                {
                    MessageBox.Show(LangSupp.MTpro.LoadString("Message.ErrorCutPlane", "Rezne ravnine ni mogoče določiti!"));
                    return;
                }


                ElementNode[] eNodes = new ElvoRix.MTpro.ElementNode[entityList.Items.Count];

                for (int i = 0; i < entityList.Items.Count; i++)
                {
                    // Every selected entity must resolve to an element node, or the command ends
                    // before anything is changed. The Vis flag is set on each node before it is
                    // cut.
                    eNodes[i] = mac.GetNode(entityList.Items[i]) as ElementNode;
                    if (eNodes[i] == null)
                    {
                        return;
                    }
                    eNodes[i].Parameters["Vis"].Changed = true;
                }

                uint side = 0;

                CutNode[] cutNodes = new CutNode[entityList.Items.Count];

                // Preview loop: all cuts are drawn for the current `side`. Picking a point flips
                // the side and redraws, and ending the pick keeps the side last shown.
                while (true)
                {
                    for (int i = 0; i < eNodes.Length; i++)
                    {
                        CutNode cutNode = new CutNode();


                        // For ray cuts, formulas are assigned first. The plain origin and Euler
                        // values are then set in the same way for every cut type.
                        if (cutElementTypes == CutElementTypes.SelectRay)
                        {
                            SetParametric(eNodes[i], cutNode, cutPlaneInGlobal);
                        }
                        
                        cutNode.OffX.Value = cutPlaneInGlobal.Origin.x;
                        cutNode.OffY.Value = cutPlaneInGlobal.Origin.y;
                        cutNode.OffZ.Value = cutPlaneInGlobal.Origin.z;

                        // The plane's Euler angles are in radians and are stored in degrees.
                        cutNode.RotX.Value = MtConvert.RadToDeg(cutPlaneInGlobal.GetEulerX());
                        cutNode.RotY.Value = MtConvert.RadToDeg(cutPlaneInGlobal.GetEulerY());
                        cutNode.RotZ.Value = MtConvert.RadToDeg(cutPlaneInGlobal.GetEulerZ());
                        cutNode.Side.Value = side;
                        cutNodes[i] = cutNode;
                        CMegaObj3D eNodeMo = eNodes[i].GetMegacadObject();
                        // The cut body is only a preview. If any element cannot be cut, the
                        // command ends without attaching anything.
                        CMegaObj3D cutMo = cutNode.CutBodyPlane(eNodeMo);

                        if (cutMo != null)
                        {
                            // The preview is drawn red, 5 wide, on layer 0xffff, in the macro's
                            // frame `cm`.
                            cutMo.attr.lay = 0xffff;
                            cutMo.attr.rgb = System.Drawing.Color.Red;
                            cutMo.attr.wid = 5;
                            cutMo.ecs = cm;
                            cutMo.CreateAndDispose();
                        }
                        else
                        {
                            return;
                        }

                    }

                    // The preview is saved as a step so that `Megacad.Undo` can remove it before
                    // the side is flipped.
                    Megacad.Savecount();

                    CPoint3D t = new CPoint3D();
                    if (!Megacad.Call.GetPnt3D(t, false))
                    {
                        break;
                    }

                    // Toggles between 0 and 1.
                    side = 1 - side;
                    Megacad.Undo();
                    continue;
                }

                // Removes the last preview before the real cut nodes are attached.
                Megacad.Undo();

                // `cutNodes` holds the nodes from the last preview pass, so they carry the side
                // the user kept.
                for (int i = 0; i < eNodes.Length; i++)
                {
                    eNodes[i].Nodes.Add(cutNodes[i], false);
                }


                mac.Redraw(false);
                Megacad.Savecount();
            }

            return;
        }

        /// <summary>
        /// Finds the single element with a face lying in the cut plane and binds the cut's offsets
        /// and rotations to that element's parameters as formulas. If no such element is found, or
        /// more than one, the cut is left as it is.
        /// </summary>
        private static void SetParametric(NodeObject nodeToCut, CutNode cutNode, CMat44 cutPlane)
        {
            // Collects element nodes that have a CAD object. The search stops going deeper below a
            // match.
            List<ElementNode> allObj = nodeToCut.Root.Filter<ElementNode>((ElementNode node) => node.GetMegacadObject() != null, NodeObject.FilterOption.StopDepthOnMatch);

            ElementNode fromObj = null;
            int findCount = 0;


            foreach (ElementNode item in allObj)
            {
                CMegaObj3D to = item.GetMegacadObject();

                CAdf adf = to.ToAdf();

                if (adf != null)
                {
                    foreach (Surface from in Utils.toSurfaces(adf, item, true))
                    {
                        // Only faces whose normal equals the plane's Z axis, or its opposite, are
                        // considered.
                        if (from.plane.n != cutPlane.VectorZ && from.plane.n != -cutPlane.VectorZ)
                        {
                            continue;
                        }

                        // The plane origin must lie on the face. The break ends the face scan, so
                        // each element counts at most once in `findCount`.
                        if (from.plane.getDistance(cutPlane.Origin) < Compare.EPS && from.Contains(cutPlane.Origin))
                        {
                            fromObj = item;
                            findCount++;
                            break;
                        }
                    }
                }
            }

            // If no element matches, or the match is ambiguous, nothing is bound.
            if (fromObj == null || findCount != 1)
            {
                return;
            }

            double cX = fromObj.X.Value;
            double cY = fromObj.Y.Value;
            double cZ = fromObj.Z.Value;


            CPoint3D fromPoint = new CPoint3D(cX, cY, cZ);
            // Offset from the element's X, Y, Z point to the cut origin.
            CVector3D cutPlaneCenterFromPoint = cutPlane.Origin - fromPoint;

            // Builds the element's orientation from Rx, Ry, Rz, given in degrees and applied in X,
            // Y, Z order.
            CMat44 xyzMat = new CMat44();

            xyzMat.SetToIdentity();
            xyzMat.RotateAxisX(MtConvert.DegToRad(fromObj.Rx.Value));
            xyzMat.RotateAxisY(MtConvert.DegToRad(fromObj.Ry.Value));
            xyzMat.RotateAxisZ(MtConvert.DegToRad(fromObj.Rz.Value));

            // The offset is combined with each rotated axis through the `%` operator, giving one
            // component per axis.
            double similarX = xyzMat.VectorX % cutPlaneCenterFromPoint;
            double similarY = xyzMat.VectorY % cutPlaneCenterFromPoint;
            double similarZ = xyzMat.VectorZ % cutPlaneCenterFromPoint;

            double toX, toY, toZ;

            ParFloat xpar, ypar, zpar;

            // Gives the signed extent along each local axis and the size parameter that drives it.
            Edit.SizeToKs(fromObj, out toX, out toY, out toZ, out xpar, out ypar, out zpar);

            // A flag is set when the cut origin is at or beyond the element's extent on that axis.
            // For example, with Ks 1 and W 300, y is -300, and a Y component of -300 gives 0,
            // which is greater than -EPS, so `kote` is true.
            bool visage = Math.Abs(similarX) - Math.Abs(toX) > -Compare.EPS;
            bool kote = Math.Abs(similarY) - Math.Abs(toY) > -Compare.EPS;
            bool sirine = Math.Abs(similarZ) - Math.Abs(toZ) > -Compare.EPS;

            // The parent is set before the parameter parents, so formulas built against `cutNode`
            // resolve within the cut element's tree.
            cutNode.Parent = nodeToCut;

            cutNode.SetParametersParent();
            fromObj.SetParametersParent();

            // A flagged axis shifts by its size parameter, negated when the extent is negative.
            // Other axes get 0, so the cut stays at the element point.
            var shiftX = visage ? xpar[cutNode] * (toX < 0 ? -1 : 1) : Formulizer.Of(0);
            var shiftY = kote ? ypar[cutNode] * (toY < 0 ? -1 : 1) : Formulizer.Of(0);
            var shiftZ = sirine ? zpar[cutNode] * (toZ < 0 ? -1 : 1) : Formulizer.Of(0);

            // Rotates the shift by the element's rotation formulas, so the offset follows later
            // changes to the rotation.
            Formulizer.RotationMatrix.Rotate(cutNode, shiftX, shiftY, shiftZ, fromObj.Rx, fromObj.Ry, fromObj.Rz, out var xx, out var yy, out var zz);

            // The offsets become the element position plus the rotated shift, written as formulas
            // relative to the cut node.
            cutNode.OffX.AssignFormula(fromObj.X[cutNode] + xx);
            cutNode.OffY.AssignFormula(fromObj.Y[cutNode] + yy);
            cutNode.OffZ.AssignFormula(fromObj.Z[cutNode] + zz);

            string toVectorX = Encode(cutPlane.VectorX);
            string toVectorY = Encode(cutPlane.VectorY);
            string toVectorZ = Encode(cutPlane.VectorZ);

            string toEuler = Encode(new CVector3D(fromObj.Rx.Value, fromObj.Ry.Value, fromObj.Rz.Value));


            // Shared prefix of the rotation formulas: the cut plane axes, the element's current
            // rotation values, then its rotation formulas, separated by ';'.
            string formula = "euler(" + toVectorX + ";" + toVectorY + ";" + toVectorZ + ";" + toEuler + ";" + fromObj.Rx[cutNode].str() + ";" + fromObj.Ry[cutNode].str() + ";" + fromObj.Rz[cutNode].str() + ";";

            // Each rotation takes the same prefix with a different axis letter.
            cutNode.RotX.Formula = formula + "X:)";
            cutNode.RotY.Formula = formula + "Y:)";
            cutNode.RotZ.Formula = formula + "Z:)";
        }

        /// <summary>
        /// Writes the vector as three ';'-separated numbers. Values whose absolute size is under
        /// 0.00001 become 0: for example (1e-7, 0.5, -1) gives 0;0.5;-1. `Convert.ToString` formats
        /// with the current culture.
        /// </summary>
        public static string Encode(CVector3D v)
        {
            return Convert.ToString(Math.Abs(v.x) < 0.00001 ? 0 : v.x) + ";" + Convert.ToString(Math.Abs(v.y) < 0.00001 ? 0 : v.y) + ";" + Convert.ToString(Math.Abs(v.z) < 0.00001 ? 0 : v.z);
        }

        /// <summary>
        /// Writes all 16 matrix entries separated by ';', with the first index of `mat` changing
        /// fastest: [0,0], [1,0], [2,0], [3,0], [0,1], and so on.
        /// </summary>
        static string Encode(CMat44 m)
        {
            string str = "";

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (str.Length > 0)
                    {
                        str += ";";
                    }

                    str += Convert.ToString(m.mat[j, i]);

                }
            }

            return str;
        }

        /// <summary>
        /// Maps the element's L, W and T to its local x, y and z axes according to the Ks code. The
        /// y value is always negated.
        /// </summary>
        public static void SizeToKs(ElementNode node, out double x, out double y, out double z, out ParFloat xp, out ParFloat yp, out ParFloat zp)
        {
            double l = node.L.Value;
            double w = node.W.Value;
            double t = node.T.Value;

            switch (node.Ks.ValueInt)
            {
                case 1:
                    x = l;
                    y = -w;
                    z = t;
                    xp = node.L;
                    yp = node.W;
                    zp = node.T;
                    break;
                case 2:
                    x = l;
                    y = -t;
                    z = w;
                    xp = node.L;
                    yp = node.T;
                    zp = node.W;
                    break;
                case 3:
                    x = t;
                    y = -w;
                    z = l;
                    xp = node.T;
                    yp = node.W;
                    zp = node.L;
                    break;
                case 4:
                    x = w;
                    y = -t;
                    z = l;
                    xp = node.W;
                    yp = node.T;
                    zp = node.L;
                    break;
                case 5:
                    x = t;
                    y = -l;
                    z = w;
                    xp = node.T;
                    yp = node.L;
                    zp = node.W;
                    break;
                case 6:
                    x = w;
                    y = -l;
                    z = t;
                    xp = node.W;
                    yp = node.L;
                    zp = node.T;
                    break;
                // Code 11 uses the same mapping as 1, and 13 the same as 3.
                case 11:
                    x = l;
                    y = -w;
                    z = t;
                    xp = node.L;
                    yp = node.W;
                    zp = node.T;
                    break;
                case 13:
                    x = t;
                    y = -w;
                    z = l;
                    xp = node.T;
                    yp = node.W;
                    zp = node.L;
                    break;
                // Any other Ks value falls back to the mapping of 1.
                default:
                    x = l;
                    y = -w;
                    z = t;
                    xp = node.L;
                    yp = node.W;
                    zp = node.T;
                    break;

            }
        }

        /// <summary>
        /// Lets the user click elements, choose one of their cuts, and move, rotate, flip or delete
        /// it through one reused dialog.
        /// </summary>
        public static void EditCut()
        {
            MtEntity elm = new MtEntity(MegaTypeFlags.MEGA_MASTER);



            using (FormEditCut formEditCut = new FormEditCut())
            {
                while (elm.ClickLoopMac())
                {
                    MTproMacro mac = MTproMacro.Create(elm);

                    // A click that yields no macro ends the whole command, while a click on a
                    // non-element node only skips to the next click.
                    if (mac == null)
                    {
                        return;
                    }

                    ElementNode eNode = mac.GetNode(elm) as ElementNode;

                    if (eNode == null)
                    {
                        continue;
                    }

                    // Only direct children that are CutNodes are editable.
                    List<CutNode> cuts = eNode.Nodes.Select(node => node as CutNode).Where(n => n != null).ToList();

                    CutNode cut = null;

                    // Cycles through the cuts until `Highlight` returns true for one. After the
                    // last cut it starts again at the first.
                    for (int i = 0; i < cuts.Count; i++)
                    {
                        cut = cuts[i];

                        if (cut.Highlight())
                        {
                            break;
                        }

                        if (i == cuts.Count - 1)
                        {
                            i = -1;
                        }
                    }

                    // The element has no cuts.
                    if (cut == null)
                    {
                        continue;
                    }

                    // The dialog starts from the cut's stored OnRot flag.
                    formEditCut.CutAfterRot = cut.OnRot.ValueBool;

                    while (formEditCut.ShowDialog() == DialogResult.OK)
                    {
                        // Measures a distance into the active text box, then shows the dialog
                        // again.
                        if (formEditCut.ActionContext)
                        {
                            new Distance().GetDistanceForm(formEditCut.CurrentTextBox);
                            continue;
                        }


                        if (formEditCut.ActionDelete)
                        {
                            cut.Remove(true);
                        }
                        else
                        {
                            // The width and depth moves are entered in the unit's own frame, and
                            // the cut offsets are stored in that same frame, so they are added as is.
                            CVector2D globalTranslation = new CVector2D(formEditCut.MoveW, formEditCut.MoveD);

                            // Values are added to the current ones, and a zero field leaves that
                            // value untouched.
                            if (globalTranslation.x != 0)
                            {
                                cut.OffX.AddValue(globalTranslation.x, "");
                            }

                            if (globalTranslation.y != 0)
                            {
                                cut.OffY.AddValue(globalTranslation.y, "");
                            }

                            if (formEditCut.MoveH != 0)
                            {
                                cut.OffZ.AddValue(formEditCut.MoveH, "");
                            }

                            if (formEditCut.OtherSide)
                            {
                                // Toggles the side between 0 and 1: 0 becomes 1 and 1 becomes 0.
                                cut.Side.Value = -cut.Side.Value + 1;
                            }

                            if (formEditCut.RotateX != 0)
                            {
                                cut.RotX.AddValue(formEditCut.RotateX, "");
                            }

                            if (formEditCut.RotateY != 0)
                            {
                                cut.RotY.AddValue(formEditCut.RotateY, "");
                            }

                            if (formEditCut.RotateZ != 0)
                            {
                                cut.RotZ.AddValue(formEditCut.RotateZ, "");
                            }

                            // The flag is stored as 1 or 0.
                            cut.OnRot.Value = Convert.ToDouble(formEditCut.CutAfterRot);
                        }

                        // Delete and edit both end here: Vis is flagged, the macro is redrawn and
                        // saved, and the dialog loop is left.
                        eNode.Parameters["Vis"].Changed = true;
                        mac.Redraw(false);
                        Megacad.Savecount();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user click an element, step through previews of its tool variants, and open the
        /// main form on the tool being shown.
        /// </summary>
        public static void EditCutting()
        {
            using (FormMain formMain = new FormMain(FormMainModes.EditVar, ""))
            {
                while (true)
                {
                    MtEntity mtEntity = new MtEntity(MegaTypeFlags.MEGA_MASTER);
                    if (!mtEntity.ClickLoopMac())
                    {
                        break;
                    }

                    MTproMacro item = MTproMacro.Create(mtEntity);
                    if (item == null)
                    {
                        break;
                    }
                    ElementNode node1 = item.GetNode(mtEntity) as ElementNode;
                    if (node1 == null)
                    {
                        break;
                    }
                    // The clicked element must have tool variants. If it has none, the user clicks
                    // again.
                    List<ElementNode> elementToolsVar = node1.GetElementToolsVar();
                    if (elementToolsVar.Count == 0)
                    {
                        continue;
                    }
                    int j = 0;
                    bool anyShown = false;
                    CMegaObj3D megacadObject;
                    // Each tool's object is shown in turn. Picking a point moves on, and ending
                    // the pick keeps the tool shown as `j`.
                    while (true)
                    {
                        megacadObject = elementToolsVar[j].GetToolMegacadObject();
                        // A single tool without an object ends with j = 0 and nothing shown.
                        if (elementToolsVar.Count == 1 && megacadObject == null)
                        {
                            break;
                        }

                        if (megacadObject != null)
                        {
                            anyShown = true;
                            megacadObject.CreateEntity();
                            Megacad.Redraw();
                            if (!AlsaZo.Megacad.Call.GetPnt3D(new CPoint3D(), false))
                            {
                                megacadObject.Delete();
                                Megacad.Redraw();
                                break;

                            }


                            megacadObject.Delete();
                            Megacad.Redraw();
                        }

                        j++;
                        // After the last tool the cycle wraps to 0. If a full pass showed nothing,
                        // it stops with j = 0 instead of looping forever.
                        if (j == elementToolsVar.Count)
                        {
                            j = 0;
                            if (!anyShown)
                            {
                                break;
                            }
                        }
                    }
                    // The form opens on the clicked macro with the chosen tool's parent node
                    // selected.
                    formMain.MTproMacList = new ElvoRix.MTpro.MTproMacroList(item);
                    formMain.SelectedElementFullPath = elementToolsVar[j].Parent.FullPath;
                    bool accepted = false;
                    // Same dialog loop as the other commands: ActionContext measures a distance,
                    // OK accepts, anything else skips this element.
                    while (true)
                    {
                        if (formMain.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }

                        if (!formMain.ActionContext)
                        {
                            accepted = true;
                            break;
                        }

                        new Distance().GetDistanceForm(formMain.CurrentTextBox);
                    }

                    if (!accepted)
                    {
                        continue;
                    }

                    node1.Parameters["Vis"].Changed = true;
                    item.Redraw(false);
                    Megacad.Savecount();
                }
            }
        }
    }
}
