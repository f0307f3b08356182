/*
 * Turns the machining data held by an Mtc into a text program made of headed blocks, and writes
 * that program to a file. WriteCode is the entry point and calls SaveCode once or twice. SaveCode
 * fills the shared pCode list in a fixed order: header, contours, subprograms, nut cuts, holes,
 * consoles. It then joins the list with carriage returns and saves it. Each writer that walks an
 * Mtc list removes every item it handles through a Delete call that takes the index by ref, so
 * skipped items stay in the list. Hole, contour, nut and subprogram coordinates are mirrored from
 * the piece dimensions according to the configured zero corner, Nicla.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using VelraLin;
using AlsaZo;

namespace Cnc3D
{
    public class WoodWop25
    {
        /// <summary>
        /// Used between the key=value lines inside a block and, through String.Join in SaveCode,
        /// between blocks, so every line of the output ends with a bare carriage return.
        /// </summary>
        private const string EOL = "\r";
        /// <summary>
        /// Set by an `as` cast, so it is null unless the Mtc carries CncSettingsWoodWop25 settings;
        /// the constructor dereferences it at once.
        /// </summary>
        private CncSettingsWoodWop25 cncSettings;
        private Mtc pMtc;
        /// <summary>
        /// Each entry is one block of one or more lines. Only SaveCode with header set clears it,
        /// which lets a header-only pass and an end-only pass accumulate into one file.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// strL, strW and strT are the first comma-separated parts of ParamLen, ParamWid and
        /// ParamThk. They serve as variable names in the header and as the values of LA, BR and DI.
        /// </summary>
        private string strL;
        private string strW;
        private string strT;
        public WoodWop25(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsWoodWop25;

            pCode = new List<string>();

            // A setting with no comma yields the whole string as tmp[0]; for example "L" gives
            // "L", and "L,x" also gives "L".
            var tmp = cncSettings.ParamLen.Split(',');
            strL = tmp[0];

            tmp = cncSettings.ParamWid.Split(',');
            strW = tmp[0];

            tmp = cncSettings.ParamThk.Split(',');
            strT = tmp[0];
        }

        private void AddSubPrograms(string place)
        {
        }
        /// <summary>
        /// Emits four blocks in order. The first assigns pMtc.dol, sir and deb to the three
        /// parameter names. The next two give the program name, then the fixed program parameters.
        /// The last gives the piece block, whose LA, BR and DI refer back to those names, plus the
        /// NX, NY and NZ offsets.
        /// </summary>
        private void WriteHeader(string fname)
        {
            pCode.Add("[000 \\spremenljivke\\");

            // PadRight pads short names with spaces up to 8 characters and never truncates, so "L"
            // becomes "L" followed by seven spaces, then "=".
            string tmp = strL.PadRight(8) + "=" + MtConvert.FormatUni(pMtc.dol) + EOL;
            tmp += strW.PadRight(8) + "=" + MtConvert.FormatUni(pMtc.sir) + EOL;
            tmp += strT.PadRight(8) + "=" + MtConvert.FormatUni(pMtc.deb);
            pCode.Add(tmp);

            pCode.Add("<000 \\program\\");
            // Only the file name without folder and extension goes into NM.
            tmp = "NM=" + Path.GetFileNameWithoutExtension(fname) + EOL;
            // The KM line is written only when elem is set.
            if (pMtc.elem != null)
                tmp += "KM=" + pMtc.elem.SumnikToSicnik() + EOL;
            tmp += "OSY=001";
            pCode.Add(tmp);

            pCode.Add("<001 \\Par.prog\\");
            tmp = "VP=100" + EOL;
            tmp += "OP=" + cncSettings.VerOptiMode.ToString() + EOL;
            tmp += "FM=" + cncSettings.Fm.ToString() + EOL;
            tmp += "LU=0";
            pCode.Add(tmp);

            pCode.Add("<002 \\obdelovanec\\");
            tmp = "LA=" + strL + EOL;
            tmp += "BR=" + strW + EOL;
            tmp += "DI=" + strT + EOL;

            // Only LeftFront and RightBack add NX and NY, from the _L/_S sums and the _D/_Z sums
            // respectively. A LeftBack corner gets a block with NZ alone.
            if (cncSettings.Nicla == WWnullpoints.LeftFront)
            {
                tmp += "NX=" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L) + EOL;
                tmp += "NY=" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_S + pMtc.auto_nadmera_S) + EOL;
            }
            else if (cncSettings.Nicla == WWnullpoints.RightBack)
            {
                tmp += "NX=" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_D + pMtc.auto_nadmera_D) + EOL;
                tmp += "NY=" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z) + EOL;
            }

            tmp += "NZ=" + MtConvert.FormatUni(pMtc.premikZ);
            pCode.Add(tmp);

            AddSubPrograms("s");
        }

        /// <summary>
        /// Penetrated holes map to SSS or LSL, and every other mode maps to SS or LS. In each case
        /// the matching quick flag picks the S variant; VerHoleData turns the code into a block
        /// heading.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
            {
                if (cncSettings.QuickModePenetrated)
                    return "SSS";
                else
                    return "LSL";
            }
            else
            {
                if (cncSettings.QuickMode)
                    return "SS";
                else
                    return "LS";
            }
        }
        /// <summary>
        /// Emits one vertical hole block after rewriting the mode. A Penetrated hole shallower than
        /// deb, and any Normal, Large or Countersink hole, become Normal. They then get an SS or LS
        /// heading plus a TI depth line. A Penetrated hole at least as deep as deb keeps its mode,
        /// gets SSS or LSL, and has no TI.
        /// </summary>
        private void VerHoleData(string xm, string ym, string dia, string dep, VerModes mode,
            string raster, string kol, double kot)
        {
            double diam = MtConvert.StrToFloatDef(dia, 0.0f);
            // An unparseable depth falls back to 999.9. Such a hole is then never shallower than
            // deb (unless deb exceeds 999.9), so a Penetrated hole stays Penetrated.
            double depth = MtConvert.StrToFloatDef(dep, 999.9);

            // Example: deb 18 and dep "10" give 10 < 18, so this Penetrated hole is written as a
            // Normal hole with TI=10.
            if ((depth < pMtc.deb) && (mode == VerModes.Penetrated))
            {
                cncSettings.Drills.GetToolNr(diam, "S");
                mode = VerModes.Normal;
            }
            else if ((mode == VerModes.Normal) || (mode == VerModes.Large))
            {
                cncSettings.Drills.GetToolNr(diam, "N");
                mode = VerModes.Normal;
            }
            else if (mode == VerModes.Countersink)
            {
                cncSettings.Drills.GetToolNr(diam, "V");
                mode = VerModes.Normal;
            }

            string xmode = GetVerModus(mode);
            if (xmode == "SS")
                pCode.Add("<015 \\BohrVertSS\\");
            else if (xmode == "LS")
                pCode.Add("<016 \\BohrVertLS\\");
            else if (xmode == "LSL")
                pCode.Add("<014 \\BohrLSL\\");
            else if (xmode == "SSS")
                pCode.Add("<011 \\BohrSSS\\");

            string tmp = "XA=" + xm + EOL;
            tmp += "YA=" + ym + EOL;
            tmp += "DU=" + dia + EOL;
            tmp += "AN=" + kol + EOL;
            tmp += "AB=" + raster + EOL;
            // The values are rounded to 3 decimals. For example, kot = π/2 gives XR=0 and YR=1.
            // ToString uses the invariant culture, like the FormatUni values.
            tmp += "XR=" + Math.Round(Math.Cos(kot), 3).ToString(CultureInfo.InvariantCulture) + EOL;
            tmp += "YR=" + Math.Round(Math.Sin(kot), 3).ToString(CultureInfo.InvariantCulture) + EOL;
            if (mode != VerModes.Penetrated)
                tmp += "TI=" + dep;

            pCode.Add(tmp);
        }
        /// <summary>
        /// The direction picks the heading. An unknown direction returns before anything is added,
        /// so that hole produces no block but is still removed by WriteHoles.
        /// </summary>
        private void HorHoleData(string xm, string ym, string zm, string dia, string dep,
            HorDirs hor_dir, string raster, string kol, double ang)
        {
            switch (hor_dir)
            {
                case HorDirs.XP: pCode.Add("<025 \\VRedH_X+\\"); break;
                case HorDirs.XM: pCode.Add("<024 \\VRedH_X-\\"); break;
                case HorDirs.YP: pCode.Add("<026 \\VRedH_Y+\\"); break;
                case HorDirs.YM: pCode.Add("<027 \\VRedH_Y-\\"); break;
                default: return;
            }

            string tmp = "XA=" + xm + EOL;
            tmp += "YA=" + ym + EOL;
            tmp += "ZA=" + zm + EOL;
            tmp += "DU=" + dia + EOL;
            tmp += "TI=" + dep + EOL;
            tmp += "AN=" + kol + EOL;
            tmp += "AB=" + raster;

            pCode.Add(tmp);
        }
        /// <summary>
        /// Walks pListHoles and writes each vertical or horizontal hole, translating it for the
        /// zero corner. With dol 600 and sir 400, a hole at (100,50) is written as (500,350) for
        /// RightBack and (100,350) for LeftBack. A corner other than these three leaves X and Y as
        /// "0".
        /// </summary>
        private void WriteHoles()
        {
            MtcHole pHole;
            CVector3D dir;
            string x, y, z;
            string dia, dep, raster;
            string kol;
            double kot, ang;
            double fkot;
            int i = 0;
            // i is passed by ref to DeleteHole, so the loop resumes from whatever index that call
            // leaves.
            for (; i < pMtc.pListHoles.Count; i++)
            {
                pHole = pMtc.pListHoles[i];
                // The comparison is exact: only holes whose dir.z equals 1.0 are skipped, and
                // those stay in pListHoles because the delete at the end is not reached.
                if (pHole.dir.z == 1.0f)
                    continue;
                x = "0";
                y = "0";
                if (cncSettings.Nicla == WWnullpoints.LeftFront)
                {
                    x = MtConvert.FormatUni(pHole.xm);
                    y = MtConvert.FormatUni(pHole.ym);
                }
                else if (cncSettings.Nicla == WWnullpoints.RightBack)
                {
                    x = MtConvert.FormatUni(pMtc.dol - pHole.xm);
                    y = MtConvert.FormatUni(pMtc.sir - pHole.ym);
                }
                else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                {
                    x = MtConvert.FormatUni(pHole.xm);
                    y = MtConvert.FormatUni(pMtc.sir - pHole.ym);
                }

                z = MtConvert.FormatUni(pHole.zm);
                dia = MtConvert.FormatUni(pHole.dia);
                dep = MtConvert.FormatUni(pHole.dep);
                dir = new CVector3D(pHole.dir);
                // The z part is zeroed so the horizontal branch takes the angle of the direction
                // in the XY plane only.
                dir.z = 0.0f;
                kol = MtConvert.FormatUni(pHole.rep, 0.0f);
                raster = MtConvert.FormatUni(pHole.GetRepeatRaster());
                if (pHole.type == MtcHoleTypes.Vertical)
                {
                    // RightBack mirrors both axes, a half turn, so it adds 180°. LeftBack mirrors
                    // Y only; it adds 180° except at 0° and 180°. For example, 90° becomes 270°
                    // while 0° stays 0°.
                    fkot = pHole.GetRepeatAngle();
                    if (cncSettings.Nicla == WWnullpoints.RightBack)
                        fkot += 180.0f;
                    else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                    {
                        if ((fkot != 0) && (fkot != 180))
                            fkot += 180.0f;
                    }
                    kot = MtConvert.DegToRad(fkot);
                    VerHoleData(x, y, dia, dep, pHole.ver_modus, raster, kol, kot);
                }
                else if (pHole.type == MtcHoleTypes.Horizontal)
                {
                    // The direction is rewritten on the hole itself. RightBack swaps X+ with X-
                    // and Y+ with Y-, then negates the raster. LeftBack swaps only the Y pair and
                    // negates the raster only for X directions, so "32" becomes "-32".
                    if (cncSettings.Nicla == WWnullpoints.RightBack)
                    {
                        if (pHole.hor_dir == HorDirs.XP)
                            pHole.hor_dir = HorDirs.XM;
                        else if (pHole.hor_dir == HorDirs.XM)
                            pHole.hor_dir = HorDirs.XP;
                        else if (pHole.hor_dir == HorDirs.YM)
                            pHole.hor_dir = HorDirs.YP;
                        else if (pHole.hor_dir == HorDirs.YP)
                            pHole.hor_dir = HorDirs.YM;

                        // The raster string is parsed back to a number for negation; text that
                        // does not parse becomes 0.
                        raster = MtConvert.FormatUni(-MtConvert.StrToFloatDef(raster, 0f));
                    }
                    else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                    {
                        if (pHole.hor_dir == HorDirs.YM)
                            pHole.hor_dir = HorDirs.YP;
                        else if (pHole.hor_dir == HorDirs.YP)
                            pHole.hor_dir = HorDirs.YM;

                        if ((pHole.hor_dir == HorDirs.XM) || (pHole.hor_dir == HorDirs.XP))
                            raster = MtConvert.FormatUni(-MtConvert.StrToFloatDef(raster, 0.0f));
                    }

                    // The XY direction angle in degrees gets 180° more for RightBack and is handed
                    // on in radians.
                    fkot = MtConvert.RadToDeg(dir.AngleOfVector_XY());
                    if (cncSettings.Nicla == WWnullpoints.RightBack)
                        fkot += 180.0f;

                    ang = MtConvert.DegToRad(fkot);
                    HorHoleData(x, y, z, dia, dep, pHole.hor_dir, raster, kol, ang);
                }

                pMtc.DeleteHole(ref i);
            }
        }
        /// <summary>
        /// Opens contour number kon_no as element $E0 and sets the start point by a rapid move at
        /// Z=0. WriteKontura calls it once per contour, before the first segment.
        /// </summary>
        private void WriteStartPoint(string x1, string y1, string kon_no)
        {
            var tmp = "]" + kon_no + EOL;
            tmp += "$E0" + EOL;
            tmp += "G00" + EOL;
            tmp += "X=" + x1 + EOL;
            tmp += "Y=" + y1 + EOL;
            tmp += "Z=0";
            pCode.Add(tmp);
        }
        /// <summary>
        /// Right gives "6", Left gives "5", and any other value gives "0"; the result becomes the
        /// RK entry of the milling block.
        /// </summary>
        private string GetCorrection(ToolCorrection corr)
        {
            if (corr == ToolCorrection.Right)
                return "6";
            else if (corr == ToolCorrection.Left)
                return "5";
            return "0";
        }
        /// <summary>
        /// Each written contour becomes a start element $E0, then one element $E1..$En per segment,
        /// then a milling block and a Z block. Both blocks refer to that contour by kon_no. kon_no
        /// starts at "1" and grows only when a contour is written, so skipped contours leave no
        /// gap.
        /// </summary>
        private void WriteKontura()
        {
            MtcKontura pKon;
            MtcKonturaData pData;
            string x1 = "0", y1 = "0";
            string x2 = "0", y2 = "0";
            string kon_no = "1";
            string tmp;

            int i = 0;
            for (; i < pMtc.pListKontura.Count; i++)
            {
                pKon = pMtc.pListKontura[i];
                // FORMAT contours are written on any side; any other contour on side BOT is
                // skipped and kept in the list.
                if ((pKon.Type != KonturaTypes.FORMAT) && (pKon.Side == Sides.BOT))
                    continue;

                if (pKon.Count > 0 && pKon.Type != KonturaTypes.FORMAT)
                {
                    pData = pKon[0];
                    // On the second side of a double-sided piece, a non-FORMAT contour whose first
                    // segment has z2 at or below 0 is skipped. Example: with deb 18, z2 0 gives 18
                    // >= 18 and is skipped, while z2 5 gives 13 and is written.
                    if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 1
                        && pMtc.deb - pData.z2 >= pMtc.deb)
                        continue;
                }

                // A contour for which IsHole is true is not written; a message box is shown and
                // the contour stays in the list.
                if (pKon.IsHole())
                {
                    MessageBox.Show("Drilling with router not prepared!");
                    continue;
                }

                for (int j = 0; j < pKon.Count; j++)
                {
                    pData = pKon[j];
                    // The points are mirrored to match the zero corner, as the holes are.
                    x1 = x2 = "0";
                    y1 = y2 = "0";
                    if (j == 0)
                    {
                        if (cncSettings.Nicla == WWnullpoints.LeftFront)
                        {
                            x1 = MtConvert.FormatUni(pData.x1, 3.0f);
                            y1 = MtConvert.FormatUni(pData.y1, 3.0f);
                        }
                        else if (cncSettings.Nicla == WWnullpoints.RightBack)
                        {
                            x1 = MtConvert.FormatUni(pMtc.dol - pData.x1, 3.0f);
                            y1 = MtConvert.FormatUni(pMtc.sir - pData.y1, 3.0f);
                        }
                        else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                        {
                            x1 = MtConvert.FormatUni(pData.x1, 3.0f);
                            y1 = MtConvert.FormatUni(pMtc.sir - pData.y1, 3.0f);
                        }

                        WriteStartPoint(x1, y1, kon_no);
                    }

                    // Element numbers run from $E1 to $E(Count). A segment that is neither a line
                    // nor an arc gets only this line.
                    pCode.Add("$E" + (j + 1).ToString());

                    if (pData.type == MegaType.MEGA_LINE)
                    {
                        pCode.Add("G01.0");

                        if (cncSettings.Nicla == WWnullpoints.LeftFront)
                        {
                            x2 = MtConvert.FormatUni(pData.x2, 3.0f);
                            y2 = MtConvert.FormatUni(pData.y2, 3.0f);
                        }
                        else if (cncSettings.Nicla == WWnullpoints.RightBack)
                        {
                            x2 = MtConvert.FormatUni(pMtc.dol - pData.x2, 3.0f);
                            y2 = MtConvert.FormatUni(pMtc.sir - pData.y2, 3.0f);
                        }
                        else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                        {
                            x2 = MtConvert.FormatUni(pData.x2, 3.0f);
                            y2 = MtConvert.FormatUni(pMtc.sir - pData.y2, 3.0f);
                        }

                        tmp = "X=" + x2 + EOL;
                        tmp += "Y=" + y2 + EOL;
                        tmp += "Z=0";
                        pCode.Add(tmp);
                    }
                    else if (pData.type == MegaType.MEGA_ARC)
                    {
                        // A left back zero corner mirrors only Y, which reverses the rotation.
                        if ((pData.ArcDir == ArcDirs.CW) != (cncSettings.Nicla == WWnullpoints.LeftBack))
                            pCode.Add("G02.0");
                        else
                            pCode.Add("G03.0");

                        // The radius key is RK for an ordinary arc and RG when ArcLarge is set.
                        string g = "K";
                        if (pData.ArcLarge)
                            g = "G";

                        if (cncSettings.Nicla == WWnullpoints.LeftFront)
                        {
                            x2 = MtConvert.FormatUni(pData.x2, 3.0f);
                            y2 = MtConvert.FormatUni(pData.y2, 3.0f);
                        }
                        else if (cncSettings.Nicla == WWnullpoints.RightBack)
                        {
                            x2 = MtConvert.FormatUni(pMtc.dol - pData.x2, 3.0f);
                            y2 = MtConvert.FormatUni(pMtc.sir - pData.y2, 3.0f);
                        }
                        else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                        {
                            x2 = MtConvert.FormatUni(pData.x2, 3.0f);
                            y2 = MtConvert.FormatUni(pMtc.sir - pData.y2, 3.0f);
                        }

                        tmp = "X=" + x2 + EOL;
                        tmp += "Y=" + y2 + EOL;
                        tmp += "Z=0" + EOL;
                        tmp += "R" + g + "=" + MtConvert.FormatUni(pData.r, 3.0f) + EOL;
                        tmp += ".X=" + x2 + EOL;
                        tmp += ".Y=" + y2 + EOL;
                        tmp += ".I=" + MtConvert.FormatUni(pData.PntCenter.x, 4.0f) + EOL;
                        tmp += ".J=" + MtConvert.FormatUni(pData.PntCenter.y, 4.0f) + EOL;
                        tmp += ".K=0.0000" + EOL;
                        tmp += ".A=" + MtConvert.FormatUni(MtConvert.RadToDeg(pData.a1), 4.0f) + EOL;
                        tmp += ".E=" + MtConvert.FormatUni(MtConvert.RadToDeg(pData.a2), 4.0f);

                        pCode.Add(tmp);
                    }

                    // After the last segment, the milling block spans the elements from kon_no:0
                    // to kon_no:Count. For example, contour 2 with four segments gives EA=2:0 and
                    // EE=2:4. The Z block takes deb minus the last segment's z1, so deb 18 and z1
                    // 5 give Z_=13.
                    if (j == pKon.Count - 1)
                    {
                        tmp = "<035 \\Konturfraesen\\" + EOL;
                        tmp += "EA=" + kon_no + ":0" + EOL;
                        tmp += "RI=1" + EOL;
                        tmp += "RK=" + GetCorrection(pKon.Corr) + EOL;
                        tmp += "EE=" + kon_no + ":" + (j + 1).ToString() + EOL;
                        tmp += "T_=" + pKon.Tool.Key + EOL;
                        tmp += "S_=100" + EOL;
                        tmp += "F_=" + pKon.Tool.V.ToString() + EOL;
                        tmp += "P61=" + MtConvert.FormatUni(pKon.Offset);
                        pCode.Add(tmp);

                        tmp = "<041 \\Z neu\\" + EOL;
                        tmp += "FF=32" + EOL;
                        tmp += "Z_=" + MtConvert.FormatUni(pMtc.deb - pData.z1, 2.0f) + EOL;
                        tmp += "EA=" + kon_no + ":0" + EOL;
                        tmp += "RI=1";
                        pCode.Add(tmp);
                    }
                }

                pMtc.DeleteKontura(ref i);
                // kon_no is kept as text; it is parsed and incremented only after a contour was
                // written.
                kon_no = (int.Parse(kon_no) + 1).ToString();
            }
        }
        /// <summary>
        /// Writes straight saw cuts when AutoNutFalz is set and skips cuts on side BOT, leaving
        /// them in the list. Rounded start and end Y equal gives an X cut. Failing that, rounded X
        /// equal gives a Y cut; anything else is a diagonal C cut. Each cut is shifted sideways by
        /// half the saw thickness, then mirrored for the zero corner.
        /// </summary>
        private void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz)
                return;

            string strPr = "";
            string xs, ys, xe, ye;
            MtcZaga pData;

            // The tool names are looked up once; saw thickness is looked up per cut at the next
            // step.
            string tool_x = cncSettings.Saws.GetXsaw(0.0, 0.0, ZagaTypes.NUT).Tool;
            string tool_y = cncSettings.Saws.GetYsaw().Tool;
            string tool_c = cncSettings.Saws.GetCsaw().Tool;

            xs = ys = xe = ye = "0";

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                pData = pMtc.pListNut[i];
                if (pData.Side == Sides.BOT)
                    continue;

                strPr = "";

                double th;
                // Math.Round rounds halves to even by default; for example, ys 100.4 and ye 99.6
                // both round to 100, so the cut counts as an X cut.
                if ((Math.Round(pData.ys) == Math.Round(pData.ye)))
                    th = cncSettings.Saws.GetXsaw(0.0, 0.0, ZagaTypes.NUT).Thk;
                else if ((Math.Round(pData.xs) == Math.Round(pData.xe)))
                    th = cncSettings.Saws.GetYsaw().Thk;
                else
                    th = cncSettings.Saws.GetCsaw().Thk;

                CVector2D v = (new CPoint2D(pData.xe, pData.ye) - new CPoint2D(pData.xs, pData.ys));
                double o = v.AngleOfVector();

                // (-sin o, cos o) is perpendicular to the cut's direction vector, so both ends
                // move sideways by th/2. The shifted values are stored back into pData before
                // mirroring.
                pData.xs -= (th / 2) * Math.Sin(o);
                pData.xe -= (th / 2) * Math.Sin(o);
                pData.ys += (th / 2) * Math.Cos(o);
                pData.ye += (th / 2) * Math.Cos(o);

                if (cncSettings.Nicla == WWnullpoints.LeftFront)
                {
                    xs = MtConvert.FormatUni(pData.xs);
                    ys = MtConvert.FormatUni(pData.ys);
                    xe = MtConvert.FormatUni(pData.xe);
                    ye = MtConvert.FormatUni(pData.ye);
                }
                else if (cncSettings.Nicla == WWnullpoints.RightBack)
                {
                    xs = MtConvert.FormatUni(pMtc.dol - pData.xs);
                    ys = MtConvert.FormatUni(pMtc.sir - pData.ys);
                    xe = MtConvert.FormatUni(pMtc.dol - pData.xe);
                    ye = MtConvert.FormatUni(pMtc.sir - pData.ye);
                }
                else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                {
                    xs = MtConvert.FormatUni(pData.xs);
                    ys = MtConvert.FormatUni(pMtc.sir - pData.ys);
                    xe = MtConvert.FormatUni(pData.xe);
                    ye = MtConvert.FormatUni(pMtc.sir - pData.ye);
                }

                // The orientation is decided again on the shifted values. An X cut writes only XE,
                // a Y cut only YE, and a C cut both.
                if ((Math.Round(pData.ys) == Math.Round(pData.ye)))
                {
                    pCode.Add("<017 \\nut X\\");
                    // An AG line is added only when a tool name is configured for that
                    // orientation.
                    if (!string.IsNullOrEmpty(tool_x))
                        strPr += "AG=" + tool_x + EOL;

                    strPr += "XA=" + xs + EOL;
                    strPr += "YA=" + ys + EOL;
                    strPr += "XE=" + xe + EOL;
                }
                else if ((Math.Round(pData.xs) == Math.Round(pData.xe)))
                {
                    pCode.Add("<018 \\nut Y\\");
                    if (!string.IsNullOrEmpty(tool_y))
                        strPr += "AG=" + tool_y + EOL;

                    strPr += "XA=" + xs + EOL;
                    strPr += "YA=" + ys + EOL;
                    strPr += "YE=" + ye + EOL;
                }
                else
                {
                    pCode.Add("<047 \\nut C\\");
                    if (!string.IsNullOrEmpty(tool_c))
                        strPr += "AG=" + tool_c + EOL;

                    strPr += "XA=" + xs + EOL;
                    strPr += "YA=" + ys + EOL;
                    strPr += "XE=" + xe + EOL;
                    strPr += "YE=" + ye + EOL;
                }

                strPr += "TI=" + MtConvert.FormatUni(pData.Dep) + EOL;
                strPr += "TV=0" + EOL;
                strPr += "LM=0" + EOL;
                strPr += "EM=0";

                pCode.Add(strPr);
                pMtc.DeleteNut(ref i);
            }
        }
        private void SubProgramData(string x, string y, string z, string name, string param)
        {
            
        }
        /// <summary>
        /// Skips entries whose dir.x is exactly 1.0, leaving them in the list. For every other
        /// entry it computes mirrored X and Y, with Z "0" for vertical entries and zm for
        /// horizontal ones, and passes them to SubProgramData before removing the entry.
        /// </summary>
        private void WriteSubPrograms()
        {
            MtcHole pData;
            string x, y;

            x = y = "0";
            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
            {
                pData = pMtc.pListSubPrograms[i];
                if (pData.dir.x == 1.0f)
                    continue;

                if (cncSettings.Nicla == WWnullpoints.LeftFront)
                {
                    x = MtConvert.FormatUni(pData.xm);
                    y = MtConvert.FormatUni(pData.ym);
                }
                else if (cncSettings.Nicla == WWnullpoints.RightBack)
                {
                    x = MtConvert.FormatUni(pMtc.dol - pData.xm);
                    y = MtConvert.FormatUni(pMtc.sir - pData.ym);
                }
                else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                {
                    x = MtConvert.FormatUni(pData.xm);
                    y = MtConvert.FormatUni(pMtc.sir - pData.ym);
                }

                if (pData.type == MtcHoleTypes.Vertical)
                {
                    SubProgramData(x, y, MtConvert.FormatUni(0.0f), pData.sub_program, "");
                }
                else if (pData.type == MtcHoleTypes.Horizontal)
                {
                    SubProgramData(x, y, MtConvert.FormatUni(pData.zm), pData.sub_program, "");
                }

                pMtc.DeleteSubProgram(ref i);
            }
        }
        private void AddNCstop()
        {
        }
        /// <summary>
        /// Adds the heading once, before the first console, then one line per console of the form
        /// Xn=xs followed by the ys of each of its vakuums, comma-separated. An empty console list
        /// adds nothing. These coordinates are not mirrored.
        /// </summary>
        private void WriteConsoles()
        {
            MtcConsole pData;
            string strPr;
            int n = 0;

            for (int i = 0; i < pMtc.pListConsoles.Count; i++)
            {
                if (n == 0)
                {
                    pCode.Add("<070 \\Sauger\\");
                }

                pData = pMtc.pListConsoles[i];
                strPr = "X" + n.ToString() + "=" + MtConvert.FormatUni(pData.xs);

                for (int j = 0; j < pData.VakuumCount(); j++)
                {
                    MtcVakuum v = pData.GetItem(j);
                    strPr += "," + MtConvert.FormatUni(v.ys, 2);
                }

                pCode.Add(strPr);
                // The X name uses the count of consoles written, since DeleteConsole adjusts i.
                n++;
                pMtc.DeleteConsole(ref i);
            }
        }
        /// <summary>
        /// With header set, the list is cleared, the header is written and AddConsoles is called on
        /// the Mtc. The four writers always run; with end set, the consoles and the closing "!"
        /// follow and the file is saved.
        /// </summary>
        private void SaveCode(string file_name, bool header, bool end)
        {
            if (header)
            {
                pCode.Clear();
                WriteHeader(file_name);
                pMtc.AddConsoles();
            }

            WriteKontura();
            WriteSubPrograms();
            WriteZaga();
            WriteHoles();

            if (end)
            {
                WriteConsoles();

                AddSubPrograms("e");

                pCode.Add("!" + EOL);
                file_name = file_name.SumnikToSicnik();
                try
                {
                    // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                    // .NET Core. A write failure shows a message and is not rethrown.
                    File.WriteAllText(file_name, String.Join(EOL, pCode.ToArray()), Encoding.Default);
                }
                catch
                {
                    MessageBox.Show("Error writing file: " + file_name);
                }
            }
        }
        /// <summary>
        /// Entry point. When DoubleSided is set, both sides go into one file: the first pass writes
        /// the header but not the end, and the second pass appends and saves. Between passes the
        /// piece is turned only if SidesCount is DoubleSided; otherwise the second pass still runs
        /// on whatever items the lists still hold.
        /// </summary>
        public void WriteCode()
        {
            string file_name = pMtc.GetFullCncFileName(1, ".mpr");

            if (pMtc.DoubleSided)
            {
                SaveCode(file_name, true, false);
                if (pMtc.SidesCount == MtcSides.DoubleSided)
                {
                    AddNCstop();
                    pMtc.TurnMtc();
                    pMtc.ResetNadmera();
                    if (pMtc.GetCncDataMirror())
                        pMtc.MirrorMtc();
                }
                SaveCode(file_name, false, true);
            }
            else
            {
                // Otherwise the first side is saved alone. A second side, when present, is turned
                // and written with a fresh header to file number 2, and field is reassigned only
                // when the side is mirrored.
                SaveCode(file_name, true, true);
                if (pMtc.SidesCount == MtcSides.DoubleSided)
                {
                    pMtc.TurnMtc();
                    pMtc.ResetNadmera();
                    if (pMtc.GetCncDataMirror())
                    {
                        pMtc.MirrorMtc();
                        pMtc.field = pMtc.GetCncDataField();
                    }
                    file_name = pMtc.GetFullCncFileName(2, ".mpr");
                    SaveCode(file_name, true, true);
                }
            }

            // Runs after every path, so the file names are recorded once both sides are written.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }
    }
}
