/*
 * Places reference point markers on a solid's body box and builds text formulas that position or
 * size one element relative to another element or to an edge of the enclosing box. GetPoints turns
 * the box extents and the solid's ecs into three world points along one box direction, chosen by
 * the axis letter and the element's Ks value, and reports that direction as an axis code of 0, 1
 * or 2. CreateParamMarkers draws those points as markers, while PrepareMarkers and
 * PrepareExtremeMarkers build the same markers without creating entities. Each marker stores its
 * point index in appl.L1 and its axis code in appl.L2, and the GetFormula methods take the same
 * pair of codes, either as p and t arguments or from a marker, to add a full or half length, width
 * or thickness term. Other nodes are referenced by relative path in square brackets, and box edges
 * through POSW, POSD and POSH.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AlsaZo;
using VelraLin;
using ElvoRix.MTpro;

namespace MegaCAD.SelroDor {
    /// <summary>
    /// planles 끼리 공유되는 기능들 도움 함수
    /// </summary>
    public static class ParamFunc {
        /// <summary>
        /// X, Y, Z 축에 들어가 있는 기본 Limiter를 생성
        /// </summary>
        /// <param name="ent">planles 형상</param>
        /// <param name="elem">planles 부품 요소</param>
        /// <param name="type">축타입. X,Y,Z</param>
        /// <param name="pointFilter">포인트 필터링 함수</param>
        /// <param name="idProvider">Id 를 만들 수 있는 제공자</param>
        /// <returns></returns>
        public static bool CreateParamMarkers(CMegaObj3D ent, ElementNode elem, string type, bool drawLenWidLines, PointFilter pointFilter = null, IdProvider idProvider = null, MarkerCallback markerCallback = null, CMegaObj3D ent1 = null, ElementNode elem1 = null) {
            // A null solid returns false before anything is read or drawn. Only ent is checked;
            // elem is dereferenced for Ks right after this.
            if (ent == null) return false;
            // 크기 정보
            uint t = 0;
            // 중심좌표 기준 중앙, 끝, 끝
            var pnts = GetPoints(ent, elem.Ks.ValueInt, type, ref t);
            // GetPoints always returns an array of three, so the array can only shrink through the
            // filter. A filter may also reorder or replace points, and the loop below numbers them
            // in that new order.
            if (pointFilter != null) pnts = pointFilter(pnts);

            // The fallback solid is tried only when the filter left nothing and both ent1 and
            // elem1 are given. Its points come from its own box and ecs, and t is overwritten with
            // its axis code, but the markers below still take their orientation from ent.ecs.
            if (pnts.Length == 0 && ent1 != null && elem1 != null) {
                pnts = GetPoints(ent1, elem1.Ks.ValueInt, type, ref t);
                // The same filter runs on the fallback points. If it empties them again, no marker
                // is made, yet the method still continues and returns true.
                if (pointFilter != null) pnts = pointFilter(pnts);
            }
            /// 포인트 생성
            for (uint i = 0; i < pnts.Length; ++i) {
                // The id is the loop index 0, 1 or 2 unless idProvider maps the point and index to
                // another value. t is the axis code from GetPoints, for example 0 when the points
                // run along the width, and it is the same for all markers of one call.
                var marker = CreateMarker(ent.ecs, pnts[i], idProvider != null ? idProvider(pnts[i], i) : i, t);
                // The callback runs after CreateMarker has already called CreateEntity, so it
                // receives a marker that has been created, not a prepared one.
                if (markerCallback != null) markerCallback(marker);
            }
            // The length and width lines are drawn for ent even when the fallback solid supplied
            // the points.
            if (drawLenWidLines) CuboidFunc.CreateLinesLenWid(ent);
            // Megacad.Savecount is called once after all markers and lines, whether or not any
            // marker was made.
            Megacad.Savecount();
            // true only means that ent was not null; it does not mean that any marker was created.
            return true;
        }

        /// <summary>
        /// Builds, without creating entities, markers for the first and last of the three axis
        /// points, which are the two ends of the chosen direction. No filter, fallback or id
        /// provider applies here.
        /// </summary>
        public static List<CMegaPoint> PrepareExtremeMarkers(CMegaObj3D ent, ElementNode elem, string type) {
            // A null solid returns null, not an empty list, so callers must check for null.
            if (ent == null) return null;
            // 크기 정보
            uint t = 0;
            // 중심좌표 기준 중앙, 끝, 끝
            var pnts = GetPoints(ent, elem.Ks.ValueInt, type, ref t);
            // GetPoints returns three points, so maxId is 3 and the two markers get ids 0 and 2.
            // These match the ids CreateParamMarkers gives the same points when there is no filter
            // and no id provider.
            uint maxId = (uint)pnts.Length;
            return new List<CMegaPoint>() {
                PrepareMarker(ent.ecs, pnts[0], 0, t),
                PrepareMarker(ent.ecs, pnts[maxId-1], maxId-1, t),
            };
        }
        /// <summary>
        /// Builds all three axis markers in GetPoints order with ids 0, 1 and 2, without creating
        /// entities, so the caller decides whether and when to add them to the drawing.
        /// </summary>
        public static List<CMegaPoint> PrepareMarkers(CMegaObj3D ent, ElementNode elem, string type) {
            if (ent == null) return null;
            // 크기 정보
            uint t = 0;
            // 중심좌표 기준 중앙, 끝, 끝
            var pnts = GetPoints(ent, elem.Ks.ValueInt, type, ref t);
            // The list always has three entries for a non-null solid. They may hold default points
            // if Ks matched no case in GetPoints.
            var result = new List<CMegaPoint>();
            for (uint i = 0; i < pnts.Length; ++i) result.Add(PrepareMarker(ent.ecs, pnts[i], i, t));
            return result;
        }

        /// <summary>
        /// Creates one drawn marker: a tilted circle-cross point symbol at pnt with the solid's
        /// orientation, tagged with an index and an axis code that the formula methods later read
        /// back.
        /// </summary>
        public static CMegaPoint CreateMarker(CMat44 entEcs, CPoint3D pnt, uint idx, uint t) {
            // Reference 마를 생성하자
            CMat44 con = new CMat44();
            // The solid's ecs is copied first and only the origin is then moved to the point, so
            // the marker keeps the solid's axes but sits at pnt.
            con.AssignFrom(entEcs);
            con.Origin = pnt;
            CMegaPoint mark = new CMegaPoint();
            // The symbol, attribute and appl values set from here on are repeated in
            // PrepareMarker. Both methods must be changed together, or prepared and created
            // markers will differ.
            mark.sym.fAbs = false;
            mark.sym.perc = 2;
            mark.sym.pntType = PointSymbolType.PNT_CIRCLE_CROSS_TILT;
            mark.ecs = con.Clone();
            mark.attr.lay = 65535;
            mark.attr.rgb = Color.Red;
            mark.attr.wid = 1;
            // GetFormulaL, GetFormulaW and GetFormulaT read L1 back as the point index, which
            // picks start, half or full size. They read L2 back as the axis code, which picks L, W
            // or T.
            mark.appl.id = 2;
            //L1은 고유 번호
            mark.appl.L1 = idx;
            //L2는 X, Y, Z 값
            mark.appl.L2 = t;
            //마를 디테일에 넣는다.
            mark.CreateEntity();
            return mark;
        }

        /// <summary>
        /// Builds the same marker as CreateMarker, with identical symbol, attributes and tags, but
        /// never calls CreateEntity. The result exists only as an object until the caller creates
        /// it.
        /// </summary>
        private static CMegaPoint PrepareMarker(CMat44 entEcs, CPoint3D pnt, uint idx, uint t) {
            // Reference 마를 생성하자
            CMat44 con = new CMat44();
            con.AssignFrom(entEcs);
            con.Origin = pnt;
            // The nested object initializers assign members of sym, attr and appl in place. The
            // values must stay equal to the ones CreateMarker assigns one by one.
            return new CMegaPoint() { sym = { fAbs = false, perc = 2, pntType = PointSymbolType.PNT_CIRCLE_CROSS_TILT }, ecs = con.Clone(), attr = { lay = 65535, rgb = Color.Red, wid = 1 }, appl = { id = 2, L1 = idx, L2 = t } };
        }

        // 3방향 포인트를 구함, 끝점 중앙, 시작지점(우선순위는 끝점임)
        private static CPoint3D[] GetPoints(CMegaObj3D ent, int ks, string type, ref uint t) {
            // Only the box extents are used. Each candidate point is an offset from the solid's
            // ecs origin, built from width, height and depth, then rotated by ecs and shifted by
            // its translation into world space.
            var box = ent.GetBodyBox();
            double width = box.UpperRight.x - box.LowerLeft.x;
            double height = box.UpperRight.y - box.LowerLeft.y;
            double depth = box.UpperRight.z - box.LowerLeft.z;

            var ecs = ent.ecs;
            // The array always has three elements. If type is not X, Y or Z, or Ks matches no case
            // for that letter, the elements keep their default value and t keeps the value passed
            // in, which every caller here initialises to 0.
            CPoint3D[] pnts = new CPoint3D[3];

            // Each axis letter maps six Ks values to one of three box directions. The resulting t
            // is 0 for points along the width, 1 along the height and 2 along the depth. Different
            // letters can pick the same direction: X with Ks 1 and Z with Ks 3 both give width
            // points.
            if (type == "X") {
                // Ks values missing from a letter's switch leave the array at its defaults. Ks 3
                // and 5 share a direction for X but are kept apart because their point order
                // differs.
                switch (ks) {
                    case 1:
                    case 2:
                        #region
                        // Worked case: width 100, height 40 and depth 20 give local offsets
                        // (0,20,10), (50,20,10) and (100,20,10). These run from the near width
                        // face through the box center to the far width face.
                        var pnt = new CVector3D(0, height / 2, depth / 2);
                        pnts[0] = (ecs * pnt + ecs.Translation).ToPoint3D();
                        var pnt1 = new CVector3D(width / 2, height / 2, depth / 2);
                        pnts[1] = (ecs * pnt1 + ecs.Translation).ToPoint3D();
                        var pnt2 = new CVector3D(width, height / 2, depth / 2);
                        pnts[2] = (ecs * pnt2 + ecs.Translation).ToPoint3D();
                        t = 0;

                        #endregion
                        break;
                    case 4:
                    case 6:
                        #region
                        // Height points run downward, from the top face through the center to
                        // height 0, so index 0 is the upper end for this case.
                        var pnt_ = new CVector3D(width / 2, height, depth / 2);
                        pnts[0] = (ecs * pnt_ + ecs.Translation).ToPoint3D();
                        var pnt1_ = new CVector3D(width / 2, height / 2, depth / 2);
                        pnts[1] = (ecs * pnt1_ + ecs.Translation).ToPoint3D();
                        var pnt2_ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[2] = (ecs * pnt2_ + ecs.Translation).ToPoint3D();
                        t = 1;
                        #endregion
                        break;
                    case 3:
                        #region
                        // Depth points lie on the y = 0 face at mid width and run from full depth
                        // down to 0, so index 0 is the far depth end.
                        var pnt__ = new CVector3D(width / 2, 0, depth);
                        pnts[0] = (ecs * pnt__ + ecs.Translation).ToPoint3D();
                        var pnt1__ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[1] = (ecs * pnt1__ + ecs.Translation).ToPoint3D();
                        var pnt2__ = new CVector3D(width / 2, 0, 0);
                        pnts[2] = (ecs * pnt2__ + ecs.Translation).ToPoint3D();
                        t = 2;
                        #endregion
                        break;
                    case 5:
                        #region
                        // These are the same depth points as Ks 3 in the opposite order, from 0 to
                        // full depth. The variables declared in the Ks 3 section are reused,
                        // because C# scopes a switch section's locals to the whole switch block
                        // and each one is assigned before use.
                        pnt1__ = new CVector3D(width / 2, 0, 0);
                        pnts[0] = (ecs * pnt1__ + ecs.Translation).ToPoint3D();
                        pnt1__ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[1] = (ecs * pnt1__ + ecs.Translation).ToPoint3D();
                        pnt2__ = new CVector3D(width / 2, 0, depth);
                        pnts[2] = (ecs * pnt2__ + ecs.Translation).ToPoint3D();
                        t = 2;
                        #endregion
                        break;
                }
            } else if (type == "Y") {
                // The Y letter uses its own Ks grouping, so the same Ks gives a different
                // direction than under X, for example Ks 1 gives height points here and width
                // points under X.
                switch (ks) {
                    case 5:
                    case 6:
                        #region
                        // Width points run from full width back to 0, the reverse of the X order
                        // for Ks 1 and 2, so index 0 is the far width end.
                        var pnt = new CVector3D(width, height / 2, depth / 2);
                        pnts[0] = (ecs * pnt + ecs.Translation).ToPoint3D();
                        var pnt1 = new CVector3D(width / 2, height / 2, depth / 2);
                        pnts[1] = (ecs * pnt1 + ecs.Translation).ToPoint3D();
                        var pnt2 = new CVector3D(0, height / 2, depth / 2);
                        pnts[2] = (ecs * pnt2 + ecs.Translation).ToPoint3D();
                        t = 0;
                        #endregion
                        break;
                    case 1:
                    case 3:
                        #region
                        // Height points run from top to bottom through the box center, in the same
                        // order as X with Ks 4 and 6.
                        var pnt_ = new CVector3D(width / 2, height, depth / 2);
                        pnts[0] = (ecs * pnt_ + ecs.Translation).ToPoint3D();
                        var pnt1_ = new CVector3D(width / 2, height / 2, depth / 2);
                        pnts[1] = (ecs * pnt1_ + ecs.Translation).ToPoint3D();
                        var pnt2_ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[2] = (ecs * pnt2_ + ecs.Translation).ToPoint3D();
                        t = 1;
                        #endregion
                        break;
                    case 2:
                    case 4:
                        #region
                        // Depth points on the y = 0 face run from 0 to full depth, so index 0 is
                        // the near depth end.
                        var pnt__ = new CVector3D(width / 2, 0, 0);
                        pnts[0] = (ecs * pnt__ + ecs.Translation).ToPoint3D();
                        var pnt1__ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[1] = (ecs * pnt1__ + ecs.Translation).ToPoint3D();
                        var pnt2__ = new CVector3D(width / 2, 0, depth);
                        pnts[2] = (ecs * pnt2__ + ecs.Translation).ToPoint3D();
                        t = 2;
                        #endregion
                        break;
                }
            } else if (type == "Z") {
                // For Z, each pair of Ks values again maps to one direction, and every direction
                // here runs from 0 toward the full extent.
                switch (ks) {
                    case 3:
                    case 4:
                        #region
                        // Width points run from 0 to full width through the center, in the same
                        // order as X with Ks 1 and 2.
                        var pnt = new CVector3D(0, height / 2, depth / 2);
                        pnts[0] = (ecs * pnt + ecs.Translation).ToPoint3D();
                        var pnt1 = new CVector3D(width / 2, height / 2, depth / 2);
                        pnts[1] = (ecs * pnt1 + ecs.Translation).ToPoint3D();
                        var pnt2 = new CVector3D(width, height / 2, depth / 2);
                        pnts[2] = (ecs * pnt2 + ecs.Translation).ToPoint3D();
                        t = 0;
                        #endregion
                        break;
                    case 2:
                    case 5:
                        #region
                        // Height points rise from 0 to full height, the reverse of the height
                        // order used for X and Y.
                        var pnt_ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[0] = (ecs * pnt_ + ecs.Translation).ToPoint3D();
                        var pnt1_ = new CVector3D(width / 2, height / 2, depth / 2);
                        pnts[1] = (ecs * pnt1_ + ecs.Translation).ToPoint3D();
                        var pnt2_ = new CVector3D(width / 2, height, depth / 2);
                        pnts[2] = (ecs * pnt2_ + ecs.Translation).ToPoint3D();
                        t = 1;
                        #endregion
                        break;
                    case 1:
                    case 6:
                        #region
                        // Depth points on the y = 0 face run from 0 to full depth, in the same
                        // order as Y with Ks 2 and 4.
                        var pnt__ = new CVector3D(width / 2, 0, 0);
                        pnts[0] = (ecs * pnt__ + ecs.Translation).ToPoint3D();
                        var pnt1__ = new CVector3D(width / 2, 0, depth / 2);
                        pnts[1] = (ecs * pnt1__ + ecs.Translation).ToPoint3D();
                        var pnt2__ = new CVector3D(width / 2, 0, depth);
                        pnts[2] = (ecs * pnt2__ + ecs.Translation).ToPoint3D();
                        t = 2;
                        #endregion
                        break;
                }
            }
            // In every matched case, index 1 is halfway along the chosen direction and indices 0
            // and 2 are its two ends, in the order fixed by the case.
            return pnts;
        }

        /// <summary>
        /// Builds an X position formula that places the current node relative to elem2. It starts
        /// from elem2's X, moves to the marked point on elem2 using p2 and t2, applies dist, then
        /// subtracts the node's own size according to p1 and t1. The p values 0, 1 and 2 select
        /// start, half or full size, and the t values 0, 1 and 2 select L, W or T, the same codes
        /// CreateMarker stores.
        /// </summary>
        public static string GetFormulaX(NodeObject elem1, uint p1, uint t1, ElementNode elem2, uint p2, uint t2, double dist) {
            string result = "", x, y, z, l, w, t;
            // Each reference wraps, in brackets with a property suffix such as .X or .L, the path
            // from elem1 to elem2 that TreeIO.GetRelPath returns.
            x = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".X]";
            y = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".Y]";
            z = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".Z]";
            l = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".L]";
            w = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".W]";
            t = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".T]";
            result = x;
            // With p2 = 1, t2 = 0 and a distance formatted as d, the text becomes
            // [rel.X]+[rel.L]/2+(d). With p2 = 2 it becomes [rel.X]+[rel.L]-(d), so the distance
            // is measured back from the far end. A p2 above 2 adds the size term but no distance
            // term.
            if (p2 > 0) {
                switch (t2) {
                    case 0:
                        result = result + "+" + l;
                        break;
                    case 1:
                        result = result + "+" + w;
                        break;
                    case 2:
                        result = result + "+" + t;
                        break;
                }
                if (p2 == 1) {
                    result = result + "/2+(" + MtConvert.FormatUni(dist) + ")";
                }
                else if (p2 == 2) {
                    result = result + "-(" + MtConvert.FormatUni(dist) + ")";
                }
            }
            else {
                // p2 = 0 means elem2's start point, so only the distance is added to its X, giving
                // [rel.X]+(d).
                result = result + "+(" + MtConvert.FormatUni(dist) + ")";
            }
            // The node's own size is subtracted, so its far end, or its middle for p1 = 1, lands
            // on the computed position. For example, p1 = 1 and t1 = 1 append -[W]/2. Unlike the
            // elem2 terms, these brackets carry no path.
            if (p1 > 0) {
                switch (t1) {
                    case 0:
                        result = result + "-[L]";
                        break;
                    case 1:
                        result = result + "-[W]";
                        break;
                    case 2:
                        result = result + "-[T]";
                        break;
                }
                if (p1 == 1) {
                    result = result + "/2";
                }
            }
           return result;
        }
        /// <summary>
        /// Same as the node overload, but the reference is an edge of the enclosing box. Right-face
        /// edges start at POSW and subtract dist, front and back horizontal edges start at the
        /// middle POSW/2 and add dist, and every other edge starts at 0 and adds dist.
        /// </summary>
        public static string GetFormulaX(NodeObject elem1, uint p1, uint t1, CuboidEdges edge, double dist) {
            string result = "";
            switch(edge) {
                case CuboidEdges.VerticalRightFront:
                case CuboidEdges.RightTop:
                case CuboidEdges.RightBottom:
                case CuboidEdges.VerticalRightBack:
                    result = result + "POSW-(" + MtConvert.FormatUni(dist) + ")";
                    break;
                case CuboidEdges.FrontTop:
                case CuboidEdges.FrontBottom:
                case CuboidEdges.BackTop:
                case CuboidEdges.BackBottom:
                    result = result + "POSW/2+(" + MtConvert.FormatUni(dist) + ")";
                    break;
                default:
                    // The default covers the left-face edges and any value not listed, so
                    // VerticalLeftFront gives 0+(d).
                    result = result + "0+(" + MtConvert.FormatUni(dist) + ")";
                    break;
            }
            // The node's own size is handled exactly as in the node overload, for example -[T] for
            // p1 = 2 and t1 = 2.
            if (p1 > 0) {
                switch (t1) {
                    case 0:
                        result = result + "-[L]";
                        break;
                    case 1:
                        result = result + "-[W]";
                        break;
                    case 2:
                        result = result + "-[T]";
                        break;
                }
                if (p1 == 1) {
                    result = result + "/2";
                }
            }
            return result;
        }
        /// <summary>
        /// The Y version mirrors GetFormulaX with opposite signs, matching the box edges that place
        /// Y between -POSD and 0. elem2's size is subtracted, the node's own size is added, and a
        /// start point with p2 = 0 gets -(d).
        /// </summary>
        public static string GetFormulaY(NodeObject elem1, uint p1, uint t1, ElementNode elem2, uint p2, uint t2, double dist) {
            string result = "", x, y, z, l, w, t;
            x = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".X]";
            y = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".Y]";
            z = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".Z]";
            l = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".L]";
            w = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".W]";
            t = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".T]";
            result = y;
            // For example, p2 = 2 and t2 = 1 give [rel.Y]-[rel.W]+(d). A p2 above 2 subtracts the
            // size term but adds no distance.
            if (p2 > 0) {
                switch (t2) {
                    case 0:
                        result = result + "-" + l;
                        break;
                    case 1:
                        result = result + "-" + w;
                        break;
                    case 2:
                        result = result + "-" + t;
                        break;
                }
                // For p2 = 1 the distance is still added after the half size, giving
                // [rel.Y]-[rel.L]/2+(d) when t2 is 0.
                if (p2 == 1) {
                    result = result + "/2+(" + MtConvert.FormatUni(dist) + ")";
                }
                else if (p2 == 2) {
                    result = result + "+(" + MtConvert.FormatUni(dist) + ")";
                }
            }
            else {
                result = result + "-(" + MtConvert.FormatUni(dist) + ")";
            }
            // Adding the node's own size, for example +[L]/2 for p1 = 1 and t1 = 0, is the mirror
            // of the subtraction in GetFormulaX.
            if (p1 > 0) {
                switch (t1) {
                    case 0:
                        result = result + "+[L]";
                        break;
                    case 1:
                        result = result + "+[W]";
                        break;
                    case 2:
                        result = result + "+[T]";
                        break;
                }
                if (p1 == 1) {
                    result = result + "/2";
                }
            }
           return result;
        }

        /// <summary>
        /// Front edges start at -POSD and add dist. Left and right horizontal edges start at the
        /// middle -POSD/2 and subtract dist. Back edges and any other value start at 0 and subtract
        /// dist, so BackTop gives 0-(d).
        /// </summary>
        public static string GetFormulaY(NodeObject elem1, uint p1, uint t1, CuboidEdges edge, double dist) {
            string result = "";
            switch(edge) {
                case CuboidEdges.VerticalLeftFront:
                case CuboidEdges.FrontTop:
                case CuboidEdges.VerticalRightFront:
                case CuboidEdges.FrontBottom:
                    result = result + "-POSD+(" + MtConvert.FormatUni(dist) + ")";
                    break;
                case CuboidEdges.LeftTop:
                case CuboidEdges.RightTop:
                case CuboidEdges.RightBottom:
                case CuboidEdges.LeftBottom:
                    result = result + "-POSD/2-(" + MtConvert.FormatUni(dist) + ")";
                    break;
                default:
                    result = result + "0-(" + MtConvert.FormatUni(dist) + ")";
                    break;
            }
            // The node's own size is added, as in the node overload of GetFormulaY.
            if (p1 > 0) {
                switch (t1) {
                    case 0:
                        result = result + "+[L]";
                        break;
                    case 1:
                        result = result + "+[W]";
                        break;
                    case 2:
                        result = result + "+[T]";
                        break;
                }
                if (p1 == 1) {
                    result = result + "/2";
                }
            }
            return result;
        }
        /// <summary>
        /// The Z version follows GetFormulaX by adding elem2's size and subtracting the node's own
        /// size, but p2 = 2 adds the distance, giving for example [rel.Z]+[rel.T]+(d) for t2 = 2.
        /// </summary>
        public static string GetFormulaZ(NodeObject elem1, uint p1, uint t1, ElementNode elem2, uint p2, uint t2, double dist) {
            string result = "", x, y, z, l, w, t;
            x = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".X]";
            y = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".Y]";
            z = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".Z]";
            l = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".L]";
            w = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".W]";
            t = "[" + TreeIO.GetRelPath(elem1.FullPath, elem2.FullPath, true) + ".T]";
            result = z;
            if (p2 > 0) {
                switch (t2) {
                    case 0:
                        result = result + "+" + l;
                        break;
                    case 1:
                        result = result + "+" + w;
                        break;
                    case 2:
                        result = result + "+" + t;
                        break;
                }
                if (p2 == 1) {
                    result = result + "/2+(" + MtConvert.FormatUni(dist) + ")";
                }
                else if (p2 == 2) {
                    result = result + "+(" + MtConvert.FormatUni(dist) + ")";
                }
            }
            else {
                // p2 = 0 gives [rel.Z]+(d), the same as the X start case.
                result = result + "+(" + MtConvert.FormatUni(dist) + ")";
            }
            if (p1 > 0) {
                switch (t1) {
                    case 0:
                        result = result + "-[L]";
                        break;
                    case 1:
                        result = result + "-[W]";
                        break;
                    case 2:
                        result = result + "-[T]";
                        break;
                }
                if (p1 == 1) {
                    result = result + "/2";
                }
            }
            return result;
        }
        /// <summary>
        /// Top edges start at POSH and subtract dist. The four vertical edges start at the middle
        /// POSH/2 and add dist. Bottom edges and any other value start at 0 and add dist.
        /// </summary>
        public static string GetFormulaZ(NodeObject elem1, uint p1, uint t1, CuboidEdges edge, double dist) {
            string result = "";

            switch(edge) {
                case CuboidEdges.FrontTop:
                case CuboidEdges.LeftTop:
                case CuboidEdges.RightTop:
                case CuboidEdges.BackTop:
                    result = result + "POSH-(" + MtConvert.FormatUni(dist) + ")";
                    break;
                case CuboidEdges.VerticalLeftFront:
                case CuboidEdges.VerticalRightFront:
                case CuboidEdges.VerticalLeftBack:
                case CuboidEdges.VerticalRightBack:
                    result = result + "POSH/2+(" + MtConvert.FormatUni(dist) + ")";
                    break;
                default:
                    result = result + "0+(" + MtConvert.FormatUni(dist) + ")";
                    break;
            }
            // The node's own size is subtracted, as in the node overload of GetFormulaZ.
            if (p1 > 0) {
                switch (t1) {
                    case 0:
                        result = result + "-[L]";
                        break;
                    case 1:
                        result = result + "-[W]";
                        break;
                    case 2:
                        result = result + "-[T]";
                        break;
                }
                if (p1 == 1) {
                    result = result + "/2";
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a length formula of the form ABS(to - from), taken on the axis that Ks assigns to
        /// length. from and to are coordinates of elem1 and elem2, or of box edges when a node is
        /// null. Marker tags add a full or half size term to either end, dist1 and dist2 shift the
        /// ends, and formula2 receives the from part including dist1.
        /// </summary>
        public static string GetFormulaL(ElementNode elem, ElementNode elem1, CMegaEntity marker1, ElementNode elem2, CMegaEntity marker2, ref string formula2,
            uint gabaridEdge1, uint gabaridEdge2, double dist1, double dist2) {
            string result = "";

            string nextOperator = "+";
            // A null marker gives 0 for both codes, so that end gets no size term. fromType and
            // toType come from appl.L1, the point index CreateMarker stores, and fromPos and toPos
            // come from appl.L2, the axis code.
            uint fromType = marker1 == null ? 0 : marker1.appl.L1, fromPos = marker1 == null ? 0 : marker1.appl.L2, toType = marker2 == null ? 0 : marker2.appl.L1, toPos = marker2 == null ? 0 : marker2.appl.L2;

            string emptyPart = "";
            string emptyParamsPart = "";
            // All parts start empty. The size parts stay empty when an end is a box edge, and the
            // coordinate parts stay empty for an edge value not handled below.
            string to = emptyPart, from = emptyPart, toZ = emptyPart, toY = emptyPart, fromZ = emptyPart, fromY = emptyPart;
            string fromL = emptyParamsPart, fromW = emptyParamsPart, fromH = emptyParamsPart, toL = emptyParamsPart, toW = emptyParamsPart, toH = emptyParamsPart;

            // A null elem1 means the start is a box edge. Each edge becomes the coordinates of its
            // midpoint in a box spanning 0 to POSW in X, -POSD to 0 in Y and 0 to POSH in Z. For
            // example, FrontTop is (POSW/2, -POSD, POSH) and LeftBottom is (0, -POSD/2, 0).
            if (elem1 == null) {
                switch((CuboidEdges)gabaridEdge1) {
                    case CuboidEdges.VerticalLeftFront:
                        from = "0";
                        fromY = "(-POSD)";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontTop:
                        from = "POSW/2";
                        fromY = "(-POSD)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightFront:
                        from = "POSW";
                        fromY = "(-POSD)";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontBottom:
                        from = "POSW/2";
                        fromY = "(-POSD)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.LeftTop:
                        from = "0";
                        fromY = "(-POSD/2)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.RightTop:
                        from = "POSW";
                        fromY = "(-POSD/2)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.RightBottom:
                        from = "POSW";
                        fromY = "(-POSD/2)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.LeftBottom:
                        from = "0";
                        fromY = "(-POSD/2)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        from = "0";
                        fromY = "0";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.BackTop:
                        from = "POSW/2";
                        fromY = "0";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightBack:
                        from = "POSW";
                        fromY = "0";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.BackBottom:
                        from = "POSW/2";
                        fromY = "0";
                        fromZ = "0";
                        break;
                }
            } else {
                // With a node, every coordinate and size is a bracketed reference through the path
                // from elem to elem1 that TreeIO.GetRelPath returns.
                from = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".X]";
                fromY = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".Y]";
                fromZ = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".Z]";
                fromL = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".L]";
                fromW = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".W]";
                fromH = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".T]";
            }
            // The end point is resolved the same way, from elem2 or from gabaridEdge2, using the
            // same edge midpoint table.
            if (elem2 == null) {
                switch((CuboidEdges)gabaridEdge2) {
                    case CuboidEdges.VerticalLeftFront:
                        to = "0";
                        toY = "(-POSD)";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontTop:
                        to = "POSW/2";
                        toY = "(-POSD)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightFront:
                        to = "POSW";
                        toY = "(-POSD)";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontBottom:
                        to = "POSW/2";
                        toY = "(-POSD)";
                        toZ = "0";
                        break;
                    case CuboidEdges.LeftTop:
                        to = "0";
                        toY = "(-POSD/2)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.RightTop:
                        to = "POSW";
                        toY = "(-POSD/2)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.RightBottom:
                        to = "POSW";
                        toY = "(-POSD/2)";
                        toZ = "0";
                        break;
                    case CuboidEdges.LeftBottom:
                        to = "0";
                        toY = "(-POSD/2)";
                        toZ = "0";
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        to = "0";
                        toY = "0";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.BackTop:
                        to = "POSW/2";
                        toY = "0";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightBack:
                        to = "POSW";
                        toY = "0";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.BackBottom:
                        to = "POSW/2";
                        toY = "0";
                        toZ = "0";
                        break;
                }
            } else {
                to = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".X]";
                toY = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".Y]";
                toZ = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".Z]";
                toL = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".L]";
                toW = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".W]";
                toH = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".T]";
            }

            // Ks chooses the length axis: X for 1 and 2, Z for 3 and 4, Y for 5 and 6. On Y,
            // nextOperator becomes "-" to match the negative Y range, which flips both the size
            // terms and the distance signs. For any other Ks, result starts empty and formula2
            // keeps the caller's value.
            switch (elem.Ks.ValueInt) {
                case 1:
                case 2:
                    result = "ABS(" + to;
                    formula2 = from;
                    nextOperator = "+";
                    break;
                case 3:
                case 4:
                    result = "ABS(" + toZ;
                    formula2 = fromZ;
                    nextOperator = "+";
                    break;
                case 5:
                case 6:
                    result = "ABS(" + toY;
                    formula2 = fromY;
                    nextOperator = "-";
                    break;
            }

            // A marker at index 0 adds nothing, index 1 adds half the chosen size, and index 2
            // adds the full size; for example, toType 1 with toPos 0 appends +[rel.L]/2. The
            // empty-string checks skip the size term when this end is a box edge.
            if (toType > 0) {
                switch (toPos) {
                    case 0:
                        if (toL != "")
                            result = result + nextOperator + toL;
                        break;
                    case 1:
                        if (toW != "")
                            result = result + nextOperator + toW;
                        break;
                    case 2:
                        if (toH != "")
                            result = result + nextOperator + toH;
                        break;
                }
                if (toType == 1) {
                    result = result + "/2";
                }
            }
            // On a positive axis, dist2 is subtracted from the end and dist1 is added to the
            // start, so both distances shrink the span. On Y the signs swap, with the same effect
            // in the negative direction.
            if (nextOperator == "+")
                result += MinusDistance(dist2);
            else
                result += PlusDistance(dist2);

            // The start end gets its size term by the same rules, appended to formula2 so the
            // caller also receives it.
            if (fromType > 0) {
                switch (fromPos) {
                    case 0:
                        if (fromL != "")
                            formula2 = formula2 + nextOperator + fromL;
                        break;
                    case 1:
                        if (fromW != "")
                            formula2 = formula2 + nextOperator + fromW;
                        break;
                    case 2:
                        if (fromH != "")
                            formula2 = formula2 + nextOperator + fromH;
                        break;
                }
                if (fromType == 1) {
                    formula2 = formula2 + "/2";
                }
            }
            if (nextOperator == "+")
                formula2 = formula2 + PlusDistance(dist1);
            else
                formula2 = formula2 + MinusDistance(dist1);

            // Worked example: Ks 1, elem2 at relative path B with a marker tagged 2 and 0, elem1
            // null with VerticalLeftFront, and no marker1. With distances d1 and d2 this gives
            // ABS([B.X]+[B.L]-(d2)-(0+(d1))), and formula2 becomes 0+(d1).
            result = result + "-(" + formula2 + "))";

            return result;
        }

        /// <summary>
        /// Wraps a distance as +(d) using MtConvert.FormatUni. The parentheses keep a negative
        /// value from merging with the preceding operator.
        /// </summary>
        static string PlusDistance(double dist) {
            return "+(" + MtConvert.FormatUni(dist) + ")";
        }
        /// <summary>
        /// Counterpart of PlusDistance that gives -(d).
        /// </summary>
        static string MinusDistance(double dist) {
            return "-(" + MtConvert.FormatUni(dist) + ")";
        }


        /// <summary>
        /// Width counterpart of GetFormulaL, with the same edge table, marker handling, distances
        /// and formula2 output; only the Ks-to-axis mapping differs.
        /// </summary>
        public static string GetFormulaW(ElementNode elem, ElementNode elem1, CMegaEntity marker1, ElementNode elem2, CMegaEntity marker2, ref string formula2,
            uint gabaridEdge1, uint gabaridEdge2, double dist1, double dist2) {
            string result = "";

            string nextOperator = "+";
            uint fromType = marker1 == null ? 0 : marker1.appl.L1, fromPos = marker1 == null ? 0 : marker1.appl.L2, toType = marker2 == null ? 0 : marker2.appl.L1, toPos = marker2 == null ? 0 : marker2.appl.L2;

            string emptyPart = "";
            string emptyParamsPart = "";
            string from = emptyPart, to = emptyPart, fromY = emptyPart, fromZ = emptyPart, toY = emptyPart, toZ = emptyPart;
            string fromL = emptyParamsPart, fromW = emptyParamsPart, fromH = emptyParamsPart, toL = emptyParamsPart, toW = emptyParamsPart, toH = emptyParamsPart;
            
            if (elem1 == null) {
                switch((CuboidEdges)gabaridEdge1) {
                    case CuboidEdges.VerticalLeftFront:
                        from = "0";
                        fromY = "(-POSD)";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontTop:
                        from = "POSW/2";
                        fromY = "(-POSD)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightFront:
                        from = "POSW";
                        fromY = "(-POSD)";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontBottom:
                        from = "POSW/2";
                        fromY = "(-POSD)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.LeftTop:
                        from = "0";
                        fromY = "(-POSD/2)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.RightTop:
                        from = "POSW";
                        fromY = "(-POSD/2)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.RightBottom:
                        from = "POSW";
                        fromY = "(-POSD/2)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.LeftBottom:
                        from = "0";
                        fromY = "(-POSD/2)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        from = "0";
                        fromY = "0";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.BackTop:
                        from = "POSW/2";
                        fromY = "0";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightBack:
                        from = "POSW";
                        fromY = "0";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.BackBottom:
                        from = "POSW/2";
                        fromY = "0";
                        fromZ = "0";
                        break;

                }
            } else {
                from = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".X]";
                fromY = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".Y]";
                fromZ = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".Z]";
                fromL = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".L]";
                fromW = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".W]";
                fromH = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".T]";
            }
            if (elem2 == null) {
                switch((CuboidEdges)gabaridEdge2) {
                    case CuboidEdges.VerticalLeftFront:
                        to = "0";
                        toY = "(-POSD)";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontTop:
                        to = "POSW/2";
                        toY = "(-POSD)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightFront:
                        to = "POSW";
                        toY = "(-POSD)";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontBottom:
                        to = "POSW/2";
                        toY = "(-POSD)";
                        toZ = "0";
                        break;
                    case CuboidEdges.LeftTop:
                        to = "0";
                        toY = "(-POSD/2)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.RightTop:
                        to = "POSW";
                        toY = "(-POSD/2)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.RightBottom:
                        to = "POSW";
                        toY = "(-POSD/2)";
                        toZ = "0";
                        break;
                    case CuboidEdges.LeftBottom:
                        to = "0";
                        toY = "(-POSD/2)";
                        toZ = "0";
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        to = "0";
                        toY = "0";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.BackTop:
                        to = "POSW/2";
                        toY = "0";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightBack:
                        to = "POSW";
                        toY = "0";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.BackBottom:
                        to = "POSW/2";
                        toY = "0";
                        toZ = "0";
                        break;
                }
            } else {
                to = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".X]";
                toY = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".Y]";
                toZ = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".Z]";
                toL = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".L]";
                toW = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".W]";
                toH = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".T]";
            }

            // Width lies on Y for Ks 1 and 3, on X for 4 and 6, and on Z for 2 and 5, so the minus
            // operator and swapped distance signs apply to Ks 1 and 3.
            switch (elem.Ks.ValueInt) {
                case 1:
                case 3:
                    result = "ABS(" + toY;
                    formula2 = fromY;
                    nextOperator = "-";
                    break;
                case 4:
                case 6:
                    result = "ABS(" + to;
                    formula2 = from;
                    nextOperator = "+";
                    break;
                case 2:
                case 5:
                    result = "ABS(" + toZ;
                    formula2 = fromZ;
                    nextOperator = "+";
                    break;
            }

            // Size terms for the end follow the same index and axis code rules as in GetFormulaL.
            if (toType > 0) {
                switch (toPos) {
                    case 0:
                        if (toL != "")
                            result = result + nextOperator + toL;
                        break;
                    case 1:
                        if (toW != "")
                            result = result + nextOperator + toW;
                        break;
                    case 2:
                        if (toH != "")
                            result = result + nextOperator + toH;
                        break;
                }
                if (toType == 1) {
                    result = result + "/2";
                }
            }
            // As in GetFormulaL, dist2 pulls the end inward and dist1 pushes the start inward on a
            // positive axis, with the signs swapped on Y.
            if (nextOperator == "+")
                result += MinusDistance(dist2);
            else
                result += PlusDistance(dist2);

            if (fromType > 0) {
                switch (fromPos) {
                    case 0:
                        if (fromL != "")
                            formula2 = formula2 + nextOperator + fromL;
                        break;
                    case 1:
                        if (fromW != "")
                            formula2 = formula2 + nextOperator + fromW;
                        break;
                    case 2:
                        if (fromH != "")
                            formula2 = formula2 + nextOperator + fromH;
                        break;
                }
                if (fromType == 1) {
                    formula2 = formula2 + "/2";
                }
            }
            if (nextOperator == "+")
                formula2 = formula2 + PlusDistance(dist1);
            else
                formula2 = formula2 + MinusDistance(dist1);

            // formula2 ends up holding the start expression with dist1, and the same text is
            // embedded in the result.
            result = result + "-(" + formula2 + "))";

            return result;
        }

        /// <summary>
        /// Thickness counterpart of GetFormulaL without distances. The result is ABS(to - from)
        /// with only size terms, and formula2 receives the start coordinate plus any size term.
        /// </summary>
        public static string GetFormulaT(ElementNode elem, ElementNode elem1, CMegaEntity marker1, ElementNode elem2, CMegaEntity marker2, ref string formula2,
            uint gabaridEdge1, uint gabaridEdge2) {
            string result = "";

            string nextOperator = "+";
            uint fromType = marker1 == null ? 0 : marker1.appl.L1, fromPos = marker1 == null ? 0 : marker1.appl.L2, toType = marker2 == null ? 0 : marker2.appl.L1, toPos = marker2 == null ? 0 : marker2.appl.L2;

            string emptyPart = "";
            string emptyParamsPart = "";
            string from = emptyPart, to = emptyPart, fromY = emptyPart, fromZ = emptyPart, toY = emptyPart, toZ = emptyPart;
            string fromL = emptyParamsPart, fromW = emptyParamsPart, fromH = emptyParamsPart, toL = emptyParamsPart, toW = emptyParamsPart, toH = emptyParamsPart;

            if (elem1 == null) {
                switch((CuboidEdges)gabaridEdge1) {
                    case CuboidEdges.VerticalLeftFront:
                        from = "0";
                        fromY = "(-POSD)";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontTop:
                        from = "POSW/2";
                        fromY = "(-POSD)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightFront:
                        from = "POSW";
                        fromY = "(-POSD)";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontBottom:
                        from = "POSW/2";
                        fromY = "(-POSD)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.LeftTop:
                        from = "0";
                        fromY = "(-POSD/2)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.RightTop:
                        from = "POSW";
                        fromY = "(-POSD/2)";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.RightBottom:
                        from = "POSW";
                        fromY = "(-POSD/2)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.LeftBottom:
                        from = "0";
                        fromY = "(-POSD/2)";
                        fromZ = "0";
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        from = "0";
                        fromY = "0";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.BackTop:
                        from = "POSW/2";
                        fromY = "0";
                        fromZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightBack:
                        from = "POSW";
                        fromY = "0";
                        fromZ = "POSH/2";
                        break;
                    case CuboidEdges.BackBottom:
                        from = "POSW/2";
                        fromY = "0";
                        fromZ = "0";
                        break;
                }
            } else {
                from = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".X]";
                fromY = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".Y]";
                fromZ = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".Z]";
                fromL = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".L]";
                fromW = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".W]";
                fromH = "[" + TreeIO.GetRelPath(elem.FullPath, elem1.FullPath, true) + ".T]";
            }
            if (elem2 == null) {
                switch((CuboidEdges)gabaridEdge2) {
                    case CuboidEdges.VerticalLeftFront:
                        to = "0";
                        toY = "(-POSD)";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontTop:
                        to = "POSW/2";
                        toY = "(-POSD)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightFront:
                        to = "POSW";
                        toY = "(-POSD)";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.FrontBottom:
                        to = "POSW/2";
                        toY = "(-POSD)";
                        toZ = "0";
                        break;
                    case CuboidEdges.LeftTop:
                        to = "0";
                        toY = "(-POSD/2)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.RightTop:
                        to = "POSW";
                        toY = "(-POSD/2)";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.RightBottom:
                        to = "POSW";
                        toY = "(-POSD/2)";
                        toZ = "0";
                        break;
                    case CuboidEdges.LeftBottom:
                        to = "0";
                        toY = "(-POSD/2)";
                        toZ = "0";
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        to = "0";
                        toY = "0";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.BackTop:
                        to = "POSW/2";
                        toY = "0";
                        toZ = "POSH";
                        break;
                    case CuboidEdges.VerticalRightBack:
                        to = "POSW";
                        toY = "0";
                        toZ = "POSH/2";
                        break;
                    case CuboidEdges.BackBottom:
                        to = "POSW/2";
                        toY = "0";
                        toZ = "0";
                        break;
                }
            } else {
                to = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".X]";
                toY = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".Y]";
                toZ = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".Z]";
                toL = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".L]";
                toW = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".W]";
                toH = "[" + TreeIO.GetRelPath(elem.FullPath, elem2.FullPath, true) + ".T]";
            }

            // Thickness lies on Z for Ks 1 and 6, on Y for 2 and 4, and on X for 3 and 5. Across
            // GetFormulaL, GetFormulaW and GetFormulaT, each Ks value assigns a different axis to
            // L, W and T; Ks 1, for instance, maps them to X, Y and Z.
            switch (elem.Ks.ValueInt) {
                case 1:
                case 6:
                    result = "ABS(" + toZ;
                    formula2 = fromZ;
                    nextOperator = "+";
                    break;
                case 2:
                case 4:
                    result = "ABS(" + toY;
                    formula2 = fromY;
                    nextOperator = "-";
                    break;
                case 3:
                case 5:
                    result = "ABS(" + to;
                    formula2 = from;
                    nextOperator = "+";
                    break;
            }

            // With no distance step, the end is only extended by its marker's size term, for
            // example +[rel.T] for toType 2 and toPos 2.
            if (toType > 0) {
                switch (toPos) {
                    case 0:
                        if (toL != "")
                            result = result + nextOperator + toL;
                        break;
                    case 1:
                        if (toW != "")
                            result = result + nextOperator + toW;
                        break;
                    case 2:
                        if (toH != "")
                            result = result + nextOperator + toH;
                        break;
                }
                if (toType == 1) {
                    result = result + "/2";
                }
            }

            // The start gets its size term by the same rules, and formula2 keeps it.
            if (fromType > 0) {
                switch (fromPos) {
                    case 0:
                        if (fromL != "")
                            formula2 = formula2 + nextOperator + fromL;
                        break;
                    case 1:
                        if (fromW != "")
                            formula2 = formula2 + nextOperator + fromW;
                        break;
                    case 2:
                        if (fromH != "")
                            formula2 = formula2 + nextOperator + fromH;
                        break;
                }
                if (fromType == 1) {
                    formula2 = formula2 + "/2";
                }
            }

            // Without distance terms, Ks 3 with nodes A and B at both ends and no markers yields
            // ABS([B.X]-([A.X])).
            result = result + "-(" + formula2 + "))";

            return result;
        }

        /// <summary>
        /// Maps a point and its loop index to the id that CreateParamMarkers stores in the marker's
        /// appl.L1.
        /// </summary>
        public delegate uint IdProvider(CPoint3D point, uint index);
        /// <summary>
        /// Called by CreateParamMarkers once for each marker it creates.
        /// </summary>
        public delegate void MarkerCallback(CMegaPoint marker);
        /// <summary>
        /// Receives the three GetPoints points and returns the points to mark. Returning an empty
        /// array makes CreateParamMarkers try the fallback solid.
        /// </summary>
        public delegate CPoint3D[] PointFilter(CPoint3D[] points);
    }
}
