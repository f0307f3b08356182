/*
 * Reads a macro's geometry from 3D line segments and turns it into settings for one special-form
 * variant. Each action class pairs a CanHandle test on segment count, slant and SegmentDirection
 * with a Handle method. Handle first stores the macro height through HeightAction, then fills a
 * fresh SpecialForms with the macro and new settings and runs its ProcessVar method. LineUtils
 * cleans a segment list in place by merging collinear touching pieces, splitting lines at
 * endpoints that lie on them and dropping duplicates. Nodify3d gives equal points one shared
 * integer id so that lines can be compared by ids.
 */
using ElvoRix;
using ElvoRix.MTpro;
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MTpro
{
    public partial class SpecialForms
    {
        private partial class HeightAction : IAutoSpecialFormsAction
        {
            /// <summary>
            /// Height is the higher end of the first segment above the macro position; ends at z
            /// 100 and 40 with mpos.z 10 give 90. NodeData must be a ComplexNode, otherwise the
            /// as-cast yields null and the second assignment throws.
            /// </summary>
            public void Handle(List<Line3d> segments, MTproMacro mac, CPoint3D mpos)
            {
                var seg = segments[0];
                mac.BasicInfo.Height = Math.Max(seg.a.z, seg.b.z) - mpos.z;
                (mac.NodeData as ComplexNode).H.Value = mac.BasicInfo.Height;
            }
        }

        private class Var2H2Action : IAutoSpecialFormsAction
        {
            public bool CanHandle(List<Line3d> segments, MTproMacro mac, SegmentDirection direction) => segments.Count == 1 &&
            segments[0].IsSlant() && direction == SegmentDirection.W;

            public void Handle(List<Line3d> segments, MTproMacro mac, CPoint3D mpos)
            {
                new HeightAction().Handle(segments, mac, mpos);
                var seg = segments[0];
                // bc is the lower end above the macro position; with the ends above, Height
                // becomes 90 and Number2 becomes 30.
                double bc = Math.Min(seg.a.z, seg.b.z) - mpos.z;
                // A new SpecialForms instance is built so the variant runs with only these
                // settings and the given macro.
                var sp = new SpecialForms();
                sp.mac = mac;
                sp.settings = new SettingsSpecialForms();
                sp.settings.Var2.rb2 = true;
                sp.settings.Var2.Mitter = false;
                sp.settings.Var2.rb1 = false;
                sp.settings.Var2.Number2 = bc;
                sp.settings.Var2.Orient1 = false;
                sp.settings.Var2.Orient2 = true;
                sp.ProcessVar2();
            }
        }

        /// <summary>
        /// Same as Var2H2Action for direction D, but it drives variant 3 and sets Orient1 instead
        /// of Orient2.
        /// </summary>
        private class Var3H2Action : IAutoSpecialFormsAction
        {
            public bool CanHandle(List<Line3d> segments, MTproMacro mac, SegmentDirection direction) => segments.Count == 1 &&
            segments[0].IsSlant() && direction == SegmentDirection.D;

            public void Handle(List<Line3d> segments, MTproMacro mac, CPoint3D mpos)
            {
                new HeightAction().Handle(segments, mac, mpos);
                var seg = segments[0];
                double bc = Math.Min(seg.a.z, seg.b.z) - mpos.z;
                var sp = new SpecialForms();
                sp.mac = mac;
                sp.settings = new SettingsSpecialForms();
                sp.settings.Var3.rb1 = false;
                sp.settings.Var3.Number2 = bc;
                sp.settings.Var3.Orient1 = true;
                sp.settings.Var3.Orient2 = false;
                sp.ProcessVar3();
            }
        }

        /// <summary>
        /// Handles two segments in direction W, expecting one vertical and one slanted, in either
        /// order.
        /// </summary>
        private class Var5H2Action : IAutoSpecialFormsAction
        {
            public bool CanHandle(List<Line3d> segments, MTproMacro mac, SegmentDirection direction) => segments.Count == 2
                         && direction == SegmentDirection.W;

            public void Handle(List<Line3d> segments, MTproMacro mac, CPoint3D mpos)
            {
                new HeightAction().Handle(segments, mac, mpos);
                var vert = segments[0];
                // The segment that is not slanted gives the length and the other gives the lower
                // z; if both are slanted, segments[1] gives the length and segments[0] the z.
                bool vert_is_vert = !vert.IsSlant();
                double length = vert_is_vert ? vert.GetLength() : segments[1].GetLength();
                // The W parameter must exist as a ParFloat, otherwise the as-cast yields null and
                // reading Value throws.
                var width = (mac.NodeData.Parameters["W"] as ParFloat).Value;
                var skip = vert_is_vert ? segments[1] : vert;
                double bd = Math.Min(skip.a.z, skip.b.z) - mpos.z;

                var sp = new SpecialForms();
                sp.mac = mac;
                sp.settings = new SettingsSpecialForms();
                sp.settings.Var5.rb1 = false;
                sp.settings.Var5.rb3 = true;
                sp.settings.Var5.Mitter = false;
                sp.settings.Var5.Number3 = bd;
                // Number2 is the width minus the vertical length, so W 500 and length 120 give
                // 380.
                sp.settings.Var5.Number2 = width - length;
                sp.settings.Var5.Orient1 = false;
                sp.settings.Var5.Orient2 = true;
                sp.ProcessVar5();
            }
        }

        /// <summary>
        /// Uses the same segment analysis as Var5H2Action for direction D, but variant 10 takes the
        /// vertical length itself as Number2.
        /// </summary>
        private class Var10H2Action : IAutoSpecialFormsAction
        {
            public bool CanHandle(List<Line3d> segments, MTproMacro mac, SegmentDirection direction) => segments.Count == 2
                         && direction == SegmentDirection.D;

            public void Handle(List<Line3d> segments, MTproMacro mac, CPoint3D mpos)
            {
                new HeightAction().Handle(segments, mac, mpos);
                Line3d vert = segments[0];
                bool vert_is_vert = !vert.IsSlant();
                double length = vert_is_vert ? vert.GetLength() : segments[1].GetLength();
                var width = (mac.NodeData.Parameters["W"] as ParFloat).Value;
                var skip = vert_is_vert ? segments[1] : vert;
                double bd = Math.Min(skip.a.z, skip.b.z) - mpos.z;

                var sp = new SpecialForms();
                sp.mac = mac;
                sp.settings = new SettingsSpecialForms();
                sp.settings.Var10.rb1 = false;
                sp.settings.Var10.rb3 = true;
                sp.settings.Var10.Number3 = bd;
                sp.settings.Var10.Number2 = length;
                sp.ProcessVar10();
            }
        }

        /// <summary>
        /// CanHandle decides from the segments and direction whether an action applies; Handle then
        /// writes the result into the macro, measuring heights from mpos.
        /// </summary>
        private interface IAutoSpecialFormsAction
        {
            bool CanHandle(List<Line3d> segments, MTproMacro mac, SegmentDirection direction);
            void Handle(List<Line3d> segments, MTproMacro mac, CPoint3D mpos);
        }

        /// <summary>
        /// Assigns ids 0, 1, 2 and so on to points in the order they are first seen, with equality
        /// decided by CPoint3DEqualityComparer, and maps an id back to its point.
        /// </summary>
        public class Nodify3d
        {
            private Dictionary<CPoint3D, int> lut = new Dictionary<CPoint3D, int>(new MTconnConnector.CPoint3DEqualityComparer());
            private Dictionary<int, CPoint3D> rlut = new Dictionary<int, CPoint3D>();

            public int GetNode(CPoint3D p)
            {
                if (lut.ContainsKey(p))
                {
                    return lut[p];
                }
                // lut.Count is the next free id, because entries are only ever added.
                int node = lut.Count;
                lut[p] = node;
                rlut[node] = p;
                return node;
            }

            /// <summary>
            /// Only ids returned by GetNode are valid; any other id makes the dictionary indexer
            /// throw KeyNotFoundException.
            /// </summary>
            public CPoint3D GetPoint(int node)
            {
                return rlut[node];
            }
        }

        private class LineUtils
        {
            /// <summary>
            /// Merges touching segments that share or oppose direction into one, emptying lines and
            /// refilling it with the merged results.
            /// </summary>
            public static void JoinSegments(List<Line3d> lines)
            {
                var newLines = new List<Line3d>();
                var nodify = new Nodify3d();

                while (lines.Count > 0)
                {
                    var seg1 = lines[0];
                    lines.RemoveAt(0);
                    newLines.Add(seg1);
                    var dir1 = seg1.GetDir();

                    for (int i = 0; i < lines.Count; i++)
                    {
                        var seg2 = lines[i];
                        var dir2 = seg2.GetDir();

                        if (seg1.Touches(seg2))
                        {
                            if (dir1 == dir2 || dir1 == -dir2)
                            {
                                seg1.Merge(seg2);
                                lines.RemoveAt(i);
                                // Restarting the scan at index 0 after a merge lets earlier
                                // segments that only touch the extended seg1 be merged too.
                                i = -1;
                            }
                        }
                    }
                }

                // lines is empty here, so it ends up holding only the merged segments, in the
                // order their first piece appeared.
                lines.AddRange(newLines);
            }

            /// <summary>
            /// Splits a line wherever another line's endpoint lies on it within Compare.EPS_SMALL
            /// without touching its ends, so that segments meet at shared endpoints.
            /// </summary>
            public static void SubdivideSegments(List<Line3d> lines)
            {
                var nodify = new Nodify3d();
                var ids = new HashSet<int>();

                foreach (var l in lines)
                {
                    ids.Add(nodify.GetNode(l.a));
                    ids.Add(nodify.GetNode(l.b));
                }

                // The split points are existing endpoints, so the ids gathered above already cover
                // every point the new halves use.
                foreach (var id in ids)
                {
                    var p = nodify.GetPoint(id);
                    Line3d touchesLine = null;

                    foreach (var l in lines)
                    {
                        if (!l.Touches(p) && l.GetShortestDistanceToPoint(p) < Compare.EPS_SMALL)
                        {
                            touchesLine = l;
                            break;
                        }
                    }

                    // Only the first matching line is split for each point, and both halves are
                    // appended at the end of the list.
                    if (touchesLine != null)
                    {
                        lines.Remove(touchesLine);
                        lines.Add(new Line3d(touchesLine.a, p));
                        lines.Add(new Line3d(p, touchesLine.b));
                    }
                }
            }

            /// <summary>
            /// Keeps one copy of each segment that occurs more than once, comparing node ids of its
            /// ends, and moves that copy to the end; segments seen once keep their place, so A, B,
            /// A becomes B, A.
            /// </summary>
            public static void RemoveDuplicates(List<Line3d> lines)
            {
                var cnt = new Dictionary<Linei, int>(new LineiEqualityComparer());
                var nodify = new Nodify3d();
                foreach (var l in lines)
                {
                    var key = l.ToLinei(nodify);
                    if (!cnt.ContainsKey(key)) cnt[key] = 0;
                    cnt[key]++;
                }

                var add = new List<Line3d>();
                // used records the key hashes already kept, so the first duplicate met in list
                // order is the copy that gets appended.
                var used = new HashSet<long>();
                lines.RemoveAll((l) =>
                {
                    Linei key = l.ToLinei(nodify);
                    bool r = cnt[key] > 1;
                    if (r && !used.Contains(key.hash))
                    {
                        used.Add(key.hash);
                        add.Add(l);
                    }
                    return r;
                });
                lines.AddRange(add);
            }
        }

        public delegate void ParameterVisitor(Parameter par);

        private enum SegmentDirection
        {
            W, D
        }
    }
}
