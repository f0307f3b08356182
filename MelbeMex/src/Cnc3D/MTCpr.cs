/*
 * Prepares a part's machining data in place by working on the shared lists pListKontura,
 * pListHoles, pListNut, pListCut and pListSubPrograms, and on the dimensions dol, sir and deb. The
 * two formatting procedures subtract the edge corrections from the outer contour, shift the part
 * with MoveMtc and shrink dol and sir. They then pick the start item and split of the FORMAT
 * contour, or replace it with a generated rectangle or with saw cuts. Other steps turn grooves
 * into router contours, and filter holes or move them into pockets and subprograms. Edge routing
 * is added from an option string stored on the edge material. CorrectDimensionProperties pushes
 * changed dimensions to every contour and hole, so it follows each size change.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using AlsaZo;
using MelbeMex;
using Microsoft.VisualBasic.FileIO;
using VelraLin;

namespace Cnc3D
{
    public partial class Mtc
    {
        // =======================================================================================================
        //		Procedure ProcessFormat()
        //              Popravi formatiranje; dolžina x> v razmerju če je ni !!!!!!!!
        //              Zaenkrat dela SAMO za FORMAT !!!
        // =======================================================================================================
        private void ProcessFormat()
        {
            // Correction per side is edge thickness minus rf_nad, for rl, rd, rs and rz. For
            // example deb 2.0 and rf_nad 0.5 give 1.5, which is later cut from the part size.
            double korekcija1 = (rob.rl.deb - rob.rl.rf_nad);
            double korekcija2 = (rob.rd.deb - rob.rd.rf_nad);
            double korekcija3 = (rob.rs.deb - rob.rs.rf_nad);
            double korekcija4 = (rob.rz.deb - rob.rz.rf_nad);
            // Only the first FORMAT contour is handled; without one the method returns before any
            // dimension or position changes.
            MtcKontura format = this.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
            if (format == null)
            {
                return;
            }
            // The corrections are passed in the order rs, rz, rl, rd, which differs from the order
            // they are computed in. The part is then moved by the left and rs corrections so that
            // the reduced part again starts at the origin.
            format.CorrectOuterSegments(korekcija3, korekcija4, korekcija1, korekcija2, this.dol, this.sir);
            this.MoveMtc(-korekcija1, -korekcija3);
            // Left and right corrections shorten dol, and rs and rz shorten sir. For example dol
            // 600 with corrections 1.5 and 1.0 becomes 597.5.
            this.dol = this.dol - korekcija1 - korekcija2;
            this.sir = this.sir - korekcija3 - korekcija4;
            this.CorrectDimensionProperties(this.dol, this.sir);
            // Both routers are looked up by their settings keys before any branch, so a missing
            // key affects every path below.
            var routerRect = this.CncSettings.Routers[this.CncSettings.FormattingToolRect];
            var routerCCW = this.CncSettings.Routers[this.CncSettings.FormattingToolCCW];
            // A saw replaces routing only when the material's router data reads MASIVA. If
            // ConvertToCuts returns true the method ends with cuts in pListCut. Otherwise the
            // outer items are already removed and the routing steps below still run.
            if (this.CncSettings.FormattingWithSaw)
            {
                string mat = Data.ReadString("MATERIALS", "MAT_ROUTER_DATA", this.sif_mat).ToUpper();
                if (mat == "MASIVA")
                {
                    format.RemoveOuterAndCutItems(this.pListKontura);
                    var kontura = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                    kontura.CreateRectangularShape(routerRect, false);
                    if (kontura.ConvertToCuts(this.pListCut, mat))
                    {
                        return;
                    }
                }
            }
            // This branch is taken when no separate rectangular tool is set, or when it is the
            // same tool as the CCW one. The existing format contour is kept and only its start
            // item and split are chosen.
            if (string.IsNullOrEmpty(routerRect.Key) || routerCCW.Key == routerRect.Key)
            {
                format.SetLargestOuterItemFirst();
                if (format.OuterSet)
                {
                    // Starting in a corner sets FormattingOverlap to 0 in the shared settings, so
                    // the value stays changed after this part.
                    if (this.CncSettings.FormattingStartInCorner)
                    {
                        format.SetCornerItemFirst();
                        this.CncSettings.FormattingOverlap = 0.0;
                        return;
                    }
                    format.SetRearLargestItemFirst();
                    format.SplitItem();
                    return;
                }
                else
                {
                    // If no outer item is set, a half outer item is tried first. Only when that
                    // fails is the largest item moved first and split; on success nothing else is
                    // changed.
                    if (!format.SetFirstHalfOuterItem())
                    {
                        format.SetLargestItemFirst();
                        format.SplitItem();
                        return;
                    }
                }
            }
            else if (format.IsRectangular())
            {
                // A rectangular format with its own rectangular tool keeps its geometry, gets a
                // start item and then the rectangular router.
                if (this.CncSettings.FormattingStartInCorner)
                {
                    format.SetCornerItemFirst();
                    this.CncSettings.FormattingOverlap = 0.0;
                }
                else
                {
                    format.SetLargestOuterItemFirst();
                    format.SetRearLargestItemFirst();
                    format.SplitItem();
                }
                format.Tool = routerRect;
                // For double formatting a clone offset by (premikX + nadmera_L) / 2 is inserted at
                // the original's index, placing it just before the original. For example premikX 4
                // and nadmera_L 2 give an offset of 3.
                if (this.CncSettings.FormattingDouble)
                {
                    var clone = format.Clone();
                    clone.Offset = (this.premikX + this.nadmera_L) / 2;
                    this.pListKontura.Insert(this.pListKontura.IndexOf(format), clone);
                }
            }
            else
            {
                // A non-rectangular format with its own rectangular tool loses its outer items.
                // Form edges are processed, and a new rectangle is put at the front of the contour
                // list.
                format.RemoveOuterAndCutItems(this.pListKontura);
                this.ProcessFormEdges(true);
                var kontura = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                kontura.CreateRectangularShape(routerRect, true);
                this.pListKontura.Insert(0, kontura);
                if (this.CncSettings.FormattingDouble)
                {
                    var clone = kontura.Clone();
                    clone.Offset = (this.premikX + this.nadmera_L) / 2;
                    this.pListKontura.Insert(this.pListKontura.IndexOf(kontura), clone);
                }
            }
            
        }
        /// <summary>
        /// Dodaj pravokotno formatiranje
        /// </summary>
        /// <param name="router"></param>
        public void AddRectangularFormatting(Router router)
        {
            // Builds a rectangle from the current dol, sir and deb with normal +Z and appends it
            // at the end of pListKontura, unlike ProcessFormat, which inserts at the front.
            var kontura = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
            kontura.CreateRectangularShape(router, true);
            this.pListKontura.Add(kontura);
        }
        // =======================================================================================================
        //		Procedure ProcessFormatSurfaced()
        //              Popravi formatiranje; dolžina x> v razmerju če je ni !!!!!!!!
        //              Zaenkrat dela SAMO za FORMAT !!!
        // =======================================================================================================
        private void ProcessFormatSurfaced()
        {
            // Same correction as ProcessFormat, but a side flagged pz gets no correction, so its
            // length stays in dol or sir and no shift is made for it.
            double korekcija1 = (rob.rl.deb - rob.rl.rf_nad);
            double korekcija2 = (rob.rd.deb - rob.rd.rf_nad);
            double korekcija3 = (rob.rs.deb - rob.rs.rf_nad);
            double korekcija4 = (rob.rz.deb - rob.rz.rf_nad);
            if (rob.rl.pz) korekcija1 = 0;
            if (rob.rd.pz) korekcija2 = 0;
            if (rob.rs.pz) korekcija3 = 0;
            if (rob.rz.pz) korekcija4 = 0;
            var format = this.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
            if (format == null)
            {
                return;
            }
            format.CorrectOuterSegments(korekcija3, korekcija4, korekcija1, korekcija2, this.dol, this.sir);
            this.MoveMtc(-korekcija1, -korekcija3);
            this.dol = this.dol - korekcija1 - korekcija2;
            this.sir = this.sir - korekcija3 - korekcija4;
            this.CorrectDimensionProperties(this.dol, this.sir);
            if (this.CncSettings.FormattingWithSaw)
            {
                // In this variant the material comes from cur_einfo.SFmat and the saw is used for
                // FUR. The rectangle also reuses the format's own tool instead of a settings
                // router.
                string mat = Data.ReadString("MATERIALS", "MAT_ROUTER_DATA", this.cur_einfo.SFmat).ToUpper();
                if (mat == "FUR")
                {
                    format.RemoveOuterAndCutItems(this.pListKontura);
                    var kontura = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                    kontura.CreateRectangularShape(format.Tool, false);
                    if (kontura.ConvertToCuts(this.pListCut, mat))
                    {
                        return;
                    }
                }
            }
            // Corner correction passes are added before the router is chosen. They are inserted at
            // the front of pListKontura.
            this.AddFormattingCorrectionsForSurfacedPart();
            var routerRect = this.CncSettings.GetRouter(this.CncSettings.FormattingToolRect, this.cur_einfo.SFmat, 999.0, this.deb, RouterDirections.Right);
            // Same-tool or no-tool case: a rectangular format only gets its start item. A shaped
            // one is cloned before its outer items are removed, so the clone keeps them. Then
            // every FORMAT contour is removed and the clone, with its start item set and split, is
            // appended.
            if (string.IsNullOrEmpty(routerRect.Key) || format.Tool.Key == routerRect.Key)
            {
                if (format.IsRectangular())
                {
                    if (this.CncSettings.FormattingStartInCorner)
                    {
                        format.SetCornerItemFirst();
                        this.CncSettings.FormattingOverlap = 0.0;
                        return;
                    }
                    format.SetLargestOuterItemFirst();
                    format.SplitItem();
                    return;
                }
                else
                {
                    var clone = format.Clone();
                    format.RemoveOuterAndCutItems(this.pListKontura);
                    this.ProcessFormEdges(false);
                    this.pListKontura.RemoveAll(k => k.Type == KonturaTypes.FORMAT);
                    clone.SetLargestOuterItemFirst();
                    clone.SplitItem();
                    this.pListKontura.Add(clone);
                }
            }
            else if (format.IsRectangular())
            {
                // A rectangular format with a different rectangular tool gets its start item or
                // corner start, then the new router.
                if (this.CncSettings.FormattingStartInCorner)
                {
                    format.SetCornerItemFirst();
                    this.CncSettings.FormattingOverlap = 0.0;
                }
                else
                {
                    format.SetLargestOuterItemFirst();
                    format.SplitItem();
                }
                format.Tool = routerRect;
            }
            else
            {
                // A shaped format with a different tool is replaced by an appended rectangle. With
                // a corner start the rectangle is built with false and then given its corner item;
                // otherwise it is built with true.
                format.RemoveOuterAndCutItems(this.pListKontura);
                this.ProcessFormEdges(false);
                var kontura = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                if (this.CncSettings.FormattingStartInCorner)
                {
                    kontura.CreateRectangularShape(routerRect, false);
                    kontura.SetCornerItemFirst();
                }
                else
                {
                    kontura.CreateRectangularShape(routerRect, true);
                }
                this.pListKontura.Add(kontura);
            }
        }

        /// <summary>
        /// Nastavi dolžino in širino vsem konturam in luknjam
        /// </summary>
        /// <param name="len"></param>
        /// <param name="wid"></param>
        public void CorrectDimensionProperties(double len, double wid)
        {
            // Values are written as given, without checks, onto every contour and every hole.
            foreach (var kontura in this.pListKontura)
            {
                kontura.dol = len;
                kontura.sir = wid;
            }
            foreach (var hole in this.pListHoles)
            {
                hole.ElemLen = len;
                hole.ElemWid = wid;
            }
        }

        /// <summary>
        /// Dodaj levo, desno ali diagonalno ter zgornjo ali spodnjo stanjšavo plošče
        /// </summary>
        private void AddFormattingCorrectionsForSurfacedPart()
        {
            // Adds short correction passes only for surfaced parts with automatic surfaced
            // formatting enabled.
            if (!this.AutoFormattingSurfaced || !this.IsSurfaced)
            {
                return;
            }
            var vogal1 = this.rob.Corner1;
            var vogal2 = this.rob.Corner2;
            var vogal3 = this.rob.Corner3;
            var vogal4 = this.rob.Corner4;
            // Corners 1 to 4 pair rs with rl, rs with rd, rz with rd, and rz with rl. When only
            // the rl or rd side of a corner is pz the corner becomes B, and when only the rs or rz
            // side is pz it becomes L. If both or neither are pz, the corner type from rob is
            // kept.
            if (!this.rob.rs.pz && this.rob.rl.pz)
            {
                vogal1 = VogalTypes.B;
            }
            if (!this.rob.rs.pz && this.rob.rd.pz)
            {
                vogal2 = VogalTypes.B;
            }
            if (!this.rob.rz.pz && this.rob.rd.pz)
            {
                vogal3 = VogalTypes.B;
            }
            if (!this.rob.rz.pz && this.rob.rl.pz)
            {
                vogal4 = VogalTypes.B;
            }
            if (!this.rob.rl.pz && this.rob.rs.pz)
            {
                vogal1 = VogalTypes.L;
            }
            if (!this.rob.rd.pz && this.rob.rs.pz)
            {
                vogal2 = VogalTypes.L;
            }
            if (!this.rob.rd.pz && this.rob.rz.pz)
            {
                vogal3 = VogalTypes.L;
            }
            if (!this.rob.rl.pz && this.rob.rz.pz)
            {
                vogal4 = VogalTypes.L;
            }
            // Each pass needs a B corner and a pz side. By the rules above, koriglevo holds only
            // when rl and rs are both pz and Corner1 was already B. korigdesno also holds when rd
            // is pz and rs is not.
            bool koriglevo = vogal1 == VogalTypes.B && this.rob.rs.pz;
            bool korigdesno = vogal2 == VogalTypes.B && this.rob.rd.pz;
            bool korigspredaj = vogal3 == VogalTypes.B && this.rob.rz.pz;
            bool korigzadaj = vogal4 == VogalTypes.B && this.rob.rl.pz;
            // One CW router, fetched with direction Left, serves all four passes.
            var routerKorCW = this.CncSettings.GetRouter(this.CncSettings.FormattingToolCW, this.sif_mat, 25.0, this.deb, RouterDirections.Left);
            if (koriglevo)
            {
                // Each pass is a single 60-long line centred on a part corner at Z 0 with left
                // tool correction. This one runs along x = 0 from y -30 to 30 through the origin
                // corner.
                MtcKontura pKontKorLevo = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                pKontKorLevo.Corr = ToolCorrection.Left;
                pKontKorLevo.Tool = routerKorCW;
                pKontKorLevo.Type = KonturaTypes.FORMAT_CORRECTION;
                MtcKonturaData pKontKorD = new MtcKonturaData();
                pKontKorD.SetLineData(new CPoint3D(0.0, -30.0, 0.0), new CPoint3D(0.0, 30.0, 0.0));
                pKontKorLevo.Add(pKontKorD);
                pKontKorLevo.SetAllZ(0.0);
                // Each pass is inserted at index 0, so the last one created ends up first in the
                // list.
                this.pListKontura.Insert(0, pKontKorLevo);
            }
            if (korigdesno)
            {
                MtcKontura pKontKorDesno = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                pKontKorDesno.Corr = ToolCorrection.Left;
                pKontKorDesno.Tool = routerKorCW;
                pKontKorDesno.Type = KonturaTypes.FORMAT_CORRECTION;
                MtcKonturaData pKontKorD = new MtcKonturaData();
                // Runs along y = 0 across the corner at (dol, 0), from dol + 30 to dol - 30.
                pKontKorD.SetLineData(new CPoint3D(this.dol + 30.0, 0.0, 0.0), new CPoint3D(this.dol - 30.0, 0.0, 0.0));
                pKontKorDesno.Add(pKontKorD);
                pKontKorDesno.SetAllZ(0.0);
                this.pListKontura.Insert(0, pKontKorDesno);
            }
            if (korigspredaj)
            {
                MtcKontura pKontKorSpredaj = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                pKontKorSpredaj.Corr = ToolCorrection.Left;
                pKontKorSpredaj.Tool = routerKorCW;
                pKontKorSpredaj.Type = KonturaTypes.FORMAT_CORRECTION;
                MtcKonturaData pKontKorD = new MtcKonturaData();
                // Runs along x = dol across the corner at (dol, sir), from sir + 30 down to sir -
                // 30.
                pKontKorD.SetLineData(new CPoint3D(this.dol, this.sir + 30.0, 0.0), new CPoint3D(this.dol, this.sir - 30.0, 0.0));
                pKontKorSpredaj.Add(pKontKorD);
                pKontKorSpredaj.SetAllZ(0.0);
                this.pListKontura.Insert(0, pKontKorSpredaj);
            }
            if (korigzadaj)
            {
                MtcKontura pKontKorZadaj = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                pKontKorZadaj.Corr = ToolCorrection.Left;
                pKontKorZadaj.Tool = routerKorCW;
                pKontKorZadaj.Type = KonturaTypes.FORMAT_CORRECTION;
                MtcKonturaData pKontKorD = new MtcKonturaData();
                // Runs along y = sir across the corner at (0, sir), from -30 to 30.
                pKontKorD.SetLineData(new CPoint3D(-30.0, this.sir, 0.0), new CPoint3D(30.0, this.sir, 0.0));
                pKontKorZadaj.Add(pKontKorD);
                pKontKorZadaj.SetAllZ(0.0);
                this.pListKontura.Insert(0, pKontKorZadaj);
            }
        }

        /// <summary>
        /// Turns grooves and rebates into router contours only when AutoNutFalz is on.
        /// </summary>
        private void CreateNutFalzKontura()
        {
            if (!this.CncSettings.AutoNutFalz)
            {
                return;
            }

            // Tool types and routers from settings are the defaults. When a type is Table, each
            // groove's width selects its own type and router from the width table.
            NutFalzTypes nutType = this.CncSettings.NutToolType;
            NutFalzTypes falzType = this.CncSettings.FalzToolType;
            var routerNut = this.CncSettings.Routers[this.CncSettings.NutTool];
            var routerFalz = this.CncSettings.Routers[this.CncSettings.FalzTool];
            for (int i = 0; i < this.pListNut.Count; i++)
            {
                var nut = this.pListNut[i];
                if (this.CncSettings.NutToolType == NutFalzTypes.Table)
                {
                    var width = this.CncSettings.NutTypes.GetNutWidth(nut.Wid);
                    nutType = width.Type;
                    routerNut = this.CncSettings.Routers[width.Tool];
                }
                if (this.CncSettings.FalzToolType == NutFalzTypes.Table)
                {
                    var width = this.CncSettings.FalzTypes.GetFalzWidth(nut.Wid);
                    falzType = width.Type;
                    routerFalz = this.CncSettings.Routers[width.Tool];
                }
                // FALZ and OPEN_FALZ grooves become contours only when the rebate type is Router,
                // and NUT grooves only when the groove type is Router; any other groove stays in
                // pListNut.
                if ((nut.Type == ZagaTypes.FALZ || nut.Type == ZagaTypes.OPEN_FALZ) && falzType == NutFalzTypes.Router)
                {
                    this.pListKontura.AddRange(nut.FalzToKontura(routerFalz, this.rob, this.Nesting));
                    // DeleteNut gets the loop index by reference, so it can change where the loop
                    // goes on after the groove leaves the list.
                    this.DeleteNut(ref i);
                }
                else if (nut.Type == ZagaTypes.NUT && nutType == NutFalzTypes.Router)
                {
                    this.pListKontura.AddRange(nut.NutToKontura(routerNut, this.rob, this.Nesting));
                    this.DeleteNut(ref i);
                }
            }
        }

        /// <summary>
        /// Keeps or drops holes according to HolesFilter.
        /// </summary>
        private void FilterHoles()
        {
            // Before any filter, vertical diameters are corrected by DiaVerCorr and holes of
            // diameter 0 are removed, even for AllHoles.
            this.pListHoles.ForEach(h => h.CorrectVerHoleDia(this.CncSettings.DiaVerCorr));
            this.pListHoles.RemoveAll(h => h.dia == 0);
            if (this.CncSettings.HolesFilter == HoleFilters.AllHoles)
            {
                return;
            }
            if (this.CncSettings.HolesFilter == HoleFilters.NoHoles)
            {
                this.pListHoles.Clear();
                return;
            }
            if (this.CncSettings.HolesFilter == HoleFilters.WithoutHorizontal)
            {
                // Removal candidates are horizontal holes, narrowed to depth at most MaxHorHoleDep
                // when that is above 0, and to listed diameters when HorDiameters is not empty.
                var listToRemove = this.pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal).ToList();
                if (this.CncSettings.MaxHorHoleDep > 0)
                {
                    listToRemove = listToRemove.Where(h => h.dep <= this.CncSettings.MaxHorHoleDep).ToList();
                }
                if (!this.CncSettings.HorDiameters.IsEmpty())
                {
                    listToRemove = listToRemove.Where(h => this.CncSettings.HorDiameters.Any(d => d.Dia == h.dia)).ToList();
                }

                // On a part with no contours or grooves, vertical holes of a listed diameter that
                // lie within MaxVerHoleOffset of an edge are also removed. This happens only when
                // together with the horizontal candidates they are every hole, so the part would
                // end with no holes.
                if (!this.CncSettings.VerDiameters.IsEmpty()
                    && this.CncSettings.MaxVerHoleOffset > 0
                    && this.pListKontura.Count == 0
                    && this.pListNut.Count == 0)
                {
                    var newVerHoles = this.pListHoles.Where(h => h.type == MtcHoleTypes.Vertical && this.CncSettings.VerDiameters.Any(d => d.Dia == h.dia) && !(h.GetClosestEdgeSide(this.CncSettings.MaxVerHoleOffset) == HorDirs.None)).ToList();
                    if (newVerHoles.Count + listToRemove.Count == this.pListHoles.Count)
                    {
                        listToRemove.AddRange(newVerHoles);
                    }
                }

                // A part longer or wider than MaxElemDimForHorHoles keeps all its holes. For
                // example a limit of 800 with dol 1200 empties the removal list.
                if (this.CncSettings.MaxElemDimForHorHoles > 0)
                {
                    if (this.dol > this.CncSettings.MaxElemDimForHorHoles || this.sir > this.CncSettings.MaxElemDimForHorHoles)
                    {
                        listToRemove.Clear();
                    }
                }
                if (listToRemove.Count > 0)
                {
                    this.pListHoles.RemoveAll(lh => listToRemove.Contains(lh));
                }
            }
            else if (this.CncSettings.HolesFilter == HoleFilters.HorizontalHoles)
            {
                // In keep mode an oversized part loses all holes.
                if (this.CncSettings.MaxElemDimForHorHoles > 0)
                {
                    if (this.dol > this.CncSettings.MaxElemDimForHorHoles || this.sir > this.CncSettings.MaxElemDimForHorHoles)
                    {
                        this.pListHoles.Clear();
                        return;
                    }
                }

                // Kept holes are horizontal holes passing the diameter and depth filters. Exact
                // equality is used for diameters.
                var listToKeep = this.pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal).ToList();
                List<MtcHole> newVerHoles = null;
                if (!this.CncSettings.HorDiameters.IsEmpty())
                {
                    listToKeep = listToKeep.Where(h => this.CncSettings.HorDiameters.Any(d => d.Dia == h.dia)).ToList();
                }
                if (this.CncSettings.MaxHorHoleDep > 0)
                {
                    listToKeep = listToKeep.Where(h => h.dep <= this.CncSettings.MaxHorHoleDep).ToList();
                }
                if (!this.CncSettings.VerDiameters.IsEmpty()
                    && this.CncSettings.MaxVerHoleOffset > 0
                    && this.pListKontura.Count == 0
                    && this.pListNut.Count == 0)
                {
                    // Near-edge vertical holes are kept only when, with the kept horizontal ones,
                    // they are every hole; otherwise all vertical holes are dropped.
                    newVerHoles = this.pListHoles.Where(h => h.type == MtcHoleTypes.Vertical && this.CncSettings.VerDiameters.Any(d => d.Dia == h.dia) && !(h.GetClosestEdgeSide(this.CncSettings.MaxVerHoleOffset) == HorDirs.None)).ToList();
                    if (newVerHoles.Count + listToKeep.Count != this.pListHoles.Count)
                    {
                        newVerHoles = null;
                    }
                }
                this.pListHoles.Clear();
                this.pListHoles.AddRange(listToKeep);
                if (newVerHoles != null)
                {
                    this.pListHoles.AddRange(newVerHoles);
                }
            }
        }
        
        private void ExtractPocketsFromHoles()
        {
            // Vertical holes whose diameter matches no configured drill are pocket candidates. If
            // there are none, the full-circle check below is skipped too.
            var listPocketHoles = this.pListHoles.Where(h => h.type == MtcHoleTypes.Vertical && !this.CncSettings.Drills.Any(d => d.Dia == h.dia)).ToList();
            if (listPocketHoles.Count == 0)
            {
                return;
            }
            // A vertical hole whose diameter equals both dol and sir marks a round part. It is
            // replaced by a FORMAT contour of four counter-clockwise quarter arcs around the hole
            // centre.
            var pathHole = this.pListHoles.FirstOrDefault(h => h.type == MtcHoleTypes.Vertical && h.dia == this.dol && h.dia == this.sir);
            if (pathHole != null)
            {
                this.pListHoles.Remove(pathHole);
                listPocketHoles.Remove(pathHole);
                var kontura = new MtcKontura(this.dol, this.sir, this.deb);
                kontura.Type = KonturaTypes.FORMAT;
                kontura.Corr = ToolCorrection.Right;
                kontura.Tool = this.CncSettings.Routers[this.CncSettings.FormattingToolCCW];
                // The arcs go from (0, sir/2) through (dol/2, 0), (dol, sir/2) and (dol/2, sir)
                // back to the start, with angles π to -π/2, -π/2 to 0, 0 to π/2 and π/2 to π. For
                // example a 500 by 500 part with a 500 hole gives radius 250.
                kontura.AddArc(
                    new CPoint3D(0.0, this.sir / 2.0, 0.0),
                    new CPoint3D(this.dol / 2.0, 0.0, 0.0),
                    pathHole.PntCenter,
                    pathHole.dia / 2.0,
                    Math.PI,
                    -Math.PI / 2.0,
                    ArcDirs.CCW);
                kontura.AddArc(
                    new CPoint3D(this.dol / 2.0, 0.0, 0.0),
                    new CPoint3D(this.dol, this.sir / 2.0, 0.0),
                    pathHole.PntCenter,
                    pathHole.dia / 2.0,
                    -Math.PI / 2.0,
                    0.0,
                    ArcDirs.CCW);
                kontura.AddArc(
                    new CPoint3D(this.dol, this.sir / 2.0, 0.0),
                    new CPoint3D(this.dol / 2.0, this.sir, 0.0),
                    pathHole.PntCenter,
                    pathHole.dia / 2.0,
                    0.0,
                    Math.PI / 2.0,
                    ArcDirs.CCW);
                kontura.AddArc(
                    new CPoint3D(this.dol / 2.0, this.sir, 0.0),
                    new CPoint3D(0.0, this.sir / 2.0, 0.0),
                    pathHole.PntCenter,
                    pathHole.dia / 2.0,
                    Math.PI / 2.0,
                    Math.PI,
                    ArcDirs.CCW);
                // The round format goes to the front of the contour list, with right correction
                // and the CCW formatting tool.
                this.pListKontura.Insert(0, kontura);
            }
            // With AutoCutting the remaining candidates become pocket contours. Without it they
            // are still removed from the holes below, so they are dropped.
            if (this.CncSettings.AutoCutting)
            {
                this.pListKontura.AddRange(listPocketHoles.Select(h => h.ToPocket(this.cur_einfo.Mat1key, this.CncSettings)).ToList());
            }
            this.pListHoles.RemoveAll(lh => listPocketHoles.Contains(lh));
        }

        private void ExtractSubProgramsFromHoles()
        {
            // Holes whose diameter and depth both exactly match a configured subprogram replace
            // the previous pListSubPrograms content on each call.
            this.pListSubPrograms = this.pListHoles.Where(h => this.CncSettings.SubPrograms.Any(s => s.Dia == h.dia && s.Dep == h.dep)).ToList();
            if (this.pListSubPrograms.Count == 0)
            {
                return;
            }
            foreach (var item in this.pListSubPrograms)
            {
                // Each moved hole is given its subprogram found by the same diameter and depth.
                item.sub_program = this.CncSettings.SubPrograms.FindSubProgram(item.dia, item.dep);
            }
            this.pListHoles.RemoveAll(lh => this.pListSubPrograms.Contains(lh));
        }

        private void SetMarkerHoles()
        {
            // Each hole sets its own marker diameter and depth from the settings.
            this.pListHoles.ForEach(h => h.SetMarkerHoleDiaDep(this.CncSettings));
        }

        private void DeepenPenetratedHoles()
        {
            // Each hole decides its extra depth from the settings and the current element info.
            this.pListHoles.ForEach(h => h.DeepenPenetratedHole(this.CncSettings, this.cur_einfo));
        }

        private void SetHolesVerMode()
        {
            // Each hole sets its vertical mode from the settings.
            this.pListHoles.ForEach(h => h.SetVerModus(this.CncSettings));
        }

        private void AddEdgesCncFunctions()
        {
            string jsonMatOptions = "";
            // Only the rs edge (front, spredaj true) and rz edge (rear) are handled, and only when
            // they have a material. The option string is the material's Custom10. The edge is
            // passed by reference, so changes such as a zeroed deb are written back into rob.
            if (!string.IsNullOrEmpty(this.rob.rs.mat))
            {
                var material = Material.Create(this.rob.rs.mat);
                jsonMatOptions = material.Custom10;
                this.AddEdgesCncFunction(jsonMatOptions, ref this.rob.rs, true);
            }
            if (!string.IsNullOrEmpty(this.rob.rz.mat))
            {
                var material = Material.Create(this.rob.rz.mat);
                jsonMatOptions = material.Custom10;
                this.AddEdgesCncFunction(jsonMatOptions, ref this.rob.rz, false);
            }
        }

        private void AddEdgesCncFunction(string cncFunc, ref CncRob r, bool spredaj)
        {
            if (string.IsNullOrEmpty(cncFunc))
            {
                return;
            }
            // The expected string is Fraesen=mode;tool;dist;depth, optionally followed by
            // ;tool2;offset;depth2. Anything not starting with Fraesen= is ignored.
            string[] func = cncFunc.Split('=');
            if (func.Length < 2)
            {
                return;
            }
            if (func[0] != "Fraesen")
            {
                return;
            }
            string[] values = func[1].Split(';');
            // Any failure, such as too few fields or an unknown router key, ends the method
            // quietly. Changes already made to the sizes and lists stay in place.
            try
            {
                string mode = values[0];
                var router = this.CncSettings.Routers[values[1]];
                double dist = MtConvert.StrToFloatCC(values[2]);
                double depth = MtConvert.StrToFloatCC(values[3]);
                var router2 = new Router();
                var offset = 0.0;
                var depth2 = 0.0;
                bool kontura2 = false;

                // More than four values means a second, two-item contour with router2 is added.
                if (values.Length > 4)
                {
                    router2 = this.CncSettings.Routers[values[4]];
                    offset = MtConvert.StrToFloatCC(values[5]);
                    depth2 = MtConvert.StrToFloatCC(values[6]);
                    kontura2 = true;
                }

                // Mode V subtracts the edge thickness from sir. For the front edge it corrects the
                // outer segment and moves the part back in y; for the rear edge it only corrects
                // the segment. Then deb is set to 0 so the thickness is not applied again.
                if (mode == "V")
                {
                    this.sir = this.sir - r.deb;
                    var format = this.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
                    if (format != null)
                    {
                        format.sir = this.sir;
                    }
                    if (spredaj)
                    {
                        format?.CorrectOuterSegments(r.deb, 0.0, 0.0, 0.0, this.dol, this.sir);
                        this.MoveMtc(0.0, -r.deb);
                    }
                    else
                    {
                        format?.CorrectOuterSegments(0.0, r.deb, 0.0, 0.0, this.dol, this.sir);
                    }
                    r.deb = 0.0;
                    this.CorrectDimensionProperties(this.dol, this.sir);
                }

                if (kontura2)
                {
                    var newKontura = new MtcKontura(this.dol, this.sir, this.deb, new CVector3D(0.0, 0.0, 1.0));
                    newKontura.Tool = router2;
                    newKontura.Corr = ToolCorrection.Left;
                    newKontura.Type = KonturaTypes.EDGE_ROUTING;
                    var data = new MtcKonturaData();
                    // For the front edge the second contour runs from x = dol + 25 to dol - offset
                    // at y = dist. For the rear edge it runs from -25 to offset at y = sir - dist,
                    // always at depth -depth2.
                    if (spredaj)
                    {
                        data.x1 = this.dol + 25;
                        data.x2 = this.dol - offset;
                        data.y1 = dist;
                        data.y2 = dist;
                    }
                    else
                    {
                        data.x1 = -25;
                        data.x2 = offset;
                        data.y1 = this.sir - dist;
                        data.y2 = this.sir - dist;
                    }
                    data.z1 = -depth2;
                    data.z2 = -depth2;
                    newKontura.Add(data);
                    // The second item is a clone, so it keeps depth -depth2. Both of its ends lie
                    // at the same point: (dol - offset, -10) at the front or (offset, sir + 10) at
                    // the rear.
                    data = data.Clone();
                    if (spredaj)
                    {
                        data.x1 = this.dol - offset;
                        data.x2 = this.dol - offset;
                        data.y1 = -10;
                        data.y2 = -10;
                    }
                    else
                    {
                        data.x1 = offset;
                        data.x2 = offset;
                        data.y1 = this.sir + 10;
                        data.y2 = this.sir + 10;
                    }
                    newKontura.Add(data);
                    this.pListKontura.Add(newKontura);
                }

                var kontura = new MtcKontura(this.dol, this.sir, this.deb);
                kontura.Tool = router;
                kontura.Corr = ToolCorrection.Right;
                kontura.Type = KonturaTypes.EDGE_ROUTING;
                var routeData = new MtcKonturaData();
                // The main pass runs the full length with 50 extra at each end, at dist from the
                // edge. The front runs left to right and the rear right to left, at depth -depth
                // with right correction.
                if (spredaj)
                {
                    routeData.x1 = -50.0;
                    routeData.x2 = this.dol + 50.0;
                    routeData.y1 = dist;
                    routeData.y2 = dist;
                }
                else
                {
                    routeData.x1 = this.dol + 50.0;
                    routeData.x2 = -50.0;
                    routeData.y1 = this.sir - dist;
                    routeData.y2 = this.sir - dist;
                }
                routeData.z1 = -depth;
                routeData.z2 = -depth;
                kontura.Add(routeData);
                this.pListKontura.Add(kontura);
                // Past SplitRoutingLength the pass is split at dol/2. The clone is taken before
                // the change, so for example dol 2000 gives -50 to 1000 and 1000 to 2050 at the
                // front.
                if (this.dol > this.CncSettings.SplitRoutingLength)
                {
                    var splitKontura = kontura.Clone();
                    kontura.Items[0].x2 = this.dol / 2.0;
                    splitKontura.Items[0].x1 = this.dol / 2.0;
                    this.pListKontura.Add(splitKontura);
                }
            }
            catch
            {
            }
        }
    }
}
