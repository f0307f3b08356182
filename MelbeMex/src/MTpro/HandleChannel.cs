/*
 * Lets the user select macros, then cuts a channel into the selected front or side elements and
 * places a handle profile in it, wrapping each edit in one UndoNode.UndoHandleChannel step.
 * Execute loops over selections. CollectItems parses each entity once through a per-instance macro
 * cache, settles a sorting direction and origin, orders the items and decides a
 * ChannelOrientation, which routes to HandleHorizontal or HandleVertical. Those run their checks
 * (CheckFronts or CheckSidesX), choose a material in PrepareMaterial, add subtracting cuboid cuts
 * and adjust tops. Only then do they call CreateProfile, which reads those cuts to place the kanal
 * node and profile and adds connectors. The fields direction, origin, items, matChannel,
 * TopmostFront and verticalSubtype are set by earlier steps and read by later ones, so the order
 * of calls matters.
 */
using FirebirdSql.Data.FirebirdClient;
using ElvoRix;
using ElvoRix.Locator;
using ElvoRix.MTpro;
using AlsaZo;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace MTpro
{
    /// <summary>
    /// Handle profile for channel function
    /// </summary>
    public class HandleChannel
    {
        /// <summary>
        /// Holds, for one selected entity, the CMegaEntity, its loaded MtEntity and the MTproMacro
        /// that ParseMacros resolved through macroCache, so CollectItems can build MacroItem
        /// objects without loading anything again.
        /// </summary>
        private class ParsedMacro
        {
            public CMegaEntity MegaEnt { get; set; }
            public MTproMacro Mac { get; set; }
            public MtEntity MtEnt { get; set; }
        }

        /// <summary>
        /// Splits a run of sorted items into at most two groups by XY distance from origin. The
        /// first distance seen fills EntitiesWithProfile and a second, different one fills
        /// EntitiesWithoutProfile. HandleVertical later gives the first group a profile and only
        /// cuts the second.
        /// </summary>
        private class DifferentXData
        {
            /// <summary>
            /// The distances that opened each group. The null checks on the lists decide whether a
            /// group is open, so the -1 start values are never compared while a list is null.
            /// </summary>
            double wx = -1, wox = -1;
            public List<CMegaEntity> EntitiesWithProfile { get; set; }
            public List<CMegaEntity> EntitiesWithoutProfile { get; set; }
            /// <summary>
            /// Example: Insert at 600 opens the first group, another 600 joins it, 618 opens the
            /// second group, and a later 1200 matches neither, so false is returned and CheckSidesX
            /// starts a new DifferentXData for that item.
            /// </summary>
            public bool Insert(CMegaEntity ent, double xi)
            {
                if (EntitiesWithProfile == null || Compare.IsEqual(wx, xi))
                {
                    if (EntitiesWithProfile == null)
                    {
                        EntitiesWithProfile = new List<CMegaEntity>();
                        wx = xi;
                    }
                    EntitiesWithProfile.Add(ent);
                    return true;
                }
                else if (EntitiesWithoutProfile == null || Compare.IsEqual(wox, xi))
                {
                    if (EntitiesWithoutProfile == null)
                    {
                        EntitiesWithoutProfile = new List<CMegaEntity>();
                        wox = xi;
                    }
                    EntitiesWithoutProfile.Add(ent);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Treats two MacroItems as equal when the XY distances of their selected elements from the
        /// channel origin match under Compare.IsEqual. This lets CheckSidesX reduce the items to
        /// one entry per distinct distance.
        /// </summary>
        public class MacroItemOriginDistanceComparer : IEqualityComparer<MacroItem>
        {
            private HandleChannel handleChannel;

            public MacroItemOriginDistanceComparer(HandleChannel handleChannel)
            {
                this.handleChannel = handleChannel;
            }

            public bool Equals(MacroItem x, MacroItem y)
            {
                // Both distances are measured against the owning HandleChannel's origin, so
                // CollectItems must have set origin before Distinct uses this comparer.
                double xd = handleChannel.GetDistanceFromOriginOnXY(x);
                double yd = handleChannel.GetDistanceFromOriginOnXY(y);
                return Compare.IsEqual(xd, yd);
            }

            /// <summary>
            /// All items share one hash, so items that compare equal within tolerance always
            /// meet in Equals and Distinct keeps only one of them.
            /// </summary>
            public int GetHashCode(MacroItem obj)
            {
                return 0;
            }
        }

        /// <summary>
        /// MITER selects the joint that ExtendProfilFor makes where two profiles meet. OFFL is the
        /// amount each profile is shortened by when no miter is made; with MITER set, offl there is
        /// 0.
        /// </summary>
        private const bool MITER = true;
        private const double OFFL = 25;

        /// <summary>
        /// Returns a height for a node. GetNearestHorZ takes two of these so that the reference and
        /// the candidates can be measured differently: CutElementHor passes Z + L for the selected
        /// element and plain Z for the candidates.
        /// </summary>
        public delegate double ZCalc(ElementNode node);

        /// <summary>
        /// Set by CollectItems. It is Invalid when the first item's type is in neither type array
        /// or when the items mix horizontal and vertical types.
        /// </summary>
        public ChannelOrientation ChannelOrientation { get; set; }
        /// <summary>
        /// The profile node built by CreateProfile on the non-mtsx path; the mtsx path does not
        /// assign it. HandleVertical reads it for the VerticalTop construction step.
        /// </summary>
        public ProfilNode prof { get; set; }

        private List<CMegaEntity> elemListItems;
        /// <summary>
        /// Items in the order set by CollectItems. Index 0 and the last index are treated as the
        /// two ends of the channel by the cutting, profile and connector code.
        /// </summary>
        private List<MacroItem> items;
        /// <summary>
        /// The chosen profile material. Its cutting sizes, offsets and connector settings drive the
        /// cuts and placements, and CreateProfile may enlarge its CuttingHeight2 for vertical
        /// channels.
        /// </summary>
        private MaterialHandleProfile matChannel;
        private string elemKey;
        private string mtsxName;
        /// <summary>
        /// Result of IsTopmost shared by all items, as checked in CheckFronts. It picks the
        /// connector positions in PrepareMaterial and the rounded edges of cuts, and UpdateTops
        /// does nothing while it is false.
        /// </summary>
        private bool TopmostFront;
        /// <summary>
        /// Set by CreateProfile for vertical channels when the first item's selected element is a
        /// SideLeft; HandleVertical reads it to choose the side passed to AddPodvojitev.
        /// </summary>
        public bool LeftSide;
        /// <summary>
        /// Position of the macro that comes first along direction. All XY distance sorting,
        /// grouping and equality in this class is measured from it.
        /// </summary>
        private CPoint3D origin;
        private CMat44 phi;
        private ComplexNode kanal;
        /// <summary>
        /// Sorting axis taken from the first macro that GetEcs accepts, or the X axis when none
        /// does. It is also used to measure the channel length and the connector spacing.
        /// </summary>
        private CVector3D direction;
        /// <summary>
        /// Set to DifferentX by CheckSidesX when vertical items sit at paired distances;
        /// PrepareMaterial then offers only Bottom connector materials.
        /// </summary>
        private VerticalSubtype verticalSubtype;

        /// <summary>
        /// Returns new Channel complex node.
        /// </summary>
        /// <returns></returns>
        public ComplexNode GetKanal()
        {
            // Null until CreateProfile has run on this instance. The undo providers call this
            // lazily, after their action has created the node.
            return kanal;
        }

        /// <summary>
        /// Keyed by macro id. ParseMacros stores the first MTproMacro built for an id and reuses
        /// it, so entities of one macro share one object whose node tree collects all their cuts.
        /// CheckForExtension also uses it to reach those same objects.
        /// </summary>
        private Dictionary<uint, MTproMacro> macroCache = new Dictionary<uint, MTproMacro>();

        /// <summary>
        /// Constructs new object.
        /// </summary>
        /// <param name="elemList"></param>
        public HandleChannel(EntityList elemList)
        {
            // Only the entity list is kept here; nothing is parsed until CollectItems runs.
            elemListItems = elemList.Items;
        }

        /// <summary>
        /// Constructs new object.
        /// </summary>
        /// <param name="elemListItems"></param>
        public HandleChannel(List<CMegaEntity> elemListItems)
        {
            this.elemListItems = elemListItems;
        }

        private static CPoint3D GetPos(ElementNode node)
        {
            return new CPoint3D(node.X.Value, node.Y.Value, node.Z.Value);
        }

        private double GetDistanceFromOrigin(MTproMacro mac)
        {
            // A scalar from the % operator of direction with the macro position. It is used only
            // by the first sort in CollectItems, after direction has been set.
            return direction % mac.Position.ToVector3D();
        }

        /// <summary>
        /// Distance from origin on xy without z.
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public double GetDistanceFromOriginOnXY(CPoint3D pos)
        {
            // A copy of origin is flattened so the field keeps its z. The pos argument, however,
            // is flattened in place, which is why the other overloads pass a clone.
            CPoint3D origin = this.origin.Clone();

            pos.z = 0;
            origin.z = 0;

            // Example: origin (0, 0, 720) and pos (600, 0, 0) give 600, because the height
            // difference is dropped.
            return origin.DistanceToPoint(pos);
        }

        /// <summary>
        /// Distance from origin on xy ignoring z difference.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public double GetDistanceFromOriginOnXY(ElementNode node)
        {
            // The origin is cloned before the call because the CPoint3D overload sets z to zero on
            // the point it receives.
            return GetDistanceFromOriginOnXY(node.GetManualyComputedEcs().Origin.Clone());
        }

        /// <summary>
        /// Distance from origin on xy ignoring z difference.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public double GetDistanceFromOriginOnXY(MacroItem item)
        {
            return GetDistanceFromOriginOnXY(item.SelectedElement.GetManualyComputedEcs().Origin.Clone());
        }

        /// <summary>
        /// Get z of element.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public double GetZ(ElementNode node)
        {
            // Used as the tie-breaker for vertical items that sit at the same XY distance from
            // origin.
            return node.GetManualyComputedEcs().Origin.z;
        }

        /// <summary>
        /// Loads every selected entity and keys the result by entity id, so a repeated id
        /// overwrites the earlier entry. Entities with the same macro id receive the cached
        /// MTproMacro, while each keeps its own MtEntity.
        /// </summary>
        private Dictionary<uint, ParsedMacro> ParseMacros()
        {
            var result = new Dictionary<uint, ParsedMacro>();
            foreach (var item in elemListItems)
            {
                //Load macro.
                var mtEnt = new MtEntity();
                mtEnt.GetEntity(item.id);
                // A new MTproMacro is created first because its id is known only after Create. If
                // that id is already cached, the new object is dropped in favour of the cached
                // one.
                MTproMacro mac = MTproMacro.Create(mtEnt);
                if (macroCache.ContainsKey(mac.id))
                    mac = macroCache[mac.id];
                else
                    macroCache[mac.id] = mac;

                result[item.id] = new ParsedMacro()
                {
                    MegaEnt = item,
                    Mac = mac,
                    MtEnt = mtEnt
                };
            }
            return result;
        }

        /// <summary>
        /// Element types that make a horizontal channel in GetOrientation. The selected element of
        /// each item must be of one of these types or of the verticals types for the selection to
        /// be valid.
        /// </summary>
        private static ElementTypes[] horizontals = new ElementTypes[]
            {
                ElementTypes.DoorLeft,
                ElementTypes.DoorRight,
                ElementTypes.DoorLift,
                ElementTypes.DoorDrop,
                ElementTypes.DrawerFront
            };

        private static ElementTypes[] verticals = new ElementTypes[]
            {
                ElementTypes.SideLeft,
                ElementTypes.SideRight
            };

        /// <summary>
        /// Finds a normal and a sorting direction for one macro. It returns false for corner macros
        /// (IsCornerPosition) and for macros for which Construction.ListDoorsAndDrawersFronts
        /// returns nothing.
        /// </summary>
        private static bool GetEcs(MTproMacro mac, out CVector3D normal, out CVector3D direction)
        {
            normal = null;
            direction = null;

            //Exclude corner pos.
            if (IsCornerPosition(mac))
                return false;

            //Calculate direction of sorting.
            List<ElementNode> fronts = Construction.ListDoorsAndDrawersFronts(mac.NodeData);
            if (fronts.Count == 0)
                return false;
            List<ElementNode> backs = mac.NodeData.GetElements(ElementTypes.Back);
            var ecsFirstFront = fronts[0].GetManualyComputedEcs();
            // Without a back panel, the first front's axes are used, or the axes of a left side
            // when one exists.
            if (backs.Count == 0)
            {
                normal = ecsFirstFront.VectorZ;
                direction = ecsFirstFront.VectorX;
                var sides = mac.NodeData.GetElements(ElementTypes.SideLeft);
                if (sides.Count > 0)
                {
                    var ecsSide = sides[0].GetManualyComputedEcs();
                    normal = ecsSide.VectorY;
                    direction = -ecsSide.VectorZ;
                }
                return true;
            }
            // With a back element, dir runs from the first back's origin to the first front's
            // origin. The front's Z axis is negated when its % with dir is smaller than its % with
            // -dir, which sets its sign relative to dir.
            CVector3D dir = (ecsFirstFront.Origin - backs[0].GetManualyComputedEcs().Origin).CreateUnitVector();
            normal = ecsFirstFront.VectorZ;
            if (normal % dir < normal % -dir)
                normal = -normal;

            // direction is the normalized product of the Z unit vector and that normal. It serves
            // only as the sorting axis, so its sign decides which end of the selection counts as
            // first.
            direction = (new CVector3D(0, 0, 1) * normal).CreateUnitVector();

            return true;
        }

        /// <summary>
        /// Builds items, orders them, and sets direction, origin and ChannelOrientation. The later
        /// checks, cuts and profile creation rely on this having run.
        /// </summary>
        private void CollectItems()
        {
            this.items = new List<MacroItem>();

            //Pre parse all items.
            var items = ParseMacros();

            // Cleared so that the first macro for which GetEcs succeeds decides direction. The
            // normal written into dir is not kept.
            direction = null;
            {
                CVector3D dir = null;
                foreach (var item in items.Values)
                {
                    // GetEcs writes null to both out values when it fails, so a rejected macro
                    // leaves direction null and the loop moves on to the next macro.
                    if (GetEcs(item.Mac, out dir, out direction))
                        break;
                }

                // Fallback when no macro qualifies, for example when every selected macro is a
                // corner macro or none has fronts.
                if (direction == null)
                    direction = new CVector3D(1, 0, 0);
            }

            // Iterates the original list rather than the dictionary, so order and repeated
            // entities follow the selection; items[item.id] finds the parsed data.
            foreach (var item in elemListItems)
            {
                var s = items[item.id];
                this.items.Add(MacroItem.Of(s.MegaEnt, s.Mac, s.MtEnt, direction));
            }

            // The first sort only finds the macro lowest along direction, whose position becomes
            // origin.
            this.items.Sort((i1, i2) =>
            {
                return GetDistanceFromOrigin(i1.Mac).CompareTo(GetDistanceFromOrigin(i2.Mac));
            });

            // origin is taken from the macro that sorted first, and the second sort below measures
            // from it.
            origin = this.items[0].Mac.Position.Clone();

            // Orders items by the XY distance of their selected element from origin. Equal
            // distances have no defined order here, because List.Sort is not stable; the vertical
            // case re-sorts with a Z tie-breaker.
            this.items.Sort((i1, i2) =>
            {
                return GetDistanceFromOriginOnXY(i1).CompareTo(GetDistanceFromOriginOnXY(i2));
            });

            //Check orientation of selected objects.
            ChannelOrientation = GetOrientation(this.items[0].SelectedElement);
            if (ChannelOrientation == ChannelOrientation.Invalid)
                //Invalid
                return;

            for (int i = 1; i < this.items.Count; i++)
            {
                if (ChannelOrientation != GetOrientation(this.items[i].SelectedElement))
                {
                    //Mixed orientation.
                    ChannelOrientation = ChannelOrientation.Invalid;
                    return;
                }
            }
            if (ChannelOrientation == ChannelOrientation.Vertical)
            {
                // Vertical items at the same XY distance are ordered by the Z of their coordinate
                // system origin. Example: two items at 600 with z 720 and 0 come out as 0 first,
                // then 720.
                this.items.Sort((i1, i2) =>
                {
                    var v1 = GetDistanceFromOriginOnXY(i1);
                    var v2 = GetDistanceFromOriginOnXY(i2);
                    if (Compare.IsEqual(v1, v2))
                    {
                        var z1 = GetZ(i1.SelectedElement);
                        var z2 = GetZ(i2.SelectedElement);
                        return z1.CompareTo(z2);
                    }
                    else
                        return v1.CompareTo(v2);
                });
            }
        }

        /// <summary>
        /// Only the node's Type decides. A type in neither array yields Invalid.
        /// </summary>
        private static ChannelOrientation GetOrientation(ElementNode node)
        {
            if (horizontals.Contains(node.Type))
                return ChannelOrientation.Horizontal;
            else if (verticals.Contains(node.Type))
                return ChannelOrientation.Vertical;
            return ChannelOrientation.Invalid;
        }

        /// <summary>
        /// Expands elements of multiply complex nodes into one wrapper per copy.
        /// </summary>
        /// <param name="fronts"></param>
        /// <returns></returns>
        private static List<ElementNode> ExpandMulty(List<ElementNode> fronts)
        {
            // Example: a front under a multiply parent whose Zn value is 3 becomes three
            // MultiplyWrapperNode entries with m = 0, 1 and 2. A Zn of 0 or less adds no entry for
            // that front.
            var fronts2 = new List<ElementNode>();
            foreach (ElementNode front in fronts)
            {
                MultiplyComplexNode mp = front.GetMultyParent();
                if (mp == null)
                {
                    //Add normally.
                    fronts2.Add(front);
                }
                else
                {
                    //Add multiple times.
                    int multy = mp.Zn.ValueInt;
                    for (int m = 0; m < multy; m++)
                        fronts2.Add(new MultiplyWrapperNode(mp, front, m));
                }
            }
            return fronts2;
        }

        /// <summary>
        /// Returns false and stores that front in item.NextFront when another front of the same
        /// macro lies above the selected one within 200 and overlaps it along X. Otherwise it
        /// returns true.
        /// </summary>
        private static bool IsTopmost(MacroItem item)
        {
            var selectedFront = item.SelectedElement;
            var mac = item.Mac;
            var fronts = Construction.ListDoorsAndDrawersFronts(mac.NodeData);
            fronts = ExpandMulty(fronts);
            // Sorted by Z, so after filtering fronts[0] is the lowest candidate above the selected
            // front.
            fronts.Sort((f1, f2) => f1.Z.Value.CompareTo(f2.Z.Value));
            // Drops the selected front itself, fronts whose Z is at or below its Z, and fronts
            // whose span from X to X + W does not touch the selected front's span. Spans that only
            // touch at an edge are kept.
            fronts.RemoveAll(front =>
                {
                    if (front == selectedFront)
                        return true;
                    if (front.Z.Value <= selectedFront.Z.Value)
                        return true;
                    if (selectedFront.X.Value + selectedFront.W.Value < front.X.Value)
                        return true;
                    if (selectedFront.X.Value > front.X.Value + front.W.Value)
                        return true;
                    return false;
                });
            if (fronts.Count == 0)
                return true;
            double maxOverlap = 200;
            var nextFront = fronts[0];
            // Example: selected Z 0 and L 700 with the next front at Z 720 gives zOverlap 20,
            // which is not above 200, so the item is not topmost and NextFront is that front. A
            // next front at Z 950 would give 250 and make the item topmost.
            var zOverlap = nextFront.Z.Value - (selectedFront.Z.Value + selectedFront.L.Value);
            if (zOverlap > maxOverlap)
                return true;
            item.NextFront = nextFront;
            return false;
        }

        /// <summary>
        /// Returns true only when every item agrees with the first on IsTopmost, and stores the
        /// first result in TopmostFront. Checking also sets NextFront on the items it reaches,
        /// which CutElementHor uses later.
        /// </summary>
        private bool CheckFronts()
        {
            TopmostFront = IsTopmost(items[0]);
            for (int i = 1; i < items.Count; i++)
            {
                if (IsTopmost(items[i]) != TopmostFront)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts vertical items that all share one XY distance, or that form pairs of nearby
        /// distances. In the second case it fills differentXDatas and sets verticalSubtype to
        /// DifferentX.
        /// </summary>
        private bool CheckSidesX(List<DifferentXData> differentXDatas)
        {
            double x = GetDistanceFromOriginOnXY(items[0]);
            bool xdiff = false;
            for (int i = 1; i < items.Count; i++)
            {
                var xl = GetDistanceFromOriginOnXY(items[i]);
                if (!Compare.IsEqual(x, xl))
                {
                    // At the first differing distance, the selection is refused when that item
                    // belongs to the same macro as the first item.
                    if (items[0].Mac.id == items[i].Mac.id)
                        return false;
                    xdiff = true;
                    break;
                }
            }
            if (xdiff)
            {
                //Check validity.
                Dictionary<uint, double> vals = new Dictionary<uint, double>();
                for (int i = 0; i < items.Count; i++)
                {
                    var xl = GetDistanceFromOriginOnXY(items[i]);
                    if (vals.ContainsKey(items[i].Mac.id))
                    {
                        if (!Compare.IsEqual(vals[items[i].Mac.id], xl))
                            return false;
                    }
                    else
                        vals[items[i].Mac.id] = xl;
                }

                // Set here so that PrepareMaterial, which runs after this check, restricts the
                // connector list to Bottom.
                verticalSubtype = VerticalSubtype.DifferentX;
                // Keeps the first item per distinct distance. Since items are sorted by distance,
                // items2 is ascending and consecutive entries are paired.
                var items2 = items.Distinct(new MacroItemOriginDistanceComparer(this)).ToList();
                // An odd number of distinct distances cannot be split into pairs.
                if (items2.Count % 2 == 1)
                    return false;
                for (int i = 0; i < items2.Count - 1; i += 2)
                {
                    var it1 = items2[i];
                    var it2 = items2[i + 1];

                    var d1 = GetDistanceFromOriginOnXY(it1);
                    var d2 = GetDistanceFromOriginOnXY(it2);
                    // Example: distances 600 and 618 with T values 18 and 18 give w 36, so the gap
                    // of 18 passes; distances 600 and 650 would fail.
                    var w = it1.SelectedElement.T.Value + it2.SelectedElement.T.Value;
                    if (Math.Abs(d1 - d2) > w)
                        return false;
                }

                //Prepare data.
                DifferentXData differentXData = null;
                // Walks the items in sorted order. A DifferentXData takes items until a third
                // distance appears, and then a new one is started. Example: 600, 600, 618, 1200,
                // 1218 give the groups {600, 600 | 618} and {1200 | 1218}.
                for (int i = 0; i < items.Count; i++)
                {
                    var xl = GetDistanceFromOriginOnXY(items[i]);
                    if (differentXData == null
                        || !differentXData.Insert(items[i].Ent, xl))
                    {
                        differentXData = new DifferentXData();
                        differentXData.Insert(items[i].Ent, xl);
                        differentXDatas.Add(differentXData);
                    }
                }
            }
            return true;
        }

        //Prepare profile material.
        private bool PrepareMaterial()
        {
            string key;
            //Topmost position 0 - left, 3 - hor, bottom position 1 - right, 4 - hor
            string conns;
            // Builds a comma-separated list of ConectorPolozajMat integer values for the SQL IN
            // clause. Horizontal channels choose a pair by TopmostFront, DifferentX vertical
            // channels accept only Bottom, and other vertical channels accept Top or Bottom.
            if (ChannelOrientation == ChannelOrientation.Horizontal)
            {
                if (TopmostFront)
                    conns = ((int)ConectorPolozajMat.Left).ToString() + ", " + ((int)ConectorPolozajMat.Top).ToString();
                else
                    conns = ((int)ConectorPolozajMat.Right).ToString() + ", " + ((int)ConectorPolozajMat.Bottom).ToString();
            }
            else
            {
                //Vertical or Vertical different X
                if (verticalSubtype == VerticalSubtype.DifferentX)
                    conns = ((int)ConectorPolozajMat.Bottom).ToString();
                else
                    conns = ((int)ConectorPolozajMat.Top).ToString() + ", " + ((int)ConectorPolozajMat.Bottom).ToString();
            }

            // Cancelling the lookup, or an empty KeyValue, returns false before the model is
            // touched.
            using (FormLookup lk = new FormLookup(LookupTypes.LookupMaterials))
            {
                lk.SelectSQL = FormLookup.SelectMaterialsWithHoles;
                lk.SelectSQL += "WHERE MAT_DRILL=" + ((int)DrillTypes.HandleProfile).ToString() +
                    " AND MH_HOLE_TYPE = 1" +
                    " AND       MH_INT1 IN(" + conns + ")" +
                    " AND MH_INT2=1" +
                    " ORDER BY MAT_KEY";

                if (lk.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                if (string.IsNullOrEmpty(lk.KeyValue))
                    return false;
                key = lk.KeyValue;
            }
            matChannel = new MaterialHandleProfile(key);

            // The material is rejected when its Key comes back empty.
            if (string.IsNullOrEmpty(matChannel.Key))
                return false;

            // Only Element is taken from the settings file. When ReadFromXmlFile returns null, a
            // default SettingsHandleProfileChanel supplies it.
            var settings = (SettingsHandleProfileChanel)XmlSettings.ReadFromXmlFile
                (System.IO.Path.Combine(Global.Params.IniPath, "SettingsHandleProfileChannel.xml"), typeof(SettingsHandleProfileChanel));

            if (settings == null)
                settings = new SettingsHandleProfileChanel();
            elemKey = settings.Element;

            // mtsxName is set only when the material's Macro ends in .mtsx. CreateProfile then
            // creates that macro as the kanal instead of building a ProfilNode.
            mtsxName = matChannel.Macro.EndsWith(".mtsx")
                ? System.IO.Path.Combine(Global.Params.MtsxPath, matChannel.Macro)
                : null;
            return true;
        }

        /// <summary>
        /// Redraw macros.
        /// </summary>
        private void Redraw()
        {
            // Redraws each macro id once, even when several items share the macro, and then calls
            // Megacad.Redraw a single time.
            var redrawn = new List<uint>();
            foreach (var item in items)
            {
                if (!redrawn.Contains(item.Mac.id))
                {
                    redrawn.Add(item.Mac.id);
                    item.Mac.Redraw(false);
                }
            }
            Megacad.Redraw();
        }

        /// <summary>
        /// Cuts every LeftNodeToCut and RightNodeToCut once across all items. It then sets Act to 0
        /// on the end cuts for the ends where cutLeft or cutRight is false.
        /// </summary>
        private void AddCuttingHor(bool cutLeft, bool cutRight)
        {
            var cutted = new List<Int64>();
            foreach (var item in items)
            {
                //Left
                var nodes = new List<ElementNode>();
                if (item.LeftNodeToCut != null)
                    nodes.Add(item.LeftNodeToCut);
                if (item.RightNodeToCut != null)
                    nodes.Add(item.RightNodeToCut);
                foreach (var front in nodes)
                {
                    // Packs the macro id into the high 32 bits and the element's Eid into the low
                    // 32 bits, so a node is cut once even when two items name it. Example: macro
                    // id 5 and Eid 7 give 21474836487.
                    Int64 val = (Int64)item.Mac.id << 32 | (front.Eid & 0xffffffff);
                    if (!cutted.Contains(val))
                    {
                        cutted.Add(val);
                        CutElementHor(item, front);
                    }
                }
            }
            // An end that is not to be cut keeps its cut node but has it set to Act 0 instead of
            // removing it.
            if (items.Count > 0)
            {
                if (!cutLeft || !cutRight)
                {
                    //Hide extraoverlap part for left and right of the channel.
                    var mfs = items[0];
                    var lfs = items[items.Count - 1];
                    if (!cutLeft && mfs.LeftNodeToCut != null)
                    {
                        foreach (var cut in mfs.Cuts)
                        {
                            if (cut.GetParent<ElementNode>() == mfs.LeftNodeToCut)
                                cut.Act.Value = 0.0;
                        }
                    }

                    if (!cutRight && lfs.RightNodeToCut != null)
                    {
                        //Right node.
                        bool foundExact = false;
                        foreach (var cut in lfs.Cuts)
                        {
                            if (cut.GetParent<ElementNode>() == lfs.RightNodeToCut)
                            {
                                cut.Act.Value = 0.0;
                                foundExact = true;
                            }
                        }
                        // Because of the cutted set, a node named by two items is cut under the
                        // first item that reached it. If the last item holds no cut under its
                        // right node, the first item's cuts are searched instead.
                        if (!foundExact)
                        {
                            //Right node from multy.
                            foreach (var cut in mfs.Cuts)
                            {
                                if (cut.GetParent<ElementNode>() == lfs.RightNodeToCut)
                                    cut.Act.Value = 0.0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Subtract operation holding a kanal complex to nodeToCut, with one cuboid cut per
        /// cutting size of matChannel. Each cut is positioned by formulas relative to the node and
        /// recorded in item.Cuts for GetBestCutNode and the connector code.
        /// </summary>
        private void CutElementHor(MacroItem item, ElementNode nodeToCut)
        {
            if (nodeToCut == null)
                return;
            nodeToCut.SetParametersParent();
            item.SelectedElement.SetParametersParent();
            if (item.NextFront != null)
                item.NextFront.SetParametersParent();

            var mac = item.Mac;
            var selectedFront = item.SelectedElement;
            //Cut the body.
            var op = (OperationNode)nodeToCut.Nodes.Add(new OperationNode(Operations.Subtract), false);
            var complex = new ComplexNode(LangSupp.MTpro.LoadString("NodeName.Channel", "Kanal"));

            List<double[]> cvals = new List<double[]>();
            // The second cutting size is added only when the product of CuttingHeight2 and
            // CuttingWidth2 is positive. Example: 20 by 0 yields a single cut.
            cvals.Add(new double[] { matChannel.CuttingHeight, matChannel.CuttingWidth });
            if (matChannel.CuttingHeight2 * matChannel.CuttingWidth2 > 0)
                cvals.Add(new double[] { matChannel.CuttingHeight2, matChannel.CuttingWidth2 });

            nodeToCut.Nodes.Add(op, false);
            op.Nodes.Add(complex, false);
            nodeToCut.Parameters["Vis"].Changed = true;


            // The first SideLeft of the macro is the height reference for the default Z below, or
            // nodeToCut when the macro has none.
            ElementNode top = mac.NodeData.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            if (top == null)
                top = nodeToCut;
            top.SetParametersParent();

            var ecs = nodeToCut.GetManualyComputedEcs();
            foreach (var cval in cvals)
            {
                //Create cutting part for node.
                var cut = complex.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
                cut.SetParametersParent();
                cut.T.AssignFormula(nodeToCut.T.RelTo(cut));
                cut.L.Value = cval[0];
                cut.W.Value = cval[1];

                cut.Ks.AssignFormula(nodeToCut.Ks.RelTo(cut));
                // Only Ks values 3 and 4 get X and Y formulas. For 3 the cut takes the node's X
                // and sits at the node's Y minus its W plus the cut's W. For 4 it takes the node's
                // Y and sits at X + W of the node minus the cut's W. Other values leave X and Y
                // unset.
                switch (nodeToCut.Ks.ValueInt)
                {
                    case 3:
                        cut.X.AssignFormula(nodeToCut.X.RelTo(cut));
                        cut.Y.AssignFormula(nodeToCut.Y.RelTo(cut) - nodeToCut.W.RelTo(cut) + cut.W.RelTo(null));
                        break;

                    case 4:
                        cut.X.AssignFormula(nodeToCut.X.RelTo(cut) + nodeToCut.W.RelTo(cut) - cut.W.RelTo(null));
                        cut.Y.AssignFormula(nodeToCut.Y.RelTo(cut));
                        break;
                }

                // By default the cut sits at the top edge of the left side, or of the node
                // being cut when there is no left side, with its top flush and then moved by OffsetZ.
                cut.Z.AssignFormula(top.Z.RelTo(cut) + top.L.RelTo(cut) - cut.L.RelTo(null) + matChannel.OffsetZ);

                item.Cuts.Add(cut);

                //Corrective 1
                if (item.NextFront != null)
                {
                    var nextf = item.NextFront;
                    var zo = nextf.Z.RelTo(cut) - (selectedFront.Z.RelTo(cut) + selectedFront.L.RelTo(cut));
                    cut.Z.AssignFormula(nextf.Z.RelTo(cut) - zo / 2 - cut.L.RelTo(null) / 2 + matChannel.OffsetZ);
                }
                else
                {
                    //Correcitve 2
                    var zsel = item.SelectedElement.Z.Value + item.SelectedElement.L.Value;
                    var zlast = item.FirstNonNullNodeToCut.Z.Value + item.FirstNonNullNodeToCut.L.Value;
                    if (Math.Abs(zlast - zsel) > item.SelectedElement.L.Value / 2)
                    {
                        // A HorElement found for an earlier node of the same item is reused.
                        // Otherwise GetNearestHorZ picks one, and it is stored so that UpdateTops
                        // treats it as the top.
                        var hor = item.HorElement != null ? item.HorElement : GetNearestHorZ(item.SelectedElement, n => n.Z.Value + n.L.Value, mac.NodeData, n => n.Z.Value);

                        if (hor != null)
                        {
                            item.HorElement = hor;
                            hor.SetParametersParent();
                            // The cut's upper end, Z + L, is set flush with the element's Z + T,
                            // then shifted by OffsetZ.
                            cut.Z.AssignFormula(hor.Z[cut] + hor.T[cut] - cut.L[null] + matChannel.OffsetZ);
                        }
                    }
                }

                //Round the cut edge if necessary.
                if (matChannel.CuttingRadius > 0)
                {
                    var round = new Round3DNode(LangSupp.MTpro.LoadString("Round3D", "Zaokrožitev 3D"));
                    // The edge list given to the rounding differs between topmost and lower
                    // channels.
                    round.Edges.Value = TopmostFront ? "9" : "9#11";
                    round.Rad.Value = matChannel.CuttingRadius;
                    cut.Nodes.Add(round, false);
                }
            }

        }

        /// <summary>
        /// Gets nearest active horizontal element by z.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="nodeZCalc"></param>
        /// <param name="nodeData"></param>
        /// <param name="targetZCalc"></param>
        /// <returns></returns>
        private ElementNode GetNearestHorZ(ElementNode node, ZCalc nodeZCalc, NodeObject nodeData, ZCalc targetZCalc)
        {
            // Candidates are active elements of type MiddleBottom with a non-zero Eid. When there
            // are none, null is returned and the caller keeps its earlier Z formula.
            ElementTypes[] types = new ElementTypes[] { ElementTypes.MiddleBottom };
            var hors = nodeData.Filter<ElementNode>
                (n => n.Act.ValueBool && n.Eid != 0 && (types == null || types.Contains(n.Type)));

            if (hors.Count == 0)
                return null;

            double ncz = nodeZCalc(node);
            ElementNode mind = null;
            double minz = Double.MaxValue;
            foreach (var hor in hors)
            {
                double ocz = targetZCalc(hor);
                var length = Math.Abs(ncz - ocz);
                // The strict comparison keeps the first of equally near candidates. Example: a
                // reference of 700 with candidates at 690 and 1400 picks the one at 690.
                if (length < minz)
                {
                    minz = length;
                    mind = hor;
                }
            }
            return mind;
        }

        private void AddCuttingVer()
        {
            foreach (var item in items)
            {
                CutElementVer(item);
            }
        }

        /// <summary>
        /// Cuts a strip SideOffsetFront wide over the full L of the selected side, with the side's
        /// T and Ks, placed at the side's Y minus W. The cut is stored in item.Cuts so that
        /// GetBestCutNode can place the channel from it.
        /// </summary>
        private void CutElementVer(MacroItem item)
        {
            var selectedSide = item.SelectedElement;

            if (selectedSide == null)
                return;
            selectedSide.SetParametersParent();
            var op = (OperationNode)selectedSide.Nodes.Add(new OperationNode(Operations.Subtract), false);
            var complex = new ComplexNode(LangSupp.MTpro.LoadString("NodeName.Channel", "Kanal"));

            selectedSide.Nodes.Add(op, false);
            op.Nodes.Add(complex, false);
            selectedSide.Parameters["Vis"].Changed = true;

            var cut = complex.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
            cut.SetParametersParent();
            cut.T.AssignFormula(selectedSide.T.RelTo(cut));
            cut.L.AssignFormula(selectedSide.L.RelTo(cut));
            cut.W.Value = matChannel.SideOffsetFront;

            cut.Ks.AssignFormula(selectedSide.Ks.RelTo(cut));
            cut.X.AssignFormula(selectedSide.X.RelTo(cut));
            cut.Y.AssignFormula(selectedSide.Y.RelTo(cut) - selectedSide.W.RelTo(cut) + cut.W.RelTo(null));
            cut.Z.AssignFormula(selectedSide.Z.RelTo(cut) + selectedSide.L.RelTo(cut) - cut.L.RelTo(null));

            item.Cuts.Add(cut);
        }

        private void UpdateTops()
        {
            // Tops are adjusted once per macro id. An id whose UpdateTops(item) returns false is
            // removed again, so a later item of the same macro can try.
            var updated = new List<uint>();
            foreach (var item in items)
            {
                if (!updated.Contains(item.Mac.id))
                {
                    updated.Add(item.Mac.id);
                    if (!UpdateTops(item))
                        updated.Remove(item.Mac.id);
                }
            }
        }

        /// <summary>
        /// A macro counts as a corner when the dominant axis of any left side's normal differs from
        /// that of any right side.
        /// </summary>
        private static bool IsCornerPosition(MTproMacro mac)
        {
            //Corner pos?
            var fronts = mac.NodeData.GetElements(ElementTypes.SideLeft);
            var sides = mac.NodeData.GetElements(ElementTypes.SideRight);
            foreach (var front in fronts)
            {
                int axf = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(front.GetManualyComputedEcs().VectorZ);
                foreach (var side in sides)
                {
                    int axs = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(side.GetManualyComputedEcs().VectorZ);
                    if (axf != axs)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless TopmostFront is set. It prefers the HorElement found in
        /// CutElementHor over the macro's first Top element. Corner macros get cuts in that
        /// element; other macros have it narrowed or shifted by CuttingWidth.
        /// </summary>
        private bool UpdateTops(MacroItem item)
        {
            if (!TopmostFront)
                return false;

            //Top level position.
            var tops = item.Mac.NodeData.GetElements(ElementTypes.Top);
            if (tops.Count == 0 && item.HorElement == null)
                return false;

            var top = item.HorElement != null ? item.HorElement : tops[0];

            bool corner = IsCornerPosition(item.Mac);
            if (corner)
            {
                // A corner macro with no node to cut on either side is reported as not updated.
                if (item.LeftNodeToCut == null && item.RightNodeToCut == null)
                    return false;
                CutCornerTop(top, item.SelectedElement, item.LeftNodeToCut);
                CutCornerTop(top, item.SelectedElement, item.RightNodeToCut);
            }
            else
            {
                // Example: with CuttingWidth 20, a top whose W is 560 gets "-20" appended to its W
                // formula. At W 150 or less, only a top with Ks 1 changes, and it has "+20"
                // appended to its Y formula instead.
                if (top.W.Value > 150)
                    top.W.Formula += "-" + matChannel.CuttingWidth.FormatUni();
                else
                {
                    if (top.Ks.Value == 1)
                        top.Y.Formula += "+" + matChannel.CuttingWidth.FormatUni();
                }

                if (matChannel.ConectorType == HandleProfileConnectorTypes.Metalic)
                {
                    // For Metalic connectors, TopOffsetFront goes into the parent's OSS parameter.
                    // Any exception there is ignored, so the rest of the update still completes.
                    try
                    {
                        top.Parent.Parameters["OSS"].Value = matChannel.TopOffsetFront;
                    }
                    catch { }
                }
            }
            return true;
        }

        /// <summary>
        /// Cut top position for corners.
        /// </summary>
        /// <param name="top"></param>
        /// <param name="front"></param>
        /// <param name="side"></param>
        private void CutCornerTop(ElementNode top, ElementNode front, ElementNode side)
        {
            if (side == null)
                return;
            top.SetParametersParent();
            var op = (OperationNode)top.Nodes.Add(new OperationNode(Operations.Subtract), false);
            top.Nodes.Add(op, false);
            top.Parameters["Vis"].Changed = true;

            // The offset is ZRK from the nearest parent of the front that has that parameter, plus
            // CuttingWidth, taken along the side's Y axis after a rotation about Z by minus the
            // macro's Phi. Example: ZRK 30 and CuttingWidth 20 move the cut 50 from the front.
            var complex = front.GetParent<ComplexNode>(p => p.Parameters.Contains("ZRK"));
            var add = ((complex.Parameters["ZRK"] as ParFloat).Value + matChannel.CuttingWidth);
            //Calculate cut offset.
            var dir = side.GetManualyComputedEcs().VectorY;
            var zrot = new CMat44();
            zrot.RotateAxisZ(-top.Root.MTproMac.Phi);
            dir = zrot * dir;
            var move = dir * add;

            //Create cut.
            CuboidNode cut = op.Nodes.Add(new CuboidNode(LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez")), false) as CuboidNode;
            cut.SetParametersParent();
            cut.X.AssignFormula(front.X.RelTo(cut) + move.x);
            cut.Y.AssignFormula(front.Y.RelTo(cut) + move.y);
            cut.Z.AssignFormula(top.Z.RelTo(cut));
            cut.L.AssignFormula(front.L.RelTo(cut));
            cut.W.AssignFormula(front.W.RelTo(cut));
            cut.T.Value = matChannel.CuttingWidth;
            cut.Ks.AssignFormula(front.Ks.RelTo(cut));
        }

        /// <summary>
        /// Builds a ProfilNode for elemKey and matKey and returns null when SetPpt fails. Ks is 2
        /// for horizontal channels and 4 otherwise; ElementProperties carries matKey with quantity
        /// 1.
        /// </summary>
        private static ProfilNode CreateProfil(string elemKey, string matKey, string name, double l, ChannelOrientation orientation)
        {
            ProfilNode prof = new ProfilNode(name);
            prof.Elem.Value = elemKey;
            prof.Mat.Value = matKey;
            prof.Elem.Changed = false;
            if (!prof.SetPpt(true))
                return null;
            prof.L.Value = l;
            prof.Ks.Value = orientation == ChannelOrientation.Horizontal ? 2 : 4;
            prof.Type = ElementTypes.HandleChannel;
            prof.SetWT();

            prof.ElementProperties = new Element(elemKey, new ExtraMaterialList(), new EinfoCncSettingList());
            prof.ElementProperties.Mat1_key = matKey;
            prof.ElementProperties.Mat1_qty = 1;

            return prof;
        }

        /// <summary>
        /// Computes the channel length and builds either a kanal complex holding a ProfilNode, or a
        /// kanal taken from an mtsx macro. It places the result from GetBestCutNode's cut, adds
        /// connectors, appends it to the first item's macro and checks corner extensions.
        /// </summary>
        private bool CreateProfile(bool cutLeft, bool cutRight)
        {
            double length = 0;
            Parameter addExtraLengthToWidth = null;

            LeftSide = false;
            ElementNode w;
            if (ChannelOrientation == ChannelOrientation.Horizontal)
            {
                var mfs = items[0];
                var mac1 = items[0].Mac;
                var lfs = items[items.Count - 1];
                var mac2 = items[items.Count - 1].Mac;

                // For horizontal channels the ends are the first item's LeftNodeToCut and the last
                // item's RightNodeToCut, or the selected fronts when those are absent. cl and rcl
                // make GetMaxDistance measure a node end by T along its Z axis rather than by W
                // along its Y axis.
                w = mfs.LeftNodeToCut;
                var cl = w != null;
                if (w == null)
                    w = items[0].SelectedElement;

                var w1 = lfs.RightNodeToCut;
                var rcl = w1 != null;
                if (w1 == null)
                    w1 = items[items.Count - 1].SelectedElement;

                length = GetMaxDistance(mfs.SelectedElement, w, cl, lfs.SelectedElement, w1, rcl);
            }
            else if (ChannelOrientation == ChannelOrientation.Vertical)
            {
                //Vertical
                length = 0;
                foreach (var front in items)
                {
                    length += front.SelectedElement.L.Value;
                }
                w = items[0].SelectedElement;
                if (items.Count == 1)
                    addExtraLengthToWidth = w.L;
            }
            else
            {
                return false;
            }

            //Create new profile and movining operation for whole height.
            var mitems = items[0];
            var mac = mitems.Mac;
            ComplexNode fronts = (mac.NodeData as ComplexNode).AddCommonNode(CommonNodeNames.Fronts);
            w.SetParametersParent();
            // btc is the cut that the kanal and profile Y and Z follow, so the cuts must already
            // exist in item.Cuts.
            var btc = GetBestCutNode(mitems);

            double x, xo;
            if (string.IsNullOrEmpty(mtsxName))
            {
                //Not on mtsx.

                if (addExtraLengthToWidth == null)
                {
                    // For each uncut end that still has a node, the left end node's T is taken off
                    // the length. Example: 1200 with both ends uncut and T 18 gives 1164.
                    if (!cutLeft && items[0].LeftNodeToCut != null)
                        length -= w.T.Value;
                    if (!cutRight && items[items.Count - 1].RightNodeToCut != null)
                        length -= w.T.Value;
                }
                prof = CreateProfil(elemKey, matChannel.Key, LangSupp.MTpro.LoadString("NodeName.HandleProfile", "ProfilRočaja"), length, ChannelOrientation);
                if (prof == null)
                    return false;
                kanal = new ComplexNode(LangSupp.MTpro.LoadString("NodeName.Channel", "Kanal"));
                kanal.Type = ComplexTypes.HandleChannel;
                fronts.Nodes.Add(kanal, false);
                kanal.Y.AssignFormula(btc.Y.RelTo(kanal));
                kanal.Z.AssignFormula(btc.Z.RelTo(kanal));
                kanal.W.Value = length;
                kanal.D.Value = matChannel.CuttingWidth;
                kanal.H.Value = matChannel.CuttingHeight;

                kanal.Nodes.Add(prof, false);

                prof.X.AssignFormula(w.X.RelTo(prof));
                prof.Y.AssignFormula(btc.Y.RelTo(prof));
                prof.Z.AssignFormula(btc.Z.RelTo(prof));



                // When the left end is not cut, the profile also starts after that node's T.
                if (!cutLeft && items[0].LeftNodeToCut != null)
                    prof.X.AssignFormula(prof.X.WrapFormula() + w.T.RelTo(prof));
                if (addExtraLengthToWidth != null)
                {
                    prof.L.AssignFormula(addExtraLengthToWidth.RelTo(prof));
                    if (!cutLeft && items[0].LeftNodeToCut != null)
                        prof.L.AssignFormula(prof.L.WrapFormula() - w.T.RelTo(prof));
                    if (!cutRight && items[items.Count - 1].RightNodeToCut != null)
                        prof.L.AssignFormula(prof.L.WrapFormula() - w.T.RelTo(prof));
                }

                //Shift, if vertical and fit to hor.
                if (ChannelOrientation == ChannelOrientation.Vertical)
                {
                    LeftSide = items[0].SelectedElement.Type == ElementTypes.SideLeft;
                    if (matChannel.CuttingHeight2 == 0 && LeftSide)
                    {
                        prof.Mir1.Value = 1;
                    }

                    xo = 0;

                    // Example: VerticalTop with side T 18 and CuttingHeight 20 gives xo −2, so
                    // CuttingHeight2 grows by 4 and xo becomes 0. VerticalMiddle with T 18,
                    // profile W 30 and CuttingHeight2 10 gives xo 18 − 10 = 8.
                    if (matChannel.Type == HandleProfileTypes.VerticalMiddle)
                        xo =
                            items[0].SelectedElement.T.Value
                            - (prof.W.Value.Round(1) - matChannel.CuttingHeight2) / 2;
                    else if (matChannel.Type == HandleProfileTypes.VerticalTop)
                            xo =
                            items[0].SelectedElement.T.Value
                            - (matChannel.CuttingHeight);

                    if (xo < 0)
                    {
                        matChannel.CuttingHeight2 -= 2 * xo;
                        xo = 0;
                    }

                    if (LeftSide)
                    {
                        // On a left side the profile's far edge is aligned with the side's X + T
                        // and pulled back by xo. On other sides a non-zero xo is appended to X.
                        prof.X.AssignFormula(w.X[prof] + w.T[prof] - prof.W[null] - xo);
                    }
                    else
                    {
                        if (xo != 0)
                            prof.X.AppendFormula(Formulizer.Of(xo));
                    }
                }

                // OffsetProfilZ is applied to horizontal channels only.
                if (matChannel.OffsetProfilZ != 0 && ChannelOrientation != ChannelOrientation.Vertical)
                    prof.Z.Formula += "+(" + matChannel.OffsetProfilZ.FormatUni() + ")";

                //-T - profile lock on cut line.
                x = (ChannelOrientation == ChannelOrientation.Vertical) ? matChannel.SideOffsetFront : matChannel.CuttingWidth;
                prof.Y.Formula += "-" + x.FormatUni() + "+[T]";
                prof.Y.Formula += "+(" + matChannel.OffsetProfilY.FormatUni() + ")";
                AddChannelConnectors(prof, false);
                // kanal goes into the first item's macro, so a single macro owns the channel even
                // when the items span several macros.
                mac.Append(kanal, null, false, false);
            }
            else
            {
                //Mtsx.
                var macro = Mtsx.Create(mtsxName);
                if (macro == null)
                    return false;
                if (!Construction.SetMaterials(macro))
                    return false;
                kanal = macro.NodeData as ComplexNode;
                kanal.Type = ComplexTypes.HandleChannel;
                fronts.Nodes.Add(kanal, false);

                //Mtsx
                if (!cutLeft && items[0].LeftNodeToCut != null)
                    length -= w.T.Value;
                if (!cutRight && items[items.Count - 1].RightNodeToCut != null)
                    length -= w.T.Value;

                if (!cutLeft && items[0].LeftNodeToCut != null)
                    kanal.X.AssignFormula(w.X.RelTo(kanal) + w.T.RelTo(kanal));
                else
                    kanal.X.AssignFormula(w.X.RelTo(kanal));

                kanal.Y.AssignFormula(btc.Y.RelTo(kanal));
                kanal.Z.AssignFormula(btc.Z.RelTo(kanal));
                kanal.W.Value = length;
                kanal.D.Value = matChannel.CuttingWidth;
                kanal.H.Value = matChannel.CuttingHeight;

                //Mtsx.
                AddChannelConnectors(kanal.Nodes[0], true);

                mac.Append(kanal, null, false, false);
            }
            // Runs on both paths with whatever the prof field holds.
            CheckForExtension(mac, prof);

            return true;
        }

        /// <summary>
        /// Builds a CuboidNode with the profile's current numeric values and parent, so its
        /// transformed object and coordinate system can be computed as a plain cuboid.
        /// CheckForExtension and ExtendProfilFor use it for boxes and axes.
        /// </summary>
        private CuboidNode Simplify(ProfilNode prof)
        {
            return new CuboidNode()
            {
                Parent = prof.Parent,
                X = { Value = prof.X.Value },
                Y = { Value = prof.Y.Value },
                Z = { Value = prof.Z.Value },
                Rx = { Value = prof.Rx.Value },
                Ry = { Value = prof.Ry.Value },
                Rz = { Value = prof.Rz.Value },
                L = { Value = prof.L.Value },
                W = { Value = prof.W.Value },
                T = { Value = prof.T.Value },
                Ks = { Value = prof.Ks.Value },
            };
        }

        /// <summary>
        /// For the corner macros among the items, finds profiles in the macros of an MTproMacroList
        /// whose box meets the box of that macro's active Top elements. Each such profile is
        /// extended together with addedProfil to their intersection.
        /// </summary>
        private void CheckForExtension(MTproMacro profMac, ProfilNode addedProfil)
        {
            //Corner pos for current mac.
            var macs = items.Where(item => IsCornerPosition(item.Mac)).Select(item => item.Mac).ToList();
            if (macs.Count == 0)
                return;

            //Collect boxes.
            MTproMacroList macList = new MTproMacroList(true, true, false);

            foreach (var mac in macs)
            {
                var tops = mac.NodeData.Filter<ElementNode>(node => node.Type == ElementTypes.Top && node.Act.ValueBool, NodeObject.FilterOption.StopDepthOnMatch);
                if (tops.Count == 0)
                    continue;

                //Collect profiles.
                List<ProfilNode> profs = new List<ProfilNode>();
                foreach (var mac2 in macList)
                {
                    var imac2 = mac2;
                    // The cached MTproMacro is used when present, so the profile nodes found are
                    // the objects this command already edits. pn.MTproMac is set so that
                    // ExtendProfilFor can redraw the matching profile's macro.
                    if (macroCache.ContainsKey(mac2.id))
                        imac2 = macroCache[mac2.id];

                    profs.AddRange(imac2.NodeData.Filter<ProfilNode>(
                        pn => {
                            // The newly added profile is excluded so it is not matched against
                            // itself.
                            if (mac2.id == profMac.id && pn == addedProfil)
                                return false;
                            pn.MTproMac = imac2;
                            return true;
                        }, NodeObject.FilterOption.StopDepthOnMatch).ToList());
                }

                if (profs.Count == 0)
                    return;

                // One box grown over all active tops of the macro.
                Box3 topBox = new Box3();
                foreach (var top in tops)
                {
                    topBox.update(Box3.FromAfd(top.GetTransformedMegacadObject().ToAdf(), true));
                }

                foreach (var prof in profs)
                {
                    var profBox = Box3.FromAfd(Simplify(prof).GetTransformedMegacadObject().ToAdf(), true);
                    if (topBox.intersects(profBox))
                    {
                        //Do extend this prof.
                        ExtendProfilFor(tops, addedProfil, prof);
                    }
                }
            }
        }

        private void ExtendProfilFor(List<ElementNode> tops, ProfilNode addedProfil, ProfilNode matchingProfil)
        {
            //Find intersection on x axis.
            var ecs1 = Simplify(addedProfil).GetManualyComputedEcs();
            var ecs2 = Simplify(matchingProfil).GetManualyComputedEcs();
            // Each profile's X axis becomes a segment reaching 10000 each way from its origin, and
            // the two segments are intersected in 2D, so z is ignored.
            CPoint3D x1 = (ecs1.Origin.ToVector3D() - (ecs1.VectorX * 10000)).ToPoint3D();
            CPoint3D x2 = (ecs1.Origin.ToVector3D() + (ecs1.VectorX * 10000)).ToPoint3D();
            CPoint3D y1 = (ecs2.Origin.ToVector3D() - (ecs2.VectorX * 10000)).ToPoint3D();
            CPoint3D y2 = (ecs2.Origin.ToVector3D() + (ecs2.VectorX * 10000)).ToPoint3D();

            var ints = Utils.LineLineIntersection(x1.ToPoint2D(), x2.ToPoint2D(), y1.ToPoint2D(), y2.ToPoint2D());

            // When there is no result or the point is NaN, both profiles stay unchanged and no
            // operation is added.
            if (ints == null || Double.IsNaN(ints.a.x))
                return;

            var point = ints.a;

            //Do edit.
            //Cut at top level.
            var top = tops[0];
            var op = (OperationNode)top.Nodes.Add(new OperationNode(Operations.Subtract), false);

            //Extend to intersection.
            top.GetManualyComputedEcs();

            bool w1;
            bool doMiter = MITER;
            double offl = doMiter ? 0 : OFFL;
            // w1 and w2 record whether ExtendProfil moved the start of each profile, which tells
            // ApplyProfileMiter at which end to place its cut.
            var d1 = ExtendProfil(ecs1, addedProfil, point, offl, out w1);
            bool w2;
            var d2 = ExtendProfil(ecs2, matchingProfil, point, offl, out w2);

            //Usage of the added channel part!
            CuboidNode cut = Simplify(addedProfil.Root == top.Root ? addedProfil : matchingProfil);
            cut.Name = LangSupp.MTpro.LoadString("NodeName.Cutting", "Izrez");
            cut.X.Value -= offl;
            cut.L.Value += offl;
            cut.T.Value = 200;
            op.Nodes.Add(cut, false);

            if (doMiter)
            {
                // v1 and v2 point from the intersection toward each profile's origin. Their
                // normalized sum is the bisector of the corner, and each profile is cut at the
                // negated angle between that bisector and its X axis. Example: profiles meeting at
                // a right angle give 45 degrees.
                CVector2D v1 = (ecs1.Origin.ToPoint2D() - point).CreateUnitVector();
                CVector2D v2 = (ecs2.Origin.ToPoint2D() - point).CreateUnitVector();
                CVector2D miterd = (v1 + v2).CreateUnitVector();

                var cc1 = Simplify(addedProfil).GetManualyComputedEcs();
                var cc2 = Simplify(matchingProfil).GetManualyComputedEcs();
                // These are exact vector comparisons. A profile whose X axis equals the vector
                // toward its own origin gets cut side 0, and any other gets side 1.
                bool inv1 = cc1.VectorX.ToVector2D() == v1;
                bool inv2 = cc2.VectorX.ToVector2D() == v2;
                double ang1 = miterd.AngleDegTo(cc1.VectorX.ToVector2D());
                double ang2 = miterd.AngleDegTo(cc2.VectorX.ToVector2D());
                ApplyProfileMiter(addedProfil, w1, -ang1, inv1 ? 0 : 1);
                ApplyProfileMiter(matchingProfil, w2, -ang2, inv2 ? 0 : 1);
            }
            else
            {
                // Without a miter, a macro created by AddElementFunc is attached to the profile in
                // the top's root, placed at that profile's X minus offl.
                FormAddElementProperties fprops = new FormAddElementProperties();
                fprops.MatKey = null;
                string name = "plasticni_namenski_artikel";
                var macro = AddElementFunc.CreateMacro(fprops, name);
                macro.SetParametersParent();
                var profX = addedProfil.Root == top.Root ? addedProfil : matchingProfil;
                profX.SetParametersParent();
                profX.Nodes.Add(macro, false);
                macro.X.AssignFormula(profX.X.RelTo(macro) - offl);
                macro.Y.AssignFormula(profX.Y.RelTo(macro));
                macro.Z.AssignFormula(profX.Z.RelTo(macro));
            }

            matchingProfil.MTproMac.Redraw(false);
        }

        private void ApplyProfileMiter(ProfilNode prof, bool wasTranslated, double angDeg, int side)
        {
            prof.SetParametersParent();
            //Prepare cut node for miter cutting.
            //Profiles that were translated during the extension process
            //need different cut node movement than those that weren't translated.
            var cut = new CutNode();
            cut.SetParametersParent();
            prof.Nodes.Add(cut, false);
            // OffX and OffY are formulas that follow the profile, while OffZ takes the current Z
            // value. RotX 90 and RotZ angDeg set the cut's rotation.
            if (wasTranslated)
                cut.OffX.AssignFormula(prof.X.RelTo(cut));
            else
                cut.OffX.AssignFormula(prof.X.RelTo(cut) + prof.L.RelTo(cut));

            cut.OffY.AssignFormula(prof.Y.RelTo(cut));
            cut.OffZ.Value = prof.Z.Value;
            cut.Side.Value = side;

            cut.RotX.Value = 90;
            cut.RotY.Value = 0.0;
            cut.RotZ.Value = angDeg;
        }

        /// <summary>
        /// Extend profil to intersection point. Returns extended L.
        /// </summary>
        /// <param name="prof"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        private double ExtendProfil(CMat44 profEcs, ProfilNode prof, CPoint2D x, double offL, out bool wasTranslated)
        {
            // Example: the origin is 1000 from the intersection and L is 800, so d1 is 200 and L
            // grows to 1000 minus offL. With the origin 500 away and L 800, d1 is negative. In
            // that case d1 becomes 500, L grows by 500 minus offL, and X moves back by 500 minus
            // offL.
            var d1 = profEcs.Origin.ToPoint2D().DistanceToPoint(x) - prof.L.Value;
            if (d1 < 0)
            {
                //Reverse "translate"
                d1 = profEcs.Origin.ToPoint2D().DistanceToPoint(x);
                prof.L.Value += d1 - offL;
                prof.X.AssignFormula(prof.X.WrapFormula() - d1 + offL);
                // The X value is shifted as well as its formula, so later reads of X.Value in this
                // command see the moved position.
                prof.X.Value += -d1 + offL;
                wasTranslated = true;
            }
            else
            {
                prof.L.Value += d1 - offL;
                wasTranslated = false;
            }
            return d1;
        }

        /// <summary>
        /// Adds two points for the node: its origin, and a point T along its Z axis or W along its
        /// Y axis.
        /// </summary>
        private void GetPosition(ElementNode node, bool T, List<CPoint3D> pts)
        {
            var ecs3 = node.GetManualyComputedEcs();
            pts.Add(ecs3.Origin.Clone());
            var pt2 = ecs3.Origin + (T ? (ecs3.VectorZ * node.T.Value) : (ecs3.VectorY * node.W.Value));
            pts.Add(pt2);
        }

        /// <summary>
        /// Returns the largest spread along direction among the eight points of both selected
        /// fronts and both end nodes. Example: values 0, 18, 582, 600, 600, 1182, 1182 and 1200
        /// along direction give 1200.
        /// </summary>
        private double GetMaxDistance(ElementNode selectedElement1, ElementNode first, bool tL, ElementNode selectedElement2, ElementNode last, bool tR)
        {
            List<CPoint3D> pts = new List<CPoint3D>();
            GetPosition(selectedElement1, false, pts);
            GetPosition(first, tL, pts);
            GetPosition(selectedElement2, false, pts);
            GetPosition(last, tR, pts);

            double max = Double.MinValue;
            for (int i1 = 0; i1 < pts.Count; i1++)
            {
                var x1 = direction % pts[i1].ToVector3D();

                for (int i2 = i1 + 1; i2 < pts.Count; i2++)
                {
                    var x2 = direction % pts[i2].ToVector3D();
                    var dist = Math.Abs(x2 - x1);
                    max = Math.Max(max, dist);
                }
            }
            return max;
        }

        /// <summary>
        /// Cuts from every item of the same macro are searched; a cut on a left side returns at once,
        /// otherwise a right side's cut is preferred over any other.
        /// </summary>
        private CuboidNode GetBestCutNode(MacroItem item)
        {
            var cuts = new List<CuboidNode>();
            foreach (var it in items)
            {
                if (it.Mac.id == item.Mac.id)
                    cuts.AddRange(it.Cuts);
            }
            CuboidNode side = null, default_ = null;
            foreach (var cut in cuts)
            {
                // The nearest ElementNode parent of a cut decides its rank. Cuts without such a
                // parent are skipped, and null is returned when none qualifies.
                var freont = cut.GetParent<ElementNode>(p => true);
                if (freont != null)
                {
                    switch (freont.Type)
                    {
                        case ElementTypes.SideLeft:
                            return cut;
                        case ElementTypes.SideRight:
                            side = cut;
                            break;
                        default:
                            default_ = cut;
                            break;
                    }
                }
            }
            return side ?? default_;
        }

        private void AddChannelConnectors(NodeObject prof, bool isMtsx)
        {
            // Top connectors are skipped when no item's macro has a Top element.
            if (matChannel != null && matChannel.ConectorType == HandleProfileConnectorTypes.Top && AllMacrosWithoutTop())
                return;
            // With perMacro set, Metalic connectors go through AddChannelConnectorsPerMacro, and
            // the list placement below serves the other connector types.
            bool perMacro = true;

            if (perMacro && matChannel != null && matChannel.ConectorType == HandleProfileConnectorTypes.Metalic)
            {
                AddChannelConnectorsPerMacro(prof as ElementNode, isMtsx);
                return;
            }
            //Add connectors.
            var connItem = CreateChannelConnector();
            if (connItem == null)
                return;
            List<ElementNode> nodes = new List<ElementNode>();
            foreach (var item in items)
            {
                if (item.LeftNodeToCut != null)
                    nodes.Add(item.LeftNodeToCut);
            }

            // Positions are measured along direction from the first left node. Example: left nodes
            // at 0 and 600 along direction, nf X 0 and T 18, and no dispo give connectors at 18 +
            // 80 = 98 and at 618 for a non-Metalic type.
            var nf = nodes[0];
            var offc = 80;
            var pextraconn = items[items.Count - 1].RightNodeToCut;
            var popos = nf.GetManualyComputedEcs().Origin.ToVector3D();

            //Disparity offset
            double dispo = 0;
            // When the profile sits in another macro than the first left node, dispo adds the
            // difference of the two macro positions along direction.
            if (prof.Root != nf.Root)
                dispo = direction % nf.Root.MTproMac.Position.ToVector3D() - direction % prof.Root.MTproMac.Position.ToVector3D();

            var popp = direction % popos;
            for (int i = 0; i < nodes.Count; i++)
            {
                var zdir = direction % nodes[i].GetManualyComputedEcs().Origin.ToVector3D() - popp;
                connItem = prof.Nodes.Add(connItem.Clone(), false) as MacroNode;
                connItem.X.Value = nf.X.Value + (nf.T.Value) + dispo + zdir;
                if (i == 0 && matChannel.ConectorType != HandleProfileConnectorTypes.Metalic)
                    connItem.X.Value += offc;
            }
            if (pextraconn != null)
            {
                var zdir = direction % pextraconn.GetManualyComputedEcs().Origin.ToVector3D() - popp;
                connItem = prof.Nodes.Add(connItem.Clone(), false) as MacroNode;
                // The extra connector at the last right node sits before that node's T.
                // Non-Metalic types are moved 160 further in, and Metalic ones get Ry 180.
                // Example: a right node at 1200 with T 18 and nf at 18 gives 1200 − 160 = 1040.
                connItem.X.Value = nf.X.Value + (nf.T.Value) + dispo + zdir - pextraconn.T.Value;
                if (matChannel.ConectorType != HandleProfileConnectorTypes.Metalic)
                    connItem.X.Value -= (2 * offc);
                if (matChannel.ConectorType == HandleProfileConnectorTypes.Metalic)
                    connItem.Ry.Value = 180;
            }
        }

        /// <summary>
        /// Places one connector at each item's left node and one more at the last item's right
        /// node. Each is bound by formulas to that item's first cut; items without a node or cuts
        /// are skipped.
        /// </summary>
        private void AddChannelConnectorsPerMacro(ElementNode prof, bool isMtsx)
        {
            var connItem = CreateChannelConnector();
            if (connItem == null) return;

            foreach (var item in items)
            {
                BindConnectorToCut(item, prof, connItem, true, isMtsx);
            }
            BindConnectorToCut(items[items.Count - 1], prof, connItem, false, isMtsx);
        }

        private void BindConnectorToCut(MacroItem mi, ElementNode prof, MacroNode pritrdilec, bool left, bool isMtsx)
        {
            ElementNode nf = left ? mi.LeftNodeToCut : mi.RightNodeToCut;

            if (nf == null || mi.Cuts == null || mi.Cuts.Count == 0)
                return;
            // pro is the profile's parent complex; its H sets the connector height when
            // OffsetConnH is 0.
            ComplexNode pro = prof.Parent as ComplexNode;
            nf.SetParametersParent();
            var pr = nf.Nodes.Add(pritrdilec.Clone(), false) as MacroNode;
            pr.SetParametersParent();

            if (nf.Type == ElementTypes.SideLeft)
            {
                // On a SideLeft the connector starts after the node's T; other nodes use their X
                // directly.
                pr.X.AssignFormula(nf.X[pr] + nf.T[pr]);
            }
            else
            {
                pr.X.AssignFormula(nf.X[pr]);
            }

            CuboidNode cutNode = mi.Cuts[0];
            cutNode.SetParametersParent();

            double off = ChannelOrientation == ChannelOrientation.Vertical ? matChannel.SideOffsetFront : matChannel.CuttingWidth;
            //Y
            if (isMtsx)
                //Verticalni pritrdilec is in channel.
                pr.Y.AssignFormula(cutNode.Y[pr]);
            else
                //Verticalni pritrdilec is outside the channel.
                pr.Y.AssignFormula(cutNode.Y[pr] - off + prof.T.Value + matChannel.OffsetProfilY);

            // Example: a pro H of 30 gives the cut's Z plus 15; a non-zero OffsetConnH replaces
            // that half-height.
            if (matChannel.OffsetConnH == 0)
                pr.Z.AssignFormula(cutNode.Z[pr] + pro.H.Value / 2);
            else
                pr.Z.AssignFormula(cutNode.Z[pr] + matChannel.OffsetConnH);

            if (!left)
                pr.Ry.Value = 180.0;
        }

        /// <summary>
        /// True when none of the items' macros has a Top element, which includes an empty items
        /// list.
        /// </summary>
        private bool AllMacrosWithoutTop()
        {
            foreach (var item in items)
            {
                var tops = item.Mac.NodeData.GetElements(MelbeMex.ElementTypes.Top);
                if (tops.Count > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a connector template that callers clone for each placement. It returns null when
        /// the material names no connector, when the channel is not horizontal, or when the macro
        /// cannot be created.
        /// </summary>
        private MacroNode CreateChannelConnector()
        {
            if (string.IsNullOrEmpty(matChannel.MatConnector))
                return null;
            if (ChannelOrientation != ChannelOrientation.Horizontal)
                return null;

            FormAddElementProperties fconn = new FormAddElementProperties();
            fconn.MatKey = matChannel.MatConnector;
            string lblPritrdilec = LangSupp.Data.LoadString("FormMaterials.lblHandleLinePritrdilec", "Pritrdilec:");
            // The loaded label with its last character removed becomes the macro name.
            MacroNode connItem = AddElementFunc.CreateMacro(fconn, lblPritrdilec.Remove(lblPritrdilec.Length - 1));
            if (connItem == null)
                return null;

            if (matChannel.ConectorType == HandleProfileConnectorTypes.Metalic)
                connItem.Rx.Value = -90;
            connItem.Y.Formula = "[.Y]";
            if (matChannel.OffsetConnH == 0)
                connItem.Z.Formula = "[..Z]+[..H]/2";
            else
                connItem.Z.Formula = "[..Z]+" + matChannel.OffsetConnH.FormatUni();
            return connItem;
        }

        /// <summary>
        /// Repeats selection and processing until an empty selection ends the loop. Each round uses
        /// a new HandleChannel, so no state of this class carries over between rounds.
        /// </summary>
        public static void Execute()
        {
            while (true)
            {
                Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.HandleChannel.SelFronts", "Ročaj v kanalu - Izberi fronte"));
                EntityList elemList = new EntityList(MegaTypeFlags.Macro);
                elemList.SelectEntities();
                if (elemList.Items.Count == 0)
                    break;

                HandleChannel ht = new HandleChannel(elemList);
                ht.CollectItems();
                if (ht.ChannelOrientation == ChannelOrientation.Invalid)
                    MessageBox.Show(LangSupp.MTpro.LoadString("Msg.FrontInvalidType", "Izbrane fronte so neveljavnega tipa!"));
                else if (ht.ChannelOrientation == ChannelOrientation.Horizontal)
                    HandleHorizontal(ht);
                else if (ht.ChannelOrientation == ChannelOrientation.Vertical)
                    HandleVertical(ht);
            }
        }

        /// <summary>
        /// Checks side positions, then takes the material either from the caller or from
        /// PrepareMaterial. A DifferentX selection is split into groups handled recursively inside
        /// one undo step; otherwise the sides are cut and the profile is created, in its own undo
        /// step when savecount is true.
        /// </summary>
        private static bool HandleVertical(HandleChannel ht,
            MaterialHandleProfile matChannel = null,
            string elemKey = null,
            string mtsxName = null,
            bool createProfile = true,
            bool savecount = true)
        {
            List<DifferentXData> differentXDatas = new List<DifferentXData>();
            if (!ht.CheckSidesX(differentXDatas))
            {
                MessageBox.Show(LangSupp.MTpro.LoadString("Msg.SideSameX", "Izbrane stranice morajo imeti vse enak X!"));
                return false;
            }

            // Recursive calls pass the material of the outer call, so the lookup dialog appears
            // once.
            if (matChannel != null)
            {
                ht.matChannel = matChannel;
                ht.elemKey = elemKey;
                ht.mtsxName = mtsxName;
            }
            else if (!ht.PrepareMaterial())
                return false;

            ComplexNode kanal = null;

            if (differentXDatas.Count > 0)
            {
                var mchannel = ht.matChannel;
                var elKey = ht.elemKey;
                var mtsx = ht.mtsxName;
                // The providers read kanal when they are invoked, after the action below has set
                // it from the first group that produced a channel.
                UndoNode.IdProvider idi2 = new UndoNode.IdProvider(() => kanal.Root.MTproMac.id);
                UndoNode.KanalNodeProvider knp = new UndoNode.KanalNodeProvider(() => kanal);
                if (UndoNode.UndoHandleChannel(idi2, knp, undoNode =>
                {
                    double offs;
                    foreach (var differentX in differentXDatas)
                    {

                        offs = 0;
                        // Each group gets a new HandleChannel, so CollectItems recomputes origin
                        // and order for that group alone. Passing savecount false keeps the nested
                        // calls inside this undo step.
                        ht = new HandleChannel(differentX.EntitiesWithProfile);
                        ht.CollectItems();

                        var rv2 = HandleVertical(ht, mchannel, elKey, mtsx, true, false);
                        if (!rv2)
                            return false;
                        ht.Redraw();
                        if (kanal == null)
                            kanal = ht.GetKanal();

                        // The second group only receives cuts because createProfile is false, so
                        // its GetKanal stays null and kanal keeps the first group's node.
                        ht = new HandleChannel(differentX.EntitiesWithoutProfile);
                        ht.CollectItems();

                        var rv = HandleVertical(ht, mchannel, elKey, mtsx, false, false);
                        if (!rv)
                            return false;
                        ht.Redraw();
                        if (kanal == null)
                            kanal = ht.GetKanal();

                        // offs is read from CuttingHeight2 after both calls, and each item of the
                        // second group is shifted by it after TranslateAdjacentOnRight with the
                        // macro's width.
                        offs = mchannel.CuttingHeight2;

                        foreach (MacroItem item in ht.items)
                        {
                            double mw = item.Mac.BasicInfo.Width;
                            Edit.TranslateAdjacentOnRight(item.Mac, mw, mw, offs, false);
                            ElvoRix.MacMove.Move(item.Mac, offs, 0.0, 0.0, 0.0, true, true, false);
                        }
                    }
                    return true;
                }))
                    Megacad.Savecount();
                return true;
            }

            if (savecount)
            {
                UndoNode.IdProvider idi = new UndoNode.IdProvider(() => ht.GetKanal().Root.MTproMac.id);
                UndoNode.KanalNodeProvider knp = new UndoNode.KanalNodeProvider(() => ht.GetKanal());
                if (UndoNode.UndoHandleChannel(idi, knp, undoNode =>
                {
                    // AddCuttingVer must run before CreateProfile, because GetBestCutNode places
                    // the channel from the cuts it records.
                    ht.AddCuttingVer();
                    if (ht.CreateProfile(true, true))
                    {
                        ht.Redraw();

                        //Construction
                        bool MiddleMortise = ht.matChannel.Type == HandleProfileTypes.VerticalTop;
                        // For VerticalTop materials, Construction.AddPodvojitev is called on the
                        // side chosen by LeftSide, with the profile's W minus the side's T as
                        // offset, and its H is bound to the profile's L. Example: W 30 and T 18
                        // give 12.
                        if (MiddleMortise && ht.prof != null && ht.items.Count > 0 && ht.items[0].SelectedElement != null)
                        {
                            double leftofset = ht.prof.W.Value - ht.items[0].SelectedElement.T.Value;
                            bool MortiseAtLeft = ht.LeftSide;
                            bool MortiseAtRight = !MortiseAtLeft;
                            MTproMacro mac = ht.GetKanal().Root.MTproMac;
                            Construction.AddPodvojitev(mac, false, MortiseAtLeft, MortiseAtRight, leftofset, false, podvojitev =>
                            {
                                podvojitev.SetParametersParent();
                                ht.prof.SetParametersParent();
                                podvojitev.H.AssignFormula(ht.prof.L[podvojitev]);
                            });
                        }

                        return true;
                    }
                    return false;
                }))
                    Megacad.Savecount();
            }
            else
            {
                // The nested path without savecount adds cuts and creates the profile only when
                // createProfile is true.
                ht.AddCuttingVer();
                if (createProfile)
                    return ht.CreateProfile(true, true);
            }
            return true;
        }

        private static void HandleHorizontal(HandleChannel ht)
        {
            // CheckFronts must precede PrepareMaterial, because it sets TopmostFront, which
            // chooses the connector list.
            if (!ht.CheckFronts())
            {
                MessageBox.Show(LangSupp.MTpro.LoadString("Msg.FrontSameType", "Izbrane morajo biti fronte istega tipa!"));
                return;
            }

            if (!ht.PrepareMaterial())
                return;

            UndoNode.OnProcess op = null;

            using (FormHandleChannel frm = new FormHandleChannel())
            {
                // The dialog starts from TopmostFront and returns the Element key and whether each
                // end of the channel is cut.
                frm.TopPosition = ht.TopmostFront;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ht.elemKey = frm.Element;

                    UndoNode.IdProvider idi = new UndoNode.IdProvider(() => ht.GetKanal().Root.MTproMac.id);
                    UndoNode.KanalNodeProvider knp = new UndoNode.KanalNodeProvider(() => ht.GetKanal());
                    if (op == null)
                        op = undoNode =>
                        {
                            // Order matters: AddCuttingHor fills Cuts and HorElement, UpdateTops
                            // reads HorElement, and CreateProfile places the channel from those
                            // cuts.
                            ht.AddCuttingHor(frm.CutLeft, frm.CutRight);
                            ht.UpdateTops();
                            if (ht.CreateProfile(frm.CutLeft, frm.CutRight))
                            {
                                ht.Redraw();
                                return true;
                            }
                            return false;
                        };
                    if (UndoNode.UndoHandleChannel(idi, knp, op))
                        Megacad.Savecount();
                }
            }
        }
    }
}
