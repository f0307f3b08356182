/*
 * Turns the CNC objects of the list into Mtc machining programs and writes each one through the
 * writer that matches its CNC settings type. WriteCncFiles first fills pPrograms from every
 * object, merging programs with the same file name and subfolder, and can then merge programs with
 * equal geometry and machining. It then walks pPrograms, writes each program, and appends combi
 * controller programs to that same list so the same loop writes them too. Some writers only
 * collect programs across iterations and produce their output once the loop ends. SketchCode works
 * apart from this and draws 2D sketches of the same objects.
 */
using MelbeMex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin.LanguageSupport;
using MelbeMex.Optimizer;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;

namespace Cnc3D
{

	public class MtcList : CncObjList
	{
		/// <summary>
		/// Programi za rezkanje
		/// </summary>
		private List<Mtc> pPrograms;

		/// <summary>
		/// Konstruktor MtcList, inicializira seznam Mtc objektov
		/// </summary>
		/// <param name="m">Tip Cnc kreiranja</param>
        public MtcList(CncCreateTypes m)
			: base(m)
		{
			// Starts empty. WriteCncFiles appends to it, and the HyperCut nesting branch looks up
			// its programs by name through GetMtc.
			pPrograms = new List<Mtc>();
		}

		/// <summary>
		/// Poišče program Mtc na osnovi reference
		/// </summary>
		/// <param name="id">Referenca programa</param>
		/// <returns>programa Mtc</returns>
		private Mtc GetMtc(string id)
		{
			// Compares against GetCncFileName(1) of each program and returns the first match, or
			// null when none matches. Nesting parts are looked up this way after their hyphens are
			// adapted.
			return pPrograms.FirstOrDefault(m => m.GetCncFileName(1) == id);
		}

		/// <summary>
		/// Doda program Mtc v seznam programov Mtc
		/// </summary>
		/// <param name="pMtc">Objekt Mtc</param>
		/// <param name="programs">Seznam Mtc</param>
		private void AddProgramToList(Mtc pMtc, List<Mtc> programs)
		{
			// A program's identity here is its fname together with SubFolder2, so the same file
			// name in two subfolders gives two separate programs.
			Mtc old = programs.FirstOrDefault(m => m.fname == pMtc.fname && m.SubFolder2 == pMtc.SubFolder2);

			if (old == null)
			{
				programs.Add(pMtc);
			}
			else
			{
				// On a duplicate the new Mtc is not stored: the existing program counts one more
				// element and takes over its IIDs as a non-mirrored merge.
				old.ElemQty++;
				old.AddIID(pMtc, false);
			}
		}

        /// <summary>
        /// Ustvari CNC datoteko
        /// </summary>
		public void WriteCncFiles()
		{
			// These writers and lists live across all loop iterations. Each is created on the
			// first program that needs it and is finished once after the loop.
			GannoMatIndex gannoIndex = null;
			Maestro maestro = null;
			List<string> pFileList = null;
			Maestro.FileListIO fileList = null;
			PegasusCabinet pegasusCabinet = null;
			List<Mtc> alkdtProgs = null;
			TpaAlbatrosKDT alkdt = null;
			bool isStd;

			// With no objects or no settings, nothing is written and the completion message is not
			// shown.
			if (Count == 0)
				return;

			if (Cnc.Settings == null)
				return;

			// isStd is false only for the two GannoMat settings types, and hole optimization is
			// skipped for them.
			isStd = !(Cnc.Settings is CncSettingsGannoMatIndex) && !(Cnc.Settings is CncSettingsGannoMatProtec);

			for (int index = 0; index < Count; index++)
			{
				CncObject cnco = GetCncObject(index);
				Mtc pMtc = new Mtc(this.mode, cnco);

				pMtc.CncSettings = Cnc.Settings;
				// FormattingWithNormal gives two programs from one object: first a formatting-only
				// one, then a fresh Mtc with overmeasure and edges reset and its formatting
				// contour removed. A new instance is needed because the first may already be
				// stored in pPrograms.
				if (pMtc.processing == ProcessingTypes.FormattingWithNormal)
				{
					pMtc.FormattingOnly = true;
					if (pMtc.FillData(false))
					{
						AddProgramToList(pMtc, pPrograms);
					}

					pMtc = new Mtc(this.mode, cnco);
					pMtc.CncSettings = Cnc.Settings;
					pMtc.ResetNadmera();
					pMtc.ResetEdges();

					if (pMtc.FillData(false))
					{
						pMtc.RemoveFormattingKontura();
						AddProgramToList(pMtc, pPrograms);
					}
				}
				else if (pMtc.FillData(false))
				{
					AddProgramToList(pMtc, pPrograms);
				}
			}

			// Merging runs before writing, so each merged program is written once and carries the
			// combined IIDs.
			if (Cnc.Settings.JoinEqualParts)
			{
				FindEqualPrograms(Cnc.Settings.JoinMirrorParts);
			}

			// The bound is read on every pass, so combi controller programs appended further down
			// are written by later iterations of this same loop. The index == 0 checks below apply
			// only to the first program in the list.
			for (int index = 0; index < pPrograms.Count; index++)
			{
				Mtc pMtc = pPrograms[index];
				// Empty programs are not written, but they still go through the combi controller
				// handling below.
				if (!pMtc.IsEmpty())
				{
					if (pMtc.CncSettings.OptimizeHoles)
					{
						if (isStd)
						{
							MtcHoleOpti mOpti = new MtcHoleOpti();
							mOpti.OptimizeHoles(pMtc.pListHoles);
						}
					}

					if (pMtc.CncSettings is CncSettingsWoodWop)
					{
						WoodWop45 ww = new WoodWop45(pMtc);
						ww.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsWoodWop25)
					{
						WoodWop25 ww25 = new WoodWop25(pMtc);
						ww25.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsBiesseBpp)
					{
						BiesseBpp bpp = new BiesseBpp(pMtc);
						bpp.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsBiesseBpp120)
					{
						BiesseBpp120 bpp = new BiesseBpp120(pMtc);
						bpp.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsBiesseCix)
					{
						BiesseCix bpp = new BiesseCix(pMtc);
						bpp.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsRoverXnc)
					{
						RoverXNC rxnc = new RoverXNC(pMtc);
						rxnc.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsXilog)
					{
						Xilog xil = new Xilog(pMtc);
						xil.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsMaestro)
					{
						// All Maestro programs share one pFileList and fileList. Only the last
						// Maestro writer is kept, and ConvertToPgmx is called on it after the
						// loop.
						if (pFileList == null)
						{
							pFileList = new List<string>();
							fileList = new Maestro.FileListIO();
						}

						maestro = new Maestro(pMtc);
						maestro.pFileList = pFileList;
						maestro.fileList = fileList;
						maestro.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsPegasus)
					{
						// Pegasus panels all go into one cabinet, which is saved after the loop.
						if (pegasusCabinet == null)
						{
							pegasusCabinet = new PegasusCabinet();
						}

						pegasusCabinet.AddPanel(pMtc);
					}
					else if (pMtc.CncSettings is CncSettingsAspan)
					{
						Aspan aspan = new Aspan(pMtc);
						aspan.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsGannoMatIndex)
					{
						if (gannoIndex == null)
							gannoIndex = new GannoMatIndex();

						// Only programs with holes are added. The conversion runs once after the
						// loop.
						if (pMtc.HasHoles())
							gannoIndex.AddMtc(pMtc);
					}
					else if (pMtc.CncSettings is CncSettingsGannoMatProtec)
					{
	                    GannoMatProtec gmp = new GannoMatProtec(pMtc);
						gmp.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaGenesis)
					{
						// For ALBERTI, Sorg\Indice.prg under the program path is deleted only
						// while the first program is handled, before any TpaGenesis writes in this
						// run.
						if ((pMtc.CncSettings as CncSettingsTpaGenesis).Type == GenesisTypes.ALBERTI)
						{
							if (index == 0 && File.Exists(Path.Combine(pMtc.path, "Sorg\\Indice.prg")))
								File.Delete(Path.Combine(pMtc.path, "Sorg\\Indice.prg"));
						}

						TpaGenesis tpa = new TpaGenesis(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaAlbatros1)
					{
						TpaAlbatros1 tpa = new TpaAlbatros1(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaAlbatrosKDT)
					{
						// Each KDT program is written on its own and also collected. After the
						// loop the last writer gets the whole list for WriteNcadFile.
						if (alkdtProgs == null)
							alkdtProgs = new List<Mtc>();

						alkdtProgs.Add(pMtc);

						alkdt = new TpaAlbatrosKDT(pMtc);
						alkdt.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaEvolution)
					{
						TpaEvolution tpa = new TpaEvolution(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaLannevex)
					{
						TpaLannevex tpa = new TpaLannevex(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaOmal)
					{
						TpaOmal tpa = new TpaOmal(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaVitap)
					{
						TpaVitap tpaVitap = new TpaVitap(pMtc);
						tpaVitap.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTpaWoodflash)
					{
						TpaWoodflash tpaWoodflash = new TpaWoodflash(pMtc);
						tpaWoodflash.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsRover410)
					{
						Rover410 rover = new Rover410(pMtc);
						rover.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsTwinCam)
					{
						TwinCam twinCam = new TwinCam(pMtc);
						twinCam.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsMasterWork)
					{
						MasterWork masterWork = new MasterWork(pMtc);
						masterWork.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsMasterWorkDxf)
					{
						MasterWorkDxf masterWork = new MasterWorkDxf(pMtc);
						masterWork.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsOmalVelox)
					{
						OmalVelox tpa = new OmalVelox(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsMasterwood)
					{
						Masterwood tpa = new Masterwood(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsHops)
					{
						Hops tpa = new Hops(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsImaWop)
					{
						ImaWop tpa = new ImaWop(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsImaWop6)
					{
						ImaWop6 tpa = new ImaWop6(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsKDTdrill)
					{
						KDTdrill tpa = new KDTdrill(pMtc);
						tpa.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsMach3)
					{
						Mach3 mach3 = new Mach3(pMtc);
						mach3.WriteCode();
					}
					else if (pMtc.CncSettings is CncSettingsHyperCut)
					{
						// In nesting mode the first program triggers writing every optimizer
						// layout of the current offer. After that, only programs with Nesting
						// false still get a single file each.
						if (pMtc.CncSettings.IsNesting && index == 0)
						{
							MelbeMex.Optimizer.Optimizer optimizer = MelbeMex.Optimizer.Optimizer.ReadOptimizerDataFromDB(Global.Mgt.Offer, null);
							foreach (MaterialOpti mo in optimizer.Materials)
							{
								// s numbers the layouts within one material, so file names run
								// from key_1.txt to key_2.txt and so on.
								int s = 1;
								double matThick = Material.ReadFloat(mo.Key, "MAT_THICK", 50, false);
								foreach (Layout la in mo.Layouts)
								{
									Mtc group = new Mtc();
									group.dol = la.Len;
									group.sir = la.Wid;
									group.deb = matThick;

									foreach (MelbeMex.Optimizer.Part pa in la.Parts)
									{
										// Optimizer references use "-". They are rewritten with
										// the configured Hyphen so they match GetCncFileName(1);
										// for example, Hyphen "_" turns "12-3" into "12_3". Parts
										// with no matching program are skipped.
										string id = pa.Reference;
										if (pMtc.CncSettings.Hyphen != "-")
											id = id.Replace("-", pMtc.CncSettings.Hyphen);

										Mtc original = GetMtc(id);
										if (original != null)
										{
											// The part is a clone, so changes for the layout leave
											// the program in pPrograms as it was.
											Mtc pMtc2 = original.Clone(false, true);
											// Parts with a surface material lose edge thicknesses,
											// machining and combi controllers, and get only a
											// rectangular formatting with the CCW router, sized to
											// the optimizer part. Other parts are only turned by
											// 90 degrees when the optimizer rotated them.
											if (!string.IsNullOrEmpty(pMtc2.cur_einfo.SFmat) || !string.IsNullOrEmpty(pMtc2.cur_einfo.SBmat))
											{
												pMtc2.rob.rs.deb = 0;
												pMtc2.rob.rz.deb = 0;
												pMtc2.rob.rl.deb = 0;
												pMtc2.rob.rd.deb = 0;
												pMtc2.dol = pa.Len;
												pMtc2.sir = pa.Wid;
												pMtc2.deb = matThick;
												pMtc2.MtcCombiControler = null;
												pMtc2.MtcCombiControlerDowels = null;
												pMtc2.pListKontura.Clear();
												pMtc2.pListHoles.Clear();
												pMtc2.pListNut.Clear();

												pMtc2.AddRectangularFormatting((pMtc.CncSettings as CncSettingsHyperCut).Routers[(pMtc.CncSettings as CncSettingsHyperCut).FormattingToolCCW]);
											}
											else
											{
												if (pa.Rotated)
													pMtc2.RotateMtc(Math.PI / 2);
											}

											// Small parts keep a thin layer under the formatting
											// contour, at the depth MinAreaFormattingLeaveThk.
											// Smaller-than-double-threshold or thick parts over 2
											// mm are cut in two steps, the first 2 deep.
											if (pMtc2.Area <= (pMtc.CncSettings as CncSettingsHyperCut).MinAreaFormattingLeave)
											{
												MtcKontura kont = pMtc2.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
												if (kont != null)
													kont.SetAllZ((pMtc.CncSettings as CncSettingsHyperCut).MinAreaFormattingLeaveThk);
											}
											else if (pMtc2.Area <= (pMtc.CncSettings as CncSettingsHyperCut).MinAreaFormattingDouble || pMtc2.deb >= (pMtc.CncSettings as CncSettingsHyperCut).MinThkFormattingDouble)
											{
												if (pMtc2.deb > 2) // pri enkratnem rezu debelina 2mm je po očesni meri ok
												{
													MtcKontura kont = pMtc2.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
													if (kont != null)
													{
														kont.NoSteps = 2;
														kont.FirstDep = 2;
													}

												}
											}

											// The optimizer Y is turned around within the sheet
											// width. For example, layout width 2070, part Y 100
											// and part width 500 give an offset of 2070 - 100 -
											// 500 = 1470.
											pMtc2.MoveMtc(pa.X, la.Wid - pa.Y - pa.Wid);
											group.AddMtc(pMtc2);
										}
									}

									// The whole layout is turned by 90 degrees after all parts are
									// placed, before the HyperCut writer is created.
									group.RotateMtc(Math.PI / 2);

									HyperCut nest = new HyperCut(group, matThick);
									// The file name is set on the group before WriteCode runs.
									group.fname = mo.Key + "_" + s++ + ".txt";
									nest.WriteCode();
								}
							}
						}
						else if (!pMtc.Nesting)
						{
							// samo en output file
							HyperCut nest = new HyperCut(pMtc, 0);
							nest.WriteCode();
						}
					}
					else
					{
						MessageBox.Show("Wrong controler!");
					}
				}

				// dokoncaj razvrstiitev v podmape CombiControler
				if (pMtc.MtcCombiControler != null)
				{
					// A surfaced combi program in nesting is reverted and made smaller by
					// DefOvermeasure in length and width. For example, dol 1000 with overmeasure
					// 10 becomes 990.
					if (pMtc.MtcCombiControler.CncSettings.IsNesting && pMtc.MtcCombiControler.IsSurfaced)
					{
						pMtc.MtcCombiControler.Revert();
						pMtc.MtcCombiControler.dol -= Global.SettingsData.DefOvermeasure;
						pMtc.MtcCombiControler.sir -= Global.SettingsData.DefOvermeasure;
					}
				}

				// Only non-empty combi programs go on. A MainCnc program with a CombiControler
				// name takes the settings of that name from the global list, and other programs
				// choose a subfolder from Nesting or CncListAddOn.
				if (pMtc.MtcCombiControler != null && !pMtc.MtcCombiControler.IsEmpty())
				{
					if (!string.IsNullOrEmpty(pMtc.CncSettings.CombiControler) && pMtc.State == Mtc.States.MainCnc)
					{
						List<CncSettingsBase> searchStd = Global.CncSettingsList.Items;

						CncSettingsBase cncle = searchStd.FirstOrDefault(cnc => cnc.ToString() == pMtc.CncSettings.CombiControler);
						if (cncle == null)
						{
							MessageBox.Show("Wrong CombiControler! - " + pMtc.CncSettings.CombiControler);
							// An unknown controller name ends the whole method, so the batch
							// writers are not finished and no completion message appears.
							return;
						}

						pMtc.MtcCombiControler.CncSettings = cncle;
						pMtc.MtcCombiControler.CncSettingsChanged = true;
					}
					else if (pMtc.Nesting)
					{
						pMtc.MtcCombiControler.SubFolder2 = "PoNestingu";
					}
					else if (pMtc.MtcCombiControler.CncListAddOn == "PN2")
					{
						pMtc.MtcCombiControler.SubFolder2 = "PoNestingu2";
					}
					else if (pMtc.MtcCombiControler.CncListAddOn.Contains("DOD"))
					{
						pMtc.MtcCombiControler.SubFolder2 = "Dodatno";
					}

					if (pMtc.MtcCombiControler.cur_einfo.IsSandwich())
					{
						pMtc.MtcCombiControler.ResetSandwichNadmeraAndSize();
					}

					if (pMtc.MtcCombiControler.cur_einfo.Texture == 1)
					{
						pMtc.MtcCombiControler.RotateMtc(Math.PI / 2);
					}

					// Nesting is cleared and the state set before the program is prepared and
					// processed. It goes into pPrograms only if processing leaves machining in it.
					pMtc.MtcCombiControler.Nesting = false;
					pMtc.MtcCombiControler.State = Mtc.States.CombiControler;
					pMtc.MtcCombiControler.SetProcessProperties();
					pMtc.MtcCombiControler.SetPath();
					pMtc.MtcCombiControler.Process();
					if (!pMtc.MtcCombiControler.IsEmpty())
						pPrograms.Add(pMtc.MtcCombiControler);
				}

				// dokoncaj razvrstiitev v podmape CombiControlerDowels

				if (pMtc.MtcCombiControlerDowels != null && !pMtc.MtcCombiControlerDowels.IsEmpty())
				{
					// Follows the combi controller steps above, but with no CncSettingsChanged
					// flag, subfolder choice, sandwich reset or texture rotation. An unknown name
					// also ends the whole method.
					if (!string.IsNullOrEmpty(pMtc.CncSettings.CombiControlerDowels) && pMtc.State == Mtc.States.MainCnc)
					{
						List<CncSettingsBase> searchStd = Global.CncSettingsList.Items;

						CncSettingsBase cncle = searchStd.FirstOrDefault(cnc => cnc.ToString() == pMtc.CncSettings.CombiControlerDowels);
						if (cncle == null)
						{
							MessageBox.Show("Wrong CombiControlerDowels! - " + pMtc.CncSettings.CombiControlerDowels);
							return;
						}

						pMtc.MtcCombiControlerDowels.CncSettings = cncle;
					}

					pMtc.MtcCombiControlerDowels.State = Mtc.States.CombiControlerDowels;
					pMtc.MtcCombiControlerDowels.SetPath();
					pMtc.MtcCombiControlerDowels.Process();
					if (!pMtc.MtcCombiControlerDowels.IsEmpty())
						pPrograms.Add(pMtc.MtcCombiControlerDowels);
				}
			}

			// Batch writers are finished only after every program, including the appended combi
			// programs, has been handled.
			if (maestro != null)
			{
				maestro.ConvertToPgmx();
			}

			if (gannoIndex != null)
			{
				gannoIndex.ConvertMtc2Ganno();
			}

			if (alkdt != null)
			{
				alkdt.WriteNcadFile(alkdtProgs);
			}

			if (pegasusCabinet != null)
			{
				pegasusCabinet.Save();
			}

			// Savecount is always reached once the loop ends. The success message is left out when
			// the run comes from the element list.
			Megacad.Savecount();

			if (!Cnc.FromElementList)
			{
                MessageBox.Show( LangSupp.MTpro.LoadString( "Message.SaveEnd", "Datoteke so izdelane!" ) );
			}
		}

		/// <summary>
		/// Ustvarjanje osnutkov za izbrane elemente
		/// </summary>
		/// <param name="drawWmf">True: risanje WMF V2D datoteke za KLIK</param>
		public void SketchCode(bool drawWmf = false)
		{
			if (Count == 0)
				return;

			// Each object whose FillData(true) fails is skipped. Nesting gives one sketch, side 1.
			// A DoubleSided sketch gives one sketch, side 0. Otherwise side 1 is drawn, and for
			// MtcSides.DoubleSided side 2 as well.
			for (int index = 0; index < Count; index++)
			{
				CncObject cnco = GetCncObject(index);

				MtcSketch sketch = new MtcSketch(CncCreateTypes.Mode3D, cnco);

				if (!sketch.FillData(true))
					continue;

				if (Cnc.Settings.IsNesting)
				{
					sketch.Nesting = true;
					sketch.Create2DSketch(1, drawWmf);
					continue;
				}

				if (sketch.DoubleSided)
				{
					sketch.Create2DSketch(0, drawWmf);
					continue;
				}

				sketch.Create2DSketch(1, drawWmf);
				if (sketch.SidesCount == MtcSides.DoubleSided)
				{
					// Side 2 is drawn from the turned part with overmeasure reset. When the CNC
					// data asks for mirroring, the part is mirrored and its field read again.
					sketch.TurnMtc();
					sketch.ResetNadmera();
					if (sketch.GetCncDataMirror())
					{
						sketch.MirrorMtc();
						sketch.field = sketch.GetCncDataField();
					}

					sketch.Create2DSketch(2, drawWmf);
				}
			}
		}

		/// <summary>
		/// Looks for identical pPrograms and - adds their IIDs together
		/// </summary>
		/// <param name="join_mirror">True=merge mirrored together</param>
		private void FindEqualPrograms(bool join_mirror)
		{
			int isHole, isNut, isCut;
			bool isEqual;
			Mtc pMtc1, pMtc2;

			// Compares every pair once. A matching pMtc2 is merged into pMtc1 and removed, and
			// index2-- keeps the next program from being skipped after RemoveAt.
			for (int index1 = 0; index1 < pPrograms.Count; index1++)
			{
				pMtc1 = pPrograms[index1];

				for (int index2 = index1 + 1; index2 < pPrograms.Count; index2++)
				{
					pMtc2 = pPrograms[index2];

					isHole = isNut = isCut = 0;

					// Contours and subprograms are compared only by count. Holes, grooves and cuts
					// are checked in detail below.
					if (pMtc1.dol == pMtc2.dol &&
							pMtc1.sir == pMtc2.sir &&
							pMtc1.deb == pMtc2.deb &&
							pMtc1.pListHoles.Count == pMtc2.pListHoles.Count &&
							pMtc1.pListNut.Count == pMtc2.pListNut.Count &&
							pMtc1.pListKontura.Count == pMtc2.pListKontura.Count &&
							pMtc1.pListSubPrograms.Count == pMtc2.pListSubPrograms.Count)
					{
						// Each kind gets a code: 1 is a direct match, 2 a mirrored match, tried
						// only with join_mirror and only when no direct match exists, -1 means
						// there is nothing to compare, and 0 means no match, so the pair is
						// skipped.
						if (pMtc1.pListHoles.Count > 0)
						{
							if (pMtc1.CheckEqualHoles(pMtc2, false))
								isHole = 1;

							if (join_mirror && isHole != 1 && pMtc1.CheckEqualHoles(pMtc2, true))
								isHole = 2;

							if (isHole == 0)
								continue;
						}
						else
							isHole = -1;

						if (pMtc1.pListNut.Count > 0)
						{
							if (pMtc1.CheckEqualNut(pMtc2, false))
								isNut = 1;

							if (join_mirror && isNut != 1 && pMtc1.CheckEqualNut(pMtc2, true))
								isNut = 2;

							if (isNut == 0)
								continue;
						}
						else
							isNut = -1;

						if (pMtc1.pListCut.Count > 0)
						{
							if (pMtc1.CheckEqualCut(pMtc2, false))
								isCut = 1;

							if (join_mirror && isCut != 1 && pMtc1.CheckEqualCut(pMtc2, true))
								isCut = 2;

							if (isCut == 0)
								continue;
						}
						else if (pMtc2.pListCut.Count > 0)
							continue;
						else
							isCut = -1;

						// A pair where one kind matches directly and another only mirrored is not
						// merged.
						if ((isHole == 1 || isNut == 1 || isCut == 1) && (isHole == 2 || isNut == 2 || isCut == 2))
							continue;

						// isEqual means no kind matched directly. For example, mirrored holes (2),
						// no grooves (-1) and no cuts (-1) give true. Without join_mirror such
						// pairs, even plain blank pieces whose codes are all -1, stay separate.
						isEqual = (isHole == 2 || isHole == -1) && (isNut == 2 || isNut == -1) &&
									 (isCut == 2 || isCut == -1);
						if (isEqual && !join_mirror)
							continue;

						// The flag tells AddIID whether the merge is a mirrored one.
						pMtc1.AddIID(pMtc2, isEqual);
						pPrograms.RemoveAt(index2--);
					}
				}
			}
		}
	}
}
