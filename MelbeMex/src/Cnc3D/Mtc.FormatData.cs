/*
 * Builds the router passes that trim a panel's outline: length dol along X, width sir along Y, cut
 * at depths measured from deb. AddFormatAfterEdges reads the deb values of rob.rs, rob.rz, rob.rl
 * and rob.rd. When all four are zero it hands the whole rectangle to AddRectangularFormatting.
 * Otherwise it calls one to four helpers, one per edge group still to be cut. Each helper builds
 * one MtcKontura of type FORMAT, with a tool, a compensation side, an edge line and optional lead
 * arcs of radius r, and inserts it into the pListKontura field at the index it is given. Single
 * edges are cut either full length or as two halves that meet near the middle, and one half runs
 * past the midpoint by FormattingOverlap.
 */
using System;
using ElvoRix;
using AlsaZo;
using System.Windows.Forms;

namespace Cnc3D
{
    public partial class Mtc
    {
        #region Methods

            /// <summary>
            /// Chooses and queues the formatting passes for the current panel. The branches below
            /// cover each of the fourteen mixes of zero and nonzero deb values, and exactly one of
            /// them runs and returns. Traced through the coordinates the helpers cut: a nonzero
            /// rob.rs.deb leaves y = 0 uncut, rob.rz.deb leaves y = sir, rob.rl.deb leaves x = 0
            /// and rob.rd.deb leaves x = dol.
            /// </summary>
            private void AddFormatAfterEdges()
            {
                // r, dep, dep1 and manual_mirror are never changed in this method, so every helper
                // gets a zero lead radius and cuts every segment at exactly deb - 0 = deb.
                double r = 0;
                double dep = 0;
                double dep1 = 0;
                bool manual_mirror = false;

                // No pass is made for a panel with no entries in pListHoles or pListNut, unless
                // its material key contains "MDF"; an MDF panel is formatted even with no holes or
                // nuts.
                if (pListHoles.Count == 0 && pListNut.Count == 0 && !cur_einfo.Mat1key.Contains("MDF")) return;
                // With every deb nonzero no edge is left to cut, so nothing is queued. This guard
                // is also why no branch below tests the all-nonzero case.
                if (rob.rs.deb != 0 && rob.rz.deb != 0 && rob.rl.deb != 0 && rob.rd.deb != 0) return;

                // Router for the whole-rectangle pass, looked up by the counter-clockwise
                // formatting tool key.
                var router = CncSettings.Routers[CncSettings.FormattingToolCCW];

                var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                pListKontura.Tool = router;
                pListKontura.Corr = ToolCorrection.Left;

                // The shared corner radius is reset to 0 on every path past the guards, so a value
                // left by an earlier panel cannot carry into this one; only the MDF rectangle
                // below raises it.
                CncSettings.FormattingCornerRad = 0;

            // All four deb values are zero, so the full outline is cut as one rectangle instead of
            // edge by edge.
            if (rob.rs.deb == 0 && rob.rz.deb == 0 && rob.rl.deb == 0 && rob.rd.deb == 0)
            {

                if (cur_einfo.Mat1key.Contains("MDF"))
                {
                    // MDF rectangles use a corner radius of 2 for the passes that follow.
                    CncSettings.FormattingCornerRad = 2;

                    // When a grind tool is configured its rectangular pass is queued first and the
                    // regular router pass second; a null or empty setting skips the grind pass.
                    if (!String.IsNullOrEmpty(CncSettings.FormattingGrindTool))
                    {
                        AddRectangularFormatting(CncSettings.Routers[CncSettings.FormattingGrindTool]);
                    }

                    AddRectangularFormatting(router);
                }
                else
                    AddRectangularFormatting(router);
                // Return stops the edge-by-edge branches from also running for the rectangle case.
                return;
            }

                // y = 0 is left out. LevoZadaj chains the left edge upward and the top edge in one
                // contour. A full DesnoSpodaj then cuts the right edge from y = 0 to sir: full
                // sets offset to sir / 2, so the line ends at sir / 2 + sir / 2. Indices 0 and 1
                // place them first in the list, in this order.
                if (rob.rs.deb != 0 && rob.rz.deb == 0 && rob.rl.deb == 0 && rob.rd.deb == 0)
                {
                    FormatDataLevoZadaj(r, dep, dep1, manual_mirror, 0, false);
                    FormatDataDesnoSpodaj(r, dep, dep1, manual_mirror, 1, true, false);
                    return;
                }
                // y = sir is left out. LeviSpredaj cuts down the left edge and then along the
                // bottom. The full right edge follows with reverse = true, which selects the CCW
                // router and calls Reverse on that contour.
                if (rob.rs.deb == 0 && rob.rz.deb != 0 && rob.rl.deb == 0 && rob.rd.deb == 0)
                {
                    FormatDataLeviSpredaj(r, dep, dep1, manual_mirror, 0, false);
                    FormatDataDesnoSpodaj(r, dep, dep1, manual_mirror, 1, true, true);
                    return;
                }
                // x = 0 is left out. DesnoZadaj (reversed) cuts up the right edge and along the
                // top. Then a full, reversed SprDesno cuts the whole bottom edge, from x = dol to
                // 0.
                if (rob.rs.deb == 0 && rob.rz.deb == 0 && rob.rl.deb != 0 && rob.rd.deb == 0)
                {
                    FormatDataDesnoZadaj(r, dep, dep1, manual_mirror, 0, true);
                    FormatDataSprDesno(r, dep, dep1, manual_mirror, 1, true, true);
                    return;
                }
                // x = dol is left out. The left and bottom edges are cut as one reversed contour,
                // then a full ZadajDesno cuts the whole top edge from x = dol to 0.
                if (rob.rs.deb == 0 && rob.rz.deb == 0 && rob.rl.deb == 0 && rob.rd.deb != 0)
                {
                    FormatDataLeviSpredaj(r, dep, dep1, manual_mirror, 0, true);
                    FormatDataZadajDesno(r, dep, dep1, manual_mirror, 1, true, false);
                    return;
                }
                // Top and bottom are left out, so both vertical edges are cut in halves, four
                // contours in all. With sir = 600 and overlap 5, DesnoSpodaj covers y 0..300 and
                // DesnoZgoraj covers 600..295, so they share 5 units; LeviSpodaj and LeviZgoraj do
                // the same on x = 0.
                if (rob.rs.deb != 0 && rob.rz.deb != 0 && rob.rl.deb == 0 && rob.rd.deb == 0)
                {
                    FormatDataLeviSpodaj(r, dep, dep1, manual_mirror, 0, false, false);
                    FormatDataDesnoZgoraj(r, dep, dep1, manual_mirror, 1);
                    FormatDataDesnoSpodaj(r, dep, dep1, manual_mirror, 2, false, false);
                    FormatDataLeviZgoraj(r, dep, dep1, manual_mirror, 3);
                    return;
                }
                // Left and right are left out, so the bottom and top edges are cut in halves. With
                // dol = 800 and overlap 5, SprLevo cuts x 0..405 on y = 0 and the non-full
                // SprDesno cuts 800..400; ZadajDesno and ZadajLevo repeat this on y = sir.
                if (rob.rs.deb == 0 && rob.rz.deb == 0 && rob.rl.deb != 0 && rob.rd.deb != 0)
                {
                    FormatDataSprLevo(r, dep, dep1, manual_mirror, 0);
                    FormatDataZadajDesno(r, dep, dep1, manual_mirror, 1, false, false);
                    FormatDataZadajLevo(r, dep, dep1, manual_mirror, 2);
                    FormatDataSprDesno(r, dep, dep1, manual_mirror, 3, false, false);
                    return;
                }
                // Bottom and left are left out. The right edge and the top edge are each cut full
                // length as separate contours, and the top one is reversed.
                if (rob.rs.deb != 0 && rob.rz.deb == 0 && rob.rl.deb != 0 && rob.rd.deb == 0)
                {
                    FormatDataDesnoSpodaj(r, dep, dep1, manual_mirror, 0, true, false);
                    FormatDataZadajDesno(r, dep, dep1, manual_mirror, 1, true, true);
                    return;
                }
                // Bottom and right are left out: the full top edge first, then the full left edge,
                // neither reversed.
                if (rob.rs.deb != 0 && rob.rz.deb == 0 && rob.rl.deb == 0 && rob.rd.deb != 0)
                {
                    FormatDataZadajDesno(r, dep, dep1, manual_mirror, 0, true, false);
                    FormatDataLeviSpodaj(r, dep, dep1, manual_mirror, 1, true, false);
                    return;
                }
                // Top and left are left out: the full right edge and the full bottom edge, both
                // reversed.
                if (rob.rs.deb == 0 && rob.rz.deb != 0 && rob.rl.deb != 0 && rob.rd.deb == 0)
                {
                    FormatDataDesnoSpodaj(r, dep, dep1, manual_mirror, 0, true, true);
                    FormatDataSprDesno(r, dep, dep1, manual_mirror, 1, true, true);
                    return;
                }
                // Top and right are left out: the full left edge reversed, then the full bottom
                // edge unreversed.
                if (rob.rs.deb == 0 && rob.rz.deb != 0 && rob.rl.deb == 0 && rob.rd.deb != 0)
                {
                    FormatDataLeviSpodaj(r, dep, dep1, manual_mirror, 0, true, true);
                    FormatDataSprDesno(r, dep, dep1, manual_mirror, 1, true, false);
                    return;
                }
                // Only y = sir is cut, as two halves overlapping at the middle; the right half is
                // queued first.
                if (rob.rs.deb != 0 && rob.rz.deb == 0 && rob.rl.deb != 0 && rob.rd.deb != 0)
                {
                    FormatDataZadajDesno(r, dep, dep1, manual_mirror, 0, false, false);
                    FormatDataZadajLevo(r, dep, dep1, manual_mirror, 1);
                    return;
                }
                // Only x = dol is cut, as two halves; the upper half, which carries the overlap,
                // goes first.
                if (rob.rs.deb != 0 && rob.rz.deb != 0 && rob.rl.deb != 0 && rob.rd.deb == 0)
                {
                    FormatDataDesnoZgoraj(r, dep, dep1, manual_mirror, 0);
                    FormatDataDesnoSpodaj(r, dep, dep1, manual_mirror, 1, false, false);
                    return;
                }
                // Only y = 0 is cut, as two halves; the left half, which carries the overlap, goes
                // first.
                if (rob.rs.deb == 0 && rob.rz.deb != 0 && rob.rl.deb != 0 && rob.rd.deb != 0)
                {
                    FormatDataSprLevo(r, dep, dep1, manual_mirror, 0);
                    FormatDataSprDesno(r, dep, dep1, manual_mirror, 1, false, false);
                    return;
                }
                // Only x = 0 is cut, as two halves; the lower half goes first.
                if (rob.rs.deb != 0 && rob.rz.deb != 0 && rob.rl.deb == 0 && rob.rd.deb != 0)
                {
                    FormatDataLeviSpodaj(r, dep, dep1, manual_mirror, 0, false, false);
                    FormatDataLeviZgoraj(r, dep, dep1, manual_mirror, 1);
                    return;
                }
            }

            /// <summary>
            /// Cuts along y = 0 from x = dol toward x = 0 with left compensation. When full is
            /// false the line ends at dol / 2, meeting SprLevo's half; when full is true it runs to
            /// x = 0. The tool is the CCW router by default, and reverse picks the CW router and
            /// reverses the finished contour.
            /// </summary>
            private void FormatDataSprDesno(double r, double dep, double dep1, bool manual_mirror, int idx, bool full, bool reverse)
            {
                // idx = above [idx]
                MtcKonturaData pKonturaData;
                int trimFormat;
                double offset;

                // FormattingArcRad only switches the lead arcs: if it converts to 0, r is forced
                // to 0 and both arcs are skipped; a nonzero value keeps the caller's r and does
                // not set it.
                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }

                // offset only moves where the edge line ends. For dol = 800 the line ends at x =
                // 400 with offset 0 and at x = 0 with offset 400.
                offset = 0;
            if (full)
                offset = dol / 2;

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                // reverse swaps the router but leaves the compensation side at Left.
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                pListKontura.Corr = ToolCorrection.Left; //ToolCorrection.LEFT


                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in arc of radius r around (dol, -r), from (dol + r, -r) outside the
                    // panel to (dol, 0), where the edge line begins.
                    pKonturaData.SetArcData(dol + r, -r, 0, dol, 0, 0, dol, -r, 0, r, 0, 1.5707963267948966, ArcDirs.CCW);
                    // With FormattingLinearLeadIn set, the segment's type is switched to LINE
                    // while its arc data stays set.
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                // The lead-in uses deb - dep, while the edge line and lead-out use deb - dep1; z1
                // equals z2 on each segment, so no segment ramps in depth.
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);

                }

                // The edge line on y = 0, from x = dol to dol / 2 - offset.
                pKonturaData = new MtcKonturaData();
                pKonturaData.SetLineData(dol, 0, 0, dol / 2 - offset, 0, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out arc from the line's end (dol / 2 - offset, 0) around (dol / 2 -
                    // offset, -r), ending r to the left and r below it, outside the panel.
                    pKonturaData.SetArcData(dol / 2 - offset, 0, 0, dol / 2 - r - offset, -r, 0, dol / 2 - offset, -r, 0, r, 1.5707963267948966, 3.141592653589793, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                // Reverse runs after every segment is added, so it covers the lead arcs as well as
                // the line.
                if (reverse)
                    pListKontura.Reverse();
                // Inserting at idx instead of appending puts the passes of one branch ahead of
                // contours already in the list, in the branch's call order.
                this.pListKontura.Insert(idx, pListKontura);
            }

            /// <summary>
            /// Cuts along y = sir from x = dol toward x = 0, to dol / 2 - offset, with right
            /// compensation. The default tool is the CW router; reverse selects the CCW router and
            /// reverses the contour. The lead arcs are clockwise and lie above y = sir.
            /// </summary>
            private void FormatDataZadajDesno(double r, double dep, double dep1, bool manual_mirror, int idx, bool full, bool reverse)
            {
                // idx = above [idx]
                MtcKonturaData pKonturaData;
                int trimFormat;
                double offset;
                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }
                offset = 0;
            if (full)
                offset = dol / 2;

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                pListKontura.Corr = ToolCorrection.Right; //ToolCorrection.RIGHT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (dol + r, sir + r) to the corner (dol, sir), around (dol, sir +
                    // r).
                    pKonturaData.SetArcData(dol + r, sir + r, 0, dol, sir, 0, dol, sir + r, 0, r, -1.5707963267948966, 0, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // When not full, the line ends at dol / 2; ZadajLevo's half reaches past that
                // point by the overlap, so the two cuts meet without a gap.
                pKonturaData.SetLineData(dol, sir, 0, dol / 2 - offset, sir, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out starts at the line's end and curves up and to the left, away from
                    // the panel.
                    pKonturaData.SetArcData(dol / 2 - offset, sir, 0, dol / 2 - r - offset, sir + r, 0, dol / 2 - offset, sir + r, 0, r, 3.141592653589793, -1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                // Reversal happens only after both leads and the line are in place.
                if (reverse)
                    pListKontura.Reverse();
                this.pListKontura.Insert(idx, pListKontura);

            }

            /// <summary>
            /// Left half of y = sir, from (0, sir) to dol / 2 + FormattingOverlap, using the CCW
            /// router with left compensation. It has no full or reverse options and pairs with a
            /// non-full ZadajDesno.
            /// </summary>
            private void FormatDataZadajLevo(double r, double dep, double dep1, bool manual_mirror, int idx)
            {
                MtcKonturaData pKonturaData;
                double overlap;
                int trimFormat;

                // The overlap pushes this half past the midpoint. With dol = 800 and overlap 5 it
                // ends at 405, while ZadajDesno ends at 400.
                overlap = CncSettings.FormattingOverlap;

                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                pListKontura.Corr = ToolCorrection.Left; //ToolCorrection.LEFT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (-r, sir + r) to the corner (0, sir).
                    pKonturaData.SetArcData(-r, sir + r, 0, 0, sir, 0, 0, sir + r, 0, r, 3.141592653589793, -1.5707963267948966, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                pKonturaData.SetLineData(0, sir, 0, dol / 2 + overlap, sir, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // The lead-out starts at the overlap-extended end, so it moves with
                    // FormattingOverlap.
                    pKonturaData.SetArcData(dol / 2 + overlap, sir, 0, dol / 2 + overlap + r, sir + r, 0, dol / 2 + overlap, sir + r, 0, r, -1.5707963267948966, 0, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                // This contour is always inserted unreversed.
                this.pListKontura.Insert(idx, pListKontura);
            }

            /// <summary>
            /// Left half of y = 0, from the origin to dol / 2 + FormattingOverlap, using the CW
            /// router with right compensation. It pairs with a non-full SprDesno, which stops at
            /// dol / 2.
            /// </summary>
            private void FormatDataSprLevo(double r, double dep, double dep1, bool manual_mirror, int idx)
            {
                MtcKonturaData pKonturaData;
                double overlap;
                int trimFormat;

                overlap = CncSettings.FormattingOverlap;

                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                pListKontura.Corr = ToolCorrection.Right; //ToolCorrection.RIGHT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (-r, -r) to the origin, clockwise around (0, -r).
                    pKonturaData.SetArcData(-r, -r, 0, 0, 0, 0, 0, -r, 0, r, 1.5707963267948966, 3.141592653589793, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // The same overlap rule as ZadajLevo: dol = 800 and overlap 5 give an end at x =
                // 405.
                pKonturaData.SetLineData(0, 0, 0, dol / 2 + overlap, 0, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out below y = 0, starting at the overlap-extended end.
                    pKonturaData.SetArcData(dol / 2 + overlap, 0, 0, dol / 2 + overlap + r, -r, 0, dol / 2 + overlap, -r, 0, r, 0, 1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                this.pListKontura.Insert(idx, pListKontura);
            }

            /// <summary>
            /// Cuts up x = dol from (dol, 0) to sir / 2 + offset; full makes offset sir / 2, so the
            /// line reaches (dol, sir). It uses the CW router with right compensation by default;
            /// reverse selects CCW and reverses the contour.
            /// </summary>
            private void FormatDataDesnoSpodaj(double r, double dep, double dep1, bool manual_mirror, int idx, bool full, bool reverse)
            {
                MtcKonturaData pKonturaData;

                int trimFormat;
                double offset;
                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }
                offset = 0;
            if (full)
                offset = sir / 2;

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                pListKontura.Corr = ToolCorrection.Right; //ToolCorrection.RIGHT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (dol + r, -r) to (dol, 0), clockwise around (dol + r, 0).
                    pKonturaData.SetArcData(dol + r, -r, 0, dol, 0, 0, dol + r, 0, 0, r, 3.141592653589793, -1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // With sir = 600 a non-full line ends at y = 300, under DesnoZgoraj's end at 300 -
                // overlap; a full one ends at 600.
                pKonturaData.SetLineData(dol, 0, 0, dol, sir / 2 + offset, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out from the line's end, curving to the right of x = dol.
                    pKonturaData.SetArcData(dol, sir / 2 + offset, 0, dol + r, sir / 2 + r + offset, 0, dol + r, sir / 2 + offset, 0, r, 1.5707963267948966, 3.141592653589793, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                if (reverse)
                    pListKontura.Reverse();
                this.pListKontura.Insert(idx, pListKontura);

            }

            /// <summary>
            /// Cuts up x = 0 from the origin to sir / 2, or to sir when full, using the CCW router
            /// with left compensation. reverse selects the CW router and reverses the contour.
            /// </summary>
            private void FormatDataLeviSpodaj(double r, double dep, double dep1, bool manual_mirror, int idx, bool full, bool reverse)
            {
                MtcKonturaData pKonturaData;
                int trimFormat;
                double offset;
                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }
                offset = 0;
            if (full)
                offset = sir / 2;

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                pListKontura.Corr = ToolCorrection.Left; //ToolCorrection.LEFT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (-r, -r) to the origin, counter-clockwise around (-r, 0).
                    pKonturaData.SetArcData(-r, -r, 0, 0, 0, 0, -r, 0, 0, r, -1.5707963267948966, 0, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // For sir = 600 the line ends at y = 300 when not full and at 600 when full.
                pKonturaData.SetLineData(0, 0, 0, 0, sir / 2 + offset, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out from the line's end, curving left of x = 0.
                    pKonturaData.SetArcData(0, sir / 2 + offset, 0, -r, sir / 2 + r + offset, 0, -r, sir / 2 + offset, 0, r, 0, 1.5707963267948966, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                if (reverse)
                    pListKontura.Reverse();
                this.pListKontura.Insert(idx, pListKontura);

            }

            /// <summary>
            /// Cuts the left and top edges as one contour: up x = 0 from the origin to (0, sir),
            /// then along y = sir to (dol, sir). It uses the CCW router with left compensation, and
            /// reverse selects CW and reverses. It has no full option because both edges are cut
            /// whole.
            /// </summary>
            private void FormatDataLevoZadaj(double r, double dep, double dep1, bool manual_mirror, int idx, bool reverse)
            {
                MtcKonturaData pKonturaData;
                int trimFormat;
                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }
                

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                pListKontura.Corr = ToolCorrection.Left; //ToolCorrection.LEFT


                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (-r, -r) to the origin, as in LeviSpodaj.
                    pKonturaData.SetArcData(-r, -r, 0, 0, 0, 0, -r, 0, 0, r, -1.5707963267948966, 0, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }
                pKonturaData = new MtcKonturaData();
                // First segment: the whole left edge.
                pKonturaData.SetLineData(0, 0, 0, 0, sir, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                pKonturaData = new MtcKonturaData();
                // The top edge starts where the left edge ended, so the corner at (0, sir) is
                // turned within one contour.
                pKonturaData.SetLineData(0, sir, 0, dol, sir, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    pKonturaData.SetArcData(0, sir, 0, dol + r, sir + r, 0, dol, sir + r, 0, r, -1.5707963267948966, 0, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }

                if (reverse)
                    pListKontura.Reverse();
                this.pListKontura.Insert(idx, pListKontura);
            }


            /// <summary>
            /// Upper half of x = dol, from (dol, sir) down to sir / 2 - FormattingOverlap, using
            /// the CCW router with left compensation. It pairs with a non-full DesnoSpodaj, which
            /// stops at sir / 2.
            /// </summary>
            private void FormatDataDesnoZgoraj(double r, double dep, double dep1, bool manual_mirror, int idx)
            {
                MtcKonturaData pKonturaData;
                double overlap;
                int trimFormat;

                overlap = CncSettings.FormattingOverlap;

                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                pListKontura.Corr = ToolCorrection.Left; //ToolCorrection.LEFT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (dol + r, sir + r) to the corner (dol, sir).
                    pKonturaData.SetArcData(dol + r, sir + r, 0, dol, sir, 0, dol + r, sir, 0, r, 1.5707963267948966, 3.141592653589793, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }
                pKonturaData = new MtcKonturaData();
                // With sir = 600 and overlap 5 the line ends at y = 295, five units past
                // DesnoSpodaj's end at 300.
                pKonturaData.SetLineData(dol, sir, 0, dol, sir / 2 - overlap, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out from the overlap-shortened end, curving right of x = dol.
                    pKonturaData.SetArcData(dol, sir / 2 - overlap, 0, dol + r, sir / 2 - overlap - r, 0, dol + r, sir / 2 - overlap, 0, r, 3.141592653589793, -1.5707963267948966, ArcDirs.CCW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
            

                this.pListKontura.Insert(idx, pListKontura);
            }

            /// <summary>
            /// Upper half of x = 0, from (0, sir) down to sir / 2 - FormattingOverlap, using the CW
            /// router with right compensation. It pairs with a non-full LeviSpodaj.
            /// </summary>
            private void FormatDataLeviZgoraj(double r, double dep, double dep1, bool manual_mirror, int idx)
            {
                MtcKonturaData pKonturaData;
                double overlap;
                int trimFormat;

                overlap = CncSettings.FormattingOverlap;

                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                pListKontura.Corr = ToolCorrection.Right; //ToolCorrection.RIGHT

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (-r, sir + r) to the corner (0, sir).
                    pKonturaData.SetArcData(-r, sir + r, 0, 0, sir, 0, -r, sir, 0, r, 0, 1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // With sir = 600 and overlap 5 the line ends at y = 295, overlapping LeviSpodaj,
                // which ends at 300.
                pKonturaData.SetLineData(0, sir, 0, 0, sir / 2 - overlap, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out from the end point, curving left of x = 0.
                    pKonturaData.SetArcData(0, sir / 2 - overlap, 0, -r, sir / 2 - overlap - r, 0, -r, sir / 2 - overlap, 0, r, -1.5707963267948966, 0, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }
                this.pListKontura.Insert(idx, pListKontura);
            }

            /// <summary>
            /// Cuts the right and top edges as one contour: up x = dol to (dol, sir), then along y
            /// = sir to (0, sir). It uses the CW router with right compensation; reverse selects
            /// CCW and reverses.
            /// </summary>
            private void FormatDataDesnoZadaj(double r, double dep, double dep1, bool manual_mirror, int idx, bool reverse)
            {
                MtcKonturaData pKonturaData;
                int trimFormat;
                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }

            var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                pListKontura.Corr = ToolCorrection.Right; //ToolCorrection.RIGHT 

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (dol + r, -r) to (dol, 0), as in DesnoSpodaj.
                    pKonturaData.SetArcData(dol + r, -r, 0, dol, 0, 0, dol + r, 0, 0, r, 3.141592653589793, -1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // The whole right edge.
                pKonturaData.SetLineData(dol, 0, 0, dol, sir, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                pKonturaData = new MtcKonturaData();
                // Continues from the corner (dol, sir), so both edges are one path.
                pKonturaData.SetLineData(dol, sir, 0, 0, sir, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out above y = sir, at the top-left end of the path.
                    pKonturaData.SetArcData(0, sir, 0, -r, sir + r, 0, 0, sir + r, 0, r, 3.141592653589793, -1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }

                if (reverse)
                    pListKontura.Reverse();
                this.pListKontura.Insert(idx, pListKontura);

            }

            /// <summary>
            /// Cuts the left and bottom edges as one contour: down x = 0 from (0, sir) to the
            /// origin, then along y = 0 to (dol, 0). It uses the CW router with right compensation;
            /// reverse selects CCW and reverses.
            /// </summary>
            private void FormatDataLeviSpredaj(double r, double dep, double dep1, bool manual_mirror, int idx, bool reverse)
            {
                MtcKonturaData pKonturaData;
                int trimFormat;

                trimFormat = Convert.ToInt32(CncSettings.FormattingArcRad);

                if (trimFormat == 0)
                {
                    r = 0;
                }
       
                var pListKontura = new MtcKontura(dol, sir, deb);
                pListKontura.Type = KonturaTypes.FORMAT;
                if (reverse)
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                else
                    pListKontura.Tool = CncSettings.Routers[CncSettings.FormattingToolCW];
                pListKontura.Corr = ToolCorrection.Right;

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-in from (-r, sir + r) to the corner (0, sir).
                    pKonturaData.SetArcData(-r, sir + r, 0, 0, sir, 0, -r, sir, 0, r, 0, 1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep;
                pKonturaData.z2 = deb - dep;
                    pListKontura.Add(pKonturaData);
                }

                pKonturaData = new MtcKonturaData();
                // The whole left edge, cut downward.
                pKonturaData.SetLineData(0, sir, 0, 0, 0, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                pKonturaData = new MtcKonturaData();
                // Continues from the origin along y = 0, so the corner is cut within the same
                // contour.
                pKonturaData.SetLineData(0, 0, 0, dol, 0, 0);
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                pListKontura.Add(pKonturaData);

                if (r > 0)
                {
                    pKonturaData = new MtcKonturaData();
                    // Lead-out below y = 0, leaving from (dol, 0).
                    pKonturaData.SetArcData(dol, 0, 0, dol + r, -r, 0, dol, -r, 0, r, 0, 1.5707963267948966, ArcDirs.CW);
                    if (CncSettings.FormattingLinearLeadIn)
                        pKonturaData.type = MegaType.LINE;
                pKonturaData.z1 = deb - dep1;
                pKonturaData.z2 = deb - dep1;
                    pListKontura.Add(pKonturaData);
                }

                // As in the other helpers, reversal covers the finished contour, leads included.
                if (reverse)
                    pListKontura.Reverse();
                this.pListKontura.Insert(idx, pListKontura);
            }


        #endregion
    }
}
