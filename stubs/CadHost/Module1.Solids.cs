// Stand-in for the CAD host's solid kernel, continued from Module1.CadHost.cs (one more piece of
// Module1, compiled into AlsaZo.dll): walking a body of planar faces (TraverseBody, FirstFace,
// SecondFace: faces, then the edges of their loops; the cylinders a body keeps are handed on as
// cone faces with circle edges), the face queries, the centre of the points, cylinder holes cut by
// subtract, the multiple unite, straight sweeps, planar sheets and cones. It refuses (no result,
// and says so in the record) what it has no geometry for: spheres, tori, splitting, cleaning and
// merging bodies, tessellation callbacks, working sheets and picture files.
using System;
using System.Collections.Generic;
using System.Linq;

using AlsaZo;

internal partial class Module1
{
    /// <summary>
    /// A cylinder of a body, in the body's coordinates: the centre of its base, its axis (base to
    /// top) and its radius vectors (major, minor). Its side faces are the faces whose points lie on it.
    /// </summary>
    internal class Cyl
    {
        internal CPoint3D c0;
        internal CVector3D axis, ux, uy;

        internal Cyl Moved(Func<CPoint3D, CPoint3D> m)
        {
            CPoint3D p = m(c0);
            return new Cyl { c0 = p, axis = m(c0 + axis) - p, ux = m(c0 + ux) - p, uy = m(c0 + uy) - p };
        }

        /// <summary>Where p lies along the axis (0 base, 1 top), and whether it lies on the side.</summary>
        internal double At(CPoint3D p, out bool onSide)
        {
            CVector3D d = p - c0;
            double a = Dot(d, ux) / Dot(ux, ux), b = Dot(d, uy) / Dot(uy, uy);
            onSide = Math.Abs(a * a + b * b - 1.0) < 1e-6;
            return Dot(d, axis) / Dot(axis, axis);
        }

        /// <summary>The circle at t in 32 steps, anticlockwise from ux to uy.</summary>
        internal List<CPoint3D> Ring(double t)
        {
            List<CPoint3D> r = new List<CPoint3D>();
            for (int k = 0; k < 32; k++) r.Add(c0 + axis * t + ux * Math.Cos(k * Math.PI / 16) + uy * Math.Sin(k * Math.PI / 16));
            return r;
        }

        /// <summary>The circle at t, placed; a whole circle starts and ends at the same angle (0).</summary>
        internal CElip Circle(double t, Func<CPoint3D, CPoint3D> place)
        {
            CPoint3D c = place(c0 + axis * t);
            CVector3D mx = place(c0 + axis * t + ux) - c, my = place(c0 + axis * t + uy) - c;
            return new CElip { centre = c, major_axis = mx / mx.GetLength(), minor_axis = my / my.GetLength(), major_radius = mx.GetLength(), minor_radius = my.GetLength(), start_angle = 0, end_angle = 0 };
        }
    }

    /// <summary>The cylinder whose side holds all the points, with their span along its axis; -1 for none.</summary>
    private static int CylOf(Body body, IEnumerable<CPoint3D> pts, out double t0, out double t1)
    {
        t0 = t1 = 0;
        for (int k = 0; k < body.cyls.Count; k++)
        {
            bool all = true, on;
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (CPoint3D p in pts)
            {
                double t = body.cyls[k].At(p, out on);
                if (!on) { all = false; break; }
                lo = Math.Min(lo, t); hi = Math.Max(hi, t);
            }
            if (all) { t0 = lo; t1 = hi; return k; }
        }
        return -1;
    }

    /// <summary>The rings of a face: its outline, then each hole, as point indices.</summary>
    private static List<List<int>> Rings(Body body, int f)
    {
        List<int> ring = body.faces[f];
        List<int> starts = new List<int> { 0 };
        starts.AddRange(body.holes[f].OrderBy(i => i));
        starts.Add(ring.Count);
        List<List<int>> rings = new List<List<int>>();
        for (int i = 0; i + 1 < starts.Count; i++) rings.Add(ring.Skip(starts[i]).Take(starts[i + 1] - starts[i]).ToList());
        return rings;
    }

    /// <summary>The face's cylinder when it is a side face of one (its outline on the side, across the axis); else -1.</summary>
    private static int SideOf(Body body, int f, out double t0, out double t1)
    {
        List<CPoint3D> outline = Rings(body, f)[0].Select(i => body.pts[i]).ToList();
        t0 = t1 = 0;
        int k = outline.Count >= 3 ? CylOf(body, outline, out t0, out t1) : -1;
        return k >= 0 && t1 - t0 > 1e-9 ? k : -1;
    }

    // ---- sub-entity handles: a face, or an edge of a face (its ring and position) ----------------

    private static readonly Dictionary<string, uint> sm_subHandles = new Dictionary<string, uint>();
    private static readonly Dictionary<uint, long[]> sm_subOf = new Dictionary<uint, long[]>();

    private static uint SubHandle(long body, int face, int edge)
    {
        string key = body + ":" + face + ":" + edge;
        uint h;
        if (!sm_subHandles.TryGetValue(key, out h))
        {
            h = (uint)sm_subHandles.Count + 1;
            sm_subHandles[key] = h;
            sm_subOf[h] = new long[] { body, face, edge };
        }
        return h;
    }

    // ---- walking a body --------------------------------------------------------------------------

    /// <summary>
    /// Hands each face of the body to func, then the edges of its loops: a planar face as a plane
    /// (outward normal, first point) and its edges as lines, a loop that is a cylinder's circle as
    /// one ellipse; a cylinder's side faces once, as a cone with its two circles. Points in the
    /// body's coordinates, placed by its ecs with TRV_Trans. Stops when func breaks the loop.
    /// </summary>
    internal static void TraverseBody(CMegaObj3D obj, TraverseBodyFlags flags, TraverseCallback func, object para)
    {
        Walk(obj, flags, func, para, -1);
    }

    /// <summary>TraverseBody over all faces, or over the face only (its cone, when it is a cylinder's side).</summary>
    private static void Walk(CMegaObj3D obj, TraverseBodyFlags flags, TraverseCallback func, object para, int only)
    {
        Body body = BodyOf(obj);
        if (body == null || func == null) return;
        // Points at the kernel's precision (1e-9), as the host hands them on.
        Func<CPoint3D, CPoint3D> place = q =>
        {
            CPoint3D p = (flags & TraverseBodyFlags.TRV_Trans) != 0 ? obj.ecs * q : q;
            return new CPoint3D(Math.Round(p.m_x, 9), Math.Round(p.m_y, 9), Math.Round(p.m_z, 9));
        };
        List<int> cones = new List<int>();
        uint cnt = 0;
        Func<TraverseTypes, CTraverseObject, uint, bool> hand = (type, g, h) => func(new CTrvObjSub { type = type, gdata = g, cnt = cnt++, sub = new CSubEnt(h) }, para) != CB_Return.BreakLoop;
        for (int f = 0; f < body.faces.Count; f++)
        {
            if (only >= 0 && f != only) continue;
            double t0, t1;
            int k = SideOf(body, f, out t0, out t1);
            if (k >= 0)
            {
                if (cones.Contains(k)) continue;
                cones.Add(k);
                // The cylinder's span: over all its side faces.
                for (int g = f + 1; g < body.faces.Count; g++)
                {
                    double s0, s1;
                    if (SideOf(body, g, out s0, out s1) == k) { t0 = Math.Min(t0, s0); t1 = Math.Max(t1, s1); }
                }
                Cyl c = body.cyls[k];
                if (!hand(TraverseTypes.TT_Cone, new CFcone { @base = c.Circle(t0, place), sine_angle = 0, cosine_angle = 1 }, SubHandle(obj.m_bHdl, f, -1))) return;
                if (!hand(TraverseTypes.TT_Ellipse, c.Circle(t0, place), SubHandle(obj.m_bHdl, f, 0))) return;
                if (!hand(TraverseTypes.TT_Ellipse, c.Circle(t1, place), SubHandle(obj.m_bHdl, f, 1))) return;
                continue;
            }
            List<List<int>> rings = Rings(body, f);
            CVector3D n = Normal(rings[0].Select(i => body.pts[i]).ToList());
            if (rings[0].Count < 3 || n.GetLength() == 0.0) continue;
            CPoint3D bpt = place(body.pts[rings[0][0]]);
            CVector3D normal = place(body.pts[rings[0][0]] + n / n.GetLength()) - bpt;
            if (!hand(TraverseTypes.TT_Plane, new CPlane { normal = normal, bpt = bpt }, SubHandle(obj.m_bHdl, f, -1))) return;
            int e = 0;
            foreach (List<int> ring in rings)
            {
                int rk = ring.Count >= 8 ? CylOf(body, ring.Select(i => body.pts[i]), out t0, out t1) : -1;
                if (rk >= 0 && t1 - t0 < 1e-9)
                {
                    if (!hand(TraverseTypes.TT_Ellipse, body.cyls[rk].Circle(t0, place), SubHandle(obj.m_bHdl, f, e))) return;
                    e += ring.Count;
                    continue;
                }
                for (int i = 0; i < ring.Count; i++, e++)
                    if (!hand(TraverseTypes.TT_Line3D, new CLin3D { pntStart = place(body.pts[ring[i]]), pntEnd = place(body.pts[ring[(i + 1) % ring.Count]]) }, SubHandle(obj.m_bHdl, f, e))) return;
            }
        }
    }

    /// <summary>
    /// The face of a coedge (FirstFace), or the other face along its edge (SecondFace), handed to
    /// func as TraverseBody hands faces on; nothing for a handle that is no edge of this body.
    /// </summary>
    internal static void EdgeFace(CMegaObj3D obj, bool second, TraverseBodyFlags flags, TraverseCallback func, object para, CSubEnt coedge)
    {
        Body body = BodyOf(obj);
        long[] of;
        if (body == null || coedge == null || !sm_subOf.TryGetValue(coedge.Handle, out of) || of[0] != obj.m_bHdl || of[2] < 0) return;
        int f = (int)of[1], e = (int)of[2];
        if (second)
        {
            // The other face holding the edge, the other way round.
            List<int> r = Rings(body, f).First(x => { if (e < x.Count) return true; e -= x.Count; return false; });
            CPoint3D a = body.pts[r[e]], b = body.pts[r[(e + 1) % r.Count]];
            f = Enumerable.Range(0, body.faces.Count).Where(g => g != f && Rings(body, g).Any(x => Enumerable.Range(0, x.Count).Any(i =>
                (body.pts[x[i]] - b).GetLength() < 1e-9 && (body.pts[x[(i + 1) % x.Count]] - a).GetLength() < 1e-9))).DefaultIfEmpty(-1).First();
            if (f < 0) return;
        }
        Walk(obj, flags, func, para, f);
    }

    // ---- face queries ----------------------------------------------------------------------------

    /// <summary>The face of a face handle of this body; -1 for none.</summary>
    private static int FaceOf(CMegaObj3D obj, CSubEnt sub)
    {
        long[] of;
        return sub != null && sm_subOf.TryGetValue(sub.Handle, out of) && of[0] == obj.m_bHdl ? (int)of[1] : -1;
    }

    /// <summary>The placed outward unit normal of a planar face (its outline); null for none.</summary>
    private static CVector3D FaceNormalAt(CMegaObj3D obj, int f)
    {
        Body body = BodyOf(obj);
        if (body == null || f < 0 || f >= body.faces.Count) return null;
        List<CPoint3D> outline = Rings(body, f)[0].Select(i => obj.ecs * body.pts[i]).ToList();
        CVector3D n = Normal(outline);
        return n.GetLength() == 0.0 ? null : n / n.GetLength();
    }

    /// <summary>
    /// The face's outward normal (FaceNormal): of the face handle, else of the face at pkt; on a
    /// cylinder's side, the direction from its axis to pkt. Placed by the ecs; null for no face.
    /// </summary>
    internal static CVector3D FaceNormal(CMegaObj3D obj, CPoint3D pkt, CSubEnt sub)
    {
        Body body = BodyOf(obj);
        int f = sub != null ? FaceOf(obj, sub) : FaceAt(obj, pkt);
        if (body == null || f < 0) return null;
        double t0, t1;
        int k = SideOf(body, f, out t0, out t1);
        if (k >= 0 && pkt != null)
        {
            Cyl c = body.cyls[k].Moved(q => obj.ecs * q);
            CVector3D d = pkt - c.c0;
            d = d - c.axis * (Dot(d, c.axis) / Dot(c.axis, c.axis));
            // Seen from the body, a hole's side faces the axis.
            CVector3D n = Normal(Rings(body, f)[0].Select(i => obj.ecs * body.pts[i]).ToList());
            return (Dot(n, d) < 0 ? -d : d) / d.GetLength();
        }
        return FaceNormalAt(obj, f);
    }

    /// <summary>The face that holds the placed point (on its plane, inside its outline); -1 for none.</summary>
    private static int FaceAt(CMegaObj3D obj, CPoint3D pkt)
    {
        Body body = BodyOf(obj);
        if (body == null || pkt == null) return -1;
        for (int f = 0; f < body.faces.Count; f++)
        {
            List<CPoint3D> outline = Rings(body, f)[0].Select(i => obj.ecs * body.pts[i]).ToList();
            CVector3D n = Normal(outline);
            if (outline.Count < 3 || n.GetLength() == 0.0) continue;
            n = n / n.GetLength();
            if (Math.Abs(Dot(pkt - outline[0], n)) > 1e-6) continue;
            // Inside: the point is left of every edge, or winds about it (concave outlines).
            double turn = 0.0;
            for (int i = 0; i < outline.Count; i++)
            {
                CVector3D a = outline[i] - pkt, b = outline[(i + 1) % outline.Count] - pkt;
                turn += Math.Atan2(Dot(a * b, n), Dot(a, b));
            }
            if (Math.Abs(turn) > Math.PI) return f;
        }
        return -1;
    }

    /// <summary>The face at the placed point (FindFace); null for none.</summary>
    internal static CSubEnt FindFace(CMegaObj3D obj, CPoint3D pkt)
    {
        int f = FaceAt(obj, pkt);
        return f < 0 ? null : new CSubEnt(SubHandle(obj.m_bHdl, f, -1));
    }

    /// <summary>
    /// The face's loops as a polyline (SubFaceToPpt) in the face's plane: origin at its first
    /// point, x along its first edge, y to the inside; each loop after the first begins with a
    /// jump. Null for no face.
    /// </summary>
    internal static CPolyPt[] SubFaceToPpt(CMegaObj3D obj, CSubEnt sub)
    {
        Body body = BodyOf(obj);
        int f = FaceOf(obj, sub);
        CVector3D n = FaceNormalAt(obj, f);
        if (n == null) return null;
        List<List<int>> rings = Rings(body, f);
        CPoint3D o = obj.ecs * body.pts[rings[0][0]];
        CVector3D x = obj.ecs * body.pts[rings[0][1]] - o;
        x = x / x.GetLength();
        CVector3D y = n * x;
        List<CPolyPt> ppt = new List<CPolyPt>();
        foreach (List<int> ring in rings)
            for (int i = 0; i <= ring.Count; i++)
            {
                CVector3D d = obj.ecs * body.pts[ring[i % ring.Count]] - o;
                ppt.Add(new CPolyPt(i == 0 && ppt.Count > 0 ? CPolyPt.Jump : 0.0, Dot(d, x), Dot(d, y)));
            }
        return ppt.ToArray();
    }

    /// <summary>Whether all the body's faces lie in one plane (a planar sheet).</summary>
    internal static bool IsPlanarFace(CMegaObj3D obj)
    {
        Body body = BodyOf(obj);
        CVector3D n = FaceNormalAt(obj, 0);
        if (n == null) return false;
        CPoint3D o = obj.ecs * body.pts[body.faces[0][0]];
        return body.faces.All(ring => ring.All(i => Math.Abs(Dot(obj.ecs * body.pts[i] - o, n)) < 1e-6));
    }

    /// <summary>The normal of a planar sheet (PlaneNormal); null for another body.</summary>
    internal static CVector3D PlaneNormal(CMegaObj3D obj)
    {
        return IsPlanarFace(obj) ? FaceNormalAt(obj, 0) : null;
    }

    /// <summary>The mean of the body's points placed by its ecs (GetCenterFromPoints); null for no body.</summary>
    internal static CPoint3D CenterFromPoints(CMegaObj3D obj)
    {
        Body body = BodyOf(obj);
        if (body == null || body.pts.Count == 0) return null;
        List<CPoint3D> pts = body.pts.Select(q => obj.ecs * q).ToList();
        return new CPoint3D(pts.Average(q => q.m_x), pts.Average(q => q.m_y), pts.Average(q => q.m_z));
    }

    // ---- bodies made -----------------------------------------------------------------------------

    /// <summary>
    /// The holes that the tool's cylinders cut into the blank's body res (subtract), on the blank's
    /// own faces: where the axis leaves through a face, that face gets the circle as a hole; where
    /// the cylinder ends inside, the hole gets a bottom; between them its side, facing the axis.
    /// </summary>
    internal static void CutHoles(Body res, IEnumerable<Cyl> tools)
    {
        foreach (Cyl c in tools)
        {
            double lo = 0.0, hi = 1.0, s0, s1;
            int flo = -1, fhi = -1, nf = res.faces.Count;
            for (int f = 0; f < nf; f++)
            {
                List<CPoint3D> outline = Rings(res, f)[0].Select(i => res.pts[i]).ToList();
                // The faces of earlier holes do not bound it.
                if (SideOf(res, f, out s0, out s1) >= 0 || (outline.Count >= 8 && CylOf(res, outline, out s0, out s1) >= 0)) continue;
                CVector3D n = Normal(outline);
                if (outline.Count < 3 || n.GetLength() == 0.0) continue;
                n = n / n.GetLength();
                double g0 = Dot(c.c0 - outline[0], n), g1 = Dot(c.axis, n);
                if (Math.Abs(g1) < 1e-12) { if (g0 > 1e-9) hi = lo; continue; }
                double t = -g0 / g1;
                if (g1 > 0 && t < hi + 1e-9) { hi = Math.Min(hi, t); fhi = f; }
                else if (g1 < 0 && t > lo - 1e-9) { lo = Math.Max(lo, t); flo = f; }
            }
            if (hi - lo < 1e-9) continue;
            Cyl h = new Cyl { c0 = c.c0 + c.axis * lo, axis = c.axis * (hi - lo), ux = c.ux, uy = c.uy };
            List<CPoint3D> r0 = h.Ring(0.0), r1 = h.Ring(1.0);
            if (flo >= 0) AddRing(res, flo, r0); else AddFace(res, r0, h.axis);
            if (fhi >= 0) AddRing(res, fhi, r1); else AddFace(res, r1, -h.axis);
            for (int i = 0; i < 32; i++)
            {
                List<CPoint3D> quad = new List<CPoint3D> { r0[i], r0[(i + 1) % 32], r1[(i + 1) % 32], r1[i] };
                AddFace(res, quad, (h.c0 + h.axis * 0.5) - (quad[0] + (quad[1] - quad[0]) * 0.5));
            }
            res.cyls.Add(h);
        }
    }

    /// <summary>Adds a face of the points, turned to face want.</summary>
    private static void AddFace(Body body, List<CPoint3D> pts, CVector3D want)
    {
        List<CPoint3D> p = new List<CPoint3D>(pts);
        if (Dot(Normal(p), want) < 0) p.Reverse();
        int off = body.pts.Count;
        body.pts.AddRange(p);
        body.Add(Enumerable.Range(off, p.Count).ToList());
    }

    /// <summary>Adds the points to face f as a hole, turned against its outline.</summary>
    private static void AddRing(Body body, int f, List<CPoint3D> pts)
    {
        List<CPoint3D> p = new List<CPoint3D>(pts);
        if (Dot(Normal(p), Normal(Rings(body, f)[0].Select(i => body.pts[i]).ToList())) > 0) p.Reverse();
        int off = body.pts.Count;
        body.pts.AddRange(p);
        body.holes[f] = body.holes[f].Concat(new[] { body.faces[f].Count }).ToArray();
        body.faces[f].AddRange(Enumerable.Range(off, p.Count));
    }

    /// <summary>The tools united with first one after another (MultiUnite), as BodyUnite unites two.</summary>
    internal static CMegaObj3D MultiUnite(CMegaObj3D[] tools, CMegaObj3D first, bool del_t, bool del_b, CMat44 ecs)
    {
        CMegaObj3D res = first;
        for (int i = 0; i < tools.Length && res != null; i++) res = Boolean(0, tools[i], res, del_t, del_b && i == 0, ecs);
        return res;
    }

    /// <summary>
    /// The profile (in the x-y plane of ecs_prof) swept along a straight path (CreateSweepBody):
    /// the prism of the profile moved by the path's length and direction; null, and recorded, for
    /// a path that turns.
    /// </summary>
    internal static CMegaObj3D Sweep(CPolyPt[] path, CMat44 ecsPath, CPolyPt[] prof, CMat44 ecsProf)
    {
        CMat44 ep = ecsPath ?? new CMat44(), eq = ecsProf ?? new CMat44();
        List<CPoint3D> p = Flatten(path).Select(q => ep * new CPoint3D(q.m_x, q.m_y, 0)).ToList();
        if (p.Count < 2) return null;
        CVector3D v = p[p.Count - 1] - p[0];
        if (v.GetLength() == 0.0 || p.Any(q => (((q - p[0]) * v).GetLength() / v.GetLength()) > 1e-6))
        {
            Record("CreateSweepBody: the stand-in sweeps along a straight path only");
            return null;
        }
        CVector3D local = eq.GetInverse() * v;
        return Prism(prof, local.GetLength(), local, eq);
    }

    /// <summary>A sheet of one planar face over the points (PlanarFace, Pnt3DToFace, PointsToFace); null for fewer than three.</summary>
    internal static CMegaObj3D Sheet(List<CPoint3D> pts, CMat44 ecs)
    {
        if (pts.Count < 3 || Normal(pts).GetLength() == 0.0) return null;
        Body body = new Body();
        body.pts.AddRange(pts);
        body.Add(Enumerable.Range(0, pts.Count).ToList());
        return NewBody(body, ecs);
    }

    /// <summary>
    /// A cone (CreateCone): the ellipse of radii major and minor about the origin of ecs, in 32
    /// steps, narrowed to top (the major radius at height) up along z; null for no size.
    /// </summary>
    internal static CMegaObj3D Cone(double height, double major, double minor, double top, CMat44 ecs)
    {
        if (height == 0.0 || major <= 0.0 || minor <= 0.0 || top < 0.0) return null;
        double f = top / major;
        int n = top > 0 ? 32 : 1;
        Body body = new Body();
        for (int k = 0; k < 32; k++) body.pts.Add(new CPoint3D(major * Math.Cos(k * Math.PI / 16), minor * Math.Sin(k * Math.PI / 16), 0));
        for (int k = 0; k < n; k++) body.pts.Add(new CPoint3D(f * major * Math.Cos(k * Math.PI / 16), f * minor * Math.Sin(k * Math.PI / 16), height));
        // The faces run anticlockwise seen from outside: the base down, the top up (height > 0).
        List<List<int>> faces = new List<List<int>> { Enumerable.Range(0, 32).Reverse().ToList() };
        if (n == 32) faces.Add(Enumerable.Range(32, 32).ToList());
        for (int k = 0; k < 32; k++)
            faces.Add(n == 32 ? new List<int> { k, (k + 1) % 32, 32 + (k + 1) % 32, 32 + k } : new List<int> { k, (k + 1) % 32, 32 });
        foreach (List<int> face in faces)
        {
            if (height < 0) face.Reverse();
            body.Add(face);
        }
        return NewBody(body, ecs);
    }

    // ---- refused: the stand-in has no geometry for these -------------------------------------------

    internal static CMegaObj3D Refuse(string what)
    {
        Record(what + ": not in the stand-in's kernel");
        return null;
    }

    internal static int CountLumps(CMegaObj3D obj) { Refuse("CountLumps"); return 0; }
    internal static CMegaObj3D[] SplitBodies(CMegaObj3D obj) { Refuse("SplitBodies"); return new CMegaObj3D[0]; }
    internal static bool CleanBody(CMegaObj3D obj) { Refuse("CleanBody"); return false; }
    internal static bool MergeOper(CMegaObj3D obj, MergeOperFlags flags) { Refuse("MergeOper"); return false; }
    internal static void TesselateBody(CMegaObj3D obj, TessalateCallback cb, CStlSettings settings, object para) { Refuse("TesselateBody"); }

    /// <summary>No working sheet is ever active here: SetWorkingSheet refuses.</summary>
    internal static CWSName GetWorkingSheet() { return null; }

    private static uint sm_workSheets;

    /// <summary>A new working sheet's number (CreateWorkingSheet); recorded, not drawn.</summary>
    internal static uint CreateWorkingSheet(string name) { Record("CreateWorkingSheet " + name); return ++sm_workSheets; }

    /// <summary>CreatePIX, CreateWMF: recorded; the stand-in draws no pictures.</summary>
    internal static bool CreatePicture(string what, string fname) { Refuse(what + " " + fname); return false; }
}
