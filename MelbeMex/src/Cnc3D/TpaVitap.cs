/*
 * Turns a part's horizontal holes into text program files with a ".tcn" extension. WriteCode is
 * the entry point: it either writes all six SIDE blocks into one file per face through SaveCode,
 * or, when SetFields is on, writes one file per hole direction through SaveCodeVitapSetFields and
 * SaveCodeForOneSide. WriteHoles turns each horizontal hole into "W#1501" lines and sorts them
 * into six per-side lists. WriteHeader then adds the header to pCode, and the side lists are
 * appended after it. pCode, the side lists and the counter cnt are shared state, and each save
 * method clears them before it fills them again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
	public class TpaVitap
	{
		/// <summary>
		/// EOL only breaks lines inside the single header string, because File.WriteAllLines
		/// already puts a line break between list entries.
		/// </summary>
		const string EOL = "\r\n";
		const string SEP = " ";

		Mtc pMtc;
		/// <summary>
		/// Supplies the WS= number of each written hole line; the saves reset it to 1 and it is
		/// post-incremented, so the first line gets WS=1.
		/// </summary>
		int cnt;
		List<string> pCode;
		/// <summary>
		/// Each list gathers the hole lines for the SIDE# block that has the same number.
		/// </summary>
		List<string> pSide1;
		List<string> pSide2;
		List<string> pSide3;
		List<string> pSide4;
		List<string> pSide5;
		List<string> pSide6;

		CncSettingsTpaVitap cncSettings;
		string file_name;

		/// <summary>
		/// The part's CncSettings must be a CncSettingsTpaVitap, because the as-cast yields null
		/// for any other type and later code reads it without a check.
		/// </summary>
		public TpaVitap(Mtc pMtcData)
		{
			pMtc = pMtcData;
			cncSettings = pMtcData.CncSettings as CncSettingsTpaVitap;

			pCode = new List<string>();
			pSide1 = new List<string>();
			pSide2 = new List<string>();
			pSide3 = new List<string>();
			pSide4 = new List<string>();
			pSide5 = new List<string>();
			pSide6 = new List<string>();
		}

		/// <summary>
		/// Adds two entries to pCode: the machine line and one multi-line block. When changeDim is
		/// true, DL takes sir and DH takes dol, so a 600 by 400 part is written as DL=400 DH=600;
		/// field and mirror only appear when SetFields is on.
		/// </summary>
		void WriteHeader(bool changeDim = false, int field = 0, int mirror = 0)
		{
			string sided = "";
			string side = "";
			// записываем в код информацию о работе машины
			pCode.Add(@"TPA\ALBATROS\EDICAD\" + cncSettings.Version + ":" + cncSettings.Header);
			// записываем информацию о том, где производятся работы со сверловкой
			if (pSide1.Count > 0) side += @"1;";
			if (pSide2.Count > 0) side += @"2;";
			if (pSide3.Count > 0) side += @"3;";
			if (pSide4.Count > 0) side += @"4;";
			if (pSide5.Count > 0) side += @"5;";
			if (pSide6.Count > 0) side += @"6;";
			sided += @"::SIDE=" + @"5;" + EOL;
			//сооружаем строку с размерами детали
			if(!changeDim)
				sided += @"::UNm DL=" + MtConvert.FormatUni(pMtc.dol) + @" DH=" + MtConvert.FormatUni(pMtc.sir) + @" DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
			else
				sided += @"::UNm DL=" + MtConvert.FormatUni(pMtc.sir) + @" DH=" + MtConvert.FormatUni(pMtc.dol) + @" DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;

			// #0 receives mirror and #1 receives field, while #2 to #4 are always 0.
			if (cncSettings.SetFields)
			{
				sided += "EXE{" + EOL;
				sided += "#0=" + mirror + EOL;
				sided += "#1=" + field + EOL;
				sided += "#2=0" + EOL;
				sided += "#3=0" + EOL;
				sided += "#4=0" + EOL;
				sided += "}EXE" + EOL;
			}

			// The VAR and SPEC blocks are written empty, followed by fixed OPTI parameters. There
			// is no EOL after "}OPTI", so the next list entry starts on the line that
			// WriteAllLines begins.
			sided += "VAR{" + EOL;
			sided += "}VAR" + EOL;
			sided += "SPEC{" + EOL;
			sided += "}SPEC" + EOL;
			sided += "OPTI{" + EOL;

			sided += ":: OPTIMIZE=%;3 SEQSIDE11=%;1 SEQSIDE12=%;0 SEQSIDE13=%;0 SEQSIDE14=%;0 SEQSIDE15=%;0 SEQSIDE16=%;0 SEQCODE11=%;3 SEQCODE12=%;0 SEQCODE13=%;0 SEQCODE14=%;0 MINCHTOOL=%;0 ORDX11=%;0 SEQSIDE11_1=%;5 SEQSIDE12_1=%;0 SEQSIDE13_1=%;0 SEQSIDE14_1=%;0 SEQSIDE15_1=%;0 SEQSIDE16_1=%;0 SEQCODE11_1=%;3 SEQCODE12_1=%;4" + EOL;
			sided += ":: SEQCODE13_1=%;5 SEQCODE14_1=%;0 MINCHTOOL_1=%;0 ORDX11_1=%;0 SEQSIDE11_2=%;0 SEQSIDE12_2=%;0 SEQSIDE13_2=%;0 SEQSIDE14_2=%;0 SEQSIDE15_2=%;0 SEQSIDE16_2=%;0 SEQCODE11_2=%;0 SEQCODE12_2=%;0 SEQCODE13_2=%;0 SEQCODE14_2=%;0 MINCHTOOL_2=%;0 ORDX11_2=%;0 SEQSIDE11_3=%;0 SEQSIDE12_3=%;0 SEQSIDE13_3=%;0 SEQSIDE14_3=%;0" + EOL;
			sided += ":: SEQSIDE15_3=%;0 SEQSIDE16_3=%;0 SEQCODE11_3=%;0 SEQCODE12_3=%;0 SEQCODE13_3=%;0 SEQCODE14_3=%;0 MINCHTOOL_3=%;0 ORDX11_3=%;0 SEQSIDE11_4=%;0 SEQSIDE12_4=%;0 SEQSIDE13_4=%;0 SEQSIDE14_4=%;0 SEQSIDE15_4=%;0 SEQSIDE16_4=%;0 SEQCODE11_4=%;0 SEQCODE12_4=%;0 SEQCODE13_4=%;0 SEQCODE14_4=%;0 MINCHTOOL_4=%;0" + EOL;
			sided += ":: ORDX11_4=%;0 SEQSIDE11_5=%;0 SEQSIDE12_5=%;0 SEQSIDE13_5=%;0 SEQSIDE14_5=%;0 SEQSIDE15_5=%;0 SEQSIDE16_5=%;0 SEQCODE11_5=%;0 SEQCODE12_5=%;0 SEQCODE13_5=%;0 SEQCODE14_5=%;0 MINCHTOOL_5=%;0 ORDX11_5=%;0" + EOL;


			sided += "}OPTI";

			pCode.Add(sided);
		}

		/// <summary>
		/// Penetrated maps to "1", Countersink to "2", and any other mode to "0".
		/// </summary>
		String GetVerModus(VerModes modus)
		{
			if (modus == VerModes.Penetrated)
				return "1";
			if (modus == VerModes.Countersink)
				return "2";

			return "0";
		}


		/// <summary>
		/// Skips holes whose dir.z is 1, as well as vertical holes and holes of any other type.
		/// Horizontal holes go to a side list by direction: XP to side 6, XM to side 4, YP to side
		/// 3 and YM to side 5. A horizontal hole in any other direction produces no line.
		/// </summary>
		void WriteHoles()
		{
			string stR = "";
			string stRi1 = "";
			string stRi2 = "";

			for (int i = 0; i < pMtc.pListHoles.Count; i++)
			{
				MtcHole hole = pMtc.pListHoles[i];

				if (hole.dir.z == 1)
					continue;

				if (hole.type == MtcHoleTypes.Vertical)
				{
					String ver_modus = GetVerModus(hole.ver_modus);
					continue;
				}

				if (hole.type == MtcHoleTypes.Horizontal)
				{
					String tool = cncSettings.Drills.GetToolNr(hole.dia, hole.hor_dir.ToString());

					//горизонтальные сверловки

					//находим остаток
					double x = Math.Round(hole.dep - Math.Floor(hole.dep), 5); ;

					stRi1 = "0";
					stRi2 = "0";

					//задало остаток сравниваем на 2.3 попадание в зубчитку
					if (hole.dia == 8 && x == 0.01)
					{
						stRi1 = "1";
						stRi2 = "1";
					}
					else if (hole.dia == 8 && x == 0.99)
					{
						stRi1 = "1";
						stRi2 = "0";
					}

					stR = "1";


					double d = 0;

					// Writes rep lines whose #8020 position starts at ym and steps by dy. For
					// example, ym 32, dy 32 and rep 3 give 32, 64 and 96. The depth is written
					// negated in #8540, and the tool number comes from GetToolNr with "N".
					if (hole.hor_dir == HorDirs.XP)
					{
						for (int j = 0; j < hole.rep; j++)
						{
							pSide6.Add("W#1501{ ::WT2 WS=" + (cnt++) + " #8098=forainsert.tmcr #6=5 #8015=0 #8020=" + MtConvert.FormatUni(hole.ym + d) + " #8021=" + MtConvert.FormatUni(hole.zm) + " #8500=" + stR + " #8501=" + stRi1 + " #8502=" + stRi2 + " #8503=1 #8504=0 #8505=" + cncSettings.Drills.GetToolNr(hole.dia, "N") + " #8518=0  #8521=11  #8540=" + MtConvert.FormatUni(-hole.dep) + " }W");
							d += hole.dy;
						}
						continue;
					}
					if (hole.hor_dir == HorDirs.XM)
					{
						for (int j = 0; j < hole.rep; j++)
						{
							pSide4.Add("W#1501{ ::WT2 WS=" + (cnt++) + " #8098=forainsert.tmcr #6=5 #8015=0 #8020=" + MtConvert.FormatUni(hole.ym + d) + " #8021=" + MtConvert.FormatUni(hole.zm) + " #8500=" + stR + " #8501=" + stRi1 + " #8502=" + stRi2 + " #8503=1 #8504=0 #8505=" + cncSettings.Drills.GetToolNr(hole.dia, "N") + " #8518=0  #8521=11  #8540=" + MtConvert.FormatUni(-hole.dep) + " }W");
							d += hole.dy;
						}
						continue;
					}

					// The Y directions use xm as the position and step by dx.
					if (hole.hor_dir == HorDirs.YP)
					{
						for (int j = 0; j < hole.rep; j++)
						{
							pSide3.Add("W#1501{ ::WT2 WS=" + (cnt++) + " #8098=forainsert.tmcr #6=5 #8015=0 #8020=" + MtConvert.FormatUni(hole.xm + d) + " #8021=" + MtConvert.FormatUni(hole.zm) + " #8500=" + stR + " #8501=" + stRi1 + " #8502=" + stRi2 + " #8503=1 #8504=0 #8505=" + cncSettings.Drills.GetToolNr(hole.dia, "N") + " #8518=0  #8521=11  #8540=" + MtConvert.FormatUni(-hole.dep) + " }W");
							d += hole.dx;
						}
						continue;
					}

					if (hole.hor_dir == HorDirs.YM)
					{
						for (int j = 0; j < hole.rep; j++)
						{
							pSide5.Add("W#1501{ ::WT2 WS=" + (cnt++) + " #8098=forainsert.tmcr #6=5 #8015=0 #8020=" + MtConvert.FormatUni(hole.xm + d) + " #8021=" + MtConvert.FormatUni(hole.zm) + " #8500=" + stR + " #8501=" + stRi1 + " #8502=" + stRi2 + " #8503=1 #8504=0 #8505=" + cncSettings.Drills.GetToolNr(hole.dia, "N") + " #8518=0  #8521=11  #8540=" + MtConvert.FormatUni(-hole.dep) + " }W");
							d += hole.dx;
						}
						continue;
					}
				}
			}

		}

		/// <summary>
		/// WriteHeader reads the side lists' counts, so WriteHoles must fill them first. All six
		/// SIDE blocks are written even when they are empty. A write failure shows a message box
		/// instead of throwing.
		/// </summary>
		void SaveCode(string file_name)
		{
			cnt = 1;
			pCode.Clear();
			pSide1.Clear();
			pSide2.Clear();
			pSide3.Clear();
			pSide4.Clear();
			pSide5.Clear();
			pSide6.Clear();

			WriteHoles();

			WriteHeader();

			//записываем в код сверловки для тех сторон, где есть обработки
			pCode.Add("SIDE#" + "1" + "{");
			pCode.AddRange(pSide1);
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "2" + "{");
			pCode.AddRange(pSide2);
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "3" + "{");
			pCode.AddRange(pSide3);
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "4" + "{");
			pCode.AddRange(pSide4);
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "5" + "{");
			pCode.AddRange(pSide5);
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "6" + "{");
			pCode.AddRange(pSide6);
			pCode.Add("}SIDE");

			//записываем код в файл
			try
			{
				File.WriteAllLines(file_name, pCode.ToArray());
			}
			catch
			{
				MessageBox.Show("Error writing file: " + file_name);
			}
		}

        /// <summary>
        /// Writes one file per horizontal-hole direction. The first file written gets the plain
        /// name, and later files get a postfix. A part with no horizontal holes in any direction
        /// produces no file.
        /// </summary>
        void SaveCodeVitapSetFields(string file_name)
        {
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
			pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();

            WriteHoles();

			List<string> header = new List<string>();
			header.AddRange(pCode);

			// This call comes before the Has and equal flags below are read.
			pMtc.CheckHorizontalHoles();

			bool isFirst = true;

			// If both X directions have holes and they are equal, one file is written from side 6
			// with field 0x0C. Otherwise XP is written with field 0 and XM with field 1, mirror 1
			// and the postfix "_R" unless it is the first file. Both X cases swap the part's
			// dimensions.
			if (pMtc.HasXPholes && pMtc.HasXMholes && pMtc.HolesXPequalXM)
			{
				SaveCodeForOneSide(file_name, header, pSide6, true, "", 0x0C, 0);
				isFirst = false;
			}
			else
			{
				if (pMtc.HasXPholes)
				{
					SaveCodeForOneSide(file_name, header, pSide6, true, "", 0, 0);
					isFirst = false;
				}
				if (pMtc.HasXMholes)
				{
					SaveCodeForOneSide(file_name, header, pSide4, true, isFirst ? "" : "_R", 0x01, 1);
					isFirst = false;
				}
			}

			// Y files keep the dimensions unswapped. The equal pair writes side 3 with "_FB" and
			// returns, YP uses "_F" with field 1 and mirror 1, and YM uses "_B" with field 0.
			if (pMtc.HasYPholes && pMtc.HasYMholes && pMtc.HolesYPequalYM)
			{
				SaveCodeForOneSide(file_name, header, pSide3, false, isFirst ? "" : "_FB", 0x0C, 0);
				return;
			}

			if (pMtc.HasYPholes)
			{
				SaveCodeForOneSide(file_name, header, pSide3, false, isFirst ? "" : "_F", 0x01, 1);
                isFirst = false;
			}
			if (pMtc.HasYMholes)
			{
                SaveCodeForOneSide(file_name, header, pSide5, false, isFirst ? "" : "_B", 0, 0);
            }
		}

		/// <summary>
		/// Rebuilds pCode as the header, then pCodeFirst, then six SIDE blocks in which only block
		/// 5 holds the given lines. The postfix goes before the last four characters, so "part.tcn"
		/// with "_R" becomes "part_R.tcn", and a name shorter than four characters makes Insert
		/// throw.
		/// </summary>
		void SaveCodeForOneSide(string file_name, List<string> pCodeFirst, List<string> pSide, bool changeDim, string filePostfix, int field, int mirror)
		{
			pCode.Clear();

			WriteHeader(changeDim, field, mirror);
			pCode.AddRange(pCodeFirst);

			pCode.Add("SIDE#" + "1" + "{");
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "2" + "{");
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "3" + "{");
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "4" + "{");
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "5" + "{");
			pCode.AddRange(pSide);
			pCode.Add("}SIDE");
			pCode.Add("SIDE#" + "6" + "{");
			pCode.Add("}SIDE");

			var fileName = file_name.Insert(file_name.Length - 4, filePostfix);
			//записываем код в файл
			try
			{
                File.WriteAllLines(fileName, pCode.ToArray());
            }
			catch
			{
				MessageBox.Show("Error writing file: " + fileName);
			}
		}

		/// <summary>
		/// Collects vertical holes that lie within 19 of the edge for side 3, 4, 5 or 6 and hands
		/// each index to DeleteHole by reference. Sides 4 and 6 swap x and y and copy dy into dx.
		/// Side 5 measures ym from the far edge, so sir 400 and ym 390 give ym 10. Any other side
		/// value returns an empty list.
		/// </summary>
		List<MtcHole> FindVerticalHoles(int side)
		{
			double minDist = 19;
			List<MtcHole> vertHoles = new List<MtcHole>();

			for (int i = 0; i < pMtc.pListHoles.Count; i++)
			{
				MtcHole mtcHole = pMtc.pListHoles[i];
				if (mtcHole.type != MtcHoleTypes.Vertical)
					continue;
				switch (side)
				{
					case 3:
						if (mtcHole.ym <= minDist)
						{
							vertHoles.Add(mtcHole);
							pMtc.DeleteHole(ref i);
						}
						break;
					case 4:
						if (mtcHole.xm >= pMtc.dol - minDist)
						{
							double t = mtcHole.xm;
							mtcHole.xm = mtcHole.ym;
							mtcHole.dx = mtcHole.dy;
							mtcHole.ym = pMtc.dol - t;
							vertHoles.Add(mtcHole);
							pMtc.DeleteHole(ref i);
						}
						break;
					case 5:
						if (mtcHole.ym >= pMtc.sir - minDist)
						{
							mtcHole.ym = pMtc.sir - mtcHole.ym;
							vertHoles.Add(mtcHole);
							pMtc.DeleteHole(ref i);
						}
						break;
					case 6:
						if (mtcHole.xm <= minDist)
						{
							double t = mtcHole.xm;
							mtcHole.xm = mtcHole.ym;
							mtcHole.dx = mtcHole.dy;
							mtcHole.ym = t;
							vertHoles.Add(mtcHole);
							pMtc.DeleteHole(ref i);
						}
						break;
				}
			}
			return vertHoles;
		}

		/// <summary>
		/// Returns without writing anything when the CncDowels registration check fails. Otherwise
		/// file 1 is always written, and a double-sided part without SetFields is turned,
		/// optionally mirrored and written again as file 2. The file names are recorded in both
		/// paths.
		/// </summary>
		public void WriteCode()
		{
            if (!MelbeMex.Global.CopyProtection.IsRegistered(MelbeMex.CopyProtectionModules.CncDowels, 5, true))
                   return;
            string extension = ".tcn";
			file_name = pMtc.GetFullCncFileName(1, extension);
			if (cncSettings.SetFields)
            {
                SaveCodeVitapSetFields(file_name);
            }
            else
            {
                SaveCode(file_name);
                if (pMtc.SidesCount == MtcSides.DoubleSided)
                {
                    pMtc.TurnMtc();
                    pMtc.ResetNadmera();
                    if (pMtc.GetCncDataMirror())
                    {
                        pMtc.MirrorMtc();
                        pMtc.field = pMtc.GetCncDataField();
                    }
                    file_name = pMtc.GetFullCncFileName(2, extension);
                    SaveCode(file_name);
                }
            }
			pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
		}
	}
}
