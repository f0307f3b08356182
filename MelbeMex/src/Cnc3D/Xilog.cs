/*
 * Builds a Xilog-style CNC program as text lines for the panel held in an Mtc object, writes it to
 * a file and can run an external converter on that file. WriteCode calls SaveCode once per side.
 * SaveCode clears the shared pCode buffer, writes the header and start sub-programs, then
 * formatting contours, sub-programs, saw cuts, holes, grooves and the remaining contours, then end
 * sub-programs and an optional park move. Each Write* method walks one Mtc list, emits lines
 * through the Add* helpers and removes each item it handles through a Delete*(ref i) call.
 * currPlane and D are state shared across these calls and are reset at the start of SaveCode.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using AlsaZo;
using MelbeMex;
using VelraLin;

namespace Cnc3D
{
	public class Xilog
	{
		/// <summary>
		/// Separator placed between the fields of every emitted line.
		/// </summary>
		private const string SEP = " ";
		// <summary>definicija workplanes</summary>
		private enum WorkPlanes { Top = 1, Right = 2, Left = 3, Front = 4, Back = 5, Bottom = 6 }
		// <summary>definicija lead in/out</summary>
		private enum LeadInOutTypes { None = 0, Linear = 1, Radial = 2, LinearDescending = 3, RadialDescending = 4 }
		/// <summary>
		/// Cast with "as"; the constructor reads Type straight away, so settings of another type
		/// make construction throw a NullReferenceException.
		/// </summary>
		private CncSettingsXilog cncSettings;

		private Mtc pMtc;

		/// <summary>
		/// Output buffer: every Add* helper appends one line, and SaveCode writes the whole list to
		/// disk.
		/// </summary>
		private List<string> pCode;
		/// <summary>
		/// Set by WriteHeader when the field starts with 'D'; AddPark reads it to pick how the park
		/// X is computed.
		/// </summary>
		private bool D;
		/// <summary>
		/// Last workplane written as an F line; SelectWorkplane compares against it so that a
		/// repeated plane emits nothing.
		/// </summary>
		private WorkPlanes currPlane;
		/// <summary>
		/// Either "" for TRIA or "=" otherwise; only some keywords use it, while others write "="
		/// literally whatever the machine type.
		/// </summary>
		private string EQUAL;

		/// <summary>
		/// Win32 call that writes the 8.3 form of a path into the builder and returns its length,
		/// or 0 on failure.
		/// </summary>
		[DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern int GetShortPathName(string longPath, StringBuilder shortPath, int bufSize);

		/// <summary>
		/// AutoMitter is switched off on the settings object itself, not on a copy, whenever the
		/// 5-axis module is not registered, so anything else holding these settings sees the change
		/// too.
		/// </summary>
		public Xilog(Mtc pMtcData)
		{
			pMtc = pMtcData;
			cncSettings = pMtcData.CncSettings as CncSettingsXilog;
			pCode = new List<string>();
			EQUAL = cncSettings.Type == XilogTypes.TRIA ? "" : "="; // EQUAL ne za TRIO

			if (cncSettings.AutoMitter && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
				cncSettings.AutoMitter = false;
		}

		/// <summary>
		/// Emits every S or XS entry from cnc_data whose Place matches place case-insensitively
		/// ("s" at start, "e" at end) as command, processed parameters, then ";" and the comment.
		/// On the second side of a double-sided panel nothing is emitted, so these lines appear
		/// only in the first file.
		/// </summary>
		private void AddSubPrograms(string place)
		{
			if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2) return;

			foreach (EinfoCncSetting setting in pMtc.cnc_data)
			{
				string cmd = setting.Command;
				if (cmd == "S" || cmd == "XS")
				{
					if (place.ToUpper() == setting.Place.ToUpper())
					{
						cmd = cmd + " " + pMtc.ProcessSubProgramVariables(setting.Parameters);
						cmd = cmd + " ;" + setting.Comment;
						pCode.Add(cmd);
					}

				}
			}
		}

		/// <summary>
		/// Applies the narrow-panel rule: when MaxIL is positive and panel width sir is at most
		/// MaxIL, a zero ILoffsetY remaps the field (A to I, AD to IL, D to L, DA to LI) and a
		/// nonzero one keeps the field and returns the offset through offsetY. Example: MaxIL 600,
		/// sir 500, ILoffsetY 0, field "AD" gives "IL". Other fields, or wider panels, come back
		/// unchanged and leave offsetY alone.
		/// </summary>
		private string GetField(string currField, ref double offsetY)
		{
			string field = currField;

			if (cncSettings.MaxIL > 0.0 && pMtc.sir <= cncSettings.MaxIL)
			{
				if (cncSettings.ILoffsetY == 0.0)
				{
					if (currField == "A") field = "I";
					else if (currField == "AD") field = "IL";
					else if (currField == "D") field = "L";
					else if (currField == "DA") field = "LI";
				}
				else
				{
					offsetY = cncSettings.ILoffsetY;
				}
			}

			return field;
		}



		/// <summary>
		/// An empty field defaults to "A". When length dol reaches MaxHalfTable, a single-letter
		/// field A or D is extended to AD or DA; two-letter fields stay as they are. Example:
		/// MaxHalfTable 1500, dol 1800, field "D" becomes "DA" and D is set. The field is then
		/// passed through GetField and written by AddHeader.
		/// </summary>
		private void WriteHeader()
		{
			if (string.IsNullOrEmpty(pMtc.field))
				pMtc.field = "A";

			bool pogoj1 = false;
			double offsetY = 0.0;
			double tableWidth = cncSettings.MaxHalfTable;

			if (pMtc.dol >= tableWidth)
				pogoj1 = true;

			
			// zamenjaj stranice
			if (pogoj1)
			{
				if (pMtc.field == "A")
					pMtc.field += "D";
				else if (pMtc.field == "D")
					pMtc.field += "A";
			}

			if (pMtc.field.Length > 0 && pMtc.field[0] == 'D') D = true;

			string fld = GetField(pMtc.field, ref offsetY);

			AddHeader(fld, offsetY);
		}

		/// <summary>
		/// Maps the drilling mode to the letter used both for the tool lookup and for N= in a BO
		/// line: L penetrated, S countersink, P for anything else.
		/// </summary>
		private string GetVerModus(VerModes modus)
		{
			if (modus == VerModes.Penetrated) return "L";
			if (modus == VerModes.Countersink) return "S";
			return "P";
		}

		/// <summary>
		/// Holes whose direction has z equal to 1 are skipped and stay in the list; every other
		/// hole is written and then removed. A vertical hole with a matching tool in the drill
		/// table is written as B lines, otherwise as one BO macro line that carries the repeat
		/// count and spacing.
		/// </summary>
		private void WriteHoles()
		{
			for (int i = 0; i < pMtc.pListHoles.Count; i++)
			{
				MtcHole actHole = pMtc.pListHoles[i];
				if (actHole.dir.z != 1) // delete straight vdrills
				{
					if (actHole.type == MtcHoleTypes.Vertical)
					{
						// vertikalne navrtine
						double currX = actHole.xm;
						double currY = ProcessY(actHole.ym);
						double currZ = actHole.zm;
						double dx = actHole.dx;
						// With the Y reference at the rear the Y spacing is negated, matching the
						// mirrored Y from ProcessY.
						double dy = cncSettings.YrefRear ? -actHole.dy : actHole.dy;
						double dep = ProcessZ(actHole.dep);
						int rep = actHole.rep;
						string mode = GetVerModus(actHole.ver_modus);

						string toolNr;
						string tool;

						toolNr = cncSettings.Drills.GetToolNr(actHole.dia, mode);
						SelectWorkplane(WorkPlanes.Top);
						if (String.IsNullOrWhiteSpace(toolNr))
						{
							AddHoleBO(currX, currY, dep, actHole.dia, actHole.rep, dx, dy, mode);
						}
						else
						{
							// GetNoTools gives how many holes one plunge drills, so reps counts
							// the full plunges and rem the holes left over. Example: rep 5 with 2
							// tools gives reps 2 and rem 1, so two B lines each advance 2*dx and
							// 2*dy, then a partial tool set drills the last hole.
							toolNr = DrillTable.GetChosenTools(toolNr, actHole.dx, actHole.dy);
							int toolsNo = DrillTable.GetNoTools(toolNr);
							int reps = rep / toolsNo;
							int rem = rep - reps * toolsNo;

							// The comma-separated tool list goes into the T field separated by
							// spaces.
							tool = toolNr.Replace(",", " ");

							for (int k = 0; k < reps; k++)
							{
								AddHoleB(currX, currY, dep, tool);
								currX = currX + toolsNo * dx;
								currY = currY + toolsNo * dy;
							}

							if (rem > 0)
							{
								toolNr = DrillTable.GetPartialTool(toolNr, rem);
								tool = toolNr.Replace(",", " ");
								AddHoleB(currX, currY, dep, tool);
							}
						}
					}
					else if (actHole.type == MtcHoleTypes.Horizontal)
					{
						double currX = actHole.xm;
						double currY = ProcessY(actHole.ym);
						// Kept as object so that it can hold the text "DZ/2"; AddHoleB and
						// AddHoleBO format doubles and print any other value with ToString.
						object currZ = actHole.zm;
						double dx = actHole.dx;
						double dy = cncSettings.YrefRear ? -actHole.dy : actHole.dy;
						double dep = actHole.dep;
						int rep = actHole.rep;
						string tool;

						// Horizontal tools are looked up by diameter and by the direction name
						// instead of a drilling mode.
						tool = cncSettings.Drills.GetToolNr(actHole.dia, actHole.hor_dir.ToString());

						// Only an exact match with half the thickness becomes the symbolic "DZ/2",
						// leaving the value to the machine's own DZ.
						if (actHole.zm == pMtc.deb / 2.0) currZ = "DZ/2";


						if (String.IsNullOrWhiteSpace(tool))
						{
							// Direction selects the face: XP Left, XM Right, YP Front, YM Back. X
							// faces are given (Z, Y) as plane coordinates and Y faces (X, Z).
							if (actHole.hor_dir == HorDirs.XP)
							{
								SelectWorkplane(WorkPlanes.Left);
								AddHoleBO(currZ, currY, dep, actHole.dia, rep, dx, dy, "P");
							}
							else if (actHole.hor_dir == HorDirs.XM)
							{
								SelectWorkplane(WorkPlanes.Right);
								AddHoleBO(currZ, currY, dep, actHole.dia, rep, dx, dy, "P");
							}
							else if (actHole.hor_dir == HorDirs.YP)
							{
								SelectWorkplane(WorkPlanes.Front);
								AddHoleBO(currX, currZ, dep, actHole.dia, rep, dx, dy, "P");
							}
							else if (actHole.hor_dir == HorDirs.YM)
							{
								SelectWorkplane(WorkPlanes.Back);
								AddHoleBO(currX, currZ, dep, actHole.dia, rep, dx, dy, "P");
							}
						}
						else
						{
							// One B line per repetition; after each line currX advances by dx and
							// currY by dy.
							if (actHole.hor_dir == HorDirs.XP)
							{
								SelectWorkplane(WorkPlanes.Left);
								for (int k = 0; k < rep; k++)
								{
									AddHoleB(currZ, currY, dep, tool);
									currX = currX + dx;
									currY = currY + dy;
								}
							}
							else if (actHole.hor_dir == HorDirs.XM)
							{
								SelectWorkplane(WorkPlanes.Right);

								for (int k = 0; k < rep; k++)
								{
									AddHoleB(currZ, currY, dep, tool);
									currX = currX + dx;
									currY = currY + dy;
								}
							}
							else if (actHole.hor_dir == HorDirs.YP)
							{
								SelectWorkplane(WorkPlanes.Front);

								for (int k = 0; k < rep; k++)
								{
									AddHoleB(currX, currZ, dep, tool);
									currX = currX + dx;
									currY = currY + dy;
								}
							}
							else if (actHole.hor_dir == HorDirs.YM)
							{
								SelectWorkplane(WorkPlanes.Back);

								for (int k = 0; k < rep; k++)
								{
									AddHoleB(currX, currZ, dep, tool);
									currX = currX + dx;
									currY = currY + dy;
								}
							}
						}
					}
					// DeleteHole gets the index by reference, because the loop continues from i
					// after the hole is removed.
					pMtc.DeleteHole(ref i);
				}
			}
		}
		/// <summary>
		/// G2 is clockwise and G3 counter-clockwise; the sign is "-" exactly when one of large-arc
		/// and clockwise holds, and AddArc prefixes it to the radius for non-TRIA machines.
		/// Example: a large clockwise arc gives G2 with no sign. Any other direction value falls
		/// back to G3 with no sign.
		/// </summary>
		private void GetArcModus(MtcKonturaData pData, out ArcModus modus)
		{
			if (!pData.ArcLarge && pData.ArcDir == ArcDirs.CCW)
			{
				modus.sign = "";
				modus.code = "G3";
			}
			else if (!pData.ArcLarge && pData.ArcDir == ArcDirs.CW)
			{
				modus.sign = "-";
				modus.code = "G2";
			}
			else if (pData.ArcLarge && pData.ArcDir == ArcDirs.CCW)
			{
				modus.sign = "-";
				modus.code = "G3";
			}
			else if (pData.ArcLarge && pData.ArcDir == ArcDirs.CW)
			{
				modus.sign = "";
				modus.code = "G2";
			}
			else
			{
				modus.sign = "";
				modus.code = "G3";
			}
		}

		/// <summary>
		/// Prepares a contour by type before it is written: start element, splitting, lead-in and
		/// lead-out and depth. Lead type numbers follow LeadInOutTypes: 1 linear, 2 radial, 3
		/// linear descending, 4 radial descending. A NoSteps of -1 leaves the contour untouched.
		/// </summary>
		private void ProcessKontura(MtcKontura pKontura)
		{
			if (pKontura.NoSteps == -1) return;

			switch (pKontura.Type)
			{
				// Cut-outs larger than MaximalCuttingAreaToClean are cut along their outline with
				// leads; smaller ones are milled out either as a circular cut or, after switching
				// the type, as a pocket.
				case KonturaTypes.IZREZ:
					if (pKontura.FormType != KonturaFormTypes.Circle)
					{
						pKontura.SetLargestItemFirst();
						pKontura.SplitItem();
					}

					if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
					{
						if (pKontura.FormType == KonturaFormTypes.Circle)
						{
							pKontura.SetAllZ(-cncSettings.CuttingDep);
							pKontura.ConvertToCircularCutting(true);


							pKontura.LeadOut = new LeadInOut();
							pKontura.LeadOut.Type = 2;
							pKontura.LeadOut.ArcRadius = 1.0;
						}
						else
						{
							EntryArc entry_arc = new EntryArc();
							// Entry arc radius is CuttingArcRad times the tool radius. Example:
							// CuttingArcRad 2 and a 12 mm tool give 12; the angle setting is
							// converted from degrees to radians.
							entry_arc.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 2.0;
							entry_arc.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
							entry_arc.preklop = cncSettings.CuttingOverlap;
							entry_arc.ravni = true;

							pKontura.AddLeadInOut(entry_arc);

							pKontura.LeadIn.Type = 4;
							pKontura.LeadIn.ArcRadius = 1.0; // MAGIC NUMBER !
							pKontura.SetAllZ(-cncSettings.CuttingDep);
						}
						
						// Dodajanje podstavkov
						if (cncSettings.CuttingAddBridges)
							pKontura.AddBridges(false);
					}
					else
					{
						// A small circle, with diameter at most twice the tool diameter, gets a
						// circular cut. Example: tool 10, diameter 18 gives a circular cut, while
						// diameter 25 becomes a pocket.
						if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= (2.0 * pKontura.Tool.Dia))
						{
							// A negative CuttingDep is replaced by a fixed depth of 2, so SetAllZ
							// receives -2.0.
							pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2.0 : -cncSettings.CuttingDep);
                            pKontura.ConvertToCircularCutting(true);
						}
						else
						{
							pKontura.Type = KonturaTypes.POCKET;
							pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2.0 : -cncSettings.CuttingDep);
							// Jumps into the POCKET handling with the type already changed, so the
							// contour is then treated exactly like a pocket.
							goto case KonturaTypes.POCKET;
						}
					}
					break;

				case KonturaTypes.POCKET:
					if (pKontura.FormType == KonturaFormTypes.Circle)
					{
						pKontura.ConvertToCircularPocketNew();
					}
					else
					{
						pKontura.SetLargestItemFirst();
						pKontura.SplitItem();

						pKontura.ConvertToPocket();
						
						pKontura.LeadIn.Type = 4;
						pKontura.LeadIn.ArcRadius = 1.0; // MAGIC NUMBER !
						pKontura.LeadOut = new LeadInOut();
						pKontura.LeadOut.Type = 2;
						pKontura.LeadOut.ArcRadius = 0.1;


					}
					break;

				case KonturaTypes.OpenPocket:
					pKontura.LeadIn.Type = 1;
					pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad;
					break;

				case KonturaTypes.FORMAT:
					// For TRIA AddLeadIn and AddLeadOut emit nothing, so the entry and exit have
					// to be added as real geometry here.
					if (cncSettings.Type == XilogTypes.TRIA)
					{
						// pri trii je potrebno zadati okrog trikotnika za vklop v material
						// zaradi tlaka zraka
						EntryArc entry_arc = new EntryArc();
						entry_arc.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 2.0;
						entry_arc.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
						entry_arc.preklop = cncSettings.FormattingOverlap;
						entry_arc.ravni = cncSettings.FormattingLinearLeadIn;
						pKontura.AddLeadInOut(entry_arc);
					}

					// The radial lead-in is still set, and for non-TRIA machines it becomes the
					// GIN line.
					pKontura.LeadIn.Type = 2;
					pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad;
					pKontura.SetAllZ(-cncSettings.FormattingDep);
					break;

				case KonturaTypes.FORMAT_CORRECTION:
					pKontura.LeadIn.Type = 1;
					pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad;
					pKontura.SetAllZ(-cncSettings.FormattingDep);
					break;

				// These types are written exactly as they arrive, without any preparation.
				case KonturaTypes.OpenPocketContour:
				case KonturaTypes.OpenPocketCorrection:
				case KonturaTypes.BRAZDA:
				case KonturaTypes.SIDE_NUT:
				case KonturaTypes.EDGE_ROUTING:
					break;

				case KonturaTypes.BRAZDA3:
					pKontura.LeadIn.Type = 1;
					pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad;
					break;
				case KonturaTypes.BRAZDA4:
					pKontura.SetLargestItemFirst();
					pKontura.SplitItem();

					pKontura.LeadIn.Type = 2;
					pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad;
					break;

				// Only a closed slot gets a linear descending lead-in with an overlap of 20; an
				// open slot is left as it is.
				case KonturaTypes.UTOR:
					if (pKontura.IsClosed())
					{
						pKontura.SetLargestItemFirst();
						pKontura.SplitItem();

						pKontura.LeadIn.Type = 3;
						pKontura.LeadIn.ArcRadius = 1.0; // MAGIC NUMBER !
						pKontura.LeadIn.Overlap = 20;
					}
					break;
			}
		}

		/// <summary>
		/// With formatiranje set, only contours that use the same tool key as the first FORMAT
		/// contour are written; without any FORMAT contour toolOpen stays "", so only contours
		/// whose key is empty pass. Bottom-side contours are always skipped and left in the list. A
		/// contour that is really a hole becomes one B line; others are prepared, multiplied and
		/// written as correction, lead-in, G0 start, one line per element and lead-out.
		/// </summary>
		private void WriteKontura(bool formatiranje)
		{
			MtcKontura kontura;
			MtcKonturaData data;
			string toolOpen = "";

			if (formatiranje)
			{
				MtcKontura kont = pMtc.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
				if (kont != null)
					toolOpen = kont.Tool.Key;

			}

			for (int i = 0; i < pMtc.pListKontura.Count; i++)
			{
				kontura = pMtc.pListKontura[i];

				if (formatiranje && kontura.Tool.Key != toolOpen)
					continue;

				if (kontura.Side == Sides.BOT) continue;


				if (kontura.IsHole())
				{
					MtcHole hole = kontura.ToHole();
					AddHoleB(hole.xm, ProcessY(hole.ym), ProcessZ(hole.dep), hole.Tool);
					pMtc.DeleteKontura(ref i);
				}
				else
				{

					ProcessKontura(kontura);
					kontura.SetNoSteps();
					// The returned contour replaces the local one and is the one that gets
					// written; the contour list is passed in alongside.
					kontura = kontura.Multiply(pMtc.pListKontura);

					// opracovanje obrisa
					SelectWorkplane(WorkPlanes.Top);
					// When all elements share one Z, G1 and arc lines omit Z and the depth comes
					// only from the G0 start.
					bool AllSameZ = kontura.IsAllSameZ();
					for (int j = 0; j < kontura.Count; j++)
					{
						data = kontura[j];
						if (j == 0)
						{
							AddCorrection(kontura.Corr, kontura.Offset);
							AddLeadIn(kontura.LeadIn);
							// The start depth is passed as deb - z1, and AddStart then applies the
							// Znegative sign rule.
							AddStart(data.x1, data.y1, pMtc.deb - data.z1, kontura.Tool);
						}
						if (data.type == MegaType.Line)
						{
							AddLine(data.x2, data.y2, data.z2, AllSameZ);
						}
						else if (data.type == MegaType.Arc)
						{
							AddArc(data, AllSameZ);
						}
						if (data == kontura.Last())
						{
							AddLeadOut(kontura.LeadOut);
						}
					}
					// Removing the written contour stops the later WriteKontura(false) pass from
					// writing it again.
					pMtc.DeleteKontura(ref i);
				}
			}

		}
		/// <summary>
		/// Runs only with AutoNutFalz. Each top-side groove picks a saw, adjusts its start and end
		/// for the saw diameter and is split into parallel passes by saw thickness. With
		/// SlotScoring above zero, a shallow pass at that depth comes before the first pass.
		/// Grooves on the bottom side are skipped and left in the list.
		/// </summary>
		private void WriteNut()
		{
			if (!cncSettings.AutoNutFalz) return;

			for (int i = 0; i < pMtc.pListNut.Count; i++)
			{
				MtcZaga zaga = pMtc.pListNut[i];
				if (zaga.Side == Sides.BOT) continue;

				// The Top plane is selected only when the item at index 0 is processed.
				if (i == 0) SelectWorkplane(WorkPlanes.Top);

				Saw saw = zaga.GetSawTool(pMtc.CncSettings);
				zaga.ProcessStartEnd(saw.Dia);

				List<MtcZaga> multipliedList = zaga.MultiplyZaga(saw.Thk);

				bool firstSlot = true;
				foreach (MtcZaga multipliedZaga in multipliedList)
				{
					AddCorrection(multipliedZaga.Corr);
					if (cncSettings.SlotScoring > 0.0)
					{
						if (firstSlot)
						{
							AddStart(multipliedZaga.xs, multipliedZaga.ys, cncSettings.SlotScoring, saw);
							AddLine(multipliedZaga.xe, multipliedZaga.ye, cncSettings.SlotScoring, true);
							firstSlot = false;
						}
					}
					AddStart(multipliedZaga.xs, multipliedZaga.ys, zaga.Dep, saw);
					AddLine(multipliedZaga.xe, multipliedZaga.ye, zaga.Dep, true);
				}
				// When a closed pocket is added to the contour list, WriteKontura(false) runs at
				// once and writes every remaining non-bottom contour, not only that pocket.
				if (zaga.AddClosedNutPocket(pMtc.pListKontura, true))
					WriteKontura(false);
				pMtc.DeleteNut(ref i);
			}
		}
		/// <summary>
		/// Writes one XS line for each entry whose direction z is not 1, with Y mirrored when
		/// YrefRear is set. Vertical entries get Z 0 and horizontal ones get zm. An entry of any
		/// other type writes no line but is still removed.
		/// </summary>
		private void WriteSubPrograms()
		{
			MtcHole actSub;
			double currY;

			for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
			{
				actSub = pMtc.pListSubPrograms[i];
				if (actSub.dir.z != 1) // delete straight vdrills
				{
					if (cncSettings.YrefRear) currY = pMtc.sir - actSub.ym;
					else currY = actSub.ym;

					switch (actSub.type)
					{
						case MtcHoleTypes.Vertical:
							AddSubProgram(VelraLin.MtConvert.FormatUni(actSub.xm),
											VelraLin.MtConvert.FormatUni(currY),
											VelraLin.MtConvert.FormatUni(0.0),
											actSub.sub_program, "");
							break;
						case MtcHoleTypes.Horizontal:
							AddSubProgram(VelraLin.MtConvert.FormatUni(actSub.xm),
											VelraLin.MtConvert.FormatUni(currY),
											VelraLin.MtConvert.FormatUni(actSub.zm),
											actSub.sub_program, "");
							break;
					}
					pMtc.DeleteSubProgram(ref i);
				}
			}
		}
		/// <summary>
		/// Writes straight saw cuts that have AngA 0, or every cut when AutoMitter is on; other
		/// cuts stay in the list. The Y value is always emitted as sir - y, whatever YrefRear says.
		/// Horizontal cuts are turned to run toward +X and vertical cuts toward -Y before any
		/// scoring reversal.
		/// </summary>
		private void WriteCut()
		{
			string xs, ys, xe, ye, zs, ze;
			Saw SawCrossCut = cncSettings.Saws.GetXsaw(0.0, 0.0, ZagaTypes.NUT);
			Saw SawCrossCut2 = cncSettings.Saws.GetXsaw(0.0, 0.0, ZagaTypes.NUT);
			string tool1 = SawCrossCut == null ? "" : SawCrossCut.Tool;
			string tool2 = SawCrossCut2 == null ? "" : SawCrossCut2.Tool;
			string tool = null;
			double v = 0;
			double v1 = SawCrossCut == null ? 0 : SawCrossCut.V;
			double v2 = SawCrossCut2 == null ? 0 : SawCrossCut2.V;

			MtcCut cut;
			double scoring = cncSettings.MitterScoring;

			for (int i = 0; i < pMtc.pListCut.Count; i++)
			{
				cut = pMtc.pListCut[i];

				if (i == 0) SelectWorkplane(WorkPlanes.Top);

				if (cut.AngA == 0 || cncSettings.AutoMitter)
				{
					if (cut.ys == cut.ye && cut.xe < cut.xs)
						cut.Reverse();
					else if (cut.xs == cut.xe && cut.ye > cut.ys)
						cut.Reverse();

					// With scoring the first pass runs reversed at the scoring depth; for non-TRIA
					// machines a second pass at full depth then follows in the normal direction.
					if (scoring > 0)
					{
						cut.Reverse();//isi se preko stika
						ze = MtConvert.FormatUni(scoring);
					}
					else
						ze = MtConvert.FormatUni(pMtc.deb - cut.z);

					xs = MtConvert.FormatUni(cut.xs);
					ys = MtConvert.FormatUni(pMtc.sir - cut.ys);
					xe = MtConvert.FormatUni(cut.xe);
					ye = MtConvert.FormatUni(pMtc.sir - cut.ye);

					// Compared after formatting, so Y values that format to the same text count as
					// a horizontal cut and get tool1.
					if (MtConvert.StrToFloatDef(ys, 0) == MtConvert.StrToFloatDef(ye, 0))
					{
						tool = tool1;
						v = v1;
					}
					else
					{
						tool = tool2;
						v = v2;
					}

					// The TRIA form has no "=" after C, V or T and writes only the first pass,
					// which is at scoring depth when scoring is on.
					if (cncSettings.Type == XilogTypes.TRIA)
					{
						pCode.Add("C" + ((int)cut.Corr).ToString());
						pCode.Add("G0 X=" + xs + " Y=" + ys + " Z=" + ze + " V" + MtConvert.FormatUni(v) + " T" + tool);
						pCode.Add("G1 X=" + xe + " Y=" + ye + " Z=" + ze + " V" + MtConvert.FormatUni(v));
					}
					else
					{
						string full = "";
						// V is left out when the saw speed is zero.
						if (v != 0)
							full = " V=" + MtConvert.FormatUni(v);
						pCode.Add("C=" + ((int)cut.Corr).ToString() + " S=0");
						pCode.Add("G0 X=" + xs + " Y=" + ys + " Z=" + ze + full + " T=" + tool);
						pCode.Add("G1 X=" + xe + " Y=" + ye + " Z=" + ze + full);

						if (scoring > 0)
						{
							cut.Reverse();//isi se preko stika
							xs = MtConvert.FormatUni(cut.xs);
							ys = MtConvert.FormatUni(pMtc.sir - cut.ys);
							xe = MtConvert.FormatUni(cut.xe);
							ye = MtConvert.FormatUni(pMtc.sir - cut.ye);
							ze = MtConvert.FormatUni(pMtc.deb - cut.z);

							pCode.Add("C=" + ((int)cut.Corr).ToString() + " S=0");
							pCode.Add("G0 X=" + xs + " Y=" + ys + " Z=" + ze + full + " T=" + tool);
							pCode.Add("G1 X=" + xe + " Y=" + ye + " Z=" + ze + full);
						}

					}

					pMtc.DeleteCut(ref i);
				}
			}
		}

		/// <summary>
		/// Output order is fixed: formatting contours first, then sub-programs, cuts, holes,
		/// grooves and every remaining contour. If writing fails, a message is shown and no
		/// conversion runs. Otherwise the converter for the machine type is started from
		/// PathConvertor, and its output is expected as a .pgm file beside the written file.
		/// </summary>
		private void SaveCode(string file_name)
		{
			string convParams = cncSettings.Parameters;

			// Per-file reset; because currPlane starts at Top, no F line is written until another
			// plane is chosen.
			currPlane = WorkPlanes.Top;
			D = false;

			pCode.Clear();
			WriteHeader();

			AddSubPrograms("s");

			SelectWorkplane(WorkPlanes.Top);

			WriteKontura(true);
			WriteSubPrograms();
			WriteCut();
			WriteHoles();
			WriteNut();
			WriteKontura(false);

			AddSubPrograms("e");

			if (cncSettings.Park) AddPark();
			try
			{
				File.WriteAllLines(file_name, pCode.ToArray());
			}
			catch
			{
				MessageBox.Show("Error writing file: " + file_name);
				return;
			}
			if (cncSettings.Convert)
			{
				string prog;
				if (cncSettings.Type == XilogTypes.TRIA)
				{
					prog = Path.Combine(cncSettings.PathConvertor, "cnv75new.exe");
				}
				else
				{
					prog = Path.Combine(cncSettings.PathConvertor, "winxiso.exe");
				}

				string arg;
				// Every type except XILOG_PLUS gets the short path, and GetShortPathName throws a
				// Win32Exception here if the call fails, which nothing in this method catches.
				if (cncSettings.Type != XilogTypes.XILOG_PLUS)
				{
					// Getting the short path name bypasses the issue where the user name or
					// any other directory in the path contains a non-MBCS character. The converter
					// seems to require a pure MBCS path and filename so that
					// it can then terminate its .\name.pgm file name.
					// THIS SHORT FILENAME RETURNS A MS-DOS 8+3 FILENAME (6 char prefix with ~ + 2 char suffix)
					string shortFilename = GetShortPathName(file_name);
					
					// overwrite the file_name with the new value (needed to keep the rest of the code the same)
					file_name = shortFilename;
					
				}
				if (cncSettings.Type == XilogTypes.TRIA)
				{
					arg =  file_name + " " + convParams;
				}
				else
				{
					if (cncSettings.NewXiso)
					{
						arg = file_name.DoubleQuoted() + " " + convParams;
					}
					else
					{
						// The converter that is not NewXiso is given the output .pgm name
						// explicitly with -o.
						arg = file_name + " " + convParams + " -o" + Path.ChangeExtension(file_name, ".pgm");
					}
				}

				if (File.Exists(prog))
				{
					ProcessStartInfo psi = new ProcessStartInfo();
					psi.FileName = prog;
					psi.Arguments = arg;
					psi.WindowStyle = ProcessWindowStyle.Hidden;

					Process process = null;
					process = Process.Start(psi);
					// Waits at most 15 seconds; if the converter is still running, the .pgm check
					// may fail and the file is not deleted.
					process.WaitForExit(15000);
					
					if (!File.Exists(Path.ChangeExtension(file_name, ".pgm")))
					{
						// The message shows the path with its extension stripped.
						MessageBox.Show("Error in file: " + Path.ChangeExtension(file_name, ""));
					}

					// Only the .xxl source is deleted, after the .pgm check and once the converter has
					// finished; with a short path, file_name here is the short form of the same file.
					if (cncSettings.DeleteXXL && process.HasExited) File.Delete(file_name);
				}
				else
				{
					MessageBox.Show("File " + prog + " not found!");
				}

			}

		}
		/// <summary>
		/// The first file is always written. For a double-sided panel the panel is turned, oversize
		/// is reset, it is mirrored if the cnc data asks for it and the field is read again before
		/// the second file. Items consumed by the first SaveCode are already gone from the lists,
		/// so the second file is built from what was left. The generated names are recorded at the
		/// end.
		/// </summary>
		public void WriteCode()
		{
            string fileName = pMtc.GetFullCncFileName(1, ".xxl");
			SaveCode(fileName);

			if (pMtc.SidesCount == MtcSides.DoubleSided)
			{

				pMtc.TurnMtc();
				pMtc.ResetNadmera();
				if (pMtc.GetCncDataMirror()) pMtc.MirrorMtc();

				pMtc.field = pMtc.GetCncDataField();
				fileName = pMtc.GetFullCncFileName(2, ".xxl");
				SaveCode(fileName);
			}

			pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
		}


		/// <summary>Retrieves the short path form of the specified path.</summary>
		/// <param name="sLongFileName">The path to be converted.</param>
		/// <returns>The short form of a file or directory.</returns>
		private static string GetShortPathName(string sLongFileName)
		{
			StringBuilder   sShortFileName = new StringBuilder(259);

			int iSFNLen = GetShortPathName(sLongFileName, sShortFileName, sShortFileName.Capacity);
			if (iSFNLen == 0)
			{
				   throw new Win32Exception();
			}
			return sShortFileName.ToString();
        }

        /// <summary>
        /// Writes F with the plane number only when the plane changes. Example: from Top to Left
        /// emits "F=3", or "F3" on TRIA.
        /// </summary>
        private void SelectWorkplane(WorkPlanes workPlane)
        {
			if (currPlane == workPlane)
				return;

			pCode.Add("F" + EQUAL + (int)workPlane);		//F and F= possible.
			currPlane = workPlane;
		}
        /// <summary>
        /// With the Y reference at the rear, Y is measured from the other edge. Example: sir 600
        /// and y 100 give 500.
        /// </summary>
        private double ProcessY(double y)
        {
            if (cncSettings.YrefRear)
                return pMtc.sir - y;

            return y;
        }
		/// <summary>
		/// Flips the sign of Z when the machine expects negative depths.
		/// </summary>
		private double ProcessZ(double z)
		{
			if (cncSettings.Znegative)
				return -z;

			return z;
		}
		/// <summary>
		/// Builds the H line from length, width and thickness, the field, the header tool, repeats
		/// PosQty*ElemQty, millimetre units, the quoted definition file and an optional V. Non-TRIA
		/// puts the offsets into BX, BY and BZ; TRIA gets them on a separate O line instead.
		/// </summary>
		private void AddHeader(string field, double offsetY)
        {
            string line = "H ";
            line += "DX" + EQUAL + pMtc.dol.FormatUni(1) + SEP;
            line += "DY" + EQUAL + pMtc.sir.FormatUni(1) + SEP;
            line += "DZ" + EQUAL + pMtc.deb.FormatUni(1) + SEP;

			if (cncSettings.Type != XilogTypes.TRIA)
			{
				line += "BX=" + (pMtc.premikX + pMtc.nadmera_L).FormatUni(1) + SEP;
				line += "BY=" + (pMtc.premikY + offsetY + pMtc.nadmera_Z).FormatUni(1) + SEP;
				line += "BZ=" + (pMtc.premikZ).FormatUni(1) + SEP;
			}
            line += "-" + field + SEP;
            line += "C" + EQUAL + "0" + SEP;
            line += "T" + EQUAL + cncSettings.HeaderT + SEP;
            line += "R" + EQUAL + ((pMtc.PosQty*pMtc.ElemQty)).ToString() + SEP;
            line += "*MM" + SEP;
            line += "/" + cncSettings.DefFile.DoubleQuoted() + SEP;
            line += String.IsNullOrEmpty(cncSettings.HeaderV) ? "" : "V" + cncSettings.HeaderV;


			pCode.Add(line);

			if (cncSettings.Type == XilogTypes.TRIA)
			{
				line = "O ";
				line += "X=" + ((pMtc.premikX + pMtc.nadmera_L)).FormatUni(1) + SEP;
				line += "Y=" + ((pMtc.premikY + offsetY + pMtc.nadmera_Z)).FormatUni(1) + SEP;
				line += "Z=" + (pMtc.premikZ).FormatUni(1);
				pCode.Add(line);
			}
		}
		/// <summary>
		/// Writes an N park move in X. Without D it is dol + ParkDistance capped at
		/// MaxParkDistance. Example: dol 2000, ParkDistance 500, Max 3000 gives 2500. With D it is
		/// MaxParkDistance - dol - ParkDistance, giving 500 in the same example, or
		/// ParkLeftDistance once dol + ParkDistance exceeds the maximum. V is added only for a
		/// positive ParkSpeed.
		/// </summary>
		private void AddPark()
        {
            double distanceX;

            if (D)
            {
                if (pMtc.dol + cncSettings.ParkDistance > cncSettings.MaxParkDistance)
                {
                    distanceX = cncSettings.ParkLeftDistance;
                }
                else
                {
                    distanceX = cncSettings.MaxParkDistance - pMtc.dol - cncSettings.ParkDistance;
                }
            }
            else
            {
                if (pMtc.dol + cncSettings.ParkDistance > cncSettings.MaxParkDistance)
                {
                    distanceX = cncSettings.MaxParkDistance;
                }
                else
                {
                    distanceX = pMtc.dol + cncSettings.ParkDistance;
                }
            }
            string line = "N ";
            line += "X" + EQUAL + distanceX.FormatUni(1);
            if (cncSettings.ParkSpeed > 0) line += " V" + EQUAL + cncSettings.ParkSpeed.FormatUni(0);
            pCode.Add(line);
        }
		/// <summary>
		/// Correction codes: Left 2, Right 1, anything else 0. A nonzero offset adds S, but only on
		/// non-TRIA machines.
		/// </summary>
		private void AddCorrection(ToolCorrection correction, double offset = 0.0)
        {
            int corr = 0;

            if (correction == ToolCorrection.Left)
                corr = 2;
            else if (correction == ToolCorrection.Right)
                corr = 1;

			string line = "C" + EQUAL + corr;

			if (cncSettings.Type != XilogTypes.TRIA)
			{
				line += offset == 0 ? "" : " S=" + offset.FormatUni(1);
			}
			pCode.Add(line);
        }
		/// <summary>
		/// A router with negative Length gets Z "DZ/2" and the given z is ignored. V and S are left
		/// out when zero, and E is added when a pneumatic hood position is set.
		/// </summary>
		private void AddStart(double x, double y, double z, Router tool)
        {
            string depth = "";
            if (tool.Length < 0)
            {
                depth = "DZ/2";
            }
            else
            {
                depth = ProcessZ(z).FormatUni(1);
            }

			string line = "G0" + SEP;
			line += "X=" + x.FormatUni(4) + SEP;
			line += "Y=" + ProcessY(y).FormatUni(4) + SEP;
            line += "Z=" + depth + SEP;
            line += tool.V == 0.0 ? "" : "V" + EQUAL + tool.V.FormatUni(1) + SEP;
            line += tool.S == 0.0 ? "" : "S" + EQUAL + tool.S.FormatUni(1) + SEP;
            line += "T" + EQUAL + tool.Key;
            line += cncSettings.PneumaticHoodPosition == 0 ? "" : " E=" + cncSettings.PneumaticHoodPosition;
			pCode.Add(line);
        }
		/// <summary>
		/// Same G0 line for a saw, taking the tool name from Tool and without the hood field.
		/// </summary>
		private void AddStart(double x, double y, double z, Saw tool)
        {
			string line = "G0" + SEP;
			line += "X=" + x.FormatUni(4) + SEP;
			line += "Y=" + ProcessY(y).FormatUni(4) + SEP;
			line += "Z=" + ProcessZ(z).FormatUni(1) + SEP;
			line += tool.V == 0.0 ? "" : "V" + EQUAL + tool.V.FormatUni(1) + SEP;
			line += tool.S == 0.0 ? "" : "S" + EQUAL + tool.S.FormatUni(1) + SEP;
			line += "T" + EQUAL + tool.Tool;
			pCode.Add(line);
        }
        /// <summary>
        /// Z is written as deb - z under the Znegative rule, and only when the contour depths
        /// differ; V is written only when nonzero.
        /// </summary>
        private void AddLine(double x, double y, double z, bool allSameZ, double v = 0.0)
        {
			string line = "G1" + SEP;
			line += "X=" + x.FormatUni(4) + SEP;
			line += "Y=" + ProcessY(y).FormatUni(4) + SEP;
			if (!allSameZ)
				line += "Z=" + ProcessZ(pMtc.deb - z).FormatUni(1) + SEP;
            if (v != 0.0)
                line += "V=" + v.FormatUni(1) + SEP;

			pCode.Add(line);
        }
        private void AddArc(MtcKonturaData arc, bool allSameZ, double v = 0.0)
        {
            ArcModus modus;

            GetArcModus(arc, out modus);
            string line = modus.code + SEP;
			line += "X=" + arc.x2.FormatUni(4) + SEP;
			line += "Y=" + ProcessY(arc.y2).FormatUni(4) + SEP;
			if (!allSameZ)
				line += "Z=" + ProcessZ(pMtc.deb - arc.z2).FormatUni(1) + SEP;
            if (v != 0.0)
                line += "V=" + v.FormatUni(1) + SEP;
			
			if (cncSettings.Type == XilogTypes.TRIA)
			{
                line += "I=" + arc.PntCenter.x.FormatUni(1) + SEP;
				line += "J=" + ProcessY(arc.PntCenter.y).FormatUni(1) + SEP;
			}
			else
			{
				line += "r=" + modus.sign + arc.r.FormatUni(1);
			}

			pCode.Add(line);
        }
        /// <summary>
        /// Descending types 3 and 4 are written as G 1 and 2 with Q=1, while types 1 and 2 keep
        /// their value with Q=0. Example: RadialDescending gives G=2 and Q=1. Nothing is written
        /// for TRIA or for type None.
        /// </summary>
        private void AddLeadIn(LeadInOut leadIn)
        {
            if(cncSettings.Type == XilogTypes.TRIA) return;
            if (leadIn.Type == (int)LeadInOutTypes.None) return;

            string line = "GIN" + SEP;
            line += "G=" + (leadIn.Type > (int)LeadInOutTypes.Radial ? leadIn.Type - (int)LeadInOutTypes.Radial : leadIn.Type) + SEP;
            line += "R=" + leadIn.ArcRadius.FormatUni(1) + SEP;
            line += "Q=" + (leadIn.Type > (int)LeadInOutTypes.Radial ? 1 : 0);
            pCode.Add(line);
        }
        /// <summary>
        /// Same encoding as the lead-in, with the overlap added as L.
        /// </summary>
        private void AddLeadOut(LeadInOut leadOut)
        {
			if (cncSettings.Type == XilogTypes.TRIA) return;
			if (leadOut.Type == (int)LeadInOutTypes.None) return;

            string line = "GOUT" + SEP;
            line += "L=" + leadOut.Overlap + SEP;
            line += "G=" + (leadOut.Type > (int)LeadInOutTypes.Radial ? leadOut.Type - (int)LeadInOutTypes.Radial : leadOut.Type) + SEP;
            line += "R=" + leadOut.ArcRadius.FormatUni(1) + SEP;
            line += "Q=" + (leadOut.Type > (int)LeadInOutTypes.Radial ? 1 : 0);
            pCode.Add(line);
        }
        /// <summary>
        /// Coordinates that are doubles are formatted and any other value, such as "DZ/2", is
        /// printed as text. The mode is quoted in N, and countersinking also adds L with the sinker
        /// depth.
        /// </summary>
        private void AddHoleBO(object x, object y, double z, double dia, int rep, double dx, double dy, string mode)
        {
            string xx = x is double ? Convert.ToDouble(x).FormatUni(1) : x.ToString();
            string yy = y is double ? Convert.ToDouble(y).FormatUni(1) : y.ToString();

			string line = "BO" + SEP;
			line += "X=" + xx + SEP;
			line += "Y=" + yy + SEP;
			line += "Z=" + z.FormatUni(1) + SEP;
			line += "D=" + dia.FormatUni(1) + SEP;
			line += "R=" + rep + SEP;
			line += "x=" + dx.FormatUni(1) + SEP;
            line += "y=" + dy.FormatUni(1) + SEP;
            line += "N=" + mode.DoubleQuoted();
            if (mode == "S") line += " L=" + cncSettings.SinkerDepth.FormatUni(1);

			pCode.Add(line);
		}
        /// <summary>
        /// T is followed directly by the tool text, which may hold several space-separated tool
        /// numbers for a multi-spindle plunge.
        /// </summary>
        private void AddHoleB(object x, object y, double z, string tool)
        {
            string xx = x is double ? Convert.ToDouble(x).FormatUni(3) : x.ToString();
            string yy = y is double ? Convert.ToDouble(y).FormatUni(3) : y.ToString();

            string line = "B" + SEP;
            line += "X=" + xx + SEP;
			line += "Y=" + yy + SEP;
			line += "Z=" + z.FormatUni(1) + SEP;
			line += "T" + tool;
			pCode.Add(line);
		}
        /// <summary>
        /// Coordinates arrive already formatted and are copied into the XS line as they are,
        /// followed by the sub-program name.
        /// </summary>
        private void AddSubProgram(string x, string y, string z, string name, string param)
        {
			string line = "XS" + SEP;
			line += "X=" + x + SEP;
			line += "Y=" + y + SEP;
			line += "Z=" + z + SEP;
			line += "N=" + name;
			pCode.Add(line);
		}
	}
}
