/*
 * Turns the machining data of one Mtc panel into a text program and writes it to a .cnc file. A
 * double-sided panel gets a second file for the turned side. WriteCode drives SaveCode, which
 * resets the WS counter and seven string lists, then runs the writers for contours, subprograms,
 * holes, saw cuts and lamellos. Each writer formats W{...}W blocks into the list of the face it
 * machines and removes the items it visits from the Mtc lists, except those it skips. The header
 * is built after the writers because its ::SIDE line names only the faces whose lists hold blocks
 * at that moment. The side lists are then appended after it in face order 1 to 6.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cnc3D {
    /// <summary>
    /// Holds per-run buffers for one Mtc; WriteCode may write one or two files from the same
    /// instance, since SaveCode clears every buffer first.
    /// </summary>
    public class TpaEvolution {

        /// <summary>
        /// Line break placed inside the single multi-line header string that WriteHeader adds to
        /// pCode; File.WriteAllLines adds its own line end after each list entry.
        /// </summary>
        private const string EOL = "\r\n";
        private const string SEP = " ";
        /// <summary>
        /// Panel being written; its hole, contour, nut, subprogram and lamello lists are consumed
        /// while writing, and WriteCode turns and may mirror it between the two files.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Running WS number stamped on blocks that carry one; SaveCode resets it to 1, so
        /// numbering restarts in each file. Blocks from AddLine, AddArc and the circle blocks
        /// W#2117 and W#2145 take no number.
        /// </summary>
        private int cnt;
        /// <summary>
        /// Final output lines: the TPA line, the rest of the header as one string, then SIDE#1 to
        /// SIDE#6 wrappers around the side lists.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// Per-face block buffers. pSide1 is the top face (vertical holes, contours, saw cuts,
        /// lamellos, top subprograms); horizontal work goes to pSide3 for YP, pSide4 for XM, pSide5
        /// for YM and pSide6 for XP.
        /// </summary>
        private List<string> pSide1;
        private List<string> pSide2;
        private List<string> pSide3;
        private List<string> pSide4;
        private List<string> pSide5;
        private List<string> pSide6;
        /// <summary>
        /// Cast of pMtc.CncSettings with "as"; the constructor reads it at once, so the Mtc must
        /// carry settings of this type or a NullReferenceException follows.
        /// </summary>
        private CncSettingsTpaEvolution cncSettings;
        private string file_name;

        public TpaEvolution(Mtc pMtcData) {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsTpaEvolution;
            pCode = new List<string>();
            pSide1 = new List<string>();
            pSide2 = new List<string>();
            pSide3 = new List<string>();
            pSide4 = new List<string>();
            pSide5 = new List<string>();
            pSide6 = new List<string>();

            // Register check for AutoMitter
            if (cncSettings.AutoMitter) {
                // AutoMitter is switched off on the settings object shared with the Mtc when the
                // 5-axis processor module is not registered, so the change is seen by every holder
                // of that object.
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false)) {
                    cncSettings.AutoMitter = false;
                }
            }
        }

        #region Write CNC code

        /// <summary>
        /// Builds the program header. The first pCode entry is the TPA line with version and header
        /// text from settings; everything else is collected into one string with embedded EOL and
        /// added as the second entry.
        /// </summary>
        private void WriteHeader(bool changeDim = false,
            int field = 0, int mirror = 0) {
            string pStr = "";

            // Zaglavlje programa
            pCode.Add("TPA\\ALBATROS\\EDICAD\\" + cncSettings.Version +
                ":" + cncSettings.Header);

            // Lists face numbers each followed by a semicolon, e.g. blocks on faces 1 and 4 give
            // ::SIDE=1;4;.
            string pSides = "";
            if (pSide1.Count > 0) pSides += "1;";
            if (pSide2.Count > 0) pSides += "2;";
            if (pSide3.Count > 0) pSides += "3;";
            if (pSide4.Count > 0) pSides += "4;";
            if (pSide5.Count > 0) pSides += "5;";
            if (pSide6.Count > 0) pSides += "6;";
            pStr += "::SIDE=" + pSides + EOL;

            // By default DL takes dol and DH takes sir; changeDim swaps these two, while DS is
            // always deb.
            if (changeDim) {
                // dimenzije TPA
                pStr += "::UNm DL=" + MtConvert.FormatUni(pMtc.sir) + 
                    " DH=" + MtConvert.FormatUni(pMtc.dol) + 
                    " DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
            } else {
                // dimenzije TPA
                pStr += "::UNm DL=" + MtConvert.FormatUni(pMtc.dol) +
                    " DH=" + MtConvert.FormatUni(pMtc.sir) +
                    " DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
            }
            // offset-i ekstra
            pStr += "OFFS" + "{" + EOL;
            // X offset is the sum of the shift and the two allowances; e.g. premikX 5, nadmera_L 2
            // and auto_nadmera_L 1 give 8, written as -8 when XOffsetNeg is set. Y is built the
            // same way from premikY and the Z allowances.
            double xOff = pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L;
            double yOff = pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z;
            if (cncSettings.XOffsetNeg) xOff = -xOff;
            if (cncSettings.YOffsetNeg) yOff = -yOff;
            // Each offset entry writes the same value on both sides of the bar, e.g. #0=8|8;
            // entries #2 to #7 stay 0|0.
            pStr += "#0=" + MtConvert.FormatUni(xOff) + "|" +
                MtConvert.FormatUni(xOff) + EOL;
            pStr += "#1=" + MtConvert.FormatUni(yOff) + "|" +
                MtConvert.FormatUni(yOff) + EOL;
            pStr += "#2=0|0" + EOL;
            pStr += "#3=0|0" + EOL;
            pStr += "#4=0|0" + EOL;
            pStr += "#5=0|0" + EOL;
            pStr += "#6=0|0" + EOL;
            pStr += "#7=0|0" + EOL;
            pStr += "}OFFS" + EOL;

            // offset-i alata
            pStr += "VARV" + "{" + EOL;
            pStr += "#0=0|0" + EOL;
            pStr += "#1=0|0" + EOL;
            pStr += "#2=0|0" + EOL;
            pStr += "#3=0|0" + EOL;
            pStr += "#4=0|0" + EOL;
            pStr += "#5=0|0" + EOL;
            pStr += "#6=0|0" + EOL;
            pStr += "#7=0|0" + EOL;
            pStr += "}VARV" + EOL;

            // varijable
            pStr += "VAR" + "{" + EOL;
            pStr += "}VAR" + EOL;
            pStr += "SPEC" + "{" + EOL;
            pStr += "::0" + EOL;
            pStr += "::0" + EOL;
            pStr += "}SPEC" + EOL;
            pStr += "OPTI" + "{" + EOL;
            pStr += "::0" + EOL;
            pStr += "::0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;0;" + EOL;
            pStr += "::0;0;0;0;0;0;0;" + EOL;
            pStr += "}OPTI" + EOL;
            pStr += "LINK" + "{" + EOL;
            pStr += "}LINK" + EOL;
            pStr += "PREV" + "{" + EOL;
            // The last header line has no EOL because File.WriteAllLines ends every pCode entry
            // with a line break.
            pStr += "}PREV";
            pCode.Add(pStr);
        }

        /// <summary>
        /// Emits subprogram calls defined in the panel's cnc_data for one place, compared without
        /// regard to case. SaveCode calls it with "s" before all machining and with "e" after the
        /// header. Each match goes to the top face through SubProgramData.
        /// </summary>
        private void AddSubPrograms(string place) {
            if (pMtc.cnc_data == null) return;
            // When CurrentSide is 2 on a double-sided panel nothing is added, so these calls
            // appear only in the first file.
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2) {
                return;
            }
            foreach (EinfoCncSetting pCncData in pMtc.cnc_data) {
                if (pCncData.Command != "S") continue;
                if (place.ToUpper() != pCncData.Place.ToUpper()) continue;
                // Parameters must be exactly four space-separated tokens; each goes through Parse
                // with '=' and index 1, and the results are taken in order as name, x, y and z.
                // Any other count, including one caused by doubled spaces, shows a message box and
                // moves on to the next entry.
                string[] pParameters = pCncData.Parameters.Split(' ');
                if (pParameters.Length == 4) {
                    string name = pParameters[0].Parse('=',1,"");
                    string x = pParameters[1].Parse('=', 1, "");
                    string y = pParameters[2].Parse('=', 1, "");
                    string z = pParameters[3].Parse('=', 1, "");
                    SubProgramData(x, y, z, name, "", HorDirs.None);
                } else {
                    MessageBox.Show("Wrong subprogram syntax!");
                }
            }
        }

        /// <summary>
        /// Maps the vertical mode to the force code passed to GetDrill and written in #8525 or
        /// #1001: Penetrated gives 1, Countersink 2, any other mode 0.
        /// </summary>
        private string GetVerModus(VerModes modus) {
            return modus == VerModes.Penetrated ? "1" :
                modus == VerModes.Countersink ? "2" :
                "0";
        }

        /// <summary>
        /// Writes vertical and horizontal holes and removes each visited hole from pListHoles;
        /// DeleteHole takes idx by reference, so the loop continues from the index it leaves.
        /// </summary>
        private void WriteHoles() {
            string hole_force = "0";
            for (int idx = 0; idx < pMtc.pListHoles.Count; idx++) {
                MtcHole pData = pMtc.pListHoles[idx];
                // Holes whose dir.z is 1 are not written here and stay in pListHoles.
                if (pData.dir.z == 1) continue;
                if (pData.type == MtcHoleTypes.Vertical) {
                    hole_force = GetVerModus(pData.ver_modus);
                    // Vertical holes all go to the top face. The drill is chosen from diameter and
                    // force code and stored on the hole; an HSK drill is written as router start
                    // points instead of a drilling block.
                    pData.Drill = cncSettings.Drills.GetDrill(pData.dia, hole_force);
                    if (pData.Drill.Type == "HSK") {
                        HoleDrillHsk(pData);
                    } else if (pData.dy == 0 && pData.dx != 0) {
                        pSide1.Add("W#1902{ ::WT2 WS=" + cnt++ + 
                            " #8021=" + pData.ym.FormatUni(1) + 
                            " #8098=ripxcnc.tmcr #6=1 #8510=" + pData.xm.FormatUni(3) + 
                            " #8512=" + (-pData.dep).FormatUni(1) + 
                            " #8513=" + pData.dia.FormatUni(1) + 
                            " #8518=" + (pData.xm + (pData.rep - 1) * pData.dx).FormatUni(3) + 
                            " #8520=" + pData.dx.FormatUni(3) + 
                            " #8525=" + hole_force + " }W");
                    } else if (pData.dy != 0 && pData.dx == 0) {
                        // A row along Y uses W#1903 with the same rule on ym and dy.
                        pSide1.Add("W#1903{ ::WT2 WS=" + cnt++ + 
                            " #8020=" + pData.xm.FormatUni(1) + 
                            " #8098=ripycnc.tmcr #6=1" + 
                            " #8511=" + pData.ym.FormatUni(3) +
                            " #8512=" + (-pData.dep).FormatUni(1) +
                            " #8513=" + pData.dia.FormatUni(1) +
                            " #8519=" + (pData.ym + (pData.rep - 1) * pData.dy).FormatUni(3) +
                            " #8520=" + pData.dy.FormatUni(3) + 
                            " #8525=" + hole_force +
                            " }W");
                    } else {
                        // Any other case, with dx and dy both 0 or both non-zero, writes one
                        // single W#81 hole at xm, ym, whatever rep holds.
                        pSide1.Add("W#81{ ::WTp WS=" + cnt++ + 
                            " #1=" + pData.xm.FormatUni(1) + 
                            " #2=" + pData.ym.FormatUni(1) + 
                            " #3=" + (-pData.dep).FormatUni(1) + 
                            " #8015=0 #1002=" + pData.dia.FormatUni(1) + 
                            " #201=1 #1001=" + hole_force + " }W");
                    }
                } else if (pData.type == MtcHoleTypes.Horizontal) {
                    // Horizontal holes always get force code 0. The tool number is looked up from
                    // diameter and direction name; an empty result makes the block carry the
                    // diameter in #1002, otherwise it names the tool in #205.
                    hole_force = "0";
                    string tool = cncSettings.Drills.GetToolNr(pData.dia, pData.hor_dir.ToString());
                    // Each direction writes to its own face: XP to pSide6, XM to pSide4, YP to
                    // pSide3, YM to pSide5. On X faces the coordinates are ym and zm and a row
                    // steps along dy; on Y faces they are xm and zm and a row steps along dx. Any
                    // rep other than 1 writes a row.
                    if (pData.hor_dir == HorDirs.XP) {
                        if (pData.rep == 1) {
                            if (tool == "") {
                                pSide6.Add("W#81{ ::WTp WS=" + cnt++ + 
                                    " #1=" + pData.ym.FormatUni() + 
                                    " #2=" + pData.zm.FormatUni() + 
                                    " #3=" + (-pData.dep).FormatUni() + 
                                    " #8015=0 #1002=" + pData.dia.FormatUni() + 
                                    " #201=1 #1001=" + hole_force + " }W");
                            } else {
                                pSide6.Add("W#81{ ::WTp WS=" + cnt++ + 
                                    " #1=" + pData.ym.FormatUni() + 
                                    " #2=" + pData.zm.FormatUni() + 
                                    " #3=" + (-pData.dep).FormatUni() + 
                                    " #8015=0 #201=1 #203=1 #205=" + tool + " }W");
                            }
                        } else {
                            // Row end is ym + (rep - 1) * dy, as for vertical rows; e.g. ym 50,
                            // rep 3 and dy 32 give 114.
                            pSide6.Add("W#1902{ ::WT2 WS=" + cnt++ +
                                "  #8021=" + pData.zm.FormatUni() +
                                " #8098=ripxcnc.tmcr #6=1 #8510=" + pData.ym.FormatUni() +
                                " #8512=-" + pData.dep.FormatUni() +
                                " #8513=" + pData.dia.FormatUni() +
                                " #8518=" + (pData.ym + (pData.rep - 1) * pData.dy).FormatUni() +
                                " #8520=" + pData.dy.FormatUni() +
                                " #8525=0 }W");
                        }
                    } else if (pData.hor_dir == HorDirs.XM) {
                        if (pData.rep == 1) {
                            if (tool == "") {
                                pSide4.Add("W#81{ ::WTp WS=" + cnt++ + 
                                    " #1=" + pData.ym.FormatUni() + 
                                    " #2=" + pData.zm.FormatUni() + 
                                    " #3=" + (-pData.dep).FormatUni() + 
                                    " #8015=0 #1002=" + pData.dia.FormatUni() + 
                                    " #201=1 #1001=" + hole_force + " }W");
                            } else {
                                pSide4.Add("W#81{ ::WTp WS=" + cnt++ + 
                                    " #1=" + pData.ym.FormatUni() + 
                                    " #2=" + pData.zm.FormatUni() + 
                                    " #3=" + (-pData.dep).FormatUni() + 
                                    " #8015=0 #201=1 #203=1 #205=" + tool + " }W");
                            }
                        } else {
                            pSide4.Add("W#1902{ ::WT2 WS=" + cnt++ +
                                "  #8021=" + pData.zm.FormatUni() +
                                " #8098=ripxcnc.tmcr #6=1 #8510=" + pData.ym.FormatUni() +
                                " #8512=-" + pData.dep.FormatUni() +
                                " #8513=" + pData.dia.FormatUni() +
                                " #8518=" + (pData.ym + (pData.rep - 1) * pData.dy).FormatUni() +
                                " #8520=" + pData.dy.FormatUni() +
                                " #8525=0 }W");
                        }
                    } else if (pData.hor_dir == HorDirs.YP) {
                        if (pData.rep == 1) {
                            if (tool == "") {
                                pSide3.Add("W#81{ ::WTp WS=" + cnt++ + 
                                    " #1=" + pData.xm.FormatUni() + 
                                    " #2=" + pData.zm.FormatUni() + 
                                    " #3=" + (-pData.dep).FormatUni() + 
                                    " #8015=0 #1002=" + pData.dia.FormatUni() + 
                                    " #201=1 #1001=" + hole_force + " }W");
                            } else {
                                pSide3.Add("W#81{ ::WTp WS=" + cnt++ +
                                    " #1=" + pData.xm.FormatUni() +
                                    " #2=" + pData.zm.FormatUni() +
                                    " #3=" + (-pData.dep).FormatUni() +
                                    " #8015=0 #201=1 #203=1 #205=" + tool + " }W");
                            }
                        } else {
                            pSide3.Add("W#1902{ ::WT2 WS=" + cnt++ +
                                "  #8021=" + pData.zm.FormatUni() +
                                " #8098=ripxcnc.tmcr #6=1 #8510=" + pData.xm.FormatUni() +
                                " #8512=-" + pData.dep.FormatUni() +
                                " #8513=" + pData.dia.FormatUni() +
                                " #8518=" + (pData.xm + (pData.rep - 1) * pData.dx).FormatUni() +
                                " #8520=" + pData.dx.FormatUni() +
                                " #8525=0 }W");
                        }
                    } else if (pData.hor_dir == HorDirs.YM) {
                        if (pData.rep == 1) {
                            if (tool == "") {
                                pSide5.Add("W#81{ ::WTp WS=" + cnt++ + 
                                    " #1=" + pData.xm.FormatUni() +
                                    " #2=" + pData.zm.FormatUni() +
                                    " #3=" + (-pData.dep).FormatUni() +
                                    " #8015=0 #1002=" + pData.dia.FormatUni() +
                                    " #201=1 #1001=" + hole_force + " }W");
                            } else {
                                pSide5.Add("W#81{ ::WTp WS=" + cnt++ +
                                    " #1=" + pData.xm.FormatUni() +
                                    " #2=" + pData.zm.FormatUni() +
                                    " #3=" + (-pData.dep).FormatUni() +
                                    " #8015=0 #201=1 #203=1 #205=" + tool + " }W");
                            }
                        } else {
                            pSide5.Add("W#1902{ ::WT2 WS=" + cnt++ +
                                "  #8021=" + pData.zm.FormatUni() +
                                " #8098=ripxcnc.tmcr #6=1 #8510=" + pData.xm.FormatUni() +
                                " #8512=-" + pData.dep.FormatUni() +
                                " #8513=" + pData.dia.FormatUni() +
                                " #8518=" + (pData.xm + (pData.rep - 1) * pData.dx).FormatUni() +
                                " #8520=" + pData.dx.FormatUni() +
                                " #8525=0 }W");
                        }
                    }
                }
                // Reached for every hole not skipped above, so holes of any other type are also
                // removed without output.
                pMtc.DeleteHole(ref idx);
            }
        }

        /// <summary>
        /// Writes an HSK hole as rep router start points. A clone is turned into a contour with the
        /// drill's router tool and its first element is written. The clone's centre then moves by
        /// raster along the repeat direction, leaving the original hole unchanged. E.g. rep 3 with
        /// raster 32 along X writes centres at x, x + 32 and x + 64.
        /// </summary>
        private void HoleDrillHsk(MtcHole hole) {
            CVector3D dir = hole.GetRepeatDir();
            double raster = hole.GetRepeatRaster();
            MtcHole t_hole = hole.Clone();
            for (int idx = 0; idx < hole.rep; idx++) {
                MtcKontura pKontura = t_hole.ToKontura(hole.Drill.ToRouter());
                WriteStartPoint(pKontura[0], pKontura.Tool, pKontura.Corr, pKontura.Type);
                t_hole.PntCenter += raster * dir;
            }
        }

        /// <summary>
        /// Arc options for AddArc: sign is prefixed to the radius in #8017, code goes to #34.
        /// </summary>
        struct ArcModus {
            public string sign;
            public string code;
        }

        /// <summary>
        /// A large arc gives sign "-", otherwise an empty string; clockwise gives code 1, any other
        /// direction 0.
        /// </summary>
        private void GetArcModus(MtcKonturaData pData, out ArcModus modus) {
            modus.sign = (pData.ArcLarge ? "-" : "");
            modus.code = (pData.ArcDir == ArcDirs.CW ? "1" : "0");
        }

        /// <summary>
        /// Writes a W#89 start block at the element's x1, y1 on the top face. The depth is deb
        /// minus z1 written after a fixed minus sign, e.g. deb 18 and z1 15 give #3=-3. Tool
        /// description and key come from the router, and #40 takes the correction as its enum
        /// number.
        /// </summary>
        private void WriteStartPoint(MtcKonturaData pData, Router tool,
            ToolCorrection corr, KonturaTypes konturaType) {
            pSide1.Add("W#89{ ::WTs WS=" + cnt++ + " W$=~" + tool.Desc + " #8015=0 " +
                    "#1=" + MtConvert.FormatUni(pData.x1, 3) + " " +
                    "#2=" + MtConvert.FormatUni(pData.y1, 3) + " " +
                    "#3=-" + MtConvert.FormatUni(pMtc.deb - pData.z1) + " " +
                    "#8101=0 #8096=0 #201=1 #205=" + tool.Key +
                    " #40=" + (int)corr + " #8136=0 #8135=0 #9521=0 }W");
        }

        /// <summary>
        /// Prepares a contour in place before writing, chosen by its type: lead-in and lead-out,
        /// reordering with SetLargestItemFirst and SplitItem, pocket conversion and Z values. Types
        /// not listed here pass through unchanged.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura) {
            switch (pKontura.Type) {
                case KonturaTypes.IZREZ:
                    // Cut-outs whose absolute area is above MaximalCuttingAreaToClean are cut
                    // along the outline; smaller ones are cleared instead.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean) {
                        if (pKontura.FormType != KonturaFormTypes.Circle) {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        if (pKontura.FormType == KonturaFormTypes.Circle) {
                            pKontura.SetAllZ(-cncSettings.CuttingDep);
                        } else {
                            EntryArc entry = new EntryArc();
                            // Lead radius is the setting times the tool diameter over 200: setting
                            // 100 with tool diameter 20 gives 100 * 20 / 200 = 10.
                            entry.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200d;
                            entry.kot_loka = VelraLin.MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                            entry.preklop = cncSettings.CuttingOverlap;
                            entry.ravni = cncSettings.CuttingLinearLeadIn;
                            pKontura.AddLeadInOut(entry);
                            pKontura.SetAllZ(-cncSettings.CuttingDep);
                            // After all Z values are set to the cut depth, the first element's
                            // start is set back to z1 = deb.
                            pKontura.First().z1 = pMtc.deb;
                            if (cncSettings.CuttingAddBridges) pKontura.AddBridges(false);
                        }
                    } else {
                        // Small circles, with diameter at most twice the tool diameter, keep their
                        // circle form and only get a depth. A negative CuttingDep is replaced by
                        // -2, otherwise -CuttingDep is used, e.g. 3 gives -3 and -1 gives -2.
                        if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia) {
                            pKontura.SetAllZ((cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep));
                        } else {
                            // Any other small cut-out is retyped as a pocket and processed again,
                            // this time through the POCKET case.
                            pKontura.Type = KonturaTypes.POCKET;
                            pKontura.SetAllZ((cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep));
                            ProcessKontura(pKontura);
                        }
                    }
                    break;
                // Circular pockets go through the circular pocket conversion; other shapes are
                // reordered, split and converted to a pocket path.
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    if(pKontura.FormType == KonturaFormTypes.Circle) {
                        pKontura.ConvertToCircularPocketNew();
                    } else {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                        pKontura.ConvertToPocket();
                    }
                    break;
                case KonturaTypes.FORMAT:
                    // Closed formatting contours get arc lead-in and lead-out. Open ones get
                    // straight extensions at both ends when FormOpenArcAngle is 0, or an arc lead
                    // otherwise. Every formatting contour then runs at -FormattingDep.
                    if(pKontura.IsClosed()) {
                        EntryArc entry = new EntryArc();
                        entry.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200d;
                        entry.kot_loka = VelraLin.MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                        entry.preklop = cncSettings.FormattingOverlap;
                        entry.ravni = cncSettings.FormattingLinearLeadIn;
                        pKontura.AddLeadInOut(entry);
                    }
                    else {
                        if (cncSettings.FormOpenArcAngle == 0) {
                            pKontura.Insert(0, pKontura.First().GetStraightStartExtension(
                                cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200d));
                            pKontura.Add(pKontura.Last().GetStraightEndExtension(
                                cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200d));
                        } else {
                            EntryArc entry = new EntryArc();
                            entry.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200d;
                            entry.kot_loka = VelraLin.MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                            entry.ravni = cncSettings.FormOpenLinearLeadIn;
                            pKontura.AddLeadInOut(entry);
                        }
                    }
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                // Correction passes get only a straight extension before the first element, sized
                // like the open lead radius, and the formatting depth.
                case KonturaTypes.FORMAT_CORRECTION:
                    pKontura.Insert(0, pKontura.First().GetStraightStartExtension(
                        cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200d));
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                // BRAZDA4 contours are always reordered and split; UTOR contours only when closed
                // and made of more than one element.
                case KonturaTypes.BRAZDA4:
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    break;
                case KonturaTypes.UTOR:
                    if(pKontura.Count > 1 && pKontura.IsClosed()) {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                    }
                    break;
            }
        }

        /// <summary>
        /// Contours on the bottom side stay in the list; all others are processed, written and
        /// deleted.
        /// </summary>
        private void WriteKontura() {
            // ProcessKontura runs before any output, so the lead-ins, splits and depths it adds
            // are what gets written.
            for (int i = 0; i < pMtc.pListKontura.Count; i++) {
                MtcKontura pKontura = pMtc.pListKontura[i];
                if (pKontura.Side == Sides.BOT) continue;
                ProcessKontura(pKontura);
                // When every element has the same Z and WriteKonturaAllZ is off, lines and arcs
                // are written with an empty #3 value.
                bool allSameZ = pKontura.IsAllSameZ() && !cncSettings.WriteKonturaAllZ;
                for (int j = 0; j < pKontura.Count; j++) {
                    MtcKonturaData pData = pKontura[j];
                    // Per element, form and type choose the writer. Circles go to circular cutting
                    // or pocket, rectangular pockets to one pocket macro, and hole contours to a
                    // start point. All others get a start point followed by one line or arc block
                    // per element.
                    if (pKontura.FormType == KonturaFormTypes.Circle) {
                        if (pKontura.Type == KonturaTypes.IZREZ) {
                            AddCircularCutting(pData, pKontura, pData.PntCenter.x, pData.PntCenter.y,
                                pData.Dia, pMtc.deb - pData.z1, pKontura.Tool);
                        } else {
                            AddCircularPocket(pData, pKontura);
                        }
                    } else if (pKontura.FormType == KonturaFormTypes.Rectangle &&
                            pKontura.Type == KonturaTypes.POCKET) {
                        // Depth is deb minus the element's z1; length, width and angle come from
                        // the contour's pocket data, and the corner radius from the element's r.
                        AddRectangularPocket(pData.PntCenter.x, pData.PntCenter.y, pKontura.Pocket.Len, pKontura.Pocket.Wid,
                            pData.r, pMtc.deb - pData.z1, pKontura.Pocket.AngC, pKontura.Tool);
                    } else if (pKontura.IsHole()) {
                        WriteStartPoint(pData, pKontura.Tool, pKontura.Corr, pKontura.Type);
                    } else {
                        // A two-step contour is split. A copy with NoSteps 0 keeps the current z
                        // values and is inserted after index i, while the original is lowered to
                        // FirstDep.
                        if (j == 0 && pKontura.NoSteps == 2) {
                            MtcKontura pKon = new MtcKontura();
                            pKon.CopyData(pKontura);
                            pKon.NoSteps = 0;
                            pKon.SetAllZ(pKontura[0].z1);
                            pKontura.SetAllZ(pKontura.FirstDep);
                            pMtc.pListKontura.Insert(i + 1, pKon);
                        }
                        // Only the first element writes the start point. Later ones append moves
                        // to their x2, y2 with Z as -(deb - z2), e.g. deb 18 and z2 12 give -6.
                        if (j == 0) {
                            WriteStartPoint(pData, pKontura.Tool, pKontura.Corr, pKontura.Type);
                        }
                        // Elements that are neither line nor arc add nothing after the start
                        // point.
                        if (pData.type == MegaType.TYPE_LINE) {
                            AddLine(pData.x2, pData.y2, -(pMtc.deb - pData.z2), allSameZ);
                        } else if (pData.type == MegaType.TYPE_ARC) {
                            ArcModus arc_modus;
                            GetArcModus(pData, out arc_modus);
                            AddArc(pData.x2, pData.y2, -(pMtc.deb - pData.z2), pData.r,
                                arc_modus.code, arc_modus.sign, allSameZ);
                        }
                    }
                }
                // DeleteKontura takes i by reference; a copy inserted at i + 1 by the two-step
                // split remains in the list behind the original.
                pMtc.DeleteKontura(ref i);
            }
        }

        /// <summary>
        /// Writes saw cuts for nuts, only when AutoNutFalz is on; nuts on the bottom side are
        /// skipped and kept. For each other nut the saw tool is chosen and start and end are
        /// adjusted by its diameter. MultiplyZaga then builds the list of cuts from the blade
        /// thickness. Each cut becomes an X, Y or diagonal saw block on the top face.
        /// </summary>
        private void WriteZaga() {
            if (!cncSettings.AutoNutFalz) return;
            for (int i = 0; i < pMtc.pListNut.Count; i++) {
                MtcZaga pData = pMtc.pListNut[i];
                if (pData.Side == Sides.BOT) continue;
                Saw pTool = pData.GetSawTool(pMtc.CncSettings);
                pData.ProcessStartEnd(pTool.Dia);
                // cut_row is set anew for each nut, so every nut can get its own scoring pass.
                double cut_row = cncSettings.SlotScoring;
                List<MtcZaga> zaga_lst = pData.MultiplyZaga(pTool.Thk);
                for (int j = 0; j < zaga_lst.Count; j++) {
                    MtcZaga pZaga = zaga_lst[j];
                    if (pZaga.ys == pZaga.ye) {
                        // When SlotScoring is above 0, the first cut along X in a nut's list is
                        // reversed and written at depth SlotScoring, with the nut depth as the
                        // second value; AddSawX then sets #8513 and #8526=1. cut_row drops to 0,
                        // so later X cuts are written plainly.
                        if (cut_row > 0) {
                            pZaga.Reverse();
                            AddSawX(pZaga.xs, pZaga.xe, pZaga.ye, cncSettings.SlotScoring, pZaga.Corr, pTool, pZaga.Dep);
                            cut_row = 0;
                        } else {
                            AddSawX(pZaga.xs, pZaga.xe, pZaga.ye, pZaga.Dep, pZaga.Corr, pTool, 0);
                        }
                    } else if (pZaga.xs == pZaga.xe) {
                        AddSawY(pZaga.xs, pZaga.ys, pZaga.ye, pZaga.Dep, pZaga.Corr, pTool);
                    } else {
                        AddSawXY(pZaga.xs, pZaga.ys, pZaga.xe, pZaga.ye, pZaga.Dep, pZaga.Corr, pTool);
                    }
                }
                // When the nut adds a closed pocket contour to pListKontura, WriteKontura runs
                // again at once, so that pocket is written right after the saw cuts.
                if (pData.AddClosedNutPocket(pMtc.pListKontura)) {
                    WriteKontura();
                }
                pMtc.DeleteNut(ref i);
            }
        }

        /// <summary>
        /// Writes one W#2010 call of name + ".tcn" into the face list chosen by direction, with #6
        /// set to that face number: 6, 4, 3, 5 or 1. On side faces #8020 and #8021 take y and z for
        /// X faces, x and z for Y faces; on the top face x, y and z go to #8020, #8021 and #8022.
        /// Values are inserted as given, so an empty string leaves the field empty.
        /// </summary>
        private void SubProgramData(string x, string y, string z, string name, string param, HorDirs hor_dir) {
            List<string> pSide;
            if (hor_dir == HorDirs.XP) {
                pSide = pSide6;
            } else if (hor_dir == HorDirs.XM) {
                pSide = pSide4;
            } else if (hor_dir == HorDirs.YP) {
                pSide = pSide3;
            } else if (hor_dir == HorDirs.YM) {
                pSide = pSide5;
            } else {
                pSide = pSide1;
            }
            if (hor_dir == HorDirs.XP) {
                pSide.Add("W#2010{ ::WT2 WS=" + cnt++ + " #8060=0 #8098=" + name + ".tcn #8101=0 " +
                    "#8015=0 #8014=0 #8020=" + y + " #8021=" + z +
                    " #8132=0 #6=6 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            } else if (hor_dir == HorDirs.XM) {
                pSide.Add("W#2010{ ::WT2 WS=" + cnt++ + " #8060=0 #8098=" + name + ".tcn #8101=0 " +
                    "#8015=0 #8014=0 #8020=" + y + " #8021=" + z +
                    " #8132=0 #6=4 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            } else if (hor_dir == HorDirs.YP) {
                pSide.Add("W#2010{ ::WT2 WS=" + cnt++ + " #8060=0 #8098=" + name + ".tcn #8101=0 " +
                    "#8015=0 #8014=0 #8020=" + x + " #8021=" + z +
                    " #8132=0 #6=3 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            } else if (hor_dir == HorDirs.YM) {
                pSide.Add("W#2010{ ::WT2 WS=" + cnt++ + " #8060=0 #8098=" + name + ".tcn #8101=0 " +
                    "#8015=0 #8014=0 #8020=" + x + " #8021=" + z +
                    " #8132=0 #6=5 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            } else {
                pSide.Add("W#2010{ ::WT2 WS=" + cnt++ + " #8060=0 #8098=" + name + ".tcn #8101=0 " +
                    "#8015=0 #8014=0 #8020=" + x + " #8021=" + y + " #8022=" + z +
                    " #8132=0 #6=1 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
        }

        /// <summary>
        /// Writes items from pListSubPrograms: vertical ones at xm, ym with z 0 on the top face,
        /// horizontal ones at xm, ym, zm on the face of hor_dir. Items with dir.z 1 stay in the
        /// list; all others, of any type, are removed.
        /// </summary>
        private void WriteSubPrograms() {
            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++) {
                MtcHole pData = pMtc.pListSubPrograms[i];
                if (pData.dir.z == 1) continue;
                if (pData.type == MtcHoleTypes.Vertical) {
                    SubProgramData(pData.xm.FormatUni(), pData.ym.FormatUni(), 0.0.FormatUni(),
                        pData.sub_program, "", HorDirs.None);
                } else if (pData.type == MtcHoleTypes.Horizontal) {
                    SubProgramData(pData.xm.FormatUni(), pData.ym.FormatUni(), pData.zm.FormatUni(),
                        pData.sub_program, "", pData.hor_dir);
                }
                pMtc.DeleteSubProgram(ref i);
            }
        }

        /// <summary>
        /// Maps lamellos to fixed subprogram names on the top face. Items with AngA -90 are skipped
        /// and kept. Every other item is removed even when no branch matches, e.g. AngA 45, or AngA
        /// 0 with AngC 45, writes nothing.
        /// </summary>
        private void WriteLamellos() {
            for (int i = 0; i < pMtc.pListLamellos.Count; i++) {
                MtcLamello pData = pMtc.pListLamellos[i];
                if (pData.AngA == -90) continue;
                string x = MtConvert.FormatUni(pData.xm);
                string y = MtConvert.FormatUni(pData.ym);
                // With AngA 90, AngC 0 or 180 picks the horizontal surface program and any other
                // AngC the vertical one.
                if (Math.Abs(pData.AngA) == 90) {
                    double ang = pData.AngC;
                    if (ang == 0 || ang == 180) {
                        SubProgramData(x, y, "", "tenso\\tenso_p14_flächenbearbeitung_horizontal", "", HorDirs.None);
                    } else {
                        SubProgramData(x, y, "", "tenso\\tenso_p14_flächenbearbeitung_vertikal", "", HorDirs.None);
                    }
                } else if (pData.AngA == 0) {
                    double ang = pData.AngC;
                    if (ang == 0) {
                        if (pData.dep == 5.1) {
                            SubProgramData(x, y, "", "cabineo\\cabineo_links", "", HorDirs.None);
                        } else {
                            SubProgramData("", y, "", "tenso\\tenso_p14_kantenbearbeitung_links", "", HorDirs.None);
                        }
                    } else if (ang == 180) {
                        if (pData.dep == 5.1) {
                            SubProgramData(x, y, "", "cabineo\\cabineo_rechts", "", HorDirs.None);
                        } else {
                            SubProgramData("", y, "", "tenso\\tenso_p14_kantenbearbeitung_rechts", "", HorDirs.None);
                        }
                    } else if (ang == 90) {
                        if (pData.dep == 5.1) {
                            SubProgramData(x, y, "", "cabineo\\cabineo_unten", "", HorDirs.None);
                        } else {
                            SubProgramData(x, "", "", "tenso\\tenso_p14_kantenbearbeitung_unten", "", HorDirs.None);
                        }
                    } else if (ang == 270) {
                        if (pData.dep == 5.1) {
                            SubProgramData(x, y, "", "cabineo\\cabineo_oben", "", HorDirs.None);
                        } else {
                            SubProgramData(x, "", "", "tenso\\tenso_p14_kantenbearbeitung_oben", "", HorDirs.None);
                        }
                    }
                }
                pMtc.DeleteLamello(ref i);
            }
        }

        /// <summary>
        /// Produces one file, in a fixed order. Buffers are cleared and cnt reset first, then start
        /// subprograms go in before any machining and the writers fill the side lists. The header
        /// is built from those lists, end subprograms follow, and the six SIDE blocks come last. A
        /// write failure shows a message box instead of throwing.
        /// </summary>
        private void SaveCode(string file_name) {
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
            pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();
            AddSubPrograms("s");
            WriteKontura();
            WriteSubPrograms();
            WriteHoles();
            WriteZaga();
            WriteLamellos();
            WriteHeader();
            AddSubPrograms("e");
            // All six SIDE blocks are written, including empty ones.
            pCode.Add("SIDE#1{");
            pCode.AddRange(pSide1);
            pCode.Add("}SIDE");
            pCode.Add("SIDE#2{");
            pCode.AddRange(pSide2);
            pCode.Add("}SIDE");
            pCode.Add("SIDE#3{");
            pCode.AddRange(pSide3);
            pCode.Add("}SIDE");
            pCode.Add("SIDE#4{");
            pCode.AddRange(pSide4);
            pCode.Add("}SIDE");
            pCode.Add("SIDE#5{");
            pCode.AddRange(pSide5);
            pCode.Add("}SIDE");
            pCode.Add("SIDE#6{");
            pCode.AddRange(pSide6);
            pCode.Add("}SIDE");
            try {
                File.WriteAllLines(file_name, pCode.ToArray());
            } catch {
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        /// <summary>
        /// Writes the first file with index 1 in its name. A double-sided panel is then turned and
        /// its allowances reset. When the cnc data asks for a mirror, the panel is mirrored and
        /// takes its field from that data. The second file, with index 2, is written from this
        /// state. The file names are then stored through WriteCncNamesToEinfo.
        /// </summary>
        public void WriteCode() {
            string extension = ".cnc";
            file_name = pMtc.GetFullCncFileName(1, extension);
            SaveCode(file_name);
            if (pMtc.SidesCount == MtcSides.DoubleSided) {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror()) {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, extension);
                SaveCode(file_name);
            }
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Writes a circular cut-out on the top face. Circles no larger than three tool diameters
        /// go to AddCircularPocket instead; e.g. diameter 40 with tool diameter 16 (3 * 16 = 48)
        /// becomes a pocket.
        /// </summary>
        private void AddCircularCutting(MtcKonturaData pData, MtcKontura pKontura,
                double xm, double ym, double rad, double dep, Router tool) {
            if (pData.Dia <= 3 * tool.Dia) {
                AddCircularPocket(pData, pKontura);
                return;
            }

            // The start point is set 20 right of the circle's leftmost point and 20 below the
            // centre, at z deb, e.g. centre (100, 50) and r 30 give (90, 30).
            pData.x1 = pData.PntCenter.x - pData.r + 20;
            pData.y1 = pData.PntCenter.y - 20;
            pData.z1 = pMtc.deb;

            WriteStartPoint(pData, pKontura.Tool, pKontura.Corr, pKontura.Type);

            // W#2117 runs from the start to the leftmost point (cx - r, cy) at depth -(deb - z2),
            // with #8046 written as 90.
            string line = "W#2117{ ";
            line += "::WTa ";
            line += "#8015=0 "; // polje U duzi alata
            line += "#1=" + (pData.PntCenter.x - pData.r).FormatUni(1) + " ";
            line += "#2=" + pData.PntCenter.y.FormatUni(1) + " ";
            line += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            line += "#8046=90 ";
            line += "#8019=0 ";
            line += "}W";
            pSide1.Add(line);

            // W#2145 then runs the circle of radius r at that same depth.
            line = "W#2145{ ";
            line += "::WTa ";
            line += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            line += "#8015=0 "; // polje U duzi alata
            line += "#34=0 ";
            // r
            line += "#31=" + pData.r.FormatUni(1) + " ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Writes a circle pocket: the start point is at the leftmost X, cx - r, with y1 left as it
        /// is and z1 at deb. Two identical W#2145 circle blocks follow at radius r and depth -(deb
        /// - z2).
        /// </summary>
        private void AddCircularPocket(MtcKonturaData pData, MtcKontura pKontura) {
            pData.x1 = pData.PntCenter.x - pData.r ;
            pData.z1 = pMtc.deb;
            WriteStartPoint(pData, pKontura.Tool, pKontura.Corr, pKontura.Type);
            string line = "W#2145{ ";
            line += "::WTa ";
            line += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            line += "#8015=0 "; // polje U duzi alata
            line += "#34=0 ";
            // r
            line += "#31=" + pData.r.FormatUni(1) + " ";
            line += "}W";
            pSide1.Add(line);
            line = "W#2145{ ";
            line += "::WTa ";
            line += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            line += "#8015=0 "; // polje U duzi alata
            line += "#34=0 ";
            // r
            line += "#31=" + pData.r.FormatUni(1) + " ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Writes one W#1030 rect.tmcr macro on the top face with a WS number. Depth is negated
        /// with one digit, angle written with four, and length, width and corner radius with two;
        /// the tool goes by key in #8153.
        /// </summary>
        private void AddRectangularPocket(double xm, double ym, double len, double wid, double rad, double dep, double ang, Router tool) {
            string line = "W#1030{ ";
            line += "::WT2 ";
            line += "WS=" + (cnt++) + " ";
            line += "#8098=rect.tmcr ";
            line += "#6=1 ";
            line += "#8015=0 ";
            line += "#8020=" + xm.FormatUni(3) + " ";
            line += "#8021=" + ym.FormatUni(3) + " ";
            line += "#8101=0 ";
            line += "#8044=" + ang.FormatUni(MtConvert.DIGITS_4) + " ";
            line += "#8103=0 ";
            line += "#8104=0 ";
            line += "#8140=1 ";
            line += "#8149=1 ";
            line += "#8141=0 ";
            line += "#8142=1 ";
            line += "#8143=80 ";
            // Depth
            line += "#8144=" + (-dep).FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8148=0 ";
            line += "#8131=89 ";
            line += "#8150=1 ";
            line += "#8151=1 ";
            line += "#8152=0 ";
            line += "#8153=" + tool.Key + " ";
            line += "#8154=100 ";
            line += "#8174=0 ";
            line += "#8175=0 ";
            // Length
            line += "#8509=" + len.FormatUni(MtConvert.DIGITS_2) + " ";
            // Width
            line += "#8510=" + wid.FormatUni(MtConvert.DIGITS_2) + " ";
            // Corner
            line += "#8511=" + rad.FormatUni(MtConvert.DIGITS_2) + " ";
            line += "#8512=0 ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Appends a W#2201 move to x, y with one decimal digit on the top face; #3 stays empty
        /// when allSameZ is true.
        /// </summary>
        private void AddLine(double x, double y, double z, bool allSameZ) {
            string line = "W#2201{ ";
            line += "::WTl ";
            line += "#8015=0 ";
            line += "#1=" + x.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#2=" + y.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#3=" + (allSameZ ? "" : z.FormatUni(MtConvert.DIGITS_1)) + " ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Appends a W#2111 arc to x, y. #8017 holds the radius prefixed by size, e.g. "-25" for a
        /// large arc of radius 25, and #34 holds the direction code.
        /// </summary>
        private void AddArc(double x, double y, double z, double r, string dir, string size, bool allSameZ) {
            string line = "W#2111{ ";
            line += "::WTa ";
            line += "#8015=0 ";
            line += "#1=" + x.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#2=" + y.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#3=" + (allSameZ ? "" : z.FormatUni(MtConvert.DIGITS_1)) + " ";
            line += "#8017=" + size + r.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#34=" + dir + " ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Writes a W#1050 saw cut along X from x1 to x2 at y, with the depth negated. A non-zero
        /// z2 adds #8513 as -z2 and sets #8526 to 1; with z2 0 the field is left out and #8526 is
        /// 0. The scoring pass from WriteZaga thus gives #8512=-SlotScoring and #8513=-Dep.
        /// </summary>
        private void AddSawX(double x1, double x2, double y, double dep, ToolCorrection corr, Saw tool, double z2) {
            string line = "W#1050{ ";
            line += "::WT2 WS=" + (cnt++) + " ";
            line += "#8098=lame.tmcr ";
            line += "#6=1 ";
            line += "#8509=0 ";
            // X1
            line += "#8510=" + x1.FormatUni(MtConvert.DIGITS_1) + " ";
            // Y
            line += "#8511=" + y.FormatUni(MtConvert.DIGITS_1) + " ";
            // Depth
            line += "#8512=" + (-dep).FormatUni(MtConvert.DIGITS_1) + " ";
            if (z2 != 0) {
                line += "#8513=" + (-z2).FormatUni(MtConvert.DIGITS_1) + " ";
            }
            line += "#8514=1 ";
            line += "#8515=1 ";
            line += "#8516=" + tool.Tool + " ";
            // X2
            line += "#8517=" + x2.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8525=" + (int)corr + " ";
            line += "#8526=" + (z2 == 0 ? "0" : "1") + " ";
            line += "#8527=0 ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Writes a W#1051 saw cut along Y from y1 to y2 at x; #8509 is 1 here, against 0 for X
        /// cuts.
        /// </summary>
        private void AddSawY(double x, double y1, double y2, double dep, ToolCorrection corr, Saw tool) {
            string line = "W#1051{ ";
            line += "::WT2 WS=" + (cnt++) + " ";
            line += "#8098=lame.tmcr ";
            line += "#6=1 ";
            line += "#8509=1 ";
            // X
            line += "#8510=" + x.FormatUni(MtConvert.DIGITS_1) + " ";
            // Y1
            line += "#8511=" + y1.FormatUni(MtConvert.DIGITS_1) + " ";
            // Depth
            line += "#8512=" + (-dep).FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8514=1 ";
            line += "#8515=1 ";
            line += "#8516=" + tool.Tool + " ";
            // Y2
            line += "#8518=" + y2.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8525=" + (int)corr + " ";
            line += "#8526=0 ";
            line += "#8527=0 ";
            line += "}W";
            pSide1.Add(line);
        }

        /// <summary>
        /// Writes a W#1052 diagonal saw cut from (x1, y1) to (x2, y2) with #8509 set to 2; the
        /// correction enum is written as a number in #8525.
        /// </summary>
        private void AddSawXY(double x1, double y1, double x2, double y2, double dep, ToolCorrection corr, Saw tool) {
            string line = "W#1052{ ";
            line += "::WT2 ";
            // The diagonal cut takes its WS from cnt and writes the requested depth.
            line += "WS=" + (cnt++) + " ";
            line += "#8098=lame.tmcr ";
            line += "#6=1 ";
            line += "#8504=subang ";
            line += "#8508=0 ";
            line += "#8509=2 ";
            line += "#8510=" + x1.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8511=" + y1.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8512=" + (-dep).FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8514=1 ";
            line += "#8515=1 ";
            line += "#8516=" + tool.Tool + " ";
            line += "#8517=" + x2.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8518=" + y2.FormatUni(MtConvert.DIGITS_1) + " ";
            line += "#8525=" + (int)corr + " ";
            line += "#8526=0 ";
            line += "#8527=0 ";
            line += "#8531=0 ";
            line += "#8532=0 ";
            line += "#8533=1 ";
            line += "#8535=0 ";
            line += "}W";
            pSide1.Add(line);
        }

        #endregion
    }
}
