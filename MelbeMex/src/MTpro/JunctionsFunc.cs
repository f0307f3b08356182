/*
 * Builds joints between two solid elements of a CAD macro. A dialog picks the joint kind, and
 * Create then runs the matching handler over and over. The Utor, BrazdaUtor, PeroUtor and Cep
 * handlers each have the user click two elements and locate their contact with JointLocator. Each
 * adds a cuboid under a Sum operation on the first element and a slightly larger cuboid under a
 * Subtract operation on the second. Both cuboids are formula-linked to the first element's size
 * and position. SizeToKs and GetAxisT turn the first element's orientation code into which of L, W
 * and T runs along each world axis, and the handlers need this before they can place the cuboids.
 * The miter handlers instead look for an edge the two bodies share and give each element a cut
 * node with the same offset and rotation, or a junction formula that yields them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElvoRix;
using ElvoRix.Locator;
using ElvoRix.MTpro;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using static MTpro.SpecialForms;

namespace MTpro
{
    /// <summary>
    /// Holds no fields, so nothing carries over between handler calls; each call works only on the
    /// elements picked during that call.
    /// </summary>
    public static class JunctionsFunc
    {
        /// <summary>
        /// Runs the joint command. The dialog comes back after each series of joints, and the
        /// command ends when the dialog is closed with anything other than OK; the using block then
        /// disposes the form.
        /// </summary>
        public static void Create()
        {
            using (var form = new MelbeMex.FormJunctions())
            {
                while (form.ShowDialog() == DialogResult.OK)
                {
                    // Menjava besedila funkcije
                    Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.Junctions", "Izdelava spoja"));

                    // Izvedba izdelave konca...
                    bool doAgain;
                    // Repeats the chosen handler while it returns true, so the user can join one
                    // pair after another without reopening the dialog. A false result (picking
                    // cancelled, same element picked twice, no joint found) returns to the dialog.
                    // So does a Type value that matches none of the cases, because doAgain then
                    // stays false.
                    do
                    {
                        doAgain = false;
                        switch (form.Settings.Type)
                        {
                            case MelbeMex.JunctionsTypes.Zajera:
                                // The parameterless HandleMiter is used, so this kind does its own
                                // selection and does not go through the click-two-elements path of
                                // the other kinds.
                                doAgain |= HandleMiter();
                                break;
                            case MelbeMex.JunctionsTypes.Utor:
                                doAgain |= HandleUtor();
                                break;
                            case MelbeMex.JunctionsTypes.BrazdaUtor:
                                doAgain |= HandleBrazdaUtor();
                                break;
                            case MelbeMex.JunctionsTypes.PeroUtor:
                                doAgain |= HandlePeroUtor();
                                break;
                            case MelbeMex.JunctionsTypes.Cep:
                                doAgain |= HandleCep();
                                break;
                        }
                    } while (doAgain);
                }
            }
        }

        /// <summary>
        /// Adds a cuboid to the first element that is centred in its thickness and narrowed at both
        /// ends along one cross axis by tenonHourGlass. It also cuts a matching cuboid from the
        /// second element that is 3 thicker, 3 deeper along the joint normal and 10 longer across.
        /// Returns false without touching the model when picking fails, when the same element is
        /// picked twice, or when no joint is located.
        /// </summary>
        private static bool HandleCep()
        {
            // The sizes are fixed here. widthCep is the added cuboid's thickness and widthGroove
            // its depth along the joint normal. widthUtor and widthTenon are what the cut adds on
            // top of those two measures, e.g. 10 + 3 = 13 for both.
            double widthCep = 10;
            double widthUtor = 3;
            double widthGroove = 10;
            double widthTenon = 3;
            // tenonHourGlass is taken off each end of the added cuboid along a cross axis.
            // tenonOffset gives the cut back that much at each end, so the cut is 2 × tenonOffset
            // longer.
            double tenonHourGlass = 200;
            double tenonOffset = 5;

            // Preverjanje vnosa operanda 1
            var mac1 = MTproMacro.ClickEntity();
            // The first operand comes from the node MTproMacro reports as selected after the
            // click. Anything that is not an ElementNode ends the handler before the model
            // changes.
            if (mac1 == null) return false;
            var el1 = MTproMacro.SelectedNode as ElementNode;
            if (el1 == null) return false;

            // Preverjanje vnosa operanda 2
            MtEntity entity2;
            // The second element is picked through the first element's macro object, and that same
            // macro is redrawn at the end.
            var el2 = mac1.ClickElement(out entity2);
            // Picking the same element twice is rejected, because the joint needs two distinct
            // bodies.
            if (el2 == null || el1 == el2) return false;

            // Izračun stika
            var elems = new List<ElementNode> { el1, el2 };
            // The elements and their ToAdf geometry are listed in the same order, so index 0
            // refers to the first element in both lists.
            var metacadObjs = new List<CAdf> { el1.GetMegacadObject().ToAdf(), el2.GetMegacadObject().ToAdf() };
            var locator = new JointLocator(elems, metacadObjs);
            // When no contact is found nothing is created and the handler returns false, which
            // also ends Create's repeat loop.
            if (locator.Joints.Count == 0) return false;

            // Koordinata izhodiza posameznega operanda
            double ox = el1.X.Value, oy = el1.Y.Value, oz = el1.Z.Value;

            // Pridobivanje podatkov
            var j = locator.Joints[0];
            // Only the first joint, its first cycle and that cycle's first node are used. The
            // point p is compared below against the first element's start and end faces to find
            // which face touches the second element.
            var cycle = j.Cycles[0];
            // The switch below treats maxIndex 0, 1 and 2 as a joint face lying across world X, Y
            // or Z.
            var maxIndex = Utils.getMaxAbsComponentIndex(j.SurfaceA.plane.n);
            CPoint3D p = j.indexToPoint(cycle.nodes[0]);

            double sizX, sizY, sizZ;
            string xPar, yPar, zPar;
            // sizX, sizY and sizZ are the first element's extents along world X, Y and Z, with
            // sizY negative. xPar, yPar and zPar name which of L, W and T lies along each axis;
            // see SizeToKs.
            SizeToKs(el1, out sizX, out sizY, out sizZ, out xPar, out yPar, out zPar);

            // Both elements get SetParametersParent before their parameters appear in the formulas
            // of the new child nodes.
            el1.SetParametersParent();
            el2.SetParametersParent();

            // Kreiranje operacije dodatka
            var op1 = el1.Nodes.Add(new OperationNode(Operations.Sum), false) as OperationNode;
            // The added cuboid goes under a new Sum operation on the first element. Its
            // orientation code is copied, and its L, W and position follow el1 through formulas
            // evaluated from add1; only T is fixed, to widthCep.
            var add1 = op1.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Add", "Dodatek")), false) as CuboidNode;
            add1.SetParametersParent();
            // Copying Ks makes SizeToKs's axis-to-parameter mapping for el1 also valid for the
            // cuboids, so Parameters[xPar] on add1 is the extent along world X.
            add1.Ks.Value = el1.Ks.Value;
            add1.L.AssignFormula(el1.L[add1]);
            add1.W.AssignFormula(el1.W[add1]);
            add1.T.AssignFormula(Formulizer.Of(widthCep));
            add1.X.AssignFormula(el1.X[add1]);
            add1.Y.AssignFormula(el1.Y[add1]);
            add1.Z.AssignFormula(el1.Z[add1]);

            // Kreiranje operacije odrezka
            var op2 = el2.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;
            // The cut is a child of the second element's new Subtract operation, but all its
            // formulas refer to el1. It therefore follows el1 when el1 is resized or moved. Its
            // starting thickness is widthCep + widthUtor, e.g. 13.
            var rem2 = op2.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
            rem2.SetParametersParent();
            rem2.SetParametersParent();
            rem2.Ks.Value = el1.Ks.Value;
            rem2.L.AssignFormula(el1.L[rem2]);
            rem2.W.AssignFormula(el1.W[rem2]);
            rem2.T.AssignFormula(Formulizer.Of(widthCep) + widthUtor);
            rem2.X.AssignFormula(el1.X[rem2]);
            rem2.Y.AssignFormula(el1.Y[rem2]);
            rem2.Z.AssignFormula(el1.Z[rem2]);

            // axisT names the world axis that carries el1's thickness T. It decides which
            // parameter gets the centring shift and which cross axis is narrowed.
            var axisT = GetAxisT(xPar, yPar, zPar);

            switch (maxIndex)
            {
                case 0:
                    // Joint face across X, at el1's start face. add1 moves back to X − 10 with
                    // length 10 along X, and rem2 moves to X − 13 with length 13, so the cut
                    // reaches 3 further than the addition.
                    if (Compare.IsEqual(p.x, ox))
                    {
                        add1.X.AssignFormula(el1.X[add1] - widthGroove);
                        rem2.X.AssignFormula(el1.X[rem2] - (widthGroove + widthTenon));

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(widthGroove));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(widthGroove) + widthTenon);
                    }
                    else if (Compare.IsEqual(p.x, ox + sizX))
                    {
                        add1.X.AssignFormula(el1.X[add1] + el1.Parameters[xPar][add1]);
                        rem2.X.AssignFormula(el1.X[rem2] + el1.Parameters[xPar][rem2]);

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(widthGroove));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(widthGroove) + widthTenon);
                    }

                    // Narrows both cuboids across a second axis: the Z-axis parameter when
                    // thickness lies on Y, otherwise the Y-axis one. Example with that parameter
                    // at 1000: add1 becomes 600 long and shifts by 200, rem2 becomes 610 long and
                    // shifts by 195. The cut therefore overhangs the addition by 5 at each end.
                    if (axisT == "Y")
                    {
                        add1.Parameters[zPar].AssignFormula(add1.Parameters[zPar].WrapFormula() - tenonHourGlass*2);
                        rem2.Parameters[zPar].AssignFormula(rem2.Parameters[zPar].WrapFormula() - tenonHourGlass * 2 + tenonOffset * 2);

                        // WrapFormula builds on the formula already assigned, so the narrowing is
                        // stacked on the copy of el1's position instead of replacing it.
                        add1.Z.AssignFormula(add1.Z.WrapFormula() + tenonHourGlass);
                        rem2.Z.AssignFormula(rem2.Z.WrapFormula() + tenonHourGlass - tenonOffset);
                    }
                    else
                    {
                        add1.Parameters[yPar].AssignFormula(add1.Parameters[yPar].WrapFormula() - tenonHourGlass * 2);
                        rem2.Parameters[yPar].AssignFormula(rem2.Parameters[yPar].WrapFormula() - tenonHourGlass * 2 + tenonOffset * 2);

                        // On Y the shifts are −200 and −195 instead of +, in line with the
                        // negative y extent that SizeToKs reports.
                        add1.Y.AssignFormula(add1.Y.WrapFormula() - tenonHourGlass);
                        rem2.Y.AssignFormula(rem2.Y.WrapFormula() - tenonHourGlass + tenonOffset);
                    }

                    // Centres the thin cuboids in el1's thickness by shifting along axisT by half
                    // the thickness difference. With T = 20, add1 (10 thick) moves 5 and rem2 (13
                    // thick) moves 3.5. The shift is negated when thickness runs along Y.
                    if (axisT == "Y")
                    {
                        add1.Parameters[axisT].AppendFormula(-el1.T[add1]/2 + widthCep/2);
                        rem2.Parameters[axisT].AppendFormula(-el1.T[rem2]/2 + (widthCep + widthUtor) / 2);
                    }
                    else
                    {
                        add1.Parameters[axisT].AppendFormula(el1.T[add1] / 2 - widthCep / 2);
                        rem2.Parameters[axisT].AppendFormula(el1.T[rem2] / 2 - (widthCep + widthUtor) / 2);
                    }
                    break;
                // Joint face across Y. Because y extents are negative, the start-face branch moves
                // the cuboids by +10 and +13 in Y. The far-face branch compares p.y with oy +
                // sizY, which lies below oy.
                case 1:
                    if (Compare.IsEqual(p.y, oy))
                    {
                        add1.Y.AssignFormula(el1.Y[add1] + widthGroove);
                        rem2.Y.AssignFormula(el1.Y[rem2] + widthGroove + widthTenon);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(widthGroove));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(widthGroove) + widthTenon);
                    }
                    else if (Compare.IsEqual(p.y, oy + sizY))
                    {
                        // At the far Y face the cuboids start at Y minus el1's Y-axis parameter,
                        // i.e. at el1's opposite face on the negative side.
                        add1.Y.AssignFormula(el1.Y[add1] - el1.Parameters[yPar][add1]);
                        rem2.Y.AssignFormula(el1.Y[rem2] - el1.Parameters[yPar][rem2]);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(widthGroove));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(widthGroove) + widthTenon);
                    }

                    // Narrows along X when thickness lies on Z, otherwise along Z, with the same
                    // 600/610 and 200/195 figures as the X case.
                    if (axisT == "Z")
                    {
                        add1.Parameters[xPar].AssignFormula(add1.Parameters[xPar].WrapFormula() - tenonHourGlass * 2);
                        rem2.Parameters[xPar].AssignFormula(rem2.Parameters[xPar].WrapFormula() - tenonHourGlass * 2 + tenonOffset * 2);

                        add1.X.AssignFormula(add1.X.WrapFormula() + tenonHourGlass);
                        rem2.X.AssignFormula(rem2.X.WrapFormula() + tenonHourGlass - tenonOffset);
                    }
                    else
                    {
                        add1.Parameters[zPar].AssignFormula(add1.Parameters[zPar].WrapFormula() - tenonHourGlass * 2);
                        rem2.Parameters[zPar].AssignFormula(rem2.Parameters[zPar].WrapFormula() - tenonHourGlass * 2 + tenonOffset * 2);

                        add1.Z.AssignFormula(add1.Z.WrapFormula() + tenonHourGlass);
                        rem2.Z.AssignFormula(rem2.Z.WrapFormula() + tenonHourGlass - tenonOffset);
                    }

                    // In this case the centring shift is always appended with a positive sign,
                    // with no check for a Y thickness axis.
                    add1.Parameters[axisT].AppendFormula(el1.T[add1] / 2 - widthCep / 2);
                    rem2.Parameters[axisT].AppendFormula(el1.T[rem2] / 2 - (widthCep + widthUtor) / 2);
                    break;
                // Joint face across Z mirrors the X case. The start face moves the cuboids to Z −
                // 10 and Z − 13, and the far face to Z plus el1's Z-axis parameter.
                case 2:
                    if (Compare.IsEqual(p.z, oz))
                    {
                        add1.Z.AssignFormula(el1.Z[add1] - widthGroove);
                        rem2.Z.AssignFormula(el1.Z[rem2] - (widthGroove + widthTenon));

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(widthGroove));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(widthGroove) + widthTenon);
                    }
                    else if (Compare.IsEqual(p.z, oz + sizZ))
                    {
                        add1.Z.AssignFormula(el1.Z[add1] + el1.Parameters[zPar][add1]);
                        rem2.Z.AssignFormula(el1.Z[rem2] + el1.Parameters[zPar][rem2]);

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(widthGroove));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(widthGroove) + widthTenon);
                    }

                    // A Y thickness axis narrows the X-axis parameter; any other thickness axis
                    // narrows the Y-axis one, shifting by −200 and −195.
                    if (axisT == "Y")
                    {
                        add1.Parameters[xPar].AssignFormula(add1.Parameters[xPar].WrapFormula() - tenonHourGlass * 2);
                        rem2.Parameters[xPar].AssignFormula(rem2.Parameters[xPar].WrapFormula() - tenonHourGlass * 2 + tenonOffset * 2);

                        add1.X.AssignFormula(add1.X.WrapFormula() + tenonHourGlass);
                        rem2.X.AssignFormula(rem2.X.WrapFormula() + tenonHourGlass - tenonOffset);
                    }
                    else
                    {
                        add1.Parameters[yPar].AssignFormula(add1.Parameters[yPar].WrapFormula() - tenonHourGlass * 2);
                        rem2.Parameters[yPar].AssignFormula(rem2.Parameters[yPar].WrapFormula() - tenonHourGlass * 2 + tenonOffset * 2);

                        add1.Y.AssignFormula(add1.Y.WrapFormula() - tenonHourGlass);
                        rem2.Y.AssignFormula(rem2.Y.WrapFormula() - tenonHourGlass + tenonOffset);
                    }

                    // Same centring as the X case: shifts of T/2 − 5 and T/2 − 6.5, negated on Y.
                    if (axisT == "Y")
                    {
                        add1.Parameters[axisT].AppendFormula(-el1.T[add1] / 2 + widthCep / 2);
                        rem2.Parameters[axisT].AppendFormula(-el1.T[rem2] / 2 + (widthCep + widthUtor) / 2);
                    }
                    else
                    {
                        add1.Parameters[axisT].AppendFormula(el1.T[add1] / 2 - widthCep / 2);
                        rem2.Parameters[axisT].AppendFormula(el1.T[rem2] / 2 - (widthCep + widthUtor) / 2);
                    }
                    break;
            }

            // The macro is redrawn and Megacad.Savecount is called only after every formula is
            // set. Returning true makes Create ask for the next pair.
            mac1.Redraw(false);
            Megacad.Savecount();
            return true;
        }

        /// <summary>
        /// Same picking, joint lookup and node layout as HandleCep, without the narrowing step. The
        /// added cuboid is 10 thick and 10 deep along the joint normal, the cut 13 thick and 13
        /// deep, and both span el1's full extent on the remaining axis.
        /// </summary>
        private static bool HandlePeroUtor()
        {
            // widthGroove sizes the cut's extra thickness and depth, while the centring below uses
            // widthUtor. Both are 3, so the cut's thickness and its centring shift agree; changing
            // only one would move the cut off centre.
            double widthPeroUtor = 10;
            double widthUtor = 3;
            double widthCep = 10;
            double widthGroove = 3;

            // Preverjanje vnosa operanda 1
            var mac1 = MTproMacro.ClickEntity();
            if (mac1 == null) return false;
            var el1 = MTproMacro.SelectedNode as ElementNode;
            if (el1 == null) return false;

            // Preverjanje vnosa operanda 2
            MtEntity entity2;
            var el2 = mac1.ClickElement(out entity2);
            if (el2 == null || el1 == el2) return false;

            // Izračun stika
            var elems = new List<ElementNode> { el1, el2 };
            var metacadObjs = new List<CAdf> { el1.GetMegacadObject().ToAdf(), el2.GetMegacadObject().ToAdf() };
            var locator = new JointLocator(elems, metacadObjs);
            // No located joint returns false before any node is added, so the model is left
            // unchanged.
            if (locator.Joints.Count == 0) return false;

            // Koordinata izhodiza posameznega operanda
            double ox = el1.X.Value, oy = el1.Y.Value, oz = el1.Z.Value;

            // Pridobivanje podatkov
            var j = locator.Joints[0];
            var cycle = j.Cycles[0];
            var maxIndex = Utils.getMaxAbsComponentIndex(j.SurfaceA.plane.n);
            CPoint3D p = j.indexToPoint(cycle.nodes[0]);

            double sizX, sizY, sizZ;
            string xPar, yPar, zPar;
            // Must run before the switch, because xPar, yPar and zPar choose which parameter holds
            // the depth along the joint normal.
            SizeToKs(el1, out sizX, out sizY, out sizZ, out xPar, out yPar, out zPar);

            el1.SetParametersParent();
            el2.SetParametersParent();

            // Kreiranje operacije dodatka
            var op1 = el1.Nodes.Add(new OperationNode(Operations.Sum), false) as OperationNode;
            var add1 = op1.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Add", "Dodatek")), false) as CuboidNode;
            add1.SetParametersParent();
            add1.Ks.Value = el1.Ks.Value;
            add1.L.AssignFormula(el1.L[add1]);
            add1.W.AssignFormula(el1.W[add1]);
            // T is fixed to widthPeroUtor (10) and centred later; L, W and position follow el1.
            add1.T.AssignFormula(Formulizer.Of(widthPeroUtor));
            add1.X.AssignFormula(el1.X[add1]);
            add1.Y.AssignFormula(el1.Y[add1]);
            add1.Z.AssignFormula(el1.Z[add1]);

            // Kreiranje operacije odrezka
            var op2 = el2.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;
            var rem2 = op2.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
            rem2.SetParametersParent();
            rem2.SetParametersParent();
            rem2.Ks.Value = el1.Ks.Value;
            rem2.L.AssignFormula(el1.L[rem2]);
            rem2.W.AssignFormula(el1.W[rem2]);
            // Cut thickness 10 + 3 = 13, kept larger than the addition so the two pieces fit with
            // clearance.
            rem2.T.AssignFormula(Formulizer.Of(widthPeroUtor) + widthGroove);
            rem2.X.AssignFormula(el1.X[rem2]);
            rem2.Y.AssignFormula(el1.Y[rem2]);
            rem2.Z.AssignFormula(el1.Z[rem2]);

            var axisT = GetAxisT(xPar, yPar, zPar);

            switch (maxIndex)
            {
                case 0:
                    // Start face: add1 at X − 10 with depth 10, rem2 at X − 13 with depth 13. Far
                    // face: both start at X plus el1's X-axis parameter.
                    if (Compare.IsEqual(p.x, ox))
                    {
                        add1.X.AssignFormula(el1.X[add1] - widthCep);
                        rem2.X.AssignFormula(el1.X[rem2] - (widthCep + widthGroove));

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(widthCep));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(widthCep) + widthGroove);
                    }
                    else if (Compare.IsEqual(p.x, ox + sizX))
                    {
                        add1.X.AssignFormula(el1.X[add1] + el1.Parameters[xPar][add1]);
                        rem2.X.AssignFormula(el1.X[rem2] + el1.Parameters[xPar][rem2]);

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(widthCep));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(widthCep) + widthGroove);
                    }

                    // With T = 18 along X or Z, add1 shifts by 18/2 − 5 = 4 and rem2 by 18/2 − 6.5
                    // = 2.5, which puts both in the middle of the thickness. Along Y the shifts
                    // are negated.
                    if (axisT == "Y")
                    {
                        add1.Parameters[axisT].AppendFormula(-el1.T[add1] / 2 + widthPeroUtor / 2);
                        rem2.Parameters[axisT].AppendFormula(-el1.T[rem2] / 2 + (widthPeroUtor + widthUtor) / 2);
                    }
                    else
                    {
                        add1.Parameters[axisT].AppendFormula(el1.T[add1] / 2 - widthPeroUtor / 2);
                        rem2.Parameters[axisT].AppendFormula(el1.T[rem2] / 2 - (widthPeroUtor + widthUtor) / 2);
                    }
                    break;
                case 1:
                    if (Compare.IsEqual(p.y, oy))
                    {
                        // Positive offsets here, because the Y extent reported by SizeToKs is
                        // negative.
                        add1.Y.AssignFormula(el1.Y[add1] + widthCep);
                        rem2.Y.AssignFormula(el1.Y[rem2] + widthCep + widthGroove);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(widthCep));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(widthCep) + widthGroove);
                    }
                    else if (Compare.IsEqual(p.y, oy + sizY))
                    {
                        add1.Y.AssignFormula(el1.Y[add1] - el1.Parameters[yPar][add1]);
                        rem2.Y.AssignFormula(el1.Y[rem2] - el1.Parameters[yPar][rem2]);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(widthCep));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(widthCep) + widthGroove);
                    }

                    // This case always appends the positive shift, whatever axis axisT names.
                    add1.Parameters[axisT].AppendFormula(el1.T[add1] / 2 - widthPeroUtor / 2);
                    rem2.Parameters[axisT].AppendFormula(el1.T[rem2] / 2 - (widthPeroUtor + widthUtor) / 2);
                    break;
                case 2:
                    if (Compare.IsEqual(p.z, oz))
                    {
                        // Joint face across Z: cuboids at Z − 10 and Z − 13 on the start face, or
                        // at Z plus el1's Z-axis parameter on the far face.
                        add1.Z.AssignFormula(el1.Z[add1] - widthCep);
                        rem2.Z.AssignFormula(el1.Z[rem2] - (widthCep + widthGroove));

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(widthCep));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(widthCep) + widthGroove);
                    }
                    else if (Compare.IsEqual(p.z, oz + sizZ))
                    {
                        add1.Z.AssignFormula(el1.Z[add1] + el1.Parameters[zPar][add1]);
                        rem2.Z.AssignFormula(el1.Z[rem2] + el1.Parameters[zPar][rem2]);

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(widthCep));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(widthCep) + widthGroove);
                    }

                    if (axisT == "Y")
                    {
                        add1.Parameters[axisT].AppendFormula(-el1.T[add1] / 2 + widthPeroUtor / 2);
                        rem2.Parameters[axisT].AppendFormula(-el1.T[rem2] / 2 + (widthPeroUtor + widthUtor) / 2);
                    }
                    else
                    {
                        add1.Parameters[axisT].AppendFormula(el1.T[add1] / 2 - widthPeroUtor / 2);
                        rem2.Parameters[axisT].AppendFormula(el1.T[rem2] / 2 - (widthPeroUtor + widthUtor) / 2);
                    }
                    break;
            }

            // Redraw and save count follow the completed formulas, and true lets Create repeat.
            mac1.Redraw(false);
            Megacad.Savecount();
            return true;
        }

        /// <summary>
        /// Adds a cuboid of el1's full thickness that protrudes heightOffset (10) past the touching
        /// face, and cuts a slot from the second element that is 3 deeper and 3 thicker. There is
        /// no centring step, so both cuboids keep el1's position on the thickness axis.
        /// </summary>
        private static bool HandleUtor()
        {
            // widthUtor is the cut's extra depth along the joint normal and depthUtor its extra
            // thickness; each adds 3 to the added cuboid's size.
            double widthUtor = 3;
            double heightOffset = 10;
            double depthUtor = 3;

            // Preverjanje vnosa operanda 1
            var mac1 = MTproMacro.ClickEntity();
            if (mac1 == null) return false;
            var el1 = MTproMacro.SelectedNode as ElementNode;
            if (el1 == null) return false;

            // Preverjanje vnosa operanda 2
            MtEntity entity2;
            var el2 = mac1.ClickElement(out entity2);
            if (el2 == null || el1 == el2) return false;

            // Izračun stika
            var elems = new List<ElementNode> { el1, el2 };
            var metacadObjs = new List<CAdf> {el1.GetMegacadObject().ToAdf(), el2.GetMegacadObject().ToAdf()};
            var locator = new JointLocator(elems, metacadObjs);
            if (locator.Joints.Count == 0) return false;

            // Koordinata izhodiza posameznega operanda
            double ox = el1.X.Value, oy = el1.Y.Value, oz = el1.Z.Value;

            // Pridobivanje podatkov
            var j = locator.Joints[0];
            var cycle = j.Cycles[0];
            var maxIndex = Utils.getMaxAbsComponentIndex(j.SurfaceA.plane.n);
            CPoint3D p = j.indexToPoint(cycle.nodes[0]);

            double sizX, sizY, sizZ;
            string xPar, yPar, zPar;
            SizeToKs(el1, out sizX, out sizY, out sizZ, out xPar, out yPar, out zPar);

            el1.SetParametersParent();
            el2.SetParametersParent();

            // Kreiranje operacije dodatka
            var op1 = el1.Nodes.Add(new OperationNode(Operations.Sum), false) as OperationNode;
            var add1 = op1.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Add", "Dodatek")), false) as CuboidNode;
            add1.SetParametersParent();
            add1.Ks.Value = el1.Ks.Value;
            add1.L.AssignFormula(el1.L[add1]);
            add1.W.AssignFormula(el1.W[add1]);
            // T copies el1's full thickness through a formula, unlike the other handlers, which
            // fix it.
            add1.T.AssignFormula(el1.T[add1]);
            add1.X.AssignFormula(el1.X[add1]);
            add1.Y.AssignFormula(el1.Y[add1]);
            add1.Z.AssignFormula(el1.Z[add1]);

            // Kreiranje operacije odrezka
            var op2 = el2.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;
            var rem2 = op2.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
            rem2.SetParametersParent();
            rem2.SetParametersParent();
            rem2.Ks.Value = el1.Ks.Value;
            rem2.L.AssignFormula(el1.L[rem2]);
            rem2.W.AssignFormula(el1.W[rem2]);
            // The cut is el1.T + 3 thick and starts where el1 does on that axis, so the extra 3
            // lies past one thickness face only.
            rem2.T.AssignFormula(el1.T[rem2] + Formulizer.Of(depthUtor));
            rem2.X.AssignFormula(el1.X[rem2]);
            rem2.Y.AssignFormula(el1.Y[rem2]);
            rem2.Z.AssignFormula(el1.Z[rem2]);

            // This switch sets only the position and depth along the joint normal, since this
            // handler has no centring or narrowing.
            switch (maxIndex)
            {
                case 0:
                    if (Compare.IsEqual(p.x, ox))
                    {
                        // Start face: add1 at X − 10 with depth 10, rem2 at X − 13 with depth 13.
                        // Each figure is built from separate Formulizer.Of terms.
                        add1.X.AssignFormula(el1.X[add1] - Formulizer.Of(heightOffset));
                        rem2.X.AssignFormula(el1.X[rem2] - (Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor)));

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor));
                    } else if (Compare.IsEqual(p.x, ox + sizX))
                    {
                        // Far face: both cuboids start at X plus el1's X-axis parameter and reach
                        // outward.
                        add1.X.AssignFormula(el1.X[add1] + el1.Parameters[xPar][add1]);
                        rem2.X.AssignFormula(el1.X[rem2] + el1.Parameters[xPar][rem2]);

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor));
                    }
                    break;
                case 1:
                    if (Compare.IsEqual(p.y, oy))
                    {
                        // Offsets are added on Y because the y extent is negative; at the far face
                        // they start at Y minus el1's Y-axis parameter.
                        add1.Y.AssignFormula(el1.Y[add1] + Formulizer.Of(heightOffset));
                        rem2.Y.AssignFormula(el1.Y[rem2] + (Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor)));

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor));
                    } else if (Compare.IsEqual(p.y, oy + sizY))
                    {
                        add1.Y.AssignFormula(el1.Y[add1] - el1.Parameters[yPar][add1]);
                        rem2.Y.AssignFormula(el1.Y[rem2] - el1.Parameters[yPar][rem2]);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor));
                    }
                    break;
                case 2:
                    if (Compare.IsEqual(p.z, oz))
                    {
                        // Joint face across Z: Z − 10 and Z − 13 at the start face, Z plus el1's
                        // Z-axis parameter at the far face.
                        add1.Z.AssignFormula(el1.Z[add1] - Formulizer.Of(heightOffset));
                        rem2.Z.AssignFormula(el1.Z[rem2] - (Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor)));

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor));
                    }
                    else if (Compare.IsEqual(p.z, oz + sizZ))
                    {
                        add1.Z.AssignFormula(el1.Z[add1] + el1.Parameters[zPar][add1]);
                        rem2.Z.AssignFormula(el1.Z[rem2] + el1.Parameters[zPar][rem2]);

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset) + Formulizer.Of(widthUtor));
                    }
                    break;
            }

            mac1.Redraw(false);
            Megacad.Savecount();
            return true;
        }

        /// <summary>
        /// Like HandlePeroUtor, except that the added cuboid (10 thick) is pushed against one
        /// thickness face of el1 instead of centred, and the cut (13 thick) follows it.
        /// </summary>
        private static bool HandleBrazdaUtor()
        {
            double widthBrazdaUtor = 10;
            double widthUtor = 3;
            double heightOffset = 10;

            // side is fixed at 1, so the shift blocks below always run. Any other value would
            // leave both cuboids at el1's start on the thickness axis.
            int side = 1;

            // Preverjanje vnosa operanda 1
            var mac1 = MTproMacro.ClickEntity();
            if (mac1 == null) return false;
            var el1 = MTproMacro.SelectedNode as ElementNode;
            if (el1 == null) return false;

            // Preverjanje vnosa operanda 2
            MtEntity entity2;
            var el2 = mac1.ClickElement(out entity2);
            if (el2 == null || el1 == el2) return false;

            // Izračun stika
            var elems = new List<ElementNode> { el1, el2 };
            var metacadObjs = new List<CAdf> { el1.GetMegacadObject().ToAdf(), el2.GetMegacadObject().ToAdf() };
            var locator = new JointLocator(elems, metacadObjs);
            if (locator.Joints.Count == 0) return false;

            // Koordinata izhodiza posameznega operanda
            double ox = el1.X.Value, oy = el1.Y.Value, oz = el1.Z.Value;

            // Pridobivanje podatkov
            var j = locator.Joints[0];
            var cycle = j.Cycles[0];
            var maxIndex = Utils.getMaxAbsComponentIndex(j.SurfaceA.plane.n);
            CPoint3D p = j.indexToPoint(cycle.nodes[0]);

            double sizX, sizY, sizZ;
            string xPar, yPar, zPar;
            SizeToKs(el1, out sizX, out sizY, out sizZ, out xPar, out yPar, out zPar);

            el1.SetParametersParent();
            el2.SetParametersParent();

            // Kreiranje operacije dodatka
            var op1 = el1.Nodes.Add(new OperationNode(Operations.Sum), false) as OperationNode;
            var add1 = op1.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Add", "Dodatek")), false) as CuboidNode;
            add1.SetParametersParent();
            add1.Ks.Value = el1.Ks.Value;
            add1.L.AssignFormula(el1.L[add1]);
            add1.W.AssignFormula(el1.W[add1]);
            // T is fixed to widthBrazdaUtor (10); rem2 gets 10 + 3 = 13.
            add1.T.AssignFormula(Formulizer.Of(widthBrazdaUtor));
            add1.X.AssignFormula(el1.X[add1]);
            add1.Y.AssignFormula(el1.Y[add1]);
            add1.Z.AssignFormula(el1.Z[add1]);

            // Kreiranje operacije odrezka
            var op2 = el2.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;
            var rem2 = op2.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
            rem2.SetParametersParent();
            rem2.SetParametersParent();
            rem2.Ks.Value = el1.Ks.Value;
            rem2.L.AssignFormula(el1.L[rem2]);
            rem2.W.AssignFormula(el1.W[rem2]);
            rem2.T.AssignFormula(Formulizer.Of(widthBrazdaUtor) + widthUtor);
            rem2.X.AssignFormula(el1.X[rem2]);
            rem2.Y.AssignFormula(el1.Y[rem2]);
            rem2.Z.AssignFormula(el1.Z[rem2]);

            var axisT = GetAxisT(xPar, yPar, zPar);

            switch (maxIndex)
            {
                case 0:
                    if (Compare.IsEqual(p.x, ox))
                    {
                        // Start face: add1 at X − 10 with depth 10, rem2 at X − 13 with depth 13.
                        // Far face: both start at X plus el1's X-axis parameter.
                        add1.X.AssignFormula(el1.X[add1] - heightOffset);
                        rem2.X.AssignFormula(el1.X[rem2] - (heightOffset + widthUtor));

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset) + widthUtor);
                    }
                    else if (Compare.IsEqual(p.x, ox + sizX))
                    {
                        add1.X.AssignFormula(el1.X[add1] + el1.Parameters[xPar][add1]);
                        rem2.X.AssignFormula(el1.X[rem2] + el1.Parameters[xPar][rem2]);

                        add1.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[xPar].AssignFormula(Formulizer.Of(heightOffset) + widthUtor);
                    }

                    // Appends the full thickness difference, not half of it. With T = 18, add1
                    // moves 18 − 10 = 8 and rem2 moves 18 − 13 = 5, so both end flush at 18, el1's
                    // far thickness face. Along Y the shift is negated.
                    if (side == 1)
                    {
                        if (axisT == "Y")
                        {
                            add1.Parameters[axisT].AppendFormula(-el1.T[add1] + widthBrazdaUtor);
                            rem2.Parameters[axisT].AppendFormula(-el1.T[rem2] + widthBrazdaUtor + widthUtor);
                        }
                        else
                        {
                            add1.Parameters[axisT].AppendFormula(el1.T[add1] - widthBrazdaUtor);
                            rem2.Parameters[axisT].AppendFormula(el1.T[rem2] - (widthBrazdaUtor + widthUtor));
                        }
                    }

                    break;
                case 1:
                    if (Compare.IsEqual(p.y, oy))
                    {
                        // The Y offsets are added because SizeToKs reports a negative y extent.
                        add1.Y.AssignFormula(el1.Y[add1] + heightOffset);
                        rem2.Y.AssignFormula(el1.Y[rem2] + heightOffset + widthUtor);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset) + widthUtor);
                    } else if (Compare.IsEqual(p.y, oy + sizY))
                    {
                        add1.Y.AssignFormula(el1.Y[add1] - el1.Parameters[yPar][add1]);
                        rem2.Y.AssignFormula(el1.Y[rem2] - el1.Parameters[yPar][rem2]);

                        add1.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[yPar].AssignFormula(Formulizer.Of(heightOffset) + widthUtor);
                    }

                    // This case appends the positive shift only, with no Y check.
                    if (side == 1)
                    {
                        add1.Parameters[axisT].AppendFormula(el1.T[add1] - widthBrazdaUtor);
                        rem2.Parameters[axisT].AppendFormula(el1.T[rem2] - (widthBrazdaUtor + widthUtor));
                    }
                    break;
                case 2:
                    if (Compare.IsEqual(p.z, oz))
                    {
                        // Joint face across Z, handled as on X: Z − 10 and Z − 13, or Z plus el1's
                        // Z-axis parameter.
                        add1.Z.AssignFormula(el1.Z[add1] - heightOffset);
                        rem2.Z.AssignFormula(el1.Z[rem2] - (heightOffset + widthUtor));

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset) + widthUtor);
                    }
                    else if (Compare.IsEqual(p.z, oz + sizZ))
                    {
                        add1.Z.AssignFormula(el1.Z[add1] + el1.Parameters[zPar][add1]);
                        rem2.Z.AssignFormula(el1.Z[rem2] + el1.Parameters[zPar][rem2]);

                        add1.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset));
                        rem2.Parameters[zPar].AssignFormula(Formulizer.Of(heightOffset) + widthUtor);
                    }

                    // Pushes the cuboids to the far thickness face as in the X case, negated when
                    // thickness runs along Y.
                    if (side == 1)
                    {
                        if (axisT == "Y")
                        {
                            add1.Parameters[axisT].AppendFormula(-el1.T[add1] + widthBrazdaUtor);
                            rem2.Parameters[axisT].AppendFormula(-el1.T[rem2] + widthBrazdaUtor + widthUtor);
                        }
                        else
                        {
                            add1.Parameters[axisT].AppendFormula(el1.T[add1] - widthBrazdaUtor);
                            rem2.Parameters[axisT].AppendFormula(el1.T[rem2] - (widthBrazdaUtor + widthUtor));
                        }
                    }
                    break;
            }

            // Redraw and save count come after all formulas; true lets Create ask for another
            // pair.
            mac1.Redraw(false);
            Megacad.Savecount();
            return true;
        }

        /// <summary>
        /// Returns the world axis whose parameter is T, checking X first, then Y, and falling back
        /// to Z. Ks 3 gives xPar "T" and so "X", Ks 2 gives "Y", and Ks 1 gives "Z".
        /// </summary>
        private static string GetAxisT(string xPar, string yPar, string zPar)
        {
            return xPar == "T" ? "X" : (yPar == "T" ? "Y" : "Z");
        }

        /// <summary>
        /// Reads L, W and T of node and, by its orientation code Ks, reports the extents along
        /// world X, Y and Z together with the parameter name behind each. The Y extent is always
        /// negated. Codes 11 and 13 repeat codes 1 and 3, and any other code uses the Ks 1 mapping.
        /// Example: Ks 4 with L 100, W 50, T 20 gives x 50, y −20, z 100 and names W, T, L.
        /// </summary>
        public static void SizeToKs(ElementNode node, out double x, out double y, out double z, out string xPar, out string yPar, out string zPar)
        {
            // Only current values are read, so the extents are plain numbers. Callers compare them
            // with the picked point; they are not written into formulas.
            double parX = node.L.Value, parY = node.W.Value, parZ = node.T.Value;

            switch (node.Ks.ValueInt)
            {
                case 1:
                    x = parX;
                    y = -parY;
                    z = parZ;
                    xPar = "L";
                    yPar = "W";
                    zPar = "T";
                    break;
                case 2:
                    x = parX;
                    y = -parZ;
                    z = parY;
                    xPar = "L";
                    yPar = "T";
                    zPar = "W";
                    break;
                case 3:
                    x = parZ;
                    y = -parY;
                    z = parX;
                    xPar = "T";
                    yPar = "W";
                    zPar = "L";
                    break;
                case 4:
                    x = parY;
                    y = -parZ;
                    z = parX;
                    xPar = "W";
                    yPar = "T";
                    zPar = "L";
                    break;
                case 5:
                    x = parZ;
                    y = -parX;
                    z = parY;
                    xPar = "T";
                    yPar = "L";
                    zPar = "W";
                    break;
                case 6:
                    x = parY;
                    y = -parX;
                    z = parZ;
                    xPar = "W";
                    yPar = "L";
                    zPar = "T";
                    break;
                case 11:
                    x = parX;
                    y = -parY;
                    z = parZ;
                    xPar = "L";
                    yPar = "W";
                    zPar = "T";
                    break;
                case 13:
                    x = parZ;
                    y = -parY;
                    z = parX;
                    xPar = "T";
                    yPar = "W";
                    zPar = "L";
                    break;
                default:
                    x = parX;
                    y = -parY;
                    z = parZ;
                    xPar = "L";
                    yPar = "W";
                    zPar = "T";
                    break;
            }
        }

        /// <summary>
        /// True when both values are negative or both are zero or above. Zero counts as
        /// non-negative, so EqSig(0, 5) is true and EqSig(-1, 0) is false.
        /// </summary>
        private static bool EqSig(double a, double b)
        {
            return ((a < 0) && (b < 0)) || ((a >= 0) && (b >= 0));
        }

        /// <summary>
        /// Lets the user select elements, requires exactly two that share the same MasterMacId, and
        /// hands them to the overload. A selection of any other size returns false without a
        /// message; a mixed selection shows one.
        /// </summary>
        public static bool HandleMiter()
        {

            var list = new EntityList(MegaTypeFlags.ELEM);
            list.SelectEntities();
            if (list.Items.Count != 2) return false;

            // Ensure elements are from same position
            MtEntity ent = null;
            uint posMacId = 0;
            // The loop leaves ent holding the last selected entity, which then creates the macro.
            // The check guarantees that this entity belongs to the same master macro as the first.
            for (int i = 0; i < list.Items.Count; i++)
            {
                ent = new MtEntity();
                ent.GetEntity(list.Items[i].id);
                if (i == 0)
                {
                    posMacId = ent.MasterMacId;
                }
                else
                {
                    if (ent.MasterMacId != posMacId)
                    {
                        MessageBox.Show(LangSupp.MTpro.LoadString("Message.NotSamePos2", "Izbrani elementi ne pripadajo isti poziciji!"));
                        return false;
                    }
                }
            }

            var mac = MTproMacro.Create(ent);
            // Nodes are looked up in selection order, so the first selected element becomes el1.
            var el1 = mac.GetNode(list.Items[0]) as ElementNode;
            var el2 = mac.GetNode(list.Items[1]) as ElementNode;
            return HandleMiter(mac, el1, el2);
        }

        /// <summary>
        /// Mitres two elements along an edge they share. It collects every edge of both bodies,
        /// finds a matching pair, takes the shortest neighbouring edge on each body to build a
        /// frame, and sets one cut node per element to that frame. Cut nodes passed in are updated
        /// in place; otherwise new CutNodes are added.
        /// </summary>
        public static bool HandleMiter(MTproMacro mac, ElementNode el1, ElementNode el2, CutNode existingEl1 = null, CutNode existingEl2 = null)
        {
            // Passed-in cuts are made active before the geometry is read, and set back to 0 if no
            // shared edge is found. On success they stay at 1.
            if (existingEl1 != null) existingEl1.Act.Value = 1;
            if (existingEl2 != null) existingEl2.Act.Value = 1;
        
            var co1 = el1.GetMegacadObject();
            var co2 = el2.GetMegacadObject();
            var adf1 = co1.ToAdf();
            var adf2 = co2.ToAdf();

            adf1.ecs.Clone();
            adf2.ecs.Clone();

            // Edges from all surfaces of each body are gathered into one flat list per element.
            var surfaces1 = Utils.toSurfaces(adf1, true);
            var surfaces2 = Utils.toSurfaces(adf2, true);

            var edges1 = new List<Edge>();
            var edges2 = new List<Edge>();
            foreach (var s in surfaces1)
            {
                edges1.AddRange(s.getAllEdges());
            }
            foreach (var s in surfaces2)
            {
                edges2.AddRange(s.getAllEdges());
            }

            Edge target1 = null;
            Edge target2 = null;
            // First pass uses exact equality. The first matching pair wins and both loops stop.
            foreach (var e1 in edges1)
            {
                foreach (var e2 in edges2)
                {
                    if (e1.equals(e2))
                    {
                        target1 = e1;
                        target2 = e2;
                        break;
                    }
                }

                if (target1 != null) break;
            }

            // eps keeps the value of the pass that matched. After an exact match it stays 0.00001,
            // and it is reused by touches and GetCommon below.
            double eps = 0.00001;
            if (target1 == null)
            {
                // Fallback: up to three more passes with eps = Compare.EPS × 10 × i (0, 10 and 20
                // times Compare.EPS). Each accepts near-equal edges or edges Overlaps reports as
                // parallel and close.
                for (int i=0;i<3;i++)
                {
                    eps = Compare.EPS * (10 * i);

                    foreach (var e1 in edges1)
                    {
                        foreach (var e2 in edges2)
                        {
                            if (e1.equals(e2, eps) || Overlaps(e1, e2, eps))
                            {
                                target1 = e1;
                                target2 = e2;
                                break;
                            }
                        }

                        if (target1 != null) break;
                    }

                    if (target1 != null) break;
                }
            }

            // No shared edge: passed-in cuts go back to inactive and nothing is created.
            if (target1 == null)
            {
                if (existingEl1 != null) existingEl1.Act.Value = 0;
                if (existingEl2 != null) existingEl2.Act.Value = 0;
                return false;
            }

            // Neighbours are the other edges that touch the shared edge within eps. Both lists
            // must be non-empty, since their first entries are used below.
            var connectedEdges1 = edges1.Where(e1 => !e1.equals(target1) && e1.touches(target1, eps)).ToList();
            var connectedEdges2 = edges2.Where(e2 => !e2.equals(target2) && e2.touches(target2, eps)).ToList();

            // Sorting by length makes index 0 the shortest neighbouring edge on each body.
            connectedEdges1.Sort((e1, e2) => e1.length.CompareTo(e2.length));
            connectedEdges2.Sort((e1, e2) => e1.length.CompareTo(e2.length));

            var edge1 = connectedEdges1[0];
            var edge2 = connectedEdges2[0];

            // Normalize edges so that they both share a common vertex at idx 0
            edge1.MakeFirst(target1.GetCommon(edge1, eps), eps);
            edge2.MakeFirst(target2.GetCommon(edge2, eps), eps);

            // After MakeFirst both neighbour directions start at the shared vertex. v1 is their
            // normalized sum, v2 is the shared edge's direction, and v3 comes from the vector *
            // operator on the two, normalized. They become mat's X, Y and Z vectors.
            var v1 = (edge1.dir + edge2.dir).CreateUnitVector();
            var v2 = target1.dir;
            var v3 = (v1 * v2).CreateUnitVector();

            var mat = new CMat44();
            mat.VectorX = v1.Clone();
            mat.VectorY = v2.Clone();
            mat.VectorZ = v3.Clone();

            // The vertex common to target1 and edge1 is the cut origin for both elements.
            var common = target1.GetCommon(edge1, eps);

            // Both cuts get identical offsets and Euler angles, converted from radians to degrees;
            // only Side differs, worked out per body from v3.
            var cutNode1 = existingEl1 != null ? existingEl1 : el1.Nodes.Add(new CutNode(), false) as CutNode;
            cutNode1.OffX.Value = common.x;
            cutNode1.OffY.Value = common.y;
            cutNode1.OffZ.Value = common.z;
            cutNode1.RotX.Value = MtConvert.RadToDeg(mat.GetEulerX());
            cutNode1.RotY.Value = MtConvert.RadToDeg(mat.GetEulerY());
            cutNode1.RotZ.Value = MtConvert.RadToDeg(mat.GetEulerZ());
            cutNode1.Side.Value = GetSide(adf1, v3, common);

            var cutNode2 = existingEl2 != null ? existingEl2 : el2.Nodes.Add(new CutNode(), false) as CutNode;
            cutNode2.OffX.Value = common.x;
            cutNode2.OffY.Value = common.y;
            cutNode2.OffZ.Value = common.z;
            cutNode2.RotX.Value = MtConvert.RadToDeg(mat.GetEulerX());
            cutNode2.RotY.Value = MtConvert.RadToDeg(mat.GetEulerY());
            cutNode2.RotZ.Value = MtConvert.RadToDeg(mat.GetEulerZ());
            // GetSide is called with the same v3 and common point, so any difference comes only
            // from each body's centre.
            cutNode2.Side.Value = GetSide(adf2, v3, common);

            // Redraw and save count run only on success; the failure path above returns before
            // them.
            mac.Redraw(false);
            Megacad.Savecount();
            return true;
        }

        /// <summary>
        /// Counts two edges as overlapping when their directions are equal or opposite under the
        /// vector type's comparison and the shortest distance between their lines is below eps.
        /// </summary>
        private static bool Overlaps(Edge e1, Edge e2, double eps)
        {
            if (e1.dir != e2.dir && e1.dir != -e2.dir) return false;

            var lineA = new Line3d(e1.a, e1.b);
            var lineB = new Line3d(e2.a, e2.b);
            var dist = lineA.GetShortestDistanceBetweenLines(lineB);

            return dist < eps;
        }

        /// <summary>
        /// Returns 0 or 1 from the sign of z % the unit vector from the centre of the body's points
        /// to the common vertex. A result of zero or more gives 0; a negative one gives 1.
        /// </summary>
        private static double GetSide(CAdf adf, CVector3D z, CPoint3D common)
        {
            var center = Utils.getCenter(adf.pnt_lst);
            var cubeCenterToZ = (common - center).CreateUnitVector();
            return (z % cubeCenterToZ) >= 0 ? 0 : 1;
        }

        /// <summary>
        /// Makes the same two-element, same-position checks as HandleMiter. Instead of computing
        /// the cut now, it adds a new CutNode to each element and fills the cut's offsets and
        /// rotations with a junction formula.
        /// </summary>
        private static bool HandleMiterParametric()
        {
            var list = new EntityList(MegaTypeFlags.ELEM);
            list.SelectEntities();
            if (list.Items.Count != 2) return false;

            // Ensure elements are from same position
            MtEntity ent = null;
            uint posMacId = 0;
            for (int i = 0; i < list.Items.Count; i++)
            {
                ent = new MtEntity();
                ent.GetEntity(list.Items[i].id);
                if (i == 0)
                {
                    posMacId = ent.MasterMacId;
                }
                else
                {
                    if (ent.MasterMacId != posMacId)
                    {
                        MessageBox.Show(LangSupp.MTpro.LoadString("Message.NotSamePos2", "Izbrani elementi ne pripadajo isti poziciji!"));
                        return false;
                    }
                }
            }

            var mac = MTproMacro.Create(ent);
            var el1 = mac.GetNode(list.Items[0]) as ElementNode;
            var el2 = mac.GetNode(list.Items[1]) as ElementNode;

            // The new cuts, then both elements, get SetParametersParent before the formulas, which
            // reference parameters across both elements, are assigned.
            var cut1 = el1.Nodes.Add(new CutNode(), false) as CutNode;
            cut1.SetParametersParent();
            var cut2 = el2.Nodes.Add(new CutNode(), false) as CutNode;
            cut2.SetParametersParent();

            el1.SetParametersParent();
            el2.SetParametersParent();

            // Called twice with roles swapped, so each cut's formula lists its own element first
            // and points at the other cut.
            SetParametricMiterCut(el1, cut1, el2, cut2);
            SetParametricMiterCut(el2, cut2, el1, cut1);

            return true;
        }

        /// <summary>
        /// Builds one call junction("miter", path to the other cut, nine values of the target
        /// element, nine of the other element). The nine values are X, Y, Z, L, W, T, Rx, Ry and
        /// Rz, each referenced from the cut node.
        /// </summary>
        private static void SetParametricMiterCut(ElementNode targetNode, CutNode targetCutNode, ElementNode other, CutNode otherCutNode)
        {
            var cut = targetCutNode;
            // The path is relative to the target cut, as returned by RelPathTo with its second
            // argument true.
            var otherStr = targetCutNode.RelPathTo(otherCutNode, true);

            var formula = Formulizer.Func("junction", Formulizer.Array(
                Formulizer.Of("miter"),
                Formulizer.Of(otherStr),
                targetNode.X[cut],
                targetNode.Y[cut],
                targetNode.Z[cut],
                targetNode.L[cut],
                targetNode.W[cut],
                targetNode.T[cut],
                targetNode.Rx[cut],
                targetNode.Ry[cut],
                targetNode.Rz[cut],
                other.X[cut],
                other.Y[cut],
                other.Z[cut],
                other.L[cut],
                other.W[cut],
                other.T[cut],
                other.Rx[cut],
                other.Ry[cut],
                other.Rz[cut]));

            // The same expression goes to all six offset and rotation parameters of the cut.
            cut.OffX.AssignFormula(formula);
            cut.OffY.AssignFormula(formula);
            cut.OffZ.AssignFormula(formula);

            cut.RotX.AssignFormula(formula);
            cut.RotY.AssignFormula(formula);
            cut.RotZ.AssignFormula(formula);
        }
    }
}
