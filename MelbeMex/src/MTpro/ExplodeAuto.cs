/*
 * Computes, stores, applies and removes an exploded layout for a macro's 3D objects. Each element
 * node's X, Y and Z formulas can hold an EXPLODE(value) term. Execute checks for such terms and
 * for the macro's Exploded flag, and then removes them, re-applies them, or computes new ones.
 * Computing groups objects by element node, spreads the groups away from their common box center
 * in ExplodeFromCenter, writes each group's translation into the formulas in ExplodeFinalize, and
 * then moves the objects by those offsets in ExplodeApply. Removal strips the terms and clears the
 * flag. The classification helpers map element types and plane normals to groups and translation
 * axes.
 */
using ElvoRix;
using AlsaZo;
using ElvoRix.MTpro;
using System.Collections.Generic;
using System.Linq;
using System;
using VelraLin;
using ElvoRix.Locator;
using MelbeMex;

namespace MTpro
{
    public static class ExplodeAuto
    {
        #region HasExplodeData
        /// <summary>
        /// Recurses through the node tree and returns true at the first parameter, anywhere below
        /// the given node, whose formula contains an EXPLODE( term.
        /// </summary>
        private static bool HasExplodeData(NodeObject node)
        {
            // check parameters
            if ( node.Parameters != null )
                foreach ( var p in node.Parameters )
                    if ( p.Formula != null && p.Formula.Contains("EXPLODE(") )
                        return true;

            // check sub nodes
            if ( node.Nodes != null )
                foreach ( var subnode in node.Nodes )
                    if ( HasExplodeData(subnode) )
                        return true;

            return false;
        }
        #endregion

        #region Execute
        /// <summary>
        /// There are four cases. With terms present and Reset set, the terms are stripped. With
        /// terms present and no Reset, objects are moved by the terms unless the Exploded flag is
        /// already set, so a second run does not add the offsets twice. With no terms and Reset
        /// set, nothing happens. With no terms and no Reset, new offsets are computed.
        /// </summary>
        public static void Execute(MTproMacro mac, ExplodeProperties props)
        {
            var exploded = HasExplodeData(mac.NodeData);
            if ( exploded )
            {
                // remove exploded
                if ( props.Reset )
                    ExplodeRemove(mac);
                else
                {
                    // already exploded or not applied yet
                    if ( mac.BasicInfo.Exploded )
                        return;
                    ExplodeApply(mac, props.Raster);
                }
            }
            else
            {
                // No data to remove
                if ( props.Reset )
                    return;

                // compute explode data and apply
                ComputeExplode(mac, props);
            }
        }
        #endregion

        #region ExplodeRemove
        /// <summary>
        /// Only the formulas are edited here, and unlike ExplodeApply no object ecs is changed. The
        /// macro is redrawn and its item list refilled before the flag is cleared and saved.
        /// </summary>
        private static void ExplodeRemove(MTproMacro mac)
        {
            foreach ( var item in mac.Items )
                if ( item is CMegaObj3D )
                {
                    var node = GetFirstElementNode(mac, item as CMegaObj3D);
                    if ( node != null )
                    {
                        ExplodeRemoveFromNode(node.X);
                        ExplodeRemoveFromNode(node.Y);
                        ExplodeRemoveFromNode(node.Z);
                    }
                }
            
            mac.RedrawFull();
            mac.FillItems();
            mac.BasicInfo.Exploded = false;
            mac.SaveMinfoToMegacad();
            Megacad.Savecount();
            Megacad.Redraw();
        }
        #endregion

        #region ComputeExplode
        /// <summary>
        /// These are lookups between objects and element nodes. ObjToNode takes the object's direct
        /// node and GetObj3D resolves a node's Eid back to a 3D object. Each yields null when the
        /// result has another type.
        /// </summary>
        private static ElementNode ObjToNode(MTproMacro mac, CMegaObj3D obj)
        {
            return mac.GetNode(obj) as ElementNode;
        }
        private static CMegaObj3D GetObj3D(MTproMacro mac, ElementNode element)
        {
            return mac.GetMegacadObject(element.Eid) as CMegaObj3D;
        }
        private enum ExplodeElementGroup { Backs, Elements, Fronts, Drawers, Unsupported }
        /// <summary>
        /// Sides, bottoms, tops, middle parts, base parts, shelves and Other count as Elements.
        /// Doors and drawer fronts are Fronts, Back is Backs, and drawer box parts are Drawers.
        /// Bars, fillers, slide doors, blocks, masks, any other type and non-element nodes are
        /// Unsupported.
        /// </summary>
        static ExplodeElementGroup Classify(NodeObject n)
        {
            if ( !(n is ElementNode) )
                return ExplodeElementGroup.Unsupported;

            var en = n as ElementNode;
            switch ( en.Type )
            {
                case ElementTypes.SideLeft:
                case ElementTypes.SideRight:
                case ElementTypes.Bottom:
                case ElementTypes.Top:
                case ElementTypes.MiddleBottom:
                case ElementTypes.MiddleSide:
                    return ExplodeElementGroup.Elements;
                case ElementTypes.BaseFront:
                case ElementTypes.BaseSideLeft:
                case ElementTypes.BaseSideRight:
                case ElementTypes.BaseBack:
                case ElementTypes.BaseMiddleSide:
                case ElementTypes.Shelf:
                case ElementTypes.Other:
                    return ExplodeElementGroup.Elements;
                case ElementTypes.DoorLeft:
                case ElementTypes.DoorRight:
                case ElementTypes.DoorDrop:
                case ElementTypes.DoorLift:
                case ElementTypes.DrawerFront:
                    return ExplodeElementGroup.Fronts;
                case ElementTypes.Back:
                    return ExplodeElementGroup.Backs;
                case ElementTypes.DrawerBottom:
                case ElementTypes.DrawerSideLeft:
                case ElementTypes.DrawerSideRight:
                case ElementTypes.DrawerSideFront:
                case ElementTypes.DrawerSideBack:
                    return ExplodeElementGroup.Drawers;
                case ElementTypes.VerticalBar:
                case ElementTypes.CrossBar:
                case ElementTypes.Filler:
                case ElementTypes.DoorSlide:
                case ElementTypes.Block:
                case ElementTypes.Bar:
                case ElementTypes.Mask:
                    return ExplodeElementGroup.Unsupported;
                default:
                    return ExplodeElementGroup.Unsupported;
            }
        }
        /// <summary>
        /// True only for the five base element types, which Classify also counts among Elements.
        /// </summary>
        private static bool IsBase(NodeObject n)
        {
            if ( !(n is ElementNode) )
                return false;

            var en = n as ElementNode;
            switch ( en.Type )
            {
                case ElementTypes.BaseFront:
                case ElementTypes.BaseSideLeft:
                case ElementTypes.BaseSideRight:
                case ElementTypes.BaseBack:
                case ElementTypes.BaseMiddleSide:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Returns null if the macro has no node for the object. Otherwise a node found in NodeData
        /// under the entity's Eid2 wins if it is an ElementNode. Failing that, the parent chain of
        /// the object's node is climbed to the nearest ElementNode, and null results when the chain
        /// ends without one.
        /// </summary>
        private static ElementNode GetFirstElementNode(MTproMacro mac, CMegaObj3D ent)
        {
            var node = mac.GetNode(ent);
            if ( node == null )
                return null;

            var data = mac.NodeData.GetNode(ent.appl.GetEid2());
            if ( data is ElementNode )
                return data as ElementNode;

            while ( node != null )
            {
                if ( node is ElementNode )
                    break;

                node = node.Parent;
            }

            if ( node == null )
                return null;

            return node as ElementNode;
        }
        /// <summary>
        /// Tolerant equality for doubles through Compare.IsEqual, used by Distinct so that
        /// coordinates differing only by rounding count as one.
        /// </summary>
        public class DoubleEqualityComparer : IEqualityComparer<double>
        {
            public bool Equals(double x, double y)
            {
                return Compare.IsEqual(x, y);
            }

            public int GetHashCode(double obj)
            {
                // All values share one hash, so values that Compare treats as equal always meet
                // in Equals, also on either side of an integer boundary.
                return 0;
            }
        }
        /// <summary>
        /// Each 3D object with an element node is grouped under that node. The first object met
        /// becomes the item's Obj and later ones go to its Extras, so only one translation is
        /// computed and stored per element. Objects without an element node take no part in the
        /// explode.
        /// </summary>
        private static void ComputeExplode(MTproMacro mac, ExplodeProperties props)
        {
            // sort all entities to group with elements
            Dictionary<ElementNode, ExplodeItem> elements = new Dictionary<ElementNode, ExplodeItem>();
            foreach ( var item in mac.Items )
                if ( item is CMegaObj3D )
                {
                    var obj = item as CMegaObj3D;
                    var element = GetFirstElementNode(mac, obj);
                    if ( element != null )
                    {
                        if ( elements.ContainsKey(element) )
                            elements[element].Extras.Add(new ExplodeItem(mac, null, obj));
                        else
                            elements[element] = new ExplodeItem(mac, element, obj);
                    }
                }

            // list of all ExplodeItem
            var allItems = elements.Values.ToList();

            double raster = props.Raster;

            // sort all objects by explode place
            ExplodeFromCenter(allItems, raster);

            ExplodeFinalize(mac, allItems, raster);
        }
        /// <summary>
        /// Scales every item's distance from the common box center by fMult, then shifts all items
        /// so their average center lands back on the common center. Results are added to each
        /// item's Translation and nothing is moved here. An empty list, or a root that is not a
        /// ComplexNode, leaves all translations untouched.
        /// </summary>
        private static void ExplodeFromCenter(List<ExplodeItem> allItems, double raster)
        {
            if ( allItems.Count == 0 )
                return;

            // get corpus
            var corpus = allItems[0].Node.Root as ComplexNode;
            if ( corpus == null )
                return;

            // get unique min values
            int xcount, ycount, zcount;
            // The out values count distinct origin coordinates per axis. For example, X origins 0,
            // 0 and 582 give xcount 2.
            CountUniqueMins(allItems, out xcount, out ycount, out zcount);

            // unrastered factors
            var wNoRaster = corpus.W.Value;
            var dNoRaster = corpus.D.Value;
            var hNoRaster = corpus.H.Value;

            // Each factor is the corpus size grown by one raster per extra distinct position,
            // divided by the size. W 1000, xcount 3 and raster 50 give (1000 + 100) / 1000 = 1.1.
            var fw = (wNoRaster + (xcount - 1) * raster) / wNoRaster;
            var fd = (dNoRaster + (ycount - 1) * raster) / dNoRaster;
            var fh = (hNoRaster + (zcount - 1) * raster) / hNoRaster;

            // With one position per axis every factor is 1 and fMult is 0.3, so items move 30 % of
            // their distance from the center. Factors of 1.1 each give 0.33.
            var fMult = (fw + fd + fh) * 0.1;

            // common boundary
            Box3 common = new Box3();
            // all point to compute direction
            List<CPoint3D> indivPoints = new List<CPoint3D>();

            // compute translations
            foreach ( var item in allItems )
            {
                var bbox = GetBox(item);
                indivPoints.Add(bbox.center);

                // The common box is the union of all item boxes, extras included, and its center
                // is the reference for every direction.
                common.update(bbox);
            }

            CPoint3D sum = new CPoint3D();

            // compute average position weighted
            int icounter = 0;
            var cCenter = common.center;
            // indivPoints was filled in the same order as allItems, so icounter pairs each item
            // with its own box center.
            foreach ( var item in allItems )
            {
                var indiv = indivPoints[icounter++];

                // compute direction v from common center to subpart
                var v = indiv - cCenter;
                // compute distance 
                var l = v.GetLength();
                // compute unit vector
                v = v.CreateUnitVector();
                // to distance to vector
                v *= l * fMult;

                // sum collects each item's moved center, indiv plus v, so after dividing by the
                // count it is the average new center.
                sum += indiv;
                sum += v;

                // update translation of item
                item.Translate(v);
            }

            // compute average of new points
            sum *= 1.0 / allItems.Count;

            // ok, now translate all to link averages
            var diffn = cCenter - sum;
            // With fMult 0.3, items at +100 and -100 from the center move +30 and -30, the average
            // is unchanged and diffn is zero. Uneven moves give a nonzero diffn, which is added to
            // every item.
            foreach ( var item in allItems )
                item.Translate(diffn);
        }
        #region GetNormal
        /// <summary>
        /// Takes the Z axis of the ecs of an ADF copy of the body as the body's normal.
        /// </summary>
        private static CVector3D GetNormal(CMegaObj3D obj)
        {
            var adf = Megacad.Call.CopyBody(obj).ToAdf();
            var ecs = adf.ecs.Clone();

            return ecs.VectorZ;
        }
        #endregion
        #region GetCenterFromPoints
        /// <summary>
        /// Averages all points of an ADF copy of the body after transforming each point with the
        /// copy's ecs.
        /// </summary>
        public static CPoint3D GetCenterFromPoints(CMegaObj3D obj)
        {
            var adf = Megacad.Call.CopyBody(obj).ToAdf();

            CPoint3D center = new CPoint3D();

            var points = adf.pnt_lst;
            int count = points.Length;
            var ecs = adf.ecs.Clone();

            for ( int i = 0; i < count; ++i )
            {
                center += ecs * points[i];
            }
            center *= 1.0 / points.Length;

            return center;
        }
        #endregion
        #region GetEcs
        /// <summary>
        /// Returns a copy of the ecs of an ADF copy of the body.
        /// </summary>
        private static CMat44 GetEcs(CMegaObj3D obj)
        {
            var adf = Megacad.Call.CopyBody(obj).ToAdf();
            return adf.ecs.Clone();
        }
        #endregion
        #region Explode Helper functions
        /// <summary>
        /// Only the main items' element nodes are read, so extras add no positions. The out values
        /// are counts, not minimum coordinates.
        /// </summary>
        private static void CountUniqueMins(List<ExplodeItem> allItems, out int minX, out int minY, out int minZ)
        {
            List<double> xx = new List<double>();
            List<double> yy = new List<double>();
            List<double> zz = new List<double>();

            foreach ( var item in allItems )
            {
                var org = item.Node.GetOrigin();
                xx.Add(org.x);
                yy.Add(org.y);
                zz.Add(org.z);
            }

            xx = xx.Distinct(new DoubleEqualityComparer()).ToList();
            yy = yy.Distinct(new DoubleEqualityComparer()).ToList();
            zz = zz.Distinct(new DoubleEqualityComparer()).ToList();

            minX = xx.Count;
            minY = yy.Count;
            minZ = zz.Count;
        }
        /// <summary>
        /// Reads the current values of the X, Y and Z parameters as a point.
        /// </summary>
        static CPoint3D GetPos(ElementNode node)
        {
            return new CPoint3D(node.X.Value, node.Y.Value, node.Z.Value);
        }
        /// <summary>
        /// Unites the object's custom box with the boxes of all its extras, recursing into any
        /// extras of extras.
        /// </summary>
        static Box3 GetBox(ExplodeItem item)
        {
            Box3 box = new Box3();
            box.update(item.Obj.GetCustomBox3());

            if ( item.Extras.Count > 0 )
                foreach ( var extra in item.Extras )
                    box.update(GetBox(extra));

            return box;
        }
        /// <summary>
        /// Center of the object's custom box, used by OffsetNormal for both the element and the
        /// moved part.
        /// </summary>
        private static CPoint3D GetCenterFromBounds(CMegaObj3D obj)
        {
            var box = obj.GetCustomBox3();
            return box.center;
        }
        #endregion
        /// <summary>
        /// Replaces rather than adds to the EXPLODE terms, so a recomputation overwrites old
        /// offsets. The data is saved before ExplodeApply reads the terms back to move the objects.
        /// </summary>
        private static void ExplodeFinalize(MTproMacro mac, List<ExplodeItem> allItems, double raster)
        {
            // add translations
            foreach ( var item in allItems )
            {
                // The formula offsets are written into the element node of the item, which
                // carries the X, Y and Z parameters of the element.
                var node = item.Node;
                ExplodeReplaceInNode(node.X, item.Translation.x);
                ExplodeReplaceInNode(node.Y, item.Translation.y);
                ExplodeReplaceInNode(node.Z, item.Translation.z);
            }

            mac.SaveEmbededData();
            Megacad.Savecount();

            // apply computed explode
            ExplodeApply(mac, raster);
        }
        #endregion
        #region HasMultiplyParent
        /// <summary>
        /// True when the node itself or any ancestor up the parent chain is a MultiplyComplexNode.
        /// </summary>
        private static bool HasMultiplyParent(NodeObject node)
        {
            if ( node == null )
                return false;

            if ( node is MultiplyComplexNode)
				return true;

            return HasMultiplyParent(node.Parent);
        }
        #endregion
        #region ExplodeApply
        /// <summary>
        /// Moves each 3D object with an element node by the EXPLODE values in that element's X, Y
        /// and Z formulas, using 0 where a formula has none. Handle, hinge and leg nodes also get a
        /// half-raster offset along the element's normal. Objects under a multiply node are first
        /// spread among themselves. All other objects move by the plain offset. The Exploded flag
        /// is then set and saved.
        /// </summary>
        private static void ExplodeApply(MTproMacro mac, double raster)
        {
            var multiplyMemberObjects = new List<CMegaObj3D>();
            
            foreach ( var item in mac.Items )
            {
                // check only if not yet processed
                if ( multiplyMemberObjects.Contains(item as CMegaObj3D) )
                    continue;
                
                if ( item is CMegaObj3D )
                {
                    var obj = item as CMegaObj3D;
                    var parent = GetFirstElementNode(mac, obj);
                    if ( parent != null )
                    {
                        var x = GetExplode(parent.X);
                        var y = GetExplode(parent.Y);
                        var z = GetExplode(parent.Z);

                        var pathNode = mac.GetNode(item);
                        
                        var hasMultiplyParent = HasMultiplyParent(parent);

                        bool move_perpendicular = pathNode is MTHandle || pathNode is MTconnHinge || pathNode is MTLeg;
                        
                        if ( move_perpendicular )
                        {
                            var ecs = item.ecs.Clone();
                            ecs.Move(x, y, z);
                            
                            OffsetNormal(mac, parent, obj, ecs, raster);

                            item.ExChangeEntityReplaceEcs(ecs);
                        }
                        else if ( hasMultiplyParent )
                        {
                            // get all objects of same multiply
                            var itemObjs = mac.Items.FindAll(ent => ent is CMegaObj3D && GetFirstElementNode(mac, ent as CMegaObj3D) == parent)
                                                .Select(ent => (CMegaObj3D)ent).ToList();
                            
                            // save all objects that are from the same multiply 
                            // to not process twice
                            multiplyMemberObjects.AddRange(itemObjs);

                            // compute explode from center for every multiply object
                            var explData = itemObjs.Select(o => new ExplodeItem(mac, parent, o)).ToList();
                            // All objects of one multiply group share one element node. Each
                            // object gets the shared element offset plus its own spread from the
                            // group's common center.
                            ExplodeFromCenter(explData, raster);

                            foreach ( var explItem in explData )
                            {
                                var translated = explItem.Obj.ecs.Clone();
                                translated.Move(x, y, z);
                                translated.Move(explItem.Translation);
                                explItem.Obj.ExChangeEntityReplaceEcs(translated);
                            }
                        }
                        else
                        {
                            var ecs = item.ecs.Clone();
                            ecs.Move(x, y, z);
                            
                            item.ExChangeEntityReplaceEcs(ecs);
                        }
                    }
                }
            }
            // With the flag set, a later Execute without Reset returns early instead of adding the
            // offsets again.
            mac.BasicInfo.Exploded = true;
            mac.SaveMinfoToMegacad();
            Megacad.Savecount();
            Megacad.Redraw();
        }
        #region OffsetNormal
        /// <summary>
        /// The element normal is flipped when the % product with the direction to the part is
        /// negative, so the offset points to the part's side. For example, normal (0,0,1), a handle
        /// below the element center and raster 40 give a move of (0,0,-20). The ecs passed in is
        /// changed in place.
        /// </summary>
        private static void OffsetNormal(MTproMacro mac, ElementNode parentNode, CMegaObj3D obj, CMat44 ecs, double raster)
        {
            var parentObj = mac.GetMegacadObject(parentNode.Eid) as CMegaObj3D;
            var pNor = GetNormal(parentObj);
            var pCen = GetCenterFromBounds(parentObj);
            var tran = (GetCenterFromBounds(obj) - pCen).CreateUnitVector();
            var tnor = tran % pNor < 0 ? -pNor : pNor;

            var move = tnor * raster * 0.5;
            ecs.Move(move.x, move.y, move.z);
        }
        #endregion
        /// <summary>
        /// Reads the number between EXPLODE( and the next closing parenthesis, so
        /// 300+EXPLODE(-12.5) gives -12.5. A formula without the term gives 0.
        /// </summary>
        private static double GetExplode(ParFloat p)
        {
            string formula = p.Formula;
            string expl = "EXPLODE(";
            if ( formula != null && formula.Contains(expl) )
            {
                int begin = formula.IndexOf(expl) + expl.Length;
                int end = formula.IndexOf(")", begin);
                var valstr = formula.Substring(begin, end - begin);
                return valstr.StrToFloat();
            }

            return 0;
        }
        /// <summary>
        /// A null formula becomes just the term. An existing term is replaced with its prefix and
        /// suffix kept: 300+EXPLODE(20) with 35 gives 300+EXPLODE(35). Any other formula gets
        /// +EXPLODE(v) appended.
        /// </summary>
        public static void ExplodeReplaceInNode(ParFloat p, double v)
        {
            string formula = p.Formula;
            string expl = "EXPLODE(";
            string replace = (expl + v.FormatUni() + ")");
            if ( formula == null )
                formula = replace;
            else
                if ( formula.Contains(expl) )
            {
                int begin = formula.IndexOf(expl);
                int end = formula.IndexOf(")", begin);
                string s = formula.Substring(0, begin);
                s += replace ;
                if ( end + 1 < formula.Length )
                    s += formula.Substring(end + 1, formula.Length - end - 1);
                formula = s;
            }
            else
                formula += "+" + replace;

            p.Formula = formula;
        }
        /// <summary>
        /// Cuts the term together with the one character before it, taken as its operator.
        /// 300+EXPLODE(20) becomes 300, EXPLODE(20)+5 becomes +5, and a lone term leaves an empty
        /// string. Null or term-free formulas are written back as they were.
        /// </summary>
        public static void ExplodeRemoveFromNode(ParFloat p)
        {
            string formula = p.Formula;
            string expl = "EXPLODE(";
            if ( formula != null && formula.Contains(expl) )
            {
                int begin = formula.IndexOf(expl);
                int end = formula.IndexOf(")", begin);
                // determine concatentatio of a string
                // there and opeator is optional
                string s = "";
                if ( begin > 0 )
                    s = formula.Substring(0, begin - 1);
                if ( end + 1 < formula.Length )
                    s += formula.Substring(end + 1, formula.Length - end - 1);
                formula = s;
            }

            p.Formula = formula;
        }
        /// <summary>
        /// Adds v to the stored value instead of replacing it: 300+EXPLODE(20) with -5 gives
        /// 300+EXPLODE(15). Without a term it appends +EXPLODE(v), or sets just the term on a null
        /// formula.
        /// </summary>
        public static void ExplodeUpdateInNode(ParFloat p, double v)
        {
            string formula = p.Formula;
            string expl = "EXPLODE(";
            string replace = (expl + v.FormatUni() + ")");
            if ( formula != null && formula.Contains(expl) )
            {
                int begin = formula.IndexOf(expl) + expl.Length;
                int end = formula.IndexOf(")", begin);
                var valstr = formula.Substring(begin, end - begin);
                replace = expl + (valstr.StrToFloat() + v).FormatUni() + ")";
                string s = formula.Substring(0, begin - expl.Length);
                s += replace;
                if ( end + 1 < formula.Length )
                    s += formula.Substring(end + 1, formula.Length - end - 1);
                formula = s;
            }
            else
                formula = formula != null ? formula + "+" + replace : replace;

            p.Formula = formula;
        }
        #endregion

        #region Classification
        private enum QuadrantXZ { XN_ZN, XP_ZN, XP_ZP, XN_ZP }
        /// <summary>
        /// Positive axes map to BACK and negative ones to FORWARD. NONE, or any other value, falls
        /// back to BACK.
        /// </summary>
        static PropagationType GetPropagationType(TranslationAxis axis)
        {
            switch ( axis )
            {
                case TranslationAxis.XP: 
                case TranslationAxis.YP: 
                case TranslationAxis.ZP: 
                    return PropagationType.BACK;
                case TranslationAxis.XN: 
                case TranslationAxis.YN: 
                case TranslationAxis.ZN: 
                    return PropagationType.FORWARD;
                default: 
                    return PropagationType.BACK;
            }
        }
        /// <summary>
        /// Unit vector along each axis, with NONE giving a default-constructed vector.
        /// </summary>
        static CVector3D AxisToVector(TranslationAxis axis)
        {
            switch ( axis )
            {
                case TranslationAxis.XP: return new CVector3D(1,0,0);
                case TranslationAxis.XN: return new CVector3D(-1,0,0);
                case TranslationAxis.YP: return new CVector3D(0,1,0);
                case TranslationAxis.YN: return new CVector3D(0,-1,0);
                case TranslationAxis.ZP: return new CVector3D(0,0,1);
                case TranslationAxis.ZN: return new CVector3D(0,0,-1);
                default: return new CVector3D();
            }
        }
        /// <summary>
        /// Picks the coordinate of v along the axis regardless of its sign, and NONE gives 0.
        /// </summary>
        static double AxisToComponent(TranslationAxis axis, CPoint3D v)
        {
            switch ( axis )
            {
                case TranslationAxis.XP:
                case TranslationAxis.XN: return v.x;
                case TranslationAxis.YP:
                case TranslationAxis.YN: return v.y;
                case TranslationAxis.ZP:
                case TranslationAxis.ZN: return v.z;
                default: return 0;
            }
        }
        /// <summary>
        /// Uses the Z axis of the element's Ks plane matrix. The first of its x, y, z components
        /// that is not zero picks the axis, and the object center relative to the corpus center
        /// picks the sign. For example, normal (0,1,0) with the object center below the corpus
        /// center in y gives YN. Equal centers give the positive axis and an all-zero normal gives
        /// NONE.
        /// </summary>
        private static TranslationAxis Classify(MTproMacro mac, CMegaObj3D obj, Box3 boxFull, Box3 boxObj)
        {
            // get resource entity 
            var en = mac.GetNode(obj) as ElementNode;
            // take resource plane
            var ks = en.Ks.ValueInt;
            // take orientation normal of plane
            var n = Matrix4x4.GetKs(ks).VectorZ;
            
            // decide mostly oriented at origin
            var corpusCenter = boxFull.center;
            var objCenter = boxObj.center;
            
            if ( !Compare.IsEqual(n.x, 0) )
            {
                if ( objCenter.x < corpusCenter.x )
                    return TranslationAxis.XN;
                else
                    return TranslationAxis.XP;
            }
            
            if ( !Compare.IsEqual(n.y, 0) )
            {
                if ( objCenter.y < corpusCenter.y )
                    return TranslationAxis.YN;
                else
                    return TranslationAxis.YP;
            }

            if ( !Compare.IsEqual(n.z, 0) )
            {
                if ( objCenter.z < corpusCenter.z )
                    return TranslationAxis.ZN;
                else
                    return TranslationAxis.ZP;
            }

            return TranslationAxis.NONE;
        }
        /// <summary>
        /// Picks the allowed axis whose unit vector has the largest dot product with the unit
        /// direction from the corpus center to the object center. Ties keep the earlier axis, and
        /// an empty list returns NONE.
        /// </summary>
        private static TranslationAxis ClassifyByBestFitDirection(Box3 boxFull, Box3 boxObj, List<TranslationAxis> allowedAxes)
        {
            // direction from center of corpus to object center
            var corpusCenter = boxFull.center;
            var objCenter = boxObj.center;
            var direction = (objCenter - corpusCenter).CreateUnitVector();

            double maxValue = Double.MinValue;
            TranslationAxis maxDot = TranslationAxis.NONE;

            foreach ( var axis in allowedAxes )
            {
                var tdir = AxisToVector(axis);
                var dot = tdir % direction;
                if ( dot > maxValue )
                {
                    maxDot = axis;
                    maxValue = dot;
                }
            }

            return maxDot;
        }
        #endregion
    }
}
