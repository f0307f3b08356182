/*
 * Splits one corner of the node tree along an angled cut, using either the Var4b or the Var4c
 * settings. First it adds the cut angle and cut width as parameters on mac.NodeData. Next it
 * attaches CutNode planes to the side, top and bottom elements. Last it reshapes the fronts under
 * the Fronts common node. The parameters from the first step are looked up again by name as
 * parWidth and parAngle, and most later formulas reference them, so that step has to run first.
 * ProcessVar4b clones each affected front into an angled piece. ProcessVar4c instead clones the
 * cut element into a thin rotated board, narrows the existing fronts and hands the mask to
 * UpdateMaskVar4Left or UpdateMaskVar4Right.
 */
using System;
using System.Linq;
using ElvoRix.MTpro;
using VelraLin;

namespace MTpro
{
    public partial class SpecialForms
    {
        #region Variant 4
        //dla jednej strony
        void ProcessVar4b(UndoNode specialForm)
        {
            // Reads the Var4b settings and records the angle and width as parameters according to
            // which radio option is set. It then cuts the elements with one shared plane template
            // and builds an angled copy of each front. If none of rb1, rb3 or rb4 is set, no
            // parameter is added in this step.
            var nodeObject = mac.NodeData;
            var number1 = settings.Var4b.Number1;
            var number2 = settings.Var4b.Number2;
            var number3 = settings.Var4b.Number3;
            var number4 = settings.Var4b.Number4;
            bool orient1 = settings.Var4b.Orient1;
            bool orient2 = settings.Var4b.Orient2;
            bool radioButtonCutAngle = settings.Var4b.rb1;
            var cutAngleStr = settings.Var4b.Str1;
            var cutWidthStr = settings.Var4b.Str2;
            bool radioButtonCutLeg3 = settings.Var4b.rb3;
            var cutWidthStr2 = settings.Var4b.Str3;
            bool radioButtonCutLegOnMaskP = settings.Var4b.rb4;
            var cutLeg3Str2 = settings.Var4b.Str4;
            // Only one branch runs, tested in the order rb1, rb3, rb4. With rb1 the angle comes
            // straight from number1, formatted to five decimals. The other two branches derive the
            // angle and also store a formula string with it.
            if (radioButtonCutAngle)
            {
                nodeObject.Parameters.Add(new ParFloat(cutAngleStr, false, false, "", MtConvert.FormatUni(number1, 5)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr, false, false, "", MtConvert.FormatUni(number2)));
            }
            else if (radioButtonCutLeg3)
            {
                // The angle is the arctangent of the two legs, in degrees: number3 = 50 and
                // number2 = 100 give atan(0.5) ≈ 26.56505. The formula string states the same
                // ratio using the names of the two parameters.
                number1 = MtConvert.RadToDeg(Math.Atan(number3 / number2));
                nodeObject.Parameters.Add(new ParFloat(cutAngleStr, false, false, "atan([" + cutWidthStr2 + "]/[" + cutWidthStr + "])", MtConvert.FormatUni(number1, 5)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr, false, false, "", MtConvert.FormatUni(number2)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr2, false, false, "", MtConvert.FormatUni(number3)));
            }
            else if (radioButtonCutLegOnMaskP)
            {
                // Here the opposite leg is the node depth minus number4, and the adjacent leg is
                // the node width. The formula string uses POSD in the depth's place. For example,
                // Depth 560, number4 160 and Width 400 give atan(400/400) = 45 degrees.
                number1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Depth - number4) / mac.BasicInfo.Width));
                nodeObject.Parameters.Add(new ParFloat(cutAngleStr, false, false, "atan((POSD-[" + cutLeg3Str2 + "])/[" + cutWidthStr + "])", MtConvert.FormatUni(number1, 5)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr, false, false, "", MtConvert.FormatUni(number2)));
                nodeObject.Parameters.Add(new ParFloat(cutLeg3Str2, false, false, "", MtConvert.FormatUni(number4)));
            }

            #region Modyfikacja mask

            // top holds the first SideLeft element and sideL the first Top element. Each of the
            // four is null when the node has no element of that type, and each one is checked for
            // null before it is used below.
            var top = nodeObject.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
            var sideR = nodeObject.GetElements(MelbeMex.ElementTypes.SideRight).FirstOrDefault();
            var sideL = nodeObject.GetElements(MelbeMex.ElementTypes.Top).FirstOrDefault();
            var bottom = nodeObject.GetElements(MelbeMex.ElementTypes.Bottom).FirstOrDefault();

            GetMask(sideL);
            // These are the two parameters added above. Their indexers are used later to reference
            // them from the context of a given front or cut node.
            var parWidth = nodeObject.Parameters[cutWidthStr] as ParFloat;
            var parAngle = nodeObject.Parameters[cutAngleStr] as ParFloat;

            nodeObject.SetParametersParent();

            // One template cut is configured here and cloned into each element, so every element
            // that receives it shares the same rotation and offsets. orient1 picks the mirror
            // image. With orient1, the plane turns by minus the angle and sits cutWidth from X
            // zero. Without it, the plane turns by plus the angle and sits cutWidth in from POSW.
            var tCut = new CutNode();
            tCut.RotX.Formula = "90";
            tCut.RotY.Formula = "0";
            if (orient1)
            {
                // The leading dots make the bracketed name a relative reference. These cut
                // formulas live on a node one level below the elements, and they use one more dot
                // than the element width formulas further down.
                tCut.RotZ.Formula = "-[..." + cutAngleStr + "]";
                tCut.OffX.Formula = "[..." + cutWidthStr + "]";
            }
            else
            {
                tCut.RotZ.Formula = "[..." + cutAngleStr + "]";
                tCut.OffX.Formula = "POSW-[..." + cutWidthStr + "]";
            }
            tCut.OffY.Formula = "-POSD";

            // The first SideLeft element gets the cut only when orient1 is set. Its width formula
            // is then extended so that the width shrinks by the part the angled plane takes off.
            if (top != null)
            {
                top.SetParametersParent();               //ustawiam parent na biezacym elemencie aby moc do niego potem dodac ciecio-kuboid wiatok
                if (orient1)
                {
                    top.Nodes.Add(tCut.Clone(), false);
                    // Dodanie wymiarów
                    ParFloat width = top.W;
                    String widthFormula = width.Formula;
                    // The appended term is (cutWidth − (X + T)) · tan(angle). With cutWidth 100, X
                    // 0, T 18 and an angle of 30°, it subtracts 82 · 0.577 ≈ 47.3 from the width.
                    width.Formula = widthFormula + "-([.." + cutWidthStr + "]-([X]+[T]))*tan([.." + cutAngleStr + "])";
                }
            }

            // The SideRight element is cut only when orient2 is set. It still receives the same
            // template, whose rotation and offset were chosen by orient1 above.
            if (sideR != null)
            {
                sideR.SetParametersParent();
                if (orient2)
                {
                    sideR.Nodes.Add(tCut.Clone(), false);
                    // Dodanie wymiarów
                    ParFloat width = sideR.W;
                    String widthFormula = width.Formula;
                    // This is the same shortening as for the SideLeft element, but measured from T
                    // alone. With cutWidth 100, T 18 and 45°, it subtracts 82.
                    width.Formula = widthFormula + "-([.." + cutWidthStr + "]-[T])*tan([.." + cutAngleStr + "])";
                }
            }

            // The Top and Bottom elements get the cut whenever they exist, whatever orient1 and
            // orient2 are.
            if (sideL != null)
            {
                sideL.Nodes.Add(tCut.Clone(), false);
            }
            if (bottom != null)
            {
                bottom.Nodes.Add(tCut.Clone(), false);
            }
            #endregion

            #region Modyfikacja frontów

            var counter = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (counter != null)
            {
                // j captures the count before the loop because each pass appends front copies to
                // front.Parent.Nodes. Those copies land past index j, so they are never processed
                // themselves.
                for (int i = 0, j = counter.Nodes.Count; i < j; i++)
                {
                    var front = counter.Nodes[i] as ComplexNode;
                    // Fronts that specialForm already reports as added are left untouched.
                    if (!specialForm.HasNodeBeenAdded(front))
                    {
                        front.SetParametersParent();
                        // A front with exactly two child nodes takes the double path. Any other
                        // child count takes the single path.
                        bool isDouble = front.Nodes.Count == 2;
                        if (orient1)
                        {
                            if (!isDouble)
                            {
                                // For a single front, a clone is added beside the original. The
                                // clone gets ZRL and ZRD of zero, moves along Y by nk_pk_ang of
                                // the width and angle, and gets a width of hip_pk_ang times 1.2.
                                // Its first child is turned by minus the angle, matching the
                                // template's RotZ for orient1.
                                ComplexNode frontCopy = front.Parent.Nodes.Add(front.Clone(), false) as ComplexNode;
                                frontCopy.SetParameterValue("ZRL", 0.0);
                                frontCopy.SetParameterValue("ZRD", 0.0);
                                frontCopy.Y.AppendFormula(Formulizer.RT.nk_pk_ang(parWidth[frontCopy], parAngle[frontCopy]));
                                frontCopy.W.AssignFormula(Formulizer.RT.hip_pk_ang(parWidth[frontCopy], parAngle[frontCopy]) * 1.2);
                                (frontCopy.Nodes[0] as ComplexNode).Rz.AssignFormula(-parAngle[frontCopy.Nodes[0]]);
                                // The copy's first ElementNode gets a cut turned by 90 minus the
                                // angle and offset by the cut width. For example, 30° gives a RotZ
                                // of 60. The original front then receives a clone of that cut
                                // reset to RotZ 90 with Side 1.
                                CutNode cutN = frontCopy.FirstOrNull<ElementNode>((node) => true).Nodes.Add(new CutNode(), false) as CutNode;
                                cutN.RotX.Formula = "90";
                                cutN.RotY.Formula = "0";
                                cutN.RotZ.AssignFormula(-parAngle[cutN] + 90);
                                cutN.OffX.AssignFormula(parWidth[cutN]);
                                cutN.OffY.Formula = "-POSD";
                                // Only in this single-front branch is the original front's ZRL
                                // value zeroed as well.
                                front.SetParameterValue("ZRL", 0.0);
                                cutN = front.FirstOrNull<ElementNode>((node) => true).Nodes.Add(cutN.Clone(), false) as CutNode;
                                cutN.RotZ.AssignFormula(Formulizer.Of(90));
                                cutN.Side.Value = 1;
                            }
                            else
                            {
                                // This builds the same kind of copy as the single case, with three
                                // differences. The copy keeps only the first child. The width
                                // factor is 2.4 instead of 1.2. The original front's ZRL value is
                                // left unchanged.
                                ComplexNode frontCopy = front.Parent.Nodes.Add(front.Clone(), false) as ComplexNode;
                                frontCopy.Nodes.RemoveAt(1);
                                frontCopy.SetParameterValue("ZRL", 0.0);
                                frontCopy.SetParameterValue("ZRD", 0.0);
                                frontCopy.Y.AppendFormula(Formulizer.RT.nk_pk_ang(parWidth[frontCopy], parAngle[frontCopy]));
                                frontCopy.W.AssignFormula(Formulizer.RT.hip_pk_ang(parWidth[frontCopy], parAngle[frontCopy]) * 2.4);
                                (frontCopy.Nodes[0] as ComplexNode).Rz.AssignFormula(-parAngle[frontCopy.Nodes[0]]);
                                CutNode cutN = frontCopy.FirstOrNull<ElementNode>((node) => true).Nodes.Add(new CutNode(), false) as CutNode;
                                cutN.RotX.Formula = "90";
                                cutN.RotY.Formula = "0";
                                cutN.RotZ.AssignFormula(-parAngle[cutN] + 90);
                                cutN.OffX.AssignFormula(parWidth[cutN]);
                                cutN.OffY.Formula = "-POSD";
                                cutN = front.FirstOrNull<ElementNode>((node) => true).Nodes.Add(cutN.Clone(), false) as CutNode;
                                cutN.RotZ.AssignFormula(Formulizer.Of(90));
                                cutN.Side.Value = 1;
                            }
                        }
                        if (orient2)
                        {
                            if (!isDouble)
                            {
                                // The clone is placed at the front's X plus the front's width and
                                // then pulled back by bub. Its width is hip_pk_ang plus fol, and
                                // it is then shifted back along X and Y by the pk_hip_ang and
                                // nk_hip_ang projections of fol.
                                ComplexNode frontCopy = front.Parent.Nodes.Add(front.Clone(), false) as ComplexNode;
                                frontCopy.SetParameterValue("ZRL", 0.0);
                                frontCopy.SetParameterValue("ZRD", 0.0);
                                frontCopy.X.AppendFormula((front.W[frontCopy]));
                                // bub is 20% of the cut width, built in front's context; a width
                                // of 100 gives 20. It is reused for the copy's X, for the cut
                                // offset and for the original front's width.
                                Formulizer bub = parWidth[front] * 0.2;
                                frontCopy.X.AppendFormula(-bub);
                                frontCopy.W.AssignFormula(Formulizer.RT.hip_pk_ang(parWidth[frontCopy], parAngle[frontCopy]));
                                // fol is a separate 20% term built in the copy's context, because
                                // only frontCopy formulas use it.
                                Formulizer fol = parWidth[frontCopy] * 0.2;
                                frontCopy.W.AppendFormula(fol);
                                frontCopy.X.AppendFormula(-Formulizer.RT.pk_hip_ang(fol, parAngle[frontCopy]));
                                frontCopy.Y.AppendFormula(-Formulizer.RT.nk_hip_ang(fol, parAngle[frontCopy]));
                                (frontCopy.Nodes[0] as ComplexNode).Rz.AssignFormula(parAngle[frontCopy.Nodes[0]]);
                                CutNode cutN = frontCopy.FirstOrNull<ElementNode>((node) => true).Nodes.Add(new CutNode(), false) as CutNode;
                                cutN.RotX.Formula = "90";
                                cutN.RotY.Formula = "0";
                                // The copy's cut turns by the angle plus 90, the mirror of the
                                // orient1 case, and cuts with Side 1.
                                cutN.RotZ.AssignFormula(parAngle[cutN] + 90);
                                // bub belongs to front's context, so a clone is adapted to cutN
                                // before it is reused there.
                                cutN.OffX.AssignFormula(front.W[cutN] - bub.Clone().AdaptTo(front, cutN));
                                cutN.OffY.Formula = "-POSD";
                                cutN.Side.Value = 1;
                                // The original front gets ZRD of zero, and its width shrinks by
                                // the cut width minus bub, which is 80 for a cut width of 100. Its
                                // first ElementNode then gets the cut reset to RotZ 90 with Side
                                // 0, the opposite of the Side 1 set on the copy.
                                front.SetParameterValue("ZRD", 0.0);
                                front.W.AppendFormula(-parWidth[front] + bub);
                                cutN = front.FirstOrNull<ElementNode>((node) => true).Nodes.Add(cutN.Clone(), false) as CutNode;
                                cutN.RotZ.AssignFormula(Formulizer.Of(90));
                                cutN.Side.Value = 0;
                            }
                            else
                            {
                                ComplexNode frontCopy = front.Parent.Nodes.Add(front.Clone(), false) as ComplexNode;
                                // The names of the second child and of that child's first child
                                // are read before RemoveAt, because that node is gone afterwards.
                                // The remaining child then takes over both names.
                                string dName = frontCopy.Nodes[1].Name;
                                string bName = frontCopy.Nodes[1].Nodes[0].Name;
                                frontCopy.Nodes.RemoveAt(1);
                                frontCopy.Nodes[0].Name = dName;
                                frontCopy.Nodes[0].Nodes[0].Name = bName;
                                frontCopy.SetParameterValue("ZRL", 0.0);
                                frontCopy.SetParameterValue("ZRD", 0.0);
                                frontCopy.SetParameterValue("ZRV", 0.0);
                                // The copy starts at POSW minus the cut width. Its width is twice
                                // hip_pk_ang plus 2·bub, which adds 40 for a cut width of 100. It
                                // is then shifted back along X and Y by the bub projections.
                                frontCopy.X.AssignFormula(Formulizer.POSW() - parWidth[frontCopy]);
                                frontCopy.W.AssignFormula(Formulizer.RT.hip_pk_ang(parWidth[frontCopy], parAngle[frontCopy]) * 2);
                                Formulizer bub = parWidth[frontCopy] * 0.2;
                                frontCopy.W.AppendFormula(bub * 2);
                                frontCopy.X.AppendFormula(-Formulizer.RT.pk_hip_ang(bub, parAngle[frontCopy]));
                                frontCopy.Y.AppendFormula(-Formulizer.RT.nk_hip_ang(bub, parAngle[frontCopy]));
                                (frontCopy.Nodes[0] as ComplexNode).Rz.AssignFormula(parAngle[frontCopy.Nodes[0]]);
                                CutNode cutN = frontCopy.FirstOrNull<ElementNode>((node) => true).Nodes.Add(new CutNode(), false) as CutNode;
                                cutN.RotX.Formula = "90";
                                cutN.RotY.Formula = "0";
                                cutN.RotZ.AssignFormula(parAngle[cutN] + 90);
                                cutN.OffX.AssignFormula(Formulizer.POSW() - parWidth[cutN]);
                                cutN.OffY.Formula = "-POSD";
                                cutN.Side.Value = 1;
                                // This branch cuts the original front's second ElementNode, via
                                // NthOrNull with index 1, rather than the first as the other
                                // branches do.
                                cutN = front.NthOrNull<ElementNode>((node) => true, 1).Nodes.Add(cutN.Clone(), false) as CutNode;
                                cutN.RotZ.AssignFormula(Formulizer.Of(90));
                                cutN.Side.Value = 0;
                            }
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Uses the same parameter setup as ProcessVar4b but with the Var4c settings. For each
        /// enabled side, it clones the cut element into a thin board rotated by the full angle and
        /// cuts both pieces with one shared plane. The Top and Bottom elements are then cut at 90
        /// degrees plus or minus the angle, and the fronts are only shifted or narrowed, with no
        /// copies.
        /// </summary>
        void ProcessVar4c(UndoNode specialForm)
        {
            var nodeObject = mac.NodeData;
            var number1 = settings.Var4c.Number1;
            var number2 = settings.Var4c.Number2;
            var number3 = settings.Var4c.Number3;
            var number4 = settings.Var4c.Number4;
            bool orient1 = settings.Var4c.Orient1;
            bool orient2 = settings.Var4c.Orient2;
            bool radioButtonCutAngle = settings.Var4c.rb1;
            var cutAngleStr = settings.Var4c.Str1;
            var cutWidthStr = settings.Var4c.Str2;
            bool radioButtonCutLeg3 = settings.Var4c.rb3;
            var cutWidthStr2 = settings.Var4c.Str3;
            bool radioButtonCutLegOnMaskP = settings.Var4c.rb4;
            // cutLeg3Str2 reads Str2 here, the same name as cutWidthStr, so every formula below
            // that uses cutLeg3Str2 references the width parameter. The rb4 branch names its leg
            // parameter with Str4 directly.
            var cutLeg3Str2 = settings.Var4c.Str2;
            if (radioButtonCutAngle)
            {
                nodeObject.Parameters.Add(new ParFloat(cutAngleStr, false, false, "", MtConvert.FormatUni(number1, 5)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr, false, false, "", MtConvert.FormatUni(number2)));
            }
            else if (radioButtonCutLeg3)
            {
                number1 = MtConvert.RadToDeg(Math.Atan(number3 / number2));
                nodeObject.Parameters.Add(new ParFloat(cutAngleStr, false, false, "atan([" + cutWidthStr2 + "]/[" +
                                                                                  cutWidthStr + "])",
                    MtConvert.FormatUni(number1, 5)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr, false, false, "", MtConvert.FormatUni(number2)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr2, false, false, "", MtConvert.FormatUni(number3)));
            }
            else if (radioButtonCutLegOnMaskP)
            {
                number1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Depth - number4) / mac.BasicInfo.Width));
                nodeObject.Parameters.Add(new ParFloat(cutAngleStr, false, false, "atan((POSD-[" + settings.Var4c.Str4 + "])/[" +
                                                                                  cutWidthStr + "])",
                    MtConvert.FormatUni(number1, 5)));
                nodeObject.Parameters.Add(new ParFloat(cutWidthStr, false, false, "", MtConvert.FormatUni(number2)));
                nodeObject.Parameters.Add(new ParFloat(settings.Var4c.Str4, false, false, "", MtConvert.FormatUni(number4)));
            }

            #region Modyfikacja mask

            var top = nodeObject.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
            var sideR = nodeObject.GetElements(MelbeMex.ElementTypes.SideRight).FirstOrDefault();
            var sideL = nodeObject.GetElements(MelbeMex.ElementTypes.Top).FirstOrDefault();
            var bottom = nodeObject.GetElements(MelbeMex.ElementTypes.Bottom).FirstOrDefault();

            // The mask returned here is passed to UpdateMaskVar4Left and UpdateMaskVar4Right once
            // the thin boards exist.
            var mask = GetMask(sideL);
            var parWidth = nodeObject.Parameters[cutWidthStr] as ParFloat;
            var parAngle = nodeObject.Parameters[cutAngleStr] as ParFloat;

            nodeObject.SetParametersParent();
            if (top != null) //prostowanie duzego na przedniej
            {
                if (orient1)
                {
                    // The clone is added next to top before tCutNode is attached to top. Clear
                    // then drops whatever child nodes the clone brought along, so tThin carries
                    // only the cuts added below.
                    var tThin = top.Parent.Nodes.Add(top.Clone(), false) as CuboidNode;

                    tThin.Nodes.Clear();

                    var tCutNode = top.Nodes.Add(new CutNode(), false) as CutNode;
                    tCutNode.RotX.Formula = "90";
                    // top's own cut turns by half the angle, so 30° gives 15°. Its offsets refer
                    // to top's X, and to top's Y minus its W.
                    tCutNode.RotZ.Formula = "[..." + cutAngleStr + "]/2";
                    tCutNode.OffX.Formula = "[.X]";
                    tCutNode.OffY.Formula = "[.Y]-[.W]";

                    ParFloat tempWidth = top.W;
                    tempWidth.Formula = tempWidth.Formula + "-[.." + cutLeg3Str2 + "]";

                    tThin.Y.Formula = "[.Y]-[.D]+[.." + cutLeg3Str2 + "]";
                    tThin.Rz.Formula = "[.." + cutAngleStr + "]";
                    // Worked example: with a parameter of 100, an angle of 30° and T 18, the width
                    // is 100/cos 30° ≈ 115.47, plus 18 · tan 30° ≈ 10.39, plus 0.01, giving ≈
                    // 125.87.
                    tThin.W.Formula = "[.." + cutLeg3Str2 + "]/cos([.." + cutAngleStr + "])+[T]*tan([.." + cutAngleStr + "])+0.01";

                    // The cut is added to tThin before GetRelPath is called, because its FullPath
                    // depends on its place in the tree. Every transform then references tCutNode
                    // through that path, so tThin is cut by the same plane as top, on Side 1.
                    var tCutWiatok = tThin.Nodes.Add(new CutNode(), false) as CutNode;
                    var relPath = TreeIO.GetRelPath(tCutWiatok.FullPath, tCutNode.FullPath, true);
                    tCutWiatok.RotX.Formula = "[" + relPath + ".RotX]";
                    tCutWiatok.RotY.Formula = "[" + relPath + ".RotY]";
                    tCutWiatok.RotZ.Formula = "[" + relPath + ".RotZ]";
                    tCutWiatok.OffX.Formula = "[" + relPath + ".OffX]";
                    tCutWiatok.OffY.Formula = "[" + relPath + ".OffY]";
                    tCutWiatok.OffZ.Formula = "[" + relPath + ".OffZ]";
                    tCutWiatok.Side.Value = 1;

                    // The second cut on tThin uses the same RotX and OffY as the template in
                    // ProcessVar4b.
                    tCutWiatok = tThin.Nodes.Add(new CutNode(), false) as CutNode;
                    tCutWiatok.RotX.Formula = "90";
                    tCutWiatok.OffY.Formula = "-POSD";

                    tThin.SetParametersParent();

                    // The thin board's X and Y parameters become the position of the rotated mask
                    // copy.
                    UpdateMaskVar4Left(mask, parAngle, parWidth, tThin.X, tThin.Y);
                }
            }
            if (sideR != null)
            {
                if (orient2)
                {
                    var tThin = sideR.Parent.Nodes.Add(sideR.Clone(), false) as CuboidNode;

                    tThin.Nodes.Clear();

                    var tCutNode = sideR.Nodes.Add(new CutNode(), false) as CutNode;
                    tCutNode.RotX.Formula = "90";
                    tCutNode.RotZ.Formula = "-[..." + cutAngleStr + "]/2";
                    tCutNode.OffX.Formula = "[.X]+[.T]";
                    tCutNode.OffY.Formula = "[.Y]-[.W]";

                    ParFloat tempWidth = sideR.W;
                    tempWidth.Formula = tempWidth.Formula + "-[.." + cutLeg3Str2 + "]";

                    // Unlike the left side, this board is pushed out by 50 along the angle, and
                    // its width ends in +50 instead of +0.01. At 30° that is 25 along X and about
                    // 43.3 along Y.
                    tThin.X.Formula = "[.X]+[.W]-[T]+50*sin([.." + cutAngleStr + "])";
                    tThin.Y.Formula = "[.Y]-[.D]+[.." + cutLeg3Str2 + "]+[T]*tan([.." + cutAngleStr + "]/2)+50*cos([.." + cutAngleStr + "])";
                    tThin.Rz.Formula = "-[.." + cutAngleStr + "]";
                    tThin.W.Formula = "[.." + cutLeg3Str2 + "]/cos([.." + cutAngleStr + "])+[T]*tan([.." + cutAngleStr + "])+50";

                    var tCutWiatok = tThin.Nodes.Add(new CutNode(), false) as CutNode;
                    var relPath = TreeIO.GetRelPath(tCutWiatok.FullPath, tCutNode.FullPath, true);
                    tCutWiatok.RotX.Formula = "[" + relPath + ".RotX]";
                    tCutWiatok.RotY.Formula = "[" + relPath + ".RotY]";
                    tCutWiatok.RotZ.Formula = "[" + relPath + ".RotZ]";
                    tCutWiatok.OffX.Formula = "[" + relPath + ".OffX]";
                    tCutWiatok.OffY.Formula = "[" + relPath + ".OffY]";
                    tCutWiatok.OffZ.Formula = "[" + relPath + ".OffZ]";
                    tCutWiatok.Side.Value = 1;

                    tCutWiatok = tThin.Nodes.Add(new CutNode(), false) as CutNode;
                    tCutWiatok.RotX.Formula = "90";
                    tCutWiatok.OffY.Formula = "-POSD";

                    // On this side SetParametersParent is called on tCutNode rather than tThin,
                    // and tCutNode's OffX and OffY go to UpdateMaskVar4Right.
                    tCutNode.SetParametersParent();

                    UpdateMaskVar4Right(mask, parAngle, parWidth, tCutNode.OffX, tCutNode.OffY);
                }
            }
            // The choice below depends on orient1 alone. With it, the cut turns by 90 plus the
            // angle and takes T from the SideLeft element. Without it, the cut turns by −90 minus
            // the angle and takes T from the SideRight element, whatever orient2 is. For T 18 at
            // 30°, the Y offset adds 18 · tan 15° ≈ 4.82, plus 0.01.
            if (sideL != null)
            {
                var tCutWiatok = sideL.Nodes.Add(new CutNode(), false) as CutNode;
                tCutWiatok.RotX.Formula = "90";
                tCutWiatok.RotY.Formula = "0";
                if (orient1)
                {
                    var tRelPath = TreeIO.GetRelPath(tCutWiatok.FullPath, top.FullPath, true);
                    tCutWiatok.RotZ.Formula = "90+[..." + cutAngleStr + "]";
                    tCutWiatok.OffX.Formula = "[.X]";
                    tCutWiatok.OffY.Formula = "[.Y]-[.W]+[..." + cutLeg3Str2 + "]+[" + tRelPath +
                                             ".T]*tan([..." + cutAngleStr + "]/2)+0.01";
                }
                else
                {
                    var tRelPath = TreeIO.GetRelPath(tCutWiatok.FullPath, sideR.FullPath, true);
                    tCutWiatok.RotZ.Formula = "-90-[..." + cutAngleStr + "]";
                    tCutWiatok.OffX.Formula = "[.X]+[.L]";
                    tCutWiatok.OffY.Formula = "[.Y]-[.W]+[..." + cutLeg3Str2 + "]+[" + tRelPath +
                                              ".T]*tan([..." + cutAngleStr + "]/2)+0.01";
                }
                tCutWiatok.Side.Value = 1;
            }
            // The Bottom element gets the same cut as the Top element above, chosen by orient1 in
            // the same way.
            if (bottom != null)
            {
                var tCutWiatok = bottom.Nodes.Add(new CutNode(), false) as CutNode;
                tCutWiatok.RotX.Formula = "90";
                tCutWiatok.RotY.Formula = "0";
                if (orient1)
                {
                    var tRelPath = TreeIO.GetRelPath(tCutWiatok.FullPath, top.FullPath, true);
                    tCutWiatok.RotZ.Formula = "90+[..." + cutAngleStr + "]";
                    tCutWiatok.OffX.Formula = "[.X]";
                    tCutWiatok.OffY.Formula = "[.Y]-[.W]+[..." + cutLeg3Str2 + "]+[" + tRelPath +
                                              ".T]*tan([..." + cutAngleStr + "]/2)+0.01";
                }
                else
                {
                    var tRelPath = TreeIO.GetRelPath(tCutWiatok.FullPath, sideR.FullPath, true);
                    tCutWiatok.RotZ.Formula = "-90-[..." + cutAngleStr + "]";
                    tCutWiatok.OffX.Formula = "[.X]+[.L]";
                    tCutWiatok.OffY.Formula = "[.Y]-[.W]+[..." + cutLeg3Str2 + "]+[" + tRelPath +
                                              ".T]*tan([..." + cutAngleStr + "]/2)+0.01";
                }
                tCutWiatok.Side.Value = 1;
            }

            #endregion Modyfikacja masek

            #region Modyfikacja frontów

            var counter = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (counter != null)
            {
                // A foreach is used here because this loop only appends formulas and never adds
                // nodes to counter.Nodes.
                foreach (var front in counter.Nodes.OfType<ComplexNode>())
                {
                    if (!specialForm.HasNodeBeenAdded(front))
                    {
                        front.SetParametersParent();
                        bool isDouble = front.Nodes.Count == 2;
                        if (orient1)
                        {
                            // A single front is shifted past the near leg of the bevel, and its
                            // width shrinks by the same amount, so its right edge stays in place.
                            if (!isDouble)
                            {
                                front.X.AppendFormula(Formulizer.RT.nk_pk_ang(parWidth[front], parAngle[front]));
                                front.W.AppendFormula(-Formulizer.RT.nk_pk_ang(parWidth[front], parAngle[front]));
                            }
                            else
                            {
                                // For a double front, only the first child is shifted and
                                // narrowed. If that child is not a ComplexNode, nothing changes.
                                var frontCopy = front.Nodes[0] as ComplexNode;
                                if (frontCopy != null)
                                {
                                    frontCopy.X.AppendFormula(Formulizer.RT.nk_pk_ang(parWidth[frontCopy], parAngle[frontCopy]));
                                    frontCopy.W.AppendFormula(-Formulizer.RT.nk_pk_ang(parWidth[frontCopy],
                                                                                      parAngle[frontCopy]));
                                }
                            }
                        }
                        // orient2 only narrows, and leaves X unchanged. For a double front, it
                        // narrows the second child.
                        if (orient2)
                        {
                            if (!isDouble)
                                front.W.AppendFormula(-Formulizer.RT.nk_pk_ang(parWidth[front], parAngle[front]));
                            else
                            {
                                var frontCopy = front.Nodes[1] as ComplexNode;
                                if (frontCopy != null)
                                    frontCopy.W.AppendFormula(-Formulizer.RT.nk_pk_ang(parWidth[frontCopy],
                                                                                      parAngle[frontCopy]));
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Clones the mask beside itself and moves and rotates the clone's first child to the given
        /// X and Y. It then cuts the bottom and side of both the clone and the original with the
        /// same plane, on opposite Side values. It returns with no change when the mask, the angle
        /// or the width is null. The mask's first child must hold the bottom and side elements as
        /// its first two children.
        /// </summary>
        void UpdateMaskVar4Left(ComplexNode mask, ParFloat parAng, ParFloat parOdmW, ParFloat transformNodeX, ParFloat transformNodeY)
        {
            if (mask == null || parAng == null || parOdmW == null)
                return;
            ComplexNode tMask = mask.Parent.Nodes.Add(mask.Clone(), false) as ComplexNode;
            ElementNode tBot = tMask.Nodes[0].Nodes[0] as ElementNode;  //bot ukosu 
            ElementNode tSid = tMask.Nodes[0].Nodes[1] as ElementNode;  //bok platynki
            ComplexNode tMas = tMask.Nodes[0] as ComplexNode;
            // The bottom's Y formula is reset to "[.Y]", and whatever surrounded that reference is
            // kept as an offset, so "[.Y]+18" becomes "+18". If the formula does not contain
            // "[.Y]", the whole formula is kept as the offset.
            string tempBotSid = tBot.Y.Formula;
            tBot.Y.Formula = "[.Y]";
            string tempX = tempBotSid.Replace(tBot.Y.Formula, "");
            Formulizer tY = Formulizer.Of(tempX);
            // AdaptTo rewrites the offset's references from tBot's context to tMas's, because the
            // offset is appended to tMas.Y below.
            tY.AdaptTo(tBot, tMas);
            tMas.SetParametersParent();         //poki co odcinam od parenta aby uzyskac odpowiednie ustawienia
            // tMas takes its X and Y from the given transform parameters, each referenced from
            // tMas.
            tMas.X.AssignFormula(transformNodeX[tMas]);
            tMas.Y.AssignFormula(transformNodeY[tMas]);
            // The bottom's offset, cut from its Y above, goes onto the node it now sits at.
            tMas.Y.Formula += tY.str();

            // With an angle of 30, the copy turns to −60.
            tMas.Rz.AssignFormula(parAng[tMas] - 90);                 //dostosowanie ustawien do obecnych ustawien maski

            var tCutWiatok = tBot.Nodes.Add(new CutNode(), false) as CutNode;
            tCutWiatok.RotY.Value = 90;
            // Worked example: an angle of 30 gives RotZ = −(90 − 30)/2 = −30. The offset along X
            // is nk_pk_ang of the width and angle.
            tCutWiatok.RotZ.AssignFormula(-(Formulizer.Of(90) - parAng[tCutWiatok]) / 2);
            tCutWiatok.OffX.AssignFormula(Formulizer.RT.nk_pk_ang(parOdmW[tCutWiatok], parAng[tCutWiatok]));
            tCutWiatok.OffY.Formula = "-POSD";
            tSid.Nodes.Add(tCutWiatok.Clone(), false);
            // tBot and tSid now point at the original mask's elements. They receive a clone of the
            // same cut with Side 1, so the original and the copy are trimmed on opposite sides of
            // one plane.
            tBot = mask.Nodes[0].Nodes[0] as ElementNode;
            tSid = mask.Nodes[0].Nodes[1] as ElementNode;
            tCutWiatok = tCutWiatok.Clone() as CutNode;
            tCutWiatok.Side.Value = 1;
            tBot.Nodes.Add(tCutWiatok, false);
            tSid.Nodes.Add(tCutWiatok.Clone(), false);
        }
        #endregion
    }
}
