/*
 * Turns the machining data held in an Mtc into a text program, one file per machined side.
 * WriteCode drives SaveCode, which clears the shared pCode buffer, fills it in a fixed order with
 * header, contours, holes, optional grooves and a closing M2, and then writes it to disk. Each
 * writer deletes the elements it emits from pMtc, so on double-sided parts the second pass, run
 * after turning and optional mirroring, sees only what is left. The g55 field carries the offset
 * word chosen in WriteHeader into later rows. The ALBERTI type also appends a binary index record
 * and rewrites the file names before any output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using System.IO;
using VelraLin;
using VelraLin.LanguageSupport;
using MelbeMex;
using AlsaZo;
using AdvProperyGridControl;

namespace Cnc3D
{
    /// <summary>
    /// TPA 3D(Vacuum sistèmas) and TPS 2D (Genesis 2000 sistèmas)
    /// </summary>
    public class TpaGenesis
    {
        private const string EOL = "\r\n";
        /// <summary>
        /// Part data shared with the caller; writers read dimensions from it and delete processed
        /// elements from its lists, and WriteCode turns, mirrors and renames it, so it is changed
        /// once WriteCode returns.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Reset in the constructor and switched to G54 by WriteHeader for the ALBERTI type, so
        /// WriteHeader has to run before the writers that embed it.
        /// </summary>
        private string g55 = "G55"; //bàzes nominala 2.origina
        /// <summary>
        /// Output rows of the side currently being written; SaveCode clears it before each side.
        /// </summary>
        private List<string> pCode;
        private CncSettingsTpaGenesis cncSettings;

        public TpaGenesis(Mtc pMtcData)
        {
            pMtc = pMtcData;
            // Requires CncSettings to be a CncSettingsTpaGenesis, since the as cast yields null
            // for any other type.
            cncSettings = pMtcData.CncSettings as CncSettingsTpaGenesis;
            pCode = new List<string>();
            g55 = "G55";
            // AutoMitter is cleared on the shared settings object itself when the CncProcessor5ax
            // module is not registered, so the change outlives this instance.
            if (cncSettings.AutoMitter && MelbeMex.Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false) == false)
            {
                cncSettings.AutoMitter = false;
            }
        }

        private void WriteHeader()
        {
            //G71X... Y... Z...T0X
            if (cncSettings.Type == GenesisTypes.ALBERTI)
            {
                g55 = "G54";
            }

            // X, Y and Z of the size row carry dol, sir and deb, followed by T00 and the
            // configured HeaderAddOn text.
            string s = "G71";
            s += "X" + MtConvert.FormatUni(pMtc.dol);
            s += "Y" + MtConvert.FormatUni(pMtc.sir);
            s += "Z" + MtConvert.FormatUni(pMtc.deb);
            s += "T00";
            s += cncSettings.HeaderAddOn;
            pCode.Add(s);
            pCode.Add("G150(" + pMtc.elem.SumnikToSicnik() + ")");
            // The allowance row is written only when either allowance is positive, and it then
            // carries both values, even one that is zero.
            if (pMtc.nadmera_L > 0 || pMtc.nadmera_S > 0)
            {
                s = "G92G54P5";
                s += "Y" + MtConvert.FormatUni(pMtc.nadmera_S);
                s += "X" + MtConvert.FormatUni(pMtc.nadmera_L);
                pCode.Add(s);
            }
        }

        /// <summary>
        /// Gives the direction key for the drill lookup: Penetrated gives S, every other mode N.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
                return "S";
            else
                return "N";
        }

        /// <summary>
        /// Walks pListHoles, writing vertical holes as tool-block rows or fallback cycles and
        /// horizontal holes as one row per repetition, then deletes each processed hole from pMtc.
        /// </summary>
        private void WriteHoles()
        {
            string toolname, GenesisDir, strZcounter, toolNrs;
            int NoTools, repTools, repPartial;
            double xp, yp, xStep, yStep, vzLen;
            MtcHole pHole;
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                pHole = pMtc.pListHoles[i];
                // Skipped holes are not deleted, so they remain in pMtc for a later pass such as
                // the turned second side in WriteCode.
                if (pHole.dir.z == 1) //plocašnata pozicija e vika NE botus
                    continue;

                xp = pHole.xm; yp = pHole.ym; xStep = pHole.dx; yStep = pHole.dy;
                if (pHole.type == MtcHoleTypes.Vertical)
                {
                    GenesisDir = GetVerModus(pHole.ver_modus);
                    toolname = cncSettings.Drills.GetToolNr(pHole.dia, GenesisDir);
                    vzLen = cncSettings.Drills[toolname].VZ;
                    // Counter derived from the tool's VZ as Ceiling(VZ / 3) with no decimals, e.g.
                    // VZ 10 gives 4.
                    strZcounter = MtConvert.FormatUni(Math.Ceiling(vzLen / 3), 0);

                    toolNrs = DrillTable.GetChosenTools(toolname, pHole.dx, pHole.dy);
                    // When GetChosenTools returns blank, a fallback cycle is written that carries
                    // the diameter as R54 instead of tool numbers.
                    if (string.IsNullOrWhiteSpace(toolNrs))
                    {
                        // Only dx set gives an X row ending at I = xm + (rep - 1) * dx, e.g. xm
                        // 50, rep 4, dx 32 gives I 146 and K 32; only dy set gives a Y row with
                        // end J; both or neither set write one cycle at the first position.
                        if (pHole.dy == 0 && pHole.dx != 0)
                            pCode.Add("G185" + g55 + "P5R54=" + MtConvert.FormatUni(pHole.dia)
                            + "X" + MtConvert.FormatUni(pHole.xm)
                            + "Y" + MtConvert.FormatUni(pHole.ym) + "Z" + MtConvert.FormatUni(pHole.dep)
                            + "I" + MtConvert.FormatUni(pHole.xm + (pHole.rep - 1) * pHole.dx)
                            + "K" + MtConvert.FormatUni(Math.Abs(pHole.dx)));
                        else if (pHole.dy != 0 && pHole.dx == 0)
                            pCode.Add("G186" + g55 + "P5R54=" + MtConvert.FormatUni(pHole.dia)
                            + "X" + MtConvert.FormatUni(pHole.xm)
                            + "Y" + MtConvert.FormatUni(pHole.ym) + "Z" + MtConvert.FormatUni(pHole.dep)
                            + "J" + MtConvert.FormatUni(pHole.ym + (pHole.rep - 1) * pHole.dy)
                            + "K" + MtConvert.FormatUni(Math.Abs(pHole.dy)));
                        else
                            pCode.Add("G81G90" + g55 + "P5R54=" + MtConvert.FormatUni(pHole.dia)
                                + "X" + MtConvert.FormatUni(pHole.xm) + "Y" + MtConvert.FormatUni(pHole.ym) + "Z" + MtConvert.FormatUni(pHole.dep));
                        // i is passed by ref so the call can shift the loop position after
                        // removing the hole; continue skips the general delete at the loop end.
                        pMtc.DeleteHole(ref i);
                        continue;
                    }

                    // Tool numbers are joined by dropping the commas, e.g. "1,2" becomes "12".
                    string strFz = toolNrs.Replace(",", "");
                    NoTools = DrillTable.GetNoTools(toolNrs);
                    // Each row covers NoTools positions; e.g. rep 5 with NoTools 2 gives two full
                    // rows and repPartial 1, and with xm 32, dx 32 the rows start at 32 and 96 and
                    // the leftover row at 160.
                    repTools = pHole.rep / NoTools;
                    repPartial = pHole.rep - repTools * NoTools;

                    string spindelCode = "";
                    // The R/Q spindle part is added only for Large mode or holes at least as deep
                    // as the part, and only when VZ is non-zero; the leftover row reuses it.
                    if (pHole.ver_modus == VerModes.Large || pHole.dep >= pMtc.deb)
                    {
                        if (vzLen != 0)
                            spindelCode = "R" + strZcounter + "Q" + MtConvert.FormatUni(vzLen);
                    }
                    for (int r = 0; r < repTools; r++)
                    {
                        pCode.Add("G81G90" + g55 + "P5T01" + strFz + spindelCode
                            + "X" + MtConvert.FormatUni(xp) + "Y" + MtConvert.FormatUni(yp) + "Z" + MtConvert.FormatUni(pHole.dep));
                        xp += NoTools * pHole.dx;
                        yp += NoTools * pHole.dy;
                    }
                    if (repPartial > 0)
                    {
                        // The leftover row uses the tool list returned by GetPartialTool for
                        // repPartial positions and starts where the full rows stopped.
                        toolNrs = DrillTable.GetPartialTool(toolNrs, repPartial); ;
                        strFz = toolNrs.Replace(",", "");
                        pCode.Add("G81G90" + g55 + "P5T01" + strFz + spindelCode
                            + "X" + MtConvert.FormatUni(xp) + "Y" + MtConvert.FormatUni(yp) + "Z" + MtConvert.FormatUni(pHole.dep));
                    }
                }
                else if (pHole.type == MtcHoleTypes.Horizontal)
                {
                    // The direction key is the enum name, so only XP, XM, YP and YM produce output
                    // below; any other name writes nothing, yet the hole is still deleted.
                    GenesisDir = pHole.hor_dir.ToString();
                    toolname = cncSettings.Drills.GetToolNr(pHole.dia, GenesisDir);

                    // Zero steps become 1 only for the K field of the fallback rows; the position
                    // loops keep adding the raw dx and dy.
                    if (pHole.dx == 0) xStep = 1;
                    if (pHole.dy == 0) yStep = 1;

                    if (toolname == "") //ako ne e ostrieto, programira strasnata forma
                    {
                        // X-side holes put the depth in X and walk along Y, Y-side holes put the
                        // depth in Y and walk along X; Z is deb - zm, e.g. deb 18, zm 9 gives 9.
                        // The Y-side rows use G54 whatever g55 holds.
                        if (GenesisDir == "XP")
                            pCode.Add("G186" + g55 + "P3R54=" + MtConvert.FormatUni(pHole.dia)
                            + "X" + MtConvert.FormatUni(pHole.dep)
                            + "Y" + MtConvert.FormatUni(pHole.ym) + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm)
                            + "J" + MtConvert.FormatUni(pHole.ym + (pHole.rep - 1) * pHole.dy)
                            + "K" + MtConvert.FormatUni(Math.Abs(yStep)));
                        else if (GenesisDir == "XM")
                            pCode.Add("G186" + g55 + "P4R54=" + MtConvert.FormatUni(pHole.dia)
                            + "X" + MtConvert.FormatUni(pHole.dep)
                            + "Y" + MtConvert.FormatUni(pHole.ym) + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm)
                            + "J" + MtConvert.FormatUni(pHole.ym + (pHole.rep - 1) * pHole.dy)
                            + "K" + MtConvert.FormatUni(Math.Abs(yStep)));
                        else if (GenesisDir == "YP")
                            pCode.Add("G185G54P2R54=" + MtConvert.FormatUni(pHole.dia)
                            + "X" + MtConvert.FormatUni(pHole.xm) + "Y" + MtConvert.FormatUni(pHole.dep)
                            + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm)
                            + "I" + MtConvert.FormatUni(pHole.xm + (pHole.rep - 1) * pHole.dx)
                            + "K" + MtConvert.FormatUni(Math.Abs(xStep)));
                        else if (GenesisDir == "YM")
                            pCode.Add("G185G54P1R54=" + MtConvert.FormatUni(pHole.dia)
                            + "X" + MtConvert.FormatUni(pHole.xm) + "Y" + MtConvert.FormatUni(pHole.dep)
                            + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm)
                            + "I" + MtConvert.FormatUni(pHole.xm + (pHole.rep - 1) * pHole.dx)
                            + "K" + MtConvert.FormatUni(Math.Abs(xStep)));
                        pMtc.DeleteHole(ref i);
                        continue;
                    }

                    // One row per repetition with the single matched tool; the P number differs
                    // per direction, P3 and P4 for XP and XM, P2 and P1 for YP and YM.
                    if (GenesisDir == "XP")
                        for (int r = 0; r < pHole.rep; r++)
                        {
                            pCode.Add("G81G90" + g55 + "P3T01" + toolname
                                + "X" + MtConvert.FormatUni(pHole.dep) + "Y" + MtConvert.FormatUni(yp)
                                + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm));
                            xp += pHole.dx; yp += pHole.dy;
                        }
                    else if (GenesisDir == "XM")
                        for (int r = 0; r < pHole.rep; r++)
                        {
                            pCode.Add("G81G90" + g55 + "P4T01" + toolname
                                + "X" + MtConvert.FormatUni(pHole.dep) + "Y" + MtConvert.FormatUni(yp)
                                + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm));
                            xp += pHole.dx; yp += pHole.dy;
                        }
                    else if (GenesisDir == "YP")
                        for (int r = 0; r < pHole.rep; r++)
                        {
                            pCode.Add("G81G90" + g55 + "P2T01" + toolname
                                + "X" + MtConvert.FormatUni(xp) + "Y" + MtConvert.FormatUni(pHole.dep)
                                + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm));
                            xp += pHole.dx; yp += pHole.dy;
                        }
                    else if (GenesisDir == "YM")
                        for (int r = 0; r < pHole.rep; r++)
                        {
                            pCode.Add("G81G90" + g55 + "P1T01" + toolname
                                + "X" + MtConvert.FormatUni(xp) + "Y" + MtConvert.FormatUni(pHole.dep)
                                + "Z" + MtConvert.FormatUni(pMtc.deb - pHole.zm));
                            xp += pHole.dx; yp += pHole.dy;
                        }
                }
                pMtc.DeleteHole(ref i);
            }
        }

        private string GetCorrection(ToolCorrection corr)
        {
            // Maps tool correction to cutter compensation words: Right gives G42, Left G41,
            // anything else G40.
            if (corr == ToolCorrection.Right)
                return "G42";
            else if (corr == ToolCorrection.Left)
                return "G41";
            else
                return "G40";
        }

        private void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
            // A large arc puts a minus sign before the U radius; CCW arcs use G3, all others G2.
            modus.sign = (pData.ArcLarge) ? "-" : "";
            modus.code = (pData.ArcDir == ArcDirs.CCW) ? "3" : "2";
        }

        private void WriteStartPoint(MtcKonturaData pData, Router tool, ToolCorrection corr)
        {
            // Starts the contour row with the tool key, then adds spindle S and feed values only
            // when non-zero; e.g. VZ 10 gives F4 plus B carrying 10.
            string s = "G88G90" + g55 + "P5";
            s += "T" + tool.Key;
            double sp = tool.S;
            double fz = tool.VZ;
            if (sp != 0) s += "S" + MtConvert.FormatUni(sp);
            if (fz != 0)
            {
                s += "F" + MtConvert.FormatUni(Math.Ceiling(fz / 3), 0);
                s += "B" + MtConvert.FormatUni(fz);
            }
            // For ALBERTI the row carries the tool radius, e.g. Dia 12 gives R6.
            if (cncSettings.Type == GenesisTypes.ALBERTI)
            {
                s += "R" + MtConvert.FormatUni(tool.Dia / 2);
            }
            s += GetCorrection(corr);
            // Start coordinates use three decimals, and Z is deb - z1, measured from the opposite
            // face.
            s += "X" + MtConvert.FormatUni(pData.x1, 3) + "Y" + MtConvert.FormatUni(pData.y1, 3) + "Z" + MtConvert.FormatUni(pMtc.deb - pData.z1, 3);
            pCode.Add(s);
        }

        /// <summary>
        /// Writes every contour not on the bottom side; contours flagged IsHole only show a message
        /// and are left in the list.
        /// </summary>
        private void WriteKontura()
        {
            string x2, y2, z2, r3, strV;
            ArcModus arcModus;
            MtcKontura pKontura;
            MtcKonturaData pData;
            for (int k = 0; k < pMtc.pListKontura.Count; k++)
            {
                pKontura = pMtc.pListKontura[k];
                if (pKontura.Side == Sides.BOT) //zadna-tà frekvenca ne preiduvat tokmu ta-pà
                    continue;
                if (pKontura.IsHole())
                {
                    MessageBox.Show("Drilling with router not prepared!");
                }
                else
                {
                    for (int d = 0; d < pKontura.Count; d++)
                    {
                        pData = pKontura[d];
                        if (d == 0) //startovi koordinati
                        {
                            WriteStartPoint(pData, pKontura.Tool, pKontura.Corr);
                            // Feed V is added only to the first motion row of a contour; later
                            // rows carry no F.
                            strV = "F" + MtConvert.FormatUni(pKontura.Tool.V);
                        }
                        else
                            strV = "";

                        x2 = MtConvert.FormatUni(pData.x2, 3);
                        y2 = MtConvert.FormatUni(pData.y2, 3);
                        // Z uses the segment's end depth z2, measured from the opposite face.
                        z2 = MtConvert.FormatUni(pMtc.deb - pData.z2);
                        if (pData.type == MegaType.MSG_LINE)
                        {
                            pCode.Add("G1G90" + strV + g55 + "X" + x2 + "Y" + y2 + "Z" + z2);
                        }
                        else if (pData.type == MegaType.MSG_ARC)
                        {
                            r3 = MtConvert.FormatUni(pData.r, 3);
                            GetArcModus(pData, out arcModus);
                            // Arcs give end point, signed radius U and end depth; e.g. a large CW
                            // arc of r 25 yields G2 with U-25.
                            pCode.Add("G" + arcModus.code + "G90" + strV + g55
                                + "X" + x2 + "Y" + y2 + "U" + arcModus.sign + r3 + "Z" + z2);
                        }
                    }
                    // Only written contours are deleted; bottom-side and IsHole contours stay for
                    // the second side.
                    pMtc.DeleteKontura(ref k);
                }
            }
        }

        /// <summary>
        /// Writes grooves only when AutoNutFalz is set; tool and feed come from the X and Y saws,
        /// with empty strings when a saw is not found.
        /// </summary>
        private void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz)
                return;

            string xs, ys, xe, ye, depth;
            Saw pSaw;
            string xsaw = "";
            string ysaw = "";
            double xr = 0;
            double yr = 0;

            pSaw = cncSettings.Saws.GetXsaw(0, 0, ZagaTypes.NUT);
            if (pSaw != null)
            {
                xsaw = pSaw.Tool;
                xr = pSaw.V;
            }

            pSaw = cncSettings.Saws.GetYsaw();
            if (pSaw != null)
            {
                ysaw = pSaw.Tool;
                yr = pSaw.V;
            }

            string xsR = "";
            string ysR = "";
            // The F feed is added only when the saw V is non-zero.
            if (xr != 0) xsR = "F" + MtConvert.FormatUni(xr);
            if (yr != 0) ysR = "F" + MtConvert.FormatUni(yr);

            MtcZaga pZaga;
            for (int k = 0; k < pMtc.pListNut.Count; k++)
            {
                pZaga = pMtc.pListNut[k];
                if (pZaga.Side == Sides.BOT)
                    continue;

                xs = MtConvert.FormatUni(pZaga.xs);
                ys = MtConvert.FormatUni(pZaga.ys);
                xe = MtConvert.FormatUni(pZaga.xe);
                ye = MtConvert.FormatUni(pZaga.ye);
                depth = MtConvert.FormatUni(pZaga.Dep);

                // A groove with equal start and end Y runs along X and uses G85 with end X in Q;
                // any other uses G86 with end Y in Q, so a groove whose Y changes is written as a
                // Y cut.
                if (pZaga.ys == pZaga.ye)
                    pCode.Add("G85" + g55 + "P5T01" + xsaw + xsR + "G40" + "X" + xs + "Y" + ys + "Z" + depth + "Q" + xe);
                else
                    pCode.Add("G86" + g55 + "P5T01" + ysaw + ysR + "G40" + "X" + xs + "Y" + ys + "Z" + depth + "Q" + ye);

                // Only top-side grooves are deleted; bottom ones stay for a second-side pass.
                pMtc.DeleteNut(ref k);
            }
        }

        private void SaveCode(string file_name)
        {
            // Clearing first keeps side 1 rows out of the side 2 file; the header runs first so
            // g55 is set before the other writers use it.
            pCode.Clear();
            WriteHeader();
            WriteKontura();
            WriteHoles();
            if (cncSettings.AutoNutFalz)
                WriteZaga();
            pCode.Add("M2");
            try
            {
                System.IO.File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch
            {
                // A failed write shows a message and is not rethrown, so WriteCode carries on to
                // the second side.
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        public void WriteCode()
        {
            // Runs before any file name is built, because it rewrites fname, fname2 and SubFolder;
            // SubFolder is cleared again at the end.
            if (cncSettings.Type == GenesisTypes.ALBERTI)
                WriteAlbertiFiles();

            //obrabotuvanje na stranà1
            string cncFile = pMtc.GetFullCncFileName(1, "");
            SaveCode(cncFile);
            //ako ima i stranà2, èishtà mtc i obrabotuvat
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                // Before side 2 the part is turned, allowances reset and, when mirroring is set,
                // mirrored with its field reloaded; side 2 writes only what side 1 left.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                //ako plocha ima mirror, drugata strana e vetie mirrnata vo ViewTurn
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                cncFile = pMtc.GetFullCncFileName(2, "");
                SaveCode(cncFile);
            }

            // The collected file names are recorded together with the settings' CncListInfo.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
            pMtc.SubFolder = "";
        }

        private void WriteAlbertiFiles()
        {
            // Builds one binary index record per part: name padded to 13, element padded to 25,
            // date, '*', six zero bytes, 'M', the three dimensions as 4-byte floats, 14 zero bytes
            // and two trailing bytes; PadRight does not truncate, so longer names lengthen the
            // record.
            string strFname = pMtc.fname.PadRight(13);
            string strElem = pMtc.elem.SumnikToSicnik().PadRight(25);
            // In a custom format '/' becomes the culture's date separator, so dots are replaced to
            // keep slashes.
            string strDate = DateTime.Today.ToString("MM/dd/yy").Replace('.', '/');
            string param = strFname + strElem + strDate + "*";

            // The first character of fname names the subfolder and is then removed from fname and
            // fname2, so both must be non-empty.
            string subfolder = pMtc.fname.Substring(0, 1);
            pMtc.SubFolder = @"Sorg\Srg\" + subfolder + @"\";
            // CreateDirectory does nothing when the folder already exists, so repeated runs reuse
            // it.
            Directory.CreateDirectory(Path.Combine(pMtc.path, pMtc.SubFolder));
            pMtc.fname = pMtc.fname.Remove(0, 1);
            pMtc.fname2 = pMtc.fname2.Remove(0, 1);
            string fileLine = Path.Combine(pMtc.path, @"Sorg\Indice.prg");

            string pdir0 = @"Sorg\Tab\" + subfolder + @"\";
            string pdir8 = @"Comp\Noc\" + subfolder + @"\";
            string pdir9 = @"Comp\Spc\" + subfolder + @"\";
            Directory.CreateDirectory(Path.Combine(pMtc.path, pdir0));
            Directory.CreateDirectory(Path.Combine(pMtc.path, pdir8));
            Directory.CreateDirectory(Path.Combine(pMtc.path, pdir9));

            byte[] b1 = System.Text.Encoding.Default.GetBytes(param);
            byte[] b2 = new byte[6];
            byte[] b3 = System.Text.Encoding.Default.GetBytes("M");
            float elx;
            float ely;
            float elz;

            elx = Convert.ToSingle(pMtc.dol);
            ely = Convert.ToSingle(pMtc.sir);
            elz = Convert.ToSingle(pMtc.deb);

            // BitConverter writes the floats in the machine's byte order.
            byte[] b5 = BitConverter.GetBytes(elx);
            byte[] b6 = BitConverter.GetBytes(ely);
            byte[] b7 = BitConverter.GetBytes(elz);
            byte[] b8 = new byte[14];
            byte[] b9 = new byte[2] { 13, 10 };
            var result =
                b1
                .Concat(b2)
                .Concat(b3).Concat(b5).Concat(b6)
                .Concat(b7).Concat(b8).Concat(b9)
                .ToArray();
            // FileMode.Append creates the index when missing and adds to its end, so records
            // accumulate across runs.
            using (FileStream f = new FileStream(fileLine, FileMode.Append))
            {
                f.Write(result, 0, result.Length);
            }
        }
    }
}
