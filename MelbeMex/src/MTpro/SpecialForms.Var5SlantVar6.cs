/*
 * Builds two special cabinet forms by rewriting parameter formulas on an existing node tree: Var5
 * adds a slanted board under the top, and Var6 turns the side walls to an angle. Each form reads
 * its numbers, orientation flags and parameter names from settings, adds those parameters to the
 * macro's node, and returns before changing any geometry when no parameter-mode flag is set. The
 * geometry is written as formula strings that refer to the new parameters through relative paths,
 * so boards follow later edits of the parameters. Cut nodes are appended to the boards that are
 * affected. The static helper is called only from Var5 and rewrites height formulas of a door and
 * its ancestors.
 */
using System.Linq;
using ElvoRix.MTpro;
using MelbeMex;
using System;
using VelraLin;
using static ElvoRix.MTpro.Formulizer;

namespace MTpro
{
    public partial class SpecialForms
    {
        /// <summary>
        /// Walks from the given door up through its ancestors until it reaches the Fronts common
        /// node. At each level it redirects an "H" formula that reads both Z and L of strL so that
        /// it reads strop instead. The door itself is the first node checked.
        /// </summary>
        static void remapFrontForVar5(bool orientationLeft, MTproMacro mac, ElementNode fronta, ElementNode strL, ElementNode strop)
        {
            // The rewrite only applies to the left orientation, and it needs both the side and the
            // top; otherwise nothing is changed.
            if (!orientationLeft || strL == null || strop == null) return;
            ComplexNode Fronts = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            for(NodeObject U = fronta; U != Fronts; U = U.Parent)
            {   
                // Both references must be present. A formula that reads only strL.Z, or only
                // strL.L, is left untouched.
                if (orientationLeft && IsReferencing(U , "H", strL, "Z") && IsReferencing(U , "H", strL, "L"))
                  {
                      string f = U.Parameters["H"].Formula; 
                      // strL's length L becomes strop's thickness T, not strop's L. A height built
                      // as side Z plus side length therefore becomes top Z plus top thickness.
                      f=f.Replace(strL.Name+".Z", strop.Name+".Z").Replace(strL.Name+".L", strop.Name+".T");
                      U.Parameters["H"].Formula = f;
                  }
            }
        }
        //FORM VAR5 CELOSPŘÁŠKOVÁ ŠIKMÁ STĚNA
        void ProcessVar5Slant()

        {
            // The changes below edit this node's parameters and child elements in place.
            NodeObject node = mac.NodeData;
            
            double a1 = settings.Var5.Number1;     double a2 = settings.Var5.Number2;  double a3 = settings.Var5.Number3;
            bool orl = settings.Var5.Orient1;          bool orp = settings.Var5.Orient2;
            bool withA = settings.Var5.rb1;            bool withC = settings.Var5.rb3;
            string name1 = settings.Var5.Str1;      string name2 = settings.Var5.Str2;   string name3 = settings.Var5.Str3;

            //pridat params
            if (withA)
            {
                // Mode A stores name1 and name2 as plain values. name1 is the slant's vertical
                // drop and name2 its horizontal run, as the atan and sqrt formulas below use them.
                node.Parameters.Add(new ParFloat(name1, false, false, "", MtConvert.FormatUni(a1)));
                node.Parameters.Add(new ParFloat(name2, false, false, "", MtConvert.FormatUni(a2)));
                
            }
            else if (withC)
            {
                // Mode C derives the drop name1 from the height: POSH minus name3. Only its
                // initial value comes from Number1.
                node.Parameters.Add(new ParFloat(name1, false, false, "POSH-["+name3+"]", MtConvert.FormatUni(a1)));
                node.Parameters.Add(new ParFloat(name2, false, false, "", MtConvert.FormatUni(a2)));
                node.Parameters.Add(new ParFloat(name3, false, false, "", MtConvert.FormatUni(a3)));
            }
            else return;

            // Only the first element of each type is used. Any of them may be null, and each block
            // below checks for that.
            ElementNode EleL = node.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode EleR = node.GetElements(ElementTypes.SideRight).FirstOrDefault();
            ElementNode EleTop = node.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode EleBack = node.GetElements(ElementTypes.Back).FirstOrDefault();
            CuboidNode backC = null;
            CutNode cutL = null;
            CutNode cutR = null;
            bool bTopOverSides;
            // Taken before any formula is edited, so the decision rests on the tree as it was.
            bTopOverSides = IsTopOverSides(node);
            
            if (EleTop != null)
            {
                if (orl)    //op.strana je rovna, leva otevrena
                {   
                    // Left orientation: the top starts after the slant's horizontal run, so it is
                    // shifted right by name2.
                    EleTop.X.Formula = "[.X]+[.." + name2 + "]"; 

                    if (bTopOverSides)
                    EleTop.L.Formula = "POSW-[X]";
                }
                if (orp)
                {
                    // When both flags are set, this length overwrites the one set for the left
                    // orientation.
                    EleTop.L.Formula = "POSW-[X]-[.." + name2 + "]";
                }
                //vytvorit podlozku
                backC = (EleTop.Parent.Nodes.Add(EleTop.Clone(), false)) as CuboidNode;
                // Cuts copied from the top would not fit the rotated board, so they are removed
                // before new ones are added.
                backC.Nodes.RemoveAll(n => n is CutNode);
                // This path lets backC formulas read the top's thickness even though the two are
                // separate nodes.
                string relBackTop = TreeIO.GetRelPath(backC.FullPath, EleTop.FullPath, true);

                // This cut trims the top's end where it meets the slanted board. cutBot later
                // reuses its plane.
                CutNode cutTop = EleTop.Nodes.Add(new CutNode(), false) as CutNode;

                if (bTopOverSides)
                    EnableRwb(backC);

                if (orl) //formule pro leve orient
                {
                    // Rotating by Ry about the board's origin moves its far face. The sin and cos
                    // terms shift it by T so that face lines up with the top.
                    backC.X.Formula = "-[T]*sin([Ry])";
                    backC.Z.Formula += "-[.." + name1 + "]+[" + relBackTop + ".T]-[T]*cos([Ry])";
                    // The slope angle comes from drop over run. For example, name1 = 300 and name2
                    // = 400 give atan(0.75), about 36.87 degrees, applied here as a negative
                    // rotation for the left side.
                    backC.Ry.Formula = "-atan([.." + name1 + "]/[.." + name2 + "])";
                    backC.SetParametersParent();

                    // This is half of the slope angle, which gives a mitre between the flat top
                    // and the slanted board. With drop equal to run, atan gives 45 and RotY = 90 −
                    // 22.5 = 67.5. There is one more dot than on backC because the cut sits one
                    // level deeper.
                    cutTop.RotY.Formula = "90-atan([..." + name1 + "]/[..." + name2 + "])/2";
                    cutTop.OffX.Formula = "[.X]";
                    cutTop.OffZ.Formula = "[.Z]+[.T]";
                    cutTop.Side.Value = 1;

                    if (EleL != null)
                    {
                        cutL = EleL.Nodes.Add(new CutNode(), false) as CutNode;
                        cutL.SetParametersParent();
                        // Each AssignFormula here builds its expression from another node's
                        // parameter indexed by the cut. SetParametersParent is called on both
                        // sides first.
                        cutL.RotY.AssignFormula(backC.Ry[cutL]);
                        cutL.OffX.AssignFormula(backC.X[cutL]);
                        // The side is cut in the same plane as the slanted board, with its Z
                        // offset corrected by RT.hip_pk_ang of the board's thickness and angle.
                        cutL.OffZ.AssignFormula(backC.Z[cutL] + RT.hip_pk_ang(backC.T[cutL], backC.Ry[cutL]));
                    // Added to the slanted board, not to the side. It trims backC vertically at
                    // the inner face of the left side, at X plus thickness.
                    CutNode cutRight = backC.Nodes.Add(new CutNode(), false) as CutNode;
                    cutRight.SetParametersParent();
                    EleL.SetParametersParent();
                    cutRight.RotY.Formula = "90";
                    cutRight.OffX.AssignFormula(EleL.X[cutRight] + EleL.T[cutRight] );
                    cutRight.Side.Value = 1;
                    }
                }

                if (orp)    //orp - op.strana je sikma, vpravo otevrena
                {
                    // Mirror of the left case: the board starts name2 before the right edge POSW,
                    // and its angle is positive.
                    backC.X.Formula = "POSW-[.." + name2 + "]-[T]*sin([Ry])";
                    backC.Z.Formula += "+[" + relBackTop + ".T]-[T]*cos([Ry])";
                    backC.Ry.Formula = "atan([.." + name1 + "]/[.." + name2 + "])";
                    backC.SetParametersParent();

                    // This is the mirrored mitre angle. The top is cut at its right end, X plus L.
                    cutTop.RotY.Formula = "-90+atan([..." + name1 + "]/[..." + name2 + "])/2";
                    cutTop.OffX.Formula = "[.X]+[.L]";
                    cutTop.OffZ.Formula = "[.Z]+[.T]";
                    cutTop.Side.Value = 1;

                    if (EleR != null)
                    {
                        cutR = EleR.Nodes.Add(new CutNode(), false) as CutNode;
                        cutR.SetParametersParent();
                        cutR.RotY.AssignFormula(backC.Ry[cutR]);
                        cutR.OffX.AssignFormula(backC.X[cutR]);
                        cutR.OffZ.AssignFormula(backC.Z[cutR] + RT.hip_pk_ang(backC.T[cutR], backC.Ry[cutR]));
                    // Trims the slanted board vertically at the right side's X, which is its inner
                    // face.
                    CutNode cutLeft = backC.Nodes.Add(new CutNode(), false) as CutNode;
                    cutLeft.SetParametersParent();
                    EleR.SetParametersParent();
                    cutLeft.RotY.Formula = "90";
                    cutLeft.OffX.AssignFormula(EleR.X[cutLeft] );
                    }
                }

                //orezat bottom.strana
                CutNode  cutBot= backC.Nodes.Add(new CutNode(), false) as CutNode;
                // The cut on backC copies all four offsets and the rotation of the top's cut
                // through a relative path. Both pieces are therefore cut by the same mitre plane
                // and stay in sync.
                string relCutBot = TreeIO.GetRelPath(cutBot.FullPath, cutTop.FullPath, true);
                cutBot.RotY.Formula = "[" + relCutBot + ".RotY]";
                cutBot.OffX.Formula="[" + relCutBot + ".OffX]";
                cutBot.OffY.Formula="[" + relCutBot + ".OffY]";
                cutBot.OffZ.Formula="[" + relCutBot + ".OffZ]";
                // The board's length is the hypotenuse of drop and run. For example, 300 and 400
                // give 500.
                backC.L.Formula = "sqrt([.." + name1 + "]*[.." + name1 + "]+[.." + name2 + "]*[.." + name2 + "])";
            }

            // backC is null whenever there is no top, so the back, the doors and the shelves are
            // left uncut in that case.
            if (EleBack != null && backC != null)
            {
                CutNode cutBot = new CutNode();
                cutBot = EleBack.Nodes.Add(cutBot, false) as CutNode;
                string relCutBot = TreeIO.GetRelPath(cutBot.FullPath, backC.FullPath, true);
                // The back panel is cut at the slanted board's angle.
                cutBot.RotY.Formula = "[" + relCutBot + ".Ry]";
                if (orl)
                {
                    // Half of the slope angle gives the mitre. The horizontal offset grows with
                    // the gap between the back's upper end (Z + L) and POSH. When the back reaches
                    // POSH exactly, the offset is just name2.
                    cutBot.OffX.Formula = "[...." + name2 + "]+(POSH-([.Z]+[.L]))*tan(atan([...." + name1 + "]/[...." + name2 + "])/2)";
                    cutBot.OffZ.Formula += "[.Z]+[.L]";
                }
                else if (orp)
                {
                    // Mirror for the right orientation, measured from POSW.
                    cutBot.OffX.Formula += "POSW-[...." + name2 + "]-(POSH-([.Z]+[.L]))*tan(atan([...." + name1 + "]/[...." + name2 + "])/2)";
                    cutBot.OffZ.Formula += "[.Z]+[.L]";
                }
            }
            //NAJDI ZABKY
            // Only doors whose upper edge lies within 30 of the cabinet height are treated as
            // reaching the top. Only these get the slant cut, and only when they span the slant's
            // start position.
            foreach (var dveere in node.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop))
            {
                //je dvere od vrsku? od vrchu maji odriznout
                if (backC != null && Math.Abs(dveere.Z.Value + dveere.L.Value - mac.BasicInfo.Height) <= 30)
                {
                    //OP. strana
                    if (orl && dveere.X.Value < a2 && dveere.X.Value + dveere.W.Value >= a2)
                    {
                        // The span test at build time uses the settings value a2, while the cut
                        // formulas below use the node parameters. A door qualifies only when its
                        // horizontal extent contains the point where the slant starts.
                        CutNode cutZaborSi = dveere.Nodes.Add(new CutNode(), false) as CutNode;
                        string relCutSi = cutZaborSi.RelPathTo(backC, true);
                        cutZaborSi.RotY.Formula = "[" + relCutSi + ".Ry]";
                        cutZaborSi.OffX.Formula = "[.X]";
                        cutZaborSi.OffY.Formula = "[.Y]";
                        // The cut sits name1 below the door's upper edge, which is where the slant
                        // begins. name1 is reached through the door's path to the cabinet node.
                        cutZaborSi.OffZ.Formula = "[.Z]+[.L]-[" + cutZaborSi.RelPathTo(node, true) + name1 + "]";
                    }

                    //PRAVA STRANA
                    if (orp && dveere.X.Value <= mac.BasicInfo.Width - a2 && dveere.X.Value + dveere.W.Value > mac.BasicInfo.Width - a2)
                    {
                        // Right-hand case: the door must span Width − a2, and the cut is placed at
                        // its right edge, X + W.
                        CutNode cutZaborSi = dveere.Nodes.Add(new CutNode(), false) as CutNode;
                        string relCutSi = cutZaborSi.RelPathTo(backC, true);
                        cutZaborSi.RotY.Formula = "[" + relCutSi + ".Ry]";
                        cutZaborSi.OffX.Formula = "[.X]+[.W]";
                        cutZaborSi.OffY.Formula = "[.Y]";
                        cutZaborSi.OffZ.Formula = "[.Z]+[.L]-[" + cutZaborSi.RelPathTo(node, true) + name1 + "]";                       
                    }
                }
                //piškoviny, aby se to orezalo i relativne ke spravne front. desce
                remapFrontForVar5(orl, mac, dveere, EleL, EleTop);
            }

            //NAJDI POLICE
            var ele = node.GetElements(ElementTypes.MiddleBottom, ElementTypes.Shelf);
            // Shelves and middle bottoms get the slanted board's angle and position. Unlike the
            // side cut, the Z offset has no thickness correction.
            if (ele != null && backC != null)
            {
                backC.SetParametersParent();
                foreach (var s in ele)
                {
                    CutNode cutShelfL = s.Nodes.Add(new CutNode(), false) as CutNode;
                    cutShelfL.SetParametersParent();
                    cutShelfL.RotY.AssignFormula(backC.Ry[cutShelfL]);
                    cutShelfL.OffX.AssignFormula(backC.X[cutShelfL]);
                    cutShelfL.OffZ.AssignFormula(backC.Z[cutShelfL]);
                }
            }
        }

        //FORM VAR6 OBKLOPENA STĚNA
        void ProcessVar6()
        {
            // Var6 edits this node's side, top, bottom, back and shelf formulas, plus the fronts
            // and interiors of the position.
            NodeObject node = mac.NodeData;

            // name1 always holds the side angle. name2 (mode L) and name3 (mode P) hold a distance
            // it is derived from.
            double a1 = settings.Var6.Number1;     double a2 = settings.Var6.Number2;  double a3 = settings.Var6.Number3;
            bool orientAl = settings.Var6.Orient1;          bool orientAp = settings.Var6.Orient2;
            bool withA = settings.Var6.rb1;            bool withL = settings.Var6.rb2; bool withP = settings.Var6.rb3;
            string name1 = settings.Var6.Str1;      string name2 = settings.Var6.Str2;   string name3 = settings.Var6.Str3;
            ParFloat parAngle;

            //pridat params
            if (withA)
            {
                // parAngle is set in each branch that continues. Later it feeds the interior cut
                // offsets.
                node.Parameters.Add(parAngle = new ParFloat(name1, false, false, "", MtConvert.FormatUni(a1,5)));
            }
            else if (withL)
            {
                // Mode L: the angle comes from the offset over the depth. For example, a2 = 100
                // and Depth = 100 give atan(1) = 45 degrees. The value is stored with five
                // decimals, and the formula keeps it tied to name2 and D.
                a1 = MtConvert.RadToDeg(Math.Atan(a2 / mac.BasicInfo.Depth));
                node.Parameters.Add(parAngle = new ParFloat(name1, false, false,"atan((["+name2+"])/[D])", MtConvert.FormatUni(a1, 5)));
                node.Parameters.Add(new ParFloat(name2, false, false, "", MtConvert.FormatUni(a2)));
            }
            else if (withP)
            {
                // Mode P measures the offset from the full width instead.
                a1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Width - a2) / mac.BasicInfo.Depth));
                node.Parameters.Add(parAngle = new ParFloat(name1, false, false,"atan(([W]-["+name3+"])/[D])" ,MtConvert.FormatUni(a1,5)));
                node.Parameters.Add(new ParFloat(name3, false, false, "", MtConvert.FormatUni(a3)));
            }
            else return;

            // ele_fronta is the left side and ele_strL the right side. Each block below treats
            // only the element it tests for null.
            ElementNode ele_fronta = node.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            ElementNode ele_strL = node.GetElements(ElementTypes.SideRight).FirstOrDefault();
            ElementNode ele_strop = node.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode ele_strD = node.GetElements(ElementTypes.Bottom).FirstOrDefault();
            ElementNode ele_back = node.GetElements(ElementTypes.Back).FirstOrDefault();
            ElementNode ele_police = node.GetElements(ElementTypes.Shelf).FirstOrDefault();

            // Stays null when there is no left side. The shelf block later builds a path to it.
            NodeObject ele_Parent=null;


            if (ele_fronta != null)
            {
                ele_Parent = ele_fronta.Parent;
                if (orientAl)    //leva fronta
                {
                    // Left side turned by the angle: its X moves by D·tan, and its width becomes
                    // the slanted length D/cos. At 45 degrees and D = 600 this gives an X shift of
                    // 600 and a width of about 848.5.
                    ele_fronta.X.Formula += "+[.D]*tan([.." + name1 + "])";
                    ele_fronta.Rz.Formula = "-[.."+name1+"]";
                    ele_fronta.W.Formula = "[.D]/cos([.."+name1+"])";
                    CutNode cutc = ele_fronta.Nodes.Add(new CutNode(), false) as CutNode;
                    // A vertical cut at the back panel's front face (Y − T) trims the slanted side
                    // where it meets the back.
                    cutc.RotX.Formula = "90";
                    string relCutBack = cutc.RelPathTo(ele_back, true);
                    cutc.OffY.Formula = "[" + relCutBack + ".Y]-[" + relCutBack + ".T]";
                    cutc.Side.Value = 1;

                    //odriznout okovani

                    CutNode cutructor = ele_fronta.Nodes.Add(new CutNode(), false) as CutNode;
                    // A second vertical cut at −POSD trims the side at the front.
                    cutructor.RotX.Formula = "90";
                    cutructor.OffY.Formula = "-POSD";
                }
            }
            if (ele_strL != null)
            {
                if(orientAp)
                {
                // The right side turns the other way. Its X and width also get corrections in
                // T/cos and T·tan, so the thickness is taken into account at the angle.
                ele_strL.X.Formula += "+[T]-[.D]*tan([.." + name1 + "])";
                ele_strL.X.Formula += "-[T]/cos([.." + name1 + "])";
                ele_strL.Rz.Formula = "[.." + name1 + "]";
                ele_strL.W.Formula = "[.D]/cos([.."+name1+"])";
                    ele_strL.W.Formula += "+[T]*tan([.." + name1 + "])";
                // Same back-face and front cuts as on the left side.
                CutNode cutc = ele_strL.Nodes.Add(new CutNode(), false) as CutNode;
                cutc.RotX.Formula = "90";
                string relCutBack = cutc.RelPathTo(ele_back, true);
                cutc.OffY.Formula = "[" + relCutBack + ".Y]-[" + relCutBack + ".T]";
                cutc.Side.Value = 1;

                   
                    CutNode cutcT = ele_strL.Nodes.Add(new CutNode(), false) as CutNode;
                    cutcT.RotX.Formula = "90";
                    cutcT.OffY.Formula = "-POSD";
                }
            }
            if (ele_strop != null)
            {
                // Top and bottom share one cut node per orientation set. When both flags are set,
                // the right-hand values overwrite the left-hand ones.
                CutNode top_cut = ele_strop.Nodes.Add(new CutNode(), false) as CutNode;
                if (orientAl)
                {
                    top_cut.RotX.Formula = "90";
                    top_cut.RotZ.Formula = "90-[..." + name1 + "]";
                    top_cut.OffX.Formula = "[.X]";
                    top_cut.OffY.Formula = "-POSD";
                    top_cut.Side.Value = 1;
                    string relativePathFronta = ele_strop.RelPathTo(ele_fronta, true);
                    // The top starts after the slanted left side, whose thickness measured
                    // horizontally is T/cos(angle).
                    ele_strop.X.Formula = "[.X]+[" + relativePathFronta + ".T]/cos([.." + name1 + "])";
                }

                if (orientAp)
                {
                    top_cut.RotX.Formula = "90";
                    // Right orientation: the cut sits at the top's right end, and the top is
                    // lengthened by D·tan(angle).
                    top_cut.RotZ.Formula = "-(90-[..." + name1 + "])";
                    top_cut.OffX.Formula = "[.X]+[.L]";
                    top_cut.OffY.Formula = "-POSD";
                    top_cut.Side.Value = 1;
                    ele_strop.L.Formula += "+[.D]*tan([.." + name1 + "])";
                }
            }

            if (ele_strD != null)
            {
                CutNode bottom_cut = ele_strD.Nodes.Add(new CutNode(), false) as CutNode;
                if (orientAl)
                {
                    bottom_cut.RotX.Formula = "90";
                    bottom_cut.RotZ.Formula = "90-[..." + name1 + "]";
                    bottom_cut.OffX.Formula = "[.X]";
                    bottom_cut.OffY.Formula = "-POSD";
                    bottom_cut.Side.Value = 1;
                    // The bottom gets the same shift as the top, based on the left side's
                    // thickness.
                    string relativePathFronta = ele_strD.RelPathTo(ele_fronta, true);
                    ele_strD.X.Formula = "[.X]+[" + relativePathFronta + ".T]/cos([.." + name1 + "])";
                }

                if (orientAp)
                {
                    bottom_cut.RotX.Formula = "90";
                    bottom_cut.RotZ.Formula = "-(90-[..." + name1 + "])";
                    bottom_cut.OffX.Formula = "[.X]+[.L]";
                    bottom_cut.OffY.Formula = "-POSD";
                    bottom_cut.Side.Value = 1;
                    ele_strD.L.Formula += "+[.D]*tan([.." + name1 + "])";
                }
            }

            // The back panel becomes narrower by D·tan(angle) on each slanted side. On the left it
            // also moves right by the same amount.
            if (ele_back != null)
            {
                if (orientAl)
                {
                    ele_back.X.Formula += "+[.D]*tan([..." + name1 + "])";
                    ele_back.W.Formula += "-[.D]*tan([..." + name1 + "])";
                }
                if (orientAp)
                {
                    ele_back.W.Formula += "-[.D]*tan([..." + name1 + "])";
                }
            }

            // Fronts and interiors get the D·tan correction on X for the left orientation and on W
            // for the right orientation. Their formulas read D two levels up.
            ComplexNode fronts = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
            if (fronts != null)
            {
                foreach (ComplexNode front in fronts.Nodes)
                {
                    if (orientAl)
                    {
                        ParFloat mu = front.X;
                        mu.Formula = mu.Formula + "-[..D]*tan([.." + name1 + "])";
                    }
                    if (orientAp)
                    {
                        ParFloat mu = front.W;
                        mu.Formula = mu.Formula + "+[..D]*tan([.." + name1 + "])";
                    }
                }
            }

            ComplexNode lev_prav = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Interiors);
            if (lev_prav != null)
            {
                foreach (ComplexNode l_p in lev_prav.Nodes)
                {
                    if (orientAl)
                    { 

                        ParFloat mu = l_p.X;
                        mu.Formula = mu.Formula + "-[..D]*tan([.." + name1 + "])";
                    }
                    if (orientAp)
                    {
                        ParFloat mu = l_p.W;
                        mu.Formula = mu.Formula + "+[..D]*tan([.." + name1 + "])";
                    }

                    {

                        // Every element node found under the interior gets one cut along the
                        // slanted side. The left orientation takes precedence when both flags are
                        // set.
                        foreach (ElementNode cele in l_p.Filter<ElementNode>(e => true, ElvoRix.MTpro.NodeObject.FilterOption.StopDepthOnMatch))
                        {
                            if (orientAl && ele_fronta != null)
                            {
                                ele_fronta.SetParametersParent();
                                node.SetParametersParent();
                                CutNode cutc = cele.Nodes.Add(new CutNode(), false) as CutNode;
                                cutc.RotX.Formula = "90";
                                cutc.RotZ.Formula = "90-[...." + name1 + "]";
                                
                                
                                // The offset is the left side's X plus RT.hip_pk_ang of its
                                // thickness and the angle parameter, built relative to the cut.
                                cutc.OffX.AssignFormula(ele_fronta.X[cutc] + RT.hip_pk_ang(ele_fronta.T[cutc], parAngle[cutc]));
                                cutc.OffY.Formula = "0";
                                cutc.Side.Value = 1;
                            }
                            else if (orientAp && ele_strL != null)
                            {
                                ele_strL.SetParametersParent();
                                node.SetParametersParent();
                                CutNode cutc = cele.Nodes.Add(new CutNode(), false) as CutNode;
                                cutc.RotX.Formula = "90";
                                cutc.RotZ.Formula = "-(90-[...." + name1 + "])";
                                // For the right orientation only the side's X is used, with no
                                // thickness term.
                                cutc.OffX.AssignFormula(ele_strL.X[cutc]);
                                cutc.OffY.Formula = "0";
                                cutc.Side.Value = 1;
                            }
                        }
                    }
                }
            }

            // Only the first shelf is handled.
            if (ele_police != null)
            {
                CutNode cutp = ele_police.Nodes.Add(new CutNode(), false) as CutNode;
                string relPolice = ele_police.RelPathTo(ele_Parent, true);
                if (orientAl)
                {
                    cutp.RotX.Formula = "90";
                    cutp.RotZ.Formula = "90-[...." + name1 + "]";
                    string relative = cutp.RelPathTo(ele_fronta, true);
                    // The cut sits past the left side's X by half of OPD plus the side thickness,
                    // both divided by cos(angle) to measure them along the slant.
                    cutp.OffX.Formula = "[" + relative + ".X]+([..OPD]/2 +[" + relative + ".T])/cos([...." + name1 + "])";
                    cutp.OffY.Formula = "[" + relative + ".Y]";
                    cutp.Side.Value = 1;
                    // The shelf moves left and grows by the same D·tan amount, so its right end
                    // stays in place.
                    ele_police.X.Formula += "-[" + relPolice + ".D]*tan([..." + name1 + "])";
                    ele_police.L.Formula += "+[" + relPolice + ".D]*tan([..." + name1 + "])";
                }
                if (orientAp)
                {
                    cutp.RotX.Formula = "90";
                    cutp.RotZ.Formula = "90+[...." + name1 + "]";
                    // Right orientation: the cut is placed back from the shelf's right end by
                    // D·tan(angle), and the shelf is lengthened by the same amount.
                    cutp.OffX.Formula = "[.X]+[.L]-[." + relPolice + ".D] * tan([...." + name1 + "])";
                    ele_police.RelPathTo(ele_strL, true);
                    ele_police.L.Formula += "+[" + relPolice + ".D]* tan([..." + name1 + "])";
                }
            }
        }
    }
}
