/*
 * Adds angle-driven parameters, formulas and cut nodes to the current macro's node data so that
 * its panels follow a slanted or mitred side. ProcessVar7 reads the Var7 settings, stores an angle
 * parameter (given directly or derived from depth or width) and rewrites side, top, bottom, back,
 * shelf and front formulas for the chosen orientation. ProcessVar8a and ProcessVar8b share one
 * pipeline: ProcessVar8Init adds the angle and offset parameters, ProcessVar8SelectedSideMiter
 * clones one side and mitres the clone against the original, then a variant-specific step joins
 * the clone to the back. ProcessVar9a and ProcessVar9b only forward their settings to ProcessVar9.
 */
using System;
using System.Linq;
using ElvoRix;
using ElvoRix.MTpro;
using MelbeMex;
using static ElvoRix.MTpro.Formulizer;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Korpuso ypatingųjų formų reikšmių apdorojimas pagal skaičiavimuose naudojamus algoritmus
    /// </summary>
    // Ypač kreivų formų korpusai
    public partial class SpecialForms
    {
        /// <summary>
        /// Registers the angle parameter strPar1 on the node data and then edits the first element
        /// of each type. orientR edits the left side element, orientL edits the right side element,
        /// and both flags may be set at once.
        /// </summary>
        private void ProcessVar7()
        {
            NodeObject node = mac.NodeData;
            double number1 = settings.Var7.Number1;
            string strPar1 = settings.Var7.Str1;
            bool useAng = settings.Var7.rb1;
            double number2 = settings.Var7.Number2;
            string strPar2 = settings.Var7.Str2;
            bool useOfD = settings.Var7.rb2;
            double number3 = settings.Var7.Number3;
            string strPar3 = settings.Var7.Str3;
            bool useOfW = settings.Var7.rb3;
            bool orientR = settings.Var7.Orient1;
            bool orientL = settings.Var7.Orient2;

            // The three flags are tested in order, so the first true one decides where the angle
            // comes from. When none is set, the method returns before any element is touched.
            if (useAng)
            {
                // With a given angle, the parameter has an empty formula and holds number1 as a
                // fixed value.
                node.Parameters.Add(new ParFloat(strPar1, false, false, "", MtConvert.FormatUni(number1, 5)));
            }
            else if (useOfD)
            {
                // The angle is the arctangent of offset over depth, converted to degrees: number2
                // = 100 and Depth = 100 give atan(1) = 45. A zero Depth makes the double division
                // infinite, so a positive number2 yields 90. The stored formula
                // atan([strPar2]/[D]) ties the angle to the offset parameter added next.
                number1 = MtConvert.RadToDeg(Math.Atan(number2 / mac.BasicInfo.Depth));
                node.Parameters.Add(new ParFloat(strPar1, false, false, "atan(([" + strPar2 + "])/[D])", MtConvert.FormatUni(number1, 5)));
                node.Parameters.Add(new ParFloat(strPar2, false, false, "", MtConvert.FormatUni(number2)));
            }
            else if (useOfW)
            {
                // Angle from the remaining width: Width 600, number3 400 and Depth 200 give
                // atan(200 / 200) = 45 degrees.
                number1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Width - number3) / mac.BasicInfo.Depth));
                node.Parameters.Add(new ParFloat(strPar1, false, false, "atan(([W]-[" + strPar3 + "])/[D])", MtConvert.FormatUni(number1, 5)));
                node.Parameters.Add(new ParFloat(strPar3, false, false, "", MtConvert.FormatUni(number3)));
            }
            else
            {
                return;
            }

            // FirstOrDefault means only the first element of each type is edited; a missing type
            // gives null, and its block below is skipped.
            ElementNode mainSide = node.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode strDodSide = node.GetElements(ElementTypes.SideRight).FirstOrDefault();
            ElementNode top = node.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode bottom = node.GetElements(ElementTypes.Bottom).FirstOrDefault();
            ElementNode back = node.GetElements(ElementTypes.Back).FirstOrDefault();
            ElementNode shelf = node.GetElements(ElementTypes.Shelf).FirstOrDefault();
            // The angle parameter is fetched by name after insertion, so the Formulizer terms in
            // the orientL branch refer to the instance stored on the node.
            ParFloat parAng = node.Parameters[strPar1] as ParFloat;
            node.SetParametersParent();

            if (mainSide != null)
            {
                mainSide.SetParametersParent();
                // RemoveCut drops an existing leading operation node so that only the two cuts
                // added below remain in front of other children.
                if (orientR) // nupjova šonuose
                {
                    RemoveCut(mainSide);

                    // The left side is rotated by the angle and widened to span the slanted depth:
                    // D = 500, T = 18 and 45 degrees give 500 / 0.7071 + 18 * 1 ≈ 725.1.
                    mainSide.Rz.Formula = "[.." + strPar1 + "]";
                    mainSide.W.Formula = "[.D]/cos([.." + strPar1 + "])+[T]*tan([.." + strPar1 + "])";

                    // Two cuts rotated 90 about X: the first sits at the back's Y minus its T,
                    // reached by a relative path from the cut, with Side 1; the second sits at
                    // -POSD.
                    CutNode cut = mainSide.Nodes.Add(new CutNode()) as CutNode;
                    cut.RotX.Formula = "90";
                    string p = cut.RelPathTo(back, true);
                    cut.OffY.Formula = "[" + p + ".Y]-[" + p + ".T]";
                    cut.Side.Value = 1;

                    cut = mainSide.Nodes.Add(new CutNode()) as CutNode;
                    cut.RotX.Formula = "90";
                    cut.OffY.Formula = "-POSD";
                }
            }
            // The fronts node is looked up once and used both by the right-side branch and by the
            // closing loop over front children.
            ComplexNode front = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (strDodSide != null)
            {
                strDodSide.SetParametersParent();
                if (orientL) // Nubjua dešinėje "strategiskai dodatočnej"
                {
                        RemoveCut(strDodSide);

                        if (front != null) // Keisti šono dydį frontuose.
                        {
                            var stParFront = strDodSide.T;
                            ParameterVisitor refParAction = null;
                            // The callback acts only on parameters named W, appending the
                            // RT.hip_pk_ang term minus T, both indexed by the visited parameter's
                            // parent.
                            refParAction = (refPar) =>
                            {
                                if (refPar.Name == "W")
                                    refPar.AppendFormula(RT.hip_pk_ang(strDodSide.T[refPar.Parent], parAng[refPar.Parent]) - strDodSide.T[refPar.Parent]);
                            };
                            // The visit starts from the right side's thickness parameter and is
                            // limited to the fronts node.
                            VisitReferencingNodes(stParFront, refParAction, front);
                        }

                        // X gains T - T/cos(angle): T = 18 at 60 degrees gives 18 - 36 = -18, and
                        // Rz uses the negated angle.
                        strDodSide.X.Formula += "+[T]-[T]/cos([.." + strPar1 + "])";
                        strDodSide.Rz.Formula = "-[.." + strPar1 + "]";
                        // The width is replaced by depth over cos(angle) and then grows by tooth,
                        // twice the thickness: D = 500 at 60 degrees gives 1000 + 2T.
                        strDodSide.W.Formula = "[.D]/cos([.." + strPar1 + "])";
                        Formulizer tooth = strDodSide.T[null] * 2;
                        strDodSide.W.AppendFormula(tooth);

                        // dx is computed once and added to X. Each parameter visited from X
                        // receives -dx, adapted from the right side to that parameter's parent, so
                        // the added shift sums to zero in its formula.
                        Formulizer dx = RT.nk_hip_ang(tooth, parAng[strDodSide]);
                        strDodSide.X.AppendFormula(dx);
                        strDodSide.Y.AppendFormula(RT.pk_hip_ang(tooth, parAng[strDodSide]));
                        VisitReferencingNodes(strDodSide.X, refPar => refPar.AppendFormula(-dx.Clone().AdaptTo(strDodSide, refPar.Parent)), null);

                        // The same two cuts as on the left side, at the back's inner face and at
                        // -POSD.
                        CutNode cut = strDodSide.Nodes.Add(new CutNode()) as CutNode;
                        cut.RotX.Formula = "90";
                        string p = cut.RelPathTo(back, true);
                        cut.OffY.Formula = "[" + p + ".Y]-[" + p + ".T]";
                        cut.Side.Value = 1;


                        cut = strDodSide.Nodes.Add(new CutNode()) as CutNode;
                        cut.RotX.Formula = "90";
                        cut.OffY.Formula = "-POSD";

                }
            }
            if (top != null)
            {
                // A cut node is added whenever top exists, even if neither orientation flag is
                // set. If both flags are set, the orientL block overwrites RotZ and OffX of the
                // same cut, while OffY from the orientR block stays.
                CutNode ctNode = top.Nodes.Add(new CutNode()) as CutNode;
                if (orientR) // Sumažinti viršų
                {
                    ctNode.RotX.Formula = "90";
                    // RotZ = -(90 - angle): 30 degrees gives -60, and the orientL block gives +60.
                    // The offsets move from the left side's X and Y by T along the angle, via cos
                    // and sin.
                    ctNode.RotZ.Formula = "-(90-[..." + strPar1 + "])";
                    string path = ctNode.RelPathTo(mainSide);
                    ctNode.OffX.Formula = "[" + path + ".X]+[" + path + ".T]*cos([..." + strPar1 + "])";
                    ctNode.OffY.Formula = "[" + path + ".Y]+[" + path + ".T]*sin([..." + strPar1 + "])";
                }
                if (orientL) // Sumažinti viršų iš kitos pusės
                {
                    ctNode.RotX.Formula = "90";
                    ctNode.RotZ.Formula = "90-[..." + strPar1 + "]";
                    ctNode.OffX.Formula = "[.X]+[.L]";
                }
            }
            if (bottom != null)
            {
                // Bottom follows exactly the same pattern as top, with one cut shared by both
                // orientation blocks.
                CutNode cButtNode = bottom.Nodes.Add(new CutNode()) as CutNode;
                if (orientR) // Sumažinti apačią
                {
                    cButtNode.RotX.Formula = "90";
                    cButtNode.RotZ.Formula = "-(90-[..." + strPar1 + "])";
                    string path = cButtNode.RelPathTo(mainSide);
                    cButtNode.OffX.Formula = "[" + path + ".X]+[" + path + ".T]*cos([..." + strPar1 + "])";
                    cButtNode.OffY.Formula = "[" + path + ".Y]+[" + path + ".T]*sin([..." + strPar1 + "])";
                }
                if (orientL) // Sumažinti apačią iš kitos pusės
                {
                    cButtNode.RotX.Formula = "90";
                    cButtNode.RotZ.Formula = "90-[..." + strPar1 + "]";
                    cButtNode.OffX.Formula = "[.X]+[.L]";
                }
            }
            if (back != null)
            {
                if (orientR) // Užpildyti nuobodžiagą gale
                {
                    // The back is shifted and narrowed by (-Y + T) * tan(angle): Y = -500, T = 16
                    // and 45 degrees give 516, so X grows by 516 and W shrinks by 516. With both
                    // flags set, W is reduced twice.
                    back.X.Formula += "+(-[Y]+[T])*tan([..." + strPar1 + "])";
                    back.W.Formula += "-(-[Y]+[T])*tan([..." + strPar1 + "])";
                }
                if (orientL)
                {
                    back.W.Formula += "-(-[Y]+[T])*tan([..." + strPar1 + "])";
                }
            }
            if (shelf != null)
            {
                // The shelf cut mirrors the top cut, but its angle references use a four-dot
                // prefix instead of three.
                CutNode cShelfNode = shelf.Nodes.Add(new CutNode()) as CutNode;
                if (orientR) // Sumažinti lentyną
                {
                    cShelfNode.RotX.Formula = "90";
                    cShelfNode.RotZ.Formula = "-(90-[...." + strPar1 + "])";
                    string path = cShelfNode.RelPathTo(mainSide);
                    cShelfNode.OffX.Formula = "[" + path + ".X]+[" + path + ".T]*cos([...." + strPar1 + "])";
                    cShelfNode.OffY.Formula = "[" + path + ".Y]+[" + path + ".T]*sin([...." + strPar1 + "])";
                }
                if (orientL) // Sumažinti lentyną n kitos pusės
                {
                    cShelfNode.RotX.Formula = "90";
                    cShelfNode.RotZ.Formula = "90-[...." + strPar1 + "]";
                    cShelfNode.OffX.Formula = "[.X]+[.L]";
                }
            }
            // Front children are classified by their current computed Value and not by formula.
            if (front != null)
            {
                foreach (ComplexNode nc in front.Nodes)
                {
                    // A child whose X lies within 20 of zero is shifted by POSD * tan(angle). One
                    // whose right edge X + W lies within 20 of Width is narrowed: X = 3, W = 597
                    // and Width = 600 give a gap of 0, so W is reduced.
                    if (orientR && Math.Abs(nc.X.Value) < 20)
                        nc.X.Formula += "+POSD*tan([.." + strPar1 + "])";
                    if (orientL && Math.Abs(nc.X.Value + nc.W.Value - mac.BasicInfo.Width) < 20)
                        nc.W.Formula += "-POSD*tan([.." + strPar1 + "])";
                }
            }
        }

        /// <summary>
        /// Removes only the first child, and only when it is an OperationNode. An element with no
        /// children, or with another first child type, is left unchanged.
        /// </summary>
        private void RemoveCut(ElementNode node)
        {
            if (node.Nodes.Count > 0 && node.Nodes[0] is OperationNode)
            {
                node.Nodes.RemoveAt(0);
            }
        }

        /// <summary>
        /// Reads the Var8a settings and runs the shared Var8 pipeline. ProcessVar8aHor then joins
        /// the returned clone to the back.
        /// </summary>
        private void ProcessVar8a()
        {
            double number1 = settings.Var8a.Number1;
            string strPar1 = settings.Var8a.Str1;
            double number2 = settings.Var8a.Number2;
            string strPar2 = settings.Var8a.Str2;
            double number3 = settings.Var8a.Number3;
            string strPar3 = settings.Var8a.Str3;
            double number4 = settings.Var8a.Number4;
            string strPar4 = settings.Var8a.Str4;
            bool useAng = settings.Var8a.rb1;
            bool useOfDW = settings.Var8a.rb3;
            // Only rb1, rb3 and rb4 select the angle source here; their order of priority is set
            // in ProcessVar8Init.
            bool useOfW2 = settings.Var8a.rb4;

            // Prepare macro for processing
            ProcessVar8Init(mac, number1, strPar1, number2, strPar2, number3, strPar3, number4, strPar4, useAng, useOfDW, useOfW2,
                out ParFloat angPar, out ParFloat ofDPar);

            bool orientL = settings.Var8a.Orient1;

            // Process selected side to create proper miters
            ElementNode strDodSide = ProcessVar8SelectedSideMiter(mac, orientL, angPar, ofDPar);

            // Process hor
            ProcessVar8aHor(mac, strDodSide, angPar, ofDPar, orientL);
        }

        /// <summary>
        /// Here strDod is the clone made by ProcessVar8SelectedSideMiter, while strDodSide is the
        /// first right-side element found on the node.
        /// </summary>
        private static void ProcessVar8aHor(ElvoRix.MTpro.MTproMacro mac, ElementNode strDod, ParFloat angPar, ParFloat ofDPar, bool orientationLeft)
        {
            NodeObject node = mac.NodeData;
#pragma warning disable 612
            ElementNode back = node.GetElements(ElementTypes.Back).FirstOrDefault();
#pragma warning restore 612
            ElementNode mainSide = node.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode strDodSide = node.GetElements(ElementTypes.SideRight).FirstOrDefault();

            // Nothing is added unless both the clone and the back exist.
            if (strDod != null && back != null)
            {
                back.SetParametersParent();

                // The clone's cut is rotated -90 about X, and its OffY is the back's Y minus its
                // T, with each term indexed by the cut.
                CutNode cut = new CutNode();
                strDod.SetParametersParent();
                strDod.Nodes.Add(cut);
                cut.RotX.Value = -90;
                cut.OffY.AssignFormula(back.Y[cut] - back.T[cut]);

                // The back's cut is added before its formulas are assigned. The left orientation
                // uses Side 0 and starts from the left side's X; the other orientation uses Side 1
                // and starts from the right side's outer face, X + T.
                cut = new CutNode();
                cut.RotX.Value = -90;
                cut.RotZ.Value = 90;
                back.Nodes.Add(cut);

                if (orientationLeft)
                {
                    mainSide.SetParametersParent();
                    cut.Side.Value = 0;
                    cut.OffX.AssignFormula(mainSide.X[cut] +
                        RT.pk_nk_ang(ofDPar[cut] - strDod.T[cut], angPar[cut]) - RT.hip_nk_ang(strDod.T[cut], angPar[cut]));
                }
                else
                {
                    strDodSide.SetParametersParent();
                    cut.Side.Value = 1;
                    cut.OffX.AssignFormula(strDodSide.X[cut] + strDodSide.T[cut] -
                        RT.pk_nk_ang(ofDPar[cut] - back.T[cut], angPar[cut]) + RT.hip_nk_ang(strDod.T[cut], angPar[cut]));
                }
            }
        }

        /// <summary>
        /// Reads the Var8b settings and runs the shared Var8 pipeline. ProcessVar8bMiter then
        /// mitres the clone against the back instead of cutting it square.
        /// </summary>
        private void ProcessVar8b()
        {
            double number1 = settings.Var8b.Number1;
            string strPar1 = settings.Var8b.Str1;
            double number2 = settings.Var8b.Number2;
            string strPar2 = settings.Var8b.Str2;
            double number3 = settings.Var8b.Number3;
            string strPar3 = settings.Var8b.Str3;
            double number4 = settings.Var8b.Number4;
            string strPar4 = settings.Var8b.Str4;
            bool useAng = settings.Var8b.rb1;
            bool useOfDW = settings.Var8b.rb3;
            bool useOfW2 = settings.Var8b.rb4;

            // Prepare macro for processing
            ProcessVar8Init(mac, number1, strPar1, number2, strPar2, number3, strPar3, number4, strPar4, useAng, useOfDW, useOfW2,
                out ParFloat angPar, out ParFloat ofDPar);

            bool orientL = settings.Var8b.Orient1;

            // Process selected side to create proper miters
            ElementNode strDodSide = ProcessVar8SelectedSideMiter(mac, orientL, angPar, ofDPar);

            // Process hor
            ProcessVar8bMiter(mac, strDodSide, angPar, ofDPar, orientL);
        }

        /// <summary>
        /// Cuts the clone and the back with a matching pair of mitre cuts. It returns early when
        /// the clone or the back is missing.
        /// </summary>
        private static void ProcessVar8bMiter(ElvoRix.MTpro.MTproMacro mac, ElementNode strDod, ParFloat angPar, ParFloat ofDPar, bool orientationLeft)
        {
            NodeObject node = mac.NodeData;
            ElementNode back = node.GetElements(ElementTypes.Back).FirstOrDefault();
            ElementNode mainSide = node.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode strDodSide = node.GetElements(ElementTypes.SideRight).FirstOrDefault();

            if (strDod == null || back == null)
                return;

            back.SetParametersParent();
            mainSide?.SetParametersParent();
            strDodSide?.SetParametersParent();

            CutNode cut = new CutNode();
            cut.SetParametersParent();
            // The clone of the prepared cut is what goes into the tree, and cut is reassigned to
            // it, so every later formula targets the node actually held by strDod.
            cut = strDod.Nodes.Add(cut.Clone()) as CutNode;
            cut.RotY.Value = 90;

            if (orientationLeft)
            {
                // a1, a2 and the angle form a triangle; a3 follows from the law of cosines, and
                // wAng is the angle opposite a1. With a1 = a2 and an angle of 60 the triangle is
                // equilateral, so wAng = 60 and RotZ = 90 - 60 = 30.
                Formulizer a1 = RT.hip_nk_ang(back.T[cut], angPar[cut]);
                Formulizer a2 = RT.hip_nk_ang(strDod.T[cut], angPar[cut]);
                Formulizer a3 = Sqrt(a1 * a1 + a2 * a2 - a1 * a2 * Cos(angPar[cut]) * 2);
                Formulizer wAng = Func("acos", (a2 * a2 + a3 * a3 - a1 * a1) / (a2 * a3 * 2));

                cut.RotZ.AssignFormula(Formulizer.Of(90) - wAng);
                cut.Side.Value = 0;
                cut.OffX.AssignFormula(mainSide.X[cut] +
                    RT.pk_nk_ang(ofDPar[cut], angPar[cut]) - RT.hip_nk_ang(strDod.T[cut], angPar[cut]));

                // The back receives a copy of the clone's cut on the opposite Side, with its OffX
                // and RotZ formulas rebased from cut2 to the new cut.
                CutNode cut2 = cut;
                cut = back.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                cut.Side.Value = 1;
                cut.OffX.AssignFormula(cut2.OffX.WrapFormula().AdaptTo(cut2, cut));
                cut.RotZ.AssignFormula(cut2.RotZ.WrapFormula().AdaptTo(cut2, cut));
            }
            else
            {
                // Roles are swapped: a1 comes from the clone and a2 from the back. Equal sides at
                // 60 degrees give wAng = 60 and RotZ = -90 + 60 = -30.
                Formulizer a1 = RT.hip_nk_ang(strDod.T[cut], angPar[cut]);
                Formulizer a2 = RT.hip_nk_ang(back.T[cut], angPar[cut]);
                Formulizer a3 = Sqrt((a1 ^ 2) + (a2 ^ 2) - 2 * a1 * a2 * Cos(angPar[cut]));
                Formulizer wAng = Acos(((a2 ^ 2) + (a3 ^ 2) - (a1 ^ 2)) / (2 * a2 * a3));

                cut.RotZ.AssignFormula(Formulizer.Of(-90) + wAng);
                cut.Side.Value = 1;
                cut.OffX.AssignFormula(strDodSide.X[cut] + strDodSide.T[cut] -
                    RT.pk_nk_ang(ofDPar[cut], angPar[cut]) + RT.hip_nk_ang(strDod.T[cut], angPar[cut]));

                CutNode cut2 = cut;
                cut = back.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                cut.Side.Value = 0;
                cut.OffX.AssignFormula(cut2.OffX.WrapFormula().AdaptTo(cut2, cut));
                cut.RotZ.AssignFormula(cut2.RotZ.WrapFormula().AdaptTo(cut2, cut));
            }
        }

        /// <summary>
        /// Adds a cut rotated -90 about X at -ofD. Left orientation uses +angle at OffX 0; the
        /// other uses -angle at POSW.
        /// </summary>
        private static void InsertCutNode(bool orientationLeft, ParFloat angPar, ParFloat ofDPar, NodeObject nodeToCut)
        {
            CutNode cut = new CutNode();
            cut.RotX.Value = -90;
            nodeToCut.SetParametersParent();
            nodeToCut.Nodes.Add(cut);
            cut.OffY.AssignFormula(-ofDPar[cut]);
            if (orientationLeft)
            {
                cut.RotZ.AssignFormula(angPar[cut]);
                cut.OffX.Formula = "0";
            }
            else
            {
                cut.RotZ.AssignFormula(-angPar[cut]);
                cut.OffX.Formula = "POSW";
            }
        }

        /// <summary>
        /// Cuts top and bottom, clones the selected side into the same parent and mitres the clone
        /// against the original. Returns the clone for the variant-specific step.
        /// </summary>
        private static ElementNode ProcessVar8SelectedSideMiter(
            ElvoRix.MTpro.MTproMacro mac, bool orientationLeft, ParFloat parAng, ParFloat ofDPar)
        {
            // Process selected side
            NodeObject node = mac.NodeData;
#pragma warning disable 612
            ElementNode mainSide = node.GetElements(ElementTypes.SideLeft).FirstOrDefault();
#pragma warning restore 612
            ElementNode side2 = node.GetElements(ElementTypes.SideRight).FirstOrDefault();
            ElementNode top = node.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode bottom = node.GetElements(ElementTypes.Bottom).FirstOrDefault();
            ElementNode back2 = node.GetElements(ElementTypes.Back).FirstOrDefault();

            if (top != null)
                InsertCutNode(orientationLeft, parAng, ofDPar, top);
            if (bottom != null)
                InsertCutNode(orientationLeft, parAng, ofDPar, bottom);

            ElementNode strDod;

            if (orientationLeft)
            {
                mainSide.SetParametersParent();
                strDod = mainSide.Parent.Nodes.Add(mainSide.Clone()) as ElementNode;
                strDod.SetParametersParent();
                // The clone's width becomes ten times its own formula, and its children are
                // cleared so cuts copied from the original do not remain.
                strDod.W.AssignFormula(strDod.W.WrapFormula() * 10);
                strDod.Y.AssignFormula(-ofDPar[strDod]);
                strDod.Rz.AssignFormula(parAng[strDod] + 90);
                strDod.Nodes.Clear();
                CutNode cut = new CutNode();
                cut.SetParametersParent();
                cut = strDod.Nodes.Add(cut.Clone()) as CutNode;
                cut.RotY.Value = 90;

                // The triangle uses the complement of the angle: equal thicknesses at 30 degrees
                // give angBet = 60, an equilateral triangle and wAng = 60.
                Formulizer a1 = mainSide.T[cut] / Cos(parAng[cut]);
                Formulizer a2 = strDod.T[cut] / Cos(parAng[cut]);
                Formulizer angBet = Of(90) - parAng[cut];
                Formulizer a3 = Func("sqrt", a1 * a1 + a2 * a2 - a1 * a2 * Cos(angBet) * 2);
                Formulizer wAng = Func("acos", (a2 * a2 + a3 * a3 - a1 * a1) / (a2 * a3 * 2));

                cut.RotZ.AssignFormula(wAng);
                cut.Side.Value = 1;
                cut.OffX.AssignFormula(mainSide.X[cut]);
                cut.OffY.AssignFormula(strDod.Y[cut] + RT.hip_pk_ang(strDod.T[cut], parAng[cut]));

                // The original side gets a copy of the cut on the opposite Side, with OffX, OffY
                // and RotZ rebased from cut2 to the new cut.
                CutNode cut2 = cut;
                cut = mainSide.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                cut.Side.Value = 0;
                cut.OffX.AssignFormula(cut2.OffX.WrapFormula().AdaptTo(cut2, cut));
                cut.OffY.AssignFormula(cut2.OffY.WrapFormula().AdaptTo(cut2, cut));
                cut.RotZ.AssignFormula(cut2.RotZ.WrapFormula().AdaptTo(cut2, cut));
            }
            else
            {
                side2.SetParametersParent();
                strDod = side2.Parent.Nodes.Add(side2.Clone()) as ElementNode;
                strDod.Nodes.Clear();
                strDod.SetParametersParent();
                strDod.W.AssignFormula(strDod.W.WrapFormula() * 10);
                // The right-hand clone starts at the original side's outer face, X + T, and is
                // rotated by -angle - 90.
                strDod.X.AssignFormula(side2.X[strDod] + side2.T[strDod]);
                strDod.Y.AssignFormula(-ofDPar[strDod] + RT.hip_pk_ang(Of(strDod.T), parAng[strDod]));
                strDod.Rz.AssignFormula(-parAng[strDod] - 90);

                // Cut for miter
                CutNode cut = new CutNode();
                strDod.Nodes.Add(cut);
                cut.SetParametersParent();
                cut.RotY.Value = 90;

                Formulizer b1 = RT.hip_pk_ang(side2.T[cut], parAng[cut]);
                Formulizer b2 = RT.hip_pk_ang(strDod.T[cut], parAng[cut]);
                Formulizer angBet = Of(90) - parAng[cut];
                Formulizer b3 = Sqrt((b1 ^ 2) + (b2 ^ 2) - b1 * b2 * Cos(angBet) * 2);
                Formulizer wAng = Acos(((b2 ^ 2) + (b3 ^ 2) - (b1 ^ 2)) / (b2 * b3 * 2));

                cut.RotZ.AssignFormula(-wAng);
                cut.Side.Value = 0;
                cut.OffX.AssignFormula(side2.X[cut] + side2.T[cut]);
                cut.OffY.AssignFormula(strDod.Y[cut]);


                CutNode cut2 = cut;
                cut = side2.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                cut.Side.Value = 1;
                cut.OffX.AssignFormula(cut2.OffX.WrapFormula().AdaptTo(cut2, cut));
                cut.OffY.AssignFormula(cut2.OffY.WrapFormula().AdaptTo(cut2, cut));
                cut.RotZ.AssignFormula(cut2.RotZ.WrapFormula().AdaptTo(cut2, cut));
            }
            return strDod;
        }

        /// <summary>
        /// Adds the angle and depth-offset parameters in one of three modes and returns them. If no
        /// flag is set, both outputs stay null and only SetParametersParent runs.
        /// </summary>
        private static void ProcessVar8Init(ElvoRix.MTpro.MTproMacro mac, double ang, string angParName, double ofD, string ofDParName,
            double ofW, string ofWParName, double ofW2, string ofW2ParName,
            bool useAng, bool useOfDW, bool useOfW2,
            out ParFloat angPar, out ParFloat ofDPar)
        {
            NodeObject node = mac.NodeData;

            angPar = null;
            ofDPar = null;
            // The flags are tested in order, so useAng takes priority over useOfDW, which takes
            // priority over useOfW2.
            if (useAng)
            {
                angPar = new ParFloat(angParName, false, false, "", MtConvert.FormatUni(ang, 5));
                node.Parameters.Add(angPar);

                ofDPar = new ParFloat(ofDParName, false, false, "", MtConvert.FormatUni(ofD));
                node.Parameters.Add(ofDPar);
            }
            else if (useOfDW)
            {
                ParFloat parOfW = new ParFloat(ofWParName, false, false, "", MtConvert.FormatUni(ofW));
                node.Parameters.Add(parOfW);

                // The angle is stored as the formula atan(ofW / ofD) with the value "0". The
                // offset parameter it references is added right after it.
                angPar = new ParFloat(angParName, false, false, "atan([" + ofWParName + "]/[" + ofDParName + "])", "0");
                node.Parameters.Add(angPar);

                ofDPar = new ParFloat(ofDParName, false, false, "", MtConvert.FormatUni(ofD));
                node.Parameters.Add(ofDPar);
            }
            else if (useOfW2)
            {
                ParFloat parOfW2 = new ParFloat(ofW2ParName, false, false, "", MtConvert.FormatUni(ofW2));
                node.Parameters.Add(parOfW2);

                // Same as above, but the opposite side is the node width minus the second width
                // offset.
                angPar = new ParFloat(angParName, false, false, "atan(([W]-[" + ofW2ParName + "])/[" + ofDParName + "])", "0");
                node.Parameters.Add(angPar);

                ofDPar = new ParFloat(ofDParName, false, false, "", MtConvert.FormatUni(ofD));
                node.Parameters.Add(ofDPar);
            }
            node.SetParametersParent();
        }

        private void ProcessVar9a()
        {
            NodeObject node = mac.NodeData;
            double number1 = settings.Var9a.Number1;
            string strPar1 = settings.Var9a.Str1;
            bool useOfD = settings.Var9a.rb1;
            double number2 = settings.Var9a.Number2;
            string strPar2 = settings.Var9a.Str2;
            bool orientR = settings.Var9a.Orient1;
            bool orientL = settings.Var9a.Orient2;
            // Var9a and Var9b read the same settings shape and differ only in the final argument,
            // false here.
            ProcessVar9(mac, node, number1, strPar1, useOfD, number2, strPar2, orientR, orientL, false);
        }

        private void ProcessVar9b()
        {
            NodeObject node = mac.NodeData;
            double number1 = settings.Var9b.Number1;
            string strPar1 = settings.Var9b.Str1;
            bool useOfD = settings.Var9b.rb1;
            double number2 = settings.Var9b.Number2;
            string strPar2 = settings.Var9b.Str2;
            bool orientR = settings.Var9b.Orient1;
            bool orientL = settings.Var9b.Orient2;
            // The same call as ProcessVar9a, with the final argument true.
            ProcessVar9(mac, node, number1, strPar1, useOfD, number2, strPar2, orientR, orientL, true);
        }
    }
}
