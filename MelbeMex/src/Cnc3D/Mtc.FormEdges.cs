/*
 * Moves machining objects of a panel between this Mtc and its combi-controller copies, and
 * prepares the outer format contour for edge-aware cutting. Bottom-side objects and horizontal
 * holes go to MtcCombiControler, and holes with diameters listed in the dowel settings then move
 * on to MtcCombiControlerDowels, so the dowel transfer only finds holes after one of the other
 * transfers has filled MtcCombiControler. The format helpers read the rob edge records and
 * cur_einfo to set allowances, mark which contour segments carry edge material, and classify
 * FORMAT contours by where they start and end on the dol by sir rectangle. ProcessFormEdges then
 * adds a correction contour, saw cut or hole where a contour end meets an edged side between
 * corners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cnc3D;
using AlsaZo;
using VelraLin;
using System.Windows.Forms;

namespace Cnc3D
{
	public partial class Mtc
	{
        /// <summary>
        /// Returns without change when no dowel machine is named, when MtcCombiControler is null or
        /// has no holes, or when no settings entry's ToString equals that name. The target copy is
        /// created once through Clone and reused, so repeated calls keep appending to it.
        /// </summary>
        private void TransferHorHolesToCombiControlerDowels()
        {
            if (String.IsNullOrEmpty(CncSettings.CombiControlerDowels))
                return;
            if (MtcCombiControler == null || MtcCombiControler.pListHoles.Count == 0)
                return;
            CncSettingsBase CncSettingsDowels = MelbeMex.Global.CncSettingsList.Items.FirstOrDefault(cnc => cnc.ToString() == CncSettings.CombiControlerDowels);
            if (CncSettingsDowels == null)
                return;
            if (MtcCombiControlerDowels == null)
                MtcCombiControlerDowels = Clone(true, false);

            // Zero diameters are dropped so that unused rows in the settings tables can never
            // match a hole.
            List<Double> horDiameters = CncSettingsDowels.HorDiameters.Where(sd => sd.Dia != 0).Select(hd => hd.Dia).ToList();
            List<Double> verDiameters = CncSettingsDowels.VerDiameters.Where(sd => sd.Dia != 0).Select(hd => hd.Dia).ToList();

            // Matching uses exact equality of dia. For example, a horizontal hole of 8 moves only
            // if 8 appears in HorDiameters, and 8.0001 would stay behind.
            List<MtcHole> horHolesToTransfer = MtcCombiControler.pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal && horDiameters.Contains(h.dia)).ToList();
            List<MtcHole> verHolesToTransfer = MtcCombiControler.pListHoles.Where(h => h.type == MtcHoleTypes.Vertical && verDiameters.Contains(h.dia)).ToList();

            MtcCombiControlerDowels.pListHoles.AddRange(horHolesToTransfer);
            MtcCombiControlerDowels.pListHoles.AddRange(verHolesToTransfer);
            // Except builds new lists, so pListHoles is reassigned rather than edited in place.
            MtcCombiControler.pListHoles = MtcCombiControler.pListHoles.Except(horHolesToTransfer).ToList();
            MtcCombiControler.pListHoles = MtcCombiControler.pListHoles.Except(verHolesToTransfer).ToList();
        }

        /// <summary>
        /// Moves vertical holes whose dir.z is positive, and nuts and contours on Sides.BOT, from
        /// this object to MtcCombiControler. It creates that copy first when it is missing. Each
        /// group is appended to the copy and then removed here, so no object stays in both lists.
        /// </summary>
        private void TransferBottomObjectsToCombiControler()
        {
            if (MtcCombiControler == null)
                MtcCombiControler = Clone(true, false);


            List<MtcHole> mtcHolesBot = pListHoles.Where(h => h.type == MtcHoleTypes.Vertical && h.dir.z > 0).ToList();
            MtcCombiControler.pListHoles.AddRange(mtcHolesBot);
            pListHoles = pListHoles.Except(mtcHolesBot).ToList();

            List<MtcZaga> mtcNutBot = pListNut.Where(n => n.Side == Sides.BOT).ToList();
            MtcCombiControler.pListNut.AddRange(mtcNutBot);
            pListNut = pListNut.Except(mtcNutBot).ToList();

            List<MtcKontura> mtkKonturaBot = pListKontura.Where(k => k.Side == Sides.BOT).ToList();
            MtcCombiControler.pListKontura.AddRange(mtkKonturaBot);
            pListKontura = pListKontura.Except(mtkKonturaBot).ToList();
        }

		/// <summary>
		/// Each edge record with a non-empty mat selects the horizontal holes of one direction:
		/// rob.rl goes with XP, rob.rd with XM, rob.rs with YP and rob.rz with YM. When nothing
		/// matches, the method returns before creating MtcCombiControler and before setting
		/// CncListAddOn. This leaves any earlier add-on value untouched.
		/// </summary>
		private void TransferHorHolesAfterEdgeToCombiControler(String cncListAddOn)
		{
			var horHolesToTransfer = new List<MtcHole>();
			if (!String.IsNullOrEmpty(rob.rl.mat))
			{
				horHolesToTransfer.AddRange(pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal && h.hor_dir == HorDirs.XP).ToList());
			}
			if (!String.IsNullOrEmpty(rob.rd.mat))
			{
				horHolesToTransfer.AddRange(pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal && h.hor_dir == HorDirs.XM).ToList());
			}
			if (!String.IsNullOrEmpty(rob.rs.mat))
			{
				horHolesToTransfer.AddRange(pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal && h.hor_dir == HorDirs.YP).ToList());
			}
			if (!String.IsNullOrEmpty(rob.rz.mat))
			{
				horHolesToTransfer.AddRange(pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal && h.hor_dir == HorDirs.YM).ToList());
			}
			if (horHolesToTransfer.Count == 0)
				return;
		    if (MtcCombiControler == null)
		        MtcCombiControler = Clone(true, false);
			MtcCombiControler.pListHoles.AddRange(horHolesToTransfer);
			pListHoles = pListHoles.Except(horHolesToTransfer).ToList();
			MtcCombiControler.CncListAddOn = cncListAddOn;
		}

		/// <summary>
		/// Sets an automatic format allowance on every side whose edge thickness is zero, using the
		/// global FormatAfterEdgesOvermeasure value.
		/// </summary>
		internal void AddFormatNadmere()
		{
			var FormatAfterEdgesOvermeasure = MelbeMex.Global.SettingsData.FormatAfterEdgesOvermeasure;
			// The reset runs before the early return, so panels without holes or nuts that are not
			// MDF end up with all automatic allowances cleared.
			cur_einfo.ResetAutoNadmera();
			if (this.pListHoles.Count == 0 && this.pListNut.Count == 0 && !cur_einfo.Mat1key.Contains("MDF"))
				return;
			// For example, with EFthk = 0 and EBthk = 0.8, only AutoOD_WF gets the overmeasure and
			// AutoOD_WB stays at its reset value.
			if (this.cur_einfo.EFthk == 0)
				cur_einfo.AutoOD_WF = FormatAfterEdgesOvermeasure;
			if (this.cur_einfo.EBthk == 0)
				cur_einfo.AutoOD_WB = FormatAfterEdgesOvermeasure;
			if (this.cur_einfo.ELthk == 0)
				cur_einfo.AutoOD_LL = FormatAfterEdgesOvermeasure;
			if (this.cur_einfo.ERthk == 0)
				cur_einfo.AutoOD_LR = FormatAfterEdgesOvermeasure;
			// Called last so that the four allowances just set are passed on together.
			cur_einfo.ExChangeInfo();
		}

		/// <summary>
		/// Warns about horizontal holes shallower than 5 whose position lies inside the panel along
		/// their own axis rather than on its boundary. It can show up to four message boxes, one
		/// for each direction that has such a hole.
		/// </summary>
		private void CheckHoles()
		{
			List<MtcHole> lstHor = pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal).ToList();
			if (lstHor.Count == 0)
				return;

			List<MtcHole> list;
			// For example, an XP hole with xm = 32 and dep = 3 triggers the warning, while one at
			// xm = 0, or with dep = 5, does not.
			list = lstHor.Where(h => h.hor_dir == HorDirs.XP && h.xm > 0 && h.dep < 5).ToList();
			if (list.Count > 0)
				MessageBox.Show("Preveri morebitno sekanje izvrtin na elementu " + cur_einfo.PosKey + "-" + cur_einfo.id + " : " + cur_einfo.ElemDesc);

			// For XM and YM holes the boundary is the far side, so the tests compare against dol
			// and sir instead of 0.
			list = lstHor.Where(h => h.hor_dir == HorDirs.XM && h.xm < dol && h.dep < 5).ToList();
			if (list.Count > 0)
				MessageBox.Show("Preveri morebitno sekanje izvrtin na elementu " + cur_einfo.PosKey + "-" + cur_einfo.id + " : " + cur_einfo.ElemDesc);

			list = lstHor.Where(h => h.hor_dir == HorDirs.YP && h.ym > 0 && h.dep < 5).ToList();
			if (list.Count > 0)
				MessageBox.Show("Preveri morebitno sekanje izvrtin na elementu " + cur_einfo.PosKey + "-" + cur_einfo.id + " : " + cur_einfo.ElemDesc);

			list = lstHor.Where(h => h.hor_dir == HorDirs.YM && h.ym < sir && h.dep < 5).ToList();
			if (list.Count > 0)
				MessageBox.Show("Preveri morebitno sekanje izvrtin na elementu " + cur_einfo.PosKey + "-" + cur_einfo.id + " : " + cur_einfo.ElemDesc);
		}

		/// <summary>
		/// Recomputes HasEdgeMat for every segment of FORMAT and OpenPocket contours. A segment is
		/// flagged only when GetOuterSegmentType places it on an outer side whose cur_einfo edge
		/// material is non-empty, so inner segments always end up false.
		/// </summary>
		private void SetEdgeMatFlagsToKontura()
		{
			foreach (var kontura in pListKontura.Where(k => k.Type == KonturaTypes.FORMAT || k.Type == KonturaTypes.OpenPocket).ToList())
			{
				foreach (var kd in kontura.Items)
				{
					var side = kd.GetOuterSegmentType(dol, sir);
					kd.HasEdgeMat = ((side == OuterSegmentTypes.EdgeFront && !string.IsNullOrEmpty(cur_einfo.EFmat)) ||
						(side == OuterSegmentTypes.EdgeBack && !string.IsNullOrEmpty(cur_einfo.EBmat)) ||
						(side == OuterSegmentTypes.EdgeLeft && !string.IsNullOrEmpty(cur_einfo.ELmat)) ||
						(side == OuterSegmentTypes.EdgeRight && !string.IsNullOrEmpty(cur_einfo.ERmat)));
				}
			}
		}

        /// <summary>
        /// Trims the first FORMAT contour and reprocesses its edges, unless the panel is surfaced
        /// with automatic surfaced formatting, or it has no FORMAT contour.
        /// </summary>
        private void PrepareFormatKontura()
		{
			if (IsSurfaced && this.AutoFormattingSurfaced)
                return;
            MtcKontura mtcKonturaForm = this.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
            if (mtcKonturaForm == null)
                return;

			// Nesting, or a combi-controller copy with a positive allowance sum, turns both
			// removal flags off. After that, only CncSettings.FormattingNoCut can still start the
			// trimming.
			if (Nesting || (State == Mtc.States.CombiControler && (this.nadmera_L + this.nadmera_D + this.nadmera_S + this.nadmera_Z > 0)))
            {
                this.FormattingRemoveOuter = false;
                this.FormattingAutoRemoveOuter = false;
            }
            
            if (this.FormattingRemoveOuter || CncSettings.FormattingNoCut || this.FormattingAutoRemoveOuter)
            {
                mtcKonturaForm.RemoveOuterAndCutItems(this.pListKontura, this, this.FormattingAutoRemoveOuter);
                // When the trimming leaves the contour empty, there is nothing for
                // ProcessFormEdges to inspect, so it is skipped.
                if (mtcKonturaForm.Count == 0)
                    return;
				ProcessFormEdges();
            }
		}

		/// <summary>
		/// Sets FormCuttingType and the start and end edge flags of each FORMAT contour from the
		/// exact coordinates of its first and last points against 0, dol and sir. Contours that are
		/// a single non-line segment are skipped.
		/// </summary>
		private void MarkFormCuttingTypes()
		{
			List<MtcKontura> outerKonturas = pListKontura.Where(k => k.Type == KonturaTypes.FORMAT).ToList();

			foreach (var kontura in outerKonturas)
			{
				if (kontura.Count != 1 || kontura.First().type == MegaType.LINE)
				{
                // These tests use exact equality, so a point at x = 0.001 is not on the x = 0
                // side. The if-chain below takes the first test that holds. With dol = 600 and sir
                // = 400, a contour from (0,100) to (50,0) is onLeftSide.
                bool onLeftSide = kontura.First().x1 == 0.0 && kontura.First().y1 > 0.0 && kontura.First().y1 < this.sir && kontura.Last().y2 == 0.0 && kontura.Last().x2 > 0.0 && kontura.Last().x2 < this.dol;
                bool onFrontSide = kontura.First().y1 == 0.0 && kontura.First().x1 > 0.0 && kontura.First().x1 < this.dol && kontura.Last().x2 == this.dol && kontura.Last().y2 > 0.0 && kontura.Last().y2 < this.sir;
				bool onRightSide = kontura.First().x1 == this.dol && kontura.First().y1 > 0.0 && kontura.First().y1 < this.sir && kontura.Last().y2 == this.sir && kontura.Last().x2 > 0.0 && kontura.Last().x2 < this.dol;
				bool onBackSide = kontura.First().y1 == this.sir && kontura.First().x1 > 0.0 && kontura.First().x1 < this.dol && kontura.Last().x2 == 0.0 && kontura.Last().y2 > 0.0 && kontura.Last().y2 < this.sir;
				// The GolaC tests need the first and last segments to start on the same side,
				// which describes a notch that leaves and returns to one side.
				bool onFrontSideGolaC = kontura.First().y1 == 0.0 && kontura.First().x1 > 0.0 && kontura.First().x1 < this.dol && kontura.Last().y1 == 0.0 && kontura.Last().x1 > 0.0 && kontura.Last().x2 < this.dol;
				bool onLeftSideGolaC = kontura.First().x1 == 0.0 && kontura.First().y1 > 0.0 && kontura.First().y1 < this.sir && kontura.Last().x1 == 0.0 && kontura.Last().y1 > 0.0 && kontura.Last().y2 < this.sir;
				bool onBackSideGolaC = kontura.First().y1 == this.sir && kontura.First().x1 > 0.0 && kontura.First().x1 < this.dol && kontura.Last().y1 == this.sir && kontura.Last().x1 > 0.0 && kontura.Last().x2 < this.dol;
				bool onRightSideGolaC = kontura.First().x1 == this.dol && kontura.First().y1 > 0.0 && kontura.First().y1 < this.sir && kontura.Last().x1 == this.dol && kontura.Last().y1 > 0.0 && kontura.Last().y2 < this.sir;
				// The inLineWith tests accept only one LINE segment that touches a corner or spans
				// between two sides, so they are checked only after the multi-side cases above.
				bool inLineWithLeftSide2 = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 > 0.0 && kontura.First().y1 == this.sir && kontura.Last().y2 == 0.0 && kontura.Last().x2 == 0.0;
				bool inLineWithLeftSide3 = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 == 0.0 && kontura.First().y1 == this.sir && kontura.Last().y2 == 0.0 && kontura.Last().x2 > 0.0;
				bool inLineWithRightSide2 = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 < this.dol && kontura.First().y1 == 0.0 && kontura.Last().y2 == this.sir && kontura.Last().x2 == this.dol;
				bool inLineWithRightSide3 = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 == this.dol && kontura.First().y1 == 0.0 && kontura.Last().y2 == this.sir && kontura.Last().x2 < this.dol;
				bool inLineWithFrontSide = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 == 0.0 && kontura.First().y1 > 0.0 && kontura.Last().y2 == 0.0 && kontura.Last().x2 == this.dol;
				bool inLineWithFrontSide2 = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 == 0.0 && kontura.First().y1 == 0.0 && kontura.Last().x2 == this.dol && kontura.Last().y2 > 0.0;
				bool inLineWithBackSide = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 == this.dol && kontura.First().y1 < this.sir && kontura.Last().y2 == this.sir && kontura.Last().x2 == 0.0;
				bool inLineWithBackSide2 = kontura.Count == 1 && kontura.First().type == MegaType.LINE && kontura.First().x1 == this.dol && kontura.First().y1 == this.sir && kontura.Last().y2 < this.sir && kontura.Last().x2 == 0.0;
				if (onLeftSide)
				{
					// A single segment across the corner is a plain cut, while several segments
					// form an L-shaped recess.
					if (kontura.Count == 1)
						kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_FrontLeft;
					else
						kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_L_FrontLeft;
					// The start lies on x = 0 and the end on y = 0, so the flags follow whether
					// rob.rl and rob.rs have a positive deb, matching the side pairing that
					// ProcessFormEdges uses.
					kontura.StartPointWithEdge = rob.rl.deb > 0;
					kontura.EndPointWithEdge = rob.rs.deb > 0;
				}
				else if (onFrontSide)
				{
					if (kontura.Count == 1)
						kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_FrontRight;
					else
						kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_L_FrontRight;
					kontura.StartPointWithEdge = rob.rs.deb > 0;
					kontura.EndPointWithEdge = rob.rd.deb > 0;
				}
				else if (onRightSide)
				{
					if (kontura.Count == 1)
						kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_BackRight;
					else
						kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_L_BackRight;
					kontura.StartPointWithEdge = rob.rd.deb > 0;
					kontura.EndPointWithEdge = rob.rz.deb > 0;
				}
				else if (onBackSide)
				{
					if (kontura.Count == 1)
						kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_BackLeft;
					else
						kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_L_BackLeft;
					kontura.StartPointWithEdge = rob.rz.deb > 0;
					kontura.EndPointWithEdge = rob.rl.deb > 0;
				}
				else if (onFrontSideGolaC)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_C_front;
					// Both ends lie on one side, so both flags take that side's deb test.
					kontura.StartPointWithEdge = kontura.EndPointWithEdge = rob.rs.deb > 0;
				}
				else if (onLeftSideGolaC)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_C_left;
					kontura.StartPointWithEdge = kontura.EndPointWithEdge = rob.rl.deb > 0;
				}
				else if (onBackSideGolaC)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_C_back;
					kontura.StartPointWithEdge = kontura.EndPointWithEdge = rob.rz.deb > 0;
				}
				else if (onRightSideGolaC)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Gola_C_right;
					kontura.StartPointWithEdge = kontura.EndPointWithEdge = rob.rd.deb > 0;
				}
				else if (inLineWithLeftSide2)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Left;
					// The start is on y = sir, so a start short of dol takes rob.rz. A start at or
					// past dol takes rob.rd, which goes with x = dol.
					if (kontura.First().x1 < this.dol)
						kontura.StartPointWithEdge = rob.rz.deb > 0;
					else
						kontura.StartPointWithEdge = rob.rd.deb > 0;
					kontura.EndPointWithEdge = rob.rs.deb > 0;
				}
				else if (inLineWithLeftSide3)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Left;
					kontura.StartPointWithEdge = rob.rz.deb > 0;
					if (kontura.Last().x2 < this.dol)
						kontura.EndPointWithEdge = rob.rs.deb > 0;
					else
						kontura.EndPointWithEdge = rob.rd.deb > 0;
				}
				else if (inLineWithRightSide2)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Right;
					// A start at the x = 0 corner takes rob.rl, and any other start takes rob.rs,
					// which goes with y = 0.
					if (kontura.First().x1 == 0.0)
						kontura.StartPointWithEdge = rob.rl.deb > 0;
					else
						kontura.StartPointWithEdge = rob.rs.deb > 0;
					kontura.EndPointWithEdge = rob.rz.deb > 0;
				}
				else if (inLineWithRightSide3)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Right;
					kontura.StartPointWithEdge = rob.rs.deb > 0;
					if (kontura.Last().x2 == 0.0)
						kontura.EndPointWithEdge = rob.rl.deb > 0;
					else
						kontura.EndPointWithEdge = rob.rz.deb > 0;
				}
				else if (inLineWithFrontSide)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Front;
					// This branch tests the last segment's y1, which for a single segment is the
					// start point.
					if (kontura.Last().y1 == this.sir)
						kontura.StartPointWithEdge = rob.rz.deb > 0;
					else
						kontura.StartPointWithEdge = rob.rl.deb > 0;
					kontura.EndPointWithEdge = rob.rd.deb > 0;
				}
				else if (inLineWithFrontSide2)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Front;
					kontura.StartPointWithEdge = rob.rl.deb > 0;
					if (kontura.Last().y2 == this.sir)
						kontura.EndPointWithEdge = rob.rz.deb > 0;
					else
						kontura.EndPointWithEdge = rob.rd.deb > 0;
				}
				else if (inLineWithBackSide)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Back;
					if (kontura.First().y1 == 0.0)
						kontura.StartPointWithEdge = rob.rs.deb > 0;
					else
						kontura.StartPointWithEdge = rob.rd.deb > 0;
					kontura.EndPointWithEdge = rob.rl.deb > 0;
				}
				else if (inLineWithBackSide2)
				{
					kontura.FormCuttingType = KonturaFormCuttingTypes.Cut_Back;
					kontura.StartPointWithEdge = rob.rd.deb > 0;
					// An end at y = 0 takes rob.rs, and any other end takes rob.rl.
					if (kontura.Last().y2 == 0.0)
						kontura.EndPointWithEdge = rob.rs.deb > 0;
					else
						kontura.EndPointWithEdge = rob.rl.deb > 0;
				}
				}
			}
		}

		/// <summary>
		/// Looks at FORMAT contours with at least two segments, and flags an end that lies strictly
		/// between the corners of a side whose edge record has a positive deb. The configured
		/// GolaCuttingCorrectionMode then adds the matching correction. withoutEdges = true skips
		/// every correction.
		/// </summary>
		private void ProcessFormEdges(bool withoutEdges = false)
		{
			List<MtcKontura> formKonturas = pListKontura.Where(k => k.Type == KonturaTypes.FORMAT).ToList();
			foreach (var kontura in formKonturas)
			{
				var mixPoint1 = false;
				var mixPoint2 = false;
				if (kontura.Count >= 2)
				{
					// mixPoint1 uses the first segment's start. For example, with dol = 600,
					// kontura[0] starting at (200,0) and rob.rs.deb > 0 sets it, while a start at
					// (0,0) does not.
					if (kontura[0].y1 == 0 && rob.rs.deb > 0 && kontura[0].x1 != 0 && kontura[0].x1 != this.dol)
						mixPoint1 = true;
					if (kontura[0].y1 == this.sir && rob.rz.deb > 0 && kontura[0].x1 != 0 && kontura[0].x1 != this.dol)
						mixPoint1 = true;
					if (kontura[0].x1 == 0 && rob.rl.deb > 0 && kontura[0].y1 != 0 && kontura[0].y1 != this.sir)
						mixPoint1 = true;
					if (kontura[0].x1 == this.dol && rob.rd.deb > 0 && kontura[0].y1 != 0 && kontura[0].y1 != this.sir)
						mixPoint1 = true;

					// The end-point side tests and range checks use the last segment's end.
					if (kontura.Last().y2 == 0 && rob.rs.deb > 0 && kontura.Last().x2 != 0 && kontura.Last().x2 != this.dol)
						mixPoint2 = true;
					if (kontura.Last().y2 == this.sir && rob.rz.deb > 0 && kontura.Last().x2 != 0 && kontura.Last().x2 != this.dol)
						mixPoint2 = true;
					if (kontura.Last().x2 == 0 && rob.rl.deb > 0 && kontura.Last().y2 != 0 && kontura.Last().y2 != this.sir)
						mixPoint2 = true;
					if (kontura.Last().x2 == this.dol && rob.rd.deb > 0 && kontura.Last().y2 != 0 && kontura.Last().y2 != this.sir)
						mixPoint2 = true;

					if (mixPoint1 || mixPoint2)
					{//pri puscanju v dve smeri naredi se na povratku tehnoloska gola s frezanjem
						// This excludes only the case where the start is mixed and the end is not,
						// so nothing is added for it.
						if (!mixPoint1 || mixPoint2)
						{
                            // A null parameter is turned into an empty string, so the == "" tests
                            // below can decide about defaults.
                            if (CncSettings.GolaCuttingCorrectionModePar == null)
                                CncSettings.GolaCuttingCorrectionModePar = "";
							switch (CncSettings.GolaCuttingCorrectionMode)
							{
								case GolaCuttingCorrectionModes.RouterLR: //za povratek gremo na zacetnu tocko z robnim orodjem
									// These returns leave the whole method, so the remaining
									// FORMAT contours in the loop are not processed either.
									if ((String.IsNullOrEmpty(CncSettings.FormattingToolCW)))
										return;
									if (CncSettings.FormattingToolCCW == CncSettings.FormattingToolCW)
										return; //orodje tipa R
									// When only the end is mixed, the contour itself is reversed
									// and given the CW router, so cutting starts from the mixed
									// point.
									if (!mixPoint1 && mixPoint2 && !withoutEdges)
									{
										kontura.Reverse();
										kontura.Tool = CncSettings.GetRouter(CncSettings.FormattingToolCW, cur_einfo.Mat1key, 25, deb, RouterDirections.Left, false);
									}
									else if (mixPoint1 && mixPoint2 && !withoutEdges)
									{
										// When both ends are mixed, a reversed copy is added
										// instead. It is cut back to its first segment and
										// shortened by half its length, for example a 200-long
										// segment becomes 100, and it is inserted just before the
										// original so it runs first.
										var r = new MtcKontura();
										r.CopyData(kontura);
										r.Type = KonturaTypes.FORMAT_CORRECTION;
										r.Reverse();
										r.Tool = CncSettings.GetRouter(CncSettings.FormattingToolCW, cur_einfo.Mat1key, 25, deb, RouterDirections.Left, false);
										while (r.Count > 1)
											r.RemoveAt(r.Count - 1);
										r.Items[0].ExtendEnd(-r.Items[0].GetLength() / 2);
										this.pListKontura.Insert(this.pListKontura.IndexOf(kontura), r);
									}
									break;
								case GolaCuttingCorrectionModes.Saw:
									if(mixPoint2 && !withoutEdges)
									{
										double liftUpPointModePar1 = 0;
										double liftUpPointModePar2 = 0;
										// The default is written back into CncSettings, so later
										// contours and calls see "50;16" as the configured value.
										if (CncSettings.GolaCuttingCorrectionModePar == "")
											CncSettings.GolaCuttingCorrectionModePar = "50;16";
										var liftUpPointModeParts = CncSettings.GolaCuttingCorrectionModePar.Split(';');
										if (liftUpPointModeParts.Length >= 1)
											liftUpPointModePar1 = MtConvert.StrToFloatCC(liftUpPointModeParts[0]);
										if (liftUpPointModeParts.Length >= 2)
											liftUpPointModePar2 = MtConvert.StrToFloatCC(liftUpPointModeParts[1]);
										var zagaData = kontura.Last().Clone();
										var length = zagaData.GetLength();
										// With the default 50;16 and a last segment 300 long,
										// ExtendStart gets -284 and ExtendEnd gets 50.
										zagaData.ExtendStart(-length + liftUpPointModePar2); //konec zage je enak, ostane zacetek
										zagaData.ExtendEnd(liftUpPointModePar1); //poljubni odmiki izven gabarita
										var zaga = new MtcZaga(this.deb);
										// The saw runs from the extended end back toward the
										// start, so its points are swapped from the segment's.
										zaga.PntStart = zagaData.PntEnd.Clone();
										zaga.PntEnd = zagaData.PntStart.Clone();
										zaga.ClosedStart = true;
										zaga.ClosedEnd = true;
										zaga.Corr = ToolCorrection.Left;
										// The depth is 5 more than the panel's deb.
										zaga.Dep = this.deb + 5;
										this.pListNut.Add(zaga);
									}
									break;
								case GolaCuttingCorrectionModes.Hole:
									if (mixPoint2 && !withoutEdges)
									{
										double liftUpPointModePar1 = 0;
										string toolName = "";
										// This mode has no default, so a missing parameter stops
										// the method with a message and no hole is added.
										if (CncSettings.GolaCuttingCorrectionModePar == "")
										{
											MessageBox.Show("GolaCuttingCorrectionModePar - tool not defined!");
											return;
										}
										var liftUpPointModeParts = CncSettings.GolaCuttingCorrectionModePar.Split(';');
										if (liftUpPointModeParts.Length >= 1)
											liftUpPointModePar1 = MtConvert.StrToFloatCC(liftUpPointModeParts[0]);
										if (liftUpPointModeParts.Length >= 2)
											toolName = liftUpPointModeParts[1];
										var zagaData = kontura.Last().Clone();
										var hole = new MtcHole(this.dol, this.sir, this.deb);
										hole.CorrHole = true;
										// The centre lies half the diameter to the clockwise side
										// of the last segment's end. For example, a parameter of
										// 10 places it 5 away from the end point.
										hole.PntCenter = zagaData.PntEnd + liftUpPointModePar1 / 2 * (zagaData.Dir).PerpendicularCW();
										hole.dia = liftUpPointModePar1;
										hole.dep = this.deb + CncSettings.Drills.GetPenDep(liftUpPointModePar1);
										hole.Tool = toolName;
										hole.SetVerModus();
										// The hole is inserted at index 0, so it comes before
										// every existing hole in pListHoles.
										this.pListHoles.Insert(0, hole);
 									}
									break;
							}
						}
					}
				}
			}

		}
	}
}
