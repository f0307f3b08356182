/*
 * Rewrites the formulas of a body's elements so that its top slopes at an angle. ProcessVar3
 * chooses a path from two tests: whether the top sits over the sides, and then whether GetVez
 * finds a second top piece. Each path first registers the angle parameter on the root, either as a
 * fixed value or as a formula built from height, a push value and depth. It then adds cut nodes to
 * the sides, tilts the top through Rx or Ry, and extends Z, W and L with tan, cos and sin terms of
 * that angle. Var2MiterStrop does the same for one rafter set between two neighbours and joins
 * them with mitre cuts. Formulas are extended with +=, so repeating a step repeats its terms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    public partial class SpecialForms
    {
        #region некоторые методы
        /// <summary>
        /// Tilts the rafter strop between strL and strD by the root angle parParameter parAng and
        /// lengthens it. It shifts X and Z as the flags allow and, when addCuts is set, adds the
        /// mitre cuts. Only the right-hand branch fills the returned list; the left branch and
        /// every run with addCuts false return null.
        /// </summary>
        List<CutNode> Var2MiterStrop(ElementNode strop,
            NodeObject root, bool orientationLeft, bool orientationRight,
            ElementNode strL, ElementNode strD, string parAng, bool updateX, bool updateZ, bool addCuts, bool posw = false)
        {
            // Parameter indexers such as T[cut] and ang[strop] are used below, so parents are set
            // first on all four nodes.
            strL.SetParametersParent();
            strD.SetParametersParent();
            strop.SetParametersParent();
            root.SetParametersParent();

            // The cast yields null if parAng is not a ParFloat, and ang is dereferenced
            // unconditionally afterwards.
            ParFloat ang = root.Parameters[parAng] as ParFloat;
            //нужна formulizer-формула длины стропила (высоты прорези, если двусторонняя прорезь)
            bool isStropLDepends = IsReferencing(strop, "L", strop, "X") || IsReferencing(strop, "L", strop, "Z");
            // stropL holds the extra length. When L refers to the rafter's own X or Z, it is taken
            // as the neighbour's thickness times 100. Otherwise it is the hip length over L at the
            // angle minus L itself.
            Formulizer stropL = null;
            if (isStropLDepends)
            {
                stropL = strL.T[strop] * 100d;
            }
            else
            {
                stropL = Formulizer.RT.hip_pk_ang(strop.L.WrapFormula(), ang[strop]) - strop.L.WrapFormula();
            }

            //корректируем длину
            strop.L.AssignFormula(strop.L + stropL);

            string pathRelL = TreeIO.GetRelPath(strop.FullPath, strL.FullPath, true);
            string pathRelD = TreeIO.GetRelPath(strop.FullPath, strD.FullPath, true);
            // The angle is rendered once as text, because several formulas below are assembled as
            // strings.
            string atext = ang[strop].str();
            List<CutNode> cuts = null;
            CutNode cut;
            if (orientationLeft)
            {
                // Left orientation rotates by minus the angle around Y.
                strop.Ry.Formula = "-" + atext;
                if (updateZ)
                {
                    if (posw)
                    {
                        strop.Z.Formula += "-POSW*tan(" + atext + ")";
                    }
                    else
                    {
                        // The string is built from strop.X.Formula before the updateX step below
                        // changes X, so Z uses the original X.
                        strop.Z.Formula += "+[T]-(POSW-(" + strop.X.Formula + "))*tan(" + atext + ")-[T]/cos(" + atext + ")";
                    }
                }
                if (updateX)
                {
                    // Moves X back by the horizontal share of the added length, so the lengthening
                    // grows toward the lower end.
                    strop.X.AssignFormula(strop.X - Formulizer.RT.pk_hip_ang(stropL, ang[strop]));
                }
                if (updateZ && !posw)
                {
                    strop.Z.AssignFormula(strop.Z - Formulizer.RT.nk_hip_ang(stropL, ang[strop]));
                }

                //~~ врезки
                if (!addCuts) return null;
                // First cut, on the rafter itself. The returned node from Nodes.Add is the one
                // configured, not the local instance.
                cut = new CutNode();
                cut = strop.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                // Treats the neighbour's thickness and the rafter's thickness, each stretched by
                // 1/cos(angle), as two triangle sides enclosing 90 minus the angle. The law of
                // cosines gives the third side (pythy) and alpha, the angle opposite rightEdge.
                // Example: angle 30 and both thicknesses 20 give sides of about 23.09 each and
                // gamma 60. That triangle is equilateral, so alpha is 60 and RotY is 30.
                var rightEdge = strL.T[cut] / Formulizer.Cos(ang[cut]);
                var stropW = strop.T[cut] / Formulizer.Cos(ang[cut]);
                var gamma = Formulizer.Of(90) - ang[cut];
                var pythy = Formulizer.Sqrt(rightEdge * rightEdge + stropW * stropW - rightEdge * stropW * Formulizer.Cos(gamma) * 2);
                var alpha = Formulizer.Acos((stropW * stropW + pythy * pythy - rightEdge * rightEdge) / (stropW * pythy * 2));
                cut.RotY.AssignFormula(Formulizer.Of(90) - alpha);
                cut.Side.Value = 1;
                // The cut starts on strL's outer face, at X plus thickness.
                cut.OffX.AssignFormula(strL.X[cut] + strL.T[cut]);
                cut.OffZ.AssignFormula(strop.Z[cut] + Formulizer.RT.nk_hip_ang(stropL.AdaptTo(strop, cut), ang[cut]));
                CutNode ldstr = cut;

                // Mirror cut on strL. It copies OffX, OffZ and RotY from the rafter's cut, rebased
                // to the new node with AdaptTo, and uses the opposite side (0).
                cut = strL.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                cut.Side.Value = 0;
                cut.OffX.AssignFormula(ldstr.OffX.WrapFormula().AdaptTo(ldstr, cut));
                cut.OffZ.AssignFormula(ldstr.OffZ.WrapFormula().AdaptTo(ldstr, cut));
                cut.RotY.AssignFormula(ldstr.RotY.WrapFormula().AdaptTo(ldstr, cut));

                // Third cut is square (RotY 90) and placed at strD's X.
                cut = new CutNode();
                cut = strop.Nodes.Add(cut.Clone()) as CutNode;
                cut.RotY.Value = 90;
                cut.OffX.Formula = "[" + TreeIO.GetRelPath(cut.FullPath, strD.FullPath, true) + ".X]";
            }
            else if (orientationRight)
            {
                // Right orientation uses a positive Y rotation.
                strop.Ry.Formula = atext;
                // The Z formula is captured before any update, because the first cut's OffZ below
                // is measured from the unmodified start.
                Formulizer stropStartZ = strop.Z.WrapFormula();
                string stropDim = "[T]";
                // When Ks equals 2 the rafter's W is used as its cross dimension instead of T.
                if (strop.Ks.Value == 2) stropDim = "[W]";
                if (updateZ && !posw)
                    strop.Z.Formula += "+" + stropDim + "-" + stropDim + "*cos(" + atext + ")-(" + strop.X.Formula + ")*tan(" + atext + ")";
                // The X edit runs after the Z edit, which already read the unmodified X formula.
                if (updateX) strop.X.Formula += "-" + stropDim + "*sin(" + atext + ")";
                if (updateX)
                {
                    strop.X.AssignFormula(strop.X - Formulizer.RT.pk_hip_ang(stropL, ang[strop]));
                }
                if (updateZ && !posw)
                {
                    // The right branch adds the vertical share of the extra length, where the left
                    // branch subtracts it.
                    strop.Z.AssignFormula(strop.Z + Formulizer.RT.nk_hip_ang(stropL, ang[strop]));
                }

                //~~ врезки
                if (!addCuts) return null;
                cut = new CutNode();
                cut = strop.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                // Same triangle as the left branch, using strD's thickness. RotY is then -90 plus
                // alpha, mirroring the left side's 90 minus alpha.
                var leftEdge = strD.T[cut] / Formulizer.Cos(ang[cut]);
                var stropW = strop.T[cut] / Formulizer.Cos(ang[cut]);
                var gamma = Formulizer.Of(90) - ang[cut];
                var pythy = Formulizer.Sqrt(leftEdge * leftEdge + stropW * stropW - leftEdge * stropW * Formulizer.Cos(gamma) * 2);
                var alpha = Formulizer.Acos((stropW * stropW + pythy * pythy - leftEdge * leftEdge) / (stropW * pythy * 2));
                cut.RotY.AssignFormula(Formulizer.Of(-90) + alpha);
                cut.Side.Value = 1;
                cut.OffX.AssignFormula(strD.X[cut]);
                // OffZ starts at the rafter's original bottom plus its thickness. It drops by the
                // rise over the horizontal gap between strD and strL, and by the hip length of the
                // thickness.
                cut.OffZ.AssignFormula(stropStartZ.AdaptTo(strop, cut)
                    + strop.T[cut]
                    - Formulizer.RT.nk_pk_ang(strD.X[cut] - strL.X[cut], ang[cut]) - Formulizer.RT.hip_pk_ang(strop.T[cut], ang[cut]));
                cuts = new List<CutNode>();
                cuts.Add(cut);
                CutNode ldstr = cut;

                // The matching cut on strD is built the same way as on the left, but it is not
                // added to the returned list.
                cut = strD.Nodes.Add(cut.Clone()) as CutNode;
                cut.SetParametersParent();
                cut.Side.Value = 0;
                cut.OffX.AssignFormula(ldstr.OffX.WrapFormula().AdaptTo(ldstr, cut));
                cut.OffZ.AssignFormula(ldstr.OffZ.WrapFormula().AdaptTo(ldstr, cut));
                cut.RotY.AssignFormula(ldstr.RotY.WrapFormula().AdaptTo(ldstr, cut));

                cut = new CutNode();
                cut = strop.Nodes.Add(cut.Clone()) as CutNode;
                // pathRelL is recomputed from the new cut, because the earlier value was relative
                // to the rafter.
                pathRelL = TreeIO.GetRelPath(cut.FullPath, strL.FullPath, true);
                cut.RotY.Value = 90;
                // The square end cut sits on strL's far face (X plus T) and is the second entry of
                // the returned list.
                cut.OffX.Formula = "[" + pathRelL + ".X]+[" + pathRelL + ".T]";
                cut.Side.Value = 1;
                cuts.Add(cut);
            }
            return cuts;
        }
        #endregion

        /// <summary>
        /// Chooses the top-over-sides handler or the regular one; exactly one runs.
        /// </summary>
        void ProcessVar3()
        {
            NodeObject root = mac.NodeData;

            #region определяем тип выбранного окна - боковые или верхняя врезка

            bool isOverside = IsTopOverSides(root);

            #endregion

            if (isOverside)
            {
                ProcessVar3Top();
                return;
            }

            ProcessVar3Regular();
        }
        /// <summary>
        /// Handles a top that rests over the sides. It registers the angle, trims the sides, tilts
        /// the top toward front or back, and then corrects the back panel, front overlays and
        /// touching partitions.
        /// </summary>
        void ProcessVar3Top()
        {
            #region исходные данные
            NodeObject root = mac.NodeData;
            double precalcAng = settings.Var3.Number1;
            string parAng = settings.Var3.Str1;
            bool IsRadio1 = settings.Var3.rb1;
            double push = settings.Var3.Number2;
            string parZ = settings.Var3.Str2;
            bool orientationFront = settings.Var3.Orient1;
            bool orientationBack = settings.Var3.Orient2;

            #region предварительные расчеты
            // rb1 stores the given angle as a plain value with no formula.
            if (IsRadio1)
            {
                root.Parameters.Add(new ParFloat(parAng, false, false, "", MtConvert.FormatUni(precalcAng, 5)));
            }
            else
            {
                // Otherwise the angle is the arctangent of (height minus push) over width,
                // converted to degrees. For example, height 2400, push 1600 and width 800 give
                // atan(1) = 45. The stored formula recomputes it from [H], [parZ] and [D], and
                // parZ is added holding push.
                precalcAng = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - push) / mac.BasicInfo.Width));
                root.Parameters.Add(new ParFloat(parAng, false, false, "atan(([H]-[" + parZ + "])/[D])", MtConvert.FormatUni(precalcAng, 5)));
                root.Parameters.Add(new ParFloat(parZ, false, false, "", MtConvert.FormatUni(push)));
            }
            #endregion

            #endregion

            #region определяем вершину, левую и правую боковины, заднюю стенку
            // third is the root under another name.
            NodeObject third = root;
            ElementNode stropLeft = third.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode stropRight = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
            ElementNode hrbet = root.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode back = root.GetElements(ElementTypes.Back).FirstOrDefault();
            #endregion

            ParFloat ang = root.Parameters[parAng] as ParFloat;
            root.SetParametersParent();
            IsTopOverSides(root);

            //-----textures
            CutNode cut = new CutNode();
            if (orientationFront)
            {
                cut.RotX.Formula = "-[..." + parAng + "]";
                cut.OffY.Formula = "-POSD";
            }
            else
            {
                cut.RotX.Formula = "[..." + parAng + "]";
            }
            cut.OffZ.Formula = "[.Z]+[.L]";

            if (hrbet != null)
            {
                hrbet.SetParametersParent();
                if (stropLeft != null || stropRight != null)
                {
                    // The template gets a parent before its OffZ is rebuilt with T[cut] and
                    // ang[cut]. The left side is used when both exist, and both clones share the
                    // result.
                    cut.Parent = stropLeft ?? stropRight;
                    // Lowers the cut by the top panel's hip thickness minus its plain thickness.
                    cut.OffZ.AssignFormula(cut.OffZ.WrapFormula() - (Formulizer.RT.hip_pk_ang(hrbet.T[cut], ang[cut]) - hrbet.T[cut]));
                }
            }

            if (stropLeft != null) stropLeft.Nodes.Add(cut.Clone());
            if (stropRight != null) stropRight.Nodes.Add(cut.Clone());

            #region обработка верхней панели
            if (hrbet != null)
            {
                // Top panel gets two square cuts. The first has OffY set by orientation on side 1;
                // the second is at -POSD.
                EnableRwb(hrbet);

                cut = new CutNode();
                cut = hrbet.Nodes.Add(cut.Clone()) as CutNode;
                cut.RotX.Value = 90;
                if (orientationFront)
                {
                    cut.OffY.Formula = "[.Y]";
                }
                if (orientationBack)
                {
                    cut.OffY.Value = 0;
                }
                cut.Side.Value = 1;

                cut = new CutNode();
                cut = hrbet.Nodes.Add(cut.Clone()) as CutNode;
                cut.RotX.Value = 90;
                cut.OffY.Formula = "-POSD";

                if (orientationFront)
                {
                    hrbet.Rx.Formula = "-[.." + parAng + "]";
                    // Front tilt drops Z by the run from POSD+Y. W grows by T*sin, and that whole
                    // sum is divided by cos. Example: W 600, T 18 and angle 30 give (600+9)/0.866,
                    // about 703.
                    hrbet.Z.Formula += "+[T]-(POSD+[Y])*tan([.." + parAng + "])-[T]/cos([.." + parAng + "])";
                    hrbet.W.Formula += "+[T]*sin([.." + parAng + "])";
                    hrbet.W.Formula = "(" + hrbet.W.Formula + ")/cos([.." + parAng + "])";
                }
                if (orientationBack)
                {
                    if (back != null) TreeIO.GetRelPath(hrbet.FullPath, back.FullPath, true);
                    hrbet.Rx.Formula = "[.." + parAng + "]";
                    // Back tilt shifts Y and Z by the panel thickness projected at the angle,
                    // instead of appending a Z string.
                    hrbet.Y.AssignFormula(hrbet.Y.WrapFormula() + Formulizer.RT.nk_hip_ang(hrbet.T[null], ang[hrbet]));
                    hrbet.Z.AssignFormula(hrbet.Z.WrapFormula() + hrbet.T[null] - Formulizer.RT.pk_hip_ang(hrbet.T[null], ang[hrbet]));
                    hrbet.W.Formula += "+[T]*sin([.." + parAng + "])";
                    hrbet.W.Formula = "(" + hrbet.W.Formula + ")/cos([.." + parAng + "])";
                }
            }
            #endregion

            if (back != null)
            {
                if (orientationFront)
                {
                    // The back panel's length loses the rise over the depth in front of it plus a
                    // thickness term for front tilt. It gains the rise over Y minus T for back
                    // tilt.
                    back.L.Formula += "-(POSD+[Y]-[T])*tan([..." + parAng + "])-[T]*tan([..." + parAng + "])";
                }
                if (orientationBack)
                {
                    back.L.Formula += "+([Y]-[T])*tan([..." + parAng + "])";
                }
            }

            #region обработка накладок фасада
            ComplexNode common = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (common != null)
            {
                // Front overlays whose height refers to the top's Z are rebound to end at the
                // corpus top (Z+H) minus their own Z. The top has moved, so they no longer follow
                // it.
                foreach (ComplexNode node in common.Nodes)
                {
                    if (node.H.Formula.Contains(hrbet.Name + ".Z"))
                    {
                        ComplexNode corpus = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
                        if (corpus != null)
                        {
                            string path = node.RelPathTo(corpus, true);
                            node.H.Formula = "[" + path + ".Z]+[" + path + ".H]-[Z]";
                        }
                    }
                }
            }
            #endregion

            #region обработка поперечных перегородок
            foreach (var wall in root.GetElements(ElementTypes.MiddleSide))
            {
                //если касается потолка
                if (Math.Abs(wall.Z.Value + wall.L.Value - mac.BasicInfo.Height) <= 30)
                {
                    wall.L.Formula = "POSH-[Z]";
                    var w_cut = wall.Nodes.Add(new CutNode()) as CutNode;
                    string rpath = w_cut.RelPathTo(hrbet, true);
                    w_cut.RotX.Formula = "[" + rpath + ".Rx]";
                    w_cut.OffX.Formula = "[" + rpath + ".X]";
                    w_cut.OffY.Formula = "[" + rpath + ".Y]";
                    w_cut.OffZ.Formula = "[" + rpath + ".Z]";
                }
            }
            #endregion
        }
        /// <summary>
        /// With no extra top piece found by GetVez, control goes to ProcessVar3Regular_ instead.
        /// </summary>
        void ProcessVar3Regular()
        {
            NodeObject root = mac.NodeData;
            ElementNode top = root.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode vez = GetVez(root, top);

            if (vez != null)
            {
                ProcessVar3Vez();
                return;
            }

            ProcessVar3Regular_();
        }
        /// <summary>
        /// Like ProcessVar3Top, but the sides get no thickness correction and both the top and the
        /// extra piece are reshaped by ProcessVar3VezStrop.
        /// </summary>
        void ProcessVar3Vez()
        {
            #region исходные данные
            NodeObject root = mac.NodeData;
            double precalcAng = settings.Var3.Number1;
            string parAng = settings.Var3.Str1;
            bool IsRadio1 = settings.Var3.rb1;
            double push = settings.Var3.Number2;
            string parZ = settings.Var3.Str2;
            bool orientationFront = settings.Var3.Orient1;
            bool orientationBack = settings.Var3.Orient2;
            
            #region предварительные расчеты
            if (IsRadio1)
            {
                root.Parameters.Add(new ParFloat(parAng, false, false, "", MtConvert.FormatUni(precalcAng, 5)));
            }
            else
            {
                precalcAng = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - push) / mac.BasicInfo.Width));
                root.Parameters.Add(new ParFloat(parAng, false, false, "atan(([H]-[" + parZ + "])/[D])", MtConvert.FormatUni(precalcAng, 5)));
                root.Parameters.Add(new ParFloat(parZ, false, false, "", MtConvert.FormatUni(push)));
            }
            #endregion

            #endregion

            #region определяем вершину, левую и правую боковины
            NodeObject third = root;
            ElementNode stropLeft = third.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode stropRight = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
            ElementNode back = root.GetElements(ElementTypes.Back).FirstOrDefault();
            ElementNode hrbet = root.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode vez = GetVez(root, hrbet);
            #endregion

            //-----textures
            CutNode cut = new CutNode();
            if (orientationFront)
            {
                cut.RotX.Formula = "-[..." + parAng + "]";
                cut.OffY.Formula = "-POSD";
            }
            else
            {
                cut.RotX.Formula = "[..." + parAng + "]";
            }
            cut.OffZ.Formula = "[.Z]+[.L]";

            if (stropLeft != null) stropLeft.Nodes.Add(cut.Clone());
            if (stropRight != null) stropRight.Nodes.Add(cut.Clone());

            if (hrbet != null)
            {
                // Arguments bind by position. Orient2 reaches the callee's orientationFront,
                // Orient1 reaches its orientationBack, and back is passed as its hrbet. The top
                // gets the extra piece's Z, rebased to itself, as manualZ.
                ProcessVar3VezStrop(hrbet, back, orientationBack, orientationFront, parAng, vez != null ? (vez.Z.WrapFormula().AdaptTo(vez, hrbet)) : null );
            }

            if (vez != null)
            {
                // The extra piece itself gets null, so its Z is extended by string instead.
                ProcessVar3VezStrop(vez, back, orientationBack, orientationFront, parAng, null);
            }

            if (back != null)
            {
                if (orientationFront)
                {
                    back.L.Formula += "-(POSD+[Y]-[T])*tan([..." + parAng + "])-[T]*tan([..." + parAng + "])";
                }
                if (orientationBack)
                {
                    back.L.Formula += "+([Y]-[T])*tan([..." + parAng + "])";
                }
            }

            #region обработка накладок фасада
            ComplexNode common = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (common != null)
            {
                foreach (ComplexNode node in common.Nodes)
                {
                    // hrbet is dereferenced here whenever the Fronts group has nodes.
                    if (node.H.Formula.Contains(hrbet.Name + ".Z"))
                    {
                        ComplexNode corpus = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
                        if (corpus != null)
                        {
                            string path = node.RelPathTo(corpus, true);
                            node.H.Formula = "[" + path + ".Z]+[" + path + ".H]-[Z]";
                        }
                    }
                }
            }
            #endregion

            #region обработка поперечных перегородок
            foreach (var wall in root.GetElements(ElementTypes.MiddleSide))
            {
                //если касается потолка
                if (Math.Abs(wall.Z.Value + wall.L.Value - mac.BasicInfo.Height) <= 30)
                {
                    wall.L.Formula = "POSH-[Z]";
                    var w_cut = wall.Nodes.Add(new CutNode()) as CutNode;
                    string rpath = w_cut.RelPathTo(hrbet, true);
                    w_cut.RotX.Formula = "[" + rpath + ".Rx]";
                    w_cut.OffX.Formula = "[" + rpath + ".X]";
                    w_cut.OffY.Formula = "[" + rpath + ".Y]";
                    w_cut.OffZ.Formula = "[" + rpath + ".Z]";
                }
            }
            #endregion
        }
        /// <summary>
        /// Adds two square cuts to strop and tilts it by the root angle, with the direction chosen
        /// by the two flags. A non-null manualZ replaces strop's Z with a formula anchored on that
        /// value; otherwise Z is extended as a string.
        /// </summary>
        void ProcessVar3VezStrop(ElementNode strop, ElementNode hrbet, bool orientationFront, bool orientationBack, string parAng, Formulizer manualZ)
        {
            #region обработка переднего стропила

            CutNode cut = new CutNode();
            cut = strop.Nodes.Add(cut.Clone()) as CutNode;
            cut.RotX.Value = 90;

            if (orientationBack)
            {
                cut.OffY.Formula = "[.Y]";
            }
            if (orientationFront)
            {
                var hrbetPath = TreeIO.GetRelPath(cut.FullPath, hrbet.FullPath, true);
                // This offset reads hrbet's Y and T, so hrbet must be non-null whenever
                // orientationFront is set.
                cut.OffY.Formula = "[" + hrbetPath + ".Y]-[" + hrbetPath + ".T]";
            }
            cut.Side.Value = 1;
            // ReferenceEquals tests for null without going through any operator overload on
            // Formulizer.
            if (!ReferenceEquals(manualZ, null))
            {
                if (orientationBack)
                {
                    // With a fixed Z and the back flag set, the first cut is kept but switched off
                    // (Act 0).
                    cut.Act.Value = 0;
                }
            }

            #endregion

            cut = new CutNode();
            cut = strop.Nodes.Add(cut.Clone()) as CutNode;
            cut.RotX.Value = 90;
            cut.OffY.Formula = "-POSD";

            #region текстурирование переднего стропила
            // The angle is read from strop's root and parents are set so that param[strop] and
            // T[null] can resolve.
            ParFloat param = strop.Root.Parameters[parAng] as ParFloat;
            strop.Root.SetParametersParent();
            strop.SetParametersParent();
            if (hrbet != null) hrbet.SetParametersParent();

            if (orientationBack)
            {
                strop.Rx.Formula = "-[.." + parAng + "]";

                if (!ReferenceEquals(manualZ, null))
                {
                    // Z becomes manualZ minus the rise over POSD plus Y. It then gains T minus the
                    // hip length of T, as in the string form below.
                    strop.Z.AssignFormula(manualZ - Formulizer.RT.nk_pk_ang(Formulizer.Of("POSD") + strop.Y[null], param[strop]));
                    strop.Z.AppendFormula(strop.T[null] - Formulizer.RT.hip_pk_ang(strop.T[null], param[strop]));
                }
                else
                {
                    strop.Z.Formula += "+[T]-(POSD+[Y])*tan([.." + parAng + "])-[T]/cos([.." + parAng + "])";
                }
                strop.W.Formula += "+[T]*sin([.." + parAng + "])";
                strop.W.Formula = "(" + strop.W.Formula + ")/cos([.." + parAng + "])";
            }

            if (orientationFront)
            {
                var hrbetPath = TreeIO.GetRelPath(strop.FullPath, hrbet.FullPath, true);
                strop.Rx.Formula = "[.." + parAng + "]";
                // Y is extended before the Z formula reads strop.Y, so Z uses the adjusted Y.
                strop.Y.Formula += "+[T]*sin([.." + parAng + "])";

                if (!ReferenceEquals(manualZ, null))
                {
                    // The rise is taken over the gap between the parent's Y and strop's Y.
                    strop.Z.AssignFormula(manualZ - Formulizer.RT.nk_pk_ang(strop.Parent.Parameters["Y"][strop] - strop.Y[null], param[strop]));
                    strop.Z.AppendFormula(strop.T[null] - Formulizer.RT.hip_pk_ang(strop.T[null], param[strop]));
                }
                else
                {
                    strop.Z.Formula += "+[T]-[T]*cos([.." + parAng + "])+([" + hrbetPath + ".Y]-[" + hrbetPath + ".T])*tan([.." + parAng + "])";
                }
                // Width is widened and divided by cos the same way for both directions.
                strop.W.Formula += "+[T]*sin([.." + parAng + "])";
                strop.W.Formula = "(" + strop.W.Formula + ")/cos([.." + parAng + "])";
            }

            #endregion
        }
    }
}
