/*
 * Builds a siphon cutout in a drawer from a dialog and a click. The dialog supplies sizes and
 * parameter names, and the user clicks the drawer's back part. The code then adds size parameters
 * to the drawer, shortens the back and adds a clone of it so the two pieces sit on either side of
 * the cutout, and subtracts a cuboid from the drawer bottom. Finally it either places a siphon
 * macro or builds three side panels around the cut, and the whole sequence repeats until the
 * dialog is cancelled or the click yields nothing.
 */
using MelbeMex;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using System;
using System.Windows.Forms;
using VelraLin.LanguageSupport;
using VelraLin;

namespace MTpro
{
    public static class SifonCutting
    {
        /// <summary>
        /// Interactively create cutting
        /// </summary>
        public static void Create()
        {
            // A wrong selection, or a cutting material without width or depth, restarts from the
            // dialog. Cancelling the dialog, an empty click or a back part without a drawer parent
            // ends the command. When no drawer bottom is found, nothing changes and the loop
            // starts again.
            while (true)
            {
                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.Siphon", "Izdelava izreza za sifon - Izberite zadnji del predala"));

                var w = 0.0;
                var d = 0.0;
                var off = 0.0;
                var r = 0.0;
                var gz = 0.0;

                string sWidth;
                string sDepth;
                string sOff;
                string sRadius;
                string sType;
                string sL;
                string sR;
                string sF;
                string mat;

                var st = FormSiphonCutting.SiphonCuttingTypes.Makro;

                using (var form = new FormSiphonCutting())
                {
                    // An OK with ActionContext set runs a distance pick for the current text box
                    // and reopens the dialog; only an OK without it goes on.
                    while (true)
                    {
                        if (form.ShowDialog() != DialogResult.OK)
                            return;

                        if (!form.ActionContext)
                            break;

                        var d1 = new ElvoRix.Distance();
                        d1.GetDistanceForm(form.CurrentTextBox);
                    }
                    // The settings are copied while the form still exists, because it is disposed
                    // at the end of the using block.
                    w = form.Settings.Width;
                    d = form.Settings.Depth;
                    off = form.Settings.OffWid;
                    r = form.Settings.Radius;
                    gz = 0;
                    st = form.Settings.SiphonCuttingType;
                    sWidth = form.Settings.WidthParameter;
                    sDepth = form.Settings.DepthParameter;
                    sOff = form.Settings.OffWidParameter;
                    sRadius = form.Settings.RadiusParameter;
                    sType = form.Settings.TypeParameter;
                    sL = form.Settings.SideL;
                    sR = form.Settings.SideR;
                    sF = form.Settings.SideF;

                    mat = form.Settings.Material;
                }

                var m = MTproMacro.ClickEntity();
                if (m == null)
                    return;

                // SelectedNode is read after the click, so it refers to what ClickEntity picked.
                var selectedEl = MTproMacro.SelectedNode as ElementNode;
                if (selectedEl == null || selectedEl.Type != ElementTypes.DrawerSideBack)
                {
                    MessageBox.Show(LangSupp.MTpro.LoadString("Msg.SelectDrawerBack", "Izberite zadnji del predala!"));
                    continue;
                }

                var drawer = selectedEl.Parent as DrawerComplexNode;
                if (drawer == null)
                    return;

                var dnb = drawer.FindDrawerBottom();
                if (dnb != null)
                {
                    dnb.SetParametersParent();
                    selectedEl.SetParametersParent();

                    // For the Makro type, width, depth, radius and the gz allowance come from the
                    // cutting material and replace the dialog values; the offset still comes from
                    // the dialog.
                    if (st == FormSiphonCutting.SiphonCuttingTypes.Makro)
                    {
                        var m1 = Material.Create(mat, null, null, 0) as MaterialCutting;
                        if (m1.Width * m1.Depth == 0)
                        {
                            MessageBox.Show("Cutting parameters not defined!");
                            continue;
                        }
                        w = m1.Width;
                        d = m1.Depth;
                        r = m1.Radius;
                        gz = m1.CustomDbl;
                    }

                    var dn = dnb.GetDrawerParent();

                    // The parameters go on the drawer found from the bottom, so all formulas below
                    // share one named width, depth, offset and type; type is 1 only for Zajera.
                    var parW = new ParFloat(sWidth, false, false, "", w.FormatUni(1));
                    var parD = new ParFloat(sDepth, false, false, "", d.FormatUni(1));
                    var parOff = new ParFloat(sOff, true, false, "", off.FormatUni(1));
                    var parType = new ParFloat(sType, false, false, "", (st == FormSiphonCutting.SiphonCuttingTypes.Zajera ? "1" : "0"));

                    dn.Parameters.Add(parW);
                    dn.Parameters.Add(parD);
                    dn.Parameters.Add(parOff);
                    dn.Parameters.Add(parType);
                    dn.SetParametersParent();

                    // The clone is added before the original changes, so it starts with the back's
                    // full length formula.
                    var selNodeAr = selectedEl.Parent.Nodes.Add(selectedEl.Clone(), false) as ElementNode;

                    // Example, assuming back and bottom both start at X 0 and are 500 long, with
                    // width 100, offset 20 and gz 0. The original back becomes 250 − 50 + 20 = 220
                    // long, and the cutout runs from X 220 to 320. The clone gets 250 − 50 − 20 =
                    // 180, starting at 320 and ending at 500.
                    selectedEl.L.AssignFormula(selectedEl.L.WrapFormula() / 2 - parW.RelTo(selectedEl) / 2 + parOff.RelTo(selectedEl) + gz);

                    // The cuboid under the bottom's Subtract operation has the bottom's thickness
                    // and Z, so it cuts straight through the bottom at the back's Y, width wide
                    // and depth deep.
                    var op = dnb.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;

                    var c = op.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
                    c.T.AssignFormula(dnb.T.RelTo(c));
                    c.L.AssignFormula(parW.RelTo(c));
                    c.W.AssignFormula(parD.RelTo(c));
                    c.Ks.AssignFormula(dnb.Ks.RelTo(c));

                    c.X.AssignFormula(dnb.X.RelTo(c) + (dnb.L.RelTo(c) / 2) - (c.L.RelTo(null) / 2) + parOff.RelTo(c));
                    c.Y.AssignFormula(selectedEl.Y.RelTo(c));
                    c.Z.AssignFormula(dnb.Z.RelTo(c));

                    c.SetParametersParent();

                    selNodeAr.L.AssignFormula(selNodeAr.L.WrapFormula() / 2 - parW.RelTo(selNodeAr) / 2 - parOff.RelTo(selNodeAr) + gz);
                    selNodeAr.X.AssignFormula(c.X.RelTo(selNodeAr) + c.L.RelTo(selNodeAr) - gz);

                    dnb.Vis.Changed = true;

                    // A rounding is added only for a positive radius, and its edge list is fixed.
                    if (r > 0)
                    {
                        var round = (Round3DNode)c.Nodes.Add(new Round3DNode(LangSupp.MTpro.LoadString("Round3D", "Zaokrožitev 3D")), false);
                        round.Rad.Value = r;
                        round.Edges.Value = "1#3";
                    }

                    if (st == FormSiphonCutting.SiphonCuttingTypes.Makro)
                    {
                        // Add siphon mj
                        var apForm = new FormAddElementProperties();
                        apForm.MatKey = mat;

                        var mj = dnb.Nodes.Add(AddElementFunc.CreateMacro(apForm, LangSupp.MTpro.LoadString("NodeName.Sifon", "Sifon")), false) as MacroNode;
                        // The macro sits at the bottom's centre shifted by the offset, on the
                        // bottom's top face (Z plus thickness).
                        mj.X.AssignFormula(dnb.X.RelTo(mj) + (dnb.L.RelTo(mj) / 2) + parOff.RelTo(mj));
                        mj.Y.AssignFormula(selectedEl.Y.RelTo(mj));
                        mj.Z.AssignFormula(dnb.Z.RelTo(mj) + dnb.T.RelTo(mj));
                    }
                    else
                    {
                        // Create SideF
                        var n1 = drawer.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.SideF", "SideF")), false) as CuboidNode;
                        n1.SetParametersParent();
                        n1.Ks.Value = 2;
                        n1.Elem.Value = sF;

                        // selectedEl.L now holds the shortened length, so these positions follow
                        // the cutout. With the example above and a back thickness of 16, this
                        // panel starts at X 204 and is 2 × 16 + 100 = 132 long, covering the
                        // cutout plus one thickness on each side. It is set forward by the depth
                        // from the back's Y.
                        n1.X.AssignFormula(selectedEl.X.RelTo(n1) + selectedEl.L.RelTo(n1) - selectedEl.T.RelTo(n1));
                        n1.Y.AssignFormula(selectedEl.Y.RelTo(n1) - parD.RelTo(n1));
                        n1.Z.AssignFormula(dnb.Z.RelTo(n1) + dnb.T.RelTo(n1));

                        n1.L.AssignFormula(selectedEl.T.RelTo(n1) * 2 + parW.RelTo(n1));
                        // Each panel's W reaches from its own Z, read through RelTo(null), up to
                        // the top of the back.
                        n1.W.AssignFormula(selectedEl.Z.RelTo(n1) + selectedEl.W.RelTo(n1) - n1.Z.RelTo(null));
                        n1.T.Formula = "0";

                        // Create SideL
                        var nl = drawer.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.SideL", "SideL")), false) as CuboidNode;
                        nl.Ks.Value = 5;
                        nl.Elem.Value = sL;

                        nl.X.AssignFormula(selectedEl.X.RelTo(nl) + selectedEl.L.RelTo(nl) - selectedEl.T.RelTo(nl));
                        nl.Y.AssignFormula(selectedEl.Y.RelTo(nl) - selectedEl.T.RelTo(nl));
                        nl.Z.AssignFormula(dnb.Z.RelTo(nl) + dnb.T.RelTo(nl));

                        // The term parType times the front panel's thickness is zero unless the
                        // type is Zajera.
                        nl.L.AssignFormula(parD.RelTo(nl) - selectedEl.T.RelTo(nl) + parType.RelTo(nl) * n1.T.RelTo(nl));
                        nl.W.AssignFormula(selectedEl.Z.RelTo(nl) + selectedEl.W.RelTo(nl) - nl.Z.RelTo(null));
                        nl.T.Formula = "0";

                        // Create SideR
                        var nr = drawer.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.SideR", "SideR")), false) as CuboidNode;
                        nr.Ks.Value = 5;
                        nr.Elem.Value = sR;

                        nr.X.AssignFormula(selectedEl.X.RelTo(nr) + selectedEl.L.RelTo(nr) + parW.RelTo(nr));
                        nr.Y.AssignFormula(selectedEl.Y.RelTo(nr) - selectedEl.T.RelTo(nr));
                        nr.Z.AssignFormula(dnb.Z.RelTo(nr) + dnb.T.RelTo(nr));

                        nr.L.AssignFormula(parD.RelTo(nr) - selectedEl.T.RelTo(nr) + parType.RelTo(nr) * n1.T.RelTo(nr));
                        nr.W.AssignFormula(selectedEl.Z.RelTo(nr) + selectedEl.W.RelTo(nr) - nr.Z.RelTo(null));
                        nr.T.Formula = "0";

                        // Set chamfers
                        var oz = (Chamfer3DNode)nl.Nodes.Add(new Chamfer3DNode(LangSupp.MTpro.LoadString("Chamfer3D", "Odrez 3D")), false);
                        oz.Act.AssignFormula(parType.RelTo(oz));
                        oz.Off1.Formula = "[.T]";
                        oz.Off2.Formula = "[.T]";
                        oz.Edges.Value = 5.ToString();

                        var oz1 = (Chamfer3DNode)nr.Nodes.Add(new Chamfer3DNode(LangSupp.MTpro.LoadString("Chamfer3D", "Odrez 3D")), false);
                        oz1.Act.AssignFormula(parType.RelTo(oz1));
                        oz1.Off1.Formula = "[.T]";
                        oz1.Off2.Formula = "[.T]";
                        oz1.Edges.Value = 8.ToString();

                        var oz2 = (Chamfer3DNode)n1.Nodes.Add(new Chamfer3DNode(LangSupp.MTpro.LoadString("Chamfer3D", "Odrez 3D")), false);
                        oz2.Act.AssignFormula(parType.RelTo(oz2));
                        oz2.Off1.Formula = "[.T]";
                        oz2.Off2.Formula = "[.T]";
                        oz2.Edges.Value = 8 + "#" + 7;
                    }

                    // Redraws the clicked macro and then the view, counts the change, and loops
                    // for the next cutout.
                    m.Redraw(false);
                    Megacad.Redraw();
                    Megacad.Savecount();
                }
            }
        }
    }
}
