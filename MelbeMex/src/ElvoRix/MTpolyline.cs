/*
 * Lets the user pick a polyline in the drawing and edit its vertices. The user can show markers at
 * its points, drag one point to a new place, or insert a new point where the polyline was clicked.
 * A polyline may hold several partials, each opened by a point flagged as a jump, and the Find and
 * Is helpers locate the first and last index of the partial around a given index. Click must have
 * picked a polyline before any instance member that reads Poly or Count is used. CorrectPoint
 * shares two preview lines with CallbackLine, which moves them while a new position is chosen.
 */
using System;
using AlsaZo;
using ElvoRix;

namespace ElvoRix
{
    public class MTpolyline
    {
        /// <summary>
        /// Picker limited to polylines; its Ent is the last picked entity and P3 the picked
        /// position, both read after Click.
        /// </summary>
        MtEntity ent;
        public CMegaPolyLine Poly { get; set; }

        public MTpolyline()
        {
            ent = new MtEntity();
            ent.Filter = MegaTypeFlags.PolyLine;
        }

        /// <summary>
        /// Runs the pick and takes the picked entity as Poly for the other instance members.
        /// </summary>
        private bool Click()
        {
            bool found = ent.Click();
            Poly = (CMegaPolyLine)ent.Ent;
            return found;
        }

        /// <summary>
        /// Reads the point count from the picked entity, the same object that Click stored in Poly.
        /// </summary>
        private int Count()
        {
            return ((CMegaPolyLine)ent.Ent).ppt.Length;
        }

        /// <summary>
        /// Direction of the segment from point seg to seg+1, measured from the x axis and shifted
        /// into the 0 to 2π range; from (0,0) to (0,-1) Atan2 gives -π/2, returned as 3π/2.
        /// </summary>
        public static double AngleOfSegment(Polyline poly,int seg)
        {
            double x1 = poly.ppt[seg].pnt.x;
            double y1 = poly.ppt[seg].pnt.y;
            double x2 = poly.ppt[seg + 1].pnt.x;
            double y2 = poly.ppt[seg + 1].pnt.y;
            double angle = Math.Atan2(y2 - y1, x2 - x1);
            if (angle < 0)
                angle = angle + 2 * Math.PI;
            return angle;
        }

        /// <summary>
        /// Angle at the shared point of two segments, computed as π plus the turn from the first
        /// direction to the second and brought back into range, so a straight continuation gives π
        /// and directions 0 then π/2 give 3π/2. The two index checks wrap around the ends of the
        /// point array, so the last and first segments can be paired.
        /// </summary>
        public static double AngleBetweenSegments(Polyline poly, int seg1, int seg2)
        {
            if (seg1 == -1 && seg2 == 0)
                seg1 = poly.ppt.Length - 2;
            if (seg1 == poly.ppt.Length - 2 && seg2 == poly.ppt.Length - 1)
                seg2 = 0;
            double firsAngle = AngleOfSegment(poly, seg1);
            double secondAngle = AngleOfSegment(poly, seg2);
            double angle = Math.PI + secondAngle - firsAngle;
            if (angle > 2 * Math.PI)
                angle = angle - 2 * Math.PI;
            if (angle < 0)
                angle = angle + 2 * Math.PI;
            return angle;
        }

        /// <summary>
        /// True when idx is the last point of its partial, either because the next point opens a
        /// new partial or because idx is the last index of the array.
        /// </summary>
        public bool IsEndPartial(int idx)
        {
            if (idx < Count() - 2)
            {
                if (Poly.ppt[idx + 1].IsJump())
                    return true;
            }
            else if (idx == Count() - 1)
                return true;

            return false;
        }

        /// <summary>
        /// A point flagged as a jump opens a partial, so it counts as a start point.
        /// </summary>
        public bool IsStartPartial(int idx)
        {
            if (Poly.ppt[idx].IsJump())
                return true;

            return false;
        }

        /// <summary>
        /// A partial counts as closed when its first and last points are equal; with nothing picked
        /// the result is false.
        /// </summary>
        public bool IsPartialClosed(int idx)
        {
            if (Poly == null)
                return false;

            int start = FindStartPartial(idx);
            int end = FindEndPartial(idx);


            if (Poly.ppt[start].pnt == Poly.ppt[end].pnt)   //če je polilinija zaprta
                return true;

            return false;
        }

        /// <summary>
        /// Scans backwards from idx, idx included, to the nearest jump point; with no jump found
        /// the partial starts at 0. With a jump at index 3, idx 4 gives 3 and idx 2 gives 0.
        /// </summary>
        private int FindStartPartial(int idx)
        {

            if (idx <= 0)    //če je prvi
                return 0;
            for (int i = idx; i >= 0; i--)  //najdi začetek polilinije 
            {
                if (Poly.ppt[i].IsJump())
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Scans forward from idx and stops at the point just before the next jump; with 6 points
        /// and a jump at index 3, idx 1 gives 2. With no later jump found the end is Count()-1.
        /// </summary>
        private int FindEndPartial(int idx)
        {
            if (idx >= Count()) //če je zadnji
                return Count() - 1;
            for (int i = idx; i < Count() - 2; i++)  //najdi konec polilinije 
            {
                if (Poly.ppt[i + 1].IsJump())
                    return i;
            }

            return Count() - 1;
        }

        /// <summary>
        /// Places a red marker on every vertex, so CorrectPoint can select a vertex by picking its
        /// marker. One CMegaPoint is reused, with only its position changed before each
        /// CreateEntity. The end of a closed partial lies on its start, so it is skipped and only
        /// one marker sits there.
        /// </summary>
        private void ShowPolyPoints()
        {
            CMegaPoint p = new CMegaPoint();
            p.sym.pntType = PointSymbolType.point;
            p.sym.perc = 2;
            p.attr.lay = 0xffff;
            p.attr.rgb = System.Drawing.Color.Red;
            p.attr.wid = 5;

            for (int idx = 0; idx < Count(); idx++)
            {
                p.pnt = Poly.ppt[idx].pnt;
                //ne prikaži toče, če je zadnja 
                if (IsEndPartial(idx) && IsPartialClosed(idx))
                    continue;

                p.CreateEntity();
            }

            Megacad.Savecount();
        }

        /// <summary>
        /// Rubber-band callback for GetPntInv: para is the current cursor point. It becomes the end
        /// of the line from the previous neighbour and the start of the line to the next one, and
        /// each line that is set is drawn inverted.
        /// </summary>
        private CB_Return CallbackLine(object para)
        {
            CPoint2D pntEnd = (CPoint2D)para;
            if (cbLine1 != null)
                cbLine1.pntEnd = pntEnd;
            if (cbLine2 != null)
                cbLine2.pntStart = pntEnd;
            if (cbLine1 != null)
                Megacad.Call.DrawInv(cbLine1);
            if (cbLine2 != null)
                Megacad.Call.DrawInv(cbLine2);

            return CB_Return.CB_ON;
        }
        /// <summary>
        /// Preview lines prepared in CorrectPoint before GetPntInv and moved by CallbackLine;
        /// cbLine2 stays null when the moved point gets no line to a following point.
        /// </summary>
        CMegaLine cbLine1;
        CMegaLine cbLine2;

        /// <summary>
        /// Interactive point move: after a polyline is picked, the user repeatedly picks a marker
        /// and then a new position, until a marker pick fails. The marker is matched to the first
        /// vertex with equal coordinates, so at a closed partial the start index is found rather
        /// than its duplicate end.
        /// </summary>
        public void CorrectPoint()
        {
            MtEntity ent2 = new MtEntity();
            ent2.Filter = MegaTypeFlags.Point;
            Megacad.Call.SetFuncText("Premikanje točke konture");
            Megacad.Call.MouseHelp("Kontura", "Prekliči", 0);
            if (Click())
            {
                ShowPolyPoints();
                Megacad.Call.MouseHelp("Točka", "Prekliči", 0);
                while (ent2.Click())
                {
                    CMegaPoint p = (CMegaPoint)ent2.Ent;
                    for (int i = 0; i < Count(); i++)
                    {
                        if (Poly.ppt[i].pnt == p.pnt)
                        {
                            Boolean closed = IsPartialClosed(i);
                            int st = FindStartPartial(i);
                            int end = FindEndPartial(i);

                            //risanje linij glavna linija
                            cbLine1 = new CMegaLine();
                            // The preview line comes from the previous neighbour. The start of an
                            // open partial has none, so its next point is used. The start of a
                            // closed partial uses end-1, because end repeats the start point.
                            if (i == st && !closed)
                                cbLine1.pntStart = Poly.ppt[i + 1].pnt;
                            else if (i == st && closed == true)
                                cbLine1.pntStart = Poly.ppt[end - 1].pnt;
                            else
                                cbLine1.pntStart = Poly.ppt[i - 1].pnt;
                            cbLine1.pntEnd = Poly.ppt[i].pnt;

                            //linija do naslednje točke
                            cbLine2 = null;
                            // A line to the next point is added for interior points and for any
                            // point of a closed partial.
                            if (closed || (!IsStartPartial(i) && !IsEndPartial(i)))
                            {
                                cbLine2 = new CMegaLine();
                                cbLine2.pntStart = Poly.ppt[i].pnt;
                                cbLine2.pntEnd = Poly.ppt[i + 1].pnt;
                            }

                            Megacad.Call.MouseHelp("Končna točka", "Prekliči", 0);
                            CPoint2D customPnt = new CPoint2D();
                            // When GetPntInv returns false the polyline is left unchanged and the
                            // loop waits for the next marker.
                            if (Megacad.Call.GetPntInv(customPnt, true, new StandardCallback(CallbackLine), customPnt))
                            {
                                CPolyPt pp = Poly.ppt[i];
                                pp.pnt = customPnt;
                                Poly.ppt[i] = pp;

                                //določi vse ostale enake točke
                                if (i == st)
                                {
                                    if (closed)
                                    {
                                        pp = Poly.ppt[end];
                                        pp.pnt = customPnt;
                                        Poly.ppt[end] = pp;
                                    }
                                }

                                // Each ShowPolyPoints call is followed by an Undo like this one
                                // before the changed polyline is written back with ExChangeEntity;
                                // when the loop ends, one more Undo follows.
                                Megacad.Call.MegaCMD("Undo");
                                ent.Ent.ExChangeEntity();
                                Megacad.Savecount();

                                ShowPolyPoints();
                            }
                            Megacad.Call.MouseHelp("Točka", "Prekliči", 0);
                            // Only the first vertex that matches the marker is edited.
                            break;
                        }
                    }
                    Megacad.Redraw();
                }
                Megacad.Call.MegaCMD("Undo");
            }
            Megacad.Redraw();
        }

        /// <summary>
        /// Finds the segment the point lies on and returns the index of its end point, which is
        /// where a new point is inserted. Vertical, horizontal and slanted segments are tested
        /// separately, and each test needs the coordinate to lie between the segment ends in either
        /// order. The loop leaves out the last segment; a point there, or on no tested segment,
        /// gets the default Count()-1, which is the same index that segment would give.
        /// </summary>
        public int GetPolySegmentIndex(CPoint3D pnt)
        {
            int idx = Count() - 1;
            for (int i = 0; i < Count() - 2; i++)
            {
                CPoint2D pointStart = Poly.ppt[i].pnt;
                CPoint2D pointEnd = Poly.ppt[i + 1].pnt;
                //če je vertikalna
                if (Compare.IsEqual(pointStart.x, pointEnd.x))
                {
                    if (Compare.IsEqual(pnt.x, pointStart.x) && ((Compare.IsMoreEqual(pnt.y, pointStart.y) && Compare.IsLessEqual(pnt.y, pointEnd.y)) || (Compare.IsLessEqual(pnt.y, pointStart.y) && Compare.IsMoreEqual(pnt.y, pointEnd.y))))
                    {
                        idx = i + 1;
                        break;
                    }
                }
                else if (Compare.IsEqual(pointStart.y, pointEnd.y))
                {   //če je horizontalna
                    if (Compare.IsEqual(pnt.y, pointStart.y) && ((Compare.IsMoreEqual(pnt.x, pointStart.x) && Compare.IsLessEqual(pnt.x, pointEnd.x)) || (Compare.IsLessEqual(pnt.x, pointStart.x) && Compare.IsMoreEqual(pnt.x, pointEnd.x))))
                    {
                        idx = i + 1;
                        break;
                    }
                }
                else
                {   //če je nagnjena
                    // A slanted segment is tested against its line: y is interpolated from x,
                    // and x must lie between the segment's ends.
                    double yy = (pnt.x - pointStart.x) * (pointEnd.y - pointStart.y) / (pointEnd.x - pointStart.x) + pointStart.y;
                    // For a segment from (0,0) to (2,2) and the point (1,1), yy is 1*2/2+0 = 1, so
                    // the result is i+1.
                    if (Compare.IsEqual(yy, pnt.y) && ((Compare.IsMoreEqual(pnt.x, pointStart.x) && Compare.IsLessEqual(pnt.x, pointEnd.x)) || (Compare.IsLessEqual(pnt.x, pointStart.x) && Compare.IsMoreEqual(pnt.x, pointEnd.x))))
                    {
                        idx = i + 1;
                        break;
                    }
                }
            }
            return idx;
        }

        /// <summary>
        /// Picks the polyline at a position, inserts a new point there at the returned index, and
        /// writes the changed polyline back into the drawing. When nothing is picked it returns -1
        /// and leaves selPnt as a new CPoint3D.
        /// </summary>
        public int InsertPointToPoly(out CPoint3D selPnt)
        {
            selPnt = new CPoint3D();
            if (Click())
            {
                selPnt = ent.P3;
                int seg = GetPolySegmentIndex(ent.P3);
                Polyline.InsertPoint(Poly, seg, new CPolyPt(0, ent.P3.x, ent.P3.y));
                ent.Ent.ExChangeEntity();
                Megacad.Savecount();
                return seg;
            }
            return -1;
        }
    }
}
