/*
 * Provides interactive editing commands for the parametric macros in the drawing: stretching a
 * cuboid or profile element by rewriting its parameter formulas, stretching a whole macro's box,
 * swapping selected fronts for a chosen replacement complex, mirroring door hardware, and changing
 * an element's type. Most commands share one loop: ClickLoopMac repeats while the user keeps
 * picking, MTproMacro.Create wraps the picked entity, GetNode finds the element inside it, and the
 * element is changed. Each command then redraws and calls Megacad.Savecount. If Create returns
 * null, the whole command ends, not just that pick. The exchange command reads settings from
 * Global.SettingsData and the current language from Global.Params.Language.
 */
using ElvoRix;
using ElvoRix.MTpro;
using MelbeMex;
using AlsaZo;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.SelroDor;
using VelraLin;

namespace MTpro
{
    public static partial class Edit
    {
        #region Interaktivno Spreminjanje vrednosti parametrov lastnosti elementa
        /// <summary>
        /// Lets the user stretch a cuboid or profile element so that one of its faces follows a
        /// parameter of another element. Instead of storing a fixed number, the new length is
        /// written as a formula, so the face keeps following that parameter. If the pick gives no
        /// parametric target, the command falls back to a plain numeric stretch.
        /// </summary>
        public static void InteractiveElementChangeParametric()
        {
            ElvoRix.MtEntity mtEnt = new ElvoRix.MtEntity(MegaTypeFlags.MegaMacro);
            // The element-or-tool question is asked once, before the pick loop, so the same choice
            // applies to every later pick in this command.
            using (VelraLin.CustomMessageBox custMsg = new VelraLin.CustomMessageBox(VelraLin.CustomMessageBoxTypes.TwoButtons))
            {
                custMsg.Message = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.EditElementTool", "Ali želite urediti element ali orodje?");
                custMsg.Btn1Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Element", "Element");
                custMsg.Btn1Tag = VelraLin.ButtonActions.Element;
                custMsg.Btn2Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                custMsg.Btn2Tag = VelraLin.ButtonActions.Orodje;
                // Cancelling the question ends the command before any entity is picked.
                if (custMsg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
                while (mtEnt.ClickLoopMac())
                {
                    // A pick that is not a macro ends the whole command rather than waiting for
                    // the next pick.
                    MTproMacro mac = MTproMacro.Create(mtEnt);
                    if (mac == null) return;

                    ElementNode ele = mac.GetNode(mtEnt) as ElementNode;
                    // In tool mode the picked element is replaced by whatever EditSelectTool
                    // returns, and mtEnt.Ent may be reassigned through the ref. A null result
                    // skips this pick.
                    if (custMsg.ButtonAction == VelraLin.ButtonActions.Orodje)
                    {
                        ele = Parametrise.EditSelectTool(ele, ref mtEnt.Ent);
                    }
                    if (ele != null)
                    {
                        // Only cuboid and profile elements take part; any other element type is
                        // ignored and the loop asks for the next pick.
                        if (ele is CuboidNode || ele is ProfilNode)
                        {
                            CuboidSides side;
                            double val;
                            CVector3D POPpos;
                            bool isDynCuboid;
                            // StretchParametric fills this item; its Parent and Formulizer
                            // describe the parameter the face was snapped to.
                            PointToElemParItem item = new PointToElemParItem(null, null);
                            // A true result means a parametric target was chosen, and the face
                            // becomes a formula. A false result means at most a numeric stretch,
                            // which runs only when isDynCuboid is set.
                            if (DynamicCuboid.StretchParametric(mtEnt, ele, out side, out val, out POPpos, out isDynCuboid, item))
                            {

                                // Without a parent for the snapped parameter there is nothing to
                                // reference, so nothing changes and nothing is saved.
                                if (item.Parent != null)
                                {
                                    double fi = mac.Phi.Round(3);

                                    //opcija za spreminjanje
                                    ele.SetParametersParent();
                                    // The snapped formula is rewritten so that it is valid when
                                    // seen from ele instead of from item.Parent. This happens
                                    // after SetParametersParent has run on ele.
                                    Formulizer f = item.Formulizer.AdaptTo(item.Parent, ele);
                                    // Ks selects which local axes of the element the picked side
                                    // lies on. Each of the three side pairs maps to one position
                                    // parameter (X, Y or Z) and one size parameter (L, W or T).
                                    // One side of a pair sets the position to f. The other side
                                    // sets the size to that position minus f, so the opposite face
                                    // stays where it is. A Ks outside 1 to 6, or an unlisted side,
                                    // changes nothing but still redraws and saves.
                                    switch (ele.Ks.ValueInt)
                                    {
                                        // Ks 1: base sides use Z with T, front and back edges use
                                        // Y with W, left and right edges use X with L. For
                                        // example, EdgeRight sets L to the formula X minus f.
                                        case 1:
                                            switch (side)
                                            {
                                                case CuboidSides.BaseBack:
                                                    SetIfNotCycle(ele.T, ele.Z[null] - f);
                                                    break;
                                                case CuboidSides.BaseFront:
                                                    SetIfNotCycle(ele.Z, f); 
                                                    break;
                                                case CuboidSides.EdgeFront:
                                                    SetIfNotCycle(ele.W, ele.Y[null] - f);
                                                    break;
                                                case CuboidSides.EdgeBack:
                                                    SetIfNotCycle(ele.Y, f); 
                                                    break;
                                                case CuboidSides.EdgeLeft:
                                                    SetIfNotCycle(ele.X, f); 
                                                    break;
                                                case CuboidSides.EdgeRight:
                                                    SetIfNotCycle(ele.L, ele.X[null] - f);
                                                    break;
                                            }
                                            break;
                                        // Ks 2: base sides use Y with T, front and back edges use
                                        // Z with W, left and right edges use X with L.
                                        case 2:
                                            switch (side)
                                            {
                                                case CuboidSides.BaseBack:
                                                    SetIfNotCycle(ele.T, ele.Y[null] - f);
                                                    break;
                                                case CuboidSides.BaseFront:
                                                    SetIfNotCycle(ele.Y, f); 
                                                    break;
                                                case CuboidSides.EdgeFront:
                                                    SetIfNotCycle(ele.Z, f); 
                                                    break;
                                                case CuboidSides.EdgeBack:
                                                    SetIfNotCycle(ele.W, ele.Z[null] - f);
                                                    break;
                                                case CuboidSides.EdgeLeft:
                                                    SetIfNotCycle(ele.X, f); 
                                                    break;
                                                case CuboidSides.EdgeRight:
                                                    SetIfNotCycle(ele.L, ele.X[null] - f);
                                                    break;
                                            }
                                            break;
                                        // Ks 3: base sides use X with T, with BaseBack setting X
                                        // directly. Front and back edges use Y with W, and left
                                        // and right edges use Z with L.
                                        case 3:
                                            switch (side)
                                            {
                                                case CuboidSides.BaseBack:
                                                    SetIfNotCycle(ele.X, f); 
                                                    break;
                                                case CuboidSides.BaseFront:
                                                    SetIfNotCycle(ele.T, ele.X[null] - f);
                                                    break;
                                                case CuboidSides.EdgeFront:
                                                    SetIfNotCycle(ele.W, ele.Y[null] - f);
                                                    break;
                                                case CuboidSides.EdgeBack:
                                                    SetIfNotCycle(ele.Y, f); 
                                                    break;
                                                case CuboidSides.EdgeLeft:
                                                    SetIfNotCycle(ele.Z, f); 
                                                    break;
                                                case CuboidSides.EdgeRight:
                                                    SetIfNotCycle(ele.L, ele.Z[null] - f);
                                                    break;
                                            }
                                            break;
                                        // Ks 4: base sides use Y with T, front and back edges use
                                        // X with W, left and right edges use Z with L.
                                        case 4:
                                            switch (side)
                                            {
                                                case CuboidSides.BaseBack:
                                                    SetIfNotCycle(ele.T, ele.Y[null] - f);
                                                    break;
                                                case CuboidSides.BaseFront:
                                                    SetIfNotCycle(ele.Y, f); 
                                                    break;
                                                case CuboidSides.EdgeFront:
                                                    SetIfNotCycle(ele.W, ele.X[null] - f);
                                                    break;
                                                case CuboidSides.EdgeBack:
                                                    SetIfNotCycle(ele.X, f); 
                                                    break;
                                                case CuboidSides.EdgeLeft:
                                                    SetIfNotCycle(ele.Z, f); 
                                                    break;
                                                case CuboidSides.EdgeRight:
                                                    SetIfNotCycle(ele.L, ele.Z[null] - f);
                                                    break;
                                            }
                                            break;
                                        // Ks 5: base sides use X with T, front and back edges use
                                        // Z with W. On the left and right edges it is EdgeRight
                                        // that sets Y directly, while EdgeLeft sets L to Y minus
                                        // f.
                                        case 5:
                                            switch (side)
                                            {
                                                case CuboidSides.BaseBack:
                                                    SetIfNotCycle(ele.T, ele.X[null] - f);
                                                    break;
                                                case CuboidSides.BaseFront:
                                                    SetIfNotCycle(ele.X, f); 
                                                    break;
                                                case CuboidSides.EdgeFront:
                                                    SetIfNotCycle(ele.Z, f); 
                                                    break;
                                                case CuboidSides.EdgeBack:
                                                    SetIfNotCycle(ele.W, ele.Z[null] - f);
                                                    break;
                                                case CuboidSides.EdgeLeft:
                                                    SetIfNotCycle(ele.L, ele.Y[null] - f);
                                                    break;
                                                case CuboidSides.EdgeRight:
                                                    SetIfNotCycle(ele.Y, f); 
                                                    break;
                                            }
                                            break;
                                        // Ks 6: base sides use Z with T, front and back edges use
                                        // X with W, and left and right edges use Y with L, with
                                        // EdgeRight setting Y directly.
                                        case 6:
                                            switch (side)
                                            {
                                                case CuboidSides.BaseBack:
                                                    SetIfNotCycle(ele.T, ele.Z[null] - f);
                                                    break;
                                                case CuboidSides.BaseFront:
                                                    SetIfNotCycle(ele.Z, f); 
                                                    break;
                                                case CuboidSides.EdgeFront:
                                                    SetIfNotCycle(ele.W, ele.X[null] - f);
                                                    break;
                                                case CuboidSides.EdgeBack:
                                                    SetIfNotCycle(ele.X, f); 
                                                    break;
                                                case CuboidSides.EdgeLeft:
                                                    SetIfNotCycle(ele.L, ele.Y[null] - f);
                                                    break;
                                                case CuboidSides.EdgeRight:
                                                    SetIfNotCycle(ele.Y, f); 
                                                    break;
                                            }
                                            break;
                                    }
                                    // The redraw and save run once after the switch, whichever
                                    // parameter was rewritten.
                                    mac.Redraw(false);
                                    Megacad.Savecount();
                                }
                            }
                            else
                            {
                                // The numeric fallback uses the side, amount and point that
                                // StretchParametric returned. The macro is redrawn and saved only
                                // when InteractiveElementChangeStretch reports a change.
                                if (isDynCuboid)
                                {
                                    if (InteractiveElementChangeStretch(mac, ele, side, val, POPpos))
                                    {
                                        mac.Redraw(false);
                                        Megacad.Savecount();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the formula and then asks ParametersSolver whether the parameter now depends on
        /// itself through its parent's parameters. If it does, the previous formula text is put
        /// back and the user is told that the parametrisation is invalid. Every assignment in
        /// InteractiveElementChangeParametric goes through here.
        /// </summary>
        private static void SetIfNotCycle(ParFloat par, Formulizer f)
        {
            // The old formula is saved as text, because restoring it sets Formula directly instead
            // of using AssignFormula.
            string old = par.Formula;
            par.AssignFormula(f);
            if(ParametersSolver.DetectCycles(par.Parent, par))
            {
                par.Formula = old;
                MessageBox.Show("Zaznana ciklična referenca. Parametrizacija ni veljavna!");
            }
        }

        #endregion

        #region Interaktivno spreminjanje pozicije Corpus
        /// <summary>
        /// Posodobi svoj položaj in parametre Widt in Depth z nujnim omejevanjem stranic
        /// </summary>
        public static void InteractivePositionChange()
        {
            // Accepts picks on plain cuboids as well as on macros. Create still has to return a
            // macro, or the command ends.
            ElvoRix.MtEntity mtEnt = new ElvoRix.MtEntity(MegaTypeFlags.MegaCuboid | MegaTypeFlags.MegaMacro);
            while (mtEnt.ClickLoopMac())
            {
                MTproMacro mac = MTproMacro.Create(mtEnt);
                if (mac == null) return;
                
                // Builds a temporary solid that matches the macro's outer box, so
                // DynamicCuboid.Stretch can offer its faces for dragging. The box is first shifted
                // by minus Depth along Y, then rotated by Phi about Z, and then moved to the
                // macro's Position.
                CMat44 mat = new CMat44();
                mat.SetTranslation(0, -mac.BasicInfo.Depth, 0);
                mat.RotateAxisZ(mac.Phi);
                mat.Move(mac.Position);
                CMegaObj3D solid = Obj3D.CreateCuboid(mac.BasicInfo.Width, mac.BasicInfo.Depth, mac.BasicInfo.Height, mat);
                // The solid's coordinate system gets the same matrix, so the stretch works in the
                // macro's rotated frame.
                solid.ecs.AssignFrom(mat);

                CuboidSides side;
                double val;
                CVector3D POPpos;
                if (DynamicCuboid.Stretch(solid, false, false, out side, out val, out POPpos))
                {
                    // A zero stretch changes nothing, so the loop goes straight to the next pick.
                    if (val == 0) continue;
                    // Only a macro whose root node is a ComplexNode has the W, D and H parameters
                    // that this command edits.
                    ComplexNode cpx = mac.NodeData as ComplexNode;
                    if (cpx == null) continue;
                    // Each side grows one dimension by val. Sides that face the origin of the box
                    // also move Position by the same amount, so the opposite face stays put.
                    switch (side)
                    {
                        case CuboidSides.BaseBack:
                            cpx.H.Value += val;
                            break;
                        // Example: z 100 and H 700 with val 50 give z 50 and H 750. The sum z plus
                        // H stays 800, so only the lower face moves.
                        case CuboidSides.BaseFront:
                            mac.Position.z -= val;
                            cpx.H.Value += val;
                            break;
                        case CuboidSides.EdgeFront:
                            cpx.D.Value += val;
                            break;
                        // The origin moves by val along the rotated Y direction (minus sin Phi,
                        // cos Phi), rounded to 3 decimals. Example: Phi 0 and val 20 leave x
                        // unchanged and raise y and D by 20.
                        case CuboidSides.EdgeBack:
                            mac.Position.x -= Math.Round(val * Math.Sin(mac.Phi), 3);
                            mac.Position.y += Math.Round(val * Math.Cos(mac.Phi), 3);
                            cpx.D.Value += val;
                            break;
                        // The origin moves back by val along the rotated X direction (cos Phi, sin
                        // Phi). Example: Phi 0 and val 30 lower x by 30 and raise W by 30, so x
                        // plus W is unchanged.
                        case CuboidSides.EdgeLeft:
                            mac.Position.x -= Math.Round(val * Math.Cos(mac.Phi), 3);
                            mac.Position.y -= Math.Round(val * Math.Sin(mac.Phi), 3);
                            cpx.W.Value += val;
                            break;
                        case CuboidSides.EdgeRight:
                            cpx.W.Value += val;
                            break;
                    }

                    mac.Redraw(false);
                    Megacad.Savecount();

                    // Every macro in the list with the same name as the edited one gets the new W,
                    // D and H written into its BasicInfo and saved, so all such instances report
                    // the same size.
                    MTproMacroList mac_all = new MTproMacroList(false, true, false);
                    List<MTproMacro> macros_prepare = mac_all.Where(m => m.name == mac.name).ToList();
                    foreach (MTproMacro m in macros_prepare)
                    {
                        m.BasicInfo.Width = cpx.W.Value;
                        m.BasicInfo.Depth = cpx.D.Value;
                        m.BasicInfo.Height = cpx.H.Value;
                        m.SaveMinfoToMegacad(); 
                    }
                    Megacad.Savecount();
                }
                // The temporary solid is released after each pick that reaches this line.
                solid.Dispose();
            }
        }
        #endregion
        #region ExChangeElement

        /// <summary>
        /// Swaps selected door and drawer fronts for a complex that the user picks from a stored
        /// set. The new complex is added next to the old front, and its position and size are tied
        /// to that front by formulas. Selected entities are first grouped by macro name, so fronts
        /// picked in the same macro are handled together and that macro is redrawn once.
        /// </summary>
        public static void ExChangeNodeMtsx()
        {
            EntityList meh = new EntityList(MegaTypeFlags.MegaMacro);
            meh.SelectEntities();
            // An empty selection ends the command before anything is created.
            if (meh.Items.Count == 0) return;
            ElementNode ele = null;
            MTproMacro mac = null;
            Mtsx mtsx = null;
            List<ElementNode> prepared = new List<ElementNode>();
            List<MTproMacro> macs = new List<MTproMacro>();
            MtEntity item = null;
            for (int i = 0; i < meh.Items.Count; i++)
            {
                item = new MtEntity();
                item.GetEntity(meh.Items[i].id);
                mac = MTproMacro.Create(item);
                if (mac != null)
                {
                    // Macros are matched by name. A later entity of an already seen macro reuses
                    // the first MTproMacro object, so its SelectedEntites and SelectedElements
                    // collect every pick for that macro.
                    var mac1 = macs.FirstOrDefault(m => m.name == mac.name);
                    if (mac1 == null)
                    {
                        macs.Add(mac);
                    }
                    else
                    {
                        mac = mac1;
                    }
                    ele = mac.GetNode(item) as ElementNode;
                    if (ele != null)
                    {
                        mac.SelectedEntites.Add(item.Ent);
                        mac.SelectedElements.Add(ele); 
                    }
                }
            }

            foreach (MTproMacro mac_ in macs)
            {
                mac = mac_;
                foreach (ElementNode item1 in mac_.SelectedElements)
                {
                    ele = item1;
                    // prepared keeps an element from being handled twice, even if it appears again
                    // in the selections.
                    if (!prepared.Contains(ele))
                    {
                        prepared.Add(ele);
                        
                        //Seznam za lajstanje že opravljenih


                        bool order;


                        // Only these door and drawer front types are exchanged. Other selected
                        // elements are only recorded in prepared.
                        order = ele.Type == ElementTypes.DoorLeft || ele.Type == ElementTypes.DoorRight ||
                            ele.Type == ElementTypes.DoorLift || ele.Type == ElementTypes.DoorDrop ||
                            ele.Type == ElementTypes.DrawerFront;


                        //Ugotovi kateri element s katerega menjaš
                        ComplexNode cpx = ele.Parent as ComplexNode;
                        // A front whose parent is not a ComplexNode ends the whole command. Macros
                        // handled before it are redrawn, but Savecount is not called.
                        if (cpx == null) return;

                        //Ugotovit moraš preko elemente kateri element zamenjat. Vrednosti višina globina itd. povleče iz te zamenjave.
                        #region Ugotovi kateri element
                        string monter = "";
                        // The type of the parent complex decides which settings entry names the
                        // stored set offered to the user. Complex types not listed here leave
                        // monter as it was initialised.
                        switch (cpx.Type)
                        {
                            case ComplexTypes.Corpus:
                            case ComplexTypes.Back:

                                monter = Global.SettingsData.DefCorpuses;
                                break;

                            case ComplexTypes.Shelves:
                            case ComplexTypes.MiddleSide:
                            case ComplexTypes.MiddleBottom:
                                monter = Global.SettingsData.DefInsides;
                                break;

                            case ComplexTypes.Drawer:
                                monter = Global.SettingsData.DefDrawers;
                                break;
                            case ComplexTypes.FrontOut:
                            case ComplexTypes.FrontIn:
                            case ComplexTypes.FrontBetween:
                            case ComplexTypes.FrontHand:

                                monter = Global.SettingsData.DefFronts;
                                break;

                            case ComplexTypes.Base:

                                monter = Global.SettingsData.DefBases;
                                break;

                            case ComplexTypes.Worktop:

                                monter = Global.SettingsData.DefPlates;
                                break;
                            // Double is when you have a single item than needs a double front
                            case ComplexTypes.Double:

                                monter = Global.SettingsData.DefDoubling;
                                break;
                        }

                        // The user picks the replacement only for the first front. Every later
                        // front gets a clone of its NodeData, so each added complex is a separate
                        // copy.
                        if (mtsx != null)
                        {
                            mtsx.NodeData = mtsx.NodeData.Clone();
                        }
                        if (mtsx == null) mtsx = Construction.SelectMtsx(monter);
                        #endregion

                        // A cancelled selection, with mtsx still null, ends the command.
                        if (mtsx == null) return;

                        if (order)
                        {
                            // The replacement complex is added as a child of the old front's
                            // parent, next to that front.
                            ComplexNode newNode = cpx.Nodes.Add(mtsx.NodeData, false) as ComplexNode;
                            
                            // Each formula references the old front through its path relative to
                            // the new node. X, Y, Z and W map to the same names, D maps to the
                            // front's T and H to its L. Example: if RelPathTo gives p, the X
                            // formula is "[p.X]".
                            newNode.X.Formula = "[" + newNode.RelPathTo(ele) + ".X]";
                            newNode.Y.Formula = "[" + newNode.RelPathTo(ele) + ".Y]";
                            newNode.Z.Formula = "[" + newNode.RelPathTo(ele) + ".Z]";
                            newNode.W.Formula = "[" + newNode.RelPathTo(ele) + ".W]";
                            newNode.D.Formula = "[" + newNode.RelPathTo(ele) + ".T]";
                            newNode.H.Formula = "[" + newNode.RelPathTo(ele) + ".L]";

                            // Per the code's own note, this covers lift and drop door sets. When
                            // the new complex has more than two children, its first DoorLeft
                            // element child is removed.
                            if (newNode.Nodes.Count > 2) //DOOR LIFT, DROP ITD.
                            {

                                var druga = newNode.Nodes.FirstOrDefault(n => n is ElementNode && (n as ElementNode).Type == ElementTypes.DoorLeft);
                                if (druga != null) //Je izvzeta
                                {
                                    newNode.Nodes.Remove(druga);
                                }
                            }
                            // Looks for the first active VerticalBar or CrossBar with a positive T
                            // in the new complex.
                            var crkovnica = newNode.Nodes.FirstOrDefault(n =>
                            {
                                if (n is ElementNode)
                                {
                                    if ((n as ElementNode).Type == ElementTypes.VerticalBar || (n as ElementNode).Type == ElementTypes.CrossBar)
                                    {
                                        if ((n as ElementNode).Act.ValueBool)
                                        {
                                            return (n as ElementNode).T.Value > 0;
                                        }
                                    }
                                }
                                return false;
                            }) as ElementNode;

                            // Without such a bar, the old front's thickness formula is cleared.
                            // With one, the front's T follows the bar's T through a relative path.
                            if (crkovnica == null)
                            {
                                ele.T.Formula = "";
                            }
                            else
                            {
                                ele.T.Formula = "[" + ele.RelPathTo(crkovnica) + ".T]";
                            }

                            // The element code written to the old front depends on the interface
                            // language. Any other language leaves Elem unchanged.
                            if (Global.Params.Language == Languages.Slovenski)
                            {
                                ele.Elem.Value = "4VRATA_ZUN";
                            }
                            else if (Global.Params.Language == Languages.Hrvatski)
                            {
                                ele.Elem.Value = "Z_VRA_FIKTIVNA";
                            }
                            else if (Global.Params.Language == Languages.Deutsch)
                            {
                                ele.Elem.Value = "FR_AUS";
                            }
                            else if (Global.Params.Language == Languages.English)
                            {
                                ele.Elem.Value = "FR_OUTER";
                            }
                            // The four ZR parameters of the new complex are fixed to 0 by formula.
                            newNode.Parameters["ZRL"].Formula = "0";
                            newNode.Parameters["ZRD"].Formula = "0";
                            newNode.Parameters["ZRS"].Formula = "0";
                            newNode.Parameters["ZRZ"].Formula = "0";//Dodal na 13.06

                            // The new complex is built into the macro. The redraw for that macro
                            // happens once, after all its fronts are handled.
                            mac.Append(newNode, null);
                        }
                    }
                }

                mac.RedrawFull();
            }
            // Savecount runs once after every macro has been redrawn.
            Megacad.Savecount();
        }
        /// <summary>
        /// Frontalno Menjava vrat v Menjava vrat ali vrata, Menjava gumbov v gumbe ali greipe, What not...  
        /// </summary>
        public static void ExChangeElementNodeMtsx()
        {
            // Shows only a message; nothing in the drawing changes.
            MessageBox.Show("Under construction!");
        }

        #endregion

        #region ExChangeDoorTypeL/R
        /// <summary>
        /// Mirrors a picked door between left-hinged and right-hinged. Its hinge, handle, silencer
        /// and lock are then rebuilt on the opposite side. Elements of any other type are skipped.
        /// </summary>
        public static void ExChangeDoorTypeLR()
        {
            ElvoRix.MtEntity mtEnt = new ElvoRix.MtEntity(MegaTypeFlags.MegaMacro);
            while (mtEnt.ClickLoopMac())
            {
                MTproMacro mac = MTproMacro.Create(mtEnt);
                if (mac == null) return;

                ElementNode ele = mac.GetNode(mtEnt) as ElementNode;
                if (ele == null) continue;
                if (ele.Type == ElementTypes.DoorLeft)
                {
                    ele.Type = ElementTypes.DoorRight;
                }
                else if (ele.Type == ElementTypes.DoorRight)
                {
                    ele.Type = ElementTypes.DoorLeft;
                }
                else
                {
                    continue;
                }

                #region Pantovi
                // Only the first hinge child is handled.
                MTconnHinge hin = ele.Nodes.FirstOrDefault(n => n is MTconnHinge) as MTconnHinge;
                if (hin != null)
                {
                    // A LimStr2 of zero leaves the hinge as it is. Otherwise LimStr and LimStr2
                    // swap values. Example: LimStr 12 and LimStr2 15 become 15 and 12, and
                    // Stranica becomes the node GetNode returns for 15.
                    uint stranica1 = hin.Parameters["LimStr2"].ValueUInt;
                    uint stranica2 = stranica1;
                    if (stranica2 != 0)
                    {
                        hin.Parameters["LimStr2"].Value = hin.Parameters["LimStr"].ValueUInt;
                        hin.Parameters["LimStr"].Value = stranica2;
                        hin.Poz = mac;
                        hin.Vrata = ele;
                        hin.Stranica = mac.NodeData.GetNode(stranica1) as ElementNode;//ZZZ to bi temu moralo že tako bit. Torej ne rabiš nujno path-a.
                        // The old hinge entities and its hinge and mounting plate materials are
                        // removed before Insert, so the rebuilt hinge does not appear twice.
                        mac.DeleteEnties(hin.Eid);
                        EInfo eleinfoPan = new EInfo(ele.iID);
                        eleinfoPan.ExtraMat.RemoveHingesAndMountingPlates();
                        eleinfoPan.ExChangeInfo();
                        hin.Insert(true);
                    }
                }
                #endregion
                #region Ročaj
                // The handle, silencer and lock are each handled the same way. Their drawing
                // entities are deleted, they are mirrored, they are linked to the macro and the
                // door, their auto material is removed from the door's info, and they are
                // reinserted.
                MTHandle han = ele.Nodes.FirstOrDefault(n => n is MTHandle) as MTHandle;
                if (han != null)
                {
                    mac.DeleteEnties(han.Eid);
                    han.SetMirrorSide();
                    han.Poz = mac;
                    han.Elem = ele;
                    EInfo eleinfoHan = new EInfo(ele.iID);
                    eleinfoHan.ExtraMat.RemoveAuto1Material(han.Mat.StringValue);
                    eleinfoHan.ExChangeInfo();
                    han.Insert(true);
                }
                #endregion
                #region Tipke za otvaranje vrat
                MTSilencer dot = ele.Nodes.FirstOrDefault(n => n is MTSilencer) as MTSilencer;
                if (dot != null)
                {
                    mac.DeleteEnties(dot.Eid);
                    dot.SetMirrorSide();
                    dot.Poz = mac;
                    dot.Elem = ele;
                    EInfo eleinfoDot = new EInfo(ele.iID);
                    eleinfoDot.ExtraMat.RemoveAuto1Material(dot.Mat.StringValue);
                    eleinfoDot.ExChangeInfo();
                    dot.Insert(true);
                }
                #endregion 
                #region Ključavnica za odpiranje vrat
                MTLock lck = ele.Nodes.FirstOrDefault(n => n is MTLock) as MTLock;
                if (lck != null)
                {
                    mac.DeleteEnties(lck.Eid);
                    lck.SetMirrorSide();
                    lck.Poz = mac;
                    lck.Elem = ele;
                    EInfo eleinfoDot = new EInfo(ele.iID);
                    eleinfoDot.ExtraMat.RemoveAuto1Material(lck.Mat.StringValue);
                    eleinfoDot.ExChangeInfo();
                    // The lock is also switched to its opposite variant before it is reinserted.
                    lck.SetOppositeLock();
                    lck.Insert(true);
                }
                #endregion

                // The door's new type is written to its part info and the embedded data is saved
                // only when the door has at least one hardware child. Without any, this save step
                // is skipped.
                if(han != null || dot != null || lck != null || hin != null)
                {
                     //Popravi še part list in shrani še enkrat embeded data in pa refreshaj
                    EInfo eleinfo = new EInfo(ele.iID) { MTproType = ele.Type };
                    eleinfo.ExChangeInfo();
                    mac.SaveEmbededData();
                    Megacad.Savecount(); //Refreshaj enterno listo
                    Megacad.Redraw();
                }

            }
        }

        /// <summary>
        /// Switches a picked door between lift and drop, rebuilding its handle and hinge. Elements
        /// of any other type are skipped.
        /// </summary>
        public static void ExChangeDoorTypeUD()
        {
            ElvoRix.MtEntity mtEnt = new ElvoRix.MtEntity(MegaTypeFlags.MegaMacro);
            while (mtEnt.ClickLoopMac())
            {
                MTproMacro mac = MTproMacro.Create(mtEnt);
                if (mac == null) return;

                ElementNode ele = mac.GetNode(mtEnt) as ElementNode;
                if (ele == null) continue;
                if (ele.Type == ElementTypes.DoorLift)
                {
                    ele.Type = ElementTypes.DoorDrop;
                }
                else if (ele.Type == ElementTypes.DoorDrop)
                {
                    ele.Type = ElementTypes.DoorLift;
                }
                else
                {
                    continue;
                }

                #region Ročaj
                MTHandle han = ele.Nodes.FirstOrDefault(n => n is MTHandle) as MTHandle;
                if (han != null)
                {
                    // The handle's old entities are deleted before its side is changed, whether or
                    // not the change below succeeds.
                    mac.DeleteEnties(han.Eid);
                    try
                    {
                        // Sides holds the integer of an MThandleSides value as text.
                        // HorMiddleBottom becomes VerRightMiddle, and any other value becomes
                        // HorMiddleBottom. If the text is not a number, the exception is swallowed
                        // and Sides stays as it was.
                        MThandleSides side = (MThandleSides)Convert.ToInt32(han.Sides);

                        if (side == MThandleSides.HorMiddleBottom)
                        {
                            han.Sides = Convert.ToString((int)MThandleSides.VerRightMiddle);
                        }
                        else
                        {
                            han.Sides = Convert.ToString((int)MThandleSides.HorMiddleBottom);
                        }
                    }
                    catch { }
                    han.Poz = mac;
                    han.Elem = ele;
                    EInfo eleinfoHan = new EInfo(ele.iID);
                    eleinfoHan.ExtraMat.RemoveAuto1Material(han.Mat.StringValue);
                    eleinfoHan.ExChangeInfo();
                    han.Insert(true);
                }
                #endregion
                #region Pantovi
                MTconnHinge hin = ele.Nodes.FirstOrDefault(n => n is MTconnHinge) as MTconnHinge;
                if (hin != null)
                {
                    // The hinge limits swap as in ExChangeDoorTypeLR. Here, instead of calling
                    // RemoveHingesAndMountingPlates, the auto materials named by Mat and MatPl are
                    // removed.
                    uint stranica1 = hin.Parameters["LimStr2"].ValueUInt;
                    uint stranica2 = stranica1;
                    if (stranica2 != 0)
                    {
                        hin.Parameters["LimStr2"].Value = hin.Parameters["LimStr"].ValueUInt;
                        hin.Parameters["LimStr"].Value = stranica2;
                        hin.Poz = mac;
                        hin.Vrata = ele;
                        hin.Stranica = mac.NodeData.GetNode(stranica1) as ElementNode;
                        mac.DeleteEnties(hin.Eid);
                        EInfo eleinfo = new EInfo(ele.iID);
                        eleinfo.ExtraMat.RemoveAuto1Material(hin.Mat.StringValue);
                        eleinfo.ExtraMat.RemoveAuto1Material(hin.MatPl.StringValue);
                        eleinfo.ExChangeInfo();
                        hin.Insert(true);
                    }
                }
                #endregion


                // The door's new type is saved only when the door has a handle or a hinge child.
                if (han != null || hin != null)
                {
                     //Popravi še part list in shrani še enkrat embeded data in pa refreshaj
                    EInfo eleinfo = new EInfo(ele.iID) { MTproType = ele.Type };
                    eleinfo.ExChangeInfo();
                    mac.SaveEmbededData();
                    Megacad.Savecount(); //Refreshaj enterno listo
                    Megacad.Redraw();
                }

            }
        }
        #endregion

        #region Element Type
        /// <summary>
        /// Lets the user pick a new element type from a list. The new type is written to the
        /// element, to its part info and to the embedded data. Hardware is not rebuilt and the
        /// drawing is not redrawn here.
        /// </summary>
        public static void ExChangeElementType()
        {
            ElvoRix.MtEntity mtEnt = new ElvoRix.MtEntity(MegaTypeFlags.MegaMacro);
            while (mtEnt.ClickLoopMac())
            {
                MTproMacro mac = MTproMacro.Create(mtEnt);
                if (mac == null) return;

                ElementNode ele = mac.GetNode(mtEnt) as ElementNode;
                if (ele == null) continue;
                using (FormSelectEnum fse = new FormSelectEnum(FormSelectEnumModes.ElementType))
                {
                    // The list is preselected with the current type's integer value, and the
                    // chosen index is cast straight back to ElementTypes. This means the list
                    // order has to match the enum values.
                    fse.SelectedIndex = (int)ele.Type;
                    if (fse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ele.Type = (ElementTypes)fse.SelectedIndex;

                        EInfo eleinfo = new EInfo(ele.iID) { MTproType = ele.Type };
                        eleinfo.ExChangeInfo();
                        mac.SaveEmbededData();
                        Megacad.Savecount();
                    }
                }
            }
        }
        #endregion

    }
        
}
