/*
 * Computes the free spaces (limits) inside a furniture macro and shows them in CAD. A constructor
 * walks the macro's node tree once. It sorts active elements into X-ordered verticals, Z-ordered
 * horizontals, backs and fronts, and adds synthetic boundaries where sides, bottom or top are
 * missing. FindLimits must then be called: it pairs each vertical with the horizontals touching
 * it, slices between consecutive horizontals, closes each space on the right and sets its depth.
 * By mode, it then turns Items into front slabs, joined fronts or per-drawer spaces. Each Limit
 * holds numbers plus formulas over paths relative to the caller's path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AlsaZo;
using VelraLin.LanguageSupport;
using VelraLin;
using MelbeMex;
using System.Windows.Forms;

namespace ElvoRix.MTpro
{

    // ----------------------------------------
    /// <summary>
    /// Enkapsulacija ene idealne predalne mere in potrebnih podatkov za izris v CAD
    /// </summary>
    public class Limits 
    {
        #region istance veriables

        /// <summary>
        /// The macro whose NodeData is scanned and whose BasicInfo sizes, D, Phi, Position and id
        /// are read by the calculation and the CAD display methods.
        /// </summary>
        private MTproMacro mac;
        /// <summary>
        /// Calculation mode. It decides shelf collection in FillElements, which runs inside the
        /// constructor, so a later change of mode in FindLimits does not change which shelves were
        /// collected.
        /// </summary>
        private LimitTypes limitType;
        /// <summary>
        /// Fixed at 7. It is passed to Limit.SetMinY2 only in LIM_VM_FR mode, while LIM_NOT_FR
        /// passes 0.
        /// </summary>
        private double frontTolerance;        
 
        /// <summary>
        /// Horizontal boundaries kept in ascending Z order by FindHorizontalIndex. When at most one
        /// real horizontal was found, a synthetic #PosBot# goes first and #PosTop# last. FindLimits
        /// relies on this order so that consecutive entries of a limit's Hors are vertically
        /// adjacent.
        /// </summary>
        public List<ElementNode> hors;
        /// <summary>
        /// Vertical boundaries (sides not marked Ks 4, and Ks 3 backs) kept in ascending X order.
        /// The left-to-right scan in FindLimits and the neighbour finders depend on that order.
        /// </summary>
        public List<ElementNode> vers;
        /// <summary>
        /// Back panels that are not Ks 3. Only backs[0] serves as the Y reference when filtering
        /// elements, while FindBack searches every active Ks 4 entry.
        /// </summary>
        public List<ElementNode> backs;
        /// <summary>
        /// Sides with Ks 4, unsorted. FindFrontLimit matches limits against them, and FindLimits
        /// then takes Y2 from the first entry.
        /// </summary>
        public List<ElementNode> backsFront;
        /// <summary>
        /// Doors and drawer fronts. A front under a MultiplyComplexNode is stored as Zn clones, one
        /// per repetition, each tagged in its Z formula.
        /// </summary>
        public List<ElementNode> fronts;
        /// <summary>
        /// Result list built by FindLimits and reshaped by the Extend methods; MultiselectLimits
        /// removes the limits the user picks.
        /// </summary>
        public List<Limit> Items;
        /// <summary>
        /// Set to true by FindLimits for LIM_NOT_FR and LIM_VM_FR and never cleared there. It makes
        /// the depth step take the shallower side or call SetMinY2.
        /// </summary>
        public bool MinDep;
        /// <summary>
        /// Switches the Y sense of the calculation. Elements are filtered against the back from the
        /// other side, and depths come from the walls' Y instead of the cabinet front.
        /// </summary>
        private bool fromBehind;
        /// <summary>
        /// When false, single shelves are never used as horizontal boundaries, even in LIM_NOT
        /// mode.
        /// </summary>
        private bool useSingleShelf;

        #endregion

        // ------------------

        #region public instance constructor
              
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="type">Tip izračuna</param>
        /// <param name="mac">macro s katerim računamo</param>
        /// <param name="fromBehind">Odriv limit od zadaj</param>
        public Limits(LimitTypes type, MTproMacro mac, bool fromBehind = false, bool useSingleShelf = true)
        {
            this.mac = mac;
            this.fromBehind = fromBehind;
            this.useSingleShelf = useSingleShelf;
            hors = new List<ElementNode>();
            vers = new List<ElementNode>();
            backs = new List<ElementNode>();
            backsFront = new List<ElementNode>();
            fronts = new List<ElementNode>();
            Items = new List<Limit>();   
            // The type is stored before FillElements because the shelf case reads it.
            this.limitType = type;
            this.frontTolerance = 7;
            Clear();
            // Elements are collected once, here. FindLimits must be called afterwards to fill
            // Items, and a later mode change does not recollect them.
            FillElements(mac.NodeData);
        }
        
        /// <summary>
        /// Konstruktor iz Matchmove MOD
        /// </summary>
        public Limits(NodeObject nodeData)
        {
            hors = new List<ElementNode>();
            vers = new List<ElementNode>();
            backs = new List<ElementNode>();
            backsFront = new List<ElementNode>();
            fronts = new List<ElementNode>();
            Items = new List<Limit>();
            // LIM_NOT is set before FillElements, so shelves outside multiplied groups are
            // collected as horizontals.
            this.limitType = LimitTypes.LIM_NOT;
            frontTolerance = 7;
            Clear();

            // A bare node has no macro, so one is built around it. The synthetic boundaries and
            // the synthetic walls in FindLimits read BasicInfo Width, Depth and Height, which are
            // taken here from the node's W, D and H parameters.
            mac = new MTproMacro();
            mac.NodeData = nodeData;
            mac.BasicInfo = new MTproBasicInfo(mac.name);
            mac.BasicInfo.Width = Convert.ToDouble(nodeData.Parameters["W"].Value);
            mac.BasicInfo.Depth = Convert.ToDouble(nodeData.Parameters["D"].Value);
            mac.BasicInfo.Height = Convert.ToDouble(nodeData.Parameters["H"].Value);
            
            FillElements(nodeData);
        }

        //---------------------------
        
        private void Clear()
        {
           // Empties every collection list and Items; both constructors call it before
           // FillElements.
           hors.Clear();
            vers.Clear();
            backs.Clear();
            backsFront.Clear();
            fronts.Clear();

            Items.Clear();
        }
        //----------------------------
        private void FillElements(NodeObject node)
        {
             // Recursive walk: element nodes are sorted into the lists, complex nodes are
             // descended into, and other node kinds are ignored. The synthetic-boundary block
             // below runs at the end of every call, recursive ones included, so it sees the lists
             // as filled so far.
             foreach (NodeObject child in node.Nodes)
            {
                if (child is ElementNode)
                {
                     ElementNode el = (child as ElementNode);
                    // Inactive elements take no part in any limit.
                    if (!el.Act.ValueBool) continue;
                    switch (el.Type)
                    {
                    	// do not use
                         case ElementTypes.Filler:
                            // These element types never bound a space and are dropped.
                            continue;
                         case ElementTypes.DoorSlide:
                            continue;
                         case ElementTypes.Block:
                            continue;
                         case ElementTypes.Bar:
                            continue;
                         case ElementTypes.Mask:
                            continue;
                         case ElementTypes.Other:
                            continue;

                        // sides
                        case ElementTypes.SideLeft:
                        // Sides with Ks 4 go to backsFront and are used only by FindFrontLimit;
                        // every other side enters vers at its X-ordered position.
                        case ElementTypes.SideRight:
                        case ElementTypes.MiddleSide:
                            // backside
                            if (el.Ks.ValueInt == 4) backsFront.Add(el); // filo
                            else vers.Insert(FindVerticalIndex(el.X.Value), el);
                             break;
                        // horizontal
                        case ElementTypes.Bottom:
                        case ElementTypes.Top:
                        case ElementTypes.MiddleBottom:
                            {
                            	// Ks 1 and 6 pieces are used as they are. A Ks 2 piece is replaced
                            	// by a clone whose T takes the value of W, so the touch tests in
                            	// FindLimits measure it by that extent. Horizontals with any other
                            	// Ks are not collected.
                            	if(el.Ks.ValueInt == 1 || el.Ks.ValueInt == 6) // rot 0 or 180
                                    hors.Insert(FindHorizontalIndex(el.Z.Value), el);
                            	else if (el.Ks.ValueInt == 2){
                            		// prepare rot90 horizontal element for limits:
                            		var cloned = el.Clone() as ElementNode;
                            		cloned.T.Value = el.W.Value; // set thickness to element depth
                            		hors.Insert(FindHorizontalIndex(cloned.Z.Value), cloned);
                            	}
                            }
                            break;
                        // is shelf
                        case ElementTypes.Shelf:
                            // Shelves count only in LIM_NOT mode, only when not inside a
                            // MultiplyComplexNode, and only while useSingleShelf is set.
                            if (limitType != LimitTypes.LIM_NOT) continue;
                            if (!(el.Parent is MultiplyComplexNode) && useSingleShelf)
                                hors.Insert(FindHorizontalIndex(el.Z.Value), el);
                            break;
                        // back sideof sideboard
                        case ElementTypes.DoorLeft:
                        case ElementTypes.DoorRight:
                        case ElementTypes.DoorDrop:
                        case ElementTypes.DoorLift:
                        case ElementTypes.DrawerFront:
                            // A front inside a MultiplyComplexNode stands for Zn repeated fronts.
                            // Example: Z=100, Zof=200, Zn=3 gives clones at Z 100, 300 and 500
                            // with formulas #mcn=0, #mcn=1 and #mcn=2, which ExtendDrawersLimits
                            // parses back into the index. The element itself is not added in that
                            // case, and a Zn of 0 adds nothing.
                            MultiplyComplexNode mcn = el.GetMultyParent();
                            if (mcn == null)
                            {
                                 fronts.Add(el);
                                 break;
                            }
                            string path = TreeIO.GetRelPath(el.FullPath, mcn.FullPath, true);
                            for (int i = 0; i < mcn.Zn.Value; i++)
                            {
                                ElementNode newEnode = el.Clone() as ElementNode;
                                newEnode.Z.Value = el.Z.Value + mcn.Zof.Value * i;
                                newEnode.Z.Formula = "#mcn=" + i;
                                fronts.Add(newEnode);
                            }
                            break;
                        case ElementTypes.Back:
                             // A Ks 3 back acts as a vertical divider and is ordered by X with the
                             // sides; other backs only bound depth.
                             if (el.Ks.ValueInt == 3) vers.Insert(FindVerticalIndex(el.X.Value), el);// vertical
                            else backs.Add(el);
                            break;
                    }
                }
                else if (child is ComplexNode)
                {
                     // Complex nodes are flattened: their elements join the same lists.
                     FillElements(child);
                }
            }

            #region dodajanje obrob in hrbtišča na idealno vrednost 
            // lets check if there is no sides. Then position side to beginning of limits.
         

            if (hors.Count <= 1)
            {
                // With at most one horizontal there is nothing to pair, so full-width boundaries
                // (L = Width, W = Depth) are made. #PosBot# goes at the lowest vertical's Z (0
                // without verticals) and #PosTop# at the highest vertical top (Height without
                // verticals). A single Bottom suppresses #PosBot# and a single Top suppresses
                // #PosTop#. FindLimits recognises both by name.
                CuboidNode ce = null;
                bool addedFirst = true;
                bool addedLast = true;
                if (hors.Count == 1)
                {
                    if (hors[0].Type == ElementTypes.Bottom) addedLast = false;
                    else if (hors[0].Type == ElementTypes.Top) addedFirst = false;
                }
                if(addedLast)
                {
                    ce = new CuboidNode("#PosBot#");
                    ce.Ks.Value = 1;
                    ce.X.Value = 0;
                    ce.Y.Value = 0;
                    ce.Z.Value = vers.Count == 0 ? 0 : vers.Min(ver => ver.Z.Value);
                    ce.L.Value = mac.BasicInfo.Width;
                    ce.W.Value = mac.BasicInfo.Depth;
                    hors.Insert(0, ce);
                }

                if(addedFirst)
                {
                    ce = new CuboidNode("#PosTop#");
                    ce.Ks.Value = 1;
                    ce.X.Value = 0;
                    ce.Y.Value = 0;
                    ce.Z.Value = vers.Count == 0 ? mac.BasicInfo.Height : vers.Max( ver => ver.Z.Value + ver.L.Value);
                    ce.L.Value = mac.BasicInfo.Width;
                    ce.W.Value = mac.BasicInfo.Depth;
                    hors.Insert(hors.Count, ce);
                }
            }
            if (vers.Count <= 1)
            {

                // The same applies to walls: #PosLeft# at X 0 and #PosRight# at X = Width span the
                // full height and depth. A single vertical at X 0 suppresses #PosLeft#, and one
                // whose X+T equals Width suppresses #PosRight#; both checks use plain ==.
                CuboidNode ce = null;
                // nobenih vertikalnih lanic
                bool addedRight = true;
                bool addedLeft = true;

                if (vers.Count == 1)
                {

                    // pobegnili iz obeh
                    if (vers[0].X.Value == 0) addedRight = false;
                    else if (vers[0].X.Value + vers[0].T.Value == mac.BasicInfo.Width) addedLeft = false;



                }

                if (addedRight)
                {
                    ce = new CuboidNode("#PosLeft#");
                    ce.Ks.Value = 3;
                    ce.X.Value = 0;
                    ce.Y.Value = 0;
                    ce.Z.Value = 0;
                    ce.L.Value = mac.BasicInfo.Height;
                    ce.W.Value = mac.BasicInfo.Depth;
                    vers.Insert(0, ce);
                }


                if (addedLeft)
                {
                    ce = new CuboidNode("#PosRight#");
                    ce.Ks.Value = 1;
                    ce.X.Value = mac.BasicInfo.Width;
                    ce.Y.Value = 0;
                    ce.Z.Value = 0;
                    ce.L.Value = mac.BasicInfo.Height;
                    ce.W.Value = mac.BasicInfo.Depth;
                    vers.Insert(vers.Count, ce);
                }
            }
            #endregion
        }
        //----------------------------

        private int FindVerticalIndex(double x)
        {
            // Returns the index of the first entry with a larger X, or the end of the list. An
            // equal X keeps arrival order, with the newcomer placed after. Example: X values 0,
            // 600, 1200 and x = 600 give index 2.
            int idx =0;
            foreach (ElementNode node in vers)
            {
                if (node.X.Value > x) return idx;
                idx++;
            }
             return vers.Count;
        }
        //----------------------------

        private int FindHorizontalIndex(double z) 
        {
            // Same insertion rule as FindVerticalIndex, applied to Z over hors.
            int idx = 0;
            foreach (ElementNode node in hors)
            {
                if (node.Z.Value > z) return idx;
                idx++;
            }
          
            return hors.Count;
        }
        //----------------------------------

        private ElementNode FindBack(Limit lim)
        {
            // The limit's centre in X and Z is tested against each active Ks 4 back's rectangle
            // X..X+W, Z..Z+L. The first back containing it is returned, or null if none does.
            // Example: a limit X 18..582, Z 18..382 has its centre at (300, 200).
            double x = (lim.X2 + lim.X1) / 2;
            double z = (lim.Z2 + lim.Z1) / 2;
            foreach (ElementNode node in backs)
            {
                if (node.Act.ValueBool && node.Ks.ValueInt == 4)
                {
                    if (Compare.IsMoreEqual(x, node.X.Value)
                        && Compare.IsLessEqual(x, node.X.Value + node.W.Value)
                        && Compare.IsMoreEqual(z, node.Z.Value)
                        && Compare.IsLessEqual(z, node.Z.Value + node.L.Value))
                        return node;
                }
                
            }

            return null;
        }
        //-------------------------------

        private ElementNode FindFrontLimit(Limit lim)
        {
            // Same centre test over active backsFront entries. With no hit, the limit's Left wall
            // is returned, which is null for limits starting at #PosLeft#.
            double x = (lim.X2 + lim.X1) / 2;
            double z = (lim.Z2 + lim.Z1) / 2;
            foreach (ElementNode node in backsFront)
            {
                if (node.Act.ValueBool)
                {
                     if (Compare.IsMoreEqual(x, node.X.Value)
                        && Compare.IsLessEqual(x, node.X.Value + node.W.Value)
                        && Compare.IsMoreEqual(z, node.Z.Value)
                        && Compare.IsLessEqual(z, node.Z.Value + node.L.Value))
                        return node;
                }
            }

            return lim.Left;
        }
        
   
        // ----------------------------------
        /// <summary>
        /// Iskanje idealnih predalnih mer
        /// </summary>
        /// <param name="type">Zahtevek za vrnitev pravilne vrste mer</param>
        /// <param name="path">Pot za relativne formule</param>
        public void FindLimits(LimitTypes type, string path)
        {
            // Stores the mode that the later steps read; shelves were already chosen at
            // construction.
            limitType = type;
            if(limitType == LimitTypes.LIM_NOT_FR || limitType == LimitTypes.LIM_VM_FR)
                this.MinDep = true;

            // zackdne in spodne stranice
           int horcount = hors.Count;
            int vercount = vers.Count;
            // Pass 1: each vertical except the last serves as the left wall of a space. Every
            // horizontal touching its right face is collected into a new limit's Hors.
            for (int j = 0; j < vercount - 1; j++)
            {
                ElementNode el2 = vers[j];
                 // Back filter, repeated in each element scan of this class. With fromBehind,
                 // elements whose Y is below backs[0].Y are skipped. Otherwise an element is
                 // skipped when its span Y−W..Y lies above the back's span Y−T..Y at both ends.
                 // Example: with a back at Y=-500, T=18 (span -518..-500), a piece at Y=0, W=400
                 // (span -400..0) is skipped, while a piece at Y=0, W=600 is kept.
                 if(fromBehind && backs.Count > 0 )
                {
                    if (el2.Y.Value < backs[0].Y.Value) continue;      
                    
                    
                }   else if(!fromBehind && backs.Count > 0 )
                {
                    if (el2.Y.Value > backs[0].Y.Value && (el2.Y.Value - el2.W.Value) > backs[0].Y.Value - backs[0].T.Value) continue;

                }
                Limit dbT = null;
                for (int k = 0; k < horcount; k++)
                {
                    ElementNode el1 = hors[k];
                    
                    // For a piece rotated about Y, its X contact point is shifted by T·sin(Ry)
                    // before test A.
                    double xOffset = 0 ;
                    if(el1.Ry.Value > 0){
                        xOffset = el1.T.Value * Math.Sin(MtConvert.DegToRad(el1.Ry.Value));
                    }
                     
                    
                     if(fromBehind && backs.Count > 0 )
                     {
                        if (el1.Y.Value < backs[0].Y.Value) continue;
                     }else if(!fromBehind && backs.Count > 0 )
                     {
                        if (el1.Y.Value > backs[0].Y.Value && (el1.Y.Value - el1.W.Value) > backs[0].Y.Value - backs[0].T.Value) continue;
                     }
                    
                    // leva
                    bool A = Compare.IsEqual(el1.X.Value + xOffset, el2.X.Value + el2.T.Value)
                        && Compare.IsMoreEqual(el1.Z.Value, el2.Z.Value) 
                        && Compare.IsLessEqual((el1.Z.Value - el1.T.Value), (el2.Z.Value + el2.L.Value) );

                    // spodnja
                    bool B = (Compare.IsEqual(el2.Z.Value,el1.Z.Value + el1.T.Value)
                        || Compare.IsEqual(el2.Z.Value + el2.L.Value, el1.Z.Value) )
                        && Compare.IsLess(el1.X.Value, el2.X.Value + el2.T.Value)
                        && Compare.IsMore(el1.X.Value + el1.L.Value, el2.X.Value + el2.T.Value);

                    // zgornja
                    bool C = ( Compare.IsEqual(el2.Z.Value, el1.Z.Value)
                        || Compare.IsEqual(el2.Z.Value + el2.L.Value, el1.Z.Value + el1.T.Value) )
                        && Compare.IsEqual(el2.X.Value, el1.X.Value);

                    // police
                    bool D;
                    if (el1.Type == ElementTypes.Shelf)
                        D =  ((el1.X.Value - (el2.X.Value + el2.T.Value)) <= 1 
                                   && (el1.X.Value - (el2.X.Value + el2.T.Value)) >= 0)
                                   && (Compare.IsMoreEqual(el1.Z.Value, el2.Z.Value)
                                   && Compare.IsLessEqual(el1.Z.Value - el1.T.Value,
                                                       el2.Z.Value + el2.L.Value));
                    else D = false;

                        // A: the horizontal starts at the wall's right face (X+T), its Z is at or
                        // above the wall's Z, and its Z−T is at or below the wall's top. B: it
                        // lies directly on or under the wall and strictly spans the right face. C:
                        // it has the same X and a shared bottom or top level. D: a shelf whose X
                        // lies 0 to 1 past the right face, with A's Z test. Any match adds the
                        // piece, and since hors is Z-ordered, Hors ends up bottom to top.
                        if (A || B || C || D)
                        {
                            if (dbT == null)
                            {
                                dbT = new Limit(); // notranja mera

                            }

                            dbT.Hors.Add(el1);

                     }
                    
                }

                // A synthetic wall contributes its bare X, with POSW or an empty formula, and the
                // full depth 0..−Depth. A real wall gives X1 at its right face, Y1 = Y, Y2 = Y−W
                // and a provisional Z range from its own height, all as formulas over paths
                // relative to path. Example: a wall at X=0 with T=18 gives X1=18. The limit is
                // added only if LimitExists finds no entry with the same four neighbour
                // references.
                if (dbT != null)
                {     
                    // uredimo zaèetek in konec vrstice

                   
                    if (el2.Name == "#PosLeft#" || el2.Name == "#PosRight#")
                    {
                        dbT.X1 = el2.X.Value;
                        dbT.Sx1 = (el2.Name == "#PosLeft#" ? "" : "POSW");
                        dbT.Left = null;
                        dbT.Y1 = 0;
                        dbT.Sy1 = "";
                        dbT.Y2 = -mac.BasicInfo.Depth;
                        dbT.Sy2 = "-POSD";
                    }
                    else
                    {
                        if(fromBehind) dbT.FromBehind = true;
                        dbT.X1 = el2.X.Value + el2.T.Value;
                        dbT.Sx1 = "[" + TreeIO.GetRelPath(path, el2.FullPath , true) + ".X]+[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".T]";
                        dbT.Left = el2;
                        dbT.Y1 = el2.Y.Value;
                        dbT.Sy1 = "[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".Y]";
                        dbT.Y2 = el2.Y.Value - el2.W.Value;
                        dbT.Sy2 = "[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".Y]-[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".W]";
                        dbT.Z1 = el2.Z.Value; ;
                        dbT.Sz1 = "[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".Z]";
                        dbT.Z2 = el2.Z.Value + el2.L.Value;
                        dbT.Sz2 = "[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".Z]+[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".L]";
                    }
                   
                    // da ne dodamo podvojitev notranje mere

                    if (!LimitExists(dbT))
                        Items.Add(dbT);


                }
            }

            // sedaj gremo med vodoravnimi
            for (int i = 0; i < Items.Count; i++)
            {
                // Pass 2 slices each limit between consecutive horizontals in Hors: Z1 is the
                // lower piece's top face (Z+T) and Z2 is the upper piece's Z. Example: a bottom at
                // Z=0 with T=18 and a shelf at Z=400 give Z1=18 and Z2=400. A limit with fewer
                // than two Hors keeps its pass-1 Z values.
                Limit dbT = Items[i];

                for (int j = 0; j < dbT.Hors.Count - 1; j++)
                {
                    ElementNode el1 = dbT.Hors[j];
                    ElementNode el2 = dbT.Hors[j + 1];
                    // The first pair rewrites the limit itself; every further pair becomes a copy.
                    if (j == 0)
                    {
                        // #PosBot# maps to Z1 = 0 with the wall's Z formula, or an empty formula
                        // when neither wall is set.
                        if (el1.Name == "#PosBot#")
                        {
                            dbT.Z1 = 0;
                            if (dbT.Left != null)
                                dbT.Sz1 = "[" + TreeIO.GetRelPath(path, dbT.Left.FullPath, true) + ".Z]";
                            else if (dbT.Right != null)
                                dbT.Sz1 = "[" + TreeIO.GetRelPath(path, dbT.Right.FullPath, true) + ".Z]";
                            else
                                dbT.Sz1 = "";
                            dbT.Bottom = null;
                        }
                        else
                        {
                            dbT.Z1 = el1.Z.Value + el1.T.Value;
                            dbT.Sz1 = "[" + TreeIO.GetRelPath(path, el1.FullPath, true) + ".Z]+[" + TreeIO.GetRelPath(path, el1.FullPath, true) + ".T]";
                            dbT.Bottom = el1;
                        }
                        dbT.Z2 = el2.Z.Value;

                        // #PosTop# keeps its numeric Z as Z2 but uses the POSH formula and no Top
                        // element.
                        if (el2.Name == "#PosTop#")
                        {

                            dbT.Sz2 = "POSH";
                            dbT.Top = null;
                        }
                        else
                        {
                            dbT.Sz2 = "[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".Z]";
                            dbT.Top = el2;
                        }
                    }
                    else
                    {




                        // The copy keeps dbT's X, Y and wall data and gets its own Z slice.
                        Limit temp = new Limit(dbT);
                        if (el1.Name == "#PosBot#")
                        {
                            temp.Z1 = 0;
                            temp.Sz1 = "";
                            temp.Bottom = null;
                        }
                        else
                        {
                            temp.Z1 = el1.Z.Value + el1.T.Value;
                            temp.Sz1 = "[" + TreeIO.GetRelPath(path, el1.FullPath, true) + ".Z]+[" + TreeIO.GetRelPath(path, el1.FullPath, true) + ".T]";
                            temp.Bottom = el1;
                        }
                        if (el2.Name == "#PosTop#")
                        {
                            temp.Z2 = el2.Z.Value;
                            temp.Sz2 = "POSH";
                            temp.Top = null;
                        }
                        else
                        {
                            temp.Z2 = el2.Z.Value;
                            temp.Sz2 = "[" + TreeIO.GetRelPath(path, el2.FullPath, true) + ".Z]";
                            temp.Top = el2;
                        }
                        
                        // Inserting at i+j puts the slices right after dbT in bottom-to-top order.
                        // The outer loop rereads Items.Count, so it visits them next.
                        Items.Insert(i + j, temp);
                    }
                }
            }
            // sedaj dobimo desni limit item

            foreach (Limit dbT in Items)
            {
                // Pass 3 closes each limit on the right. vers is scanned left to right from index
                // 1 with the back filter. The first vertical whose height covers Z1..Z2 and whose
                // X is at or past X1 sets X2 at its left face X. #PosRight# gives Width with POSW.
                // If nothing matches, X2 keeps its previous value.
                for (int i = 1; i < vercount; i++)
                {
                    ElementNode dbE = vers[i];
                    if (fromBehind && backs.Count > 0)
                    {
                        if (dbE.Y.Value < backs[0].Y.Value) continue;
                    }
                    else if (!fromBehind && backs.Count > 0)
                    {
                        if(dbE.Y.Value > backs[0].Y.Value && (dbE.Y.Value - dbE.W.Value) > backs[0].Y.Value - backs[0].T.Value) continue;
                    }

                    if (Compare.IsMoreEqual(dbT.Z1, dbE.Z.Value) && Compare.IsLessEqual(dbT.Z2, dbE.Z.Value + dbE.L.Value) && Compare.IsMoreEqual(dbE.X.Value, dbT.X1))
                    {
                        if (dbE.Name == "#PosLeft#")
                        {
                            dbT.X2 = 0;
                            dbT.Sx2 = "";
                            dbT.Right = null;
                        }
                        else if (dbE.Name == "#PosRight#")
                        {
                            dbT.X2 = mac.BasicInfo.Width;
                            dbT.Sx2 = "POSW";
                            dbT.Right = null;
                        }
                        else
                        {
                            if (fromBehind)
                                dbT.FromBehind = true;
                            dbT.X2 = dbE.X.Value;
                            dbT.Sx2 = "[" + TreeIO.GetRelPath(path, dbE.FullPath , true) + ".X]";
                            dbT.Right = dbE;
                        }
                        break;
                    }
                }
            }

            // sedaj odrežemo še zadnje limite ne preveime ali je še kako v backs.
            foreach (Limit dbT in Items)
            {
                // Pass 4 sets depth. Except in LIM_NOT_FR, a Ks 4 back covering the limit's centre
                // moves Y1 to the back's Y−T face, or to its Y when fromBehind, and is stored as
                // Back.
                if (limitType != LimitTypes.LIM_NOT_FR)
                {
                    var b = FindBack(dbT);
                    if (b != null)
                    {
                        if (fromBehind)
                        {
                            dbT.Y1 = b.Y.Value;
                            dbT.Sy1 = "[" + TreeIO.GetRelPath(path, b.FullPath, true) + ".Y]";
                            
                            dbT.Back = b;
                        }
                        else
                        {
                            dbT.Y1 = b.Y.Value - b.T.Value;
                            dbT.Sy1 = "[" + TreeIO.GetRelPath(path, b.FullPath, true) + ".Y]-[" + TreeIO.GetRelPath(path, b.FullPath, true) + ".T]";
                            dbT.Back = b;
                        }

                    }
                }
                // From behind, Y2 comes from a wall's Y. The left wall is used by default (0
                // without a Left), or the right wall when MinDep is on and its Y is smaller.
                if (fromBehind)
                {
                    double lYdsp = dbT.Left == null ? 0 : dbT.Left.Y.Value;
                    double rYdsp = dbT.Right == null ? 0 : dbT.Right.Y.Value;
                    // opcija check min dep
                    if (this.MinDep && dbT.Right != null && rYdsp < lYdsp)
                    {
                        dbT.Y2 = rYdsp;
                        dbT.Sy2 = "[" + TreeIO.GetRelPath(path, dbT.Right.FullPath, true) + ".Y]"; // right bo vedno obstajal
                    }
                    else
                    {
                        dbT.Y2 = lYdsp;
                        dbT.Sy2 = dbT.Left == null ? "0" : "[" + TreeIO.GetRelPath(path, dbT.Left.FullPath, true) + ".Y]";
                    }
                    dbT.FromBehind = true;
                }
                else // opcija check min dep
                if (this.MinDep)
                {
                    // Front modes: SetMinY2 receives 7 for LIM_VM_FR and 0 for LIM_NOT_FR.
                    dbT.SetMinY2((limitType == LimitTypes.LIM_VM_FR) ? frontTolerance : 0);
                }
                else
                {
                    // Otherwise Y2 is the macro depth as −D with the -POSD formula. It is replaced
                    // by the first Corpus node's Y−D when one exists.
                    ComplexNode corpus = null;
                    if (mac != null)
                    {

                        dbT.Y2 = -(mac.NodeData as ComplexNode).D.Value;
                        corpus = mac.NodeData.FindFirstComplexNode(ComplexTypes.Corpus);
                    }
                    if (corpus == null) dbT.Sy2 = "-POSD";
                    else
                    {
                        dbT.Y2 = corpus.Y.Value - corpus.D.Value;
                        dbT.Sy2 = "[" + TreeIO.GetRelPath(path, corpus.FullPath, true) + ".Y]-[" + TreeIO.GetRelPath(path, corpus.FullPath, true) + ".D]";
                    }
                }

                // Front is a matching backsFront side, or else the left wall. When it is a
                // backsFront side, Y2 is set from the first backsFront entry.
                dbT.Front = FindFrontLimit(dbT);
                if (backsFront.Contains(dbT.Front))
                {
                    dbT.Y2 = backsFront[0].Y.Value;
                    dbT.Sy2 = "[" + TreeIO.GetRelPath(path, backsFront[0].FullPath, true) + ".Y]";
                }
            }

            // odstranimo tiste z dolžinami 0
            Items.RemoveAll(l => Math.Abs(l.X2 - l.X1) * (l.Y1 + l.Y2) * Math.Abs(l.Z2 - l.Z1) == 0);

            // odstranimo tiste pri notranjih merah z tolerans z upevanjem
            if (limitType == LimitTypes.LIM_NOT)
            {
                // LIM_NOT keeps only spaces at least 20 deep in Y.
                var excludedLimits = Items.Where(  l => Math.Abs(l.Y1 - l.Y2) < 20).ToList();
                Items.RemoveAll(l => excludedLimits.Contains(l));
            }

            // Front extend or...
            if (limitType == LimitTypes.LIM_ZUN_FR || limitType == LimitTypes.LIM_VM_FR)
            {
                // Front modes reshape Items and return before the drawer step.
                ExtendFrontsLimits(path);
                return;
            }
            if (limitType == LimitTypes.LIM_NOT_FR)
            {
                
                ExtendInternalFrontsLimits(path);
                return;
            }
            // ...drawers extend.
            if (limitType == LimitTypes.LIM_PREDAL)
                ExtendDrawersLimits(path);
        }
        //-----------------------------------------------

        private void ExtendInternalFrontsLimits(string path)
        {
            foreach (var l in Items)
            {
                // Internal front: a 20-deep slab behind the front line, with Y1 = Y2 + 20 and the
                // formula extended to match.
                l.Y1 = l.Y2 + 20;
                l.Sy1 = l.Sy2 + "+20";
            }
        }
        //-----------
        /// <summary>
        /// Extends front limits
        /// </summary>
        /// <param name="path">Where front is</param>
        private void ExtendFrontsLimits(string path)
        {
            // LIM_ZUN_FR grows every limit over its surrounding panels. LIM_VM_FR grows over a
            // panel only when that panel's Y−W is at or beyond the limit's Y2.
            bool fillAllSpce = (limitType == LimitTypes.LIM_ZUN_FR);
            //Remove very thin izo limits
            Items.RemoveAll(l => Math.Abs(l.Z2 - l.Z1) <= 2);
            // Limits 2 or less high are dropped first. Outer panels (SideLeft, SideRight, Bottom,
            // Top) add their full T, and middle panels (MiddleSide, MiddleBottom) add half, each
            // with a matching formula term. Example: a SideLeft at X=0 with T=18 moves X1 from 18
            // to 0, while a MiddleSide with T=18 moves X1 back by 9.
            foreach (Limit l in Items)
            {
                if (l.Left != null)
                {
                    if (l.Left.Type == ElementTypes.SideLeft)
                    {
                        if (Compare.IsMoreEqual(l.Left.Y.Value - l.Left.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.X1 -= l.Left.T.Value;
                            l.Sx1 += "-[" + TreeIO.GetRelPath(path, l.Left.FullPath, true) + ".T]";
                        }
                    }
                    else if (l.Left.Type == ElementTypes.MiddleSide)
                    {
                        if (Compare.IsMoreEqual(l.Left.Y.Value - l.Left.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.X1 -= l.Left.T.Value / 2;
                            l.Sx1 += "-[" + TreeIO.GetRelPath(path, l.Left.FullPath, true) + ".T]/2";
                        }
                    }
                }
                if (l.Right != null)
                {
                    if (l.Right.Type == ElementTypes.SideRight)
                    {
                        if (Compare.IsMoreEqual(l.Right.Y.Value - l.Right.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.X2 += l.Right.T.Value;
                            l.Sx2 += "+[" + TreeIO.GetRelPath(path, l.Right.FullPath, true) + ".T]";
                        }
                    }
                    else if (l.Right.Type == ElementTypes.MiddleSide)
                    {
                        if (Compare.IsMoreEqual(l.Right.Y.Value - l.Right.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.X2 += l.Right.T.Value / 2;
                            l.Sx2 += "+[" + TreeIO.GetRelPath(path, l.Right.FullPath, true) + ".T]/2";
                        }
                    }
                }
                if (l.Bottom != null)
                {
                    if (l.Bottom.Type == ElementTypes.Bottom)
                    {
                        if (Compare.IsMoreEqual(l.Bottom.Y.Value - l.Bottom.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.Z1 -= l.Bottom.T.Value;
                            l.Sz1 += "-[" + TreeIO.GetRelPath(path, l.Bottom.FullPath, true) + ".T]";
                        }
                    }
                    else if (l.Bottom.Type == ElementTypes.MiddleBottom)
                    {
                        if (Compare.IsMoreEqual(l.Bottom.Y.Value - l.Bottom.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.Z1 -= l.Bottom.T.Value / 2;
                            l.Sz1 += "-[" + TreeIO.GetRelPath(path, l.Bottom.FullPath, true) + ".T]/2";
                        }
                    }
                }
                // The top neighbour is checked for Top or MiddleBottom; no other type changes Z2.
                if (l.Top != null)
                {
                    if (l.Top.Type == ElementTypes.Top)
                    {
                        if (Compare.IsMoreEqual(l.Top.Y.Value - l.Top.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.Z2 += l.Top.T.Value;
                            l.Sz2 += "+[" + TreeIO.GetRelPath(path, l.Top.FullPath, true) + ".T]";
                        }
                    }
                    else if (l.Top.Type == ElementTypes.MiddleBottom)
                    {
                        if (Compare.IsMoreEqual(l.Top.Y.Value - l.Top.W.Value, l.Y2) || fillAllSpce)
                        {
                            l.Z2 += l.Top.T.Value / 2;
                            l.Sz2 += "+[" + TreeIO.GetRelPath(path, l.Top.FullPath, true) + ".T]/2";
                        }
                    }
                }

                if (fromBehind)
                {
                    // The front limit becomes a 20 deep slab starting at the old front line,
                    // growing forward or backward by direction; Sy1 copies Sy2 and Sy2 gets the
                    // same +/-20, so the Y formulas and values match.
                    l.Y1 = l.Y2;
                    l.Y2 += 20;
                }
                else
                {
                    l.Y1 = l.Y2;
                    l.Y2 -= 20;
                }
                l.Sy1 = l.Sy2;
                l.Sy2 += fromBehind ? "+20" : "-20";


                // CorrectFrontLimit runs only in LIM_ZUN_FR, after the Y slab is set.
                if (fillAllSpce)
                    l.CorrectFrontLimit(path);
            }
            // Joined combinations are added, then the whole list is reversed.
            JoinFrontLimits();
            Reverse();
        }

        //---------------------------------------------

        private void JoinFrontLimits()
        {
            // Alternates vertical and horizontal joining until a round adds nothing. The counter
            // is checked after each round, so on the 101st round a message box is shown and the
            // method returns, whatever that round found.
            bool ret, retX;
            int iter = 0;
            do
            {
                retX = JoinFrontLimitsZ();
                ret = JoinFrontLimitsX();
                if (iter++ >= 100)
                {
                    System.Windows.Forms.MessageBox.Show("Internal error: To many limits!");
                    return;
                }

            } while (ret || retX);
        }
        //-------------------------------------------

        private bool JoinFrontLimitsZ()
        {
            // For each limit, finds the first limit stacked directly on it: same X1, X2 and Y1, a
            // Z1 equal to this one's Z2, and a different Z1. A copy spanning both, marked Joined,
            // is added unless LimitExists finds one with the same four neighbours. Either way,
            // scanning moves to the next limit. Example: 18..400 and 400..782 yield 18..782. Added
            // limits are scanned in the same pass, and the originals remain.
            bool ret = false;
            for (int i = 0; i < Items.Count; i++)
            {
                Limit first = Items[i];
                for (int j = 0; j < Items.Count; j++)
                {
                    Limit second = Items[j];
                    if (Compare.IsEqual(first.X1, second.X1) && Compare.IsEqual(first.X2, second.X2)
                     && Compare.IsEqual(first.Z2, second.Z1) && !Compare.IsEqual(first.Z1, second.Z1) && Compare.IsEqual(first.Y1, second.Y1))
                    {
                        Limit temp = new Limit(first);
                        temp.Joined = true;
                        temp.Z2 = second.Z2;
                        temp.Sz2 = second.Sz2;
                        temp.Top = second.Top;
                        if (!LimitExists(temp))
                        {
                            Items.Add(temp);
                            ret = true;
                            break;
                        }
                        temp = null;
                      
                        break;
                    }
                }
            }
            return ret;
        }
        //------------------------------------

        private bool JoinFrontLimitsX()
        {
             // Same as JoinFrontLimitsZ but along X: same Z range and Y1, with the second limit
             // starting at the first's X2. The copy takes the second's X2, X2 formula and Right.
             bool ret = false;
            for (int i = 0; i < Items.Count; i++)
            {
                Limit first = Items[i];
                for (int j = 0; j < Items.Count; j++)
                {
                    Limit second = Items[j];
                    if (Compare.IsEqual(first.Z1, second.Z1) && Compare.IsEqual(first.Z2, second.Z2) && Compare.IsEqual(first.X2, second.X1) 
                        && !Compare.IsEqual(first.X1, second.X1) && Compare.IsEqual(first.Y1, second.Y1))
                    {
                        Limit temp = new Limit(first);
                        temp.Joined = true;
                        temp.X2 = second.X2;
                        temp.Sx2 = second.Sx2;
                        temp.Right = second.Right;
                        if (!LimitExists(temp))
                        {
                            Items.Add(temp);
                            ret = true;
                            break;
                        }
                        temp = null;
                        
                        break;
                    }
                }
            }
            return ret;
        }
        //---------------------------------------------------

        /// <summary>
        /// Razširimo mere za predale
        /// </summary>
        /// <param name="path">Pot do front elementov</param>
        private void ExtendDrawersLimits(string path)
        { 
            // Counts the limits before drawer limits are appended, so the originals can later be
            // removed from the head of the list.
            int itemCount = Items.Count;
            foreach (ElementNode el in fronts)
            {
                if (el.Type == ElementTypes.DrawerFront)
                {
                    // For each drawer front, the limit containing its centre is copied and
                    // narrowed to the drawer's height. Example: a limit Z 18..782 and a drawer at
                    // Z 200 with L 180 give 200..380.
                    Limit l = FindLimitForDrawer(el);
                    if (l != null)
                    {
                        // creating new limit here
                        Limit newItem = new Limit(l);
                        // multi complez offset start
                        int indexMCN = 0;
                        // Clones from FillElements carry #mcn=index. Only a positive index adds a
                        // Zof·index term, since clone 0 has the element's own Z.
                        if (el.Z.Formula.StartsWith("#mcn="))
                            indexMCN = Convert.ToInt32(VelraLin.StringExtension.Parse(el.Z.Formula, '=', 1, ""));

                        MultiplyComplexNode mcnParent = el.GetMultyParent();
                        //------------------------------
                        
                        
                        // if have top limit extend to top of drawer
                        if (el.Z.Value > l.Z1)
                        {
                            newItem.Z1 = el.Z.Value;
                            newItem.Sz1 = "[" + TreeIO.GetRelPath(path, el.FullPath, true) + ".Z]";
                            if (indexMCN > 0) newItem.Sz1 += "+[" + TreeIO.GetRelPath(path, mcnParent.FullPath, true) + ".Zof]*" + indexMCN;
                        }
                        // if have bottom limit extend to bottom og drawer
                        if (el.Z.Value + el.L.Value < l.Z2)
                        {
                            newItem.Z2 = el.Z.Value + el.L.Value;
                            newItem.Sz2 = "[" + TreeIO.GetRelPath(path, el.FullPath, true) + ".Z]";
                            if (indexMCN > 0) newItem.Sz2 += "+[" + TreeIO.GetRelPath(path, mcnParent.FullPath, true) + ".Zof]*" + indexMCN;
                            newItem.Sz2 += "+[" + TreeIO.GetRelPath(path, el.FullPath, true) + ".L]";
                        }

                        // add new limit with front
                        newItem.Front = el;
                        Items.Add(newItem);
                    }
                }
            }
            // remove old items
            if (itemCount != Items.Count)
            {
                for (int i = 0; i < itemCount; i++)
                {
                    Items.RemoveAt(0);
                }
            }
        }
        //---------------------------------------------

        private Limit FindLimitForDrawer(ElementNode fronta)
        {
            // Centre of the front: X + W/2 and Z + L/2, moved back by W when IsRot180 is set. The
            // first limit whose X and Z ranges contain it is returned; Y is not tested.
            double x = fronta.X.Value + fronta.W.Value / 2;
            double z = fronta.Z.Value + fronta.L.Value / 2;
            if (fronta.IsRot180) x -= fronta.W.Value;
            foreach (Limit lim in Items)
            {
                if (Compare.IsMoreEqual(x, lim.X1)
                && Compare.IsLessEqual(x, lim.X2)
                && Compare.IsMoreEqual(z, lim.Z1)
                && Compare.IsLessEqual(z, lim.Z2))
                {
                    return lim;
                }

            }

            return null;
        }

        //---------------------------------------------

        public void FindLimit(NodeObject fronta, List<Limit> list)
        {
            // uporabimo samo če je podana ok fronta. da za elemente.
            if (fronta is ElementNode && (fronta as ElementNode).Type != ElementTypes.DrawerFront)
            {
                // Shown for an element node that is not a drawer front; other node kinds are not
                // rejected here.
                MessageBox.Show(LangSupp.MTpro.LoadString("Msg.SelectElementNotLic", "Izbrani element ni ličnica!"));
                return;
            }

            // Matching is by FullPath, and matches are appended to the caller's list without
            // clearing it.
            foreach (Limit lim in Items)
            {
                // Only limits made by ExtendDrawersLimits have Front set to a drawer; limits
                // without a Front are skipped.
                if (lim.Front != null && lim.Front.FullPath == fronta.FullPath)
                {
                    list.Add(lim);
                }
            }

        }
        //-------------------------------------------------------
        // reverse data
        /// <summary>
        /// Obrne vrstni red idealnih pedalnih mer
        /// </summary>
        private void Reverse()
        {
            // Called only at the end of ExtendFrontsLimits.
            Items.Reverse();
        }
        //------------------------------------------------------
        /// <summary>
        /// Preveri ali je mera dodana na seznam
        /// </summary>
        /// <param name="lim">Mera</param>
        /// <returns>
        /// True je mera je na seznamu
        /// Flase če še ni dodana na seznam
        /// </returns>
        private bool LimitExists(Limit lim)
        {
            // Equality is by the four neighbour references only. Coordinates, Y and Shelf are not
            // compared, so two limits with all four neighbours null count as the same.
            foreach (Limit limits in Items)
            {
                if (limits.Left == lim.Left && limits.Right == lim.Right
                    && limits.Bottom == lim.Bottom && limits.Top == lim.Top)
                    return true;
            }
            return false;
        }

        #endregion

        // --------------------

        #region limits in megacad

        public Limit GetLimit(int idx)
        {
            // Out-of-range indexes give null instead of throwing.
            if (idx < 0) return null;
            if (idx >= Items.Count) return null;

            return Items[idx];
        }
        //-------------------------------
        /// <summary>
        /// Pokaže idealno mero v CAD-u
        /// </summary>
        /// <param name="start_idx">indeks elementa</param>
        /// <returns>
        /// -1 konec mer
        /// i<0 je red mere
        /// </returns>
        public int SelectLimit(int start_idx, bool solid = false)
        {
            // Shows limits one at a time from start_idx, wrapping to 0 after the last. Returns the
            // index of the one on screen when ShowLimit returns false. With a single limit that
            // happens at once. An empty list or a start_idx past the end gives -1.
            CMat44 ecs = new CMat44();
            for (int i = start_idx; i < Items.Count; i++)
            {
                var lim = Items[i];
                // The box size comes from the limit, with depth d = Y1 − Y2. The origin is the box
                // centre, rotated about Z by mac.Phi and moved by mac.Position; the matrix is
                // reset each pass so earlier transforms do not add up.
                double w = lim.X2 - lim.X1;
                double d = lim.Y1 - lim.Y2;
                double h = lim.Z2 - lim.Z1;

                ecs.SetToIdentity();
                ecs.Origin = new CPoint3D(lim.X1 + w / 2, lim.Y2 + d / 2, lim.Z1 + h / 2);
                ecs.RotateAxisZ(mac.Phi);
                ecs.Move(mac.Position);

                bool ret;
                if (solid)
                {
                    using (CMegaObj3D obj3d = Obj3D.CreateCuboid(w, d, h, ecs))
                    {
                        ret = !ShowLimit(obj3d, (Items.Count == 1));
                    }
                }
                else ret = !ShowLimit(ecs, w, d, h, (Items.Count == 1));
                if (ret)
                    return i;

                // Setting i to -1 makes the for step restart at 0, so the cycle continues until a
                // return.
                if (i == Items.Count - 1) i = -1;
            }
            return -1;
        }

        private CPoint3D[] GetCuboidPoints(CMat44 ecs, double w, double d, double h)
        {
            CPoint3D[] p = new CPoint3D[8];

            // Moves the origin from the centre to a corner by half of each size. The eight corners
            // are then the local offsets (0 or w, 0 or d, 0 or h) transformed by ecs plus its
            // translation, with 0–3 forming the lower ring and 4–7 the upper ring in the same
            // order.
            ecs.MoveRel(-w/2, -d/2, -h/2);
            CVector3D vt = new CVector3D(0, 0, 0);
            p[0] = (ecs * vt + ecs.Translation).ToPoint3D();
            CVector3D vt1 = new CVector3D(w, 0, 0);
            p[1] = (ecs * vt1 + ecs.Translation).ToPoint3D();
            CVector3D vt2 = new CVector3D(w, d, 0);
            p[2] = (ecs * vt2 + ecs.Translation).ToPoint3D();
            CVector3D vt3 = new CVector3D(0, d, 0);
            p[3] = (ecs * vt3 + ecs.Translation).ToPoint3D();


            CVector3D vt4 = new CVector3D(0, 0, h);
            p[4] = (ecs * vt4 + ecs.Translation).ToPoint3D();
            CVector3D vt5 = new CVector3D(w, 0, h);
            p[5] = (ecs * vt5 + ecs.Translation).ToPoint3D();
            CVector3D vt6 = new CVector3D(w, d, h);
            p[6] = (ecs * vt6 + ecs.Translation).ToPoint3D();
            CVector3D vt7 = new CVector3D(0, d, h);
            p[7] = (ecs * vt7 + ecs.Translation).ToPoint3D();

            return p;
        }

        private void CreateCuboidLine(CPoint3D p1, CPoint3D p2)
        {
            CLin3D l = new CLin3D();
            l.pntStart = p1;
            l.pntEnd = p2;
            CMegaAttributes attr = new CMegaAttributes(MegaType.LIN3D);
            attr.lay = ushort.MaxValue;
            attr.rgb = Color.Red;
            attr.wid = 5;
            Megacad.Call.CreateLin3D(l, attr);
        }
  
        private bool ShowLimit(CMat44 ecs, double w, double d, double h, bool onlyOne)
        {
            // Draws the twelve edges (lower ring, four verticals, upper ring) as red, width-5
            // lines on layer ushort.MaxValue.
            CPoint3D[] pa = GetCuboidPoints(ecs, w, d, h);

            CreateCuboidLine(pa[0], pa[1]);
            CreateCuboidLine(pa[1], pa[2]);
            CreateCuboidLine(pa[2], pa[3]);
            CreateCuboidLine(pa[3], pa[0]);

            CreateCuboidLine(pa[0], pa[4]);
            CreateCuboidLine(pa[1], pa[5]);
            CreateCuboidLine(pa[2], pa[6]);
            CreateCuboidLine(pa[3], pa[7]);

            CreateCuboidLine(pa[4], pa[5]);
            CreateCuboidLine(pa[5], pa[6]);
            CreateCuboidLine(pa[6], pa[7]);
            CreateCuboidLine(pa[7], pa[4]);

            Megacad.Savecount();
            // With onlyOne the point request is skipped and false is returned, which SelectLimit
            // treats as the chosen limit.
            bool ret = onlyOne ? false : Megacad.Call.GetPnt3D(new CPoint3D(), false);
            Megacad.Undo();
            return ret;
        }
        //------------------------------------------------------

        private bool ShowLimit(CMegaObj3D obj, bool onlyOne)
        {
            // Solid variant: the same colour, width and layer are set on the cuboid, which is
            // created under the macro's id.
            obj.attr.lay = ushort.MaxValue;
            obj.attr.rgb = Color.Red;
            obj.attr.wid = 5;
            obj.CreateEntity(mac.id);

            Megacad.Savecount();
            bool ret = onlyOne ? false : Megacad.Call.GetPnt3D(new CPoint3D(), false);
            Megacad.Undo();
            return ret;
        }
        //--------------------------------------------------

        public List<Limit> MultiselectLimits()
        {
            // Draws every non-Joined limit as a half-transparent cuboid and lets the user toggle
            // them by clicking. limitObj3Ds holds entity ids at the same index as Items and is
            // left 0 for joined ones.
            CMat44 ecs = new CMat44();
            List<Limit> selectedLimits = new List<Limit>();
            uint[] limitObj3Ds = new uint[Items.Count];
            for (int i = 0; i < Items.Count; i++)
            {
                var lim = Items[i];
                if (lim.Joined)
                    continue;

                double w = lim.X2 - lim.X1;
                double d = lim.Y1 - lim.Y2;
                double h = lim.Z2 - lim.Z1;

                ecs.SetToIdentity();
                ecs.Origin = new CPoint3D(lim.X1 + w / 2, lim.Y2 + d / 2, lim.Z1 + h / 2);
                ecs.RotateAxisZ(mac.Phi);
                ecs.Move(mac.Position);

                using (CMegaObj3D obj3d = Obj3D.CreateCuboid(w, d, h, ecs))
                {
                    // A single limit is drawn green, that is already chosen, and no clicking is
                    // asked for.
                    if (Items.Count == 1) obj3d.attr.rgb = Color.LightGreen;
                    else obj3d.attr.rgb = Color.Red;
                    obj3d.attr.lay = ushort.MaxValue;
                    obj3d.attr.wid = 5;
                    obj3d.CreateEntity(mac.id);
                    limitObj3Ds[i] = obj3d.id;

                    COpenGLstl st = new COpenGLstl();
                    st.transparenz = 50;
                    st.dspMode = OpenGLdspMode.TRANS_ON;
                    Megacad.Call.SetOpenGLmodeStl(obj3d.id, st);
                }
            }

            Megacad.Redraw();
            if (Items.Count > 1)
            {
                CMegaEntity me;
                while ((me = Megacad.Call.ClickEntity(MegaTypeFlags.SOLID3D, true)) != null)
                {
                    // Clicks on solids not in limitObj3Ds only show a notice.
                    int pos = Array.IndexOf(limitObj3Ds, me.id);
                    if (pos == -1)
                    {
                        MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.SelectElementNoLimitChoice", "Izbran element ni ena od možnih limit za vnos elementov!"));

                    }
                    else
                    {
                        // Toggles between red and green. Color's == also compares named-colour
                        // state, so the ARGB form FromArgb(255, ...) is compared rather than
                        // Color.Red. The stored id is replaced with me.id when ExChangeAttribs
                        // returns true.
                        me.attr.rgb = (me.attr.rgb == Color.FromArgb(255, Color.Red)) ? Color.LightGreen : Color.Red;
                        if (me.ExChangeAttribs()) limitObj3Ds[pos] = me.id;
                        Megacad.Redraw();
                    }

                }
                


                // Clicking ends when ClickEntity returns null. Green entities mark the chosen
                // limits, which are then removed from Items so a further call offers only the
                // rest.
                for (int i = 0; i < limitObj3Ds.Length; i++)
                {
                    me = Megacad.Call.GetEntity(limitObj3Ds[i]);
                    if (me != null && me.attr.rgb == Color.FromArgb(255, Color.LightGreen))
                    {
                        selectedLimits.Add(Items[i]);
                    }
                }
                foreach (var l in selectedLimits)
                    Items.Remove(l);
            }
            else if (Items.Count == 1)
            {
                 selectedLimits.Add(Items[0]);
            }
            // Every preview solid is deleted before returning, chosen or not.
            Array.ForEach(limitObj3Ds, id => {
                Megacad.Call.DeleteEntity(id);});
            Megacad.Redraw();
            return selectedLimits;
        }

        #endregion

        #region static
        
        public static List<Limit> JoinSelectedFrontLimits(List<Limit> selectedLimits)
        {
            // Builds one limit covering all the selected ones. X1 and Z1 come from the smallest
            // values and X2 and Z2 from the largest, each with its formula and neighbour from the
            // limit that supplied it. Y, its formulas and Back come from the leftmost limit. On
            // ties the earlier limit wins because the tests are strict. Example: X 18..600 and
            // 618..1182 give 18..1182. An empty input gives an empty list; otherwise the list
            // holds one limit.
            List<Limit> ret = new List<Limit>();
            if(selectedLimits.Count == 0) return ret;

            Limit leftR = null;
            Limit rightR = null;
            Limit botR = null;
            Limit topR = null;
            double left = Double.MaxValue;
            double right = Double.MinValue;
            double bot = Double.MaxValue;
            double top = Double.MinValue;
            foreach (Limit lim in selectedLimits)
            { 
                if (lim.X1 < left) { left = lim.X1; leftR = lim; }
                if (lim.X2 > right) { right = lim.X2; rightR = lim; }
                if (lim.Z1 < bot) { bot = lim.Z1; botR = lim; }
                if (lim.Z2 > top) { top = lim.Z2; topR = lim; }
            }

            Limit newLim = new Limit();
            newLim.X1 = leftR.X1;
            newLim.X2 = rightR.X2;
            newLim.Z1 = botR.Z1;
            newLim.Z2 = topR.Z2;
            newLim.Sx1 = leftR.Sx1;
            newLim.Sx2 = rightR.Sx2;
            newLim.Sz1 = botR.Sz1;
            newLim.Sz2 = topR.Sz2;
            newLim.Y1 = leftR.Y1;// sam je predspostavljam da so enake pri notraji ali minsko predal pa noèem vedat tut reka da so enake;
            newLim.Y2 = leftR.Y2;
            newLim.Sy1 = leftR.Sy1;
            newLim.Sy2 = leftR.Sy2;
            
            newLim.Left = leftR.Left;
            newLim.Right = rightR.Right;
            newLim.Top = topR.Top;
            newLim.Bottom = botR.Bottom;
            newLim.Back = leftR.Back;
            ret.Add(newLim);
            return ret;

        }
        #endregion

        // ---------------------------
        // strategy function
        public ElementNode FindFirstLeftNeighbor(ElementNode elem)
        {
            ElementNode next = null;
            // Uses the back filter from FindLimits, with Ks 13 on elem selecting the fromBehind
            // rule. Candidates must cover elem's Z range and lie left of elem. maxX is never
            // raised, so the last match wins, and because vers is X-ordered that is the nearest
            // left wall. Returns null if none matches.
            bool skipBack = elem.Ks.ValueInt == 13;
            double maxX = Double.MinValue;
            foreach( ElementNode on in vers)
            {
                if(on == elem) continue;
                if(backs.Count > 0)
                {
                    if(skipBack)
                    {
                        if (on.Y.Value < backs[0].Y.Value)
                            continue;
                    }else if(on.Y.Value > backs[0].Y.Value && (on.Y.Value - on.W.Value) > backs[0].Y.Value - backs[0].T.Value)
                        continue;
                }
                if(elem.Z.Value >= on.Z.Value && (elem.Z.Value + elem.L.Value) <= on.Z.Value + on.L.Value
                   && on.X.Value > maxX && on.X.Value < elem.X.Value)
                {
                    next = on;
                    
                }
            }
            return next;
        }
        //-------------------------------------------
        public ElementNode FindFirstRightNeighbor(ElementNode elem)
        {
             double minX = Double.MaxValue;
            // Mirror of FindFirstLeftNeighbor. minX stays at Double.MaxValue, so the first match
            // to the right in X order is returned.
            bool skipBack = elem.Ks.ValueInt == 13;
            foreach(ElementNode on in vers)
            {
                if(on == elem) continue;
                if(backs.Count > 0)
                {
                    if(skipBack)
                    {
                        if (on.Y.Value < backs[0].Y.Value)
                            continue;
                    }
                    else  if(on.Y.Value > backs[0].Y.Value && (on.Y.Value - on.W.Value) > backs[0].Y.Value - backs[0].T.Value)         
                        continue; 
                }
                if(elem.Z.Value >= on.Z.Value && (elem.Z.Value + elem.L.Value) <= on.Z.Value + on.L.Value
                   && on.X.Value < minX && on.X.Value > elem.X.Value)
                {
                    return on;
                }
            }
            return null;
        }
        //--------------------
        public ElementNode FindFirstBelowNeighbor(ElementNode elem)
        {
            ElementNode below = null;
            double maxZ = Double.MinValue;
            // Horizontal version: Ks 11 on elem selects the fromBehind filter, and candidates in
            // hors must cover elem's X..X+L. The last one below elem's Z is kept, and hors is kept
            // in Z order.
            bool skipBack = elem.Ks.ValueInt == 11;
            foreach(ElementNode on in hors)
            {
                if(on == elem) continue;
                if(backs.Count > 0)
                {
                    if(skipBack)
                    {
                        if (on.Y.Value < backs[0].Y.Value)
                            continue;
                    }else if(on.Y.Value > backs[0].Y.Value && (on.Y.Value - on.W.Value) > backs[0].Y.Value - backs[0].T.Value)
                        continue;
                }
                if(elem.X.Value >= on.X.Value && (elem.X.Value + elem.L.Value) <= on.X.Value + on.L.Value
                   && on.Z.Value > maxZ && on.Z.Value < elem.Z.Value)
                {
                    below = on;
                    
                }
            }
            return below;
        }
        //------------------------
        public ElementNode FindFirstAboveNeighbor(ElementNode elem)
        {
             double minZ = Double.MaxValue;
            // Returns the first entry of hors above elem's Z that covers its X span, or null.
            bool skipBack = elem.Ks.ValueInt == 11;
            foreach(ElementNode on in hors)
            {
                if(on == elem) continue;
                if(backs.Count > 0)
                {
                    if(skipBack)
                    {
                        if (on.Y.Value < backs[0].Y.Value)
                            continue;
                    }else if(on.Y.Value > backs[0].Y.Value && (on.Y.Value - on.W.Value) > backs[0].Y.Value - backs[0].T.Value)
                        continue;
                }
                if(elem.X.Value >= on.X.Value && (elem.X.Value + elem.L.Value) <= on.X.Value + on.L.Value
                   && on.Z.Value < minZ && on.Z.Value > elem.Z.Value)
                {
                    return on;
                }
            }
            return null;
        }

        /// <summary>
        /// Simple method to translate a list of limits to a new list of limits, where limits contains correct Shelf (Polica).
        /// </summary>
        /// <param name="nodeData"></param>
        /// <param name="separate">Ce true, potem vrne ne separate limits, nova instancia. Drugace so to separate limits.</param>
        /// <returns></returns>
        public Limits WithShelves(NodeObject nodeData, bool separate)
        {            
            // Collects the node's shelves and returns a new Limits whose Items holds only this
            // instance's limits that contain a shelf centre.
            var shelves = nodeData.GetElements(ElementTypes.Shelf);
             Limits limits = null;

             if (mac == null)
             {
                 // The constructors do not run FindLimits, so the new instance starts with an
                 // empty Items.
                 limits = new Limits(nodeData);
             }else
             {
                  limits = new Limits(LimitTypes.LIM_NOT, mac);
             }
                      
           
            foreach(var shelf in shelves)
            {
                // shelf center point
                CPoint3D pntSp = new CPoint3D();
                // Shelf centre: X + L/2, Y − W/2, Z + T/2.
                pntSp.x = shelf.X.Value + shelf.L.Value / 2;
                pntSp.y = shelf.Y.Value - shelf.W.Value / 2;
                pntSp.z = shelf.Z.Value + shelf.T.Value /2;
                foreach (Limit limit in Items)
                {
                    // check limit between boundaries
                    if(pntSp.x >= limit.X1  && pntSp.x <= limit.X2)
                    {
                            // izpod
                            if (limit.FromBehind)
                            {
                                // For FromBehind limits the Y range is Y1..Y2, otherwise Y2..Y1;
                                // the bounds are inclusive.
                                if (pntSp.y > limit.Y2) continue;
                                if (pntSp.y < limit.Y1) continue;

                            }
                            else if (pntSp.y > limit.Y1 || pntSp.y < limit.Y2) continue;
                            
                            if (pntSp.z >= limit.Z1 && pntSp.z <= limit.Z2)
                            {
                                // Shelf is set on this instance's limit before any copy is made,
                                // so a limit hit by several shelves ends up with the last one.
                                // With separate, each hit adds a Clone, possibly several per
                                // limit; otherwise the same object is added once.
                                limit.Shelf = shelf;
                                // create anew list object with limit.
                                if(separate) limits.Items.Add(limit.Clone());
                                else if(limits.Items.IndexOf(limit) == -1) limits.Items.Add(limit);
                            }
                    }
                }
            }
            return limits;
        }
    }
}

// ==============================================
