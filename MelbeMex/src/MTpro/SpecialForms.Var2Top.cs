/*
 * Builds a sloped top on the current macro node in two variants, Slant and Miter, driven by
 * settings.Var2 and the shared mac object. Each handler follows the same path: it adds a slope
 * parameter to the node, finds the first left side, right side, top and back, then attaches
 * CutNode children whose formulas reference that slope. It tilts and lengthens the top, cuts the
 * back, redirects fronts that follow the top, and cuts doors and middle sides whose upper edge is
 * near the overall height. Each handler ends with HandleHorizontalsVar2, which gets the extra Z
 * offset added to the top. Before a node's parameters are indexed by another node, as in
 * top.X[cutNode], both nodes get SetParametersParent.
 */
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MTpro
{
    public partial class SpecialForms
    {
        /// <summary>
        /// Slant variant: the top gets plain 90° cuts at each side, and the sides share one sloped
        /// cut that follows the top.
        /// </summary>
        private void ProcessVar2SlantTop()
        {
            //Установка входных параметров макроса
            NodeObject count = mac.NodeData;
            // The settings are copied into locals; num1 is overwritten when the angle is derived
            // instead of given.
            double num1 = settings.Var2.Number1;
            string str1 = settings.Var2.Str1;
            bool rb1 = settings.Var2.rb1;
            double num2 = settings.Var2.Number2;
            string str2 = settings.Var2.Str2;
            bool orient1 = settings.Var2.Orient1;
            bool orient2 = settings.Var2.Orient2;
            // rb1 selects a fixed angle taken from num1. Otherwise the angle comes from the height
            // left after num2 over the width.
            if (rb1)
            {
                count.Parameters.Add(new ParFloat(str1, false, false, "", MtConvert.FormatUni(num1, 5.0)));
            }
            else
            {
                // Example: Height 720, num2 620 and Width 100 give atan(100/100) = 45°. A zero
                // width makes the division infinite, so atan returns 90°.
                num1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - num2) / mac.BasicInfo.Width));
                // The parameter keeps a formula, not just the computed value, so the angle follows
                // later changes to H, W or the str2 parameter added next.
                count.Parameters.Add(new ParFloat(str1, false, false, $"atan(([H]-[{str2}])/[W])", MtConvert.FormatUni(num1, 5.0)));
                count.Parameters.Add(new ParFloat(str2, false, false, "", MtConvert.FormatUni(num2)));
            }
            //Подготовка
            ElementNode sideLeft = (from x in count.GetElements(ElementTypes.SideLeft)
                                    select x).FirstOrDefault();
            // FirstOrDefault gives null when no element of that type exists. Only the first match
            // of each type is used.
            ElementNode sideRight = (from x in count.GetElements(ElementTypes.SideRight)
                                     select x).FirstOrDefault();
            ElementNode top = (from x in count.GetElements(ElementTypes.Top)
                               select x).FirstOrDefault();
            ElementNode element = (from x in count.GetElements(ElementTypes.Back)
                                   select x).FirstOrDefault();
            //Подставка 
            CutNode cutNode = new CutNode();
            cutNode.OffZ.Formula = "POSH+[..Z]";
            if (sideLeft != null)
            {
                // The one cutNode object is passed to both sides' Add calls, and it is configured
                // after being added.
                sideLeft.Nodes.Add(cutNode, false);
            }
            if (sideRight != null)
            {
                sideRight.Nodes.Add(cutNode, false);
            }
            if (orient1)
            {
                // The two branches differ only in the sign of RotY. orient1 tilts the cut by the
                // negated slope.
                cutNode.RotY.Formula = "-[..." + str1 + "]";
                // Both nodes get SetParametersParent before top.X[cutNode] and top.Z[cutNode]
                // build formulas that reference the top from the cut.
                cutNode.SetParametersParent();
                top.SetParametersParent();
                cutNode.OffX.AssignFormula(top.X[cutNode]);
                cutNode.OffZ.AssignFormula(top.Z[cutNode]);
            }
            else
            {
                cutNode.RotY.Formula = $"[...{str1}]";
                cutNode.SetParametersParent();
                top.SetParametersParent();
                cutNode.OffX.AssignFormula(top.X[cutNode]);
                cutNode.OffZ.AssignFormula(top.Z[cutNode]);
            }
            //Вставка для венсек
            Formulizer topOffset = null;
            // Snapshot of the finished side cut, taken before the cutNode variable is reused for
            // other cuts. The door step later clones it.
            CutNode cutNode2 = cutNode.Clone() as CutNode;
            if (top != null)
            {
                EnableRwb(top);
                // The top's Z formula before any change is kept so that the text appended below
                // can be isolated into topOffset.
                string topZFormula = top.Z.Formula;
                if (sideLeft != null)
                {
                    // Cut on the top at the left side. It is rotated 90° and its X is bound by
                    // text path to the left side's X, with Side set to 1.
                    cutNode = (top.Nodes.Add(new CutNode(), false) as CutNode);
                    string relPath = TreeIO.GetRelPath(cutNode.FullPath, sideLeft.FullPath, true);
                    cutNode.RotY.Value = 90.0;
                    cutNode.OffX.Formula = "[" + relPath + ".X]";
                    cutNode.Side.Value = 1.0;
                }
                if (sideRight != null)
                {
                    cutNode = (top.Nodes.Add(new CutNode(), false) as CutNode);
                    cutNode.RotY.Value = 90.0;
                    cutNode.SetParametersParent();
                    sideRight.SetParametersParent();
                    // The right cut sits at the right side's X plus its thickness T.
                    cutNode.OffX.AssignFormula(sideRight.X[cutNode] + sideRight.T[cutNode]);
                }
                // orient1 and orient2 are tested independently here. If both are set, orient2
                // overrides Ry and appends further terms to Z and X.
                if (orient1)
                {
                    top.Ry.Formula = "-[.." + str1 + "]";
                    // The Z formula rises by T, drops by the run from X to POSW times tan of the
                    // slope, and drops again by T/cos.
                    top.Z.Formula += "+[T]-(POSW-(" + top.X.Formula + "))*tan([.." + str1 + "])-[T]/cos([.." + str1 + "])";
                }
                if (orient2)
                {
                    top.Ry.Formula = "[.." + str1 + "]";
                    // For orient2, the drop is measured from the top's own X formula rather than
                    // from POSW, and X moves back by T·sin.
                    top.Z.Formula += "+[T]-[T]*cos([.." + str1 + "])-(" + top.X.Formula + ")*tan([.." + str1 + "])";
                    top.X.Formula += "-[T]*sin([.." + str1 + "])";
                }
                top.L.Formula += "+[T]*sin([.." + str1 + "])";
                // The length becomes the horizontal length over cos. Example: L 600, T 16 and a
                // 30° slope give (600 + 16·0.5)/0.866 ≈ 702.1.
                top.L.Formula = "(" + top.L.Formula + ")/cos([.." + str1 + "])";
                // topOffset holds only the text appended to Z. Replace removes every occurrence of
                // the old formula, including any copy inside the appended part.
                topOffset = Formulizer.Of(string.IsNullOrEmpty(topZFormula) ? top.Z.Formula : top.Z.Formula.Replace(topZFormula, ""));
            }
            //Обработка задних планок
            if (element != null)
            {
                // The back gets a cut rotated by the slope parameter, negated for orient1.
                cutNode = (element.Nodes.Add(new CutNode(), false) as CutNode);
                // The slope is fetched by name from the node's parameters. The as cast yields null
                // if that parameter is not a ParFloat.
                ParFloat slope = count.Parameters[str1] as ParFloat;
                element.SetParametersParent();
                cutNode.SetParametersParent();
                count.SetParametersParent();
                if (orient1)
                {
                    cutNode.RotY.AssignFormula(-slope[cutNode]);
                    cutNode.OffX.Formula = "POSW";
                }
                else
                {
                    cutNode.RotY.AssignFormula(slope[cutNode]);
                }
                count.SetParametersParent();
                // backTopOffset is the gap from the back's top edge (Z+L) up to POSH. For example,
                // POSH 720, Z 0 and L 700 give 20. That gap goes through hip_pk_ang with the slope
                // to place the cut.
                Formulizer backTopOffset = Formulizer.POSH() - (element.Z[cutNode] + element.L[cutNode]);
                cutNode.OffZ.AssignFormula(Formulizer.POSH() - Formulizer.RT.hip_pk_ang(backTopOffset, slope[cutNode]));
            }
            //Обработка  опаса
            if (orient1)
            {
                // The cast throws InvalidCastException if NodeData is not a PositionNode.
                ComplexNode commonNode = ((PositionNode)mac.NodeData).GetCommonNode(CommonNodeNames.Fronts);
                if (commonNode != null)
                {
                    foreach (ComplexNode front in commonNode.Nodes)
                    {
                        // A front is matched by plain text: its H formula must contain the top's
                        // name followed by ".Z".
                        if (front.H.Formula.Contains(top.Name + ".Z"))
                        {
                            ComplexNode complexNode = ((PositionNode)mac.NodeData).FindFirstComplexNode(ComplexTypes.Corpus);
                            if (complexNode != null)
                            {
                                string corpusPath = front.RelPathTo(complexNode, true);
                                // The matched front's height now runs from its own Z to the corpus
                                // top edge (corpus Z+H) and no longer depends on the tilted top.
                                front.H.Formula = "[" + corpusPath + ".Z]+[" + corpusPath + ".H]-[Z]";
                            }
                        }
                    }
                }
            }
            //Обработка дверей
            List<ElementNode> elements = count.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop);
            // cutNode is only a template and is never added to the tree. cloneObj is the copy that
            // goes onto a door.
            cutNode = (cutNode2.Clone() as CutNode);
            CutNode cloneObj = cutNode.Clone() as CutNode;
            foreach (ElementNode door in elements)
            {
                // A door is cut only if its top edge lies within 30 of the height. With Height
                // 720, a door at Z 100 with L 615 ends at 715 and is cut; with L 680 it ends at
                // 780 and is skipped.
                if (Math.Abs(door.Z.Value + door.L.Value - mac.BasicInfo.Height) <= 30.0)
                {
                    door.Nodes.Add(cloneObj, false);
                    cutNode.SetParametersParent();
                    cloneObj.SetParametersParent();
                    // Each formula is carried from the template through WrapFormula().AdaptTo. The
                    // third argument is the left side, or the right side if there is no left, or
                    // null if neither exists.
                    cloneObj.RotY.AssignFormula(cutNode.RotY.WrapFormula().AdaptTo(cutNode, cloneObj, sideLeft != null ? sideLeft : sideRight));
                    cloneObj.OffX.AssignFormula(cutNode.OffX.WrapFormula().AdaptTo(cutNode, cloneObj, sideLeft != null ? sideLeft : sideRight));
                    cloneObj.OffZ.AssignFormula(cutNode.OffZ.WrapFormula().AdaptTo(cutNode, cloneObj, sideLeft != null ? sideLeft : sideRight));
                    // A fresh clone is prepared after each use, so no two doors receive the same
                    // node object.
                    cloneObj = (cloneObj.Clone() as CutNode);
                }
            }
            //Обработка вертикалок
            List<ElementNode> middleSides = count.GetElements(ElementTypes.MiddleSide);
            if (middleSides != null)
            {
                foreach (ElementNode middleSide in middleSides)
                {
                    if (Math.Abs(middleSide.Z.Value + middleSide.L.Value - mac.BasicInfo.Height) <= 30.0)
                    {
                        if (orient1)
                        {
                            // For orient1, the length grows with distance from the top's X.
                            // Example: X 300, top X 0, T 16 and a 10° slope give 316·tan10° ≈
                            // 55.7.
                            middleSide.L.Formula = middleSide.L.Formula + "+([X]-[" + middleSide.RelPathTo(top, true) + ".X]+[T])*tan([" + middleSide.RelPathTo(count, true) + str1 + "])";
                        }
                        if (orient2)
                        {
                            // For orient2, the length shrinks by (X − top X)·tan of the slope,
                            // with no T term.
                            middleSide.L.Formula = middleSide.L.Formula + "-([X]-[" + middleSide.RelPathTo(top, true) + ".X])*tan([" + middleSide.RelPathTo(count, true) + str1 + "])";
                        }
                        cutNode = (middleSide.Nodes.Add(new CutNode(), false) as CutNode);
                        string topPath = cutNode.RelPathTo(top, true);
                        // The middle side's cut copies the top's Ry, X, Y and Z by relative path,
                        // so it lies in the top's plane.
                        cutNode.RotY.Formula = "[" + topPath + ".Ry]";
                        cutNode.OffX.Formula = "[" + topPath + ".X]";
                        cutNode.OffY.Formula = "[" + topPath + ".Y]";
                        cutNode.OffZ.Formula = "[" + topPath + ".Z]";
                    }
                }
            }
            //Обработка горизаонталок во вертикалки(поперечные)
            HandleHorizontalsVar2(count, top, topOffset);
        }
        //ProcessVar2(СКОШ.ПО)
        private void ProcessVar2MiterTop()
        {
            //Установка входных параметров макроса
            NodeObject count = mac.NodeData;
            double num1 = settings.Var2.Number1;
            string str1 = settings.Var2.Str1;
            bool rb1 = settings.Var2.rb1;
            double num2 = settings.Var2.Number2;
            string str2 = settings.Var2.Str2;
            bool orient1 = settings.Var2.Orient1;
            bool orient2 = settings.Var2.Orient2;
            // Miter variant. The slope parameter is set up as in the slant variant, but the top
            // and the side named by the orient flag get matching angled cuts.
            if (rb1)
            {
                count.Parameters.Add(new ParFloat(str1, false, false, "", MtConvert.FormatUni(num1, 5.0)));
            }
            else
            {
                num1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - num2) / mac.BasicInfo.Width));
                count.Parameters.Add(new ParFloat(str1, false, false, $"atan(([H]-[{str2}])/[W])", MtConvert.FormatUni(num1, 5.0)));
                count.Parameters.Add(new ParFloat(str2, false, false, "", MtConvert.FormatUni(num2)));
            }
            //Подготовка
            ElementNode sideLeft = (from x in count.GetElements(ElementTypes.SideLeft)
                                    select x).FirstOrDefault();
            ElementNode sideRight = (from x in count.GetElements(ElementTypes.SideRight)
                                     select x).FirstOrDefault();
            ElementNode top = (from x in count.GetElements(ElementTypes.Top)
                               select x).FirstOrDefault();
            ElementNode element = (from x in count.GetElements(ElementTypes.Back)
                                   select x).FirstOrDefault();
            //Подставка 
            CutNode cutNode = new CutNode();
            // The shared slope cut goes to the left side only without orient1 and to the right
            // side only without orient2. The flagged side gets its own mitred cut further down.
            bool leftGetsSharedCut = !orient1;
            bool rightGetsSharedCut = !orient2;
            if (sideLeft != null)
            {
                if (leftGetsSharedCut)
                {
                    sideLeft.Nodes.Add(cutNode, false);
                }
            }
            if (sideRight != null)
            {
                if (rightGetsSharedCut)
                {
                    sideRight.Nodes.Add(cutNode, false);
                }
            }
            cutNode.OffZ.Formula = "POSH+[..Z]";
            if (orient1)
            {
                cutNode.RotY.Formula = "-[..." + str1 + "]";
                cutNode.SetParametersParent();
                top.SetParametersParent();
                cutNode.OffX.AssignFormula(top.X[cutNode]);
                cutNode.OffZ.AssignFormula(top.Z[cutNode]);
            }
            else
            {
                cutNode.RotY.Formula = $"[...{str1}]";
                cutNode.SetParametersParent();
                top.SetParametersParent();
                cutNode.OffX.AssignFormula(top.X[cutNode]);
                cutNode.OffZ.AssignFormula(top.Z[cutNode]);
            }
            //Вставка для венсек
            Formulizer topOffset = null;
            CutNode cutNode2 = cutNode.Clone() as CutNode;
            if (top != null)
            {
                // This block dereferences both sides without null checks, so it needs both of them
                // whenever a top exists.
                sideLeft.SetParametersParent();
                sideRight.SetParametersParent();
                top.SetParametersParent();
                mac.NodeData.SetParametersParent();
                EnableRwb(top);
                string topZFormula = top.Z.Formula;
                // The top's length grows by the left side's thickness, taken in the top's frame,
                // times 50.
                Formulizer extension = sideLeft.T[top] * 50.0;
                top.L.AssignFormula(top.L + extension);
                string relPath = TreeIO.GetRelPath(top.FullPath, sideLeft.FullPath, true);
                TreeIO.GetRelPath(top.FullPath, sideRight.FullPath, true);
                ParFloat slope = mac.NodeData.Parameters[str1] as ParFloat;
                // Here the branches are exclusive: if both flags are set, only orient1 applies,
                // unlike in the slant variant.
                if (orient1)
                {
                    top.Ry.Formula = "-[.." + str1 + "]";
                    top.Z.Formula += "+[T]-(POSW-(" + top.X.Formula + "))*tan([.." + str1 + "])-[T]/cos([.." + str1 + "])";
                    // X and Z move by pk_hip_ang and nk_hip_ang applied to half the extension and
                    // the slope.
                    top.X.AssignFormula(top.X - Formulizer.RT.pk_hip_ang(extension / 2.0, slope[top]));
                    top.Z.AssignFormula(top.Z - Formulizer.RT.nk_hip_ang(extension / 2.0, slope[top]));
                    cutNode = (top.Nodes.Add(new CutNode(), false) as CutNode);
                    cutNode.SetParametersParent();
                    // sideDiag and topDiag are the two thicknesses measured along the slope
                    // (T/cos), with an angle of 90° minus the slope between them.
                    Formulizer sideDiag = sideLeft.T[cutNode] / Formulizer.Cos(slope[cutNode]);
                    Formulizer topDiag = top.T[cutNode] / Formulizer.Cos(slope[cutNode]);
                    Formulizer innerAngle = Formulizer.Of(90.0) - slope[cutNode];
                    // The law of cosines gives the third side: c² = a² + b² − 2ab·cos C.
                    Formulizer cutDiag = Formulizer.Sqrt(sideDiag * sideDiag + topDiag * topDiag - sideDiag * topDiag * Formulizer.Cos(innerAngle) * 2.0);
                    // cutAngle is the angle opposite sideDiag. Example: both T 16 and a 45° slope
                    // give diagonals of 22.63, cutDiag 17.32 and cutAngle 67.5°.
                    Formulizer cutAngle = Formulizer.Acos((topDiag * topDiag + cutDiag * cutDiag - sideDiag * sideDiag) / (topDiag * cutDiag * 2.0));
                    // In that example, RotY = 90 − 67.5 = 22.5°.
                    cutNode.RotY.AssignFormula(Formulizer.Of(90.0) - cutAngle);
                    cutNode.Side.Value = 1.0;
                    cutNode.OffX.AssignFormula(sideLeft.X[cutNode]);
                    cutNode.OffZ.AssignFormula(top.Z[cutNode] + Formulizer.RT.hip_pk_ang(top.T[cutNode], slope[cutNode]) + Formulizer.RT.nk_hip_ang(extension.AdaptTo(top, cutNode, null) / 2.0, slope[cutNode]));
                    CutNode sourceCut = cutNode;
                    // A clone of the top's miter cut goes onto the left side with Side 0. Its
                    // formulas are adapted from the top's cut, so both parts share one cutting
                    // plane from opposite sides.
                    cutNode = (sideLeft.Nodes.Add(cutNode.Clone(), false) as CutNode);
                    cutNode.SetParametersParent();
                    cutNode.Side.Value = 0.0;
                    cutNode.OffX.AssignFormula(sourceCut.OffX.WrapFormula().AdaptTo(sourceCut, cutNode, null));
                    cutNode.OffZ.AssignFormula(sourceCut.OffZ.WrapFormula().AdaptTo(sourceCut, cutNode, null));
                    cutNode.RotY.AssignFormula(sourceCut.RotY.WrapFormula().AdaptTo(sourceCut, cutNode, null));
                    // The right end of the top gets the same plain 90° cut as in the slant
                    // variant.
                    cutNode = (top.Nodes.Add(new CutNode(), false) as CutNode);
                    cutNode.SetParametersParent();
                    sideRight.SetParametersParent();
                    cutNode.RotY.Value = 90.0;
                    cutNode.OffX.AssignFormula(sideRight.X[cutNode] + sideRight.T[cutNode]);
                }
                else if (orient2)
                {
                    top.Ry.Formula = "[.." + str1 + "]";
                    cutNode = new CutNode();
                    cutNode = (top.Nodes.Add(cutNode.Clone(), false) as CutNode);
                    // topZ captures Z before the shift, and the cut's OffZ below is built from
                    // this earlier value.
                    Formulizer topZ = top.Z.WrapFormula();
                    // Z moves up here, where orient1 moves it down.
                    top.X.AssignFormula(top.X - Formulizer.RT.pk_hip_ang(extension / 2.0, slope[top]));
                    top.Z.AssignFormula(top.Z + Formulizer.RT.nk_hip_ang(extension / 2.0, slope[top]));
                    cutNode.SetParametersParent();
                    Formulizer sideDiag = sideRight.T[cutNode] / Formulizer.Cos(slope[cutNode]);
                    Formulizer topDiag = top.T[cutNode] / Formulizer.Cos(slope[cutNode]);
                    Formulizer innerAngle = Formulizer.Of(90.0) - slope[cutNode];
                    Formulizer cutDiag = Formulizer.Sqrt(sideDiag * sideDiag + topDiag * topDiag - sideDiag * topDiag * Formulizer.Cos(innerAngle) * 2.0);
                    Formulizer cutAngle = Formulizer.Acos((topDiag * topDiag + cutDiag * cutDiag - sideDiag * sideDiag) / (topDiag * cutDiag * 2.0));
                    // This mirrors orient1: with the 45° example, RotY is −90 + 67.5 = −22.5°.
                    cutNode.RotY.AssignFormula(Formulizer.Of(-90.0) + cutAngle);
                    cutNode.Side.Value = 1.0;
                    cutNode.OffX.AssignFormula(sideRight.X[cutNode]);
                    // OffZ starts from the unshifted top Z and subtracts nk_pk_ang of the distance
                    // between the two sides at the slope.
                    cutNode.OffZ.AssignFormula(topZ.AdaptTo(top, cutNode, null) + Formulizer.RT.hip_pk_ang(top.T[cutNode], slope[cutNode]) - Formulizer.RT.nk_pk_ang(sideRight.X[cutNode] - sideLeft.X[cutNode], slope[cutNode]) - Formulizer.RT.hip_pk_ang(top.T[cutNode], slope[cutNode]));
                    CutNode sourceCut = cutNode;
                    // The matching miter cut on the right side uses Side 0 and adapted formulas.
                    cutNode = (sideRight.Nodes.Add(cutNode.Clone(), false) as CutNode);
                    cutNode.SetParametersParent();
                    cutNode.Side.Value = 0.0;
                    cutNode.OffX.AssignFormula(sourceCut.OffX.WrapFormula().AdaptTo(sourceCut, cutNode, null));
                    cutNode.OffZ.AssignFormula(sourceCut.OffZ.WrapFormula().AdaptTo(sourceCut, cutNode, null));
                    cutNode.RotY.AssignFormula(sourceCut.RotY.WrapFormula().AdaptTo(sourceCut, cutNode, null));
                    cutNode = new CutNode();
                    // The left end gets a plain 90° cut, bound to the left side's X by a text
                    // path, with Side 1.
                    cutNode = (top.Nodes.Add(cutNode.Clone(), false) as CutNode);
                    relPath = TreeIO.GetRelPath(cutNode.FullPath, sideLeft.FullPath, true);
                    cutNode.RotY.Value = 90.0;
                    cutNode.OffX.Formula = "[" + relPath + ".X]";
                    cutNode.Side.Value = 1.0;
                }
                // topOffset is isolated from the Z formula text as in the slant variant. It stays
                // null when there is no top.
                topOffset = Formulizer.Of(string.IsNullOrEmpty(topZFormula) ? top.Z.Formula : top.Z.Formula.Replace(topZFormula, ""));
            }
            //Обработка задних планок
            if (element != null)
            {
                cutNode = (element.Nodes.Add(new CutNode(), false) as CutNode);
                // Same back cut as in the slant variant. Here count gets SetParametersParent only
                // after RotY is assigned.
                ParFloat slope = count.Parameters[str1] as ParFloat;
                element.SetParametersParent();
                cutNode.SetParametersParent();
                if (orient1)
                {
                    cutNode.RotY.AssignFormula(-slope[cutNode]);
                    cutNode.OffX.Formula = "POSW";
                }
                else
                {
                    cutNode.RotY.AssignFormula(slope[cutNode]);
                }
                count.SetParametersParent();
                Formulizer backTopOffset = Formulizer.POSH() - (element.Z[cutNode] + element.L[cutNode]);
                cutNode.OffZ.AssignFormula(Formulizer.POSH() - Formulizer.RT.hip_pk_ang(backTopOffset, slope[cutNode]));
            }
            //Обработка  опаса
            if (orient1)
            {
                ComplexNode commonNode = ((PositionNode)mac.NodeData).GetCommonNode(CommonNodeNames.Fronts);
                if (commonNode != null)
                {
                    foreach (ComplexNode front in commonNode.Nodes)
                    {
                        // Fronts tied to the top's Z are rebased onto the corpus top edge, as in
                        // the slant variant.
                        if (front.H.Formula.Contains(top.Name + ".Z"))
                        {
                            ComplexNode complexNode = ((PositionNode)mac.NodeData).FindFirstComplexNode(ComplexTypes.Corpus);
                            if (complexNode != null)
                            {
                                string corpusPath = front.RelPathTo(complexNode, true);
                                front.H.Formula = "[" + corpusPath + ".Z]+[" + corpusPath + ".H]-[Z]";
                            }
                        }
                    }
                }
            }
            //Обработка дверей
            List<ElementNode> elements = count.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop);
            cutNode = (cutNode2.Clone() as CutNode);
            CutNode cloneObj = cutNode.Clone() as CutNode;
            foreach (ElementNode door in elements)
            {
                // Doors use the same 30 tolerance and per-door clones of the saved side cut.
                if (Math.Abs(door.Z.Value + door.L.Value - mac.BasicInfo.Height) <= 30.0)
                {
                    door.Nodes.Add(cloneObj, false);
                    cutNode.SetParametersParent();
                    cloneObj.SetParametersParent();
                    cloneObj.RotY.AssignFormula(cutNode.RotY.WrapFormula().AdaptTo(cutNode, cloneObj, sideLeft != null ? sideLeft : sideRight));
                    cloneObj.OffX.AssignFormula(cutNode.OffX.WrapFormula().AdaptTo(cutNode, cloneObj, sideLeft != null ? sideLeft : sideRight));
                    cloneObj.OffZ.AssignFormula(cutNode.OffZ.WrapFormula().AdaptTo(cutNode, cloneObj, sideLeft != null ? sideLeft : sideRight));
                    cloneObj = (cloneObj.Clone() as CutNode);
                }
            }
            //Обработка вертикалок
            foreach (ElementNode middleSide in count.GetElements(ElementTypes.MiddleSide))
            {
                // Unlike the slant variant, the GetElements result is iterated here without a null
                // check.
                if (Math.Abs(middleSide.Z.Value + middleSide.L.Value - mac.BasicInfo.Height) <= 30.0)
                {
                    if (orient1)
                    {
                        middleSide.L.Formula = middleSide.L.Formula + "+([X]-[" + middleSide.RelPathTo(top, true) + ".X]+[T])*tan([" + middleSide.RelPathTo(count, true) + str1 + "])";
                    }
                    if (orient2)
                    {
                        middleSide.L.Formula = middleSide.L.Formula + "-([X]-[" + middleSide.RelPathTo(top, true) + ".X])*tan([" + middleSide.RelPathTo(count, true) + str1 + "])";
                    }
                    cutNode = (middleSide.Nodes.Add(new CutNode(), false) as CutNode);
                    string topPath = cutNode.RelPathTo(top, true);
                    cutNode.RotY.Formula = "[" + topPath + ".Ry]";
                    cutNode.OffX.Formula = "[" + topPath + ".X]";
                    cutNode.OffY.Formula = "[" + topPath + ".Y]";
                    cutNode.OffZ.Formula = "[" + topPath + ".Z]";
                }
            }
            //Обработка горизаонталок во вертикалки(поперечные)
            HandleHorizontalsVar2(count, top, topOffset);
        }
        private void EnableRwb(ElementNode strop)
        {
        }
    }
}
