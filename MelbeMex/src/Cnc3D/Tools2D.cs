/*
 * Reads and writes CNC data stored on drawing entities through ElvoRix.ElemInfo records, whose id
 * is kept in each entity's attr.iID. A five-point polyline carries the panel record, and circles
 * carry start-point records. MakeRectangle draws a panel outline around the selected lines and
 * arcs, together with a horizontal dimension, a vertical dimension and a file-name text. ReadPanel
 * loads a clicked panel into the form and snapshots its over-dimensions, thickness and file name
 * in oldPanel. ExChangePanel, ExChangeKote and ExChangeText then move the outline, the dimensions
 * and the text by the difference between the new values and that snapshot, so ReadPanel must run
 * before them. SetStartPointOrder collects start points and draws their numbers, and DeleteNumbers
 * later removes those numbers by their ids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cnc3D
{
    /// <summary>
    /// Razne 2D funkcije
    /// </summary>
    public static class Tools2D
    {
        /// <summary>
        /// Snapshot taken by ReadPanel, and null until then. The ExChange methods subtract its
        /// over-dimensions and compare its FileName, so they depend on ReadPanel having set it.
        /// </summary>
        static Panel oldPanel = null;
        /// <summary>
        /// Ids of the number texts drawn by ShowNumbers. SetStartPointOrder creates the list anew,
        /// so DeleteNumbers needs that call first and removes only the numbers from its latest run.
        /// </summary>
        static List<UInt32> pNumbers = null;

        /// <summary>
        /// GetPanel(CMegaEntity ent)-Vrne panel z podatki za CncPanel
        /// </summary>
        /// <param name="ent">vhodna entiteta</param>
        /// <returns></returns>
        public static Panel GetPanel(AlsaZo.CMegaEntity ent)
        {
            double minx = 0.0, maxx = 0.0, miny = 0.0, maxy = 0.0;

            // The entity's stored info string is parsed into a Panel. If Parse returns null there
            // is no panel data, and the method returns null before reading any geometry.
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo(ent.attr.iID);
            string info = ei.Type;
            Panel panel = Panel.Parse(info);
            if (panel == null)
            {
                return null;
            }

            // Bounding box of the first five vertices, which is the closed-rectangle shape
            // MakeRectangle writes (point 4 repeats point 0). Point 0 seeds all four limits and
            // the other points only widen them. For example, corners (-10,-5), (1010,-5),
            // (1010,505) and (-10,505) give a lower-left of (-10,-5) and an upper-right of
            // (1010,505).
            for (int h = 0; h < 5; ++h)
            {
                if (h == 0)
                {
                    minx = ((ent as AlsaZo.CMegaPolyLine).ppt[0].pnt.x);
                    maxx = ((ent as AlsaZo.CMegaPolyLine).ppt[0].pnt.x);
                    miny = ((ent as AlsaZo.CMegaPolyLine).ppt[0].pnt.y);
                    maxy = ((ent as AlsaZo.CMegaPolyLine).ppt[0].pnt.y);
                }
                else
                {
                    if ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.x < minx) { minx = ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.x); }
                    if ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.x > maxx) { maxx = ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.x); }
                    if ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.y < miny) { miny = ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.y); }
                    if ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.y > maxy) { maxy = ((ent as AlsaZo.CMegaPolyLine).ppt[h].pnt.y); }
                }
            }
            // The computed box overwrites whatever rectangle Parse produced.
            panel.rect.pntLowerLeft.x = minx;
            panel.rect.pntUpperRight.x = maxx;
            panel.rect.pntLowerLeft.y = miny;
            panel.rect.pntUpperRight.y = maxy;

            return panel;
        }

        /// <summary>
        /// GetDirHole(CPolyPt[] ppt)-Ugotovi smer izvrtine pri 2D potrjevanju podatkov
        /// </summary>
        /// <param name="ppt">koordinate izvrtine</param>
        /// <returns></returns>
        public static AlsaZo.CVector3D GetDirHole(AlsaZo.CPolyPt[] ppt)
        {
            // Direction runs from point 0 to point 1. Its angle is turned back into a unit vector
            // in the XY plane with z set to 0, so the distance between the points is dropped.
            AlsaZo.CPoint2D pt1 = new AlsaZo.CPoint2D(ppt[0].pnt);
            AlsaZo.CPoint2D pt2 = new AlsaZo.CPoint2D(ppt[1].pnt);
            AlsaZo.CVector2D vector = pt2 - pt1;
            double kot = vector.AngleOfVector();
            return new AlsaZo.CVector3D
            {
                x = Math.Cos(kot),
                y = Math.Sin(kot),
                z = 0
            };
        }

        /// <summary>
        /// GetDepth(CPolyPt[] ppt)-Ugotovi globino izvrtine pri 2D potrjevanju podatkov
        /// </summary>
        /// <param name="ppt">koordinate izvrtine</param>
        /// <returns></returns>
        public static double GetDepth(AlsaZo.CPolyPt[] ppt)
        {
            // Depth is the plain 2D distance between points 0 and 1; for example, (0,0) and (3,4)
            // give 5.
            AlsaZo.CPoint2D pt1 = new AlsaZo.CPoint2D(ppt[0].pnt);
            AlsaZo.CPoint2D pt2 = new AlsaZo.CPoint2D(ppt[1].pnt);
            return AlsaZo.CPoint2D.DistanceBetween(pt1, pt2);
        }

        /// <summary>
        /// GetDiameter(CPolyPt[] ppt)-Ugotovi fi izvrtine pri 2D potrjevanju podatkov
        /// </summary>
        /// <param name="ppt">koordinate izvrtine</param>
        /// <returns></returns>
        public static double GetDiameter(AlsaZo.CPolyPt[] ppt)
        {
            // Diameter is the distance between points 1 and 2, so it shares point 1 with the depth
            // segment.
            AlsaZo.CPoint2D pt1 = ppt[1].pnt;
            AlsaZo.CPoint2D pt2 = ppt[2].pnt;
            return AlsaZo.CPoint2D.DistanceBetween(pt1, pt2);
        }

        /// <summary>
        /// MakeRectangle(FormCnc2D form)-Izriše panel in kote
        /// </summary>
        /// <param name="form">forma</param>
        public static void MakeRectangle(FormCnc2D form)
        {
            // Five points: four corners plus a repeat of the first to close the outline. This is
            // the layout that GetPanel and ExChangePanel read back.
            AlsaZo.CMegaPolyLine ent = new AlsaZo.CMegaPolyLine();
            ent.ppt = new AlsaZo.CPolyPt[5];
            ent.attr.rgb = Cnc.Settings.ColRect.Col;
            // The panel record from the form is stored and its id set on the outline before the
            // entity is created, so the outline is tagged as a panel from the start.
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo();
            ei.Info.Add(form.Data.Panel.ToString());
            ent.attr.iID = ei.StoreInfo();
            AlsaZo.Megacad.Redraw();

            // The lines and arcs chosen by the user define the part. If none are chosen, or
            // GetElmRec fails to return their bounding rectangle, the method returns and the
            // prepared outline is never created.
            AlsaZo.EntityList list = new AlsaZo.EntityList((AlsaZo.MegaTypeFlags.Line | AlsaZo.MegaTypeFlags.Arc));
            list.SelectEntities();
            if (list.Items.Count == 0) { return; }
            uint[] ids = new uint[list.Items.Count];
            for (int i = 0; i < list.Items.Count; ++i)
            {
                ids[i] = list.Items[i].id;
            }
            AlsaZo.CMegaRect rect = new AlsaZo.CMegaRect();
            if (!AlsaZo.Megacad.Call.GetElmRec(ids, rect)) { return; }

            double minx = rect.pntLowerLeft.x;
            double maxx = rect.pntUpperRight.x;
            double miny = rect.pntLowerLeft.y;
            double maxy = rect.pntUpperRight.y;

            // Each side is pushed outward by its own over-dimension: left and front lower x and y,
            // while right and back raise them. For example, a part box of 0..1000 by 0..500 with
            // OverDimL 10, OverDimR 5, OverDimF 8 and OverDimB 2 becomes -10..1005 by -8..502.
            minx -= form.Data.Panel.OverDimL;
            maxx += form.Data.Panel.OverDimR;
            miny -= form.Data.Panel.OverDimF;
            maxy += form.Data.Panel.OverDimB;

            ent.ppt[0] = new AlsaZo.CPolyPt(0, minx, miny);
            ent.ppt[1] = new AlsaZo.CPolyPt(0, maxx, miny);
            ent.ppt[2] = new AlsaZo.CPolyPt(0, maxx, maxy);
            ent.ppt[3] = new AlsaZo.CPolyPt(0, minx, maxy);
            ent.ppt[4] = new AlsaZo.CPolyPt(0, minx, miny);
            ent.CreateEntity();

            AlsaZo.CMegaDimension_H dimHGoren = new AlsaZo.CMegaDimension_H();
            dimHGoren.x1 = minx;
            dimHGoren.x2 = maxx;
            dimHGoren.x3 = minx;
            dimHGoren.x4 = maxx;
            dimHGoren.y1 = maxy;
            dimHGoren.y2 = maxy;
            dimHGoren.y3 = maxy + 100;
            dimHGoren.y4 = maxy + 100;
            // The value is the outline width, which is 1015 in the example above.
            dimHGoren.value = Math.Abs(dimHGoren.x2 - dimHGoren.x1);
            dimHGoren.PrintDimVal(dimHGoren.value);
            dimHGoren.GetDimVal(AlsaZo.GetDimValFlags.Tol);
            dimHGoren.CreateEntity();

            AlsaZo.CMegaDimension_V dimVLeva = new AlsaZo.CMegaDimension_V();
            dimVLeva.y1 = miny;
            dimVLeva.y2 = maxy;
            dimVLeva.x1 = minx;
            dimVLeva.x2 = minx;
            dimVLeva.x3 = minx - 100;
            dimVLeva.x4 = minx - 100;
            dimVLeva.y3 = miny;
            dimVLeva.y4 = maxy;
            dimVLeva.value = Math.Abs(dimVLeva.y2 - dimVLeva.y1);
            dimVLeva.PrintDimVal(dimVLeva.value);
            dimVLeva.GetDimVal(AlsaZo.GetDimValFlags.Tol);
            dimVLeva.CreateEntity();

            // File-name text, 35 high and 22.75 wide, starting at the left edge two text heights
            // (70 units) below the bottom. ExChangeText finds it again by that start x and by the
            // string itself.
            AlsaZo.CMegaTextLine tnum = new AlsaZo.CMegaTextLine(form.Data.Panel.FileName);
            tnum.val.dy = 35;
            tnum.val.dx = 0.65 * (tnum.val.dy);
            tnum.pntStart.x = minx;
            tnum.pntStart.y = (miny) - (2 * tnum.val.dy);
            tnum.CreateEntity();
            AlsaZo.Megacad.Savecount();
        }

        /// <summary>
        /// ReadPanel(FormCnc2D form)-Prebere podatke za panel iz 2D modela
        /// </summary>
        /// <param name="form">forma</param>
        /// <returns></returns>
        public static bool ReadPanel(FormCnc2D form)
        {
            // Only a polyline with stored info whose type starts with PANEL is accepted. Any other
            // click returns false and leaves both the form and the snapshot untouched.
            AlsaZo.CMegaEntity eSelected = AlsaZo.Megacad.Call.ClickEntity(AlsaZo.MegaTypeFlags.PolyLine, true);
            if (eSelected == null) { return false; }
            if (eSelected.attr.iID == 0) { return false; }
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo(eSelected.attr.iID);
            string info = ei.Type;
            if (!info.StartsWith("PANEL")) { return false; }

            form.ent = eSelected;
            form.Data.Panel.AssignFrom(Panel.Parse(info));

            // Snapshot of the values just read. Because the ExChange methods compare against it,
            // later differences measure only the changes made after this call.
            oldPanel = new Panel();
            oldPanel.OverDimF = form.Data.Panel.OverDimF;
            oldPanel.OverDimB = form.Data.Panel.OverDimB;
            oldPanel.OverDimL = form.Data.Panel.OverDimL;
            oldPanel.OverDimR = form.Data.Panel.OverDimR;
            oldPanel.Thk = form.Data.Panel.Thk;
            oldPanel.FileName = form.Data.Panel.FileName;
            return true;
        }

        /// <summary>
        /// WritePanel(CMegaEntity ent, Panel data)-Zapiše podatke za panel v 2D model
        /// </summary>
        /// <param name="ent">vhodna entiteta</param>
        /// <param name="data">podatki za CncPanel</param>
        /// <returns></returns>
        internal static uint WritePanel(AlsaZo.CMegaEntity ent, Panel data)
        {
            // A new info record replaces the entity's id, the entity is written back to the
            // drawing, and the entity's id is returned.
            string s = data.ToString();
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo();
            ei.Info.Add(s);
            ent.attr.iID = ei.StoreInfo();
            ent.ExChangeEntity();
            return ent.id;
        }

        /// <summary>
        /// ExChangePanel(uint id, Panel panel)-Popravi podatke za panel v 2D modelu
        /// </summary>
        /// <param name="id">id polilinije panela</param>
        /// <param name="panel">podatki za CncPanel</param>
        internal static void ExChangePanel(uint id, Panel panel)
        {
            // Leaves the drawing unchanged unless id names a polyline of exactly five points,
            // which is the shape MakeRectangle creates.
            AlsaZo.CMegaEntity eSelected = AlsaZo.Megacad.Call.GetEntity(id);
            if (eSelected == null) { return; }
            if (!(eSelected is AlsaZo.CMegaPolyLine)) { return; }

            AlsaZo.CMegaPolyLine polyLine = eSelected as AlsaZo.CMegaPolyLine;
            if (polyLine.ppt.Length != 5)
            {
                return;
            }

            // The old rectangle is captured before any point moves: left and bottom come from
            // point 0, right from point 1, and top from point 2. The dimension and text lookups
            // below need these old coordinates to find what was drawn around the outline.
            AlsaZo.CMegaRect minmax = new AlsaZo.CMegaRect();
            minmax.pntLowerLeft.x = polyLine.ppt[0].pnt.x;
            minmax.pntUpperRight.x = polyLine.ppt[1].pnt.x;
            minmax.pntLowerLeft.y = polyLine.ppt[0].pnt.y;
            minmax.pntUpperRight.y = polyLine.ppt[2].pnt.y;

            // Each corner moves only by the change in the over-dimension of its own sides. For
            // example, OverDimL going from 10 to 15 shifts the left corners (points 0, 3 and 4) by
            // -5 in x. Likewise, OverDimB going from 2 to 0 lowers the top corners by 2.
            polyLine.ppt[0].pnt.x -= panel.OverDimL - oldPanel.OverDimL;
            polyLine.ppt[0].pnt.y -= panel.OverDimF - oldPanel.OverDimF;
            // Point 4 closes the outline, so it gets exactly the same shift as point 0.
            polyLine.ppt[4].pnt.x -= panel.OverDimL - oldPanel.OverDimL;
            polyLine.ppt[4].pnt.y -= panel.OverDimF - oldPanel.OverDimF;

            polyLine.ppt[1].pnt.x += panel.OverDimR - oldPanel.OverDimR;
            polyLine.ppt[1].pnt.y -= panel.OverDimF - oldPanel.OverDimF;

            polyLine.ppt[2].pnt.x += panel.OverDimR - oldPanel.OverDimR;
            polyLine.ppt[2].pnt.y += panel.OverDimB - oldPanel.OverDimB;

            polyLine.ppt[3].pnt.x -= panel.OverDimL - oldPanel.OverDimL;
            polyLine.ppt[3].pnt.y += panel.OverDimB - oldPanel.OverDimB;

            eSelected.ExChangeEntity();

            // The dimensions and the text are adjusted after the outline, using the old rectangle
            // and the oldPanel snapshot. oldPanel itself is not updated here.
            ExChangeKote(minmax, panel, oldPanel);
            ExChangeText(minmax, panel, oldPanel);
        }

        /// <summary>
        /// ExChangeKote(AlsaZo.CMegaRect rect, Panel panel, Panel oldPanel)-Popravi kote za panel v 2D modelu
        /// </summary>
        /// <param name="rect">mere starega panela</param>
        /// <param name="panel">podatki za CncPanel</param>
        /// <param name="oldPanel">stari podatki za CncPanel</param>
        static void ExChangeKote(AlsaZo.CMegaRect rect, Panel panel, Panel oldPanel)
        {
            // Walks every horizontal and vertical dimension in the drawing.
            AlsaZo.MegaTypeFlags flags = (AlsaZo.MegaTypeFlags)ElvoRix.ElemType.DimH | (AlsaZo.MegaTypeFlags)ElvoRix.ElemType.DimV;
            bool horizontal = false;
            bool vertical = false;
            AlsaZo.EntityList list = new AlsaZo.EntityList(flags);
            list.EntityLoop();
            foreach (AlsaZo.CMegaEntity eSelected in list.Items)
            {
                if (eSelected is AlsaZo.CMegaDimension_H)
                {
                    AlsaZo.CMegaDimension_H dimH = eSelected as AlsaZo.CMegaDimension_H;
                    // Coordinates are compared after rounding to 5 decimals, so small
                    // floating-point noise still matches the old top edge. A dimension anywhere
                    // else is left alone.
                    if (Math.Round(dimH.x1, 5) == Math.Round(rect.pntLowerLeft.x, 5) &&
                        Math.Round(dimH.x2, 5) == Math.Round(rect.pntUpperRight.x, 5) &&
                        Math.Round(dimH.y1, 5) == Math.Round(rect.pntUpperRight.y, 5) &&
                        Math.Round(dimH.y2, 5) == Math.Round(rect.pntUpperRight.y, 5))
                    {
                        // The ends follow the left and right changes, and the whole dimension
                        // shifts with the back change so it stays on the top edge with its
                        // 100-unit offset. The value is then recomputed as the new width.
                        dimH.x1 -= panel.OverDimL - oldPanel.OverDimL;
                        dimH.x2 += panel.OverDimR - oldPanel.OverDimR;
                        dimH.x3 -= panel.OverDimL - oldPanel.OverDimL;
                        dimH.x4 += panel.OverDimR - oldPanel.OverDimR;
                        dimH.y1 += panel.OverDimB - oldPanel.OverDimB;
                        dimH.y2 += panel.OverDimB - oldPanel.OverDimB;
                        dimH.y3 += panel.OverDimB - oldPanel.OverDimB;
                        dimH.y4 += panel.OverDimB - oldPanel.OverDimB;
                        dimH.value = Math.Abs(dimH.x2 - dimH.x1);
                        dimH.PrintDimVal(dimH.value);
                        dimH.GetDimVal(AlsaZo.GetDimValFlags.Tol);
                        dimH.ExChangeEntity();
                        horizontal = true;
                    }
                }
                else if (eSelected is AlsaZo.CMegaDimension_V)
                {
                    AlsaZo.CMegaDimension_V dimV = eSelected as AlsaZo.CMegaDimension_V;
                    // Matches a dimension whose two anchor points lie on the old left edge, at its
                    // bottom and at its top.
                    if (Math.Round(dimV.x1, 5) == Math.Round(rect.pntLowerLeft.x, 5) &&
                        Math.Round(dimV.x2, 5) == Math.Round(rect.pntLowerLeft.x, 5) &&
                        Math.Round(dimV.y1, 5) == Math.Round(rect.pntLowerLeft.y, 5) &&
                        Math.Round(dimV.y2, 5) == Math.Round(rect.pntUpperRight.y, 5))
                    {
                        // Every x moves with the left change, bottom points follow the front
                        // change and top points the back change, so the recomputed value becomes
                        // the new height.
                        dimV.x1 -= panel.OverDimL - oldPanel.OverDimL;
                        dimV.x2 -= panel.OverDimL - oldPanel.OverDimL;
                        dimV.x3 -= panel.OverDimL - oldPanel.OverDimL;
                        dimV.x4 -= panel.OverDimL - oldPanel.OverDimL;
                        dimV.y1 -= panel.OverDimF - oldPanel.OverDimF;
                        dimV.y2 += panel.OverDimB - oldPanel.OverDimB;
                        dimV.y3 -= panel.OverDimF - oldPanel.OverDimF;
                        dimV.y4 += panel.OverDimB - oldPanel.OverDimB;
                        dimV.value = Math.Abs(dimV.y2 - dimV.y1);
                        dimV.PrintDimVal(dimV.value);
                        dimV.GetDimVal(AlsaZo.GetDimValFlags.Tol);
                        dimV.ExChangeEntity();
                        vertical = true;
                    }
                }
                // Stops once one horizontal and one vertical match have been updated. If either
                // match is missing, every dimension is checked and the method simply ends.
                if (horizontal)
                {
                    if (vertical)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ExChangeText(AlsaZo.CMegaRect rect, Panel panel, Panel oldPanel)-Popravi tekst za panel v 2D modelu
        /// </summary>
        /// <param name="rect">mere starega panela</param>
        /// <param name="panel">podatki za CncPanel</param>
        /// <param name="oldPanel">stari podatki za CncPanel</param>
        static void ExChangeText(AlsaZo.CMegaRect rect, Panel panel, Panel oldPanel)
        {
            AlsaZo.MegaTypeFlags flags = (AlsaZo.MegaTypeFlags)ElvoRix.ElemType.TextLin;
            AlsaZo.EntityList list = new AlsaZo.EntityList(flags);
            list.EntityLoop();
            foreach (AlsaZo.CMegaEntity eSelected in list.Items)
            {
                if (eSelected is AlsaZo.CMegaTextLine)
                {
                    AlsaZo.CMegaTextLine tnum = eSelected as AlsaZo.CMegaTextLine;
                    // Matches text that starts at the old left x and whose string equals the
                    // snapshot file name; the y coordinate is not compared.
                    if (Math.Round(tnum.pntStart.x, 5) == Math.Round(rect.pntLowerLeft.x, 5) &&
                        tnum.str == oldPanel.FileName)
                    {
                        // The text moves with the left and front changes, keeping its place below
                        // the bottom-left corner, and takes the new file name. Only the first
                        // match is changed.
                        tnum.pntStart.x -= panel.OverDimL - oldPanel.OverDimL;
                        tnum.pntStart.y -= panel.OverDimF - oldPanel.OverDimF;
                        tnum.str = panel.FileName;
                        tnum.ExChangeEntity();
                        AlsaZo.Megacad.Redraw();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ReadStartPoint(FormCnc2D form)-Prebere podatke za eno startno točko
        /// </summary>
        /// <param name="form">forma</param>
        /// <returns></returns>
        public static bool ReadStartPoint(FormCnc2D form)
        {
            // form.ent receives the clicked circle before the checks run, so it keeps that circle
            // even when false is returned.
            form.ent = AlsaZo.Megacad.Call.ClickEntity(AlsaZo.MegaTypeFlags.Circle, true);
            if (form.ent == null) { return false; }
            if (form.ent.attr.iID == 0) { return false; }
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo(form.ent.attr.iID);
            string info = ei.Type;
            // Only info of type START fills form.Data.StartPnt.
            if (info.StartsWith("START"))
            {
                form.Data.StartPnt = StartPoint.Parse(info);
                return true;
            }
            return false;
        }

        /// <summary>
        /// WriteStartPoint(CMegaEntity ent, FormCnc2D form)-Zapiše podatke za eno startno točko v 2D model
        /// </summary>
        /// <param name="ent">vhodna entiteta</param>
        /// <param name="form">forma</param>
        internal static void WriteStartPoint(AlsaZo.CMegaEntity ent, FormCnc2D form)
        {
            // Stores form.Data.StartPnt as a new info record and writes its id back onto the
            // entity.
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo();
            ei.Info.Add(form.Data.StartPnt.ToString());
            ent.attr.iID = ei.StoreInfo();
            ent.ExChangeEntity();
        }

        /// <summary>
        /// SetStartPointOrder(FormOrder formOrder)-Prebere podatke za vse startne točke in iz vseh ustvari vodilni seznam
        /// </summary>
        /// <param name="formOrder">forma tabele startnih točk</param>
        public static void SetStartPointOrder(FormOrder formOrder)
        {
            // Works from the user's selection of circles, not the whole drawing. The list is
            // cleared first, so points from earlier calls do not carry over.
            AlsaZo.EntityList list = new AlsaZo.EntityList(AlsaZo.MegaTypeFlags.Circle);
            list.SelectEntities();
            formOrder.pStartPoints.Clear();

            foreach (AlsaZo.CMegaEntity eSelected in list.Items)
            {
                // Circles with no stored info (iID of 0) or with info not of type START are
                // skipped. Each kept point takes a copy of the circle's centre and a reference to
                // its entity, so SaveStartOrder can write back to that circle.
                if (eSelected.attr.iID > 0)
                {
                    ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo(eSelected.attr.iID);
                    if (ei.Type.StartsWith("START"))
                    {
                        StartPoint sPoint = StartPoint.Parse(ei.Type);
                        sPoint.pnt = (eSelected as AlsaZo.CMegaCircle).pntCenter.Clone();
                        sPoint.ent = eSelected;
                        formOrder.pStartPoints.Add(sPoint);
                    }
                }
            }
            // Renumbering and sorting run only after all points are gathered. pNumbers is then
            // reset, so DeleteNumbers removes only the numbers drawn here.
            formOrder.pStartPoints.RenumberStKon();
            formOrder.pStartPoints.ExpandAndSort();
            pNumbers = new List<uint>();
            ShowNumbers(formOrder.pStartPoints);
        }

        /// <summary>
        /// ShowNumbers(List&lt;StartPoint&gt; pList)-Izriše številke startnih točk
        /// </summary>
        /// <param name="pList">vodilni seznam</param>
        private static void ShowNumbers(List<StartPoint> pList)
        {
            // A label is drawn only for points whose st_obd is 0; it shows zap_st at the point, 30
            // high and 21 wide. Each new text id is kept for DeleteNumbers.
            for (int i = 0; i < pList.Count; ++i)
            {
                StartPoint sPoint = pList[i];
                int kon = sPoint.st_obd;
                if (kon == 0)
                {
                    int st = sPoint.zap_st;
                    AlsaZo.CMegaTextLine tnum = new AlsaZo.CMegaTextLine(st.ToString(), sPoint.pnt);
                    tnum.val.dy = 30;
                    tnum.val.dx = 0.7 * (tnum.val.dy);
                    tnum.CreateEntity();
                    pNumbers.Add(tnum.id);
                }
            }
            AlsaZo.Megacad.Redraw();
        }

        /// <summary>
        /// DeleteNumbers()-Izbriše številke startnih točk
        /// </summary>
        public static void DeleteNumbers()
        {
            // Deletes each recorded number text; pNumbers itself is not cleared here.
            foreach (UInt32 eSelected in pNumbers)
            {
                AlsaZo.Megacad.Call.DeleteEntity(eSelected);
            }
            AlsaZo.Megacad.Redraw();
        }

        /// <summary>
        /// SaveStartOrder(StartPointList pList)-Iz vodilnega seznam zapiše podatke za vse startne točke v 2D model
        /// </summary>
        /// <param name="pList">vodilni seznam</param>
        public static void SaveStartOrder(StartPointList pList)
        {
            // Each point gets a fresh info record built from its current fields, and that id is
            // set on the circle it came from, so the list's order and numbering reach the drawing.
            foreach (StartPoint sPoint in pList)
            {
                ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo();
                ei.Info.Add(sPoint.ToString());
                sPoint.ent.attr.iID = ei.StoreInfo();
                sPoint.ent.ExChangeEntity();
            }
        }
    }
}
