/*
 * Models one straight cut between a start and an end point that share a single height, with width,
 * depth, side and open or closed ends, and turns it into machining paths. Callers first move the
 * ends with ExtendStart/ExtendEnd, LimitStart/LimitEnd or ProcessStartEnd. They then either split
 * the cut into saw passes with MultiplyZaga or convert it to router contours with FalzToKontura or
 * NutToKontura. DirLen and DirWid are recomputed from the current points on each read, so moving a
 * point or changing Corr changes them. Several methods read global options from Cnc.Settings.
 */
using System.Linq;
using ElvoRix;
using AlsaZo;
using VelraLin;

namespace Cnc3D
{
	public class MtcZaga
	{
		public const double NutDefLen = 61;
		public const double NutDefWid = 40;

		public AlsaZo.CMegaRect rect;
		#region Varibles
		public double xs;
		public double ys;

		public double xe;
		public double ye;

		/// <summary>
		/// One height shared by both ends, so assigning either PntStart or PntEnd overwrites it.
		/// </summary>
		public double z;

		public double Wid; // sirina zage

		public double Dep; // dubina zage

		/// <summary>
		/// OPEN_FALZ makes ExtendStart and ExtendEnd move one unit less; the constructor defaults
		/// to NUT.
		/// </summary>
		public ZagaTypes Type;

		public Sides Side;

		/// <summary>
		/// Closed ends are shortened or kept by the limit and extension methods, while open ends
		/// are lengthened by NutFalzExtension; Reverse swaps the two flags.
		/// </summary>
		public bool ClosedStart;
		public bool ClosedEnd;

		#endregion
		/// <summary>
		/// Holds the point as it was just before the most recent ExtendStart, so after two
		/// extensions it is the point before the second one; AddClosedNutPocket places its pockets
		/// from these.
		/// </summary>
		AlsaZo.CPoint3D origPntStart; // originalna tocka, uporabljena pri reverse metodi
		AlsaZo.CPoint3D origPntEnd; // originalna tocka, uporabljena pri reverse metodi

		public AlsaZo.CPoint3D PntStart
		{
			get
			{
				// A new point is built on each read, so changing the returned object leaves the
				// cut unchanged; assign the property to move an end.
				return new AlsaZo.CPoint3D(xs, ys, z);
			}
			set
			{
				xs = value.x;
				ys = value.y;
				z = value.z;
			}
		}

		/// <summary>
		/// koncna tocka zage.
		/// </summary>
		public AlsaZo.CPoint3D PntEnd
		{
			get
			{
				return new AlsaZo.CPoint3D(xe, ye, z);
			}
			set
			{
				xe = value.x;
				ye = value.y;
				z = value.z;
			}
		}

		/// <summary>
		/// smerni vektor zage v smeri dolzine.
		/// </summary>
		public AlsaZo.CVector3D DirLen
		{
			get
			{
				return ((PntEnd - PntStart).CreateUnitVector());
			}
		}

		/// <summary>
		/// Set from the constructor argument and used in NutToKontura as the reference for top-side
		/// contours, whose Z becomes deb - Dep.
		/// </summary>
		private double deb;

		/// <summary>
		/// dolzina zage.
		/// </summary>
		public double Len
		{
			get
			{
				// Both points share z, so this is the length in the XY plane.
				return PntStart.DistanceToPoint(PntEnd);
			}
		}

		/// <summary>
		/// smerni vektor zage v smeri sirine.
		/// </summary>
		public AlsaZo.CVector3D DirWid
		{
			get
			{
				// With Left the width direction is DirLen rotated counterclockwise; Right and No
				// both give the clockwise rotation.
				if (Corr == ToolCorrection.Left)
					return DirLen.PerpendicularCCW();
				else
					return DirLen.PerpendicularCW();
			}
		}

		public double AngC
		{
			get
			{
				// Radians, as AddClosedNutPocket converts it with RadToDeg and the routing checks
				// compare it with multiples of PI.
				return (DirLen.AngleOfVector_XY());
			}
		}

		#region Parametri izdelave

		public ToolCorrection Corr { get; set; }

		#endregion

		/// <summary>
		/// Leaves both points at zero; type and side default to NUT and TOP.
		/// </summary>
		public MtcZaga(double thk)
		{
			rect = new AlsaZo.CMegaRect();

			deb = thk;

			Type = ZagaTypes.NUT;
			Side = Sides.TOP;
		}

		/// <summary>
		/// Points and rect are cloned, but the two original-point references are shared with the
		/// source; the methods here replace rather than modify those objects.
		/// </summary>
		public MtcZaga(MtcZaga zaga)
		{
			rect = zaga.rect.Clone();
			PntStart = zaga.PntStart.Clone();
			PntEnd = zaga.PntEnd.Clone();
			Wid = zaga.Wid;
			Dep = zaga.Dep;
			Corr = zaga.Corr;
			Type = zaga.Type;
			Side = zaga.Side;
			ClosedStart = zaga.ClosedStart;
			ClosedEnd = zaga.ClosedEnd;
			deb = zaga.deb;
			origPntStart = zaga.origPntStart;
			origPntEnd = zaga.origPntEnd;

		}

		public override string ToString()
		{
			return "Start: " + PntStart.ToString() + "  End: " + PntEnd.ToString();
		}

		internal MtcZaga Clone()
		{
			return new MtcZaga(this);
		}

		/// <summary>
		/// Exact comparisons pick the saw: equal y gives the x saw, chosen by y, width and type;
		/// equal x gives the y saw; anything else gives the C saw. A zero-length cut takes the x
		/// branch.
		/// </summary>
		public Saw GetSawTool(CncSettingsBase cncSettings)
		{
			Saw tool = null;
			// xsaw
			if (ys == ye)
			{
				tool = cncSettings.Saws.GetXsaw(ys, Wid, Type);
			}
			// ysaw
			else if (xs == xe)
			{
				tool = cncSettings.Saws.GetYsaw();
			}
			// csaw
			else
			{
				tool = cncSettings.Saws.GetCsaw();
			}

			// When the chosen saw comes back with an undefined type, the C saw is used instead.
			if (tool.Type == SawTypes.Undefined)
				tool = cncSettings.Saws.GetCsaw();

			return tool;
		}

		/// <summary>
		/// vedno pogledamo, če je trenutni smer na x in y-osi ista => če pa ni, pa je različna.
		/// </summary>
		/// <param name="pCurrZaga"></param>
		/// <returns>Vrne rezultat kodo 0: Ni potrebna menjava orode, saj je smer rezanja ista. </returns>
		/// <returns>Vrne rezultat kodo 1: Menjava orode je potrebna, saj je smer rezanja različna. </returns>
		public int GetRes(MtcZaga pCurrZaga)
		{
			// vedno pogledamo, če je trenutni smer na x in y-osi ista => če pa ni, pa je različna
			if (pCurrZaga.ys == pCurrZaga.ye && ys == ye) return 0;
			// Gives 0 only when both cuts are horizontal or both are vertical. Two diagonal cuts
			// give 1, even if they are parallel.
			if (pCurrZaga.xs == pCurrZaga.xe && xs == xe) return 0;
			return 1;
		}

		/// <summary>
		/// Exact equality on the XY coordinates, width, depth and side only; z, Type, Corr and the
		/// closed flags are ignored.
		/// </summary>
		public bool CompareWith(MtcZaga pZaga)
		{
			if (xs != pZaga.xs)
				return false;

			if (ys != pZaga.ys)
				return false;

			if (xe != pZaga.xe)
				return false;

			if (ye != pZaga.ye)
				return false;

			if (Wid != pZaga.Wid)
				return false;

			if (Dep != pZaga.Dep)
				return false;

			if (Side != pZaga.Side)
				return false;

			return true;
		}

		public void TurnSide()
		{
			// Any side other than BOT becomes BOT.
			if (Side == Sides.BOT)
				Side = Sides.TOP;
			else
				Side = Sides.BOT;
		}

		/// <summary>
		/// Metoda ki zrcali zago (to se uporabi se za pohitritev rezanja).
		/// </summary>
		public void Reverse()
		{
			// The original points are captured on the first call so they can be swapped along with
			// the current ones.
			if (origPntStart == null)
				origPntStart = PntStart.Clone();
			if (origPntEnd == null)
				origPntEnd = PntEnd.Clone();

			AlsaZo.CPoint3D tmp = PntStart.Clone();
			PntStart = PntEnd.Clone();
			PntEnd = tmp;

			tmp = origPntStart.Clone();
			origPntStart = origPntEnd.Clone();
			origPntEnd = tmp;

			VelraLin.Utils2.Swap(ref ClosedEnd, ref ClosedStart);

			// Reversing DirLen while swapping Left and Right leaves DirWid pointing the same way,
			// so the cut keeps its material side; with No, DirWid flips.
			switch (Corr)
			{
				case ToolCorrection.No:
					{
						break;
					}
				case ToolCorrection.Left:
					{
						Corr = ToolCorrection.Right;
						break;
					}
				case ToolCorrection.Right:
					{
						Corr = ToolCorrection.Left;
						break;
					}
			}
		}

		public void ExtendStart(double dist)
		{
			// Example: dist 5 extends by 4, and dist -3 shortens by 4.
			if (Type == ZagaTypes.OPEN_FALZ)
				dist--;
			origPntStart = PntStart.Clone();
			// DirLen is taken before the start moves; a positive dist lengthens the cut backwards
			// and a negative one shortens it.
			PntStart += -dist * DirLen;
		}

		public void ExtendEnd(double dist)
		{
			if (Type == ZagaTypes.OPEN_FALZ)
				dist--;
			origPntEnd = PntEnd.Clone();
			PntEnd += dist * DirLen;
		}

		/// <summary>
		/// Closed ends are pulled in by the tool geometry and open ends pushed out by
		/// NutFalzExtension.
		/// </summary>
		public void ProcessStartEnd(double toolDia)
		{
			if (ClosedStart)
				LimitStart(toolDia);
			else
				ExtendStart(Cnc.Settings.NutFalzExtension);
			if (ClosedEnd)
				LimitEnd(toolDia);
			else
				ExtendEnd(Cnc.Settings.NutFalzExtension);
		}

		public void LimitStart(double toolDia)
		{
			// Outside SawMode nothing changes.
			if(Cnc.Settings.SawMode)
			{
				double limitDist = 0;
				double toolRad = toolDia / 2;
				if (ClosedStart || Cnc.Settings.IsNesting)
				{
					// A blade of radius r cut to depth d leaves a chord half-length of sqrt(2dr -
					// d²) on the surface. Example: toolDia 200 and Dep 10 give sqrt(2000 - 100) ≈
					// 43.6. At a depth of r or more, the full radius is used.
					if (Dep < toolRad)
						limitDist = System.Math.Sqrt((2 * Dep * toolRad) - (Dep * Dep));
					else
						limitDist = toolRad;

					// The negative distance shortens the cut; on OPEN_FALZ it shortens by one more
					// unit.
					ExtendStart(-limitDist);
				}
			}
		}

		public void LimitEnd(double toolDia)
		{
			// Same rule as LimitStart, applied to the end point.
			if (Cnc.Settings.SawMode)
			{
				double limitDist = 0;
				double toolRad = toolDia / 2;
				if (ClosedEnd || Cnc.Settings.IsNesting)
				{
					if (Dep < toolRad)
						limitDist = System.Math.Sqrt((2 * Dep * toolRad) - (Dep * Dep));
					else
						limitDist = toolRad;

					ExtendEnd(-limitDist);
				}
			}
		}

		/// <summary>
		/// Metoda ki glede na sirino orodja zago oplejse v zage manjše sirine, ki jih obdelamo ob enkratnem prehodu.
		/// </summary>
		/// <param name="cutThk"></param>
		/// <returns></returns>
		public System.Collections.Generic.List<MtcZaga> MultiplyZaga(double cutThk)
		{
			MtcZaga zagaClone;
			System.Collections.Generic.List<MtcZaga> resultSet = new System.Collections.Generic.List<MtcZaga>();

			// Returns the object itself, not a copy, when one pass is enough or cutThk is zero.
			if (Wid <= cutThk || cutThk == 0)
			{
				resultSet.Add(this);
				return resultSet;
			}

			// IEEERemainder rounds the quotient to the nearest integer, so the remainder can be
			// negative. Examples: 30/10 gives 0, so 3 cuts; 25/10 gives 5, so 3 cuts; 35/10 gives
			// -5, so 4 cuts.
			double div = System.Math.Round(System.Math.IEEERemainder(Wid, cutThk), 5);
			int fullCuts;
			if (div == 0)
				fullCuts = (int)(Wid / cutThk);
			else
				fullCuts = (int)(Wid / cutThk) + 1;

			// The first pass is an unchanged copy with the full width.
			zagaClone = Clone();
			resultSet.Add(zagaClone);

			// The second pass sits Wid away along DirWid. Its correction is flipped, so its own
			// DirWid points back toward the first pass.
			zagaClone = Clone();
			zagaClone.Wid = cutThk;
			zagaClone.PntStart = PntStart + Wid * DirWid;
			zagaClone.PntEnd = PntEnd + Wid * DirWid;
			if (zagaClone.Corr == ToolCorrection.Left)
			{
				zagaClone.Corr = ToolCorrection.Right;
			}
			else if(zagaClone.Corr == ToolCorrection.Right)
			{
				zagaClone.Corr = ToolCorrection.Left;
			}
			resultSet.Add(zagaClone);

			if (fullCuts > 2)
			{
				// Example: Wid 30 and cutThk 10 leave 10, so one centred pass at 15 with no
				// correction finishes the width, and this returns after three passes.
				double remainder = Wid - 2 * cutThk;
				if (remainder <= cutThk)
				{
					zagaClone = Clone();
					zagaClone.Wid = cutThk;
					zagaClone.PntStart = PntStart + Wid / 2 * DirWid;
					zagaClone.PntEnd = PntEnd + Wid / 2 * DirWid;
					zagaClone.Corr = ToolCorrection.No;
					if (Cnc.Settings.SawAlternateDir)
						zagaClone.Reverse();
					resultSet.Add(zagaClone);

					return resultSet;
				}

				// Each further pass is copied from the previous one and stepped back by cutThk
				// along this cut's DirWid. Example: Wid 35 and cutThk 10 give passes at 25 and 15.
				// Copying from the reversed previous pass makes the directions alternate.
				for (int cnt = 3; cnt <= fullCuts; cnt++)
				{
					zagaClone = zagaClone.Clone();
					zagaClone.PntStart = zagaClone.PntStart + (-cutThk * DirWid);
					zagaClone.PntEnd = zagaClone.PntEnd + (-cutThk * DirWid);
					if (Cnc.Settings.SawAlternateDir)
						zagaClone.Reverse();
					resultSet.Add(zagaClone);
				}
			}

			return resultSet;
		}

		/// <summary>
		/// Returns null unless edge correction is on, nesting is off and the outer edge is removed.
		/// </summary>
		private MtcKontura AddFalzRoutingCorrection(Router falzTool, CncRobovi robovi)
		{
			if (!Cnc.Settings.FalzOpenEdgeCorrection)
				return null;
			if (Cnc.Settings.IsNesting)
				return null;

			if (!Cnc.Settings.FormattingRemoveOuter)
				return null;

			// Applies only to an open end running along an axis: angle PI checks rl, 0 checks rd,
			// -PI/2 checks rs and PI/2 checks rz.
			if ((!ClosedEnd &&
				((Compare.IsEqual(DirLen.AngleOfVector_XY(), System.Math.PI) && robovi.rl.deb > 0)
				|| (Compare.IsEqual(DirLen.AngleOfVector_XY(), 0) && robovi.rd.deb > 0)
				|| (Compare.IsEqual(DirLen.AngleOfVector_XY(), -System.Math.PI / 2) && robovi.rs.deb > 0)
				|| (Compare.IsEqual(DirLen.AngleOfVector_XY(), System.Math.PI / 2) && robovi.rz.deb > 0))))
			{
				double xExt = falzTool.Dia;
				var zagaClone = Clone();
				// The point lies r/√2 past the end and r/√2 across it. Example: Dia 20 gives about
				// 7.07. The clone keeps this cut unmoved.
				zagaClone.ExtendEnd(xExt / 2 / System.Math.Sqrt(2));
				var pnt = zagaClone.PntEnd + DirWid * (xExt / 2 / System.Math.Sqrt(2));

				var linKont = new MtcKontura();
				linKont.Side = Side;
				linKont.Dir = (Side == Sides.TOP) ? new AlsaZo.CVector3D(0, 0, 1) : new AlsaZo.CVector3D(0, 0, -1);
				linKont.Type = KonturaTypes.None;
				linKont.Tool = falzTool;
				linKont.Corr = ToolCorrection.No;
				// A zero-length line, which makes the contour a single plunge point for the tool.
				linKont.AddLine(pnt, pnt);

				return linKont;
			}

			return null;
		}

		private System.Collections.Generic.List<MtcKontura> AddNutRoutingCorrection(Router nutTool, CncRobovi robovi)
		{
			var falzTool = nutTool;

			System.Collections.Generic.List<MtcKontura> retVal = new System.Collections.Generic.List<MtcKontura>();

			if (!Cnc.Settings.FalzOpenEdgeCorrection)
				return retVal;
			if (Cnc.Settings.IsNesting)
				return retVal;

			if (!Cnc.Settings.FormattingRemoveOuter)
				return retVal;

			// Only the PI direction is handled here, for both the end check and the start check
			// below.
			if ((!ClosedEnd && Compare.IsEqual(DirLen.AngleOfVector_XY(), System.Math.PI) && robovi.rl.deb > 0))
			{
				double xExt = falzTool.Dia;
				var zagaClone = Clone();
				zagaClone.ExtendEnd(xExt / 2 / System.Math.Sqrt(2));
				var pnt = zagaClone.PntEnd + DirWid * (xExt / 2 / System.Math.Sqrt(2));

				var linKont = new MtcKontura();
				linKont.Side = Side;
				linKont.Dir = (Side == Sides.TOP) ? new AlsaZo.CVector3D(0, 0, 1) : new AlsaZo.CVector3D(0, 0, -1);
				linKont.Type = KonturaTypes.None;
				linKont.Tool = falzTool;
				linKont.Corr = ToolCorrection.No;
				linKont.AddLine(pnt, pnt);
				retVal.Add(linKont);
			}

			if (!ClosedStart && Compare.IsEqual(DirLen.AngleOfVector_XY(), System.Math.PI) && robovi.rd.deb > 0)
			{
				double xExt = falzTool.Dia;
				var zagaClone = Clone();
				zagaClone.ExtendStart(xExt / 2 / System.Math.Sqrt(2));
				// The start point is placed at the far edge, Wid across, then moved back r/√2
				// toward the near edge.
				var pnt = zagaClone.PntStart + DirWid * Wid;
				pnt += DirWid * (-xExt / 2 / System.Math.Sqrt(2));

				var linKont = new MtcKontura();
				linKont.Side = Side;
				linKont.Dir = (Side == Sides.TOP) ? new AlsaZo.CVector3D(0, 0, 1) : new AlsaZo.CVector3D(0, 0, -1);
				linKont.Type = KonturaTypes.None;
				linKont.Tool = falzTool;
				linKont.Corr = ToolCorrection.No;
				linKont.AddLine(pnt, pnt);
				retVal.Add(linKont);
			}

			return retVal;
		}

		public System.Collections.Generic.List<MtcKontura> FalzToKontura(Router falzTool, CncRobovi robovi, bool nesting)
		{
			System.Collections.Generic.List<MtcKontura> resultList = new System.Collections.Generic.List<MtcKontura>();

			// Computed before the ends are extended, so it uses the unextended geometry.
			var routingKonturaForFalz = AddFalzRoutingCorrection(falzTool, robovi);
			if (routingKonturaForFalz != null)
				resultList.Add(routingKonturaForFalz);

			if (!ClosedStart)
				ExtendStart(Cnc.Settings.NutFalzExtension);
			if (!ClosedEnd)
				ExtendEnd(Cnc.Settings.NutFalzExtension);

			// In nesting, a groove wider than the tool is permanently turned into a closed NUT on
			// this object and handed to NutToKontura.
			if (nesting && Wid > falzTool.Dia)
			{
				//pretvorimo v utor

				Type = ZagaTypes.NUT;
				ClosedStart = true;
				ClosedEnd = true;

				resultList.AddRange(NutToKontura(falzTool, robovi, true));
				return resultList;
			}

			// Example: Wid 30 and Dia 20 give ceil(30 / 19) = 2 passes, with the extra pass offset
			// by 15.
			double cuts = 1;
			if (falzTool.Dia > 0)
				if (Wid > falzTool.Dia)
					cuts = System.Math.Ceiling(Wid / (0.95 * falzTool.Dia));

			var kont = new MtcKontura();
			kont.Side = Side;
			kont.Dir = (Side == Sides.TOP) ? new AlsaZo.CVector3D(0, 0, 1) : new AlsaZo.CVector3D(0, 0, -1);
			kont.Type = KonturaTypes.BRAZDA;
			kont.Tool = falzTool;
			kont.Corr = Corr;
			kont.AddLine(PntStart, PntEnd);

			resultList.Add(kont);
			// Offsets go in front of the base line, so the base line stays last. Odd offsets are
			// reversed to alternate direction. If a correction contour is present, it stays first.
			for (int i = 1; i < cuts; i++)
			{
				MtcKontura konturaParalenal = kont.GetOffsetKontura((Wid / cuts) * i);
				if (i % 2 != 0)
					konturaParalenal.Reverse();

				if (resultList.Count > 1)
					resultList.Insert(1, konturaParalenal);
				else
					resultList.Insert(0, konturaParalenal);
			}

			bool isRover = Cnc.Settings is CncSettingsRoverXnc || Cnc.Settings is CncSettingsRover410 || Cnc.Settings is CncSettingsMasterwood;

			foreach (MtcKontura konturaItem in resultList)
			{
				EntryArc entry = new EntryArc();
				// The lead uses the larger of Wid and the tool radius, plus FalzLeadInDist.
				// Example: Wid 10 and Dia 30 give 15 + FalzLeadInDist.
				double dist = (Wid < (falzTool.Dia / 2) ? falzTool.Dia / 2 : Wid) + Cnc.Settings.FalzLeadInDist;
				entry.SetPerpendicularLinearEntry(dist);

				// The last contour gets leads only on a closed end or on the listed machine
				// settings; the others always get them.
				if (ClosedStart || isRover || (konturaItem != resultList.Last()))
					konturaItem.AddLeadIn(entry);

				if (ClosedEnd || isRover || (konturaItem != resultList.Last()))
					konturaItem.AddLeadOut(entry);

				// This also reverses the correction contour, and it flips the already reversed
				// offsets back.
				if (Cnc.Settings.FalzReverseDir)
					konturaItem.Reverse();
			}

			return resultList;
		}

		public System.Collections.Generic.List<MtcKontura> NutToKontura(Router nutTool, CncRobovi robovi, bool nesting)
		{
			System.Collections.Generic.List<MtcKontura> resultList = new System.Collections.Generic.List<MtcKontura>();

			double dia = nutTool.Dia;
			double dist = dia / 2;

			// A groove narrower than the tool yields an empty list.
			if (Wid < dist * 2)
			{
				if (!Mtc.NoErrorMessage)
					System.Windows.Forms.MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Message.BigTool", "Rezkar je prevelik za izdelavo utora!"));

				return resultList;
			}

			var routingListKontur = AddNutRoutingCorrection(nutTool, robovi);
			// The correction points are computed before extension and kept only outside nesting.
			if (!nesting)
				resultList.AddRange(routingListKontur);

			if (Cnc.Settings.ClosedNutExtension)
			{
				if (ClosedStart)
					ExtendStart(dist);
				if (ClosedEnd)
					ExtendEnd(dist);
			}

			if (!ClosedStart)
				ExtendStart(Cnc.Settings.NutFalzExtension);
			if (!ClosedEnd)
				ExtendEnd(Cnc.Settings.NutFalzExtension);

			var kont = new MtcKontura();
			resultList.Add(kont);

			if (nesting)
				kont.Type = KonturaTypes.POCKET;
			else
				kont.Type = KonturaTypes.UTOR;

			kont.Side = Side;

			kont.Dir = (Side == Sides.TOP) ? new AlsaZo.CVector3D(0, 0, 1) : new AlsaZo.CVector3D(0, 0, -1);

			// An exact match of width and diameter needs one centre line, no rectangle.
			if (Wid == 2 * dist)
			{
				kont.AddLine(PntStart, PntEnd);

				kont.SetAllZ(Side == Sides.TOP ? deb - Dep : Dep);
				kont.Tool = nutTool;
				kont.Corr = ToolCorrection.Right;
				return resultList;
			}

			// ps2 and pe1 form the base edge; ps1 and pe2 lie Wid across along DirWid.
			double dist2 = Wid;
			AlsaZo.CPoint3D ps1 = PntStart + dist2 * DirWid;
			AlsaZo.CPoint3D ps2 = PntStart;
			AlsaZo.CPoint3D pe1 = PntEnd;
			AlsaZo.CPoint3D pe2 = PntEnd + dist2 * DirWid;

			// Closed on both ends, or nesting, gives a full loop. An open start leaves out the
			// start side, an open end leaves out the end side, and with both ends open the start
			// branch is taken.
			if ((ClosedStart && ClosedEnd) || nesting)
			{
				kont.AddLine(pe2, ps1);
				kont.AddLine(ps1, ps2);
				kont.AddLine(ps2, pe1);
				kont.AddLine(pe1, pe2);
				kont.Corr = ToolCorrection.Right;
			}
			else if (!ClosedStart)
			{
				kont.AddLine(ps2, pe1);
				kont.AddLine(pe1, pe2);
				kont.AddLine(pe2, ps1);
				kont.Corr = ToolCorrection.Right;
			}
			else if (!ClosedEnd)
			{
				kont.AddLine(pe2, ps1);
				kont.AddLine(ps1, ps2);
				kont.AddLine(ps2, pe1);
				kont.Corr = ToolCorrection.Right;
			}

			if (Side == Sides.TOP)
				kont.SetAllZ(deb - Dep);
			else
				kont.SetAllZ(Dep);

			kont.Side = Side;
			kont.Tool = nutTool;

			return resultList;
		}

		internal bool AddClosedNutPocket(System.Collections.Generic.List<MtcKontura> pListKontura, bool convertToLines = false)
		{
			// Returns false when the option is off, both ends are open, or the pocket tool is
			// wider than the groove.
			if (!Cnc.Settings.ClosedNutPocket)
				return false;

			if ((!ClosedStart) && (!ClosedEnd))
				return false;

			double len = 60;
			double wid = Wid;

			var router = Cnc.Settings.Routers[Cnc.Settings.ClosedNutPocketTool];
			double toolDia = router.Dia;

			if (toolDia > wid)
				return false;

			// With the extension off, the 60-long pocket ends flush with the original end.
			// Otherwise it reaches half the tool diameter past it; example: Dia 10 puts its centre
			// 25 inside.
			if (Cnc.Settings.ClosedNutPocketExtension == false)
				toolDia = 0;

			if (ClosedStart)
			{
				// Without an earlier extension the current end is used.
				if (origPntStart == null)
					origPntStart = PntStart;
				var vec = origPntStart.ToVector3D();
				vec += (len / 2 - toolDia / 2) * DirLen;
				vec += wid / 2 * DirWid;

				pListKontura.Add(MtcKontura.CreateRectantangularPocket(vec.ToPoint3D(), len, wid, 0, Dep, AngC.RadToDeg(), router));

				if(convertToLines)
					pListKontura.Last().PocketToLines();
			}

			if (ClosedEnd)
			{
				if (origPntEnd == null)
					origPntEnd = PntEnd;
				var vec = origPntEnd.ToVector3D();
				vec -= (len / 2 - toolDia / 2) * DirLen;
				vec += wid / 2 * DirWid;

				pListKontura.Add(MtcKontura.CreateRectantangularPocket(vec.ToPoint3D(), len, wid, 0, Dep, AngC.RadToDeg(), router));

				if(convertToLines)
					pListKontura.Last().PocketToLines();
			}

			return true;
		}

		public void CentralizeCorrection(double sawThk)
		{
			if (Corr == ToolCorrection.No)
				return;

			var dirWid = DirWid.Clone();
			// Example: sawThk 4 moves both points 2 along the width direction taken while Corr is
			// still set.
			var off = 0.5f * sawThk;
			PntStart += off * dirWid;
			PntEnd += off * dirWid;
			Corr = ToolCorrection.No;
		}

		internal void Offset(double off)
		{
			// The direction, and therefore the sign of the shift, follows Corr through DirWid.
			PntStart += off * DirWid;
			PntEnd += off * DirWid;
		}
	}
}
