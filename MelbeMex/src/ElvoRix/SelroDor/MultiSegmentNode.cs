/*
 * Turns a polyline of points (the Ppt parameter) into a chain of child nodes: each SegmentNode
 * wraps one cuboid or sweep element, and that element can carry cut nodes at its ends.
 * RefreshNodes splits the points into line and arc segments and orients them head to tail,
 * optionally merging tangent neighbours. It then computes a mitre or slant cut plane for every
 * joint from the unextended geometry, and only after that lengthens the segments and builds the
 * elements. Every computed number is stored together with a formula from
 * Formulizer.GetSegmentValue. The public GetSegmentValue rebuilds a private copy of the tree
 * whenever the root redraw count changes, finds the asked-for node by its position in the live
 * tree and returns the matching value from that copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using System.Xml.Serialization;
using NetTopologySuite.Geometries;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using MtConvert = VelraLin.MtConvert;
using ElvoRix.MTpro;

namespace ElvoRix.SelroDor
{
    /// <summary>
    /// Children of this node are always SegmentNode wrappers, each holding exactly one element node
    /// whose own children are the Left and Right cut nodes, in that order. LocateExisting,
    /// GetSegmentValue and GetJunctionType all index into this shape.
    /// </summary>
    public class MultiSegmentNode : ComplexNode
    {
        /// <summary>
        /// Static, so it applies to every instance at once. When true, GetOrderedSegments collapses
        /// runs of consecutive tangent segments into one MultiSegment before any nodes are built.
        /// </summary>
        [XmlIgnore]
        public static bool TANGENT_MERGE = false;

        /// <summary>
        /// Redraw count that was current when the cached `nodes` tree was last rebuilt.
        /// GetSegmentValue compares it with the root's count to decide whether to rebuild.
        /// </summary>
        [XmlIgnore]
        private uint lastCnt = 0;

        /// <summary>
        /// Private rebuilt tree that GetSegmentValue reads values from. It is kept apart from Nodes
        /// so that the live tree being rendered is never replaced.
        /// </summary>
        [XmlIgnore]
        private NodesList nodes = null;

        /// <summary>
        /// Looked up by name in Parameters, so it resolves only after Init has registered it. Its
        /// ValueBool sets the side: leftSide is its negation everywhere in this class.
        /// </summary>
        [XmlIgnore]
        public ParFloat Mir { get { return Parameters.Get<ParFloat>("Mir"); } }

        /// <summary>
        /// Polyline points. Each CPolyPt carries a position (pnt) and an mpd value; a nonzero mpd
        /// on the second point of a pair makes that pair an arc.
        /// </summary>
        [XmlIgnore]
        public ParPpt Ppt { get { return Parameters.Get<ParPpt>("Ppt"); } }

        /// <summary>
        /// Holds the element type as a number; EType casts it to and from ElementTypes through
        /// ValueInt.
        /// </summary>
        [XmlIgnore]
        private ParFloat ETyp = new ParFloat("ETyp", true, "", 0.0);

        /// <summary>
        /// Element name copied onto every created part; GetBestT also uses it to look up a default
        /// thickness.
        /// </summary>
        [XmlIgnore]
        public ParString Elem = new ParString("Elem", "", "");

        /// <summary>
        /// Tilt in degrees, applied by CreateCuboidNode about a relative axis. Its sign is negated
        /// on the left side.
        /// </summary>
        [XmlIgnore]
        public ParFloat Ang = new ParFloat("Ang", true, "", 0.0);

        public ElementTypes EType
        {
            get { return (ElementTypes)ETyp.ValueInt; }
            set { ETyp.Value = (int)value; }
        }

        public MultiSegmentNode() : base("MultiSegment") { }

        /// <summary>
        /// Copying is left to the base constructor.
        /// </summary>
        public MultiSegmentNode(MultiSegmentNode node) : base(node) { }

        /// <summary>
        /// Registers the two parameters that the Mir and Ppt properties fetch by name. Mir is
        /// stored as a float with a default of 0.0 and read back as a boolean.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Parameters.Add(
                new ParFloat(
                    "Mir",
                    false,
                    LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
                    LangSupp.MTpro.LoadString("Mir", "Druga stran"),
                    0.0)
            );
            Parameters["Mir"].Reserved = false;

            Parameters.Add(new ParPpt("Ppt", LangSupp.MTpro.LoadString("Ppt", "Točke črtovja")));

        }

        /// <summary>
        /// Shifts every polyline point by (x, y) and writes the list back with FromArray; the mpd
        /// values are left as they are. Example: a point at (1, 2) with x = 3 and y = -1 ends at
        /// (4, 1).
        /// </summary>
        public void Translate(double x, double y)
        {
            var translation = new CPoint2D(x, y);
            var ppt = Ppt.ToList();
            ppt.ForEach(p => p.pnt += translation);
            Ppt.FromArray(ppt.ToArray());
        }

        /// <summary>
        /// Alignment has to come before merging: IsTangential compares the end direction of one
        /// segment with the start direction of the next, and that comparison only makes sense once
        /// the chain runs head to tail.
        /// </summary>
        public List<ISegment> GetOrderedSegments()
        {
            var parts = Ppt.ToList();
            var segments = ISegment.Split(parts);
            OrderSegments(segments);
            if (TANGENT_MERGE)
            {
                TangentMerge(segments);
            }

            return segments;
        }

        /// <summary>
        /// providedT is the thickness used by slant cuts. Any value that is not positive makes
        /// GetBestT look the thickness up. Because it is passed by ref, the first lookup is reused
        /// for every later joint. existingNodes supplies the junction type for each joint; when it
        /// is null or empty every joint is cut as a mitre.
        /// </summary>
        public void RefreshNodes(double providedT = -1, NodesList existingNodes = null)
        {
            // Clears whatever list Nodes currently points at. GetSegmentValue swaps in a fresh
            // list before calling this, so the rendered children survive that path.
            Nodes.Clear();

            int ks = Ks.ValueInt;

            var segments = GetOrderedSegments();
            var cutDataList = new List<CutData>();

            int n = segments.Count;

            // A single segment has no joints, so it gets neither cut nodes nor extension;
            // cutDataList stays empty.
            if (segments.Count >= 2)
            {
                // One pair of flags per segment: [0] says whether its start is extended and cut,
                // [1] says the same for its end.
                List<bool[]> extendFlags = new List<bool[]>();
                for (int i = 0; i < n; i++)
                {
                    var cur = segments[i];
                    // Indices wrap around, so the first segment sees the last one as prev and the
                    // last segment sees the first one as next.
                    var prev = segments[(i - 1) >= 0 ? i - 1 : n - 1];
                    var next = segments[(i + 1) < n ? i + 1 : 0];

                    // Interior ends are always extended. The open ends of the chain are extended
                    // only when the chain closes on itself (Touches) and prev and next are
                    // different segments, which rules out a two-segment chain. Example: an open
                    // chain of 3 gives [false,true], [true,true], [true,false]; a closed triangle
                    // gives true on every end.
                    bool extendPrev = i > 0 || (cur.Touches(prev) && prev != next);
                    bool extendNext = i < n - 1 || (cur.Touches(next) && prev != next);

                    extendFlags.Add(new bool[] { extendPrev, extendNext });
                }

                for (int i = 0; i < n; i++)
                {
                    var flags = extendFlags[i];
                    // Cut planes are computed before ExtendSegment, so they use the original joint
                    // points. Every segment's prev and next still hold their unextended
                    // geometry, because no segment is extended until all cuts have been computed.
                    cutDataList.Add(GetCutNodes(i, segments, flags[0], flags[1], ref providedT, existingNodes));
                }

                // Extension runs only after every cut has been computed. Each line end grows
                // outward by 20 × 100 = 2000 units; an arc end ignores the 100 and slides 40 units
                // along its circle.
                for (int i = 0; i < n; i++)
                {
                    var cur = segments[i];
                    var flags = extendFlags[i];
                    ExtendSegment(cur, flags[0], flags[1]);
                }
            }

            // With these values every part receives its cut nodes, and IsSweep alone decides
            // between a cuboid and a sweep.
            bool drawCutNodes = true;
            bool simple = false;
            for (int i = 0; i < segments.Count; i++)
            {
                // Taken from the already-extended segment, so the element overshoots each joint
                // and the cut nodes trim it back.
                var pprim = segments[i].ToPrimitive();
                ElementNode part;
                if (simple || !segments[i].IsSweep())
                    part = CreateCuboidNode("Segment", pprim, i);
                else
                    part = CreateSweepNode("Segment", pprim, i);

                // cutDataList is empty when there are fewer than two segments, and this bound
                // keeps such a part without cuts.
                if (drawCutNodes && i < cutDataList.Count)
                {
                    CutData d = cutDataList[i];
                    if (d.Left != null)
                        part.Nodes.Add(d.Left);
                    if (d.Right != null)
                        part.Nodes.Add(d.Right);
                }

                // The wrapper gives the shape that LocateExisting and GetSegmentValue rely on:
                // segment index, then element, then cut index.
                var segmentNode = new SegmentNode();
                segmentNode.Nodes.Add(part);
                Nodes.Add(segmentNode);
            }

        }

        /// <summary>
        /// Replaces each tangent pair i, i+1 with the MultiSegment returned by IsTangential.
        /// Decrementing i makes the merged piece be tested again against the new next segment, so a
        /// whole run collapses into one. Example: [a, b, c] with a–b and b–c tangent becomes [ab]
        /// and then [abc]; IsTangential flattens ab, so the result is one level deep.
        /// </summary>
        private void TangentMerge(List<ISegment> segments)
        {
            for (int i = 0; i < segments.Count - 1; i++)
            {
                var seg1 = segments[i];
                var seg2 = segments[i + 1];

                var tangent = seg1.IsTangential(seg2);

                if (tangent != null)
                {
                    // After the insert, the two originals have moved to i+1 and i+2; removing at
                    // i+1 twice deletes both.
                    segments.Insert(i, tangent);
                    segments.RemoveAt(i + 1);
                    segments.RemoveAt(i + 1);

                    i--;
                }
            }
        }

        /// <summary>
        /// Segment 0 keeps its orientation. Every later segment is reversed when its start is not
        /// equal (by CPoint2D ==) to the end of the one before it. A MultiSegment cannot reach this
        /// point with a mismatch, because merging happens afterwards and its Swap throws.
        /// </summary>
        private void OrderSegments(List<ISegment> segments)
        {
            for (int i = 1; i < segments.Count; i++)
            {
                segments[i].AlignTo(segments[i - 1]);
            }
        }

        /// <summary>
        /// scaleFactor only affects lines. LineSegment moves an end by T × scaleFactor, while
        /// SweepSegment ignores it and moves by 2 × T along the arc.
        /// </summary>
        private void ExtendSegment(ISegment segment, bool extendPrev, bool extendNext)
        {
            double scaleFactor = 100.0;

            if (extendPrev)
                segment.ExtendA(scaleFactor, 20.0);

            if (extendNext)
                segment.ExtendB(scaleFactor, 20.0);
        }

        /// <summary>
        /// Returns Mitter when there is no earlier tree, or when the current segment or the
        /// neighbour is an arc. Otherwise the type stored on a SegmentNode of existingNodes
        /// decides, which assumes that list is ordered like the segments. Each SegmentNode's
        /// JunctionType therefore describes the joint at its end.
        /// </summary>
        private MultiSegmentNodeJunctionTypes GetJunctionType(ISegment prev, ISegment cur, int i, NodesList existingNodes, bool left)
        {
            if (existingNodes == null || existingNodes.Count == 0 || cur.IsSweep())
                return MultiSegmentNodeJunctionTypes.Mitter;
            else
            {
                if (left)
                {
                    if (prev.IsSweep())
                        return MultiSegmentNodeJunctionTypes.Mitter;
                    // The start joint of segment i is the end joint of segment i-1. Example: with
                    // 3 segments, i = 0 reads existingNodes[2] and i = 2 reads existingNodes[1].
                    return (existingNodes[(i == 0 ? (existingNodes.Count - 1) : (i - 1))] as SegmentNode).JunctionType;
                }
                else
                {
                    // For the right end the neighbour passed in is the next segment.
                    if (prev.IsSweep())
                        return MultiSegmentNodeJunctionTypes.Mitter;
                    // The end joint of segment i belongs to SegmentNode i itself, so the right end
                    // of segment 0 reads existingNodes[0].
                    return (existingNodes[i] as SegmentNode).JunctionType;
                }
            }
        }

        /// <summary>
        /// Builds the cut nodes for both ends of segment i. An end stays null when its flag is
        /// false, or when the junction type is none of the three handled cases. Fewer than two
        /// segments return an empty CutData at once.
        /// </summary>
        private CutData GetCutNodes(int i, List<ISegment> segments, bool cutLeft, bool cutRight, ref double providedT, NodesList existingNodes = null)
        {
            CutData data = new CutData();

            if (segments.Count <= 1)
                return data;

            int ks = Ks.ValueInt;

            int n = segments.Count;

            ISegment cur = segments[i];
            ISegment prev = segments[(i - 1) >= 0 ? i - 1 : n - 1];
            ISegment next = segments[(i + 1) < n ? i + 1 : 0];

            if (cutLeft)
            {
                // The start joint is judged against prev and the end joint against next;
                // GetJunctionType receives that neighbour as its first argument.
                MultiSegmentNodeJunctionTypes junctionType = GetJunctionType(prev, cur, i, existingNodes, true);
                switch (junctionType)
                {
                    case MultiSegmentNodeJunctionTypes.Mitter:
                        handleJunctionTypeMitter(ks, true, false, prev, cur, next, data);
                        break;
                    // Slant1 and Slant2 take the same path and differ only in which of the two
                    // candidate intersection points becomes the cut origin.
                    case MultiSegmentNodeJunctionTypes.Slant1:
                        handleJunctionTypeSlant(ks, true, false, prev, cur, next, data, true, ref providedT);
                        break;
                    case MultiSegmentNodeJunctionTypes.Slant2:
                        handleJunctionTypeSlant(ks, true, false, prev, cur, next, data, false, ref providedT);
                        break;

                }
            }

            if (cutRight)
            {
                MultiSegmentNodeJunctionTypes junctionType = GetJunctionType(next, cur, i, existingNodes, false);
                switch (junctionType)
                {
                    case MultiSegmentNodeJunctionTypes.Mitter:
                        handleJunctionTypeMitter(ks, false, true, prev, cur, next, data);
                        break;
                    case MultiSegmentNodeJunctionTypes.Slant1:
                        handleJunctionTypeSlant(ks, false, true, prev, cur, next, data, true, ref providedT);
                        break;
                    case MultiSegmentNodeJunctionTypes.Slant2:
                        handleJunctionTypeSlant(ks, false, true, prev, cur, next, data, false, ref providedT);
                        break;

                }
            }

            // Each numeric value already set by the handlers is paired with the formula Formulizer
            // returns for the same name. These names are the keys that GetSegmentValue's CutNode
            // switch answers.
            if (data.Left != null)
            {
                var xf = Formulizer.GetSegmentValue("RotX");
                var yf = Formulizer.GetSegmentValue("RotY");
                var zf = Formulizer.GetSegmentValue("RotZ");
                var tXf = Formulizer.GetSegmentValue("OffX");
                var tYf = Formulizer.GetSegmentValue("OffY");
                var tZf = Formulizer.GetSegmentValue("OffZ");
                data.Left.RotX.AssignFormula(xf);
                data.Left.RotY.AssignFormula(yf);
                data.Left.RotZ.AssignFormula(zf);
                data.Left.OffX.AssignFormula(tXf);
                data.Left.OffY.AssignFormula(tYf);
                data.Left.OffZ.AssignFormula(tZf);
            }

            if (data.Right != null)
            {
                data.Right.RotX.AssignFormula(Formulizer.GetSegmentValue("RotX")); ;
                data.Right.RotY.AssignFormula(Formulizer.GetSegmentValue("RotY")); ;
                data.Right.RotZ.AssignFormula(Formulizer.GetSegmentValue("RotZ")); ;
                data.Right.OffX.AssignFormula(Formulizer.GetSegmentValue("OffX")); ;
                data.Right.OffY.AssignFormula(Formulizer.GetSegmentValue("OffY")); ;
                data.Right.OffZ.AssignFormula(Formulizer.GetSegmentValue("OffZ")); ;
            }

            return data;
        }

        /// <summary>
        /// Returns a copy of the segment moved sideways by offset, along the CCW perpendicular when
        /// leftSide is true and the CW one otherwise. The length and direction stay the same.
        /// </summary>
        private static LineSegment GetParallel(LineSegment segment, bool leftSide, double offset)
        {
            var direction = segment.getDirectionB().CreateUnitVector();
            var norm = leftSide ?
                            direction.PerpendicularCCW() :
                            direction.PerpendicularCW();
            var shift = norm * offset;

            return new LineSegment(segment.A + shift, segment.B + shift);
        }

        /// <summary>
        /// Lengthens the segment by extend at both ends before converting it to a NetTopologySuite
        /// LineString, so that neighbouring lines still cross even when the crossing lies beyond
        /// the real ends. Example: (0,0)–(10,0) with extend 1000 becomes (-1000,0)–(1010,0).
        /// </summary>
        private static LineString ToLineString(LineSegment segment, double extend)
        {
            var direction = segment.getDirectionB().CreateUnitVector();
            var shift = direction * extend;

            var p1 = (segment.A - shift).ToCoordinate();
            var p2 = (segment.B + shift).ToCoordinate();

            var gf = new GeometryFactory();

            return gf.CreateLineString(new[] { p1, p2 });
        }

        private static CPoint2D Intersect(LineString s0, LineString s1)
        {
            var inter = s0.Intersection(s1);

            // NetTopologySuite returns an empty geometry for parallel lines that do not meet and a
            // LineString for overlapping ones; in those cases, and for any other shape of result
            // that is not a single Point, this gives null.
            if (inter == null || inter.IsEmpty || !(inter is Point))
                return null;

            return (inter.Coordinate).ToPoint2D();
        }

        /// <summary>
        /// A positive thk is returned unchanged. Otherwise the element's default thickness is
        /// looked up and stored back into thk, so later calls that share the same ref variable skip
        /// the lookup. A lookup that returns zero or less is repeated on the next call.
        /// </summary>
        private double GetBestT(ref double thk)
        {
            if (thk > 0)
                return thk;

            var elem = new EInfo(0);

            elem.SetDefaultElemData(Root.Name, Elem.Value);

            thk = elem.GetElemThk();

            return thk;
        }

        /// <summary>
        /// The slant cut plane follows the neighbouring line's normal rather than bisecting the
        /// joint. Its origin is where cur meets either the neighbour or the neighbour's parallel
        /// shifted by thickness t toward the side set by Mir. GetJunctionType sends arcs to the
        /// mitre path, so both segments here are expected to be LineSegment.
        /// </summary>
        private void handleJunctionTypeSlant(int ks, bool cutLeft, bool cutRight, ISegment prev, ISegment cur, ISegment next, CutData cutData, bool slant1, ref double providedT)
        {
            if (cutLeft)
            {
                var prevDir = prev.getDirectionB().PerpendicularCW().ToVector3D(ks);
                var curDir = cur.getDirectionB().ToVector3D(ks);
                var leftSide = !Mir.ValueBool;
                var t = GetBestT(ref providedT);

                var scale = 1000.0;
                LineString lhs = ToLineString(cur as LineSegment, scale);
                LineString rhs = ToLineString(prev as LineSegment, scale);
                LineString par = ToLineString(GetParallel(prev as LineSegment, leftSide, t), scale);

                CPoint2D source1 = Intersect(lhs, rhs);
                CPoint2D source2 = Intersect(lhs, par);

                // Intersect returns null for parallel lines, so a collinear joint takes a mitre
                // cut instead.
                if (source1 == null || source2 == null)
                {
                    handleJunctionTypeMitter(ks, true, false, prev, cur, next, cutData);
                    // The return below skips the cutRight block, so the right end is handled here
                    // by a recursive call with cutLeft false.
                    if (cutRight)
                        handleJunctionTypeSlant(ks, false, true, prev, cur, next, cutData, slant1, ref providedT);
                    return;
                }

                // Slant1 picks whichever candidate lies farther from cur's far end. Example: cur
                // (0,0)–(10,0), joint at (0,0), parallel crossing at (2,0): the distances to B are
                // 10 and 8, so Slant1 takes (0,0) and Slant2 takes (2,0).
                var source = source1.DistanceToPoint(cur.getB()) > source2.DistanceToPoint(cur.getB()) ?
                                source1 :
                                source2;

                if (!slant1)
                {
                    source = source1.DistanceToPoint(cur.getB()) < source2.DistanceToPoint(cur.getB()) ?
                                                    source1 :
                                                    source2;
                }

                var mirDir = prevDir.CreateUnitVector();
                // Keeps whichever of mirDir and -mirDir scores higher against curDir under %, so
                // the cut normal has a consistent orientation relative to the segment's direction
                // of travel.
                if ((-mirDir % curDir) > (mirDir % curDir))
                {
                    mirDir *= -1;
                }
                var refAxis = GetReferenceAxis(ks);

                // Builds a frame from the plane's reference axis and the cut normal; c0, c1 and v0
                // are three points around o, from which CMat44.FromPoints derives the cut's
                // placement.
                var plane = (refAxis * mirDir).CreateUnitVector();
                var cross = (-(plane * mirDir)).CreateUnitVector();

                CPoint3D o = source.ToPoint3D(ks);
                CPoint3D c0 = o + cross;
                CPoint3D c1 = o + plane;
                CPoint3D v0 = o + (cross + plane).CreateUnitVector();

                var mat = CMat44.FromPoints(c0, c1, v0);

                CutNode node = new CutNode();
                node.OffX.Value = mat.Origin.x;
                node.OffY.Value = mat.Origin.y;
                node.OffZ.Value = mat.Origin.z;
                // Slant cuts at the start are marked with Side 1.0, while the end cut and both
                // mitre cuts use 0.0.
                node.Side.Value = 1.0;
                node.Side.AssignFormula(Formulizer.GetSegmentValue("Side"));
                node.RotX.Value = MtConvert.RadToDeg(mat.GetEulerX());
                node.RotY.Value = MtConvert.RadToDeg(mat.GetEulerY());
                node.RotZ.Value = MtConvert.RadToDeg(mat.GetEulerZ());

                cutData.Left = node;
            }

            if (cutRight)
            {
                var nextDir = next.getDirectionB().PerpendicularCW().ToVector3D(ks);
                var curDir = cur.getDirectionB().ToVector3D(ks);
                var leftSide = !Mir.ValueBool;
                var t = GetBestT(ref providedT);

                var scale = 1000.0;
                LineString lhs = ToLineString(cur as LineSegment, scale);
                LineString rhs = ToLineString(next as LineSegment, scale);

                LineString par = ToLineString(GetParallel(next as LineSegment, leftSide, t), scale);

                CPoint2D source1 = Intersect(lhs, rhs);
                CPoint2D source2 = Intersect(lhs, par);

                if (source1 == null || source2 == null)
                {
                    handleJunctionTypeMitter(ks, false, true, prev, cur, next, cutData);
                    return;
                }

                // At the end joint Slant1 picks the candidate nearer to cur's start. Example: cur
                // (0,0)–(10,0), joint (10,0), parallel crossing at (8,0): the distances to A are
                // 10 and 8, so Slant1 takes (8,0) and Slant2 takes (10,0).
                var source = source1.DistanceToPoint(cur.getA()) < source2.DistanceToPoint(cur.getA()) ?
                                source1 :
                                source2;

                if (!slant1)
                {
                    source = source1.DistanceToPoint(cur.getA()) > source2.DistanceToPoint(cur.getA()) ?
                                                    source1 :
                                                    source2;
                }

                var mirDir = nextDir.CreateUnitVector();
                if ((-mirDir % curDir) > (mirDir % curDir))
                {
                    mirDir *= -1;
                }
                var refAxis = GetReferenceAxis(ks);

                var plane = (refAxis * mirDir).CreateUnitVector();
                var cross = -(plane * mirDir).CreateUnitVector();

                CPoint3D o = source.ToPoint3D(ks);
                CPoint3D c0 = o + cross;
                CPoint3D c1 = o + plane;
                CPoint3D v0 = o + (cross + plane).CreateUnitVector();

                var mat = CMat44.FromPoints(c0, c1, v0);

                CutNode node = new CutNode();
                node.OffX.Value = mat.Origin.x;
                node.OffY.Value = mat.Origin.y;
                node.OffZ.Value = mat.Origin.z;
                node.Side.Value = 0.0;
                node.Side.AssignFormula(Formulizer.GetSegmentValue("Side"));
                node.RotX.Value = MtConvert.RadToDeg(mat.GetEulerX());
                node.RotY.Value = MtConvert.RadToDeg(mat.GetEulerY());
                node.RotZ.Value = MtConvert.RadToDeg(mat.GetEulerZ());

                cutData.Right = node;
            }
        }

        /// <summary>
        /// Mitre cuts sit exactly on the joint point. Their normal is the sum of the two segments'
        /// forward directions, since getDirectionA points outward at a start and is negated here.
        /// Example: prev along +X into (10,0), cur going +Y from there: v = (1,1)/√2, a 45° cut.
        /// </summary>
        private void handleJunctionTypeMitter(int ks, bool cutLeft, bool cutRight, ISegment prev, ISegment cur, ISegment next, CutData cutData)
        {
            if (cutLeft)
            {
                CPoint2D source = cur.getA();

                var prevDir = prev.getDirectionB().ToVector3D(ks);
                var curDir = -(cur.getDirectionA().ToVector3D(ks));
                var v = (prevDir + curDir).CreateUnitVector();

                var refAxis = GetReferenceAxis(ks);

                var plane = (refAxis * v).CreateUnitVector();
                var cross = (plane * v).CreateUnitVector();

                CPoint3D o = source.ToPoint3D(ks);
                CPoint3D c0 = o + cross;
                CPoint3D c1 = o + plane;
                CPoint3D v0 = o + (cross + plane).CreateUnitVector();

                var mat = CMat44.FromPoints(c0, c1, v0);

                CutNode node = new CutNode();
                node.OffX.Value = mat.Origin.x;
                node.OffY.Value = mat.Origin.y;
                node.OffZ.Value = mat.Origin.z;
                node.Side.Value = 0.0;
                node.Side.AssignFormula(Formulizer.GetSegmentValue("Side"));
                node.RotX.Value = MtConvert.RadToDeg(mat.GetEulerX());
                node.RotY.Value = MtConvert.RadToDeg(mat.GetEulerY());
                node.RotZ.Value = MtConvert.RadToDeg(mat.GetEulerZ());

                cutData.Left = node;
            }

            if (cutRight)
            {
                // End-joint mirror of the block above: the origin is cur's end, and v adds cur's
                // forward direction to next's forward direction.
                CPoint2D source = cur.getB();

                var curDir = cur.getDirectionB().ToVector3D(ks);
                var nextDir = -(next.getDirectionA().ToVector3D(ks));
                var v = (curDir + nextDir).CreateUnitVector();

                var refAxis = GetReferenceAxis(ks);

                var plane = (refAxis * v).CreateUnitVector();
                // Unlike the start cut, the cross vector is negated here, which sets the other
                // orientation of the frame for the end cut.
                var cross = (-(plane * v)).CreateUnitVector();

                CPoint3D o = source.ToPoint3D(ks);
                CPoint3D c0 = o + cross;
                CPoint3D c1 = o + plane;
                CPoint3D v0 = o + (cross + plane).CreateUnitVector();

                var mat = CMat44.FromPoints(c0, c1, v0);

                CutNode node = new CutNode();
                node.OffX.Value = mat.Origin.x;
                node.OffY.Value = mat.Origin.y;
                node.OffZ.Value = mat.Origin.z;
                node.Side.Value = 0.0;
                node.Side.AssignFormula(Formulizer.GetSegmentValue("Side"));
                node.RotX.Value = MtConvert.RadToDeg(mat.GetEulerX());
                node.RotY.Value = MtConvert.RadToDeg(mat.GetEulerY());
                node.RotZ.Value = MtConvert.RadToDeg(mat.GetEulerZ());

                cutData.Right = node;
            }
        }

        /// <summary>
        /// Only ks values 1, 2 and 5 are handled, mapping to the XY, XZ and YZ planes; any other
        /// value throws. CreateCuboidNode calls this before its own switches, so those switches
        /// never see another value.
        /// </summary>
        private double GetAngleOfVector(CVector3D a, int ks)
        {
            switch (ks)
            {
                case 1:
                    return a.AngleOfVector_XY();
                case 2:
                    return a.AngleOfVector_XZ();
                case 5:
                    return a.AngleOfVector_YZ();
                default:
                    throw new Exception($"Unsupported KS: {ks}");
            }
        }

        /// <summary>
        /// Each case returns the negated axis perpendicular to the working plane that
        /// GetAngleOfVector uses for the same ks: -Z for XY, -Y for XZ, -X for YZ.
        /// </summary>
        private CVector3D GetReferenceAxis(int ks)
        {
            switch (ks)
            {
                /*      ref 
                 *       ^
                 *       |
                 *  X-----------
                 *       |
                 *       |
                */
                case 1:
                    return new CVector3D(0, 0, -1);
                /*      ref 
                 *       ^
                 *       |
                 *  X-----------
                 *       |
                 *       |
                */
                case 2:
                    return new CVector3D(0, -1, 0);
                /*      ref 
                 *       ^
                 *       |
                 *  Y-----------
                 *       |
                 *       |
                */
                case 5:
                    return new CVector3D(-1, 0, 0);
                default:
                    throw new Exception($"Unsupported KS: {ks}");
            }
        }

        /// <summary>
        /// Moves the given points so that the first one sits at the origin, rewriting pnt on the
        /// array's own objects. The removed offset goes into X/Y/Z, rounded to 9 decimals. Example:
        /// points (5,5) and (15,5) become (0,0) and (10,0), and (5,5), mapped through ks, becomes
        /// the position.
        /// </summary>
        private ElementNode CreateSweepNode(string name, CPolyPt[] ppt, int i)
        {
            int ks = Ks.ValueInt;

            CPoint3D pOffset = (ppt[0].pnt).ToPoint3D(ks);

            foreach (CPolyPt poly in ppt)
                poly.pnt = (poly.pnt - pOffset.ToPoint2D(ks)).ToPoint2D();

            var cuboidPart = new SweepNode(name);

            cuboidPart.Ppt.FromArray(ppt);
            // L is the length of the translated polyline and is paired with the "L" formula, which
            // GetSegmentValue answers only for sweeps.
            cuboidPart.L.Value = new CMegaPolyLine() { ppt = ppt }.GetLength();
            cuboidPart.L.AssignFormula(Formulizer.GetSegmentValue("L"));

            cuboidPart.W.Formula = "[..H]";
            cuboidPart.T.Formula = "0";

            cuboidPart.Ks.Value = Ks.Value;
            cuboidPart.Elem.Value = Elem.Value;
            cuboidPart.Mir.Value = Mir.Value;

            cuboidPart.X.Value = Math.Round(pOffset.x, 9);
            cuboidPart.X.AssignFormula(Formulizer.GetSegmentValue("X"));
            cuboidPart.Y.Value = Math.Round(pOffset.y, 9);
            cuboidPart.Y.AssignFormula(Formulizer.GetSegmentValue("Y"));
            cuboidPart.Z.Value = Math.Round(pOffset.z, 9);
            cuboidPart.Z.AssignFormula(Formulizer.GetSegmentValue("Z"));

            return cuboidPart;
        }

        /// <summary>
        /// Only ppt[0] and ppt[1] are used, so a MultiSegment without arcs is built as the straight
        /// chord between its ends. The cuboid's W is the segment length, and the child's Ks is
        /// remapped: 1→4, 2→6, 5→1. A CuboidNode passed in is filled instead of a new one.
        /// </summary>
        private ElementNode CreateCuboidNode(string name, CPolyPt[] ppt, int i, CuboidNode cuboidPart = null)
        {
            int ks = Ks.ValueInt;

            if (cuboidPart == null)
                cuboidPart = new CuboidNode(name);

            var seg = new LineSegment(ppt[0].pnt, ppt[1].pnt);

            CVector3D v = seg.getDirectionB().ToVector3D(ks);

            double angRotAroundKsZAxis = GetAngleOfVector(v, ks);


            cuboidPart.L.Formula = "[..H]";
            cuboidPart.W.Value = seg.Length();
            cuboidPart.W.AssignFormula(Formulizer.GetSegmentValue("W"));
            cuboidPart.T.Formula = "0";

            switch (ks)
            {
                case 1:
                    cuboidPart.Ks.Value = 4f;
                    break;
                case 2:
                    cuboidPart.Ks.Value = 6f;
                    break;
                case 5:
                    cuboidPart.Ks.Value = 1f;
                    break;
            }
            cuboidPart.Elem.Value = Elem.Value;

            cuboidPart.Type = EType;

            // Find a point on line that is not mirrored.
            CPoint2D[] points = { seg.A, seg.B };
            // The side decides both the rotation (a half turn is added on the left side) and which
            // endpoint becomes the cuboid's origin.
            bool leftSide = !Mir.ValueBool;
            CPoint2D p2 = points[0];

            CMat44 mat44 = new CMat44();
            CVector3D offset = null;

            switch (ks)
            {
                case 1:
                    mat44.RotateAxisZ(leftSide ? (Math.PI + angRotAroundKsZAxis) : (angRotAroundKsZAxis));
                    mat44.RotateAxisRelX(MtConvert.DegToRad(leftSide ? -Ang.Value : Ang.Value));
                    
                    // For ks 1 and 2 the left side anchors at the segment end B and the right side
                    // at A; ks 5 does the opposite.
                    p2 = points[(leftSide ? 1 : 0)];
                    break;
                case 2:
                    mat44.RotateAxisY(leftSide ? (Math.PI - angRotAroundKsZAxis) : -angRotAroundKsZAxis);
                    mat44.RotateAxisRelX(MtConvert.DegToRad(leftSide ? -Ang.Value : Ang.Value));

                    p2 = points[(leftSide ? 1 : 0)];
                    break;
                case 5:
                    mat44.RotateAxisX(leftSide ? (Math.PI + angRotAroundKsZAxis) : (angRotAroundKsZAxis));
                    mat44.RotateAxisRelY(MtConvert.DegToRad(leftSide ? -Ang.Value : Ang.Value));

                    p2 = points[(leftSide ? 0 : 1)];
                    break;
            }

            // Euler angles from the rotation matrix are stored in degrees, each with its
            // Formulizer formula.
            cuboidPart.Rx.Value = MtConvert.RadToDeg(mat44.GetEulerX());
            cuboidPart.Rx.AssignFormula(Formulizer.GetSegmentValue("Rx"));
            cuboidPart.Ry.Value = MtConvert.RadToDeg(mat44.GetEulerY());
            cuboidPart.Ry.AssignFormula(Formulizer.GetSegmentValue("Ry"));
            cuboidPart.Rz.Value = MtConvert.RadToDeg(mat44.GetEulerZ());
            cuboidPart.Rz.AssignFormula(Formulizer.GetSegmentValue("Rz"));

            CPoint3D offsetToActual = p2.ToPoint3D(ks);

            if (offset != null)
            {
                offsetToActual = offsetToActual + offset;
            }

            cuboidPart.X.Value = offsetToActual.x;
            cuboidPart.X.AssignFormula(Formulizer.GetSegmentValue("X"));
            cuboidPart.Y.Value = offsetToActual.y;
            cuboidPart.Y.AssignFormula(Formulizer.GetSegmentValue("Y"));
            cuboidPart.Z.Value = offsetToActual.z;
            cuboidPart.Z.AssignFormula(Formulizer.GetSegmentValue("Z"));

            return cuboidPart;
        }

        /// <summary>
        /// Builds one sweep spanning the whole polyline without splitting it into segments. Its W
        /// copies the H formula, and its value falls back to defaultPositionHeight when H's value
        /// is zero.
        /// </summary>
        internal SweepNode CreateDummySweepNode(double defaultPositionHeight)
        {
            var cuboidPart = new SweepNode();

            cuboidPart.Ppt.Value = Ppt.Value;

            cuboidPart.W.Formula = H.Formula;
            
            cuboidPart.W.Value = Compare.IsZero(H.Value) ? defaultPositionHeight : H.Value;

            cuboidPart.T.Formula = "0";

            cuboidPart.Ks.Value = Ks.Value;
            cuboidPart.Elem.Value = Elem.Value;
            cuboidPart.Type = EType;

            // Length of the full polyline built from all of Ppt's points.
            cuboidPart.L.Value = new CMegaPolyLine { ppt = Ppt.ToList().ToArray() }.GetLength();

            return cuboidPart;
        }

        /// <summary>
        /// Looks up n by reference in the live tree. idx0 is the segment index. idx1 is -1 when n
        /// is the element itself, or else its index among the element's children. Example: the
        /// Right cut of segment 2 gives (2, 1), or (2, 0) if that element has no Left cut. Both
        /// indices are -1 when n is not found.
        /// </summary>
        private void LocateExisting(NodeObject n, out int idx0, out int idx1)
        {
            idx0 = idx1 = -1;

            foreach (NodeObject seg in Nodes)
            {
                idx0++;
                idx1 = -1;
                NodeObject node = seg.Nodes[0];

                if (ReferenceEquals(node, n))
                    return;

                foreach (NodeObject child in node.Nodes)
                {
                    idx1++;
                    if (ReferenceEquals(child, n))
                        return;
                }
            }

            idx0 = idx1 = -1;
        }

        #region FOR Formulizer implementation - GetSegmentParameterValue

        /// <summary>
        /// This method is an entrypoint for Formulizer class, it will
        /// calculate proper values for Cuboids within MultiSegments based on 
        /// the provided node - current node for which formula is being calculated.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public double GetSegmentValue(NodeObject node, string param)
        {
            // Drops the first character of param, so the remainder has to match one of the case
            // labels below exactly.
            param = param.Substring(1);
            // A missing MTproMac counts as redraw 0, so the cache is built once and then reused
            // until a redraw counter appears.
            uint rCnt = Root.MTproMac == null ? 0 : Root.MTproMac.RedrawCount;

            // Rebuilds at most once per redraw. The first segment element's T is passed as the
            // thickness, and when it is not positive GetBestT looks the thickness up instead.
            if (lastCnt != rCnt || nodes == null)
            {
                ElementNode elem = Nodes[0].Nodes[0] as ElementNode;
                /* Do not change `Nodes` field in this method, 
                 * as it might be altered while rendering the tree */
                NodesList tmp = Nodes;
                Nodes = new NodesList(this);
                RefreshNodes(elem.T.Value, tmp);
                nodes = Nodes;
                Nodes = tmp;
                lastCnt = rCnt;
            }

            int idx0, idx1;
            // The position is found in the live tree but the value is read from the cached tree,
            // which relies on both trees having the same shape.
            LocateExisting(node, out idx0, out idx1);

            if (idx0 < 0)
                return 0;

            NodeObject other = nodes[idx0].Nodes[0];

            if (idx1 >= 0)
                other = other.Nodes[idx1];

            // Values come from the rebuilt node, not from the node being evaluated. "L" is
            // answered only for sweeps; a cuboid's L, and any name not listed, fall through to 0.
            if (other is CuboidNode || other is SweepNode)
            {
                ElementNode cuboid = other as ElementNode;
                switch (param)
                {
                    case "X": return cuboid.X.Value;
                    case "Y": return cuboid.Y.Value;
                    case "Z": return cuboid.Z.Value;
                    case "Rx": return cuboid.Rx.Value;
                    case "Ry": return cuboid.Ry.Value;
                    case "Rz": return cuboid.Rz.Value;
                    case "W": return cuboid.W.Value;
                    case "L":
                        if (other is SweepNode)
                            return (other as SweepNode).L.Value;
                        break;
                }
            }

            if (other is CutNode)
            {
                CutNode cut = other as CutNode;
                switch (param)
                {
                    case "OffX": return cut.OffX.Value;
                    case "OffY": return cut.OffY.Value;
                    case "OffZ": return cut.OffZ.Value;
                    case "RotX": return cut.RotX.Value;
                    case "RotY": return cut.RotY.Value;
                    case "RotZ": return cut.RotZ.Value;
                    case "Side": return cut.Side.Value;
                }
            }

            return 0;
        }

        #endregion

        #region MATH OBJECTS

        /// <summary>
        /// Geometry for one piece of the polyline: a straight line, a circular arc, or a merged
        /// chain of these. getDirectionA and getDirectionB point outward at the start and end, as
        /// LineSegment shows, and the Extend methods move the ends along them.
        /// </summary>
        public abstract class ISegment
        {
            /// <summary>
            /// For line segment this is the line segment direction starting from the A pt.
            /// For sweep node this depends on the sweep sign, where positive sweep results 
            /// in clockwise sweep ordering i.e. Direction A is perpendiclar clockwise to the 
            /// arc circle central point to this segment chord center point.
            /// </summary>
            /// <returns></returns>
            public abstract CVector2D getDirectionA();
            /// <summary>
            /// For the line it is the direction from the A to the B point.
            /// For the sweep it depends on the sweep sign. Check getDirectionA.
            /// </summary>
            /// <returns></returns>
            public abstract CVector2D getDirectionB();
            public abstract CPoint2D getA();
            public abstract CPoint2D getB();
            /// <summary>
            /// True when any primitive point has a nonzero mpd. A MultiSegment with no arcs returns
            /// two mpd-0 points and so counts as a line.
            /// </summary>
            public bool IsSweep()
            {
                foreach (var pt in ToPrimitive())
                    if (pt.mpd != 0)
                        return true;
                return false;
            }

            public static MultiSegment AsMultiSegment(List<CPolyPt> parts)
            {
                var ms = new MultiSegment();

                ms.segments.AddRange(Split(parts));

                return ms;
            }

            /// <summary>
            /// n points give n-1 segments, and an empty or one-point list gives none. The mpd of
            /// the second point of each pair decides between arc and line. Example: points p0, p1
            /// (mpd 0), p2 (mpd 2) give [Line(p0,p1), Sweep(p1,p2)]. New CPolyPt objects are built,
            /// so Swap and ExtendSweepOn reassign fields on these and not on the entries of parts.
            /// </summary>
            public static List<ISegment> Split(List<CPolyPt> parts)
            {
                var s = new List<ISegment>();

                for (int i = 0; i < parts.Count - 1; i++)
                {
                    CPolyPt pt0 = new CPolyPt(parts[i]);
                    CPolyPt pt1 = new CPolyPt(parts[i + 1]);

                    // Sweep is 0
                    if (Compare.IsEqual(pt1.mpd, 0))
                    {
                        s.Add(new LineSegment(pt0.pnt, pt1.pnt));
                    }
                    else
                    {
                        s.Add(new SweepSegment(pt0, pt1));
                    }
                }

                return s;
            }

            /// <summary>
            /// Reverses this segment when its start does not coincide with prev's end. MultiSegment
            /// throws from Swap, so aligning one that does not already fit fails.
            /// </summary>
            public void AlignTo(ISegment prev)
            {
                if (getA() != prev.getB())
                {
                    Swap();
                }
            }

            internal MultiSegment IsTangential(ISegment next)
            {
                // -getDirectionB points back along this segment's end, and next.getDirectionA
                // points back out of next's start, so a straight continuation scores 0°. Example:
                // (0,0)–(10,0) followed by (10,0)–(20,0) gives 0° and merges, while a right-angle
                // corner gives 90° and returns null.
                var tangential = (-getDirectionB()).AngleDegTo(next.getDirectionA()) < 2.0;
                var collinear = false;
                // collinear is always false, so the angle test alone decides.
                if (tangential || collinear)
                {
                    var s = new MultiSegment();

                    if (this is MultiSegment)
                        s.segments.AddRange((this as MultiSegment).segments);
                    else
                        s.segments.Add(this);

                    s.segments.Add(next);

                    return s;
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// This will find if this segment and the provided segment share 
            /// the same mathematical point.
            /// </summary>
            /// <param name="s"></param>
            /// <returns></returns>
            public bool Touches(ISegment s)
            {
                // Only end-to-start contacts count; two segments that share only their starts, or
                // only their ends, are not touching.
                return getA() == s.getB() || getB() == s.getA();
            }

            /// <summary>
            /// Rectangle of the given width centred on pt along the segment, raised height units
            /// along the segment's normal at pt. The polygon closes by repeating its first point,
            /// and null means pt is not on the segment.
            /// </summary>
            public CMegaPolygon GetRect(CPoint2D pt, double width, double height)
            {
                if (!Contains(pt))
                    return null;

                CVector2D n = GetNormal(pt);
                CVector2D p = n.PerpendicularCCW();
                double half = width * 0.5;

                return new CMegaPolygon()
                {
                    pnt = new[]
                    {
                        pt - p * half,
                        pt - p * half + n * height,
                        pt + p * half + n * height,
                        pt + p * half,
                        pt - p * half,
                    }
                };
            }

            /// <summary>
            /// Rectangle spanning pt1 to pt2, raised height units along the CCW perpendicular of
            /// pt2 - pt1; null unless both points lie on the segment.
            /// </summary>
            public CMegaPolygon GetRect(CPoint2D pt1, CPoint2D pt2, double height)
            {
                if (!Contains(pt1) || !Contains(pt2))
                    return null;

                CVector2D n = (pt2 - pt1).CreateUnitVector().PerpendicularCCW();

                return new CMegaPolygon()
                {
                    pnt = new[]
                   {
                    pt1,
                    pt1 + n * height,
                    pt2 + n * height,
                    pt2,
                    pt1,
                }
                };
            }

            /// <summary>
            /// Swap and the Extend methods change the segment in place; Extend's T is the base
            /// distance, which scaleFactor multiplies for lines only.
            /// </summary>
            public abstract void Swap();
            public abstract void ExtendA(double scaleFactor, double T);
            public abstract void ExtendB(double scaleFactor, double T);
            public abstract CPolyPt[] ToPrimitive();
            public abstract CPoint2D GetPoint(double distance);
            public abstract double Length();
            public abstract bool Contains(CPoint2D p);
            public abstract CVector2D GetNormal(CPoint2D pt);
        }

        private class LineSegment : ISegment
        {
            public CPoint2D A { get; set; }
            public CPoint2D B { get; set; }

            public LineSegment(CPoint2D a, CPoint2D b)
            {
                A = a;
                B = b;
            }

            /// <summary>
            /// Unit vector from B toward A, the outward direction at the A end; getDirectionB is
            /// its negation, outward at B.
            /// </summary>
            public override CVector2D getDirectionA()
            {
                return (A - B).CreateUnitVector();
            }

            public override CVector2D getDirectionB()
            {
                return -getDirectionA();
            }

            public override double Length()
            {
                return A.DistanceToPoint(B);
            }

            public override CPoint2D getA()
            {
                return A;
            }

            public override CPoint2D getB()
            {
                return B;
            }

            public override void Swap()
            {
                var tmp = A;
                A = B;
                B = tmp;
            }

            /// <summary>
            /// Example: A = (0,0), B = (10,0), scaleFactor 100, T 20: getDirectionA is (-1,0), so A
            /// becomes (-2000,0).
            /// </summary>
            public override void ExtendA(double scaleFactor, double T)
            {
                var direction = this.getDirectionA();
                A += direction * T * scaleFactor;
            }

            public override void ExtendB(double scaleFactor, double T)
            {
                var direction = this.getDirectionB();
                B += direction * T * scaleFactor;
            }

            public override CPolyPt[] ToPrimitive()
            {
                return new[]
                {
                    new CPolyPt(0, A),
                    new CPolyPt(0, B),
                };
            }

            /// <summary>
            /// Distances beyond the length (plus EPS) give null, which MultiSegment.GetPoint uses
            /// to move on to the next segment.
            /// </summary>
            public override CPoint2D GetPoint(double distance)
            {
                if (distance > this.Length() + Compare.EPS)
                    return null;

                return A + this.getDirectionB() * distance;
            }

            public override CVector2D GetNormal(CPoint2D pt)
            {
                if (!Contains(pt))
                    return null;

                return getDirectionB().PerpendicularCCW();
            }

            /// <summary>
            /// Tests the distance to the finite A–B line with NetTopologySuite, accepting anything
            /// within Compare.EPS.
            /// </summary>
            public override bool Contains(CPoint2D p)
            {
                var gf = new GeometryFactory();
                var l = gf.CreateLineString(new[] {
                    new Coordinate(A.x, A.y),
                    new Coordinate(B.x, B.y)
                });
                return l.Distance(gf.CreatePoint(new Coordinate(p.x, p.y))) < Compare.EPS;
            }
        }

        /// <summary>
        /// Circular arc from A to B. The larger absolute mpd is the arc height over the chord, and
        /// a negative mpd on either point puts the arc centre on the other side of the chord.
        /// Example: a chord of 10 with mpd 1 gives radius (25 + 1) / 2 = 13.
        /// </summary>
        public class SweepSegment : ISegment
        {
            public CPolyPt A { get; set; }
            public CPolyPt B { get; set; }

            public SweepSegment(CPolyPt a, CPolyPt b)
            {
                A = a;
                B = b;
            }

            /// <summary>
            /// r points from p toward the arc centre. At A the tangent is its CW perpendicular, and
            /// at B the CCW one, with both swapped when mpd is negative, so both ends point outward
            /// like LineSegment's directions. Any p other than A is treated as B.
            /// </summary>
            private CVector2D getDirection2(CPoint2D p)
            {
                // from middle to Pt
                var r = (GetArcCircleCenter() - p).CreateUnitVector();

                // Normals
                bool flip = (A.mpd < 0 || B.mpd < 0);

                if (p == A.pnt)
                {
                    return flip ? r.PerpendicularCCW() : r.PerpendicularCW();
                }
                else
                {
                    return flip ? r.PerpendicularCW() : r.PerpendicularCCW();
                }
            }

            public override CVector2D getDirectionA()
            {
                return getDirection2(A.pnt);
            }

            public override CVector2D getDirectionB()
            {
                return getDirection2(B.pnt);
            }

            public CPoint2D GetArcCircleCenter()
            {
                // find d
                double h = GetChordLength() / 2.0;

                // Both centre and radius use the sagitta relation R = (h² + s²) / (2s), with h the
                // half chord and s the arc height.
                double r = Math.Max(Math.Abs(A.mpd), Math.Abs(B.mpd));

                bool compl = (A.mpd < 0 || B.mpd < 0);

                // Calculation for not translated vector from A to B
                double len = ((h * h) + (r * r)) / (2.0 * r);
                CPoint2D source = (A.pnt + B.pnt) * 0.5;
                CVector2D dir = (B.pnt - A.pnt).CreateUnitVector().PerpendicularCCW();
                if (!compl)
                {
                    dir = (B.pnt - A.pnt).CreateUnitVector().PerpendicularCW();
                }

                // The centre lies R - s from the chord midpoint along dir. Example: chord 10, mpd
                // 1: R = 13, so the centre is 12 units away; with mpd 5, R = 5 and the centre is
                // the midpoint itself.
                CPoint2D resCircleCenter = source + dir * (len - r);

                /*            _____------___
                 *        ,--'               LEN
                 *       ,  ==----
                 *      ,  , |    RADIUS                 __
                 *      _______ \' '                  __--  '--__
                 *           d                     __-            '-__
                 *                               _-                   -_
                 *                              |                       |
                 *                              -_                    _-
                 *                                -_               _-
                 *                                  '-__       __-'
                 *                                      -----
             */

                return resCircleCenter;
            }

            public CPoint2D GetChordCenter()
            {
                return (A.pnt + B.pnt) * 0.5;
            }

            public double GetChordLength()
            {
                return A.pnt.DistanceToPoint(B.pnt);
            }

            public double GetArcRadius()
            {
                double h = GetChordLength() / 2.0;
                double r = Math.Max(Math.Abs(A.mpd), Math.Abs(B.mpd));

                return ((h * h) + (r * r)) / (2.0 * r);
            }

            /// <summary>
            /// Point where the line from the centre through the chord midpoint meets the arc.
            /// Example: chord 10, mpd 1: the centre is 12 units from the midpoint and the arc point
            /// is 13, so it is 1 unit past the chord.
            /// </summary>
            public CPoint2D GetCentralPointOnArc()
            {
                CPoint2D md = GetChordCenter();
                CPoint2D rc = GetArcCircleCenter();
                return rc + (md - rc).CreateUnitVector() * GetArcRadius();
            }

            /// <summary>
            /// Height of the shorter arc over chord ab at radius r. Example: chord 10, r 13: 13 -
            /// √(169 - 25) = 1.
            /// </summary>
            static public double getArcHeight(CPoint2D a, CPoint2D b, double r)
            {
                double d = a.DistanceToPoint(b) / 2.0;

                return r - Math.Sqrt(r * r - d * d);
            }

            public override CPoint2D getA()
            {
                return A.pnt;
            }

            public override CPoint2D getB()
            {
                return B.pnt;
            }

            public override void Swap()
            {
                var tmp = A;
                A = B;
                B = tmp;
            }

            /// <summary>
            /// Pushes the end 2 × T along its outward tangent and projects it back onto the
            /// unchanged circle; both centre calls run before target.pnt is reassigned. It then
            /// recomputes the arc height for the new chord. When the shorter-arc height drops below
            /// the old |mpd|, the arc is taken as the longer one, 2R - h. The sign is restored and
            /// the result is written to whichever of A or B held a nonzero mpd. The previous signed
            /// value is returned.
            /// </summary>
            private double ExtendSweepOn(CPolyPt target, double T)
            {
                var d = (this.A == target) ? this.getDirectionA() : this.getDirectionB();
                CPoint2D newPt = target.pnt + d * T * 2;
                double arcRadius = GetArcRadius();
                CVector2D arcCrossDir = (newPt - GetArcCircleCenter()).CreateUnitVector() * arcRadius;
                target.pnt = GetArcCircleCenter() + arcCrossDir;

                double mph = A.mpd != 0 ? A.mpd : B.mpd;
                double mphRet = mph;
                bool isNeg = mph < 0;
                mph = Math.Abs(mph);
                double h = getArcHeight(A.pnt, B.pnt, arcRadius);
                if (h < mph)
                    h = arcRadius * 2 - h;
                if (isNeg)
                    h *= -1.0;

                if (A.mpd != 0)
                    A.mpd = h;
                else
                    B.mpd = h;

                return mphRet;
            }

            public override void ExtendA(double scaleFactor, double T)
            {
                this.ExtendSweepOn(A, T);
            }

            public override void ExtendB(double scaleFactor, double T)
            {
                this.ExtendSweepOn(B, T);
            }

            /// <summary>
            /// Returns new CPolyPt objects built from A and B, so the caller's edits to the array
            /// do not reach this segment.
            /// </summary>
            public override CPolyPt[] ToPrimitive()
            {
                return new[]
                {
                    new CPolyPt(A),
                    new CPolyPt(B),
                };
            }

            /// <summary>
            /// Rotates the centre-to-A vector by distance / R radians, with the direction taken
            /// from B's mpd sign. Example: R 5 and distance 5π/2 give a quarter turn.
            /// </summary>
            public override CPoint2D GetPoint(double distance)
            {
                if (distance > this.Length() + Compare.EPS)
                    return null;

                double ArcLength = distance;
                double T = GetArcRadius();

                double slice = ArcLength / T;

                CPoint2D center = GetArcCircleCenter();

                CVector2D vec = this.getA() - center;

                CMat22 r = new CMat22();
                r.MakeRotation(B.mpd < 0 ? -slice : slice);

                vec = r * vec;

                return center + vec;
            }

            /// <summary>
            /// alpha = 2·asin(c / 2R) is at most π, so this is the length of the arc up to a half
            /// circle. Example: chord 10, R 13: alpha ≈ 0.7896 and length ≈ 10.26.
            /// </summary>
            public override double Length()
            {
                double chordLenght = GetChordLength();
                double r = GetArcRadius();

                // rad
                double alpha = Math.Asin(chordLenght / (2 * r)) * 2;

                return (r) * alpha;
            }

            public override CVector2D GetNormal(CPoint2D pt)
            {
                if (!Contains(pt))
                    return null;

                // Radial unit vector from the centre through pt, reversed when B's mpd is
                // negative.
                return (pt - GetArcCircleCenter()).CreateUnitVector() * (B.mpd < 0 ? -1 : 1);
            }

            /// <summary>
            /// Endpoints always count. Any other point must lie at radius R from the centre (by
            /// Compare.IsEqual), and the z parts of its * products with A's and B's radial vectors
            /// must differ in sign, which puts it on different sides of those two directions.
            /// </summary>
            public override bool Contains(CPoint2D p)
            {
                var T = GetArcRadius();

                if (getA() == p || getB() == p)
                    return true;

                if (!Compare.IsEqual(p.DistanceToPoint(GetArcCircleCenter()), T))
                    return false;

                var center = GetArcCircleCenter();
                var vec0 = (this.getA() - center).CreateUnitVector().ToVector3D();
                var vec1 = (this.getB() - center).CreateUnitVector().ToVector3D();

                var vec = (p - center).CreateUnitVector().ToVector3D();

                var t1 = (vec0 * vec).z < 0.0;
                var t2 = (vec1 * vec).z < 0.0;

                return t1 != t2;
            }
        }

        /// <summary>
        /// Chain of segments treated as one. Its ends and end directions come from the first and
        /// last members, and Extend touches only those.
        /// </summary>
        public class MultiSegment : ISegment
        {
            public List<ISegment> segments = new List<ISegment>();

            public override CVector2D getDirectionA()
            {
                return segments[0].getDirectionA();
            }

            public override CVector2D getDirectionB()
            {
                return segments.Last().getDirectionB();
            }

            public override CPoint2D getA()
            {
                return segments[0].getA();
            }

            public override CPoint2D getB()
            {
                return segments.Last().getB();
            }

            public override void Swap()
            {
                // A merged chain cannot be reversed; callers such as AlignTo and GetPoint throw if
                // they try.
                throw new NotSupportedException();
            }

            public override void ExtendA(double scaleFactor, double T)
            {
                segments[0].ExtendA(scaleFactor, T);
            }

            public override void ExtendB(double scaleFactor, double T)
            {
                segments.Last().ExtendB(scaleFactor, T);
            }

            /// <summary>
            /// With no arcs only the outer two ends are returned, so inner corners are dropped.
            /// With arcs every joint appears once, giving segments.Count + 1 points. Example: 3
            /// segments give 4 points.
            /// </summary>
            public override CPolyPt[] ToPrimitive()
            {
                var hasSweeps = segments.Find(s => s is SweepSegment) != null;

                if (!hasSweeps)
                    return new[] { segments[0].ToPrimitive()[0], segments.Last().ToPrimitive()[1] };
                
                var ret = new CPolyPt[segments.Count + 1];

                int i = 0;

                foreach (ISegment s in segments)
                {
                    if (i == 0)
                        ret[i++] = get(s, 0);

                    ret[i++] = get(s, 1);
                }

                return ret;
            }

            /// <summary>
            /// Arc points are returned as the segment's own CPolyPt objects and line points as new
            /// ones. Any other segment type gives null.
            /// </summary>
            private CPolyPt get(ISegment s, int i)
            {
                if (s is SweepSegment)
                {
                    var sweep = s as SweepSegment;
                    return (i == 0) ? sweep.A : sweep.B;
                }
                else if (s is LineSegment)
                {
                    var line = s as LineSegment;
                    return new CPolyPt(0, (i == 0) ? line.A : line.B);
                }

                return null;
            }

            /// <summary>
            /// Walks the members, subtracting each one's length until one of them can place the
            /// remaining distance. Example: lengths 10 and 5, distance 12: the first returns null
            /// and the second gets 2. Each member is aligned to the one before it, which can
            /// reverse it.
            /// </summary>
            public override CPoint2D GetPoint(double distance)
            {
                ISegment prev = null;

                foreach (ISegment s in segments)
                {
                    if (prev != null)
                        s.AlignTo(prev);

                    var point = s.GetPoint(distance);
                    if (point != null)
                        return point;

                    distance -= s.Length();

                    prev = s;
                }

                return null;
            }

            public override double Length()
            {
                double l = 0;

                foreach (ISegment s in segments)
                {
                    l += s.Length();
                }

                return l;
            }

            /// <summary>
            /// Samples numSegments + 1 evenly spaced positions from 0 to the full length. Example:
            /// length 30 with 3 gives positions 0, 10, 20, 30. Positions whose GetPoint is null are
            /// skipped rather than added.
            /// </summary>
            public List<CPoint2D> SplitToSegments(int numSegments)
            {
                var pts = new List<CPoint2D>();

                double lenSeg = this.Length() / numSegments;
                double pos = 0;

                for (int i = 0; i <= numSegments; i++)
                {
                    CPoint2D pt = GetPoint(pos);
                    if (pt != null)
                        pts.Add(pt);

                    pos += lenSeg;
                }

                return pts;
            }

            /// <summary>
            /// True when any member contains p.
            /// </summary>
            public override bool Contains(CPoint2D p)
            {
                foreach (var seg in segments)
                {
                    if (seg.Contains(p))
                        return true;
                }

                return false;
            }

            /// <summary>
            /// The first member that returns a normal for pt decides; null when none does.
            /// </summary>
            public override CVector2D GetNormal(CPoint2D pt)
            {
                foreach (var seg in segments)
                {
                    var n = seg.GetNormal(pt);
                    if (n != null)
                        return n;
                }

                return null;
            }

        }
        #endregion


        /// <summary>
        /// Cut nodes for one segment: Left at its start joint and Right at its end joint. Each
        /// stays null when that end was not cut.
        /// </summary>
        private class CutData
        {
            public CutNode Left { get; set; }
            public CutNode Right { get; set; }
        }
    }
}
