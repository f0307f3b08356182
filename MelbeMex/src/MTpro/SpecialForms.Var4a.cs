/*
 * Turns the special-form settings of a position into parametric geometry. Angle and length
 * parameters are added to the position node. Cut nodes and extended size formulas are then
 * attached to its side, top, back, bottom, middle-side and front elements, so the slant follows
 * those parameters. ProcessVar3Regular_ tilts the top about the X axis from the Var3 settings.
 * ProcessVar4a cuts a vertical corner from the Var4a settings and clones fronts to cover the cut
 * face. Both read mac.NodeData and settings and write directly into the node tree.
 */
using System;
using System.Linq;
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    public partial class SpecialForms
    {
        /// <summary>
        /// Tilts the top. The angle parameter v1 is either a fixed value (e1) or derived from the
        /// height h stored in parameter v2.
        /// </summary>
        void ProcessVar3Regular_()
        {
            NodeObject nd = mac.NodeData;
            double a1 = settings.Var3.Number1;
            string v1 = settings.Var3.Str1;
            bool e1 = settings.Var3.rb1;
            double h = settings.Var3.Number2;
            string v2 = settings.Var3.Str2;
            bool o1 = settings.Var3.Orient1;
            bool o2 = settings.Var3.Orient2;
            if (e1)
            {
                // With a fixed angle the parameter gets an empty formula, so it holds only the
                // entered value.
                nd.Parameters.Add(new ParFloat(v1, false, false, "", a1.FormatUni(5)));
            }
            else
            {
                // Example: Height 800, h 600, Width 400 gives atan(200/400) = 26.56505 degrees,
                // formatted to five decimals as the initial value shown beside the formula.
                a1 = Math.Atan((mac.BasicInfo.Height - h) / mac.BasicInfo.Width).RadToDeg();
                nd.Parameters.Add(new ParFloat(v1, false, false, "atan(([H]-[" + v2 + "])/[D])", a1.FormatUni(5)));
                nd.Parameters.Add(new ParFloat(v2, false, false, "", h.FormatUni()));
            }
            NodeObject dn = nd;
            var left = dn.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            var right = nd.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var top = nd.GetElements(ElementTypes.Top).FirstOrDefault();
            var back = nd.GetElements(ElementTypes.Back).FirstOrDefault();
            // One template cut is built here and cloned into each side, so the sides get separate
            // copies. o1 negates the angle and adds an OffY of -POSD.
            CutNode cut = new CutNode();
            if (o1)
            {
                // Cut formulas here reference the angle with three leading dots, one more than the
                // element formulas further down that use two.
                cut.RotX.Formula = "-[..." + v1 + "]";
                cut.OffY.Formula = "-POSD";
            }
            else cut.RotX.Formula = "[..." + v1 + "]";
            // Places the cut at the element's Z plus its L.
            cut.OffZ.Formula = "[.Z]+[.L]";
            if (left != null)
                left.Nodes.Add(cut.Clone());
            if (right != null)
                right.Nodes.Add(cut.Clone());
            // The top gets two cuts, both with RotX 90. The first uses Side 1; the second is
            // offset by -POSD.
            if (top != null)
            {
                cut = new CutNode();
                cut = top.Nodes.Add(cut.Clone()) as CutNode;
                cut.RotX.Value = 90;
                if (o1)
                    cut.OffY.Formula = "[.Y]";
                if (o2)
                {
                    // This needs the back panel and takes a relative path from the cut to it. When
                    // o1 and o2 are both set, this OffY replaces the one set for o1.
                    var rel = TreeIO.GetRelPath(cut.FullPath, back.FullPath, true);
                    cut.OffY.Formula = "[" + rel + ".Y]-[" + rel + ".T]";
                }
                cut.Side.Value = 1;
                cut = new CutNode();
                cut = top.Nodes.Add(cut.Clone()) as CutNode;
                cut.RotX.Value = 90;
                cut.OffY.Formula = "-POSD";
                // The top's Z and W formulas are extended with += so their existing terms are
                // kept. W is then wrapped and divided by cos of the angle.
                if (o1)
                {
                    top.Rx.Formula = "-[.." + v1 + "]";
                    top.Z.Formula += "+[T]-(POSD+[Y])*tan([.." + v1 + "])-[T]/cos([.." + v1 + "])";
                    top.W.Formula += "+[T]*sin([.." + v1 + "])";
                    top.W.Formula = "(" + top.W.Formula + ")/cos([.." + v1 + "])";
                }
                // With both flags set, this Rx replaces the o1 one, while the Z and W terms from
                // both branches accumulate.
                if (o2)
                {
                    var rel = TreeIO.GetRelPath(top.FullPath, back.FullPath, true);
                    top.Rx.Formula = "[.." + v1 + "]";
                    top.Y.Formula += "+[T]*sin([.." + v1 + "])";
                    top.Z.Formula = top.Z.Formula + "+[T]-[T]*cos([.." + v1 + "])+([" + rel + ".Y]-[" + rel + ".T])*tan([.." + v1 + "])";
                    top.W.Formula += "+[T]*sin([.." + v1 + "])";
                    top.W.Formula = "(" + top.W.Formula + ")/cos([.." + v1 + "])";
                }
            }
            // Extends the back's length formula with tangent terms for each orientation set.
            if (back != null)
            {
                if (o1)
                    back.L.Formula += "-(POSD+[Y]-[T])*tan([..." + v1 + "])-[T]*tan([..." + v1 + "])";
                if (o2)
                    back.L.Formula += "+([Y]-[T])*tan([..." + v1 + "])";
            }
            // Any front whose height formula refers to the top's Z is rebound to the corpus top:
            // corpus Z plus H minus the front's own Z.
            var f = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (f != null)
                foreach (ComplexNode fr in f.Nodes)
                {
                    if (fr.H.Formula.Contains(top.Name + ".Z"))
                    {
                        var cor = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
                        if (cor != null)
                        {
                            var path = fr.RelPathTo(cor, true);
                            fr.H.Formula = "[" + path + ".Z]+[" + path + ".H]-[Z]";
                        }
                    }
                }

            foreach (var el in nd.GetElements(ElementTypes.MiddleSide))
            {
                // Middle sides ending within 30 units of the position height count as reaching the
                // top. Example: Z 18, L 770, Height 800 gives |788-800| = 12, which is at most 30,
                // so the element is changed.
                if (Math.Abs(el.Z.Value + el.L.Value - mac.BasicInfo.Height) <= 30)
                {
                    el.L.Formula = "POSH-[Z]";
                    // The added cut copies the top's rotation and offsets through a relative path,
                    // so it follows later changes to the top.
                    var topCut = el.Nodes.Add(new CutNode(), false) as CutNode;
                    var rel = topCut.RelPathTo(top, true);
                    topCut.RotX.Formula = "[" + rel + ".Rx]";
                    topCut.OffX.Formula = "[" + rel + ".X]";
                    topCut.OffY.Formula = "[" + rel + ".Y]";
                    topCut.OffZ.Formula = "[" + rel + ".Z]";
                }
            }
        }

        /// <summary>
        /// Cuts a vertical corner. ByLength, ByTratio and ByHeight are tested in that order to
        /// choose how the parameters are created. The lenId parameter holds the angle in degrees
        /// and offId holds the offset length.
        /// </summary>
        void ProcessVar4a(UndoNode specialForm)
        {
            NodeObject nd = mac.NodeData;
            double a1 = settings.Var4a.Number1;
            double a2 = settings.Var4a.Number2;
            double t = settings.Var4a.Number3;
            double h = settings.Var4a.Number4;
            bool o1 = settings.Var4a.Orient1;
            bool o2 = settings.Var4a.Orient2;
            bool ByLength = settings.Var4a.rb1;
            string lenId = settings.Var4a.Str1;
            string offId = settings.Var4a.Str2;
            bool ByTratio = settings.Var4a.rb3;
            string trn = settings.Var4a.Str3;
            bool ByHeight = settings.Var4a.rb4;
            string hid = settings.Var4a.Str4;
            if (ByLength)
            {
                nd.Parameters.Add(new ParFloat(lenId, false, false, "", a1.FormatUni(5)));
                nd.Parameters.Add(new ParFloat(offId, false, false, "", a2.FormatUni()));
            }
            else if (ByTratio)
            {
                // Example: t 100 and a2 100 give atan(1) = 45 degrees.
                a1 = Math.Atan(t / a2).RadToDeg();
                nd.Parameters.Add(new ParFloat(lenId, false, false, "atan([" + trn + "]/[" + offId + "])", a1.FormatUni(5)));
                nd.Parameters.Add(new ParFloat(offId, false, false, "", a2.FormatUni()));
                nd.Parameters.Add(new ParFloat(trn, false, false, "", t.FormatUni()));
            }
            else if (ByHeight)
            {
                // Example: Depth 600, h 200, Width 400 give atan(400/400) = 45 degrees.
                a1 = Math.Atan((mac.BasicInfo.Depth - h) / mac.BasicInfo.Width).RadToDeg();
                // The formula keeps the angle live; the computed value is only the initial display.
                nd.Parameters.Add(new ParFloat(lenId, false, false, "atan((POSD-[" + hid + "])/[" + offId + "])", a1.FormatUni(5)));
                nd.Parameters.Add(new ParFloat(offId, false, false, "", a2.FormatUni()));
                nd.Parameters.Add(new ParFloat(hid, false, false, "", h.FormatUni()));
            }
            NodeObject dn = nd;
            var left = dn.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            var right = nd.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var top = nd.GetElements(ElementTypes.Top).FirstOrDefault();
            var bot = nd.GetElements(ElementTypes.Bottom).FirstOrDefault();
            GetMask(top);
            // These parameters are later indexed by the node whose formula receives them, e.g.
            // length[mfr].
            var length = (nd.Parameters[offId] as ParFloat);
            var angle = (nd.Parameters[lenId] as ParFloat);
            nd.SetParametersParent();
            CutNode cut = new CutNode();
            cut.RotX.Formula = "90";
            cut.RotY.Formula = "0";
            // The template depends only on o1. The right side gets the same template, so when both
            // flags are set it uses the o1 form.
            if (o1)
            {
                cut.RotZ.Formula = "-[..." + lenId + "]";
                cut.OffX.Formula = "[..." + offId + "]";
            }
            else
            {
                cut.RotZ.Formula = "[..." + lenId + "]";
                cut.OffX.Formula = "POSW-[..." + offId + "]";
            }
            cut.OffY.Formula = "-POSD";
            if (left != null)
            {
                left.SetParametersParent();
                // The left side is cut only with o1, and its width shrinks by the offset, less
                // X+T, times tan of the angle.
                if (o1)
                {
                    left.Nodes.Add(cut.Clone());
                    left.W.Formula += "-([.." + offId + "]-([X]+[T]))*tan([.." + lenId + "])";
                }
            }
            if (right != null)
            {
                right.SetParametersParent();
                // The right side is cut only with o2, and its width shrinks by the offset, less T,
                // times tan of the angle.
                if (o2)
                {
                    right.Nodes.Add(cut.Clone());
                    right.W.Formula += "-([.." + offId + "]-[T])*tan([.." + lenId + "])";
                }
            }
            // The top and bottom get the cut whatever the orientation.
            if (top != null)
            {
                top.Nodes.Add(cut.Clone());
            }
            if (bot != null)
            {
                bot.Nodes.Add(cut.Clone());
            }
            var cmf = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (cmf != null)
            {
                // The count is read once, so clones appended to the parent during the loop are not
                // visited when that parent is cmf. Fronts the special form has already added are
                // skipped.
                for (int i = cmf.Nodes.Count, j = 0; j < i; j++)
                {
                    var fr = (cmf.Nodes[j] as ComplexNode);
                    if (specialForm.HasNodeBeenAdded(fr))
                        continue;
                    fr.SetParametersParent();
                    // A front with exactly two child nodes is handled as a double front.
                    bool isSeveral = fr.Nodes.Count == 2;
                    if (o1)
                    {
                        if (!isSeveral)
                        {
                            // The clone covers the cut face. Its ZRL and ZRD are zeroed, and its
                            // width is the hip_pk_ang result times 1.2.
                            var mfr = fr.Parent.Nodes.Add(fr.Clone()) as ComplexNode;
                            mfr.SetParameterValue("ZRL", 0d);
                            mfr.SetParameterValue("ZRD", 0d);
                            mfr.Y.AppendFormula(Formulizer.RT.nk_pk_ang(length[mfr], angle[mfr]));
                            mfr.W.AssignFormula(Formulizer.RT.hip_pk_ang(length[mfr], angle[mfr]) * 1.2);
                            (mfr.Nodes[0] as ComplexNode).Rz.AssignFormula(-angle[mfr.Nodes[0]]);
                            cut = mfr.FirstOrNull<ElementNode>(node => true).Nodes.Add(new CutNode()) as CutNode;
                            cut.RotX.Formula = "90";
                            cut.RotY.Formula = "0";
                            // Example: an angle of 30 gives RotZ = -15 + 90 = 75.
                            cut.RotZ.AssignFormula(-angle[cut] / 2 + 90);
                            cut.OffX.AssignFormula(length[cut]);
                            cut.OffY.Formula = "-POSD";
                            // The original front gets a copy of the same cut with Side 1.
                            fr.SetParameterValue("ZRL", 0d);
                            cut = fr.FirstOrNull<ElementNode>(node => true).Nodes.Add(cut.Clone()) as CutNode;
                            cut.Side.Value = 1;
                        }
                        else
                        {
                            // For a double front the clone drops its second child and uses a
                            // factor of 2.4. The original's ZRL is left unchanged here.
                            var mfr = fr.Parent.Nodes.Add(fr.Clone()) as ComplexNode;
                            mfr.Nodes.RemoveAt(1);
                            mfr.SetParameterValue("ZRL", 0d);
                            mfr.SetParameterValue("ZRD", 0d);
                            mfr.Y.AppendFormula(Formulizer.RT.nk_pk_ang(length[mfr], angle[mfr]));
                            mfr.W.AssignFormula(Formulizer.RT.hip_pk_ang(length[mfr], angle[mfr]) * 2.4);
                            (mfr.Nodes[0] as ComplexNode).Rz.AssignFormula(-angle[mfr.Nodes[0]]);
                            cut = mfr.FirstOrNull<ElementNode>(node => true).Nodes.Add(new CutNode()) as CutNode;
                            cut.RotX.Formula = "90";
                            cut.RotY.Formula = "0";
                            cut.RotZ.AssignFormula(-angle[cut] / 2 + 90);
                            cut.OffX.AssignFormula(length[cut]);
                            cut.OffY.Formula = "-POSD";
                            cut = fr.FirstOrNull<ElementNode>(node => true).Nodes.Add(cut.Clone()) as CutNode;
                            cut.Side.Value = 1;
                        }
                    }
                    // This branch clones fr after the o1 branch may have changed it, so with both
                    // flags set the clone inherits the o1 cut and the zeroed ZRL.
                    if (o2)
                    {
                        if (!isSeveral)
                        {
                            var mfr = fr.Parent.Nodes.Add(fr.Clone()) as ComplexNode;
                            mfr.SetParameterValue("ZRL", 0d);
                            mfr.SetParameterValue("ZRD", 0d);
                            mfr.X.AppendFormula(fr.W[mfr]);
                            // X is 0.2 of the length. Example: length 500 gives X = 100, so the
                            // original front's width later shrinks by 500 - 100 = 400.
                            var X = length[fr] * .2;
                            mfr.X.AppendFormula(-X);
                            // The clone's width is the hip_pk_ang result plus Plus (0.2 of the
                            // length). X and Y are pulled back by the components of Plus at the
                            // angle.
                            mfr.W.AssignFormula(Formulizer.RT.hip_pk_ang(length[mfr], angle[mfr]));
                            var Plus = length[mfr] * .2;
                            mfr.W.AppendFormula(Plus);
                            mfr.X.AppendFormula(-Formulizer.RT.pk_hip_ang(Plus, angle[mfr]));
                            mfr.Y.AppendFormula(-Formulizer.RT.nk_hip_ang(Plus, angle[mfr]));
                            (mfr.Nodes[0] as ComplexNode).Rz.AssignFormula(angle[mfr.Nodes[0]]);
                            cut = mfr.FirstOrNull<ElementNode>(node => true).Nodes.Add(new CutNode()) as CutNode;
                            cut.RotX.Formula = "90";
                            cut.RotY.Formula = "0";
                            cut.RotZ.AssignFormula(angle[cut] / 2 + 90);
                            // AdaptTo rebinds the X expression, built against fr, for use in the
                            // cut's formula.
                            cut.OffX.AssignFormula(fr.W[cut] - X.Clone().AdaptTo(fr, cut));
                            cut.OffY.Formula = "-POSD";
                            cut.Side.Value = 1;
                            // The original front loses its ZRD, is narrowed, and gets the cut with
                            // Side 0.
                            fr.SetParameterValue("ZRD", 0d);
                            fr.W.AppendFormula(-length[fr] + X);
                            cut = fr.FirstOrNull<ElementNode>(node => true).Nodes.Add(cut.Clone()) as CutNode;
                            cut.Side.Value = 0;
                        }
                        else
                        {
                            var mfr = fr.Parent.Nodes.Add(fr.Clone()) as ComplexNode;
                            // The names of the second child and its first grandchild are saved
                            // before removal. They are then given to the remaining child and
                            // grandchild, so the clone keeps them.
                            var by2Id = mfr.Nodes[1].Name;
                            var by3Id = mfr.Nodes[1].Nodes[0].Name;
                            mfr.Nodes.RemoveAt(1);
                            mfr.Nodes[0].Name = by2Id;
                            mfr.Nodes[0].Nodes[0].Name = by3Id;
                            mfr.SetParameterValue("ZRL", 0d);
                            mfr.SetParameterValue("ZRD", 0d);
                            mfr.SetParameterValue("ZRV", 0d);
                            // The clone starts at POSW minus the length. Its width is twice the
                            // hip_pk_ang result plus twice Plus.
                            mfr.X.AssignFormula(Formulizer.POSW() - length[mfr]);
                            mfr.W.AssignFormula(Formulizer.RT.hip_pk_ang(length[mfr], angle[mfr]) * 2);
                            var Plus = length[mfr] * .2;
                            mfr.W.AppendFormula(Plus * 2);
                            mfr.X.AppendFormula(-Formulizer.RT.pk_hip_ang(Plus, angle[mfr]));
                            mfr.Y.AppendFormula(-Formulizer.RT.nk_hip_ang(Plus, angle[mfr]));
                            (mfr.Nodes[0] as ComplexNode).Rz.AssignFormula(angle[mfr.Nodes[0]]);
                            cut = mfr.FirstOrNull<ElementNode>(node => true).Nodes.Add(new CutNode()) as CutNode;
                            cut.RotX.Formula = "90";
                            cut.RotY.Formula = "0";
                            cut.RotZ.AssignFormula(angle[cut] / 2 + 90);
                            cut.OffX.AssignFormula(Formulizer.POSW() - length[cut]);
                            cut.OffY.Formula = "-POSD";
                            cut.Side.Value = 1;
                            // For a double front the original's second ElementNode gets the cut,
                            // with Side 0.
                            cut = fr.NthOrNull<ElementNode>(node => true, 1).Nodes.Add(cut.Clone()) as CutNode;
                            cut.Side.Value = 0;
                        }
                    }
                }
            }
        }
    }
}
