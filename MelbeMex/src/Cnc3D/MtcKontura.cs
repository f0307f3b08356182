/*
 * Keeps an ordered list of machining segments (lines, arcs, circles) together with tool,
 * correction, side and depth-step settings, for a part whose edges lie at x 0 and dol and at y 0
 * and sir, with deb as the Z from which depths are measured. Most methods change Items in place:
 * some rotate the ring so a chosen segment comes first, some remove or split segments on the part
 * edges and regroup the rest by start/end continuity, and some add lead moves, bridges and corner
 * arcs. Offsets are computed by converting to a CPolyPt polyline, passing it to
 * Megacad.Call.ParaPolyPt, and rebuilding segments with FromPpt. Pocket shapes are first collapsed
 * into one circle record in Items[0] with sizes in Pocket, then expanded again into spiral arcs,
 * concentric arcs, nested offset loops or a rectangle. SetNoSteps and Multiply split the total
 * depth into several flattened passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvoRix;
using AlsaZo;
using NetTopologySuite.Geometries;
using VelraLin;

namespace Cnc3D
{
    /// <summary>
    /// Many methods treat Items as a ring in which the last segment's end meets the first segment's
    /// start, and they take Items[0] as the start of the path or as the carrier of pocket data.
    /// </summary>
    public class MtcKontura
    {
        /// <summary>
        /// Edge tests throughout compare x with 0 and dol and y with 0 and sir, and heights are
        /// built as deb minus a depth, so z = deb - dep.
        /// </summary>
        public double dol, sir, deb;
        public List<MtcKonturaData> Items;
        public KonturaTypes Type;
        public Sides Side;
        public CVector3D Dir;
        /// <summary>
        /// SetNoSteps computes this value; Multiply expands it into clones and sets -1 on each, and
        /// SetNoSteps skips a contour that already holds -1.
        /// </summary>
        public int NoSteps;
        /// <summary>
        /// Read only by Multiply when NoSteps is 2; the one clone is then placed FirstDep above the
        /// base z2.
        /// </summary>
        public double FirstDep;
        public bool IncrementalSteps;
        public double Offset;
        public Router Tool;
        public ToolCorrection Corr;
        public LeadInOut LeadIn;
        public LeadInOut LeadOut;
        public int PocketOverlap;
        /// <summary>
        /// Set to true by FindLargestItem when it meets an edge segment, and copied by CopyData.
        /// </summary>
        public bool OuterSet = false;
        public bool WmfDone;
        /// <summary>
        /// Stays null until CreateCornerHoles adds the first hole.
        /// </summary>
        public List<MtcHole> CornerHoles;



        public int Count { get { return Items.Count; } }
        public MtcPocket Pocket { get; set; }
        public KonturaFormTypes FormType { get; set; }
        public KonturaFormCuttingTypes FormCuttingType { get; set; }
        public bool StartPointWithEdge { get; set; }
        public bool EndPointWithEdge { get; set; }
        public bool Rebased { get; set; }


        /// <summary>
        /// Dir starts along +Z; dol, sir and deb stay 0, so edge tests then compare against 0.
        /// </summary>
        public MtcKontura()
        {
            InitData();
            Dir = new CVector3D(0, 0, 1);
        }

        public MtcKontura(double l, double w, double t)
        {
            InitData();
            dol = l;
            sir = w;
            deb = t;
            Dir = new CVector3D(0, 0, 1);
        }

        /// <summary>
        /// ParseKontura uses this form to give each split chain the same Dir as the source contour.
        /// </summary>
        public MtcKontura(double l, double w, double t, CVector3D normal)
        {
            InitData();
            dol = l;
            sir = w;
            deb = t;
            Dir = normal;
        }

        #region RAZNO
        /// <summary>
        /// Shared setup for every constructor; LeadOut starts with the same value as LeadIn.
        /// </summary>
        private void InitData()
        {
            Items = new List<MtcKonturaData>();
            LeadIn = new LeadInOut();
            LeadOut = LeadIn;
            Side = Sides.SIDE;
            Pocket = new MtcPocket();
            PocketOverlap = 70; // atraktīvā platuma procentuālā daļa, no darbarīka diametra.
            FormType = KonturaFormTypes.Free;
            FormCuttingType = KonturaFormCuttingTypes.None;
        }

        /// <summary>
        /// A SIDE contour becomes TOP and any other side, TOP included, becomes BOT, while Dir.z is
        /// negated on every call; calling it twice therefore restores Dir but not Side.
        /// </summary>
        public void TurnSide()
        {
            if (Side == Sides.SIDE) Side = Sides.TOP; else Side = Sides.BOT;
            Dir.z = -Dir.z;
        }

        /// <summary>
        /// A positive rd makes a clockwise arc centred on the chord midpoint, so it is a half
        /// circle whose chord is 2*rd; the angle arguments are stored swapped. z1 and z2 are
        /// measured down from deb, e.g. deb 18, dep 0 and dep2 5 give z1 18 and z2 13.
        /// </summary>
        public void AddKonturaData(double x1, double y1, double x2, double y2, double a1, double a2, double rd, double dep, double dep2)
        {
            var tempD = new MtcKonturaData();
            tempD.x1 = x1; tempD.y1 = y1; tempD.x2 = x2; tempD.y2 = y2;
            if (rd > 0)
            {
                tempD.PntCenter = new CPoint3D((x1 + x2) / 2.0, (y1 + y2) / 2.0, 0);
                tempD.r = rd; tempD.a1 = a2; tempD.a2 = a1;
                tempD.type = MegaType.MEGA_CIRARC;
                tempD.ArcDir = ArcDirs.CW;
            }
            else
            {
                tempD.PntCenter = new CPoint3D(0, 0, 0);
                tempD.r = 0;
                tempD.a1 = 0; tempD.a2 = 0;
                tempD.type = MegaType.MEGA_LINE;
            }

            tempD.z1 = deb - dep; tempD.z2 = deb - dep2;

            Add(tempD);
        }
        /// <summary>
        /// Swapping Left and Right keeps the tool on the same geometric side once the travel
        /// direction flips; No correction stays as it is. Each segment is flipped first, then the
        /// list order is reversed.
        /// </summary>
        public void Reverse()
        {
            if (Corr == ToolCorrection.Right)
                Corr = ToolCorrection.Left;
            else if (Corr == ToolCorrection.Left)
                Corr = ToolCorrection.Right;

            foreach(var kdata in Items)
            {
                kdata.ChangeDir();
            }

            Items.Reverse();
        }
        /// <summary>
        /// Signed shoelace area over segment start points, positive for counter-clockwise order;
        /// arcs count only as chords. Starts (0,0), (10,0), (10,5), (0,5) give terms 0, 50, 50, 0,
        /// so 100 / 2 = 50. A lone full circle returns pi times r squared instead, and an empty
        /// list gives 0.
        /// </summary>
        internal double Area
        {
            get
            {
                if (Items.Count == 1 && Items[0].type == MegaType.MEGA_CIRCLE)
                {
                    return Math.PI * Items[0].r * Items[0].r;
                }
                else
                {
                    double area = 0;
                    for (int i = 0; i < Items.Count; i++)
                    {
                        // j wraps to 0 on the last item, which closes the polygon.
                        var j = (i + 1) % Items.Count;

                        MtcKonturaData p1 = Items[i];
                        MtcKonturaData p2 = Items[j];

                        var p1P = p1.PntStart;
                        var p2P = p2.PntStart;

                        area += p1P.x * p2P.y;
                        area -= p1P.y * p2P.x;
                    }
                    return area / 2.0;
                }
            }
        }
        #endregion
        #region RAZNO2

        /// <summary>
        /// Moves every point into the plane given by normal and origin; lines have no centre to
        /// move. Arc angles are recomputed from the new points because the old a1 and a2 referred
        /// to the old axes. Rebased records that this was done.
        /// </summary>
        public void RebaseXY(CVector3D normal, CPoint3D origin)
        {
            foreach (var data in Items)
            {
                data.PntStart = data.PntStart.RebaseXY(normal, origin);
                data.PntEnd = data.PntEnd.RebaseXY(normal, origin);
                if (data.type != MegaType.MEGA_LINE)
                    data.PntCenter = data.PntCenter.RebaseXY(normal, origin);

                if(data.type == MegaType.MEGA_CIRARC)
                {
                    data.GetArcAngles(out data.a1, out data.a2);
                }
            }

            Rebased = true;
        }

        /// <summary>
        /// Rotates the list left: the first idx items are moved one at a time to the end, so
        /// Items[idx] becomes first and the cyclic order is kept. Example: [A,B,C,D] with idx 2
        /// becomes [C,D,A,B]. An idx of 0 or -1 leaves the list unchanged.
        /// </summary>
        private void SetStart(int idx)
        {
            if (idx == 0) return;
            for(var i = 0; i < idx; i++)
            {
                var data = Items[0];
                Items.RemoveAt(0);
                this.Add(data);
            }
        }

        /// <summary>
        /// A segment not found gives -1 from IndexOf, so the order is unchanged.
        /// </summary>
        internal void SetStartSegment(MtcKonturaData segment)
        {
            var idx = this.Items.IndexOf(segment);
            this.SetStart(idx);
        }


        /// <summary>
        /// Returns the first line lying on a part edge, either horizontal at y 0 or sir or vertical
        /// at x 0 or dol, with values rounded to one decimal so 0.04 counts as 0. When none is
        /// found it returns false with idx 0, which leaves the order unchanged for
        /// SetFirstOuterItem.
        /// </summary>
        public bool FindFirstOuterItem(out int idx)
        {
            for (var i = 0; i < Count; i++)
            {
                var data = Items[i];
                if (data.type == MegaType.MEGA_LINE)
                {
                    if ((Math.Round(data.y1, 1) == Math.Round(data.y2, 1) && (Math.Round(data.y1, 1) == 0 || Math.Round(data.y1, 1) == Math.Round(sir, 1))) ||
                        (Math.Round(data.x1, 1) == Math.Round(data.x2, 1) && (Math.Round(data.x1, 1) == 0 || Math.Round(data.x1, 1) == Math.Round(dol, 1))))
                    {
                        idx = i;
                        return true;
                    }
                }
            }
            idx = 0;
            return false;
        }

        /// <summary>
        /// Only the start point is tested, by exact equality and for any segment type, so a segment
        /// that merely starts on an x edge or a y edge qualifies.
        /// </summary>
        public bool FindFirstHalfOuterItem(out int idx)
        {
            for (var i = 0; i < Count; i++)
            {
                var data = Items[i];
                var q1 = data.x1 == 0 || data.x1 == dol;
                var q2 = data.y1 == 0 || data.y1 == sir;
                if (q1 || q2)
                {
                    idx = i;
                    return true;
                }
            }
            idx = 0;
            return false;
        }


        /// <summary>
        /// Returns the index of the longest segment; with outer set, segments not on an edge count
        /// as length 0. Because ties use &gt;=, the last of several equal lengths wins, and when no
        /// segment is on an edge the last index is returned.
        /// </summary>
        private int FindLargestItem(bool outer)
        {
            int setIdx = 0;
            double len;
            double minDist = 0;
            double maxLen = 0;
            MtcKonturaData data;
            var massCenter = new CPoint3D(dol / 2.0, sir, 0);
            for (int i = 0; i < Count; i++)
            {
                data = Items[i];

                if (outer)
                {
                    len = 0;
                    if(data.GetOuterSegmentType(dol, sir) != OuterSegmentTypes.None)
                    {
                        len = data.GetLength();
                        minDist = data.PntCenter.DistanceToPoint(massCenter);
                        this.OuterSet = true;
                    }
                }
                else
                {
                    len = data.GetLength();
                    minDist = data.PntCenter.DistanceToPoint(massCenter);
                }

                if (len >= maxLen)
                {
                    maxLen = len;
                    setIdx = i;
                }
            }
            return setIdx;
        }

        /// <summary>
        /// Returns whether an edge line was found; the ring is rotated either way, by 0 when none
        /// was.
        /// </summary>
        public bool SetFirstOuterItem()
        {
            int idx;
            var result = FindFirstOuterItem(out idx);
            SetStart(idx);
            return result;
        }

        /// <summary>
        /// An open contour is left as it is and reports true, because rotating an open chain would
        /// move its free ends into the middle of the path.
        /// </summary>
        public bool SetFirstHalfOuterItem()
        {
            if (!IsClosed())
                return true;

            int idx;
            var result = FindFirstHalfOuterItem(out idx);
            SetStart(idx);
            return result;
        }

        /// <summary>
        /// A single segment has nothing to rotate.
        /// </summary>
        public void SetLargestItemFirst()
        {
            if (Count == 1)
                return;

            int idx = FindLargestItem(false);
            SetStart(idx);
        }

        /// <summary>
        /// Only closed rings are rotated, for the same reason as in SetFirstHalfOuterItem.
        /// </summary>
        public void SetLargestOuterItemFirst()
        {
            if (IsClosed())
            {
                int idx = FindLargestItem(true);
                SetStart(idx);
            }
        }

        /// <summary>
        /// EntryArc.SplitEntity divides the first segment; data1 goes to the front and data2 to the
        /// end, so the ring starts and finishes inside that one segment. A lone full circle is left
        /// whole.
        /// </summary>
        public void SplitItem()
        {
            if (Count == 1 && Items[0].type == MegaType.MEGA_CIRCLE)
                return;

            var data = Items[0];
            var data1 = new MtcKonturaData();
            var data2 = new MtcKonturaData();
            EntryArc eArc = new EntryArc();
            eArc.SplitEntity(data, data1, data2);

            this.RemoveAt(0);
            Items.Insert(0, data1);
            Items.Add(data2);
        }

        /// <summary>
        /// Matches the segment whose start is CPoint3D(0, sir, 0) with ==, so its z has to be 0 as
        /// well; no match leaves the order unchanged.
        /// </summary>
        public void SetCornerItemFirst()
        {
            var data = Items.FirstOrDefault(kd => kd.PntStart == new CPoint3D(0, sir, 0));
            if (data == null)
                return;
            else
                SetStartSegment(data);
        }

        /// <summary>
        /// Only segments whose start and end both have y exactly equal to sir are considered, and
        /// the longest of them becomes first.
        /// </summary>
        public void SetRearLargestItemFirst()
        {
            var rearSegments = Items.Where(kd => kd.PntStart.y == sir && kd.PntEnd.y == sir)
                                        .OrderByDescending(kd => kd.GetLength()).ToList();

            if (rearSegments.Count == 0)
                return;

            var longest = rearSegments[0];
            this.SetStartSegment(longest);
        }


        #endregion
        #region LeadIn, LeadOut
        /// <summary>
        /// A zero-length result from EntryArc means no lead-in is added. Items[0] is read, so the
        /// list must not be empty.
        /// </summary>
        public void AddLeadIn(EntryArc entry_arc)
        {
            var dataFirst = Items[0];

            var data = entry_arc.GetLeadIn(dataFirst, Corr);
            if (data.GetLength() > 0)
                Items.Insert(0, data);
        }

        /// <summary>
        /// The lead-out is built from the current last segment and is added only if it has length.
        /// </summary>
        public void AddLeadOut(EntryArc entry_arc)
        {
            var dataLast = Items[Count - 1];
            var data = entry_arc.GetLeadOut(dataLast, Corr);

            if (data.GetLength() > 0)
                Add(data);
        }

        /// <summary>
        /// Both moves are computed from the original first and last segments before either is
        /// inserted.
        /// </summary>
        public void AddLeadInOut(EntryArc entry_arc)
        {
            var dataFirst = Items[0];
            var dataLast = Items[Count - 1];

            var data1 = entry_arc.GetLeadIn(dataFirst, Corr);
            var data2 = entry_arc.GetLeadOut(dataLast, Corr);
            if (data1.GetLength() > 0)
                Items.Insert(0, data1);

            if (data2.GetLength() > 0)
                Add(data2);
        }
        #endregion
        #region BRIDGES

        /// <summary>
        /// Every line of length 100 or more becomes five pieces: a lead part, a tongWidth ramp from
        /// its z to minZ, a brWidth flat part at minZ, a tongWidth ramp back to the line's z1, and
        /// the rest of the line. Example: length 140 gives segLen (140 - 20 - 20) / 2 = 50, so the
        /// pieces are 50, 10, 20, 10 and 50.
        /// </summary>
        public void AddBridges(bool fromBottom = false)
        {
            for (var j = 0; j < Count; j++)
            {
                var data = Items[j];

                var len = data.GetLength();

                if (len >= 100 && data.type == MegaType.MEGA_LINE)
                {
                    var brWidth = 20.0;
                    var tongWidth = 10.0;
                    var minZ = 2.0;
                    var pZ = data.z1;

                    // From the bottom, the bridge level is 2 below deb instead of at z 2.
                    if (fromBottom) minZ = deb - 2.0;
                    
                    var segLen = (len - 2 * tongWidth - brWidth) / 2.0;

                    // The clones are made before data is shortened, so tData still ends at the
                    // original end point.
                    var tData = data.Clone();
                    var t1Data = data.Clone();
                    var t2Data = data.Clone();
                    var t3Data = data.Clone();
                    data.PntEnd = data.PntStart + segLen * data.Dir;
                    t1Data.PntStart = data.PntEnd.Clone();
                    t1Data.PntEnd = t1Data.PntStart + tongWidth * data.Dir;
                    t1Data.z2 = minZ;
                    t2Data.PntStart = t1Data.PntEnd.Clone();
                    t2Data.PntEnd = t2Data.PntStart + brWidth * data.Dir;
                    t2Data.z1 = minZ;
                    t2Data.z2 = minZ;
                    t3Data.PntStart = t2Data.PntEnd.Clone();
                    t3Data.PntEnd = t3Data.PntStart + tongWidth * data.Dir;
                    t3Data.z1 = minZ;
                    t3Data.z2 = pZ;
                    tData.PntStart = t3Data.PntEnd.Clone();
                    tData.z1 = pZ;

                    Items.Insert(j + 1, t1Data);
                    Items.Insert(j + 2, t2Data);
                    Items.Insert(j + 3, t3Data);
                    Items.Insert(j + 4, tData);
                    // Skips the four inserted pieces so that the remaining part, which can itself
                    // be long enough, is not split again.
                    j = j + 4;
                }
            }
        }
        #endregion
        #region CHECKZ

        /// <summary>
        /// An empty contour counts as level; every z2 is compared with the first segment's z1.
        /// </summary>
        public bool IsAllSameZ()
        {
            if (Count == 0)
                return true;

            var z = Items[0].z1;
            foreach (var data in Items)
            {
                if (data.z2 != z)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Requires the first z1 and every z2 to be exactly 0; an empty contour returns true.
        /// </summary>
        public bool IsAllzero()
        {
            if (Count == 0)
                return true;

            if (Items[0].z1 != 0)
                return false;

            foreach (var data in Items)
            {
                if (data.z2 != 0)
                    return false;
            }
            return true;
        }
        #endregion
       

        #region CUT INTERSECTION
        /// <summary>
        /// Sets z1, z2 and the centre z of every segment to one height; Multiply uses this to place
        /// each pass.
        /// </summary>
        public void SetAllZ(double z)
        {
            foreach (var data in Items)
            {
                data.z1 = z;
                data.z2 = z;
                data.PntCenter.z = z;
            }
        }

        /// <summary>
        /// True when both ends of data lie within Compare.EPS of one cut in mtc.pListCut, each cut
        /// taken as a finite segment in XY; mtc must not be null.
        /// </summary>
        public bool IsCut(Mtc mtc, MtcKonturaData data)
        {
            foreach (var cut in mtc.pListCut)
            {
                var a = IsPointOnLine(cut.PntStart.ToPoint2D(), cut.PntEnd.ToPoint2D(), data.PntStart.ToPoint2D());
                if (a)
                {
                    var b = IsPointOnLine(cut.PntStart.ToPoint2D(), cut.PntEnd.ToPoint2D(), data.PntEnd.ToPoint2D());
                    if (b)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes lines on the part edges and, with the FormattingNoCut setting, lines lying on an
        /// existing cut, then splits the rest into continuous chains. The first chain stays in this
        /// contour, each later chain goes into a new MtcKontura appended to pListKontura, and a
        /// contour left empty is removed from pListKontura.
        /// </summary>
        public void RemoveOuterAndCutItems(List<MtcKontura> pListKontura, Mtc mtc = null, bool autoRemoveOuter = false)
        {
            bool remove;
            double startX = 0, startY = 0;
            double angle;
            const double EPS = 0.001;
            MtcKontura newItem = null;
            MtcKonturaData data;
            MtcKonturaData dataPrevious;
            MtcKonturaData dataNext;
            bool leaveTangent = Cnc.Settings.FormattingLeaveTangent;
            bool removeCut = Cnc.Settings.FormattingNoCut;
            var lastCount = Count;
            // PIRMAIS LAUZUMS
            for (int i = 0; i < Count; i++)
            {
                dataPrevious = null;
                dataNext = null;

                // Neighbours wrap around the ring, and a neighbour that does not share the exact
                // XY joint is set to null, so tangency is only checked across real joints.
                if (i == 0) dataPrevious = Items.Last();
                else dataPrevious = Items[i - 1];
                data = Items[i];
                if (i < Count - 1) dataNext = Items[i + 1];
                else dataNext = Items[0];

                if (dataPrevious.x2 != data.x1 || dataPrevious.y2 != data.y1)
                    dataPrevious = null;

                if (dataNext.x1 != data.x2 || dataNext.y1 != data.y2)
                    dataNext = null;

                if (data.type == MegaType.MEGA_LINE)
                {
                    var outerType = data.GetOuterSegmentType(dol, sir);
                    remove = outerType != OuterSegmentTypes.None;

                    // With autoRemoveOuter, an edge line is removed only when the mtc field for
                    // that edge is zero: nadmera_S for front, nadmera_Z for back, nadmera_L for
                    // left and nadmera_D for right.
                    if (autoRemoveOuter)
                    {
                        if (remove)
                        {
                            remove = outerType == OuterSegmentTypes.EdgeFront && mtc.nadmera_S == 0 ||
                            outerType == OuterSegmentTypes.EdgeBack && mtc.nadmera_Z == 0 ||
                            outerType == OuterSegmentTypes.EdgeLeft && mtc.nadmera_L == 0 ||
                            outerType == OuterSegmentTypes.EdgeRight && mtc.nadmera_D == 0;
                        }
                    }

                    // With FormattingLeaveTangent, an edge line that continues tangentially from
                    // the previous segment or into the next one is kept, since continue skips the
                    // removal. For a neighbouring arc, the line angle minus pi/2 is compared with
                    // the arc's end or start angle within EPS; the second test covers the wrap
                    // when that value is exactly plus or minus pi.
                    if (leaveTangent)
                    {
                        if (remove)
                        {
                            if (dataPrevious != null)
                            {
                                if (dataPrevious.type == MegaType.MEGA_CIRARC)
                                {
                                    angle = data.LineAng();
                                    angle = angle - Math.PI / 2.0;
                                    if (Math.Abs(angle - dataPrevious.a2) < EPS)
                                        continue;
                                    else if (Math.Abs(angle) == Math.PI && Math.Abs(-angle - dataPrevious.a2) < EPS)
                                        continue;
                                }
                                else if (dataPrevious.type == MegaType.MEGA_LINE)
                                {
                                    if (Math.Abs(data.LineAng() - dataPrevious.LineAng()) < EPS)
                                        continue;
                                }

                            }

                            if (dataNext != null)
                            {
                                if (dataNext.type == MegaType.MEGA_CIRARC)
                                {
                                    angle = data.LineAng();
                                    angle = angle - Math.PI / 2.0;
                                    if (Math.Abs(angle - dataNext.a1) < EPS)
                                        continue;
                                    else if (Math.Abs(angle) == Math.PI && Math.Abs(-angle - dataNext.a1) < EPS)
                                        continue;
                                }
                                else if (dataNext.type == MegaType.MEGA_LINE)
                                {
                                    if (Math.Abs(data.LineAng() - dataNext.LineAng()) < EPS)
                                        continue;
                                }
                            }
                        }
                    }

                    // i-- makes the loop look again at the item that moved into this index.
                    if (remove)
                    {
                        RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        remove = removeCut && IsCut(mtc, data);
                        if (remove)
                        {
                            RemoveAt(i);
                            i--;
                        }
                    }
                }
            }

            // After removals the list may begin in the middle of a chain, so the last item is
            // moved to the front for as long as its end meets the first item's start. i stays 0 on
            // every pass, so the first item is tested each time.
            if(lastCount > Count)
            {
                for(var i = 0; i < Count; i--, i++)
                {
                    var data1 = Items[i];
                    var data2 = Items[Count - 1];
                    if (data2.x2 != data1.x1 || data2.y2 != data1.y1)
                        break;
                    SetStart(Count - 1);
                }
            }

            // OTRAIS KONTURU DALĪBAS PUNKT
            var addNew = false;

            // Items that continue from the previous end stay in this contour. At the first break,
            // a new contour is started that copies dol, sir, deb, Type, Side, Offset, Tool and
            // Corr and uses Dir +Z; from then on every item, continuous or not, is moved out of
            // this list into the newest such contour.
            for (int i = 0; i < Count; i++)
            {
                data = Items[i];

                if (i == 0)
                {
                    startX = data.x2;
                    startY = data.y2;
                }
                else
                {
                    if (data.x1 != startX || data.y1 != startY)
                    {
                        if (newItem != null)
                            pListKontura.Add(newItem);

                        newItem = new MtcKontura(dol, sir, deb, new CVector3D(0, 0, 1));
                        newItem.Type = Type;
                        newItem.Side = Side;
                        newItem.Offset = Offset;
                        newItem.Tool = Tool;
                        newItem.Corr = Corr;
                        addNew = true;
                    }

                    startX = data.x2;
                    startY = data.y2;

                    if (addNew)
                    {
                        newItem.Add(data);
                        RemoveAt(i);
                        i--;
                    }
                }
            }
            if (newItem != null)
                pListKontura.Add(newItem);

            // If every segment was removed, this contour is dropped from pListKontura.
            if (Count == 0)
                pListKontura.Remove(this);
        }

        /// <summary>
        /// Uses the NetTopologySuite distance from the point to the finite segment, so a point
        /// beyond either end does not count even if it lies on the extended line.
        /// </summary>
        public bool IsPointOnLine(CPoint2D pntStart, CPoint2D pntEnd, CPoint2D pnt)
        {
            GeometryFactory geomFactory = new GeometryFactory();
            var line = geomFactory.CreateLineString(new[] { pntStart.ToCoordinate(), pntEnd.ToCoordinate() });
            var pntCore = geomFactory.CreatePoint(pnt.ToCoordinate());
            var res = line.Distance(pntCore);
            return res < Compare.EPS;
        }

        #endregion
        #region Contour outer item removing
        /// <summary>
        ///     Initial .ddf kontura removing all outside segments.
        /// Return new list of konturas.
        /// </summary>
        public List<MtcKontura> RemoveOuterItems(bool removeFront, bool removeBack, bool removeLeft, bool removeRight)
        {
            // Each enabled edge flag removes lines lying on that edge within Compare tolerance.
            // The result is null when nothing was removed and an empty list when nothing is left;
            // otherwise it is a new list of chains from ParseKontura, while this contour keeps the
            // remaining segments.
            bool remove;
            bool result = false;
            for (int i = 0; i < Count; i++)
            {
                var data = Items[i];

                if (data.type == MegaType.MEGA_LINE)
                {
                    remove = Compare.IsEqual(data.y1, data.y2) && Compare.IsEqual(data.y1, 0) && removeFront; // -->
                    if (remove)
                    {
                        RemoveAt(i);
                        i--;
                        result = true;
                        continue;
                    }
                    remove = Compare.IsEqual(data.y1, data.y2) && Compare.IsEqual(data.y1, sir) && removeBack; // <--
                    if (remove)
                    {
                        RemoveAt(i);
                        i--;
                        result = true;
                        continue;
                    }
                    remove = Compare.IsEqual(data.x1, data.x2) && Compare.IsEqual(data.x1, 0) && removeLeft;
                    if (remove)
                    {
                        RemoveAt(i);
                        i--;
                        result = true;
                        continue;
                    }
                    remove = Compare.IsEqual(data.x1, data.x2) && Compare.IsEqual(data.x1, dol) && removeRight;
                    if (remove)
                    {
                        RemoveAt(i);
                        i--;
                        result = true;
                        continue;
                    }
                }
            }
            if (result)
            {
                if (Count == 0)
                    return new List<MtcKontura>();
                return ParseKontura(); //<-- every time new list
            }

            return null;
        }

        #endregion
        #region Clone
        /// <summary>
        /// Deep copy through CopyData: Pocket, Dir and every segment are cloned. LeadIn, LeadOut,
        /// IncrementalSteps, WmfDone, Rebased and CornerHoles are not copied, and PocketOverlap
        /// keeps the value the constructor sets.
        /// </summary>
        public MtcKontura Clone()
        {
            MtcKontura ktr = new MtcKontura();
            ktr.CopyData(this);
            return ktr;
        }
        internal void CopyData(MtcKontura pSource)
        {
            this.dol = pSource.dol;
            this.sir = pSource.sir;
            this.deb = pSource.deb;
            this.Type = pSource.Type;
            this.Side = pSource.Side;
            this.Offset = pSource.Offset;
            this.Tool = pSource.Tool;
            this.Corr = pSource.Corr;
            this.NoSteps = pSource.NoSteps;
            this.FirstDep = pSource.FirstDep;
            this.OuterSet = pSource.OuterSet;
            this.FormType = pSource.FormType;
            this.FormCuttingType = pSource.FormCuttingType;
            this.StartPointWithEdge = pSource.StartPointWithEdge;
            this.EndPointWithEdge = pSource.EndPointWithEdge;
            this.Pocket = pSource.Pocket.Clone();
            this.Dir = pSource.Dir.Clone();
            foreach (var data in pSource.Items)
            {
                // Null entries are skipped, so the clone can have fewer items than the source.
                if (data != null)
                    Add(data.Clone());
            }
        }
        #endregion

        #region Kontura Corner Radius
        /// <summary>
        /// Each line ending at a square part corner is shortened by d (the FormattingCornerRad
        /// setting), the next segment's start is moved by d, and a counter-clockwise quarter arc is
        /// inserted between them, taking its z from the first segment. Example: dol 100, sir 50, d
        /// 5: a line ending at (100,50) now ends at (100,45), the next one starts at (95,50), and
        /// the arc is centred at (95,45).
        /// </summary>
        internal void AddCornerRadius()
        {
            var d = Cnc.Settings.FormattingCornerRad;
            for (int i = 0; i < Count; i++)
            {
                var i2 = i + 1;
                if (i2 >= Count)
                    i2 = 0;

                if (Items[i].type == MegaType.MEGA_LINE)
                {
                    if (Items[i].x2 == dol && Items[i].y2 == sir)
                    {
                        Items[i].y2 = Items[i].y2 - d;
                        Items[i2].x1 = Items[i2].x1 - d;
                        var arc = new MtcKonturaData();
                        arc.SetArcData(dol, sir - d, 0, dol - d, sir, 0, dol - d, sir - d, 0, d, 0, Math.PI / 2.0, ArcDirs.CCW);
                        arc.z1 = Items[0].z1;
                        arc.z2 = Items[0].z2;
                        Items.Insert(i2, arc);
                    }
                    else if (Items[i].x2 == dol && Items[i].y2 == 0.0)
                    {
                        Items[i].x2 = Items[i].x2 - d;
                        Items[i2].y1 = Items[i2].y1 + d;
                        var arc = new MtcKonturaData();
                        arc.SetArcData(dol - d, 0, 0, dol, d, 0, dol - d, d, 0, d, -Math.PI / 2.0, 0.0, ArcDirs.CCW);
                        arc.z1 = Items[0].z1;
                        arc.z2 = Items[0].z2;
                        Items.Insert(i2, arc);
                    }
                    else if (Items[i].x2 == 0.0 && Items[i].y2 == sir)
                    {
                        Items[i].x2 = Items[i].x2 + d;
                        Items[i2].y1 = Items[i2].y1 - d;
                        var arc = new MtcKonturaData();
                        arc.SetArcData(d, sir, 0, 0, sir - d, 0, d, sir - d, 0, d, Math.PI / 2.0, Math.PI, ArcDirs.CCW);
                        arc.z1 = Items[0].z1;
                        arc.z2 = Items[0].z2;
                        Items.Insert(i2, arc);
                    }
                    else if (Items[i].x2 == 0.0 && Items[i].y2 == 0.0)
                    {
                        Items[i].y2 = Items[i].y2 + d;
                        Items[i2].x1 = Items[i2].x1 + d;
                        var arc = new MtcKonturaData();
                        arc.SetArcData(0, d, 0, d, 0, 0, d, d, 0, d, Math.PI, -Math.PI / 2.0, ArcDirs.CCW);
                        arc.z1 = Items[0].z1;
                        arc.z2 = Items[0].z2;
                        Items.Insert(i2, arc);
                    }
                }
            }
        }


        #endregion

        #region CheckFormatAfterOptimize
        /// <summary>
        /// Moves coordinates on or beyond the check bounds inward: x at or below 0 by +rl, x at or
        /// above chkDol by -rd, y at or below 0 by +rs, y at or above chkSir by -rz. Only a shifted
        /// start point also moves the centre. Example: rl 3 turns x1 = 0 into 3. When all four
        /// amounts are zero, nothing changes.
        /// </summary>
        public void CorrectOuterSegments(double rs, double rz, double rl, double rd, double chkDol, double chkSir)
        {
            if (rs == 0 && rz == 0 && rl == 0 && rd == 0)
                return;

            foreach (var data in Items)
            {
                if (data.x1 <= 0)
                {
                    data.x1 += rl;
                    data.PntCenter.x += rl;
                }

                if (data.x2 <= 0)
                {
                    data.x2 += rl;
                }

                if (data.x1 >= chkDol)
                {
                    data.x1 -= rd;
                    data.PntCenter.x -= rd;
                }

                if (data.x2 >= chkDol)
                {
                    data.x2 -= rd;
                }

                if (data.y1 <= 0)
                {
                    data.y1 += rs;
                    data.PntCenter.y += rs;
                }

                if (data.y2 <= 0)
                {
                    data.y2 += rs;
                }

                if (data.y1 >= chkSir)
                {
                    data.y1 -= rz;
                    data.PntCenter.y -= rz;
                }

                if (data.y2 >= chkSir)
                {
                    data.y2 -= rz;
                }
            }
        }
        #endregion

        #region PolyRelated
        /// <summary>
        /// Converts to the CPolyPt array used by the Megacad polyline calls: a Jump point at the
        /// first start, then one point per segment end, with 0 for a line and the segment's vt for
        /// an arc. Slots for other segment types are left unset, and an empty contour returns null.
        /// </summary>
        internal CPolyPt[] ToPpt()
        {
            if (Count == 0)
                return null;

            CPolyPt[] ppt = new CPolyPt[Count + 1];

            for (int i = 0; i < Count; i++)
            {
                if (i == 0)
                    ppt[0] = new CPolyPt(CPolyPt.Jump, Items[0].x1, Items[0].y1);

                if (Items[i].type == MegaType.MEGA_LINE)
                {
                    ppt[i + 1] = new CPolyPt(0.0, Items[i].x2, Items[i].y2);
                }
                else if (Items[i].type == MegaType.MEGA_CIRARC)
                {
                    ppt[i + 1] = new CPolyPt(Items[i].vt, Items[i].x2, Items[i].y2);
                }
            }
            return ppt;
        }
        /// <summary>
        /// Callback for LoopPolyPt: appends each exploded entity to the list passed in objPara and
        /// lets the loop continue.
        /// </summary>
        private static CB_Return cbPolyExplode(CExplEnt data, object objPara)
        {
            (objPara as List<CMegaEntity>).Add(data.ent);
            return CB_Return.OK;

        }
        /// <summary>
        /// Explodes the polyline into Megacad lines and arcs and rebuilds segments at height z. A
        /// negative arc rd marks a clockwise arc: the angles are swapped, the radius is made
        /// positive and ArcDir is set to CW before CalcArcData derives the rest. Entities of other
        /// types still add a default MtcKonturaData.
        /// </summary>
        internal static MtcKontura FromPpt(CPolyPt[] ppt, double z, Router tool)
        {

            var pKontura = new MtcKontura();
            pKontura.Tool = tool;

            var pList = new List<CMegaEntity>();
            Megacad.Call.LoopPolyPt(ppt, cbPolyExplode, pList);

            MtcKonturaData data;
            foreach (var ent in pList)
            {
                data = new MtcKonturaData();

                if (ent.type == MegaType.MEGA_LINE)
                {
                    var l = ent as CMegaLine;
                    var p1 = l.pntStart.ToPoint3D();
                    p1.z = z;
                    var p2 = l.pntEnd.ToPoint3D();
                    p2.z = z;
                    data.SetLineData(p1, p2);
                }
                else if (ent.type == MegaType.MEGA_CIRARC)
                {
                    var ca = ent as CMegaCircleArc;
                    data.type = MegaType.MEGA_CIRARC;
                    data.PntCenter = ca.pntCenter.ToPoint3D();
                    data.PntCenter.z = z;
                    data.a1 = ca.a1;
                    data.a2 = ca.a2;
                    data.r = ca.rd;

                    if (data.r < 0) // ja CW
                    {
                        Utils2.Swap(ref data.a1, ref data.a2);
                        data.r = -data.r;
                        data.ArcDir = ArcDirs.CW;
                    }
                    data.CalcArcData();
                }
                pKontura.Add(data);
            }
            return pKontura;
        }

        /// <summary>
        /// With offset 0, the distance comes from the correction: half the tool diameter, positive
        /// for Right and negative for Left, so Dia 10 with Right gives +5; with No correction the
        /// contour is left as it is. The offset path replaces Items and takes its z from the first
        /// segment's start.
        /// </summary>
        internal void MakeOffsetKontura(double offset = 0)
        {
            if (offset == 0)
            {
                if (Corr == ToolCorrection.Right)
                    offset = Tool.Dia / 2.0;
                else if (Corr == ToolCorrection.Left)
                    offset = -Tool.Dia / 2.0;
                else
                    return;
            }

            if (offset == 0)
                return;

            CPolyPt[] ppt = ToPpt();
            var p2 = Megacad.Call.ParaPolyPt(ppt, offset, ParaPolyPtFlags.BevelTip);
            var ktr = FromPpt(p2, Items[0].PntStart.z, Tool);
            Items.Clear();
            Items.AddRange(ktr.Items);
        }

        /// <summary>
        /// Like MakeOffsetKontura but leaves this contour untouched: the result is a clone whose
        /// Items are the offset path, or null for an empty contour.
        /// </summary>
        internal MtcKontura GetOffsetKontura(double offset)
        {
            var ppt = ToPpt();

            if (ppt == null)
                return null;

            var p2 = Megacad.Call.ParaPolyPt(ppt, offset, ParaPolyPtFlags.BevelTip);
            var ktr = Clone();
            ktr.Items = FromPpt(p2, Items[0].PntStart.z, Tool).Items;
            return ktr;
        }


        #endregion

        #region CRITICAL AREAS
        /// <summary>
        /// Treats the contour as a groove when its two longest segments are parallel
        /// (ParallelDistanceTo is not NaN), the longer is over 61 and their distance is at most 40.
        /// Each groove end averages one line's start with the other's end, as a loop runs its two
        /// sides in opposite directions: (0,0)-&gt;(100,0) with (100,10)-&gt;(0,10) gives
        /// (0,5)-&gt;(100,5), and Wid gets the distance.
        /// </summary>
        internal bool IsNut(out MtcZaga utor)
        {
            utor = null;

            var parallelSegments = Items.Select(k => k).OrderByDescending(k => k.GetLength()).Take(2).ToList();

            if (parallelSegments.Count < 2)
                return false;

            var len = parallelSegments[0].GetLength();
            var dist = parallelSegments[0].ParallelDistanceTo(parallelSegments[1]);
            if (Double.IsNaN(dist))
                return false;
            if (len <= 61)
                return false;
            if (dist > 40)
                return false;

            utor = new MtcZaga(deb);
            utor.xs = Math.Round((parallelSegments[0].x1 + parallelSegments[1].x2) / 2, 5);
            utor.xe = Math.Round((parallelSegments[0].x2 + parallelSegments[1].x1) / 2, 5);
            utor.ys = Math.Round((parallelSegments[0].y1 + parallelSegments[1].y2) / 2, 5);
            utor.ye = Math.Round((parallelSegments[0].y2 + parallelSegments[1].y1) / 2, 5);

            utor.z = Math.Round(parallelSegments[0].z1, 2);
            utor.Wid = Math.Round(dist, 5);
            return true;
        }
        #endregion
        /// <summary>
        /// Splits the non-circle segments into chains of clones, each a new contour of type IZREZ;
        /// a chain ends where the next segment does not start at this one's end, or at the end of
        /// the list. Segments shorter than 0.001 are left out. The chain with the largest absolute
        /// area is swapped to index 0 and marked FORMAT.
        /// </summary>
        public List<MtcKontura> ParseKontura()
        {
            var newItem = true;
            MtcKontura mk = null;
            MtcKonturaData data, dataNext;

            var result = new List<MtcKontura>();

            newItem = true;
            for (var i = 0; i < Items.Count; i++)
            {
                if (!Items[i].IsCircle())
                {
                    if (newItem)
                    {
                        mk = new MtcKontura(dol, sir, deb, Dir);
                        mk.Type = KonturaTypes.IZREZ;// general kontura type will last one whole kontura
                        result.Add(mk);
                        newItem = false;
                    }

                    data = Items[i];
                    if (data.PntStart.DistanceToPoint(data.PntEnd) < 1e-3)
                        continue;

                    if (i < Items.Count - 1)
                        dataNext = Items[i + 1];
                    else
                        dataNext = null;

                    mk.Add(data.Clone());

                    if (dataNext == null || data.PntEnd != dataNext.PntStart)
                        newItem = true;
                }
            }
            if(result.Count > 1)
            {
                // The absolute value makes the choice independent of travel direction.
                var itemMaxArea = result.OrderByDescending(k => Math.Abs(k.Area)).FirstOrDefault();
                VelraLin.Utils2.Swap(result, 0, result.IndexOf(itemMaxArea));
            }
            if (result.Count > 0)
                result[0].Type = KonturaTypes.FORMAT;

            return result;
        }

        internal MtcKonturaData First()
        {
            return this.Items.First();
        }

        internal MtcKonturaData Last()
        {
            return this.Items.Last();
        }

        internal void Add(MtcKonturaData data)
        {
            this.Items.Add(data);
        }

        internal void Insert(int idx, MtcKonturaData data)
        {
            this.Items.Insert(idx, data);
        }

        internal void RemoveAt(int idx)
        {
            this.Items.RemoveAt(idx);
        }

        /// <summary>
        /// Read-only indexer over Items; it throws for an index out of range.
        /// </summary>
        public MtcKonturaData this[int idx]
        {
            get { return Items[idx]; }
        }

        /// <summary>
        /// Counts segments on a part edge that are longer than 20.
        /// </summary>
        internal int GetOuterSegmentsCount()
        {
            var segments = Items.Where(k => (k.GetOuterSegmentType(this.dol, this.sir) != OuterSegmentTypes.None)).ToList();

            if (segments.Count == 0)
                return 0;
            else
                return segments.Where(k => k.GetLength() > 20).Count();

        }

        /// <summary>
        /// Keeps segments whose start lies on none of the four edge lines, compared exactly.
        /// </summary>
        internal List<MtcKonturaData> GetInsidePointList()
        {
            return Items.Where(p => p.x1 != 0 && p.y1 != 0 && p.x1 != dol && p.y1 != sir).ToList();
        }

        /// <summary>
        /// Drops segments that touch a part corner at either end, then rotates the result into a
        /// chain: if the first two are not joined the first moves to the end, and if the last two
        /// are not joined the last moves to the front. Finally a first or last segment of length 20
        /// or less is removed.
        /// </summary>
        internal List<MtcKonturaData> Get3sidePointList()
        {
            var result = new List<MtcKonturaData>();

            foreach(var kdata in this.Items)
            {
                if (kdata.x1 == 0 && kdata.y1 == 0)
                    continue;
                if (kdata.x2 == 0 && kdata.y2 == 0)
                    continue;
                if (kdata.x1 == dol && kdata.y1 == sir)
                    continue;
                if (kdata.x2 == dol && kdata.y2 == sir)
                    continue;
                if (kdata.x1 == 0 && kdata.y1 == sir)
                    continue;
                if (kdata.x2 == 0 && kdata.y2 == sir)
                    continue;
                if (kdata.x1 == dol && kdata.y1 == 0)
                    continue;
                if (kdata.x2 == dol && kdata.y2 == 0)
                    continue;

                result.Add(kdata);
            }

            if (result.Count < 2)
                return result;

            if(result[0].PntEnd != result[1].PntStart)
            {
                result.Add(result[0]);
                result.RemoveAt(0);
            }

            if (result[result.Count - 1].PntStart != result[result.Count - 2].PntEnd)
            {
                result.Insert(0, result.Last());
                result.RemoveAt(result.Count - 1);
            }
            if (result[0].GetLength() <= 20)
                result.RemoveAt(0);

            if (result.Last().GetLength() <= 20)
                result.Remove(result.Last());
            return result;
        }


        #region RECTANGULAR
        /// <summary>
        /// Exactly four items with one lying on each edge line within Compare tolerance; segment
        /// types and directions are not checked.
        /// </summary>
        public bool IsRectangular()
        {
            if (this.Count != 4)
                return false;
            if (this.Items.FirstOrDefault(pData => Compare.IsEqual(pData.y1, pData.y2) && Compare.IsEqual(pData.y1, 0)) == null)
                return false;
            if (this.Items.FirstOrDefault(pData => Compare.IsEqual(pData.y1, pData.y2) && Compare.IsEqual(pData.y1, sir)) == null)
                return false;
            if (this.Items.FirstOrDefault(pData => Compare.IsEqual(pData.x1, pData.x2) && Compare.IsEqual(pData.x1, 0)) == null)
                return false;
            if (this.Items.FirstOrDefault(pData => Compare.IsEqual(pData.x1, pData.x2) && Compare.IsEqual(pData.x1, dol)) == null)
                return false;
            return true;
        }

        /// <summary>
        /// Compares the first start with the last end exactly; an empty list throws.
        /// </summary>
        public bool IsClosed()
        {
            return this.Items[0].PntStart == this.Items.Last().PntEnd;
        }

        /// <summary>
        /// Replaces the contents with the whole part outline, counter-clockwise from (dol,sir): top
        /// edge to the left, left edge down, bottom edge to the right and right edge up, with Right
        /// correction. Unless FormattingStartInCorner is set, SplitItem then splits the top edge so
        /// the path starts and ends inside it.
        /// </summary>
        public void CreateRectangularShape(Router tool, bool split = true)
        {
            Items.Clear();

            if (Cnc.Settings.FormattingStartInCorner)
                split = false;

            this.Type = KonturaTypes.FORMAT;
            this.Corr = ToolCorrection.Right;
            this.Tool = tool;

            var data = new MtcKonturaData();
            data.SetLineData(dol, sir, 0, 0, sir, 0);
            Items.Add(data);
            data = new MtcKonturaData();
            data.SetLineData(0, sir, 0, 0, 0, 0);
            Items.Add(data);
            data = new MtcKonturaData();
            data.SetLineData(0, 0, 0, dol, 0, 0);
            Items.Add(data);
            data = new MtcKonturaData();
            data.SetLineData(dol, 0, 0, dol, sir, 0);
            Items.Add(data);

            if (split)
                SplitItem();
        }

        internal void AddLine(CPoint3D pnt1, CPoint3D pnt2)
        {
            var data = new MtcKonturaData();
            data.SetLineData(pnt1, pnt2);
            Items.Add(data);
        }

        /// <summary>
        /// Continues from the last segment's end; with an empty list a message box is shown and
        /// nothing is added.
        /// </summary>
        internal void AddLine(CPoint3D pnt)
        {
            if(Items.Count == 0)
            {
                MessageBox.Show("Internal error: add start point first!");
                return;
            }
            var data = new MtcKonturaData();
            var pntStart = Items.Last().PntEnd;
            data.SetLineData(pntStart, pnt);
            Items.Add(data);
        }

        internal void AddArc(CPoint3D pntStart, CPoint3D pntEnd, CPoint3D pntCenter, double rad, double a1, double a2, ArcDirs dir)
        {
            var data = new MtcKonturaData();
            data.SetArcData(pntStart, pntEnd, pntCenter, rad, a1, a2, dir);
            Items.Add(data);
        }

        /// <summary>
        /// Continues from the last segment's end, like AddLine(pnt); an empty list only shows a
        /// message.
        /// </summary>
        internal void AddArc(CPoint3D pnt, CPoint3D pntCenter, double rad, double a1, double a2, ArcDirs dir)
        {
            if (Items.Count == 0)
            {
                MessageBox.Show("Internal error: add start point first!");
                return;
            }

            var data = new MtcKonturaData();
            var pntStart = Items.Last().PntEnd;
            data.SetArcData(pntStart, pnt, pntCenter, rad, a1, a2, dir);
            Items.Add(data);
        }

        internal void AddCircle(CPoint3D pntCenter, double rad)
        {
            var data = new MtcKonturaData();
            data.SetCircleData(pntCenter, rad);
            Items.Add(data);
        }

        /// <summary>
        /// The pocket is stored as a single circle record at the centre with radius rad, with its
        /// sizes and angle in Pocket; PocketToLines or the circular conversions can expand it
        /// later.
        /// </summary>
        internal static MtcKontura CreateRectantangularPocket(CPoint3D pntCenter, double pLen, double pWid, double rad, double dep, double angC, Router tool)
        {
            var mk = new MtcKontura();
            mk.Type = KonturaTypes.POCKET;
            mk.FormType = KonturaFormTypes.Rectangle;
            mk.Tool = tool;
            mk.AddCircle(pntCenter, rad);
            mk.Pocket.Len = pLen;
            mk.Pocket.Wid = pWid;
            mk.Pocket.Rad = rad;
            mk.Pocket.Dep = dep;
            mk.Pocket.AngC = angC;
            return mk;
        }

        /// <summary>
        /// Gives the first arc's r rounded to 2 decimals, or 0 when there are no arcs.
        /// </summary>
        public double GetCornerRadius()
        {
            var arcs = this.Items.Where(i => i.type == MegaType.MEGA_CIRARC).ToList();
            var result = 0.0;
            if (arcs.Count > 0)
                result = arcs[0].r.Round(2);

            return result;
        }

        /// <summary>
        /// Recognises four lines, two lines with two or more arcs, four arcs alone, or three lines
        /// with one arc tagged by SetOpenPocketType, all arcs sharing one radius. It turns Items[0]
        /// into a circle record at the pocket centre with r set to that radius and stores length,
        /// width, radius and depth in Pocket. Any other shape returns false before Items is
        /// changed.
        /// </summary>
        internal bool ConvertToRectangleWithRadius()
        {
            double len = 0;
            double wid = 0;
            double rad = 0;
            var lines = Items.Where(i => i.type == MegaType.MEGA_LINE).ToList();
            var arcs = Items.Where(i => i.type == MegaType.MEGA_CIRARC).ToList();

            if (arcs.Count == 0 && lines.Count == 0)
                return false;

            double dist;
            if (arcs.Count > 0)
            {
                if (arcs.Where(a => Compare.IsEqual(a.r, arcs[0].r)).ToList().Count != arcs.Count)
                    return false;

                rad = arcs[0].r.Round(2);
            }
            if (lines.Count == 4)
            {
                dist = lines[0].ParallelDistanceTo(lines[2]);
                if (double.IsNaN(dist))
                    return false;

                // If lines[0] runs along X (|cos| rounds to 1), its distance to lines[2] is the
                // width, otherwise the length; the second pair is tested with sin, so a vertical
                // lines[1] gives the length.
                if (Math.Abs(Math.Cos(lines[0].Dir.AngleOfVector_XY())).Round(5) == 1d)
                    wid = dist;
                else
                    len = dist;

                dist = lines[1].ParallelDistanceTo(lines[3]);
                if (double.IsNaN(dist))
                    return false;

                if (Math.Abs(Math.Sin(lines[1].Dir.AngleOfVector_XY())).Round(5) == 1d)
                    len = dist;
                else
                    wid = dist;
                // With two arcs and lines[1], lines[3] of equal length, the centre is halfway
                // between the PntCenter of lines[0] and lines[2]; otherwise it is halfway between
                // those of lines[1] and lines[3].
                if (arcs.Count == 2 && lines[1].GetLength() == lines[3].GetLength())
                {
                    Items[0].PntCenter = (lines[0].PntCenter + lines[2].PntCenter) * 0.5;
                }
                else
                {
                    Items[0].PntCenter = (lines[1].PntCenter + lines[3].PntCenter) * 0.5;
                }

                Items[0].type = MegaType.MEGA_CIRCLE;
                Items[0].PntStart = Items[0].PntCenter.Clone();
                Items[0].PntEnd = Items[0].PntCenter.Clone();
                Items[0].r = rad;
            }
            else if (lines.Count == 2 && arcs.Count >= 2)
            {
                dist = lines[0].ParallelDistanceTo(lines[1]);
                if (double.IsNaN(dist))
                    return false;

                wid = dist;

                var len1 = lines[0].GetLength();
                var len2 = lines[1].GetLength();

                // Equal straight sides mean rounded ends add rad at each end, so len1 60 with rad
                // 10 gives 80; otherwise the longer line is taken as the length.
                if (len1 == len2)
                {
                    len = len1 + 2 * rad;
                }
                else
                {
                    len = Math.Max(len1, len2);
                }

                Items[0].PntCenter = (lines[0].PntCenter + lines[1].PntCenter) * 0.5;
                Items[0].PntStart = Items[0].PntCenter.Clone();
                Items[0].PntEnd = Items[0].PntCenter.Clone();
                Items[0].r = rad;
                Items[0].type = MegaType.MEGA_CIRCLE;
            }
            else if (lines.Count == 0 && arcs.Count == 4)
            {
                // Four arcs alone count as a circle of diameter 2*rad; Items[0] is already an arc,
                // so its own centre is kept.
                len = 2 * rad;
                wid = len;

                Items[0].type = MegaType.MEGA_CIRCLE;
                Items[0].a1 = Items[0].a2 = 0;
                Items[0].PntStart = Items[0].PntCenter.Clone();
                Items[0].PntEnd = Items[0].PntCenter.Clone();
                Items[0].r = rad;
            }
            else if(lines.Count == 3 && arcs.Count == 1)
            {
                // Relies on the Outer, Previous and Next tags. Width is the distance between the
                // two side lines and length is the previous side plus rad. The centre lies halfway
                // between the outer line's centre and the point rad beyond the arc centre along
                // dir.
                var prime = lines.FirstOrDefault(k => k.SegmentType == SegmentTypes.Outer);
                var prev = lines.FirstOrDefault(k => k.SegmentType == SegmentTypes.Previous);
                var next = lines.FirstOrDefault(k => k.SegmentType == SegmentTypes.Next);
                if (prime == null || prev == null || next == null)
                    return false;
                dist = prev.ParallelDistanceTo(next);
                if (double.IsNaN(dist))
                    return false;
                wid = dist;
                var primeLen = prev.GetLength();
                len = primeLen + rad;

                var dir = (arcs[0].PntCenter - prime.PntCenter).CreateUnitVector();
                Items[0].PntCenter = (prime.PntCenter + arcs[0].PntCenter + rad * dir) * 0.5;
                Items[0].PntStart = Items[0].PntCenter.Clone();
                Items[0].PntEnd = Items[0].PntCenter.Clone();
                Items[0].r = rad;
                Items[0].type = MegaType.MEGA_CIRCLE;
            }
            else
            {
                return false;
            }

            this.Pocket.Len = len;
            this.Pocket.Wid = wid;
            this.Pocket.Rad = rad;
            // Depth depends on Dir: from the top (z +1) it is deb minus z1, from the bottom (z -1)
            // it is z1 itself, and for any other normal it is -z1.
            if (this.Dir.z == 1)
                this.Pocket.Dep = this.deb - Items[0].z1;
            else if (this.Dir.z == -1)
                this.Pocket.Dep = Items[0].z1;
            else
                this.Pocket.Dep = -Items[0].z1;
            // Length and width both equal to 2*rad make it a Circle; any other size is a
            // Rectangle.
            if (len == wid && wid == 2 * rad)
                FormType = KonturaFormTypes.Circle;
            else
                FormType = KonturaFormTypes.Rectangle;
            Items.RemoveRange(1, Items.Count - 1); // remove external lines/arcs!

            return true;
        }

        /// <summary>
        /// Replaces a Circle form with clockwise half arcs around the circle's centre that
        /// alternate between the points x - r and x + r. With spiral, z drops by a quarter of dz
        /// over each of four halves, and then two halves at the base finish the bottom; e.g. deb 18
        /// and z0 10 give 18, 16, 14, 12, 10, 10, 10. Without spiral, two halves are added at z 0.
        /// Setting FormType to Free keeps it from running twice.
        /// </summary>
        public void ConvertToCircularCutting(bool spiral = true)
        {
            if (FormType != KonturaFormTypes.Circle)
                return;

            var data = this.Items[0]; // apļa kontūra
            Items.RemoveAt(0);
            var z0 = data.PntCenter.z; // apļa pamatnes augstums
            var pCent = new CPoint3D(data.PntCenter.x - data.r, data.PntCenter.y, this.deb);
            var pStart = new CPoint3D(data.PntCenter.x + data.r, data.PntCenter.y, this.deb);
            var pEnd = data.PntCenter.Clone();
            var dz = deb - z0;
            if (spiral)
            {
                pStart = pStart.Clone();
                pStart.z -= dz / 4.0;

                AddArc(pCent.Clone(), pStart.Clone(), pEnd, data.r, Math.PI, 0, ArcDirs.CW);
                pCent = pCent.Clone();
                pCent.z = pStart.z - dz / 4.0;

                AddArc(pCent, pEnd, data.r, 0, Math.PI, ArcDirs.CW);
                pStart = pStart.Clone();
                pStart.z = pCent.z - dz / 4.0;

                AddArc(pStart, pEnd, data.r, Math.PI, 0, ArcDirs.CW);
                pCent = pCent.Clone();
                pCent.z = pStart.z - dz / 4.0;

                AddArc(pCent, pEnd, data.r, 0, Math.PI, ArcDirs.CW);
                pStart = pStart.Clone();
                pStart.z = pCent.z;

                AddArc(pStart, pEnd, data.r, Math.PI, 0, ArcDirs.CW);
                pCent = pCent.Clone();
                pCent.z = pStart.z;

                AddArc(pCent, pEnd, data.r, 0, Math.PI, ArcDirs.CW);
            }
            else
            {
                pCent = pCent.Clone();
                pStart = pStart.Clone();
                pCent.z = 0;
                pStart.z = 0;

                AddArc(pCent, pStart, pEnd, data.r, Math.PI, 0, ArcDirs.CW);
                AddArc(pStart, pCent, pEnd, data.r, 0, Math.PI, ArcDirs.CW);
            }

            FormType = KonturaFormTypes.Free;
        }

        /// <summary>
        /// Clears a circular pocket with half arcs: one descending from deb to the centre's z at
        /// radius step, then for each ring i a half at step*i and a half at step*(i+0.5) centred
        /// half a step to the left, which moves to the next ring; the last ring closes at r.
        /// Example: r 25 with tool 10 gives n 2, step 12.5, rings 12.5 and 25. A tool diameter of 0
        /// does nothing, and when Dia is at most twice the tool the circle is cut around its
        /// outline instead.
        /// </summary>
        public void ConvertToCircularPocketNew()
        {
            double xm;
            double ym;
            double r;
            double dep;
            double tool = Tool.Dia;
            if (tool == 0)
                return;
            var data = Items[0]; // apļa kontūra
            xm = data.PntCenter.x;
            ym = data.PntCenter.y;
            r = data.r;
            dep = this.deb - data.PntCenter.z;

            if (data.Dia <= tool * 2)
            {
                this.ConvertToCircularCutting();
                return;
            }
            Items.RemoveAt(0);
            var n = Math.Floor(r / tool);
            var step = r / n;
            AddKonturaData(xm + step, ym, xm - step, ym, 0, Math.PI, step, 0, dep);

            for (int i = 1; i <= n; i++)
            {
                AddKonturaData(xm - step * i, ym, xm + step * i, ym, Math.PI, 0, step * i, dep, dep);

                if (i < n)
                    AddKonturaData(xm + step * i, ym, xm - step * (i + 1), ym, 0, Math.PI, step * (i + 0.5), dep, dep);
                else
                    AddKonturaData(xm + step * i, ym, xm - step * i, ym, 0, Math.PI, r, dep, dep);
            }

            var entryArc = new EntryArc();
            // The lead-out uses kot_loka of 60 degrees in radians and r_loka of 1.3 times half the
            // tool diameter.
            entryArc.kot_loka = MtConvert.DegToRad(60);
            entryArc.r_loka = 1.3 * tool / 2.0;
            AddLeadOut(entryArc);
            FormType = KonturaFormTypes.Free;
        }

        /// <summary>
        /// Clears a closed contour of three or more segments with nested offset loops: the first
        /// offset by half the tool diameter, each next one by 0.7 of the diameter from the previous
        /// (Dia 10 gives 5, then steps of 7). It stops when an offset is null or has a start point
        /// outside the previous loop, and nothing changes if even the first loop fails that test.
        /// </summary>
        internal void ConvertToPocket()
        {
            if (Tool.Dia == 0)
            {
                MessageBox.Show("Tool diameter for pocket not defined!");
                return;
            }
            if (this.Count < 3)
                return;
            if (!this.IsClosed())
                return;
                        
            var firstOffset = Tool.Dia / 2.0;
            var step = 0.7 * Tool.Dia;

            var contours = new List<MtcKontura>();
            var tempKontura = this.GetOffsetKontura(firstOffset);
            if (tempKontura.AllPointsInsideKontura(this))
                contours.Add(tempKontura.Clone());
            else
                return;

            while (true)
            {
                tempKontura = tempKontura.GetOffsetKontura(step);
                if (tempKontura != null && tempKontura.AllPointsInsideKontura(contours.Last()))
                    contours.Add(tempKontura.Clone());
                else
                    break;
            }
            for (int i = 1; i < contours.Count; i++)
            {
                // Each inner loop ends with a line to the start of the loop just outside it, so
                // emitting from the innermost loop outward gives one connected path.
                contours[i].AddLine(contours[i - 1].Items[0].PntStart);
            }
            Items.Clear();
            for (int i = contours.Count - 1; i >= 0; i--)
            {
                Items.AddRange(contours[i].Items);
            }

            // The loops already include the tool radius, so no further correction is applied.
            Corr = ToolCorrection.No;
        }

        /// <summary>
        /// The other contour's polygon is built from its segment starts plus its last end; only
        /// this contour's start points are tested, so arc bulges are not checked.
        /// </summary>
        private bool AllPointsInsideKontura(MtcKontura kontura)
        {
            var kData = kontura.Items.Select(k => k.PntStart.ToPoint2D()).ToList();
            kData.Add(kontura.Last().PntEnd.ToPoint2D());

            foreach(var data in this.Items)
            {
                var result = ElvoRix.Locator.Utils.pointInPolygon(kData.ToArray(), data.PntStart.ToPoint2D());
                if (!result)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Expands the Pocket record into a Len by Wid rectangle around Items[0]'s centre, rotated
        /// by AngC degrees about Z. Before rotation the path runs top-left, top-right,
        /// bottom-right, bottom-left and back, which is clockwise, with Right correction. SplitItem
        /// then divides the first side.
        /// </summary>
        internal void PocketToLines()
        {
            var pntCenter = Items[0].PntCenter;
            var len = Pocket.Len;
            var wid = Pocket.Wid;
            var angDegC = Pocket.AngC;
            var angRadC = MtConvert.DegToRad(angDegC);
            CMat44 mat = new CMat44();
            mat.RotateAxisZ(angRadC);
            var pntP1 = (pntCenter - new CPoint3D(len / 2.0, -wid / 2.0, 0.0)).ToPoint3D().Rotate(mat, pntCenter);
            var pntP2 = (pntCenter - new CPoint3D(-len / 2.0, -wid / 2.0, 0.0)).ToPoint3D().Rotate(mat, pntCenter);
            var pntP3 = (pntCenter - new CPoint3D(-len / 2.0, +wid / 2.0, 0.0)).ToPoint3D().Rotate(mat, pntCenter);
            var pntP4 = (pntCenter - new CPoint3D(+len / 2.0, +wid / 2.0, 0.0)).ToPoint3D().Rotate(mat, pntCenter);
            this.Items.Clear();
            this.AddLine(pntP1, pntP2);
            this.AddLine(pntP3);
            this.AddLine(pntP4);
            this.AddLine(pntP1);
            this.Type = KonturaTypes.None;
            this.Corr = ToolCorrection.Right;
            SplitItem();
        }

        /// <summary>
        /// Rounds each start point, end point and r to two places.
        /// </summary>
        internal void RoundCoordinates(int decimals)
        {
            foreach (var kdata in this.Items)
            {
                kdata.PntStart = kdata.PntStart.Round(2);
                kdata.PntEnd = kdata.PntEnd.Round(2);
                kdata.r = Math.Round(kdata.r, 2);
            }
        }

        /// <summary>
        /// The conversion runs on a clone so this contour is unchanged; if the shape is not
        /// recognised, the clone's Pocket is returned as it was.
        /// </summary>
        internal MtcPocket GetPocketObject()
        {
            var pKontura = this.Clone();
            pKontura.ConvertToRectangleWithRadius();
            return pKontura.Pocket.Clone();
        }

        /// <summary>
        /// Converts only contours made entirely of lines; each line becomes an MtcCut through
        /// ToCut(deb), appended to listCuts. For "MASIVA", entries are moved with Move(1, 0) and
        /// then Move(3, 1), and these indices count from the start of the whole listCuts, not just
        /// the cuts added here.
        /// </summary>
        public bool ConvertToCuts(List<MtcCut> listCuts, string routerData)
        {
            var isAllLines = this.Items.Where(d => d.type == MegaType.MEGA_LINE).ToList().Count == this.Items.Count;
            if (!isAllLines)
                return false;

            MtcCut cut;
            foreach (var item in this.Items)
            {
                cut = item.ToCut(deb);
                listCuts.Add(cut);
            }

            if(routerData == "MASIVA")
            {
                listCuts.Move(1, 0);
                listCuts.Move(3, 1);
            }

            return true;
        }

        /// <summary>
        /// Cyclic successor in the ring; in an open contour the last segment has none. A segment
        /// not in the list gives index -1 and so returns Items[0].
        /// </summary>
        private MtcKonturaData GetNextSegment(MtcKonturaData currentSegment)
        {
            if (!IsClosed() && currentSegment == this.Items.Last())
                return null;

            var idx = this.Items.IndexOf(currentSegment);
            var idx2 = idx + 1;
            if (idx2 >= this.Items.Count)
                idx2 -= this.Items.Count;

            return this.Items[idx2];
        }

        /// <summary>
        /// Cyclic predecessor in the ring; in an open contour the first segment has none.
        /// </summary>
        private MtcKonturaData GetPrevSegment(MtcKonturaData currentSegment)
        {
            if (!IsClosed() && currentSegment == this.Items.First())
                return null;

            var idx = this.Items.IndexOf(currentSegment);
            var idx2 = idx - 1;
            if (idx2 < 0)
                idx2 += this.Items.Count;

            return this.Items[idx2];
        }

        /// <summary>
        /// Tags the first edge segment as Outer and its ring neighbours as Previous and Next, which
        /// ConvertToRectangleWithRadius and CreateOpenPocketCorrection read. Without an edge
        /// segment, Type stays as it is.
        /// </summary>
        internal void SetOpenPocketType()
        {
            var segData = this.Items.FirstOrDefault(k => k.GetOuterSegmentType(this.dol, this.sir) != OuterSegmentTypes.None);
            if (segData == null)
                return;
            this.Type = KonturaTypes.OpenPocket;
            segData.SegmentType = SegmentTypes.Outer;
            var dataPrev = GetPrevSegment(segData);
            if (dataPrev != null)
                dataPrev.SegmentType = SegmentTypes.Previous;
            var dataNext = GetNextSegment(segData);
            if (dataNext != null)
                dataNext.SegmentType = SegmentTypes.Next;
        }

        /// <summary>
        /// Takes Items[0] as the open side and moves it and its joints with both neighbours by
        /// extension along dir. With one arc, dir points from that arc's centre to the segment's
        /// centre; otherwise it points from Items[3]'s centre. Errors, such as a missing neighbour,
        /// are shown in a message box instead of being thrown.
        /// </summary>
        internal void ExtendOpenPocket(double extension)
        {
            try
            {
                var segData = this.Items[0];
                var segIdx = 0;
                var arcsCount = this.Items.Where(k => k.type == MegaType.MEGA_CIRARC).Count();
                var itemIdx = segIdx + 3;
                var segDataPrev = GetPrevSegment(segData);
                var segDataNext = GetNextSegment(segData);
                CVector3D dir = null;
                if (arcsCount == 1)
                    dir = (segData.PntCenter - this.Items.First(k => k.type == MegaType.MEGA_CIRARC).PntCenter).CreateUnitVector();
                else // 2 arcs
                    dir = ((segData.PntCenter - Items[itemIdx].PntCenter).CreateUnitVector());
                segData.PntStart = segData.PntStart + extension * dir;
                segData.PntEnd = segData.PntEnd + extension * dir;
                segDataPrev.PntEnd = segData.PntStart.Clone();
                segDataNext.PntStart = segData.PntEnd.Clone();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error in: ExtendOpenPocket()\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Chooses the first segment lying on y 0, or else on y equal to deb, rotates it to the
        /// front, and pushes it away from Items[3]'s centre by extension. Its neighbours are
        /// rejoined to the moved ends and tagged Previous and Next.
        /// </summary>
        internal void ExtendSideOpenPocket(double extension)
        {
            try
            {
                var segData = this.Items.FirstOrDefault(k => k.PntStart.y == 0 && k.PntEnd.y == 0);
                if (segData == null)
                    segData = this.Items.FirstOrDefault(k => k.PntStart.y == this.deb && k.PntEnd.y == this.deb);
                if (segData == null)
                    return;
                var segIdx = Items.IndexOf(segData);
                this.SetStart(segIdx);
                segIdx = 0;
                var itemIdx = segIdx + 3;
                var segDataPrev = GetPrevSegment(segData);
                var segDataNext = GetNextSegment(segData);
                var dir = (segData.PntCenter - Items[itemIdx].PntCenter).CreateUnitVector();
                segData.PntStart = segData.PntStart + extension * dir;
                segData.PntEnd = segData.PntEnd + extension * dir;
                segDataPrev.PntEnd = segData.PntStart.Clone();
                segDataNext.PntStart = segData.PntEnd.Clone();
                segDataPrev.SegmentType = SegmentTypes.Previous;
                segDataNext.SegmentType = SegmentTypes.Next;               
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in: ExtendSideOpenPocket()\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns a clone of type OpenPocketCorrection that uses the FormattingToolCW router. When
        /// a Previous segment exists, only it is kept and reversed, which also swaps the correction
        /// side; a line is then cut to run from its old end back to its PntCenter.
        /// </summary>
        public MtcKontura CreateOpenPocketCorrection()
        {
            var k = this.Clone();
            k.Type = KonturaTypes.OpenPocketCorrection;
            k.Tool = Cnc.Settings.Routers[Cnc.Settings.FormattingToolCW];

            var segData = k.Items.FirstOrDefault(d => d.SegmentType == SegmentTypes.Previous);
            if (segData != null)
            {
                k.Items.RemoveAll(d => d != segData);
                k.Reverse();

                if (segData.type == MegaType.MEGA_LINE)
                    segData.PntEnd = segData.PntCenter.Clone();
            }
            return k;
        }

        /// <summary>
        /// For each arc, places a hole of diameter dia (the PocketCornerHolesDia setting when dia
        /// is 0; nothing at all when that setting is 0). The hole sits at the chord's PntCenter,
        /// offset along the chord's clockwise perpendicular by dia/2 minus the arc's vt. From the
        /// top the depth is deb minus z1 and mh.dir is negated; from the bottom the depth is z1.
        /// </summary>
        public void CreateCornerHoles(double dia = 0)
        {
            if (Cnc.Settings.PocketCornerHolesDia == 0)
                return;

            if (dia == 0)
                dia = Cnc.Settings.PocketCornerHolesDia;

            foreach (var rad in Items.Where(k => k.type == MegaType.MEGA_CIRARC).ToList())
            {
                var data = new MtcKonturaData();
                data.PntStart = rad.PntStart;
                data.PntEnd = rad.PntEnd;
                var normDir = data.Dir.PerpendicularCW();

                var pntHole = data.PntCenter + (dia / 2.0 - rad.vt) * normDir;
                var mh = new MtcHole(dol, sir, deb);
                mh.dia = dia;
                mh.PntCenter = pntHole.Clone().Round(6);
                
                if (Dir.z == 1)
                {
                    mh.dep = deb - Items[0].z1;
                    mh.dir = -mh.dir;
                }
                else if (Dir.z == -1)
                {
                    mh.dep = Items[0].z1;
                }
                
                if(CornerHoles == null)
                    CornerHoles = new List<MtcHole>();

                CornerHoles.Add(mh);
            }
        }

        /// <summary>
        /// For each arc whose r differs from rad, the centre moves by offset times sqrt(2) along
        /// the chord's clockwise perpendicular, which matches a 90-degree corner. Its neighbours
        /// are extended by -offset and the arc's ends snapped to them before CalcArcData. Example:
        /// r 5 to rad 8 gives offset 3 and a centre shift of about 4.24.
        /// </summary>
        public void ChangeCornerRadius(double rad)
        {
            foreach (var item in Items.Where(k => k.type == MegaType.MEGA_CIRARC).ToList())
            {
                var offset = rad - item.r;
                if (offset != 0)
                {
                    var data = new MtcKonturaData();
                    data.PntStart = item.PntStart;
                    data.PntEnd = item.PntEnd;
                    var normDir = data.Dir.PerpendicularCW();
                    item.PntCenter = item.PntCenter + offset * Math.Sqrt(2) * normDir;
                    item.r = rad;
                    var prev = GetPrevSegment(item);
                    if (prev != null)
                    {
                        prev.ExtendEnd(-offset);
                    }
                    var next = GetNextSegment(item);
                    if (next != null)
                    {
                        next.ExtendStart(-offset);
                    }
                    if (prev != null)
                        item.PntStart = prev.PntEnd.Clone();
                    if (next != null)
                        item.PntEnd = next.PntStart.Clone();
                    item.CalcArcData();
                }
            }
        }

        /// <summary>
        /// A single line whose start equals its end stands for a point, which ToHole turns into a
        /// hole.
        /// </summary>
        internal bool IsHole()
        {
            return Count == 1 && Items[0].PntStart == Items[0].PntEnd && Items[0].type == MegaType.MEGA_LINE;
        }

        /// <summary>
        /// Position comes from that point, diameter from the tool and depth from deb minus z1.
        /// </summary>
        internal MtcHole ToHole()
        {
            return new MtcHole(dol, sir, deb)
            {
                xm = Items[0].x1,
                ym = Items[0].y1,
                dia = Tool.Dia,
                dep = deb - Items[0].z1,
                Tool = Tool.Key,
            };
        }

        /// <summary>
        /// Only for five or six segments: the first segment of length 9 or less is removed together
        /// with its shorter neighbour (next on a tie), provided both neighbours are at most 50 long
        /// and neither matches its Dir. The remaining segments meet at a new corner made from one's
        /// x and the other's y, at z 0. Any exception, such as a null neighbour in an open contour,
        /// is swallowed.
        /// </summary>
        internal void ProcessSmallCuttings()
        {
            if (Count <= 4 || Count > 6)
                return;

            var smallDataSeg = Items.FirstOrDefault(kd => kd.GetLength() <= 9.0);
            if (smallDataSeg == null)
                return;

            try
            {
                var prevSeg = this.GetPrevSegment(smallDataSeg);
                var nextSeg = this.GetNextSegment(smallDataSeg);

                if (prevSeg.GetLength() > 50 || nextSeg.GetLength() > 50)
                    return;

                if (smallDataSeg.Dir == nextSeg.Dir || smallDataSeg.Dir == prevSeg.Dir)
                    return;

                if (nextSeg.GetLength() > prevSeg.GetLength())
                {
                    var prevSeg2 = this.GetPrevSegment(prevSeg);

                    this.Items.Remove(smallDataSeg);
                    this.Items.Remove(prevSeg);

                    prevSeg2.PntEnd = new CPoint3D(prevSeg2.PntEnd.x, nextSeg.PntStart.y, 0);
                    nextSeg.PntStart = prevSeg2.PntEnd.Clone();
                }
                else
                {
                    var nextSeg2 = this.GetNextSegment(nextSeg);

                    this.Items.Remove(smallDataSeg);
                    this.Items.Remove(nextSeg);

                    prevSeg.PntEnd = new CPoint3D(nextSeg2.PntStart.x, prevSeg.PntEnd.y, 0);
                    nextSeg2.PntStart = prevSeg.PntEnd.Clone();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Makes NoSteps - 1 flattened clones at rising depths; the first is returned, and the
        /// others followed by this contour are inserted after this contour's position in
        /// pListKontura. All of them get NoSteps -1. Example: deb 18, z2 0, NoSteps 3: h 18 and
        /// step 6, so the clones sit at 12 and 6 and this contour keeps its own z.
        /// </summary>
        internal MtcKontura Multiply(List<MtcKontura> pListKontura)
        {
            if (this.NoSteps <= 1)
                return this;

            var konturaList = new List<MtcKontura>();
            for (int j = 0; j < this.NoSteps - 1; j++)
            {
                konturaList.Add(this.Clone());
            }

            var h = this.deb - this.Items[0].z2;
            var step = h / this.NoSteps;
            var steps = 1;

            if ((NoSteps == 2) && (FirstDep != 0))
            {
                step = h - FirstDep;
            }

            foreach (var k in konturaList)
            {
                k.NoSteps = -1;
                k.SetAllZ((h - steps * step) + k.Items[0].z2);
                steps++;
            }

            this.NoSteps = -1;
            konturaList.Add(this);
            var mainK = konturaList.First();
            konturaList.Remove(mainK);
            pListKontura.InsertRange(pListKontura.IndexOf(this) + 1, konturaList);
            return mainK;
        }

        /// <summary>
        /// Removes segments whose ArcAngle is a full turn.
        /// </summary>
        internal void RemoveCircles()
        {
            Items.RemoveAll(i => Compare.IsEqual(i.ArcAngle, 2 * Math.PI));            
        }

        /// <summary>
        /// Also true for an empty list.
        /// </summary>
        internal bool AllCircles()
        {
            return Items.FirstOrDefault(k => k.type != MegaType.MEGA_CIRCLE) == null;
        }

        /// <summary>
        /// Pass depth is the tool Length, limited by a positive WorkLen and, for cut and pocket
        /// types, by a positive StepDep; FORMAT uses StepDep only if some segment is neither Outer
        /// nor EntryExit. Other types and a contour already marked -1 are skipped, and NoSteps is
        /// left unchanged when the pass depth exceeds the total height. Example: deb 18, z2 0,
        /// StepDep 8 give ceil(18 / 8) = 3.
        /// </summary>
        internal void SetNoSteps()
        {
            if (NoSteps == -1)
                return;

            var depth = Tool.Length;
            if (Tool.WorkLen > 0 && Tool.WorkLen < depth)
                depth = Tool.WorkLen;
            var stepDep = depth;
            if (Tool.StepDep > 0 && Tool.StepDep < depth)
                stepDep = Tool.StepDep;
            switch (this.Type)
            {
                case KonturaTypes.None:
                    return;
                case KonturaTypes.IZREZ:
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                case KonturaTypes.OpenPocketContour:
                    depth = stepDep;
                    break;
                case KonturaTypes.FORMAT:
                    if (!this.AllOuterSegments())
                        depth = stepDep;
                    break;
                case KonturaTypes.FORMAT_CORRECTION:
                    return;
                case KonturaTypes.OpenPocketCorrection:
                    return;
                case KonturaTypes.BRAZDA:
                    return;
                case KonturaTypes.BRAZDA3:
                    return;
                case KonturaTypes.BRAZDA4:
                    return;
                case KonturaTypes.UTOR:
                    return;
                case KonturaTypes.SIDE_NUT:
                    return;
                case KonturaTypes.EDGE_ROUTING:
                    return;
                default:
                    return;
            }

            if (depth == 0)
                return;

            var h = this.deb - this.Items[0].z2;
            if (depth > h)
                return;

            this.NoSteps = Convert.ToInt32(Math.Ceiling(h / depth));
        }

        /// <summary>
        /// True when every segment is tagged EntryExit or Outer.
        /// </summary>
        private bool AllOuterSegments()
        {
            var numEE = this.Items.Where(seg => seg.SegmentType == SegmentTypes.EntryExit).Count();
            var numO = this.Items.Where(seg => seg.SegmentType == SegmentTypes.Outer).Count();
            return this.Items.Count() == numEE + numO;
        }

        /// <summary>
        /// Distance of the first segment from the nearer parallel edge: a horizontal segment is
        /// measured from y 0 or sir, a vertical one from x 0 or dol, depending on which half it
        /// lies in. Example: sir 600 and y 580 give 20. A slanted segment or an empty contour gives
        /// 0.
        /// </summary>
        internal double GetOffsetFromOuter()
        {
            if (this.Count == 0)
                return 0;

            var data = this.Items[0];

            if (Compare.IsEqual(data.y1, data.y2))
            {
                if (data.y1 < sir / 2.0)
                    return data.y1;
                else
                    return sir - data.y1;
            }
            else if(Compare.IsEqual(data.x1, data.x2))
            {
                if (data.x1 < dol / 2.0)
                    return data.x1;
                else
                    return dol - data.x1;
            }
            else return 0;
        }
        #endregion
    }
}
