/*
 * Migrates an installation's stored data and MTpro template files in place. The first methods
 * rewrite report files, insert Aventos lift holes into materials and set material macro paths and
 * image ids in the MATERIALS table through MetadataHelper.Update. Each EditMtsx method opens one
 * .mtsx template and returns early when Global.DontUpdateDataOrMtsx() is true or the file is
 * absent. It looks for a marker showing the change is already made, edits parameters, formulas or
 * nodes, and saves, usually after copying the original to .bak. These methods set LangSupp.MTpro
 * before Mtsx.Create, several replace Global.MTproUserParamTable to clone parameter definitions
 * from it, and each one catches its own exceptions and shows them in a message box.
 */
namespace MelbeMex
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using VelraLin;
	using VelraLin.LanguageSupport;
	using ElvoRix.MTpro;

	public static partial class Metadata
	{

		/// <summary>
		/// Only the top level of FrxPath is scanned; a report is changed only if it references
		/// MTfunc.dll but not yet the Firebird client, so converted files are skipped on a rerun.
		/// </summary>
		private static void UpdateFrxFilesToFirebirdReference()
		{
			foreach (string frxFile in Directory.GetFiles(Global.Params.FrxPath, "*.frx", SearchOption.TopDirectoryOnly))
			{
				string strFrx = File.ReadAllText(frxFile, Encoding.UTF8);
				if (strFrx.Contains(";MTfunc.dll") && !strFrx.Contains(";FirebirdSql.Data.FirebirdClient.dll"))
				{
					// The backup overwrites any earlier .bak of the same report.
					File.Copy(frxFile, Path.ChangeExtension(frxFile, "bak"), true);
					// The encoded CR LF puts the Firebird client reference on its own line
					// directly after MTfunc.dll in the stored text.
					strFrx = strFrx.Replace(";MTfunc.dll", ";MTfunc.dll&#13;&#10;FirebirdSql.Data.FirebirdClient.dll");
					strFrx = strFrx.Replace(", mat1.Decore", "");
					strFrx = strFrx.Replace(", mat.Decore", "");
					File.WriteAllText(frxFile, strFrx, Encoding.UTF8);
				}
			}
		}

		/// <summary>
		/// Every key in the list advances the progress form, even keys that do not load as a
		/// MaterialLift or that have an empty Desc and are skipped.
		/// </summary>
		private static void AddAluHardwareToAventos(List<string> list)
		{
			using (FormProgress fr = new FormProgress())
			{
				fr.Init(list.Count);
				fr.Show(false, true);
				for (int i = 0; i < list.Count; i++)
				{
					fr.SetCustomLabel("Updating: " + list[i]);
					MaterialLift material = Material.Create(list[i], null, null, 0m) as MaterialLift;
					if (material != null && !string.IsNullOrEmpty(material.Desc))
					{
						// A hole with the "Alu", "Alu,L" or "Alu,R" condition means this material was
						// already updated, so rerunning adds no duplicate holes.
						if (material.Holes.FirstOrDefault(h => h.Condition == "Alu" || h.Condition == "Alu,L" || h.Condition == "Alu,R") == null)
						{
							// Keys are tested in this order, so a key holding several of these
							// substrings takes the first branch; the fixed hole indices assume
							// each model's standard hole layout.
							if (list[i].Contains("22S") || list[i].Contains("22L"))
							{
								// The two existing holes become the non-Alu variants split by
								// thickness T at 16; the new Alu hole goes right after them and
								// reuses hole 6's OffH.
								material.Holes[5].Condition = "([T]>=16) and (neg([Alu]))";
								material.Holes[6].Condition = "([T]<16) and (neg([Alu]))";
								material.Holes.Insert(7, new LiftHole("12.5", material.Holes[6].OffH, 0, 0, "F",
									MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, @"Okovje\Evvovo\Aventos\20S4200A.MAC"), "BL_20S4200A", "Alu"));
							}
							else if (list[i].Contains("22K"))
							{
								// Same scheme as the 22S/22L branch, shifted one position down for
								// this model's hole list.
								material.Holes[4].Condition = "([T]>=16) and (neg([Alu]))";
								material.Holes[5].Condition = "([T]<16) and (neg([Alu]))";
								material.Holes.Insert(6, new LiftHole("12.5", material.Holes[5].OffH, 0, 0, "F",
									MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, @"Okovje\Evvovo\Aventos\20S4200A.MAC"), "BL_20S4200A", "Alu"));
							}
							else if (list[i].Contains("22F"))
							{
								material.Holes[5].Condition = "([T]>=16) and (neg([Alu]))";
								material.Holes[6].Condition = "([T]<16) and (neg([Alu]))";
								// Inserting at 7 and then at 8 leaves the left hole before the
								// right one; both take OffH from hole 6, which has not moved.
								material.Holes.Insert(7, new LiftHole("12.5", material.Holes[6].OffH, 0, 0, "F",
									MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, @"Okovje\Evvovo\Aventos\HFtop\175H5B00.MAC"), "BL_175H5B00_L", "Alu,L"));
								material.Holes.Insert(8, new LiftHole("12.5", material.Holes[6].OffH, 0, 0, "F",
									MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, @"Okovje\Evvovo\Aventos\HFtop\175H5B00.MAC"), "BL_175H5B00_R", "Alu,R"));
							}
							else if (list[i].Contains("20K2"))
							{
								// For the HK models the Alu hole is appended at the end and hole 2
								// is limited to the non-Alu case.
								material.Holes[2].Condition = "!Alu";
								material.Holes.Add(new LiftHole("12.5", material.Holes[2].OffH, 0, 0, "F",
									MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, @"Okovje\Evvovo\Aventos\HK-S\20K4A00A02.MAC"), "BL_20K4A00A02", "Alu"));
							}
							else if (list[i].Contains("20K1"))
							{
								material.Holes[2].Condition = "!Alu";
								material.Holes.Add(new LiftHole("15.5", material.Holes[2].OffH, 0, 0, "F",
									MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, @"Okovje\Evvovo\Aventos\HK-XS\20K4101A.MAC"), "BL_20K4101A", "Alu"));
							}
							// Runs for every loaded material without Alu holes, even when no model
							// branch above matched.
							material.SaveHoles();
						}
					}
					fr.Increment();
				}
				fr.Hide();
			}
		}

		/// <summary>
		/// The macro path is given in its Slovenian form and translated to the current language
		/// before it is written to MAT_MAC.
		/// </summary>
		private static void SetMaterialMacro(string matKey, string macro)
		{
			macro = MacroTranslate.TranslateMacroPathFromSlo(Global.Params.Language, macro);
			// Both values go through Quoted() and are concatenated into the statement text passed
			// to MetadataHelper.Update.
			MetadataHelper.Update("MATERIALS set MAT_MAC = " + macro.Quoted() + " where MAT_KEY = " + matKey.Quoted());
		}

		/// <summary>
		/// Without an image name, the material key itself names the image to download.
		/// </summary>
		private static void SetMaterialImageID(string matKey, string imgFileName = null)
		{
			if (imgFileName == null)
			{
				imgFileName = matKey;
			}
			int id = ManagerHelper.DownloadImageFromServer(imgFileName);
			// An id of -1 means no image id was obtained, and the record is left unchanged.
			if (id != -1)
			{
				MetadataHelper.Update("MATERIALS set MAT_IMAGE_ID = " + id + " where MAT_KEY = " + matKey.Quoted());
			}
		}

		/// <summary>
		/// One download serves the whole list, and a single statement with an IN list updates every
		/// key.
		/// </summary>
		private static void SetMaterialImageID(List<string> matList, string imgFileName)
		{
			int id = ManagerHelper.DownloadImageFromServer(imgFileName);
			if (id != -1)
			{
				MetadataHelper.Update("MATERIALS set MAT_IMAGE_ID = " + id + " where MAT_KEY IN (" + string.Join(",", matList.Select(m => m.Quoted()).ToList()) + ")");
			}
		}

		///////// ***** EDIT MTPRO FILES ***** /////////

		private static void EditMtsxGtvAxisPro()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "GtvAxisPro.mtsx";
				string mtsxFolder = "Predali";
				// Croatian installations keep drawer templates in Ladice instead of Predali.
				if (Global.Params.Language == Languages.Hrvatski) mtsxFolder = "Ladice";
				mtsxFile = Path.Combine(Global.Params.MtsxPath, mtsxFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// OfL 8.1 ==> OfL 9.5
				MTFreeHoles mtBlindHoles = mt.NodeData.Nodes[1].Nodes[0] as MTFreeHoles;
				// The first child of the second top-level node is taken as the blind hole node;
				// only an exact 8.1 is changed, so a template already at 9.5 or holding another
				// value is neither altered nor rewritten.
				if (Convert.ToDouble(mtBlindHoles.Parameters["OfL"].Value) == 8.1)
				{
					mtBlindHoles.Parameters["OfL"].Value = 9.5; // 8.1 ==> 9.5
					// The copy runs before Save, so the .bak keeps the unedited file while the
					// changes live only in mt.
					File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
					mt.Save();
				}
			}
			catch (Exception ex)
			{
				// The exception stops here; the user sees only its message and the template is not
				// saved.
				MessageBox.Show(ex.Message);
			}
		}

		private static void EditMtsxLicnica2()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "Licnice_2xm.mtsx";
				string nodeFolder = "Fronte";
				string paramHolHeight = "IZR_0";
				// German templates use KAL_0 and the H fronts parameters; all other languages use
				// IZR_0 and V.
				string paramFronts = "V"; // NEW (8.2.2013)
				if (Global.Params.Language == Languages.Hrvatski)
				{
					mtsxFile = "CelaLadica_2xm.mtsx";
				}
				else if (Global.Params.Language == Languages.Deutsch)
				{
					mtsxFile = "SchubladenVorstk_2xm.mtsx";
					nodeFolder = "Fronten";
					paramHolHeight = "KAL_0";
					paramFronts = "H";
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, nodeFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// FRONT HEIGHT - 10.10.2015 - ADDED PARAMETER TO CHECK IF THERE ARE ANY FRONTS (HORIZONTAL OR VERTICAL)
				NodeObject node1 = mt.NodeData.Nodes[0].Nodes[0];
				NodeObject node2 = mt.NodeData.Nodes[1].Nodes[0];
				string nodeFormula1 = node1.Parameters["H"].Formula;
				string nodeFormula2 = node2.Parameters["H"].Formula;
				// A wrapped formula ends with ")", so the edit runs only while both H formulas are
				// still unwrapped.
				if (!nodeFormula1.EndsWith(")") && !nodeFormula2.EndsWith(")"))
				{
					// With fronts parameter V and height IZR_0, a formula F becomes
					// if([..V1]+[..V2]==0;[..IZR_0];F), falling back to the new height when there
					// are no fronts.
					node1.Parameters["H"].Formula = "if([.." + paramFronts + "1]+[.." + paramFronts + "2]==0;[.." + paramHolHeight + "];" + nodeFormula1 + ")";
					node2.Parameters["H"].Formula = "if([.." + paramFronts + "1]+[.." + paramFronts + "2]==0;[.." + paramHolHeight + "];" + nodeFormula2 + ")";

					// NEW INTERMEDIATE FRONT HEIGHT (8.2.2013)
					Global.MTproUserParamTable = UserParameters.Create();
					// The definition is cloned from a freshly created user parameter table, so the
					// template gets its own copy.
					mt.NodeData.Parameters.Add(Global.MTproUserParamTable[paramHolHeight].Clone());
					// Height per front is (H-ZRZ-ZRS-(n-1)*ZRV)/n with n=PR1+PR2; for H=720,
					// ZRZ=3, ZRS=3, ZRV=2 and n=2 this gives (720-6-2)/2=356.
					mt.NodeData.Parameters[paramHolHeight].Formula = "([H]-[ZRZ]-[ZRS]-([PR1]+[PR2]-1)*[ZRV])/([PR1]+[PR2])";

					File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
					mt.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		// REVIEWED 8.2.2013
		private static void EditMtsxVrata2()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "Vrata2.mtsx";
				string nodeFolder = "Fronte";
				// The seam parameter has the same name in every language, and its presence marks
				// the template as updated.
				string paramNoGapDifHdl = "ASM"; // autoSeamMargin
				if (Global.Params.Language == Languages.Deutsch)
				{
					mtsxFile = "Ture2.mtsx";
					nodeFolder = "Fronten";
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, nodeFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// NEW AUTO SEAM MARGIN PARAMETER
				if (!mt.NodeData.Parameters.Exists(paramNoGapDifHdl))
				{
					Global.MTproUserParamTable = UserParameters.Create();
					mt.NodeData.Parameters.Add(Global.MTproUserParamTable[paramNoGapDifHdl].Clone());
					NodeObject node1 = mt.NodeData.Nodes[0].Nodes[0];
					NodeObject node2 = mt.NodeData.Nodes[1].Nodes[0];
					// The first door widens by ASM, and the second moves right and narrows by ASM,
					// so its right edge X+W stays where it was.
					if (node1 != null)
						node1.Parameters["W"].Formula += "+[.." + paramNoGapDifHdl + "]";
					if (node2 != null)
					{
						node2.Parameters["X"].Formula += "+[.." + paramNoGapDifHdl + "]";
						node2.Parameters["W"].Formula += "-[.." + paramNoGapDifHdl + "]";
					}
					File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
					mt.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private static void EditMtsxIzvlecnaPolica()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "IzvlPolica.mtsx";
				string mtsxFolder = "Predali";
				string Spredaj = "Spredaj";
				if (Global.Params.Language == Languages.Hrvatski)
				{
					mtsxFolder = "Ladice";
					Spredaj = "Sprijeda";
				}
				else if (Global.Params.Language == Languages.Deutsch)
				{
					// German installations are left out of this update entirely.
					return;
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, mtsxFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// FIRST PARAMETER
				ParFloat parIns = mt.NodeData.Parameters["Ins"] as ParFloat;
				// The update proceeds only when Ins still holds a formula, which is then cleared.
				if (!string.IsNullOrEmpty(parIns.Formula)) // ONLY IF HAS NO VALUE
				{
					parIns.Formula = "";
					// The front node is looked up by its language-specific name among top-level
					// nodes only.
					NodeObject node = mt.NodeData.Nodes.FirstOrDefault(node1 => node1.Name == Spredaj);
					// If that node is missing or its Act already has a formula, nothing is saved
					// and the cleared Ins is discarded with mt.
					if (node != null && string.IsNullOrEmpty(node.Parameters["Act"].Formula))
					{
						node.Parameters["Act"].Formula = "[.Ins]";

						File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
						mt.Save();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private static void EditMtsxEvvovoTandemPodaljsekUtora()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "EvvovoTandem.mtsx";
				string mtsxFolder = "Predali";
				string nodeStrL = "StrL";
				string nodeDontoLad = "Dno";
				if (Global.Params.Language == Languages.Hrvatski)
				{
					mtsxFolder = "Ladice";
					nodeStrL = "StrL";
					nodeDontoLad = "Pod";
				}
				else if (Global.Params.Language == Languages.Deutsch)
				{
					mtsxFolder = "Schubladen";
					nodeStrL = "SeiteL";
					nodeDontoLad = "Boden";
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, mtsxFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// UTP PARAMETER - 4.9.2014 - ADDED FUNCTION IF NO NUMBER ENTERED IN MATERIAL DIALOG BOX
				if (mt.NodeData.Parameters.Exists("UTP"))
				{
					ParFloat parUTP = mt.NodeData.Parameters["UTP"] as ParFloat;
					// StrToFloatDef returns -999.9 when the formula is not a plain number, so only
					// a numeric UTP is replaced, and a rerun after the replacement stops here.
					if (MtConvert.StrToFloatDef(parUTP.Formula, -999.9) == -999.9)   // CHECK IF FORMULA IS NOT NUMBER
					{
						return;
					}
					// In Slovenian this yields [Dno.X]-[StrL.X]-2, which takes the value from the
					// bottom and side positions instead of a fixed number.
					parUTP.Formula = "[" + nodeDontoLad + ".X]-[" + nodeStrL + ".X]-2";

					File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
					mt.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private static void EditMtsxEvvovoTandemF()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "EvvovoTandem.mtsx";
				string mtsxFolder = "Predali";
				string nStrL = "StrL";
				string nStrD = "StrD";
				string nDno = "Dno";
				string namIzr = "IZR";
				if (Global.Params.Language == Languages.Hrvatski)
				{
					mtsxFolder = "Ladice";
					nStrL = "StrL";
					nStrD = "StrD";
					nDno = "Pod";
					namIzr = "IZR";
				}
				else if (Global.Params.Language == Languages.Deutsch)
				{
					mtsxFolder = "Schubladen";
					nStrL = "SeiteL";
					nStrD = "SeiteR";
					nDno = "Boden";
					namIzr = "KAL";
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, mtsxFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// NEW HEIGHT PARAMETERS (19/16)
				if (!mt.NodeData.Parameters.Exists(namIzr + "_1"))
				{
					// The absence of the _1 height parameter marks the template as not yet
					// updated; EditMtsxEvvovoTandemFdod depends on this parameter existing.
					Global.MTproUserParamTable = UserParameters.Create();
					mt.NodeData.Parameters.Add(Global.MTproUserParamTable[namIzr + "_1"].Clone());
					mt.NodeData.Parameters.Add(Global.MTproUserParamTable[namIzr + "_2"].Clone());
					// ZRIZ 49 selects 19 and 5.5; any other value keeps the old 16 and 5, so the
					// formulas below still give the previous results.
					mt.NodeData.Parameters[namIzr + "_1"].Formula = "IF([ZRIZ]=49;19;16)";
					mt.NodeData.Parameters[namIzr + "_2"].Formula = "IF([ZRIZ]=49;5.5;5)"; // CORRECTED TO 5.5MM ON 5.5.2014

					NodeObject nodeL = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == nStrL);
					if (nodeL != null)
					{
						// PARAMETER IZR - 553.889/R33.9/W17.6/S55.4 (OR SYNCH. 57)
						nodeL.Parameters["X"].Formula = nodeL.Parameters["X"].Formula.Replace("16", "[." + namIzr + "_1]");
						// String.Replace changes every occurrence of the text in the formula, and
						// only the "+5)" ending is swapped for the _2 parameter.
						nodeL.Parameters["X"].Formula = nodeL.Parameters["X"].Formula.Replace("+5)", "+[." + namIzr + "_2])");
					}

					NodeObject nodeR = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == nStrD);
					if (nodeR != null)
					{
						// PARAMETER IZR - 553.889/R33.9/W17.6/S55.4 (OR SYNCH. 57)
						nodeR.Parameters["X"].Formula = nodeR.Parameters["X"].Formula.Replace("16", "[." + namIzr + "_1]");
						// The right side mirrors the left but ends in "-5)".
						nodeR.Parameters["X"].Formula = nodeR.Parameters["X"].Formula.Replace("-5)", "-[." + namIzr + "_2])");
					}

					NodeObject nodeD = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == nDno);
					if (nodeD != null && nodeD.Nodes.Count > 0)
					{
						MTFreeHoles mtB1 = nodeD.Nodes[0] as MTFreeHoles;
						if (mtB1 != null)
							mtB1.Parameters["OfL"].Formula = mtB1.Parameters["OfL"].Formula.Replace("21+", "[..ZRIZ]/2+");
					}

					// NEW SYNCH RAIL 49MM FRONT (Mat=T57.1140S; L=31)
					NodeObject nodeS = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == "SynchroSt");
					if (nodeS != null)
					{
						// A SynchroSt node without Mat ends the method before saving, and all
						// edits made above are discarded.
						if (nodeS.Parameters.Exists("Mat"))
						{
							nodeS.Parameters["Mat"].Formula = nodeS.Parameters["Mat"].Formula.Replace("T55.889W", "T57.1140S");
							// Only the template's original material and length texts are swapped
							// for the 49 mm synchro rail values.
							nodeS.Parameters["L"].Formula = nodeS.Parameters["L"].Formula.Replace("277", "31");
						}
						else
						{
							return;
						}
					}

					File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
					mt.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private static void EditMtsxEvvovoTandemFdod()
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFile = "EvvovoTandem.mtsx";
				string mtsxFolder = "Predali";
				string nStrL = "StrL";
				string nStrD = "StrD";
				string namIzr = "IZR";
				if (Global.Params.Language == Languages.Hrvatski)
				{
					mtsxFolder = "Ladice";
					nStrL = "StrL";
					nStrD = "StrD";
					namIzr = "IZR";
				}
				else if (Global.Params.Language == Languages.Deutsch)
				{
					mtsxFolder = "Schubladen";
					nStrL = "SeiteL";
					nStrD = "SeiteR";
					namIzr = "KAL";
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, mtsxFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// PRESET PARAMETER (IZR)
				if (mt.NodeData.Parameters.Exists(namIzr + "_1"))
				{
					// This runs only once the _1 height parameter exists, so EditMtsxEvvovoTandemF
					// must have run on the same file first.
					NodeObject nodeL = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == nStrL);
					// The thickness node two levels down is edited only when the child counts show
					// that it exists.
					if (nodeL != null && nodeL.Nodes.Count >= 2 && nodeL.Nodes[1].Nodes.Count >= 1)
						nodeL.Nodes[1].Nodes[0].Parameters["T"].Formula = nodeL.Nodes[1].Nodes[0].Parameters["T"].Formula.Replace("16", "[..." + namIzr + "_1]");

					NodeObject nodeR = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == nStrD);
					if (nodeR != null && nodeR.Nodes.Count >= 2 && nodeR.Nodes[1].Nodes.Count >= 1)
						nodeR.Nodes[1].Nodes[0].Parameters["T"].Formula = nodeR.Nodes[1].Nodes[0].Parameters["T"].Formula.Replace("16", "[..." + namIzr + "_1]");

					// No marker is checked and no .bak is made here, so each call rewrites the
					// file even after the "16" texts are gone.
					mt.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// mtsxFile is a bare file name; it is combined with the language folder below.
		/// </summary>
		private static void EditMtsxDrawerAddMacDist(string mtsxFile)
		{
			if (Global.DontUpdateDataOrMtsx())
			{
				return;
			}
			try
			{
				string mtsxFolder = "Predali";
				string tMatRoot = @"Okovje\Haefele\Vodila";
				string namStrag = "Zadaj";
				double offDistZ = 0;
				double offDistY = 0;
				if (Global.Params.Language == Languages.Hrvatski)
				{
					mtsxFolder = "Ladice";
					tMatRoot = @"Okov\Haefele\Vodilice";
					namStrag = "Straga";
				}
				else if (Global.Params.Language == Languages.Deutsch)
				{
					mtsxFolder = "Schubladen";
					tMatRoot = @"Beschlage\Haefele\Auszuge";
					namStrag = "Hinten";
				}
				// The product name inside the file name picks the offsets; any other drawer keeps
				// zero offsets in both directions.
				if (mtsxFile.Contains("Legrabox"))
				{
					offDistY = 3;
					offDistZ = 14.6;
				}
				else if (mtsxFile.Contains("Antaro"))
				{
					offDistY = 2;
					offDistZ = 24;
				}
				else if (mtsxFile.Contains("Merivobox"))
				{
					offDistY = 2.5;
					offDistZ = 34;
				}
				mtsxFile = Path.Combine(Global.Params.MtsxPath, mtsxFolder, mtsxFile);
				if (!File.Exists(mtsxFile))
				{
					return;
				}
				LangSupp.MTpro = new LangSupp(Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);

				Mtsx mt = Mtsx.Create(mtsxFile);

				// An existing DLT parameter marks the template as already updated.
				if (mt.NodeData.Parameters.Exists("DLT"))
				{
					return;
				}
				NodeObject nodeL = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == "DistL");
				if (nodeL == null)
				{
					return;
				}
				NodeObject nodeR = mt.NodeData.Nodes.FirstOrDefault(n => n.Name == "DistR");
				if (nodeR == null)
				{
					return;
				}

				Global.MTproUserParamTable = UserParameters.Create();
				mt.NodeData.Parameters.Add(Global.MTproUserParamTable["DLT"].Clone());
				// The old Dist nodes turn off when DLT is set and the new macros turn on only with
				// DLT, so a single set of distribution holes is active at a time.
				nodeL.Parameters["Act"].Formula = nodeL.Parameters["Act"].Formula + " AND NEG([.DLT])";
				nodeR.Parameters["Act"].Formula = nodeR.Parameters["Act"].Formula + " AND NEG([.DLT])";

				// NEW DISTRIBUTION HOLES FOR LEFT AND RIGHT REAR HEIGHT ADDITION
				string altStragDno = "";
				// For Legrabox, Z is lowered by 1 when the rear height parameter exceeds 101.
				if (mtsxFile.Contains("Legrabox"))
				{
					altStragDno = "-if([.." + namStrag + "]>101;1;0)";
				}

				MacroNode macroL = new MacroNode("MacDistL");
				macroL.Parameters["Act"].Formula = "[..OffL]>0 AND [..DLT]";
				macroL.Parameters["X"].Formula = "[.X]-25-[..ZDP]/2";
				// The Y offset is applied only when Ins is 1, together with OfLon.
				macroL.Parameters["Y"].Formula = "[.Y]-[.W]+37-IF([..Ins]=1;[..OfLon]+" + DoubleExtension.FormatUni(offDistY, 1) + ";0)";
				macroL.Parameters["Z"].Formula = "[.Z]+" + DoubleExtension.FormatUni(offDistZ, 1) + altStragDno;
				macroL.Parameters["Mat"].Value = "HA_540_24_927";
				macroL.Parameters["BPath"].Value = tMatRoot;
				MacroNode macroD = new MacroNode("MacDistR");
				macroD.Parameters["Act"].Formula = "[..OffR]>0 AND [..DLT]";
				// The right macro sits on the far side at X+L and is mirrored through MirXY, while
				// its Y and Z formulas match the left one.
				macroD.Parameters["X"].Formula = "[.X]+[.L]+25+[..ZDP]/2";
				macroD.Parameters["Y"].Formula = "[.Y]-[.W]+37-IF([..Ins]=1;[..OfLon]+" + DoubleExtension.FormatUni(offDistY, 1) + ";0)";
				macroD.Parameters["Z"].Formula = "[.Z]+" + DoubleExtension.FormatUni(offDistZ, 1) + altStragDno;
				macroD.Parameters["MirXY"].Value = 1;
				macroD.Parameters["Mat"].Value = "HA_540_24_927";
				macroD.Parameters["BPath"].Value = tMatRoot;
				// Both macros are added under the first top-level node, next to each other.
				mt.NodeData.Nodes[0].Nodes.Add(macroL, false);
				mt.NodeData.Nodes[0].Nodes.Add(macroD, false);

				File.Copy(mtsxFile, Path.ChangeExtension(mtsxFile, ".bak"), true); // MAKE A BACKUP
				mt.Save();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

	}
}
