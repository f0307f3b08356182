/*
 * Builds a 2D drawing of a panel as a MegaCAD macro from the machining lists held by the Mtc base:
 * a rectangle for the panel outline with its overdimensions, two dimension lines, then vertical
 * and horizontal holes, hole-block subprograms, contours, grooves, angled cuts, console vacuum
 * pads, the file name and optional edge texts. Each drawn element gets an info string stored
 * through one reused ElemInfo, and its id is written to the element's attr.iID. With drawWmf false
 * the processed items are handed to the Delete* methods and the macro is placed. With drawWmf true
 * the macro is created only to be rendered into a WMF or JPG file, then deleted, and the image
 * name is recorded. The mode argument picks fname or fname2 and filters out certain items when it
 * is not 0.
 */
namespace Cnc3D {
    using AlsaZo;
    using VelraLin;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Adds the 2D sketch and image export on top of Mtc, whose lists, panel sizes (dol, sir, deb),
    /// overdimensions and settings are read and consumed here.
    /// </summary>
    public class MtcSketch : Mtc {

        /// <summary>
        /// All state comes from the base constructor, and this class adds no fields of its own.
        /// </summary>
        public MtcSketch(CncCreateTypes m, CncObject pObject) : base(m, pObject) { }

        #region Sketch
        /// <summary>
        /// Draws everything into one Macro. With drawWmf false each list item that is drawn is
        /// passed to its Delete* method, so a second call sees only what was skipped. With drawWmf
        /// true the lists stay as they are, except for contours, which are flagged WmfDone, and
        /// consoles, which are always deleted. A failure while creating the macro or the image is
        /// caught and shown as a message box, not rethrown.
        /// </summary>
        public void Create2DSketch(int mode, bool drawWmf = false) {
            Macro pMac = new Macro();
            string eInfo;
            // Black-and-white output applies only to image export. In a normal sketch the
            // configured colours are always used.
            bool blackWhite = drawWmf && this.CncSettings.WmfBlackAndWhite;

            // Returns before anything is built when the five machining lists are all empty. The
            // console list is not part of this check, so consoles alone never produce a sketch.
            if (this.pListHoles.Count + this.pListSubPrograms.Count + this.pListNut.Count + this.pListCut.Count + this.pListKontura.Count == 0) return;

            #region Rectangle
            double g, h, ang;
            ElvoRix.ElemInfo ei = new ElvoRix.ElemInfo();
            CMegaLine line;
            CMegaCircle Cir;
            CMegaCircleArc Arc;
            MtcCut c;
            MtcZaga Nu;
            MtcHole ho;
            MtcKontura kon;
            MtcKonturaData konD;
            Polyline pl = new Polyline();
            // The outline runs from (-nadmera_L, -nadmera_S) to (dol + nadmera_D, sir +
            // nadmera_Z), and the fifth point repeats the first to close it. For example, dol =
            // 600 with nadmera_L = nadmera_D = 2 gives x from -2 to 602.
            g = -this.nadmera_L;
            h = -this.nadmera_S;
            pl.AddPoint(new CPolyPt(0, g, h));
            g = this.dol + this.nadmera_D;
            h = -this.nadmera_S;
            pl.AddPoint(new CPolyPt(0, g, h));
            g = this.dol + this.nadmera_D;
            h = this.sir + this.nadmera_Z;
            pl.AddPoint(new CPolyPt(0, g, h));
            g = -this.nadmera_L;
            h = this.sir + this.nadmera_Z;
            pl.AddPoint(new CPolyPt(0, g, h));
            g = -this.nadmera_L;
            h = -this.nadmera_S;
            pl.AddPoint(new CPolyPt(0, g, h));
            pl.attr = new CMegaAttributes(MegaType.T_LINE);
            pl.attr.rgb = blackWhite ? Color.Black : Cnc.Settings.ColRect.Col;
            // The Panel object's text is stored as the outline's info string, so the outline
            // carries thickness, file name, the four overdimensions and field. With mode 2 it uses
            // fname2.
            var pan = new Panel { Thk = this.deb, FileName = mode == 2 ? this.fname2 : this.fname, OverDimF = this.nadmera_S, OverDimB = this.nadmera_Z, OverDimL = this.nadmera_L, OverDimR = this.nadmera_D, Field = this.field };
            eInfo = pan.ToString();
            ei.Clear();
            ei.Info.Add(eInfo);
            pl.attr.iID = ei.StoreInfo();
            pMac.AddItem(pl);
            #endregion

            #region Dimensions

            // The horizontal dimension measures the full outline width, overdimensions included,
            // and is drawn 100 units above the top edge. Its value is the absolute x2 - x1, so 604
            // in the example above.
            CMegaDimension_H rzD = new CMegaDimension_H();
            rzD.x1 = -this.nadmera_L;
            rzD.x2 = this.dol + this.nadmera_D;
            rzD.x3 = -this.nadmera_L;
            rzD.x4 = this.dol + this.nadmera_D;
            rzD.y1 = this.sir + this.nadmera_Z;
            rzD.y2 = this.sir + this.nadmera_Z;
            rzD.y3 = this.sir + this.nadmera_Z + 100;
            rzD.y4 = this.sir + this.nadmera_Z + 100;
            rzD.value = Math.Abs(rzD.x2 - rzD.x1);
            rzD.PrintDimVal(rzD.value);
            rzD.GetDimVal((GetDimValFlags)DIMF_EXPORT.VIZ);
            if (drawWmf) {                          // jesli rysujemy wmf
                if (this.CncSettings.WmfBlackAndWhite) {  // w kolorze czarnym
                    rzD.attr.rgb = System.Drawing.Color.Black;
                    rzD.trgb = System.Drawing.Color.Black;
                }
            }
            // Outside image export the dimension is always added. In an image it appears only when
            // WmfWithDimensions is set, and the vertical dimension below follows the same rule.
            if (!drawWmf || (drawWmf && this.CncSettings.WmfWithDimensions)) pMac.AddItem(rzD);

            // The vertical dimension mirrors the horizontal one. It spans the outline height and
            // sits 100 units to the left of the left outline edge.
            CMegaDimension_V szD = new CMegaDimension_V();
            szD.y1 = -this.nadmera_S;
            szD.y2 = this.sir + this.nadmera_Z;
            szD.x1 = -this.nadmera_L;
            szD.x2 = -this.nadmera_L;
            szD.x3 = -this.nadmera_L - 100;
            szD.x4 = -this.nadmera_L - 100;
            szD.y3 = -this.nadmera_S;
            szD.y4 = this.sir + this.nadmera_Z;
            szD.value = Math.Abs(szD.y2 - szD.y1);
            szD.PrintDimVal(szD.value);
            szD.GetDimVal((GetDimValFlags)DIMF_EXPORT.VIZ);
            if (drawWmf) {                          // jesli rysujemy wmf
                if (this.CncSettings.WmfBlackAndWhite) {  // w kolorze czarnym
                    szD.attr.rgb = System.Drawing.Color.Black;
                    szD.trgb = System.Drawing.Color.Black;
                }
            }
            if (!drawWmf || (drawWmf && this.CncSettings.WmfWithDimensions)) pMac.AddItem(szD);

            #endregion Dimensions

            // Skipped holes never reach DeleteHole, because each continue also jumps over the
            // delete at the end of the body. They therefore stay in pListHoles after a normal
            // sketch.
            for (int i = 0; i < pListHoles.Count; i++)                               // Wiercenia
            {
                ho = this.pListHoles[i];

                // Holes whose direction has z equal to 1 are drawn only in mode 0. In that mode
                // they get line style 2, set further down.
                if (ho.dir.z == 1 && mode != 0) continue;
                // When the current element is a sandwich and nesting is on, only holes marked
                // SandwichHole are drawn.
                if (cur_einfo.IsSandwich() && Nesting && !ho.SandwichHole) continue;
                if (drawWmf && ho.type == MtcHoleTypes.Horizontal && mode == 2)
                    continue;

                if (ho.type == MtcHoleTypes.Vertical)
                {
                    Cir = new CMegaCircle();
                    Cir.pntCenter.x = ho.xm;
                    Cir.pntCenter.y = ho.ym;
                    Cir.rd = ho.dia / 2;
                    Cir.attr = new CMegaAttributes(MegaType.T_LINE);
                    // A vertical hole at least as deep as the panel thickness deb gets the
                    // through-hole colour ColHoleT. A shallower one gets ColVerHole. The info
                    // string is "VER;" followed by the depth.
                    if (ho.dep >= this.deb) Cir.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColHoleT.Col;
                    else Cir.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColVerHole.Col;
                    if (ho.dir.z == 1) Cir.attr.stl = 2;
                    eInfo = "VER;";
                    eInfo += MtConvert.FormatUni(ho.dep);
                    ei.Clear();
                    ei.Info.Add(eInfo);
                    Cir.attr.iID = ei.StoreInfo();
                    pMac.AddItem(Cir);
                }
                else if (ho.type == MtcHoleTypes.Horizontal)                            // poziome
                {
                    // Horizontal holes are not drawn while nesting, nor when
                    // LeaveHorHoleForCombiControlerDowel returns true for the hole.
                    if (Nesting || LeaveHorHoleForCombiControlerDowel(ho)) continue;
                    pl = new Polyline();
                    double xm = ho.xm;
                    double ym = ho.ym;
                    double dia = ho.dia;
                    double depth = ho.dep;
                    // The hole's XY direction angle turns a dia-by-depth rectangle. Along +x
                    // (angle 0), a hole at (0, 100) with dia 8 and depth 30 gives the corners (0,
                    // 96), (30, 96), (30, 104), (0, 104).
                    ang = ho.dir.AngleOfVector_XY();
                    // Horizontal holes of diameter exactly 8 get their own colour, ColHorHole8.
                    // Every other diameter uses ColHorHole.
                    if (dia == 8) pl.attr.rgb = blackWhite ? Color.Black : Cnc.Settings.ColHorHole8.Col;   // HMD's
                    else pl.attr.rgb = blackWhite ? Color.Black : Cnc.Settings.ColHorHole.Col;
                    // The info string for a horizontal hole is "HOR;;" followed by the hole's z
                    // position, zm, not its depth.
                    eInfo = "HOR;;";
                    eInfo += MtConvert.FormatUni(ho.zm);
                    ei.Clear();
                    ei.Info.Add(eInfo);
                    pl.attr.iID = ei.StoreInfo();
                    g = xm + dia / 2 * Math.Sin(ang);
                    h = ym - dia / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = xm + dia / 2 * Math.Sin(ang) + depth * Math.Cos(ang);
                    h = ym - dia / 2 * Math.Cos(ang) + depth * Math.Sin(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = xm - dia / 2 * Math.Sin(ang) + depth * Math.Cos(ang);
                    h = ym + dia / 2 * Math.Cos(ang) + depth * Math.Sin(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = xm - dia / 2 * Math.Sin(ang);
                    h = ym + dia / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    pMac.AddItem(pl);
                }
                // The index is passed by ref, so DeleteHole can move the loop position when it
                // takes the hole out of the list.
                if (!drawWmf) DeleteHole(ref i);
            }

            for (int i = 0; i < pListSubPrograms.Count; i++)                               // Podprogramy tj holesblock
            {
                ho = this.pListSubPrograms[i];
                // Subprogram holes use the same mode rule as plain holes, but with no sandwich or
                // nesting checks. The circle keeps its default attr object instead of a new T_LINE
                // attribute.
                if (ho.dir.z == 1 && mode != 0) continue;

                Cir = new CMegaCircle();
                Cir.pntCenter.x = ho.xm;
                Cir.pntCenter.y = ho.ym;
                Cir.rd = ho.dia / 2;

                // Vertical subprogram holes always use ColVerHole, whatever their depth.
                if (ho.type == MtcHoleTypes.Vertical)
                {
                    Cir.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColVerHole.Col;
                    eInfo = "VER;";
                    eInfo += MtConvert.FormatUni(ho.dep);
                    ei.Clear();
                    ei.Info.Add(eInfo);
                    Cir.attr.iID = ei.StoreInfo();
                    pMac.AddItem(Cir);
                }
                else if (ho.type == MtcHoleTypes.Horizontal)                            // poziome
                {
                    pl = new Polyline();
                    double xm = ho.xm;
                    double ym = ho.ym;
                    double dia = ho.dia;
                    double depth = ho.dep;
                    // The rectangle is built from the raw direction components rather than an
                    // angle. For v = (1, 0), xm = 0, ym = 100, dia 8 and depth 30 it gives (0,
                    // 96), (30, 96), (30, 104), (0, 104).
                    CVector2D v = new CVector2D();
                    v.x = ho.dir.x;
                    v.y = ho.dir.y;
                    if (dia == 8) pl.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColHorHole8.Col; // HMD's
                    else pl.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColHorHole.Col;
                    eInfo = "HOR;;";
                    eInfo += MtConvert.FormatUni(ho.zm);
                    ei.Clear();
                    ei.Info.Add(eInfo);
                    pl.attr.iID = ei.StoreInfo();
                    g = xm - dia / 2 * v.y;
                    h = ym - dia / 2 * v.x;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = xm + depth * v.x - dia / 2 * v.y;
                    h = ym - dia / 2 * v.x + depth * v.y;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = xm + depth * v.x + dia / 2 * v.y;
                    h = ym + dia / 2 * v.x + depth * v.y;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = xm + dia / 2 * v.y;
                    h = ym + dia / 2 * v.x;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    pMac.AddItem(pl);
                }
                // Deletion by ref index works as in the hole loop, and only outside image export.
                if (!drawWmf) DeleteSubProgram(ref i);
            }

            for (int i = 0; i < this.pListKontura.Count; i++)                               // Kontura
            {
                kon = this.pListKontura[i];

                // Contours without tool correction are drawn only in mode 0. Contours already
                // flagged WmfDone by an earlier image pass are skipped.
                if (kon.Corr == ToolCorrection.No && mode != 0) continue;
                if (kon.WmfDone) continue;

                // A cut-out or pocket made of a single full circle is drawn as a vertical hole.
                // Its depth is deb minus the circle's z1, so deb 18 with z1 0 gives depth 18,
                // which is at least deb and takes the through-hole colour.
                if ((kon.Type == KonturaTypes.IZREZ || kon.Type == KonturaTypes.POCKET) && kon.Items.Count == 1 && kon.Items[0].type == MegaType.T_CIRCLE) {
                    Cir = new CMegaCircle();
                    Cir.pntCenter.x = kon.Items[0].PntCenter.x;
                    Cir.pntCenter.y = kon.Items[0].PntCenter.y;
                    Cir.rd = kon.Items[0].Dia / 2;
                    double depth = this.deb - kon.Items[0].z1;
                    if (depth >= this.deb) Cir.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColHoleT.Col;
                    else Cir.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColVerHole.Col;
                    eInfo = "VER;";
                    eInfo += MtConvert.FormatUni(depth);
                    ei.Clear();
                    ei.Info.Add(eInfo);
                    Cir.attr.iID = ei.StoreInfo();
                    pMac.AddItem(Cir);
                    // Image export only flags the contour. A normal sketch deletes it, and
                    // continue then skips the general contour drawing below.
                    if (drawWmf) kon.WmfDone = true;
                    else DeleteKontura(ref i);
                    continue;
                }


                // The first segment supplies both the start-point marker and the direction marker.
                // This read assumes the contour has at least one segment.
                konD = kon[0];

                Cir = new CMegaCircle();                                // Initial point
                Cir.pntCenter.x = konD.x1;
                Cir.pntCenter.y = konD.y1;
                Cir.rd = kon.Tool.Dia / 2;

                // The start marker's info holds correction, tool key, offset, contour type and two
                // depths measured from the top face: deb - z1 and deb - z2.
                var sp = new StartPoint { Corr = kon.Corr, Tool = kon.Tool.Key, Dep = this.deb - konD.z1, Offset = kon.Offset, Dep2 = this.deb - konD.z2 , KonturaType = kon.Type };
                eInfo = sp.ToString();
                
                ei.Clear();
                ei.Info.Add(eInfo);
                Cir.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColStart.Col;
                Cir.attr.iID = ei.StoreInfo();
                // A contour whose tool diameter is 0 still shows a visible start marker. It is
                // drawn with radius 8 in red, or black in black-and-white output.
                if (Cir.rd == 0) {                  // Bez frezu korekcyjnego
                    Cir.rd = 8;
                    Cir.attr.rgb = blackWhite ? Color.Black : System.Drawing.Color.Red;
                }
                pMac.AddItem(Cir);

                // A small black circle of radius 6 with width 5 at the first segment's end point
                // shows the direction of travel. It stays black regardless of settings.
                Cir = new CMegaCircle();                                // Direction point
                Cir.pntCenter.x = konD.x2;
                Cir.pntCenter.y = konD.y2;
                Cir.rd = 6;

                eInfo = "DIR";
                ei.Clear();
                ei.Info.Add(eInfo);
                Cir.attr.rgb = System.Drawing.Color.Black;
                Cir.attr.wid = 5;
                Cir.attr.iID = ei.StoreInfo();
                pMac.AddItem(Cir);

                for (int j = 0; j < kon.Count; j++) {

                    konD = kon[j];
                    // This repeats the contour-level check from the loop head, so for a contour
                    // that reached this point it never skips.
                    if (kon.Corr == ToolCorrection.No && mode != 0) continue;

                    // Only line and arc segments are drawn. Segments of any other type are passed
                    // over without output.
                    if (konD.type == MegaType.T_LINE) {
                        line = new CMegaLine();
                        line.pntStart.x = konD.x1;
                        line.pntStart.y = konD.y1;
                        line.pntEnd.x = konD.x2;
                        line.pntEnd.y = konD.y2;
                        line.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColKon.Col;
                        pMac.AddItem(line);
                    }
                    else if (konD.type == MegaType.T_CIRARC) {
                        Arc = new CMegaCircleArc();
                        Arc.pntCenter.x = konD.PntCenter.x;
                        Arc.pntCenter.y = konD.PntCenter.y;
                        Arc.rd = konD.r;
                        Arc.a1 = konD.a1;
                        Arc.a2 = konD.a2;
                        Arc.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColKon.Col;
                        pMac.AddItem(Arc);
                    }
                }

                // The contour is handled the same way as the single-circle case: flagged in image
                // export, deleted by ref index otherwise.
                if (drawWmf) kon.WmfDone = true;
                else DeleteKontura(ref i);
            }

            for (int i = 0; i < this.pListNut.Count; i++)                                   // Nutowanie
            {
                // When AutoNutFalz is off the loop stops at once, so no groove is drawn and none
                // is deleted.
                if (!this.CncSettings.AutoNutFalz) break;

                Nu = this.pListNut[i];
                if (Nu.Corr == ToolCorrection.No && mode != 0) continue;
                double g1, h1, g2, h2;
                g1 = Nu.xs;
                h1 = Nu.ys;
                g2 = Nu.xe;
                h2 = Nu.ye;
                double ld = Nu.Wid;
                pl = new Polyline();
                pl.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColNut.Col;

                // The info string is "ZAGA;" followed by the depth, then ";" and the correction as
                // an integer.
                eInfo = "ZAGA;";
                eInfo += MtConvert.FormatUni(Nu.Dep);
                eInfo += ";";
                eInfo += ((int)Nu.Corr).ToString();
                ei.Clear();
                ei.Info.Add(eInfo);
                pl.attr.iID = ei.StoreInfo();

                CPoint2D p1 = new CPoint2D(g1, h1);
                CPoint2D p2 = new CPoint2D(g2, h2);
                CVector2D v = p2 - p1;
                // The groove is a closed five-point band of width ld along the segment from (xs,
                // ys) to (xe, ye). For a segment from (0, 0) to (100, 0) at angle 0 with ld 10, no
                // correction gives a band centred on the line, from y -5 to 5.
                ang = v.AngleOfVector();

                if (Nu.Corr == ToolCorrection.No)
                {
                    g = g1 - ld / 2 * Math.Sin(ang);
                    h = h1 + ld / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g2 - ld / 2 * Math.Sin(ang);
                    h = h2 + ld / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g2 + ld / 2 * Math.Sin(ang);
                    h = h2 - ld / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g1 + ld / 2 * Math.Sin(ang);
                    h = h1 - ld / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));

                    g = g1 - ld / 2 * Math.Sin(ang);
                    h = h1 + ld / 2 * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                }
                else if (Nu.Corr == ToolCorrection.Right)
                {
                    g = g1;
                    h = h1;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g2;
                    h = h2;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g2 + ld * Math.Sin(ang);
                    h = h2 - ld * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g1 + ld * Math.Sin(ang);
                    h = h1 - ld * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));

                    g = g1;
                    h = h1;
                    pl.AddPoint(new CPolyPt(0, g, h));
                }
                else if (Nu.Corr == ToolCorrection.Left)
                {
                    g = g1;
                    h = h1;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g2;
                    h = h2;
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g2 - ld * Math.Sin(ang);
                    h = h2 + ld * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = g1 - ld * Math.Sin(ang);
                    h = h1 + ld * Math.Cos(ang);
                    pl.AddPoint(new CPolyPt(0, g, h));

                    g = g1;
                    h = h1;
                    pl.AddPoint(new CPolyPt(0, g, h));
                }
                pMac.AddItem(pl);

                if (!drawWmf) DeleteNut(ref i);
            }

            for (int i = 0; i < pListCut.Count; i++)                                        // Ciecia ukosne
            {
                c = pListCut[i];
                // Angled cuts are drawn only when AutoMitter is on. Cuts with AngA equal to 0 are
                // always drawn.
                if (c.AngA != 0 && !this.CncSettings.AutoMitter) continue;

                pl = new Polyline();
                pl.attr.rgb = blackWhite ? Color.Black : this.CncSettings.ColCut.Col;
                // A negative angle draws the outline with line style 3. The info string holds z,
                // AngA and zT.
                if (c.AngA < 0) pl.attr.stl = 3;

                eInfo = "CUT;";
                eInfo += MtConvert.FormatUni(c.z);
                eInfo += ";";
                eInfo += MtConvert.FormatUni(c.AngA);
                eInfo += ";";
                eInfo += MtConvert.FormatUni(c.zT);
                ei.Clear();
                ei.Info.Add(eInfo);
                pl.attr.iID = ei.StoreInfo();

                // The offset o is how far the angled face reaches across the cut. With deb 18, z 0
                // and AngA 45 it is (18 - 0) * tan 45° = 18. For a negative angle it is -z *
                // tan(AngA), so z 5 and AngA -45 also give a positive 5.
                double o = 0;
                if (c.AngA > 0) o = (this.deb - c.z) * Math.Tan(MtConvert.DegToRad(c.AngA));
                else if (c.AngA < 0) o = -c.z * Math.Tan(MtConvert.DegToRad(c.AngA));

                g = c.xs;
                h = c.ys;
                pl.AddPoint(new CPolyPt(0, g, h));
                g = c.xe;
                h = c.ye;
                pl.AddPoint(new CPolyPt(0, g, h));

                // A straight cut stays a two-point line. An angled cut adds the offset edge,
                // shifted along the normal of the angle AngC, and closes back to the start.
                if (c.AngA != 0)
                {
                    g = c.xe - o * Math.Sin(c.AngC);
                    h = c.ye + o * Math.Cos(c.AngC);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = c.xs - o * Math.Sin(c.AngC);
                    h = c.ys + o * Math.Cos(c.AngC);
                    pl.AddPoint(new CPolyPt(0, g, h));
                    g = c.xs;
                    h = c.ys;
                    pl.AddPoint(new CPolyPt(0, g, h));
                }
                pMac.AddItem(pl);

                if (!drawWmf) DeleteCut(ref i);
            }

            // AddConsoles is called before pListConsoles is read. Each vacuum pad is drawn as a
            // red rectangle of size dx by dy centred on the console's xs and the pad's ys, even in
            // black-and-white output.
            this.AddConsoles();
            for (int i = 0; i < this.pListConsoles.Count; i++)                              // Podciagniecie podstawiaka
            {
                var conso = this.pListConsoles[i];
                for (int j = 0; j < conso.VakuumCount(); j++) {
                    var vac = conso.GetItem(j);
                    pl = new Polyline();
                    pl.AddRectMidPnt(new CPoint2D(conso.xs, vac.ys), vac.dx, vac.dy);
                    pl.attr.rgb = Color.Red;
                    pMac.AddItem(pl);
                }
                // Consoles are deleted in both normal and image passes, unlike the other lists.
                DeleteConsole(ref i);
            }

            // The file name text is fname2 in mode 2 and fname otherwise. It is laid out with
            // GetTextVal and placed at x 0, 60 units below the origin plus the text's dy2.
            CMegaTextLine Fname = new CMegaTextLine();
            Fname.str = mode == 2 ? this.fname2 : this.fname;

            Fname.val.dx = 22.75;                                   // Nazwa pliku
            Fname.val.dy = 35;
            Fname.GetTextVal();

            g = (0);
            h = -Fname.dy2 - 60;
            Fname.pntStart.x = g;
            Fname.pntStart.y = h;
            // In an image the name appears only when WmfWithName is set.
            if (!drawWmf || (drawWmf && this.CncSettings.WmfWithName)) pMac.AddItem(Fname);

            #region EdgeDescriptions
            if (this.CncSettings.EdgeDescType != EdgeDescTypes.None) {
                // The edge text height grows with panel size: 20 by default, 30 when dol or sir is
                // at least 1000, and 40 at 2000 or more. So dol 1200 with sir 600 gives 30.
                double ff = 20;  // gabaryt tekstu sekancji
                if (dol >= 2000 || sir >= 2000) ff = 40;
                else if (dol >= 1000 || sir >= 1000) ff = 30;
                // Opisy sekancji
                CMegaTextLine ts = new CMegaTextLine();
                CMegaTextLine tz = new CMegaTextLine();
                CMegaTextLine tl = new CMegaTextLine();
                CMegaTextLine td = new CMegaTextLine();
                // The four texts are taken from the edge materials rs, rz, rl and rd. MaterialKey
                // uses the raw material string, while the other choices create Material objects
                // and use Key2, Desc or DescShort.
                if (this.CncSettings.EdgeDescType == EdgeDescTypes.MaterialKey) {
                    ts.str = rob.rs.mat;
                    tz.str = rob.rz.mat;
                    tl.str = rob.rl.mat;
                    td.str = rob.rd.mat;
                }
                else {
                    var mats = MelbeMex.Material.Create(rob.rs.mat, null, null);
                    var matz = MelbeMex.Material.Create(rob.rz.mat, null, null);
                    var matl = MelbeMex.Material.Create(rob.rl.mat, null, null);
                    var matd = MelbeMex.Material.Create(rob.rd.mat, null, null);
                    switch (this.CncSettings.EdgeDescType) {
                        case EdgeDescTypes.MaterialKey2:
                            ts.str = mats.Key2;
                            tz.str = matz.Key2;
                            tl.str = matl.Key2;
                            td.str = matd.Key2;
                            break;
                        case EdgeDescTypes.MaterialDesc:
                            ts.str = mats.Desc;
                            tz.str = matz.Desc;
                            tl.str = matl.Desc;
                            td.str = matd.Desc;
                            break;
                        case EdgeDescTypes.MaterialDescS:
                            ts.str = mats.DescShort;
                            tz.str = matz.DescShort;
                            tl.str = matl.DescShort;
                            td.str = matd.DescShort;
                            break;
                    }
                }

                // Character width is 0.65 of the height, so height 30 gives width 19.5. GetTextVal
                // must run before dx1 and dy2 are read for placement.
                ts.val.dx = (0.65) * ff;                                   // Sekancja S
                ts.val.dy = ff;
                ts.GetTextVal();
                tz.val.dx = (0.65) * ff;                                   // Sekancja Z
                tz.val.dy = ff;
                tz.GetTextVal();
                tl.val.dx = (0.65) * ff;                                   // Sekancja L
                tl.val.dy = ff;
                tl.GetTextVal();
                td.val.dx = (0.65) * ff;                                   // Sekancja D
                td.val.dy = ff;
                td.GetTextVal();

                // The S text is centred under the panel and the Z text centred above it. The L and
                // D texts are rotated by π/2 radians and centred on the left and right edges, each
                // 20 units away from the panel.
                g = dol / 2 - ts.dx1 / 2;
                h = -ts.dy2 - 20;
                ts.pntStart.x = g;
                ts.pntStart.y = h;
                g = dol / 2 - tz.dx1 / 2;
                h = sir + 20;
                tz.pntStart.x = g;
                tz.pntStart.y = h;
                tl.val.w2 = 1.5707963267948966;
                g = -20;
                h = sir / 2 - tl.dx1 / 2;
                tl.pntStart.x = g;
                tl.pntStart.y = h;
                td.val.w2 = 1.5707963267948966;
                g = dol + 20 + td.dy2;
                h = sir / 2 - td.dx1 / 2;
                td.pntStart.x = g;
                td.pntStart.y = h;
                // Inside this block EdgeDescType is never None, so a normal sketch adds every
                // non-empty text. An image adds them only when WmfWithEdges is set.
                if (!drawWmf && this.CncSettings.EdgeDescType != EdgeDescTypes.None || (drawWmf && this.CncSettings.WmfWithEdges)) { if (!String.IsNullOrEmpty(ts.str)) pMac.AddItem(ts); }
                if (!drawWmf && this.CncSettings.EdgeDescType != EdgeDescTypes.None || (drawWmf && this.CncSettings.WmfWithEdges)) { if (!String.IsNullOrEmpty(tz.str)) pMac.AddItem(tz); }
                if (!drawWmf && this.CncSettings.EdgeDescType != EdgeDescTypes.None || (drawWmf && this.CncSettings.WmfWithEdges)) { if (!String.IsNullOrEmpty(tl.str)) pMac.AddItem(tl); }
                if (!drawWmf && this.CncSettings.EdgeDescType != EdgeDescTypes.None || (drawWmf && this.CncSettings.WmfWithEdges)) { if (!String.IsNullOrEmpty(td.str)) pMac.AddItem(td); }
            }
            #endregion EdgeDescriptions

            // The macro name combines the prefix "Cnc3D2D-" with GetCncFileName(mode). QUIET is
            // always set on the macro.
            pMac.name = "Cnc3D2D-" + GetCncFileName(mode);
            pMac.Pmac.flags = PlaceMacFlags.QUIET;
            // For image export the macro is not inserted and its placement point is the origin.
            if (drawWmf) {
                pMac.Pmac.flags |= PlaceMacFlags.NOINSERT;
                pMac.Pmac.dpt = new CPoint3D(); // Miejsce wrzucenia makra
            }

            try {
                pMac.CreateMacro();
                if (drawWmf) {                          // jesli rysujemy wmf
                    // FillItems must run before the item ids are collected, because those ids
                    // select what CreateWMF or CreatePIX render.
                    pMac.FillItems();
                    uint[] mItems = pMac.Items.Select(e => e.id).ToArray();
                    short x = this.CncSettings.WmfSizeX;
                    short y = this.CncSettings.WmfSizeY;
                    CMegaRect limRect = new CMegaRect();
                    // When both configured sizes are non-zero the limit rectangle is a square
                    // centred on the panel, so a fixed-size image keeps its aspect. For dol 800,
                    // sir 400 and border 200 it runs from (-200, -400) to (1000, 800).
                    if (x * y > 0) {    // flag fixed size image
                        // The margin is 20 when no dimensions, name or edge texts are shown, and
                        // 200 otherwise, leaving room for those labels.
                        int border = (!this.CncSettings.WmfWithEdges && !this.CncSettings.WmfWithName && !this.CncSettings.WmfWithDimensions) ? 20 : 200;
                        if (dol > sir) {
                            limRect.pntLowerLeft = new CPoint2D(-border, -border - (dol - sir) / 2);
                            limRect.pntUpperRight = new CPoint2D(dol + border, dol + border - (dol - sir) / 2);
                        }
                        else {
                            limRect.pntLowerLeft = new CPoint2D(-border - (sir - dol)/2, -border);
                            limRect.pntUpperRight = new CPoint2D(sir + border - (sir - dol)/2, sir + border);
                        }
                    }
                    else {  // variable size image
                        // Otherwise the rectangle hugs the panel with a margin of 20, or 150 when
                        // any labels are shown.
                        int border = (!this.CncSettings.WmfWithEdges && !this.CncSettings.WmfWithName && !this.CncSettings.WmfWithDimensions) ? 20 : 150;
                        limRect.pntLowerLeft = new CPoint2D(-border, -border);
                        limRect.pntUpperRight = new CPoint2D(dol + border, sir + border);
                    }
                    var wmfname = GetFullCncFileName(mode, this.CncSettings.JpgFormat ? "jpg" : "wmf");
                    // When PathWmf is set, the image goes into that folder. Its file name is
                    // prefixed with the current Mgt order when Mgt is not null.
                    if (!string.IsNullOrEmpty(this.CncSettings.PathWmf)) wmfname = Path.Combine(this.CncSettings.PathWmf, (MelbeMex.Global.Mgt == null ? "" : MelbeMex.Global.Mgt.Order) + Path.GetFileName(wmfname));


                    if (this.CncSettings.JpgFormat) {
                        // A zero JPG size falls back to 300. The shorter side is then scaled to
                        // the limit rectangle's aspect, so 1100 by 700 gives a ratio of about
                        // 1.571 and y becomes (short)(300 / 1.571) = 190.
                        if (x == 0) x = 300;
                        if (y == 0) y = 300;
                        double whx = limRect.Width;
                        double why = limRect.Height;
                        double wratio = whx / why;
                        if (wratio >= 1) y = (short)(y / wratio);
                        else x = (short)(x * wratio);
                        AlsaZo.Megacad.Call.CreatePIX(wmfname, limRect, x, y, mItems);
                    }
                    else {
                        AlsaZo.Megacad.Call.CreateWMF(wmfname, limRect, x, y, mItems);
                    }

                    // The macro exists only for rendering, so it is removed before the image name
                    // is written to the element info for this mode.
                    pMac.DeleteMacro();

                    WriteWmfNameToEinfo(mode, wmfname);
                }
            }
            catch { System.Windows.Forms.MessageBox.Show("Error on creating megacad macro!!"); }
        }
        #endregion
    }
}
