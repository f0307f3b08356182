/*
 * Rebuilds the node tree under mac.NodeData for two special cabinet variants by adding parameters,
 * cut nodes, cuboids and formula strings to the elements found there. ProcessVar11 tilts the
 * bottom by an angle parameter, which is either a fixed value or derived from height, width and a
 * second parameter. It then cuts the sides, bottom, top, back, fronts and middle sides along that
 * plane and corrects their lengths and positions with Formulizer expressions. ProcessVarI1 adds
 * two size parameters and can split the left and/or right side into a cloned strip plus a new
 * "Hrb" cuboid. It then cuts matching openings into the top, bottom and shelves. Both methods read
 * their inputs from settings, act only on the first element of each type that GetElements returns,
 * and write cross-node references as bracketed relative paths built with TreeIO.GetRelPath or
 * RelPathTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Klasa korisnih funkcija za specijalne ormane.
    /// </summary>
    public partial class SpecialForms
    {
        /// <summary>
        /// Obrađuje specijalni orman sa kosim dnom.
        /// </summary>
        private void ProcessVar11()
        {
            // Str1 names the angle parameter and Str2 the second parameter; rb1 chooses between a
            // fixed angle (Number1) and one derived from Number2.
            NodeObject root = mac.NodeData;
            double var1val1 = settings.Var11.Number1;
            string var1par1 = settings.Var11.Str1;
            bool var1rb1 = settings.Var11.rb1;
            double var1val2 = settings.Var11.Number2;
            string var1par2 = settings.Var11.Str2;
            bool var1orient2 = settings.Var11.Orient2;

            // With rb1 set, the angle is stored as a plain value with five decimals and no
            // formula, and no Str2 parameter is added in this branch.
            if (var1rb1)
            {
                root.Parameters.Add(new ParFloat(var1par1, false, false, "",
                    var1val1.FormatUni(5)));
            }
            else
            {
                //  atan((h-e)/w)
                var1val1 = Math.Atan((mac.BasicInfo.Height - var1val2)/
                    mac.BasicInfo.Width).RadToDeg();
                // The stored formula ties the angle to [H], [W] and the Str2 parameter; e.g.
                // Height 720, Number2 120 and Width 600 give atan(600/600) = 45°.
                root.Parameters.Add(new ParFloat(
                    var1par1, false, false, "atan(([H]-[" + var1par2 + "])/[W])",
                    var1val1.FormatUni(5)));
                // The second parameter gets Number2 with default formatting; the angle formula
                // above refers to it by its Str2 name.
                root.Parameters.Add(new ParFloat(
                    var1par2, false, false, "", var1val2.FormatUni()));
            }

            NodeObject nr = root;

            // Only the first element of each type is used, and each may be null. horSide holds the
            // SideLeft element and dSide holds the SideRight element.
            ElementNode horSide = nr.GetElements(new ElementTypes[] { ElementTypes.SideLeft }).FirstOrDefault();
            ElementNode dSide = root.GetElements(new ElementTypes[] { ElementTypes.SideRight }).FirstOrDefault();
            ElementNode bottom = root.GetElements(new ElementTypes[] { ElementTypes.Bottom }).FirstOrDefault();
            ElementNode back = root.GetElements(new ElementTypes[] { ElementTypes.Back }).FirstOrDefault();
            ElementNode top = root.GetElements(new ElementTypes[] { ElementTypes.Top }).FirstOrDefault();
            // Indexing these parameters with a node (e.g. ang[cnST]) yields Formulizer terms that
            // are used in the formulas below.
            ParFloat ang = root.Parameters[var1par1] as ParFloat;
            ParFloat pom = root.Parameters[var1par2] as ParFloat;

            // This cut is a template; it is configured once here and then cloned into both sides.
            CutNode cnST = new CutNode();
            cnST.Side.Value = 1;
            root.SetParametersParent();
            bool breakTop = IsTopOverSides(root);
            bool breakBottom = IsBottomBelowSides(root);

            // pomNolaEle is true only when the angle is derived and Number2 is 0, so the derived
            // angle is atan(H/W). It enables the side activation formulas and the extra bottom and
            // top cuts further down.
            bool pomNolaEle = !var1rb1 && var1val2 == 0;

            // Orient2 mirrors the slope: the rotation reference to the angle parameter is negated
            // and the cut is anchored at X 0 instead of POSW.
            if (var1orient2)
            {
                cnST.RotY.Formula = "-[..." + var1par1 + "]";
                cnST.OffX.Formula = "0";
            }
            else
            {
                cnST.RotY.Formula = "[..." + var1par1 + "]";
                cnST.OffX.Formula = "POSW";
            }
            // When breakBottom holds and a bottom exists, the template is briefly parented to the
            // left side so that bottom.T[cnST] and ang[cnST] resolve from there. OffZ is then set
            // from the bottom thickness and the angle. With breakBottom but no bottom, OffZ keeps
            // the CutNode default.
            if (breakBottom)
            {
                if (bottom != null)
                {
                    cnST.Parent = horSide;
                    cnST.SetParametersParent();
                    bottom.SetParametersParent();
                    cnST.OffZ.AssignFormula(
                        Formulizer.RT.hip_pk_ang(bottom.T[cnST], ang[cnST]));
                }
            }
            else
            {
                // With the bottom inside the sides, the cut plane starts at Z 0.
                cnST.OffZ.Value = 0;
            }
            // The side gets a clone, so the same template can also be added to the right side.
            if (horSide != null)
            {
                horSide.SetParametersParent();
                horSide.Nodes.Add(cnST.Clone(), false);

                // In the non-mirrored orientation with pomNolaEle, the left side is active only
                // while the Str2 parameter, taken relative to the right side, is positive. The
                // mirrored orientation applies the same rule to the right side below.
                if (!var1orient2)
                {
                    if (pomNolaEle) 
                        horSide.Act.AssignFormula(pom[dSide] > 0);
                }
            }

            // ********** desna bocna ploča
            if (dSide != null)
            {
                dSide.SetParametersParent();
                dSide.Nodes.Add(cnST.Clone(), false);
                if (var1orient2)
                {
                    if (pomNolaEle) 
                        dSide.Act.AssignFormula(pom[dSide] > 0);
                }
            }

            // ********** dno
            if (bottom != null)
            {
                // The bottom's Z formula is saved before any edit, so the terms appended later can
                // be isolated for the side correction under breakTop.
                string rel1 = bottom.Z.Formula;

                bottom.SetParametersParent();
                cnST = new CutNode();
                // The first of two vertical cuts (RotY 90) that trim the bottom at the sides. With
                // breakBottom it lies at the left side's X; otherwise it lies at left X + T.
                cnST = bottom.Nodes.Add(cnST.Clone(), false) as CutNode;
                cnST.RotY.Value = 90;

                string relTop = TreeIO.GetRelPath(cnST.FullPath, horSide.FullPath, true);
                if (breakBottom)
                {
                    cnST.OffX.Formula = "[" + relTop + ".X]";
                }
                else
                {
                    cnST.OffX.Formula = 
                        "[" + relTop + ".X]+[" + relTop + ".T]";
                }
                cnST.Side.Value = 1;

                cnST = new CutNode();
                cnST = bottom.Nodes.Add(cnST.Clone(), false) as CutNode;
                cnST.RotY.Value = 90;

                // The second cut mirrors the first: it lies at right X + T with breakBottom and at
                // right X otherwise. With breakBottom the two cuts bound the outer faces of the
                // sides; without it they bound the inner faces.
                if (breakBottom)
                {
                    dSide.SetParametersParent();
                    cnST.SetParametersParent();
                    cnST.OffX.AssignFormula(
                        dSide.X[cnST] + dSide.T[cnST]);
                }
                else
                {
                    cnST.OffX.Formula = "[" + 
                        TreeIO.GetRelPath(
                        cnST.FullPath, dSide.FullPath, true) + ".X]";
                }

                string rel2 = TreeIO.GetRelPath(
                    bottom.FullPath, horSide.FullPath, true);
                string rel3 = TreeIO.GetRelPath(
                    bottom.FullPath, dSide.FullPath, true);

                // Mirrored orientation: the bottom rotates by minus the angle. When the bottom
                // sits between the sides, its Z is raised by left T·tan(angle); e.g. T 18 at 45°
                // adds 18.
                if (var1orient2)
                {
                    bottom.Ry.Formula = 
                        "-[.." + var1par1 + "]";
                    if (!breakBottom)
                    {
                        bottom.Z.Formula +=
                        "+[" + rel2 + ".T]*" + 
                        "tan([.." + var1par1 + "])";
                    }
                }
                else
                {
                    // Non-mirrored orientation: Z is raised by nk_pk_ang of the span between the
                    // sides' outer faces (left X to right X + T) at the angle. The extra terms tk,
                    // tm and p, built from the bottom thickness, then move X back and Z up.
                    bottom.Ry.Formula = "[.." + var1par1 + "]";
                    if (breakBottom)
                    {
                        bottom.Z.AssignFormula(
                            bottom.Z.WrapFormula() +
                            Formulizer.RT.nk_pk_ang(
                                dSide.X[bottom] + dSide.T[bottom] -
                                horSide.X[bottom], ang[bottom]));
                        Formulizer tk = Formulizer.RT.nk_pk_ang(
                            Formulizer.Of(bottom.T), ang[bottom]);
                        Formulizer tm = Formulizer.RT.pk_hip_ang(tk, ang[bottom]);
                        Formulizer p = Formulizer.RT.nk_hip_ang(tk, ang[bottom]);

                        bottom.X.AssignFormula(bottom.X.WrapFormula() - tm);
                        bottom.Z.AssignFormula(
                            bottom.Z.WrapFormula() + p);
                    }
                    else
                    {
                        // Without breakBottom, the span runs between the inner faces (left X + T
                        // to right X). zm, derived from the bottom thickness, moves X back, and Z
                        // gains two terms: one for zm and one for the right side's thickness.
                        bottom.Z.AssignFormula(
                                bottom.Z.WrapFormula() +
                                Formulizer.RT.nk_pk_ang(
                                    dSide.X[bottom] -
                                    (horSide.X[bottom] +
                                    horSide.T[bottom]), ang[bottom]));
                        Formulizer zm;

                        zm = Formulizer.RT.nk_hip_ang(
                            Formulizer.Of(bottom.T), ang[bottom]);

                        bottom.X.AssignFormula(
                            bottom.X.WrapFormula() - zm);
                        bottom.Z.AssignFormula(
                            bottom.Z.WrapFormula() +
                            Formulizer.RT.nk_pk_ang(zm, ang[bottom]) +
                            Formulizer.RT.nk_pk_ang(dSide.T[bottom], ang[bottom]));
                    }
                }

                // The bottom's length becomes (L + T·sin a)/cos a. The sine term has to be
                // appended before the wrap so that the division covers it; e.g. L 600, T 18 and a
                // 45° give (600 + 12.73)/0.7071 ≈ 866.5.
                bottom.L.Formula += "+[T]*sin([.." + var1par1 + "])";
                bottom.L.Formula = 
                    "(" + bottom.L.Formula + ")/cos([.." +
                    var1par1 + "])";

                // If the bottom's first child is an operation whose first child is an element,
                // that element gets the same length correction. The correction uses the bottom's
                // thickness rather than the element's own, and the angle parameter is read from
                // mac.NodeData.
                if (bottom.Nodes.Count > 0 && bottom.Nodes[0] is OperationNode)
                {
                    var nodes = bottom.Nodes[0].Nodes;
                    if (nodes.Count > 0 && nodes[0] is ElementNode)
                    {
                        ElementNode moguceNovaMDFPostolja = nodes[0] as ElementNode;
                        ParFloat angP = mac.NodeData.Parameters[var1par1] as ParFloat;
                        moguceNovaMDFPostolja.SetParametersParent();
                        moguceNovaMDFPostolja.L.AssignFormula(
                            moguceNovaMDFPostolja.L.WrapFormula() + bottom.T[moguceNovaMDFPostolja] *
                            Formulizer.Sin(angP[moguceNovaMDFPostolja])
                            );
                        moguceNovaMDFPostolja.L.AssignFormula(
                            moguceNovaMDFPostolja.L.WrapFormula() / Formulizer.Cos(angP[moguceNovaMDFPostolja]));

                    }
                }

                // dFor is the bottom's current Z formula with every occurrence of the saved
                // original text removed, which leaves the appended terms. AdaptTo rewrites these
                // terms from the bottom's frame to each side's frame, and they are subtracted from
                // any side whose Z refers to the bottom.
                if (breakTop)
                {
                    string dFor = bottom.Z.Formula.Replace(rel1, "");
                    if (horSide != null && horSide.Z.IsFormulaReferencing(bottom))
                    {
                        horSide.Z.AssignFormula(
                            horSide.Z.WrapFormula() - Formulizer.Of(dFor).AdaptTo(
                                bottom, horSide));
                    }
                    if (dSide != null && dSide.Z.IsFormulaReferencing(bottom))
                    {
                        dSide.Z.AssignFormula(
                            dSide.Z.WrapFormula() - Formulizer.Of(dFor).AdaptTo(
                                bottom, dSide));
                    }
                }

                // With pomNolaEle, the bottom and the top each get an extra cut, and each cut is
                // active only while the Str2 parameter equals 0.
                if (pomNolaEle)
                {
                    if (breakBottom)
                    {
                        // With breakBottom, the bottom's extra cut sits at top Z + top T.
                        cnST = bottom.Nodes.Add(new CutNode(), false) as CutNode;
                        cnST.SetParametersParent();
                        top.SetParametersParent();
                        cnST.OffZ.AssignFormula(top.Z[cnST] +
                            top.T[cnST]);
                        cnST.Act.AssignFormula(pom[cnST] == 0);
                        
                        // The top's cut follows the bottom's X, Z and Ry. With breakBottom, X is
                        // shifted by n, a term built from the bottom thickness and the angle whose
                        // sign flips with Orient2.
                        cnST = top.Nodes.Add(new CutNode(), false) as CutNode;
                        cnST.SetParametersParent();
                        cnST.Side.Value = 1;
                        Formulizer n =  
                            Formulizer.RT.hip_nk_ang(bottom.T[cnST], ang[cnST]) * 
                            (var1orient2 ? -1 : 1);
                        cnST.OffX.AssignFormula(bottom.X[cnST] + n);
                        cnST.OffZ.AssignFormula(bottom.Z[cnST]);
                        cnST.RotY.AssignFormula(bottom.Ry[cnST]);
                        cnST.Act.AssignFormula(pom[cnST] == 0);
                    }
                    else
                    {
                        // Without breakBottom, the bottom's cut sits at the top's Z and the top's
                        // cut follows the bottom's X, Z and Ry unshifted.
                        cnST = bottom.Nodes.Add(new CutNode(), false) as CutNode;
                        cnST.SetParametersParent();
                        top.SetParametersParent();
                        cnST.OffZ.AssignFormula(top.Z[cnST]);
                        cnST.Act.AssignFormula(pom[cnST] == 0);
                        
                        cnST = top.Nodes.Add(new CutNode(), false) as CutNode;
                        cnST.SetParametersParent();
                        cnST.Side.Value = 1;
                        cnST.OffX.AssignFormula(bottom.X[cnST]);
                        cnST.OffZ.AssignFormula(bottom.Z[cnST]);
                        cnST.RotY.AssignFormula(bottom.Ry[cnST]);
                        cnST.Act.AssignFormula(pom[cnST] == 0);
                    }
                }
            }

            // ********** zadnja leda
            if (back != null)
            {
                // The back gets a cut on side 1 that follows the same orientation rule as the side
                // cuts.
                cnST = new CutNode();
                cnST.Side.Value = 1;
                cnST = back.Nodes.Add(cnST, false) as CutNode;

                if (var1orient2)
                {
                    // The rotation refers to the angle parameter through the relative path from
                    // this cut to its root, with the parameter name appended directly after the
                    // path.
                    string rel1top = TreeIO.GetRelPath(cnST.FullPath,
                    cnST.Root.FullPath, true);

                    cnST.RotY.Formula = "-[" + rel1top + var1par1 + "]";
                    cnST.OffX.Formula = "0";
                }
                else
                {
                    string rel2top = TreeIO.GetRelPath(cnST.FullPath, cnST.Root.FullPath, true);

                    cnST.RotY.Formula = "[" + rel2top + var1par1 + "]";
                    cnST.OffX.Formula = "POSW";
                }

                // OffZ is taken from the bracketed ".Z" reference rather than from the bottom's
                // formulas.
                cnST.OffZ.Formula = "[.Z]";

            }

            // ********** frontalni elementi
            List<ElementNode> frontal =
                    root.GetElements(
                        new ElementTypes[]{
                        ElementTypes.DoorLeft, ElementTypes.DoorRight,
                        ElementTypes.DoorDrop });

            // refCut copies whatever cnST last referred to: the back cut if a back exists,
            // otherwise the last cut created above. One '.' is inserted at index 2 of its rotation
            // formula, which is just after "-[" when the formula starts with a minus sign and
            // after the first path character otherwise.
            CutNode refCut = cnST.Clone() as CutNode;
            refCut.RotY.Formula = refCut.RotY.Formula.Insert(2, ".");

            foreach (ElementNode front in frontal)
            {
                // Fronts whose current Z value lies within 30 of the bottom's Z value get a copy;
                // e.g. with bottom Z 100, a front at 125 is cut and one at 131 is not.
                if (Math.Abs(front.Z.Value - bottom.Z.Value) <= 30)
                {
                    //  dodajemo kopije cut-a u sva fronta
                    //  na istoj visini
                    front.Nodes.Add(refCut.Clone(), false);
                }
            }

            List<ElementNode> middleSide = root.GetElements(
                    new ElementTypes[] { ElementTypes.MiddleSide });

            foreach (ElementNode s in middleSide)
            {
                // Middle sides use the same 30-unit window. Their cut copies the bottom's Ry, X
                // and Y, and its OffZ adds T/cos(RotY) to the bottom's Z; e.g. T 18 at 45° adds
                // about 25.46.
                if (Math.Abs(s.Z.Value - bottom.Z.Value) <= 30)
                {
                    CutNode cabinetPieceCut = (s.Nodes.Add(new CutNode(), false) as CutNode);
                    cabinetPieceCut.Side.Value = 1;
                    string rel1 = cabinetPieceCut.RelPathTo(bottom, true);
                    cabinetPieceCut.RotY.Formula = "[" + rel1 + ".Ry]";
                    cabinetPieceCut.OffX.Formula = "[" + rel1 + ".X]";
                    cabinetPieceCut.OffY.Formula = "[" + rel1 + ".Y]";
                    cabinetPieceCut.OffZ.Formula = "[" + rel1 + ".Z]+" + "[" + rel1 + ".T]/cos([RotY])";
                }
            }
        }

        /// <summary>
        /// Obrađuje specijalni orman sa inox policama.
        /// </summary>
        private void ProcessVarI1()
        {
            // Str1 names a parameter holding Number1, which serves as a width (strip W, cutout W).
            // Str2 names one holding Number2, which serves as an X offset and a length.
            NodeObject root = mac.NodeData;
            double par1val1 = settings.VarI1.Number1;
            string par1str1 = settings.VarI1.Str1;
            double par1val2 = settings.VarI1.Number2;
            string par1str2 = settings.VarI1.Str2;
            bool par1b1 = settings.VarI1.Orient1;
            bool par1b2 = settings.VarI1.Orient2;

            // Both parameters are added in every case, before any flag is checked.
            root.Parameters.Add(new ParFloat(
                par1str1, false, false, "", par1val1.FormatUni()));
            root.Parameters.Add(new ParFloat(
                par1str2, false, false, "", par1val2.FormatUni()));

            // **** elementi
            NodeObject nr = root;
            ElementNode nodeLeft =
                nr.GetElements(
                    new ElementTypes[] { ElementTypes.SideLeft }).FirstOrDefault();
            ElementNode nodeRight = 
                root.GetElements(
                    new ElementTypes[] { ElementTypes.SideRight }).FirstOrDefault();
            ElementNode nodeTop = 
                root.GetElements(
                    new ElementTypes[] { ElementTypes.Top }).FirstOrDefault();
            ElementNode nodeBottom =
                root.GetElements(
                    new ElementTypes[] { ElementTypes.Bottom }).FirstOrDefault();
            ElementNode nodeBack = 
                root.GetElements(
                    new ElementTypes[] { ElementTypes.Back }).FirstOrDefault();

            // These hold the most recently created strip and "Hrb" cuboid. When both flags are
            // set, the right-side block overwrites the left-side ones, and the shelf cutouts at
            // the end refer to whichever pair was created last.
            CuboidNode inoxCuboidFirst = null;
            CuboidNode inoxCuboidSecond = null;

            if (nodeLeft != null)
            {
                // The left side is cloned into its own parent. The clone keeps only its operation
                // children and the original then loses its own, so this order moves the operations
                // to the strip; reversing it would leave the clone without them.
                if (par1b1)
                {
                    inoxCuboidSecond = nodeLeft.Parent.Nodes.Add(
                        nodeLeft.Clone(), false) as CuboidNode;
                    if (inoxCuboidSecond.Nodes.Count > 0)
                    {
                        inoxCuboidSecond.Nodes.RemoveAll(n => !(n is OperationNode));
                    }

                    string inoxRelB = inoxCuboidSecond.RelPathTo(nodeBottom, true);
                    string inoxRelT = inoxCuboidSecond.RelPathTo(nodeTop, true);

                    // The strip sits at X = Str2 parameter and rests on the bottom (bottom Z + T).
                    // It reaches up to the top's Z and is Str1 wide.
                    inoxCuboidSecond.X.Formula = "[.." + par1str2 + "]";
                    inoxCuboidSecond.Z.Formula = 
                        "[" + inoxRelB + ".Z]" +
                        "+[" + inoxRelB + ".T]";
                    inoxCuboidSecond.L.Formula = "[" + inoxRelT + 
                        ".Z]-[Z]";
                    inoxCuboidSecond.W.Formula = "[.." + par1str1 + "]";

                    if (nodeLeft.Nodes.Count > 0)
                    {
                        nodeLeft.Nodes.RemoveAll(n => n is OperationNode);
                    }

                    // The original left side's Y and W formulas each get the Str1 parameter
                    // subtracted.
                    nodeLeft.Y.Formula += "-[.." + par1str1 + "]";
                    nodeLeft.W.Formula += "-[.." + par1str1 + "]";

                    inoxCuboidFirst = nodeLeft.Parent.Nodes.Add(
                        new CuboidNode("Hrb"), false) as CuboidNode;

                    string inoxLeftRel = inoxCuboidFirst.RelPathTo(
                        nodeLeft, true);

                    // The "Hrb" cuboid starts at the left side's X + T. Its W spans to the strip's
                    // far face; e.g. Str2 50, left X 0 and both thicknesses 18 give X 18 and W =
                    // 50 − 18 + 18 = 50, ending at 68.
                    inoxCuboidFirst.X.Formula = "[" + inoxLeftRel + ".X]+" + 
                        "[" + inoxLeftRel + ".T]";

                    inoxCuboidFirst.Y.Formula =
                        "[.Y]-[.." + par1str1 + "]";
                    inoxCuboidFirst.Z.Formula = "[" + inoxRelB + ".Z]+" +
                        "[" + inoxRelB + ".T]";

                    inoxCuboidFirst.Ks.Formula = "4";

                    inoxCuboidFirst.L.Formula = "[" + inoxRelT + ".Z]-[Z]";

                    inoxCuboidFirst.W.Formula = "[.." + par1str2 + "]" 
                        + "-[X]+[" + inoxCuboidFirst.RelPathTo(
                            inoxCuboidSecond, true) + ".T]";

                    // T is fixed at 0, and Elem, Ks and ETyp are set from constants and
                    // settings.VarI1.Left.
                    inoxCuboidFirst.T.Formula = "0";

                    inoxCuboidFirst.Elem.Value =
                        settings.VarI1.Left;
                    inoxCuboidFirst.ETyp.Value = 10;

                    // Top and bottom each get a subtract operation with an "Izrez" cuboid that
                    // matches the host's Z and T and is Str2 long and Str1 wide. Its X stays at
                    // the default.
                    CuboidNode ica = null;
                    //  izrez u gornjoj i donjoj ploči
                    if (nodeTop != null)
                    {
                        ica = (nodeTop.Nodes.Add(
                        new OperationNode(
                            Operations.Subtract), false).Nodes.Add(
                        new CuboidNode("Izrez"), false) as CuboidNode);

                        ica.Z.Formula = "[" + 
                            ica.RelPathTo(nodeTop, true) + ".Z]";
                        ica.L.Formula = "[...." + par1str2 + "]";
                        ica.W.Formula = "[...." + par1str1 + "]";
                        ica.T.Formula = "[" + ica.RelPathTo(
                            nodeTop, true) + ".T]";
                    }

                    if (nodeBottom != null)
                    {
                        ica =
                        (nodeBottom.Nodes.Add(
                        new OperationNode(
                            Operations.Subtract), false).Nodes.Add(
                        new CuboidNode("Izrez"), false) as CuboidNode);
                        ica.Z.Formula = "[" +
                            ica.RelPathTo(nodeBottom, true) + ".Z]";
                        ica.L.Formula = "[...." + par1str2 + "]";
                        ica.W.Formula = "[...." + par1str1 + "]";
                        ica.T.Formula = "[" + ica.RelPathTo(
                            nodeBottom, true) + ".T]";
                    }
                }
            }

            if (nodeRight != null)
            {
                if (par1b2)
                {
                    // The right side is handled in the same way: clone into the same parent, keep
                    // only operation children on the clone, then strip those children from the
                    // original.
                    inoxCuboidSecond = nodeRight.Parent.Nodes.Add(
                        nodeRight.Clone(), false) as CuboidNode;
                    if (inoxCuboidSecond.Nodes.Count > 0)
                    {
                        inoxCuboidSecond.Nodes.RemoveAll(n => !(n is OperationNode));
                    }

                    string shelfRel1 = inoxCuboidSecond.RelPathTo(
                        nodeBottom, true);
                    string shelfRel2 = inoxCuboidSecond.RelPathTo(
                        nodeTop, true);

                    // The strip's far face lies at POSW − Str2; e.g. POSW 600, Str2 50 and T 18
                    // give X 532.
                    inoxCuboidSecond.X.Formula = "POSW-[.." +
                        par1str2 + "]-[T]";

                    inoxCuboidSecond.Z.Formula =
                        "[" + shelfRel1 + ".Z]+" + "[" + shelfRel1 + ".T]";
                    inoxCuboidSecond.L.Formula = 
                        "[" + shelfRel2 + ".Z]-[Z]";
                    inoxCuboidSecond.W.Formula = "[.." + par1str1 + "]";

                    if (nodeRight.Nodes.Count > 0)
                    {
                        nodeRight.Nodes.RemoveAll(n => n is OperationNode);
                    }

                    // The original right side's Y and W formulas each get the Str1 parameter
                    // subtracted.
                    nodeRight.Y.Formula += "-[.." + par1str1 + "]";
                    nodeRight.W.Formula += "-[.." + par1str1 + "]";

                    // This uses the right side's parent, the same parent that holds the right
                    // strip.
                    inoxCuboidFirst =
                        nodeRight.Parent.Nodes.Add(
                        new CuboidNode("Hrb"), false) 
                        as CuboidNode;

                    string inoxRightRel 
                        = inoxCuboidFirst.RelPathTo(
                            inoxCuboidSecond, true);

                    // The "Hrb" cuboid starts at the strip's X, and W = Str2 + strip T − right
                    // side T; with equal thicknesses of 18 this gives 50 for Str2 50.
                    inoxCuboidFirst.X.Formula =
                        "[" + inoxRightRel + ".X]";

                    inoxCuboidFirst.Y.Formula =
                        "[.Y]-[.." + par1str1 + "]";
                    inoxCuboidFirst.Z.Formula = 
                        "[" + shelfRel1 + ".Z]+[" + shelfRel1 + ".T]";

                    inoxCuboidFirst.Ks.Formula = "4";
                    inoxCuboidFirst.L.Formula =
                        "[" + shelfRel2 + ".Z]-[Z]";

                    inoxCuboidFirst.W.Formula =
                    "[.." + par1str2 + "]+" +
                    "[" + inoxRightRel + ".T]-[" +
                    inoxCuboidFirst.RelPathTo(nodeRight, true)
                    + ".T]";


                    // T is fixed at 0, and Elem, Ks and ETyp are set as in the left-side block,
                    // including settings.VarI1.Left.
                    inoxCuboidFirst.T.Formula = "0";
                    inoxCuboidFirst.Elem.Value =
                        settings.VarI1.Left;
                    inoxCuboidFirst.ETyp.Value = 10;

                    CuboidNode ic = null;
                    //  izrez u gornjoj i donjoj ploči
                    if (nodeTop != null)
                    {
                        // These cutouts match the left-side ones but sit at X = POSW − Str2.
                        ic = (nodeTop.Nodes.Add(
                        new OperationNode(
                            Operations.Subtract), false).Nodes.Add(
                        new CuboidNode("Izrez"), false) as CuboidNode);

                        ic.X.Formula = "POSW-[...." + par1str2 + "]";
                        ic.Z.Formula = "[" +
                            ic.RelPathTo(nodeTop, true) + ".Z]";
                        ic.L.Formula = "[...." + par1str2 + "]";
                        ic.W.Formula = "[...." + par1str1 + "]";
                        ic.T.Formula = "[" + ic.RelPathTo(
                            nodeTop, true) + ".T]";
                    }
                    if (nodeBottom != null)
                    {
                        ic =
                        (nodeBottom.Nodes.Add(
                        new OperationNode(
                            Operations.Subtract), false).Nodes.Add(
                        new CuboidNode("Izrez"), false) as CuboidNode);
                        ic.X.Formula = "POSW-[...." + par1str2 + "]";
                        ic.Z.Formula = "[" +
                            ic.RelPathTo(nodeBottom, true) + ".Z]";
                        ic.L.Formula = "[...." + par1str2 + "]";
                        ic.W.Formula = "[...." + par1str1 + "]";
                        ic.T.Formula = "[" + ic.RelPathTo(
                            nodeBottom, true) + ".T]";
                    }
                }
            }

            // The back's X moves by the Str2 parameter only when the left flag is set, but its W
            // loses Str2 whenever a back exists.
            if (nodeBack != null)
            {
                if (par1b1)
                {
                    nodeBack.X.Formula += "+[..." + par1str2 + "]";
                }
                nodeBack.W.Formula += "-[..." + par1str2 + "]";
            }

            // Every MiddleBottom and Shelf element gets a subtract cutout sized from the two
            // parameters and from the last strip and "Hrb" cuboid.
            List<ElementNode> mdfShelves =
                    root.GetElements(
                        new ElementTypes[] { ElementTypes.MiddleBottom,
                        ElementTypes.Shelf});

            foreach (ElementNode shelf in mdfShelves)
            {
                CuboidNode inoxLok =
                shelf.Nodes.Add(new OperationNode(Operations.Subtract), false).
                    Nodes.Add(new CuboidNode("Izrez"), false) as CuboidNode;
                // X is set only when the right flag is set, to POSW − Str2 − strip T; otherwise it
                // keeps the default.
                if (par1b2)
                {
                    inoxLok.X.Formula = "POSW-[" +
                    inoxLok.RelPathTo(root, true) + par1str2 +
                        "]-[" + inoxLok.RelPathTo(inoxCuboidSecond, true) +
                        ".T]";
                }
                inoxLok.Z.Formula = "[" +
                    inoxLok.RelPathTo(shelf, true) + ".Z]";
                // The root parameters are referenced by the relative path to the root followed
                // directly by the parameter name. L adds the strip's thickness and W adds the
                // "Hrb" cuboid's T, which its formula fixes at 0.
                inoxLok.L.Formula = "[" +
                    inoxLok.RelPathTo(root, true) + par1str2 + "]+[" +
                    inoxLok.RelPathTo(inoxCuboidSecond, true) + ".T]";
                inoxLok.W.Formula = "[" +
                    inoxLok.RelPathTo(root, true) + par1str1 + "]+[" +
                    inoxLok.RelPathTo(inoxCuboidFirst, true) + ".T]";
                inoxLok.T.Formula = "[" +
                    inoxLok.RelPathTo(shelf, true) + ".T]";
            }
        }
    }
}
