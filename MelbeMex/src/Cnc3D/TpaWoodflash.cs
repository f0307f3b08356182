/*
 * Turns the machining data held in an Mtc object into a TPA-format text program and writes it to a
 * .tcn file. WriteCode is the entry point. It calls SaveCode once, and for a double-sided part it
 * turns the Mtc, optionally mirrors it, and calls SaveCode a second time. SaveCode clears the
 * shared counter and string lists, then runs the writer methods in a fixed order; each appends
 * records to one of six side lists and, for what it handles, deletes the consumed items from the
 * Mtc. It then builds the header, which depends on which side lists are filled, and joins the
 * header and the six SIDE blocks into the file. The counter cnt numbers the WS field of most
 * records across all writers in one pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelbeMex;
using AlsaZo;
using VelraLin;

namespace Cnc3D
{
    /// <summary>
    /// Builds the program text in memory (pCode plus one list per machine side), so a single
    /// instance should be used for one WriteCode call at a time.
    /// </summary>
    public class TpaWoodflash
    {
#region private:

        /// <summary>
        /// Embedded inside a single pCode entry so that the header can be stored as one list
        /// element that still spans many lines.
        /// </summary>
        private const string EOL = "\r\n";
        private const string SEP = " ";
        /// <summary>
        /// The part data source; the writer methods read from it and also remove the items they
        /// have written out.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Running record number written after WS= in the records; SaveCode resets it to 1 before
        /// each file.
        /// </summary>
        private int cnt;
        /// <summary>
        /// Final file content in order: the header entries first, then the six SIDE blocks appended
        /// by SaveCode.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// Face records; contours, vertical holes, saw grooves, cuts, lamellos and non-directional
        /// subprograms all land here.
        /// </summary>
        private List<string> pSide1;
        private List<string> pSide2;
        /// <summary>
        /// Side lists 3 to 6 receive horizontal work: YP goes to 3, XM to 4, YM to 5 and XP to 6,
        /// in both WriteHoles and SubProgramData.
        /// </summary>
        private List<string> pSide3;
        private List<string> pSide4;
        private List<string> pSide5;
        private List<string> pSide6;
        private CncSettingsTpaWoodflash cncSettings;
        /// <summary>
        /// Output path of the file being written; AddDescriptionForLabels embeds it in the label
        /// line, so it must be set before SaveCode runs.
        /// </summary>
        private string file_name;
        /// <summary>
        /// Recomputed by WriteHoles on each pass from the settings and the part's VFmat/VBmat
        /// values.
        /// </summary>
        private bool insertDowels;
        private enum LeadInOutTypes { None, Line, ArcLeft, ArcRight, Arc3D };

#endregion

#region public:

        /// <summary>
        /// The settings object must be a CncSettingsTpaWoodflash; otherwise the as-cast yields null
        /// and the first settings access below throws.
        /// </summary>
        public TpaWoodflash(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsTpaWoodflash;
            pCode = new List<string>();
            pSide1 = new List<string>();
            pSide2 = new List<string>();
            pSide3 = new List<string>();
            pSide4 = new List<string>();
            pSide5 = new List<string>();
            pSide6 = new List<string>();
            // Each optional feature is switched off on the shared settings object when its
            // copy-protection module is not registered, so the change lasts beyond this instance.
            if (cncSettings.AutoMitter && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
                cncSettings.AutoMitter = false;
            if (cncSettings.Nesting && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncNesting, 0, false))
                cncSettings.Nesting = false;
            if (cncSettings.InsertDowels && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncDowels, 0, false))
                cncSettings.InsertDowels = false;
        }

        /// <summary>
        /// Must run after all writer methods, because the SIDE= list is taken from which side lists
        /// already hold records when this is called.
        /// </summary>
        private void WriteHeader()
        {
            string sHeader = "";
            string sSides = "";
            // First line of the file: version and header text from the settings after the fixed
            // prefix.
            pCode.Add("TPA\\ALBATROS\\EDICAD\\" + cncSettings.Version + ":" + cncSettings.Header);
            // The label line goes into pCode right after the first line, before the multi-line
            // header block, and only when nesting is enabled both in the settings and on the part.
            if (cncSettings.Nesting && pMtc.Nesting)
                AddDescriptionForLabels();
            // Lists each non-empty side with a trailing semicolon; for example, records only on
            // sides 1 and 4 give "::SIDE=1;4;".
            if (pSide1.Count > 0)
                sSides += "1;";
            if (pSide2.Count > 0)
                sSides += "2;";
            if (pSide3.Count > 0)
                sSides += "3;";
            if (pSide4.Count > 0)
                sSides += "4;";
            if (pSide5.Count > 0)
                sSides += "5;";
            if (pSide6.Count > 0)
                sSides += "6;";
            sHeader += "::SIDE=" + sSides + EOL;
            sHeader += "::UNm DL=" + MtConvert.FormatUni(pMtc.dol) + " DH=" + MtConvert.FormatUni(pMtc.sir) + " DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
            sHeader += "OFFS{" + EOL;
            // The same value is written on both sides of '|'; for example premikX 10, nadmera_L 2
            // and auto_nadmera_L 0 give "#0=12|12".
            sHeader += "#0=" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L) + "|" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L) + EOL;
            sHeader += "#1=" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z) + "|" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z) + EOL;
            sHeader += "#2=0|0" + EOL;
            sHeader += "#3=0|0" + EOL;
            sHeader += "#4=0|0" + EOL;
            sHeader += "#5=0|0" + EOL;
            sHeader += "#6=0|0" + EOL;
            sHeader += "#7=0|0" + EOL;
            sHeader += "}OFFS" + EOL;
            // Defaults for all types except TechnicaTec, which gets 1 for both values in VARV #1
            // and #7.
            string ATTR = "0";
            string OPTIMIZE = "0"; // no optimization
            if (cncSettings.Type == TpaTypes.TechnicaTec)
            {
                ATTR = "1";
                OPTIMIZE = "1"; // optimization
            }
            sHeader += "VARV{" + EOL;
            sHeader += "#0=0|0" + EOL;
            sHeader += "#1=" + ATTR + "|" + ATTR + EOL;
            sHeader += "#2=0|0" + EOL;
            sHeader += "#3=0|0" + EOL;
            sHeader += "#4=0|0" + EOL;
            sHeader += "#5=0|0" + EOL;
            sHeader += "#6=0|0" + EOL;
            sHeader += "#7=" + OPTIMIZE + "|" + OPTIMIZE + EOL;
            sHeader += "}VARV" + EOL;
            sHeader += "VAR{" + EOL;
            sHeader += "}VAR" + EOL;
            sHeader += "SPEC{" + EOL;
            // Non-TechnicaTec types carry this setting in SPEC instead, so SPEC stays empty for
            // TechnicaTec.
            if (cncSettings.Type != TpaTypes.TechnicaTec)
                sHeader += ":: ATTR=%;0" + EOL;
            sHeader += "}SPEC" + EOL;
            sHeader += "OPTI{" + EOL;
            // The long OPTI parameter list with all sequence entries set to 0 is written only for
            // non-TechnicaTec types; TechnicaTec gets an empty OPTI block.
            if (cncSettings.Type != TpaTypes.TechnicaTec)
            {
                sHeader += ":: OPTIMIZE=%;1 SEQSIDE11=%;0 SEQSIDE12=%;0 SEQSIDE13=%;0 SEQSIDE14=%;0 SEQSIDE15=%;0 SEQSIDE16=%;0 SEQCODE11=%;0 SEQCODE12=%;0 SEQCODE13=%;0 SEQCODE14=%;0 MINCHTOOL=%;0 ORDX11=%;0 SEQSIDE11_1=%;0 SEQSIDE12_1=%;0 SEQSIDE13_1=%;0 SEQSIDE14_1=%;0 SEQSIDE15_1=%;0 SEQSIDE16_1=%;0 SEQCODE11_1=%;0 SEQCODE12_1=%;0" + EOL;
                sHeader += ":: SEQCODE13_1=%;0 SEQCODE14_1=%;0 MINCHTOOL_1=%;0 ORDX11_1=%;0 SEQSIDE11_2=%;0 SEQSIDE12_2=%;0 SEQSIDE13_2=%;0 SEQSIDE14_2=%;0 SEQSIDE15_2=%;0 SEQSIDE16_2=%;0 SEQCODE11_2=%;0 SEQCODE12_2=%;0 SEQCODE13_2=%;0 SEQCODE14_2=%;0 MINCHTOOL_2=%;0 ORDX11_2=%;0 SEQSIDE11_3=%;0 SEQSIDE12_3=%;0 SEQSIDE13_3=%;0 SEQSIDE14_3=%;0" + EOL;
                sHeader += ":: SEQSIDE15_3=%;0 SEQSIDE16_3=%;0 SEQCODE11_3=%;0 SEQCODE12_3=%;0 SEQCODE13_3=%;0 SEQCODE14_3=%;0 MINCHTOOL_3=%;0 ORDX11_3=%;0 SEQSIDE11_4=%;0 SEQSIDE12_4=%;0 SEQSIDE13_4=%;0 SEQSIDE14_4=%;0 SEQSIDE15_4=%;0 SEQSIDE16_4=%;0 SEQCODE11_4=%;0 SEQCODE12_4=%;0 SEQCODE13_4=%;0 SEQCODE14_4=%;0 MINCHTOOL_4=%;0" + EOL;
                sHeader += ":: ORDX11_4=%;0 SEQSIDE11_5=%;0 SEQSIDE12_5=%;0 SEQSIDE13_5=%;0 SEQSIDE14_5=%;0 SEQSIDE15_5=%;0 SEQSIDE16_5=%;0 SEQCODE11_5=%;0 SEQCODE12_5=%;0 SEQCODE13_5=%;0 SEQCODE14_5=%;0 MINCHTOOL_5=%;0 ORDX11_5=%;0" + EOL;
            }
            sHeader += "}OPTI" + EOL;
            sHeader += "LINK{" + EOL;
            sHeader += "}LINK" + EOL;
            sHeader += "PREV{" + EOL;
            // No EOL on the last line, because WriteAllLines adds its own line terminator after
            // each list element.
            sHeader += "}PREV";
            pCode.Add(sHeader);
        }

        /// <summary>
        /// Writes a single "$=" line made of bracketed fields; free-text values go through
        /// SumnikToSicnik before they are inserted.
        /// </summary>
        private void AddDescriptionForLabels()
        {
            string Str = "$=";
            Str += "[" + pMtc.elem.SumnikToSicnik() + "]";
            Str += "[///" + file_name + "]";
            Str += "[Material = " + pMtc.sif_mat + "]";
            Str += "[PosKey = " + pMtc.poz + "]";
            Str += "[ID = " + pMtc.tst + "]";
            Str += "[ElemNr = " + pMtc.st_elem + "]";
            Str += "[ElemQty = " + pMtc.ElemQty.ToString() + "]";
            Str += "[ElemDesc = " + pMtc.elem.SumnikToSicnik() + "]";
            Str += "[EFmat = " + pMtc.rob.rs.mat + "]";
            Str += "[EBmat = " + pMtc.rob.rz.mat + "]";
            Str += "[ELmat = " + pMtc.rob.rl.mat + "]";
            Str += "[ERmat = " + pMtc.rob.rd.mat + "]";
            Str += "[EFthk = " + pMtc.rob.rs.deb.FormatUni() + "]";
            Str += "[EBthk = " + pMtc.rob.rz.deb.FormatUni() + "]";
            Str += "[ELthk = " + pMtc.rob.rl.deb.FormatUni() + "]";
            Str += "[ERthk = " + pMtc.rob.rd.deb.FormatUni() + "]";
            Str += "[SFmat = " + pMtc.cur_einfo.SFmat + "]";
            Str += "[SBmat = " + pMtc.cur_einfo.SBmat + "]";
            Str += "[VFmat = " + pMtc.cur_einfo.VFmat + "]";
            Str += "[VBmat = " + pMtc.cur_einfo.VBmat + "]";
            Str += "[Remark = " + pMtc.cur_einfo.Remark.SumnikToSicnik() + "]";
            // Writes "0" when the part has no CncList; otherwise writes the name returned by
            // GetCncFileName(1).
            Str += "[CNCHor = " + (string.IsNullOrEmpty(pMtc.cur_einfo.CncList) ? "0" : pMtc.GetCncFileName(1)) + "]";
            Str += "[CncList = " + pMtc.cur_einfo.CncList + "]";
            Str += "[Order = " + Global.Mgt.Order + "]";
            // Uses only the first customer, and an empty string when the customer list is empty.
            Str += "[Customer = " + (Global.Mgt.CustomerList.Count > 0 ? Global.Mgt.CustomerList[0] : "").SumnikToSicnik() + "]";
            Str += "[Subject = " + Global.Mgt.Subject.SumnikToSicnik() + "]";
            Str += "[LenElem = " + pMtc.dol.FormatUni() + "]";
            Str += "[WidElem = " + pMtc.sir.FormatUni() + "]";
            pCode.Add(Str);
        }

        /// <summary>
        /// Writes the "S" commands from the part's cnc_data whose Place matches place; SaveCode
        /// calls this with "s" before the other writers and with "e" after them.
        /// </summary>
        private void AddSubPrograms(string place)
        {
            if (pMtc.cnc_data == null)
                return;
            // On a double-sided part the second file gets none of these subprogram calls, so they
            // appear only in the side-1 program.
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2)
                return;
            foreach (EinfoCncSetting setting in pMtc.cnc_data)
            {
                // Place is compared without regard to case, so "s" and "S" both match.
                if (setting.Command == "S" && place.ToUpper() == setting.Place.ToUpper())
                {
                    // Parameters must hold exactly four space-separated tokens, read in order as
                    // name, x, y and z, each passed through Parse('=', 1).
                    string[] data = setting.Parameters.Split(' ');
                    if (data.Length == 4)
                    {
                        string name = data[0].Parse('=', 1);
                        string x = data[1].Parse('=', 1);
                        string y = data[2].Parse('=', 1);
                        string z = data[3].Parse('=', 1);
                        // With HorDirs.None the call lands in pSide1 with x, y and z as given.
                        SubProgramData(x, y, z, name, "", HorDirs.None);
                    }
                    else
                    {
                        // Any other token count only shows this message; the entry is skipped and
                        // the loop continues with the next setting.
                        System.Windows.Forms.MessageBox.Show("Wrong subprogram syntax!");
                    }
                }
            }
        }

        /// <summary>
        /// Maps the vertical hole mode to the number code written into hole records; TechnicaTec
        /// uses 2, 4 and 1 for penetrated, countersink and other modes, all other types use 1, 2
        /// and 0.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (cncSettings.Type == TpaTypes.TechnicaTec)
            {
                if (modus == VerModes.Penetrated)
                    return "2";
                else if (modus == VerModes.Countersink)
                    return "4";
                return "1";
            }
            if (modus == VerModes.Penetrated)
                return "1";
            else if (modus == VerModes.Countersink)
                return "2";
            return "0";
        }

        /// <summary>
        /// Writes every hole whose dir.z is not 1.0 and removes it; holes with dir.z equal to 1.0
        /// stay in the list, so a later pass can still pick them up.
        /// </summary>
        private void WriteHoles()
        {
            string sToolNr;
            string dowelStart = "";
            string dowelEnd = "";
            // With InsertDowelsInVarnishedParts off, dowels are inserted only when both VFmat and
            // VBmat are empty, so varnished parts are drilled without dowels.
            if (cncSettings.InsertDowelsInVarnishedParts)
                insertDowels = cncSettings.InsertDowels;     // insert dowels in varnished parts
            else
                insertDowels = (cncSettings.InsertDowels && string.IsNullOrEmpty(pMtc.cur_einfo.VFmat) && string.IsNullOrEmpty(pMtc.cur_einfo.VBmat));
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                MtcHole mhole = pMtc.pListHoles[i];
                if (mhole.dir.z != 1.0)
                {
                    if (mhole.type == MtcHoleTypes.Vertical)
                    {
                        // Penetrating holes ask for a drill of type "S", others for type ""; when
                        // no drill with a non-zero Dia comes back, an HSK drill of the same
                        // diameter is tried.
                        string HSK = (mhole.ver_modus == VerModes.Penetrated ? "S" : "");
                        mhole.Drill = cncSettings.Drills.GetDrill(mhole.dia, HSK);
                        if (mhole.Drill.Dia == 0)
                            mhole.Drill = cncSettings.Drills.GetDrill(mhole.dia, "HSK");
                        // Holes that use an HSK drill are milled as contours rather than drilled.
                        if (mhole.Drill.Type == "HSK")
                        {
                            HoleDrillHsk(mhole);
                        }
                        else
                        {
                            // A row along X only (dy zero, dx non-zero) becomes one repeat macro;
                            // UseFitting chooses between the fitting and repeat variants.
                            if (mhole.dy == 0 && mhole.dx != 0)
                            {
                                if (cncSettings.UseFitting)
                                    HoleFittingX(mhole, pSide1);
                                else
                                    HoleRepeatX(mhole, pSide1);
                            }
                            else if (mhole.dy != 0 && mhole.dx == 0)
                            {
                                if (cncSettings.UseFitting)
                                    HoleFittingY(mhole, pSide1);
                                else
                                    HoleRepeatY(mhole, pSide1);
                            }
                            else
                            {
                                // Holes with both steps zero, or with steps in both axes, are
                                // written as one point record at xm, ym; the empty tool string
                                // makes AddHole write the mode code instead of a tool number.
                                AddHole(mhole.xm, mhole.ym, mhole, pSide1, "");
                            }
                        }
                    }
                    else if (mhole.type == MtcHoleTypes.Horizontal)
                    {
                        // Horizontal holes use a tool number found from the diameter and the
                        // direction's enum name.
                        sToolNr = cncSettings.Drills.GetToolNr(mhole.dia, mhole.hor_dir.ToString());
                        // The fraction of the depth carries the dowel marker; for example dep
                        // 30.01 gives rest 0.01 and dep 29.99 gives rest 0.99, and rounding to 5
                        // places keeps float noise out of the equality tests.
                        double rest = Math.Round(mhole.dep - Math.Floor(mhole.dep), 5);
                        // dowelStart and dowelEnd are reset for each hole and are only set
                        // when one of these patterns matches.
                        dowelStart = "";
                        dowelEnd = "";
                        if (insertDowels)
                        {
                            // 8 mm holes ending in .01 get dowel and glue ("1","1"); those ending
                            // in .99 get a dowel without glue ("1","0"); any other hole keeps both
                            // empty.
                            if (mhole.dia == 8 && rest == 0.01)
                            {
                                dowelStart = "1";
                                dowelEnd = "1";
                            }
                            else if (mhole.dia == 8 && rest == 0.99)
                            {
                                dowelStart = "1";
                                dowelEnd = "0";
                            }
                        }
                        // d is the offset of the current repetition from the first hole; for
                        // example ym 32, dy 32 and rep 3 put holes at y 32, 64 and 96.
                        double d = 0;
                        if (mhole.hor_dir == HorDirs.XP)
                        {
                            for (int j = 0; j < mhole.rep; j++)
                            {
                                // Only holes along X (sides 6 and 4) are written as dowel records;
                                // Y-direction holes always use plain hole records.
                                if (insertDowels)
                                    AddHoleDowel(mhole, pSide6, d, dowelStart, dowelEnd);
                                else
                                    AddHole(mhole.ym + d, mhole.zm, mhole, pSide6, sToolNr);
                                d += mhole.dy;
                            }
                        }
                        else if (mhole.hor_dir == HorDirs.XM)
                        {
                            for (int j = 0; j < mhole.rep; j++)
                            {
                                if (insertDowels)
                                    AddHoleDowel(mhole, pSide4, d, dowelStart, dowelEnd);
                                else
                                    AddHole(mhole.ym + d, mhole.zm, mhole, pSide4, sToolNr);
                                d += mhole.dy;
                            }
                        }
                        else if (mhole.hor_dir == HorDirs.YP)
                        {
                            for (int j = 0; j < mhole.rep; j++)
                            {
                                AddHole(mhole.xm + d, mhole.zm, mhole, pSide3, sToolNr);
                                // Y-direction rows advance along X by dx, while the X-direction
                                // rows above advance along Y by dy.
                                d += mhole.dx;
                            }
                        }
                        else if (mhole.hor_dir == HorDirs.YM)
                        {
                            for (int j = 0; j < mhole.rep; j++)
                            {
                                AddHole(mhole.xm + d, mhole.zm, mhole, pSide5, sToolNr);
                                d += mhole.dx;
                            }
                        }
                    }
                    // i is passed by reference so DeleteHole can adjust the loop index after the
                    // removal; without that, the hole after the removed one would be skipped.
                    pMtc.DeleteHole(ref i);
                }
            }
        }

        /// <summary>
        /// Each repetition is turned into a contour milled with the HSK drill as a router, and only
        /// its start-point record is written.
        /// </summary>
        private void HoleDrillHsk(MtcHole hole)
        {
            CVector3D dir = hole.GetRepeatDir();
            double raster = hole.GetRepeatRaster();
            // A clone is moved through the positions so the original hole keeps its center; with
            // raster 32 and rep 3 the clone is at the center, then 32 and 64 along the repeat
            // direction.
            MtcHole clone = hole.Clone();
            for (int j = 0; j < hole.rep; j++)
            {
                MtcKontura kontura = clone.ToKontura(hole.Drill.ToRouter());
                WriteStartPoint(kontura[0], kontura);
                clone.PntCenter += raster * dir;
            }
        }

        /// <summary>
        /// Arc flags for AddArc: sign is "1" for a large arc and code is "1" for clockwise, "0"
        /// otherwise in each case.
        /// </summary>
        private void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
            modus.sign = (pData.ArcLarge ? "1" : "0");
            modus.code = (pData.ArcDir == ArcDirs.CW ? "1" : "0");
        }
#region TpaCadVersion = "1.4.13.0"
        /// <summary>
        /// Writes the W#89 start record of a contour into pSide1 and advances cnt.
        /// </summary>
        private void WriteStartPoint(MtcKonturaData pData, MtcKontura kontura)
        {
            string Str = "";
            Router pTool = kontura.Tool;
            ToolCorrection Corr = kontura.Corr;
            KonturaTypes type = kontura.Type;
            // The depth is written as -(pMtc.deb - z1); for example deb 18 and z1 17 give -1,
            // while z1 -0.5 gives -18.5, below the lower face.
            Str = "W#89{ ::WTs WS=" + (cnt++) + " #8015=0 #1=" + MtConvert.FormatUni(pData.x1, 3) + " #2=" + MtConvert.FormatUni(pData.y1, 3) + " #3=" + MtConvert.FormatUni(-(pMtc.deb - pData.z1)) + " #201=1 #203=1 #205=" + pTool.Key + " #1001=100 #9521=0 #8101=0 #8096=0 #40=" + (int)Corr + " #46=1 #8135=0 #8136=0";
            // In nested mode only FORMAT and IZREZ contours get the fixed lead parameter set and
            // #9511=1; other contour types get no lead fields at all there.
            if (cncSettings.Nesting && pMtc.Nesting)
            {
                if (type == KonturaTypes.FORMAT || type == KonturaTypes.IZREZ)
                {
                    Str += " #8180=1";
                    Str += " #8181=2";
                    Str += " #8182=50";
                    Str += " #8183=15";
                    Str += " #8184=5";
                    Str += " #8185=1";
                    Str += " #8186=2";
                    Str += " #8187=50";
                    Str += " #8188=15";
                    Str += " #8189=5";
                    Str += " #9511=1";
                }
            }
            else
            {
                if (kontura.LeadIn.Type != 0)
                {
                    Str += " #8180=1";
                    // The stored lead type is one higher than the written code, so the type value
                    // 0 that means no lead never reaches this branch.
                    Str += " #8181=" + (kontura.LeadIn.Type - 1);     // 1-line, 2-arcleft, 3-arcright
                    Str += " #8182=" + kontura.LeadIn.ArcRadius.FormatUni(1);
                    Str += " #8183=" + kontura.LeadIn.ArcAngle.FormatUni(1);
                }
                else
                {
                    Str += " #8180=0";
                    Str += " #8181=0";
                }
                if (kontura.LeadOut.Type != 0)
                {
                    Str += " #8185=1";
                    Str += " #8186=" + (kontura.LeadOut.Type - 1);     // 1-line, 2-arcleft, 3-arcright
                    Str += " #8187=" + kontura.LeadOut.ArcRadius.FormatUni(1);
                    Str += " #8188=" + kontura.LeadOut.ArcAngle.FormatUni(1);
                }
                else
                {
                    Str += " #8185=0";
                    Str += " #8186=0";
                }
                Str += " #9511=0";
            }
            Str += " #9512=0 ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Prepares a contour before it is written: chooses leads, depth, start item and for some
        /// types the form that WriteKontura dispatches on. Contours with NoSteps equal to -1 are
        /// left untouched.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            if (pKontura.NoSteps == -1)
                return;
            switch (pKontura.Type)
            {
                
                case KonturaTypes.IZREZ: // внутренний вырез
                    // Cut-outs larger than MaximalCuttingAreaToClean are cut along their outline;
                    // smaller ones are cleared as pockets below.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        // Moving the largest item to the front and splitting it gives a start
                        // point away from corners for non-circular outlines.
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        // Large circles get only the cutting depth and return early, so they get
                        // no leads and no bridges; WriteKontura writes them as circular cuttings.
                        if (pKontura.FormType == KonturaFormTypes.Circle)
                        {
                            pKontura.SetAllZ(-cncSettings.CuttingDep);
                            return;
                        }
                        if (cncSettings.DrawEntryExit)
                        {
                            EntryArc arc = EntryArc.Create(pKontura, cncSettings);
                            pKontura.AddLeadInOut(arc);
                        }
                        else
                        {
                            pKontura.LeadIn.Type = (cncSettings.CuttingLinearLeadIn ? 1 : 3);
                            // The radius is a percentage of the tool radius; for example
                            // CuttingArcRad 50 and a 10 mm tool give 50 * 10 / 200 = 2.5.
                            pKontura.LeadIn.ArcRadius = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200;
                            pKontura.LeadIn.ArcAngle = cncSettings.CuttingArcAngle;
                        }
                        pKontura.SetAllZ(-cncSettings.CuttingDep);
                        if (cncSettings.CuttingAddBridges)
                            pKontura.AddBridges(false);
                    }
                    else
                    {
                        // A small circle of up to twice the tool diameter stays an IZREZ at
                        // cutting depth and is later written as a circular cutting, not a pocket.
                        if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia)
                        {
                            pKontura.SetAllZ(-cncSettings.CuttingDep);
                            return;
                        }
                        // Other small cut-outs become POCKETs, so WriteKontura writes them as
                        // circular or rectangular pocket macros once ConvertToRectangleWithRadius
                        // has run.
                        pKontura.Type = KonturaTypes.POCKET;
                        pKontura.SetAllZ(-cncSettings.CuttingDep);
                        pKontura.ConvertToRectangleWithRadius();
                    }
                    break;
                case KonturaTypes.POCKET: // выборка
                case KonturaTypes.OpenPocket: // open pocket
                    // Pockets keep the depths they already have; only their shape is converted.
                    pKontura.ConvertToRectangleWithRadius();
                    break;

                case KonturaTypes.OpenPocketCorrection: // open pocket correction
                    pKontura.LeadIn.Type = 1;
                    pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                    // The lead-out is replaced by a fresh object of type 0, so no lead-out is
                    // written for correction passes.
                    pKontura.LeadOut = new LeadInOut();
                    pKontura.LeadOut.Type = 0;
                    break;

                case KonturaTypes.FORMAT: // формат
                    if (cncSettings.DrawEntryExit)
                    {
                        EntryArc arc = EntryArc.Create(pKontura, cncSettings);
                        pKontura.AddLeadInOut(arc);
                    }
                    else
                    {
                        // Closed outlines get the formatting lead-in; open ones get straight
                        // extensions when FormOpenArcAngle is 0, else the open-form lead-in.
                        if (pKontura.IsClosed())
                        {
                            pKontura.LeadIn.Type = (cncSettings.FormattingLinearLeadIn ? 1 : 3);
                            pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                            pKontura.LeadIn.ArcAngle = cncSettings.FormattingArcAngle;
                        }
                        else if (cncSettings.FormOpenArcAngle == 0)
                        {
                            // The extensions lengthen both ends by FormOpenArcRad * tool diameter
                            // / 200, for example 100 * 20 / 200 = 10 with a 20 mm tool.
                            pKontura.Insert(0, pKontura.First().GetStraightStartExtension(cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200));
                            pKontura.Add(pKontura.Last().GetStraightEndExtension(cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200));
                        }
                        else
                        {
                            pKontura.LeadIn.Type = (cncSettings.FormOpenLinearLeadIn ? 1 : 3);
                            pKontura.LeadIn.ArcRadius = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                            pKontura.LeadIn.ArcAngle = cncSettings.FormOpenArcAngle;
                        }
                    }
                    if (cncSettings.Nesting && pMtc.Nesting)
                    {
                        // Small nested parts keep a web: a positive Z of
                        // MinAreaFormattingLeaveThk, for example deb 18 and thickness 1, is
                        // written as -(18 - 1) = -17, so 1 mm of material is left.
                        if (pMtc.Area <= cncSettings.MinAreaFormattingLeave)
                        {
                            pKontura.SetAllZ(cncSettings.MinAreaFormattingLeaveThk);
                            break;
                        }
                        // Small or thick nested parts are cut in two steps with a first depth of
                        // 2, still to the full formatting depth.
                        if (pMtc.Area <= cncSettings.MinAreaFormattingDouble || pMtc.deb >= cncSettings.MinThkFormattingDouble)
                        {
                            pKontura.NoSteps = 2;
                            pKontura.FirstDep = 2;
                            pKontura.SetAllZ(-cncSettings.FormattingDep);
                            break;
                        }
                    }
                    // Normal formatting goes FormattingDep below the lower face; for example deb
                    // 18 and depth 0.5 give -18.5 in the start record.
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;

                // Same leads as an open-pocket correction, but also set to the formatting depth.
                case KonturaTypes.FORMAT_CORRECTION: // format correction
                    pKontura.LeadIn.Type = 1;
                    pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                    pKontura.LeadOut = new LeadInOut();
                    pKontura.LeadOut.Type = 0;
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;

                case KonturaTypes.BRAZDA3: // groove 3-point
                    pKontura.LeadIn.Type = (cncSettings.FormOpenLinearLeadIn ? 1 : 3);
                    pKontura.LeadIn.ArcRadius = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                    pKontura.LeadIn.ArcAngle = cncSettings.FormOpenArcAngle;
                    break;
                // Four-point grooves use the formatting lead settings and are reordered like
                // closed outlines; three-point grooves use the open-form settings without
                // reordering.
                case KonturaTypes.BRAZDA4: // groove 4-point
                    pKontura.LeadIn.Type = (cncSettings.FormattingLinearLeadIn ? 1 : 3);
                    pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                    pKontura.LeadIn.ArcAngle = cncSettings.FormattingArcAngle;
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    break;

                case KonturaTypes.UTOR:
                    // Grooves are reordered only when they are closed and have more than one item.
                    if (pKontura.Count > 1 && pKontura.IsClosed())
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                    }
                    break;
            }
        }
#endregion

        /// <summary>
        /// Writes the contours not on the bottom side and removes each one after writing. ProcessOpenPockets runs
        /// first, so open pockets are already resolved before the loop.
        /// </summary>
        private void WriteKontura()
        {
            // WriteZaga calls this method again after adding a closed pocket, which writes that
            // pocket together with any other contours still pending on the top side.
            pMtc.ProcessOpenPockets(cncSettings.Nesting, false);
            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                MtcKontura kontura = pMtc.pListKontura[i];
                if (kontura.Side != Sides.BOT)
                {
                    ProcessKontura(kontura);
                    // The step count is set after ProcessKontura, because the two-step case above
                    // sets NoSteps and FirstDep itself.
                    kontura.SetNoSteps();
                    // From here on the local variable refers to the contour returned by Multiply,
                    // and all records come from that contour.
                    kontura = kontura.Multiply(pMtc.pListKontura);
                    // When all items share one Z, line and arc records leave out #3 and keep the
                    // depth of the start point.
                    bool sameZ = kontura.IsAllSameZ();
                    for (int j = 0; j < kontura.Count; j++)
                    {
                        MtcKonturaData pData = kontura[j];
                        if (kontura.FormType == KonturaFormTypes.Circle)
                        {
                            if (kontura.Type == KonturaTypes.IZREZ)
                                AddCircularCutting(pData, kontura);
                            else
                                AddCircularPocket(pData, kontura);
                        }
                        else if (kontura.FormType == KonturaFormTypes.Rectangle && (kontura.Type == KonturaTypes.POCKET || kontura.Type == KonturaTypes.OpenPocket))
                        {
                            // The depth is passed as a positive distance below the top face;
                            // AddRectangularPocket negates it.
                            AddRectangularPocket(pData.PntCenter.x, pData.PntCenter.y, kontura.Pocket.Len, kontura.Pocket.Wid, pData.r, pMtc.deb - pData.z1, kontura.Pocket.AngC, kontura.Tool);
                        }
                        else if (kontura.IsHole())
                            WriteStartPoint(pData, kontura);
                        else
                        {
                            // Only the first item writes the start point; every item, including
                            // the first, then writes its end point as a line or arc.
                            if (j == 0)
                                WriteStartPoint(pData, kontura);
                            if (pData.type == MegaType.Line)
                                AddLine(pData.x2, pData.y2, -(pMtc.deb - pData.z2), sameZ);
                            else if (pData.type == MegaType.Arc)
                            {
                                ArcModus m;
                                GetArcModus(pData, out m);
                                AddArc(pData.x2, pData.y2, -(pMtc.deb - pData.z2), pData.r, m.code, m.sign, sameZ);
                            }
                        }
                    }
                    pMtc.DeleteKontura(ref i);
                }
            }
        }

        /// <summary>
        /// Saw grooves are written only when AutoNutFalz is on, and only for grooves not on the bottom side.
        /// Each groove is deleted after it is written.
        /// </summary>
        private void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz)
                return;
            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                MtcZaga zaga = pMtc.pListNut[i];
                if (zaga.Side != Sides.BOT)
                {
                    // The saw is selected from the part's settings, and its diameter is used to
                    // adjust the groove's start and end.
                    Saw tool = zaga.GetSawTool(pMtc.CncSettings);
                    zaga.ProcessStartEnd(tool.Dia);
                    // Set to 0 after first use, so at most one scoring pass is written per groove,
                    // even when the groove is split into several passes.
                    double scoring = cncSettings.SlotScoring;
                    List<MtcZaga> Zagas;
                    // Split into several passes by blade thickness for TechnicaTec or when
                    // UseMultiplySawNut is on; otherwise the groove is written as one pass.
                    if (cncSettings.Type == TpaTypes.TechnicaTec || cncSettings.UseMultiplySawNut)
                        Zagas = zaga.MultiplyZaga(tool.Thk);
                    else
                    {
                        Zagas = new List<MtcZaga>();
                        Zagas.Add(zaga);
                    }
                    for (int j = 0; j < Zagas.Count; j++)
                    {
                        MtcZaga pZaga = Zagas[j];
                        // Grooves running along X (equal Y values) go to AddSawX, those along Y to
                        // AddSawY, and slanted ones only raise a message.
                        if (pZaga.ys == pZaga.ye)
                        {
                            if (scoring > 0)
                            {
                                MtcZaga zagaScoring = pZaga.Clone();
                                // The scoring pass is a reversed copy shifted by -0.3, cut to
                                // SlotScoring depth with width -1.
                                zagaScoring.Offset(-0.3);
                                zagaScoring.Reverse();
                                AddSawX(zagaScoring.xs, zagaScoring.xe, zagaScoring.ye, -1, cncSettings.SlotScoring, zagaScoring.Corr, tool);
                                scoring = 0;
                            }
                            AddSawX(pZaga.xs, pZaga.xe, pZaga.ye, pZaga.Wid, pZaga.Dep, pZaga.Corr, tool);
                        }
                        else if (pZaga.xs == pZaga.xe)
                        {
                            // Y grooves are always written from the lower to the higher Y value.
                            if (pZaga.ys > pZaga.ye)
                                pZaga.Reverse();
                            AddSawY(pZaga.xe, pZaga.ys, pZaga.ye, pZaga.Wid, pZaga.Dep, pZaga.Corr, tool);
                        }
                        else
                            System.Windows.Forms.MessageBox.Show("C Nut not prepared!!");
                    }
                    // When a closed pocket is added for this groove, the contours are written at
                    // once so the pocket appears right after the saw records.
                    if (zaga.AddClosedNutPocket(pMtc.pListKontura, false))
                        WriteKontura();
                    pMtc.DeleteNut(ref i);
                }
            }
        }

        /// <summary>
        /// Writes cuts as W#1052 saw records into pSide1 and removes each written cut.
        /// </summary>
        private void WriteCut()
        {
            string x1, y1, x2, y2, ang, angPos, angA, MiterUpDown, sign;
            MtcCut pCut;
            // Scoring and tool are read once, so every cut in this pass gets the same scoring
            // depth and #8526 flag.
            double scoring = cncSettings.MitterScoring;
            string miterTool = cncSettings.MitterTool;
            for (int i = 0; i < pMtc.pListCut.Count; i++)
            {
                pCut = pMtc.pListCut[i];

                // On the first side of a double-sided part straight cuts are skipped and not
                // deleted, so they remain for the second file.
                if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 1 && pCut.AngA == 0)
                    continue;
                // Angled cuts are written only with AutoMitter; otherwise they are skipped and
                // stay in the list.
                if (pCut.AngA != 0 && !cncSettings.AutoMitter)
                    continue;

                // Positive angles reverse the cut and use -deb as the angle position with code
                // "1"; zero and negative angles use 0 and code "2".
                if (pCut.AngA > 0)
                {
                    pCut.Reverse();
                    angPos = (-pMtc.deb).FormatUni();
                    sign = "1";
                }
                else
                {
                    angPos = "0";
                    sign = "2";
                }
                // The written angle is measured from the vertical; for example AngA 45 gives 45
                // and AngA -30 gives 60.
                angA = MtConvert.FormatUni(90 - Math.Abs(pCut.AngA), 3);
                x1 = (pCut.xs).FormatUni();
                y1 = (pCut.ys).FormatUni();
                x2 = (pCut.xe).FormatUni();
                y2 = (pCut.ye).FormatUni();

                CPoint2D pnt1 = new CPoint2D(pCut.xs, pCut.ys);
                CPoint2D pnt2 = new CPoint2D(pCut.xe, pCut.ye);
                // Direction of the cut from its start to its end point, in degrees, and its
                // length; both are written alongside the raw end points.
                double ang1 = ((pnt2 - pnt1).AngleOfVector()).RadToDeg();
                double Dist = pnt1.DistanceToPoint(pnt2);

                // Depth #8513 goes MiterCutThrough below the lower face; for example deb 18 and 1
                // give -19.
                pSide1.Add("W#1052{ ::WT2 WS=" + (cnt++) + " #8098=lame.tmcr #6=1 #8503=0 #8504=subang #8507=" + angPos + " #8508=1 #8509=2 #8510=" + x1 + " #8511=" + y1 + " #8512=" + (-scoring).FormatUni(1) + " #8513="
                    + (-pMtc.deb - cncSettings.MiterCutThrough).FormatUni(1) + " #8514=1 #8515=1 #8516=" + miterTool + " #8517=" + x2 + " #8518=" + y2 + " #8519=" + MtConvert.FormatUni(ang1, 5)
                    + " #8520=" + Dist.FormatUni() + " #8521=" + angA + " #8525=" + sign + (scoring > 0 ? " #8526=1" : " #8526=0") + " #8527=0 #8531=0 #8532=0 #8533=0 #8535=0 }W");
                pMtc.DeleteCut(ref i);
            }
        }

        /// <summary>
        /// Writes one W#2010 subprogram call into the side list that matches hor_dir, and #6
        /// carries that list's side number (6, 4, 3, 5, or 1 for any other value).
        /// </summary>
        private void SubProgramData(string x, string y, string z, string name, string param, HorDirs hor_dir)
        {

            List<string> pTec;
            if (hor_dir == HorDirs.XP)
                pTec = pSide6;
            else if (hor_dir == HorDirs.XM)
                pTec = pSide4;
            else if (hor_dir == HorDirs.YP)
                pTec = pSide3;
            else if (hor_dir == HorDirs.YM)
                pTec = pSide5;
            else
                pTec = pSide1;
            // X-direction calls place by y and z, Y-direction calls by x and z; only face calls
            // write all three values, with z in #8022.
            if (hor_dir == HorDirs.XP)
                pTec.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + y + " #8021=" + z + " #8132=0 #6=6 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            else if (hor_dir == HorDirs.XM)
                pTec.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + y + " #8021=" + z + " #8132=0 #6=4 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            else if (hor_dir == HorDirs.YP)
                pTec.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x + " #8021=" + z + " #8132=0 #6=3 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            else if (hor_dir == HorDirs.YM)
                pTec.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x + " #8021=" + z + " #8132=0 #6=5 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            else
                pTec.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x + " #8021=" + y + " #8022=" + z + " #8132=0 #6=1 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
        }

        /// <summary>
        /// Writes the part's subprogram entries with dir.z not equal to 1.0 and deletes each of
        /// them, including entries of other types, for which nothing is written.
        /// </summary>
        private void WriteSubPrograms()
        {
            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
            {
                MtcHole pTec = pMtc.pListSubPrograms[i];
                if (pTec.dir.z != 1.0)
                {
                    if (pTec.type == MtcHoleTypes.Vertical)
                    {
                        // Vertical entries of diameter 3.6 call an edge variant of the subprogram,
                        // chosen by the part edge nearest to the point within 5, with only the
                        // coordinate along that edge.
                        if (pTec.dia == 3.6)
                        {
                            HorDirs closestSide = pMtc.GetClosestEdgeSide(pTec.xm, pTec.ym, 5);
                            // For any other side value no record is written, but the entry is
                            // still deleted below.
                            switch (closestSide)
                            {
                                case HorDirs.XP:
                                    SubProgramData("", (pTec.ym).FormatUni(1), "", pTec.sub_program + "links", "", HorDirs.None);
                                    break;
                                case HorDirs.XM:
                                    SubProgramData("", (pTec.ym).FormatUni(1), "", pTec.sub_program + "rechts", "", HorDirs.None);
                                    break;
                                case HorDirs.YP:
                                    SubProgramData((pTec.xm).FormatUni(1), "", "", pTec.sub_program + "unten", "", HorDirs.None);
                                    break;
                                case HorDirs.YM:
                                    SubProgramData((pTec.xm).FormatUni(1), "", "", pTec.sub_program + "oben", "", HorDirs.None);
                                    break;
                            }
                        }
                        else
                        {
                            // Other vertical entries are placed at xm, ym with z 0 on the face.
                            SubProgramData(pTec.xm.FormatUni(), pTec.ym.FormatUni(), MtConvert.FormatUni(0.0), pTec.sub_program, "", HorDirs.None);
                        }
                    }
                    else if (pTec.type == MtcHoleTypes.Horizontal)
                        SubProgramData(pTec.xm.FormatUni(), pTec.ym.FormatUni(), pTec.zm.FormatUni(), pTec.sub_program, "", pTec.hor_dir);
                    pMtc.DeleteSubProgram(ref i);
                }
            }
        }

        /// <summary>
        /// Writes lamellos as calls to tenso subprograms in pSide1 after sorting them; entries with
        /// AngA -90 are skipped and kept, and every other entry is deleted whether or not a call
        /// was written.
        /// </summary>
        private void WriteLamellos()
        {
            pMtc.SortLamellosEx();
            for (int i = 0; i < pMtc.pListLamellos.Count; i++)
            {
                MtcLamello pLamel = pMtc.pListLamellos[i];
                if (pLamel.AngA == -90)
                {
                    continue;
                }
                string x = pLamel.xm.FormatUni();
                string y = pLamel.ym.FormatUni();
                string z = (pLamel.zm).FormatUni();
                // Face lamellos (|AngA| 90) use the p10 variant up to depth 10 and p14 above it;
                // AngC 0 or 180 picks the horizontal program, any other angle the vertical one.
                if (Math.Abs(pLamel.AngA) == 90)
                {
                    double ang = pLamel.AngC;
                    string groesse;
                    if (pLamel.dep <= 10)
                        groesse = "p10";
                    else
                        groesse = "p14";
                    if (ang == 0 || ang == 180)
                        SubProgramData(x, y, "", @"tenso\tenso_" + groesse + "_flächenbearbeitung_horizontal", "", HorDirs.None);
                    else
                        SubProgramData(x, y, "", @"tenso\tenso_" + groesse + "_flächenbearbeitung_vertikal", "", HorDirs.None);
                }
                else if (pLamel.AngA == 0)
                {
                    double ang = pLamel.AngC;
                    if (ang == 270)
                        SubProgramData("", y, "", @"tenso\tenso_p14_kantenbearbeitung_links", "", HorDirs.None);
                    else if (ang == 90)
                        SubProgramData("", y, "", @"tenso\tenso_p14_kantenbearbeitung_rechts", "", HorDirs.None);
                    else if (ang == 0)
                        SubProgramData(x, "", "", @"tenso\tenso_p14_kantenbearbeitung_unten", "", HorDirs.None);
                    else if (ang == 180)
                        SubProgramData(x, "", "", @"tenso\tenso_p14_kantenbearbeitung_oben", "", HorDirs.None);
                }
                pMtc.DeleteLamello(ref i);
            }
        }

        /// <summary>
        /// Builds and writes one program file. The parameter hides the field of the same name,
        /// although both hold the same path when called from WriteCode.
        /// </summary>
        private void SaveCode(string file_name)
        {
            // Reset so each file starts its record numbering at 1 and holds only its own records.
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
            pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();
            
            // Start subprograms run first so their calls come first in SIDE#1.
            AddSubPrograms("s");
            WriteKontura();
            WriteSubPrograms();
            WriteHoles();
            WriteZaga();
            WriteCut();
            WriteLamellos();
            // The header is built after the writers have filled the side lists, yet it lands in
            // pCode before the SIDE blocks, because the writers add only to the side lists.
            WriteHeader();

            // End subprograms and the nested-setup record are added after the header, so they are
            // not counted when the SIDE= list is built.
            AddSubPrograms("e");
            if (cncSettings.Nesting && pMtc.Nesting) // nested setup
                pSide1.Add("W#102{ ::WTs WS=" + (cnt++) + " #1=lf/2 #2=hf/2 #3=0 #201=1 #205=1 #9505=100 }W");
            // All six SIDE blocks are always written, even when a block has no records.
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
            try
            {
                // Encoding.Default uses the system's default encoding; a failed write only shows a
                // message box and is not passed on to the caller.
                System.IO.File.WriteAllLines(file_name, pCode.ToArray(), Encoding.Default);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error writing file: " + file_name);
            }
        }
        
        /// <summary>
        /// Writes the side-1 file and, for double-sided parts, a side-2 file, then records the file
        /// names in the part info.
        /// </summary>
        public void WriteCode()
        {
            string fext = ".tcn";
            file_name = pMtc.GetFullCncFileName(1, fext);
            // A leave thickness of 0 is replaced by 1 on the shared settings before writing.
            if (cncSettings.MinAreaFormattingLeaveThk == 0)
                cncSettings.MinAreaFormattingLeaveThk = 1;
            // Because the writers delete what they write, only the items this pass leaves in the
            // Mtc lists can appear in the second file.
            SaveCode(file_name);
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                // The part is turned and the nadmera values reset before the second pass;
                // mirroring and the field update happen only when GetCncDataMirror returns true.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, fext);
                SaveCode(file_name);
            }
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        /// <summary>
        /// Writes a circle cut as one cerchio macro record; with UseFitting it uses the older
        /// arc-based form instead.
        /// </summary>
        private void AddCircularCutting(MtcKonturaData pData, MtcKontura pKontura)
        {
            if (cncSettings.UseFitting)
            {
                AddCircularCuttingOld(pData, pKontura);
                return;
            }
            // The lead radius is 2.5 times the tool radius but at most the circle radius; for
            // example a 10 mm tool gives 12.5 for a 100 mm circle and 10 for a 20 mm circle.
            double eRad = Math.Min(pKontura.Tool.Dia / 2 * 2.5, pData.Dia / 2);
            string Str = "W#1028{ ";
            Str += "::WT2 ";
            Str += "WS=" + (cnt++) + " ";
            Str += "#8098=cerchio.tmcr ";
            Str += "#6=1 ";
            Str += "#8015=0 ";
            Str += "#8020=" + pData.PntCenter.x.FormatUni(1) + " ";
            Str += "#8021=" + pData.PntCenter.y.FormatUni(1) + " ";
            Str += "#8101=0 ";
            Str += "#8103=0 ";
            Str += "#8104=0 ";
            Str += "#8100=0 ";
            Str += "#8505=2 ";
            Str += "#8509=" + (pData.Dia / 2).FormatUni(1) + " ";
            Str += "#8510=0 ";
            Str += "#8512=0 ";
            // Depth is -(pMtc.deb - z1), the same form as in the start record.
            Str += "#8514=" + (-(pMtc.deb - pData.z1)).FormatUni(1) + " ";
            Str += "#8515=100 ";
            Str += "#8516=0 ";
            Str += "#8520=1 ";
            Str += "#8521=1 ";
            Str += "#8522=" + pKontura.Tool.Key + " ";
            Str += "#8524=1 ";
            Str += "#8525=1 ";
            Str += "#8526=" + eRad.FormatUni(1) + " ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Writes a circular pocket as one cerchio macro record with the circle radius in #8509;
        /// with UseFitting it uses the older form.
        /// </summary>
        private void AddCircularPocket(MtcKonturaData pData, MtcKontura pKontura)
        {
            if (cncSettings.UseFitting)
            {
                AddCircularPocketOld(pData, pKontura);
                return;
            }
            string Str = "W#1035{ ";
            Str += "::WT2 ";
            Str += "WS=" + (cnt++) + " ";
            Str += "#8098=cerchio.tmcr ";
            Str += "#6=1 ";
            Str += "#8015=0 ";
            Str += "#8020=" + pData.PntCenter.x.FormatUni(1) + " ";
            Str += "#8021=" + pData.PntCenter.y.FormatUni(1) + " ";
            Str += "#8101=0 ";
            Str += "#8103=0 ";
            Str += "#8104=0 ";
            Str += "#8140=1 ";
            Str += "#8149=1 ";
            Str += "#8141=0 ";
            Str += "#8142=1 ";
            Str += "#8143=80 ";
            Str += "#8144=" + (-(pMtc.deb - pData.z1)).FormatUni(1) + " ";
            Str += "#8148=0 ";
            Str += "#8131=89 ";
            Str += "#8150=1 ";
            Str += "#8151=1 ";
            Str += "#8152=0 ";
            Str += "#8153=" + pKontura.Tool.Key + " ";
            Str += "#8154=100 ";
            Str += "#8174=0 ";
            Str += "#8175=0 ";
            Str += "#8509=" + (pData.Dia / 2).FormatUni(1) + " ";
            Str += "#8510=0 ";
            Str += "#8512=0 ";
            Str += "}W";
            pSide1.Add(Str);
        }
        private void AddCircularCuttingOld(MtcKonturaData pData, MtcKontura pKontura)
        {
            // Circles up to three tool diameters across are written as pockets instead of cuts.
            if (pData.Dia <= 3 * pKontura.Tool.Dia)
            {
                AddCircularPocketOld(pData, pKontura);
                return;
            }
            // Small circles, up to 100 in diameter, start at the center; larger ones start 50
            // inside the edge, for example radius 100 gives a start at center x minus 50.
            double pos = (pData.Dia <= 100 ? 0 : pData.r - 50);
            pData.x1 = pData.PntCenter.x - (pos);
            pData.y1 = pData.PntCenter.y;
            // z1 is set to deb so the start record gets depth -(deb - deb) = 0; this method
            // changes pData in place.
            pData.z1 = pMtc.deb;
            WriteStartPoint(pData, pKontura);
            // An arc record runs from the start point out to the left edge of the circle at the
            // target depth, followed by a full-circle record of radius r.
            string Str = "W#2117{ ";
            Str += "::WTa ";
            Str += "#8015=0 ";
            Str += "#1=" + (pData.PntCenter.x - pData.r).FormatUni(1) + " ";
            Str += "#2=" + (pData.PntCenter.y).FormatUni(1) + " ";
            Str += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            Str += "#8046=90 ";
            Str += "#8019=0 ";
            Str += "}W";
            pSide1.Add(Str);
            Str = "W#2145{ ";
            Str += "::WTa ";
            Str += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            Str += "#8015=0 ";
            Str += "#34=0 ";
            Str += "#31=" + (pData.r).FormatUni(1) + " ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Starts at the left edge of the circle at depth 0 and writes two identical full-circle
        /// records at the target depth; pData is changed in place.
        /// </summary>
        private void AddCircularPocketOld(MtcKonturaData pData, MtcKontura pKontura)
        {
            pData.x1 = pData.PntCenter.x - pData.r;
            pData.z1 = pMtc.deb;
            WriteStartPoint(pData, pKontura);
            string Str = "W#2145{ ";
            Str += "::WTa ";
            Str += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            Str += "#8015=0 ";
            Str += "#34=0 ";
            Str += "#31=" + (pData.r).FormatUni(1) + " ";
            Str += "}W";
            pSide1.Add(Str);

            Str = "W#2145{ ";
            Str += "::WTa ";
            Str += "#3=" + (-(pMtc.deb - pData.z2)).FormatUni(1) + " ";
            Str += "#8015=0 ";
            Str += "#34=0 ";
            Str += "#31=" + (pData.r).FormatUni(1) + " ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Writes one rect macro record into pSide1; dep is a positive depth and is written
        /// negated, and ang is written with four decimals.
        /// </summary>
        private void AddRectangularPocket(double xm, double ym, double len, double wid, double rad, double dep, double ang, Router tool)
        {
            string Str;
            Str = "W#1030{ ";
            Str += "::WT2 ";
            Str += "WS=" + (cnt++) + " ";
            Str += "#8098=rect.tmcr ";
            Str += "#6=1 ";
            Str += "#8015=0 ";
            Str += "#8020=" + xm.FormatUni(1) + " ";
            Str += "#8021=" + ym.FormatUni(1) + " ";
            Str += "#8101=0 ";
            Str += "#8044=" + ang.FormatUni(4) + " ";   // ugao
            Str += "#8103=0 ";
            Str += "#8104=0 ";
            Str += "#8140=1 ";
            Str += "#8149=1 ";
            Str += "#8141=0 ";
            Str += "#8142=1 ";
            Str += "#8143=80 ";
            Str += "#8144=" + (-dep).FormatUni(1) + " ";
            Str += "#8148=0 ";
            Str += "#8131=89 ";
            Str += "#8150=1 ";
            Str += "#8151=1 ";
            Str += "#8152=0 ";
            Str += "#8153=" + tool.Key + " ";
            Str += "#8154=100 ";
            Str += "#8174=0 ";
            Str += "#8175=0 ";
            Str += "#8509=" + len.FormatUni(1) + " ";
            Str += "#8510=" + wid.FormatUni(1) + " ";
            Str += "#8511=" + rad.FormatUni(1) + " ";
            Str += "#8512=0 ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Writes a line end point into pSide1; #3 is left out when the whole contour has one Z.
        /// </summary>
        private void AddLine(double x, double y, double z, bool allSameZ)
        {
            string Str = "W#2201{ ";
            Str += "::WTl ";
            Str += "#8015=0 ";
            Str += "#1=" + x.FormatUni(1) + " ";
            Str += "#2=" + y.FormatUni(1) + " ";
            if (!allSameZ)
                Str += "#3=" + z.FormatUni(1) + " ";
            if (cncSettings.TpaCadVersion == "1.4.12.0" || cncSettings.Type == TpaTypes.TechnicaTec)
            {
                Str += "#42=0 ";
                Str += "#49=0 ";
            }
            Str += "}W";
            pSide1.Add(Str);
        }
        /// <summary>
        /// Writes an arc end point; dir and size are the code and sign from GetArcModus, and the
        /// extra fields are written only for TechnicaTec, not for the version check used in
        /// AddLine.
        /// </summary>
        private void AddArc(double x, double y, double z, double r, string dir, string size, bool allSameZ)
        {
            string Str = "W#2111{ ";
            Str += "::WTa ";
            Str += "#8015=0 ";
            Str += "#1=" + x.FormatUni(1) + " ";
            Str += "#2=" + y.FormatUni(1) + " ";
            if (!allSameZ)
                Str += "#3=" + z.FormatUni(1) + " ";
            Str += "#8017=" + r.FormatUni(1) + " ";
            Str += "#34=" + dir + " ";
            Str += "#8050=" + size + " ";
            if (cncSettings.Type == TpaTypes.TechnicaTec)
            {
                Str += "#42=0 ";
                Str += "#49=0 ";
            }
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Writes a saw groove along X as a W#1050 record, or as a BLADEX line when Blade is set.
        /// </summary>
        private void AddSawX(double x1, double x2, double y, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            if (cncSettings.Blade)
            {
                AddBladeX(x1, x2, y, wid, dep, corr, tool);
                return;
            }
            string Str = "W#1050{ ";
            Str += "::WT2 WS=" + (cnt++) + " ";
            Str += "#8098=lame.tmcr ";
            Str += "#6=1 ";
            // The width is written only when it exceeds the blade thickness, otherwise the value
            // is left empty; for example a 4 mm blade writes 8 for an 8 mm groove and nothing for
            // a 4 mm one.
            Str += "#8503=" + (wid > tool.Thk ? (wid).FormatUni(1) : "") + " ";        // scoring
            Str += "#8509=0 ";
            Str += "#8510=" + (x1).FormatUni(1) + " ";
            Str += "#8511=" + (y).FormatUni(1) + " ";
            Str += "#8512=" + (-dep).FormatUni(1) + " ";
            Str += "#8514=1 ";
            Str += "#8515=1 ";
            Str += "#8516=" + tool.Tool + " ";
            Str += "#8517=" + (x2).FormatUni(1) + " ";
            // Speed and feed fields are added only when the saw defines positive values.
            if (tool.S > 0)
                Str += "#8522=" + tool.S.FormatUni(1) + " ";
            if (tool.V > 0)
                Str += "#8523=" + tool.V.FormatUni(1) + " ";
            if (tool.VZ > 0)
                Str += "#8524=" + tool.VZ.FormatUni(1) + " ";
            Str += "#8525=" + (int)corr + " ";
            Str += "#8526=0 ";
            Str += "#8527=0 ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Shows a message box on every call and then writes a BLADEX line in a different syntax
        /// into pSide1.
        /// </summary>
        private void AddBladeX(double x1, double x2, double y, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            System.Windows.Forms.MessageBox.Show("Check nut width and correction!");
            string Str = "BLADEX " + "WS" + (cnt++) + " ";
            Str += "H=lame.tmcr ";
            Str += "SIDE1 ";
            Str += "X" + (x1).FormatUni(1) + " ";
            Str += "Y" + (y).FormatUni(1) + " ";
            Str += "Z" + (-dep).FormatUni(1) + " ";
            Str += "SL0 ";
            Str += "TIPO0 ";
            Str += "TMC1 ";
            Str += "TR1 ";
            Str += "T" + tool.Tool + " ";
            Str += "XF" + (x2).FormatUni(1) + " ";
            Str += "DN0 ";
            Str += "Z2EN0 ";
            Str += "CORD0";
            pSide1.Add(Str);
        }

        private void AddSawY(double x, double y1, double y2, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            // With Blade set, Y grooves only show a message and nothing is written.
            if (cncSettings.Blade)
            {
                System.Windows.Forms.MessageBox.Show("Y Nut not prepared!!");
                return;
            }
            // For TechnicaTec the Y groove is written as a start record at (x, y1) with the saw as
            // tool, followed by a line to (x, y2) without its own Z.
            if (cncSettings.Type == TpaTypes.TechnicaTec)
            {
                string Str2 = "W#89{ ::WTs " + "WS=" + (cnt++) + " ";
                Str2 += "#8015=0 ";
                Str2 += "#1=" + (x).FormatUni(3) + " ";
                Str2 += "#2=" + (y1).FormatUni(3) + " ";
                Str2 += "#3=" + (-dep).FormatUni(1) + " ";
                Str2 += "#201=1 ";
                Str2 += "#203=1 ";
                Str2 += "#204=0 ";
                Str2 += "#205=" + tool.Tool + " ";
                Str2 += "#1001=100 ";
                Str2 += "#2005=0 ";
                Str2 += "#8101=0 ";
                Str2 += "#8096=0 ";
                Str2 += "#8095=0 ";
                Str2 += "#8094=0 ";
                Str2 += "#40=0 ";
                Str2 += "#39=0 ";
                Str2 += "#46=0 ";
                Str2 += "#8135=0 ";
                Str2 += "#8136=0 ";
                Str2 += "#8180=0 ";
                Str2 += "#8181=0 ";
                Str2 += "#8185=0 ";
                Str2 += "#8186=0 ";
                Str2 += "}W";
                pSide1.Add(Str2);
                AddLine(x, y2, 0, true);
                return;
            }
            // The other types get a W#1051 lame macro with the start Y in #8511 and the end Y in
            // #8518.
            string Str = "W#1051{ ";
            Str += "::WT2 WS=" + (cnt++) + " ";
            Str += "#8098=lame.tmcr ";
            Str += "#6=1 ";
            Str += "#8503=" + (wid > tool.Thk ? (wid).FormatUni(1) : "") + " ";        // scoring
            Str += "#8509=1 ";
            Str += "#8510=" + (x).FormatUni(1) + " ";
            Str += "#8511=" + (y1).FormatUni(1) + " ";
            Str += "#8512=" + (-dep).FormatUni(1) + " ";
            Str += "#8514=1 ";
            Str += "#8515=1 ";
            Str += "#8516=" + tool.Tool + " ";
            Str += "#8518=" + (y2).FormatUni(1) + " ";
            Str += "#8525=" + (int)corr + " ";
            Str += "#8526=0 ";
            Str += "#8527=0 ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Writes an angled saw record from (x1, y1) to (x2, y2) with a fixed #8512 of 10; its WS
        /// value is the literal 6 and cnt is not advanced.
        /// </summary>
        private void AddSawXY(double x1, double y1, double x2, double y2, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            string Str = "W#1052{ ::WT2 ";
            Str += "WS=6 ";
            Str += "#8098=lame.tmcr ";
            Str += "#6=1 ";
            Str += "#8503=" + (wid > tool.Thk ? (wid).FormatUni(1) : "") + " ";        // scoring
            Str += "#8504=subang ";
            Str += "#8508=0 ";
            Str += "#8509=2 ";
            Str += "#8510=" + (x1).FormatUni(1) + " ";
            Str += "#8511=" + (y1).FormatUni(1) + " ";
            Str += "#8512=10 ";
            Str += "#8514=1 ";
            Str += "#8515=1 ";
            Str += "#8516=" + tool.Tool + " ";
            Str += "#8517=" + (x2).FormatUni(1) + " ";
            Str += "#8518=" + (y2).FormatUni(1) + " ";
            Str += "#8525=" + (int)corr + " ";
            Str += "#8526=0 ";
            Str += "#8527=0 ";
            Str += "#8531=0 ";
            Str += "#8532=0 ";
            Str += "#8533=1 ";
            Str += "#8535=0 ";
            Str += "}W";
            pSide1.Add(Str);
        }

        /// <summary>
        /// Writes a row of holes along X as one fitting macro; the last position is xm + (rep - 1)
        /// * dx, for example xm 37, dx 32 and rep 5 give 165.
        /// </summary>
        private void HoleFittingX(MtcHole hole, List<string> list)
        {
            string Str = "W#1001{ ::WT2 ";
            Str += "WS" + (cnt++) + " ";
            Str += "#8098=fittingx.tmcr ";
            Str += "#6=1 ";
            Str += "#8508=0 ";
            Str += "#8509=0 ";
            Str += "#8510=" + (hole.xm).FormatUni(1) + " ";
            Str += "#8511=" + (hole.xm + (hole.rep - 1) * hole.dx).FormatUni(1) + " ";
            Str += "#8512=" + (hole.dx).FormatUni(1) + " ";
            // The minus sign is a literal prefix, so the depth is expected to be positive.
            Str += "#8513=-" + (hole.dep).FormatUni(1) + " ";
            Str += "#8517=0 ";
            Str += "#8518=" + (hole.ym).FormatUni(1) + " ";
            Str += "#8520=1 ";
            Str += "#8521=1 ";
            Str += "#8522=" + (hole.dia).FormatUni(1) + " ";
            Str += "#8525=" + GetVerModus(hole.ver_modus) + " ";
            Str += "}W";
            list.Add(Str);
        }

        /// <summary>
        /// Writes a row along X as one repeat macro, with dx as pitch and rep as count; a zero dx
        /// is written as 1 and a count below 1 as 1.
        /// </summary>
        private void HoleRepeatX(MtcHole hole, List<string> list)
        {
            string Str = "W#1002{ ::WT2 ";
            Str += "WS" + (cnt++) + " ";
            Str += "#8098=repeatx.tmcr ";
            Str += "#6=2 ";
            Str += "#8020=" + (hole.xm).FormatUni(1) + " ";
            Str += "#8021=" + (hole.ym).FormatUni(1) + " ";
            Str += "#8022=-" + (hole.dep).FormatUni(1) + " ";
            Str += "#8512=" + (hole.dx == 0 ? "1" : (hole.dx).FormatUni(1)) + " ";
            Str += "#8515=" + GetVerModus(hole.ver_modus) + " ";
            Str += "#8516=" + (hole.dia).FormatUni(1) + " ";
            Str += "#8517=" + (hole.rep < 1 ? 1 : hole.rep) + " ";
            if (hole.Drill.VZ > 0)
                Str += "#8520=" + hole.Drill.VZ.FormatUni(1) + " ";
            if (hole.Drill.S > 0)
                Str += "#8521=" + hole.Drill.S.FormatUni(1) + " ";
            // TechnicaTec sets both #8525 and #8526 to 1, all other types to 0.
            if (cncSettings.Type == TpaTypes.TechnicaTec)
            {
                Str += "#8525=1 ";
                Str += "#8526=1 ";
            }
            else
            {
                Str += "#8525=0 ";
                Str += "#8526=0 ";
            }
            Str += "#8528=0 ";
            Str += "}W";
            list.Add(Str);
        }

        /// <summary>
        /// Y counterpart of HoleFittingX: the row runs from ym to ym + (rep - 1) * dy at fixed x.
        /// </summary>
        private void HoleFittingY(MtcHole hole, List<string> list)
        {
            string Str = "W#1003{ ::WT2 ";
            Str += "WS" + (cnt++) + " ";
            Str += "#8098=fittingy.tmcr ";
            Str += "#6=1 ";
            Str += "#8508=0 ";
            Str += "#8509=0 ";
            Str += "#8510=" + (hole.ym).FormatUni(1) + " ";
            Str += "#8511=" + (hole.ym + (hole.rep - 1) * hole.dy).FormatUni(1) + " ";
            Str += "#8512=" + (hole.dy).FormatUni(1) + " ";
            Str += "#8513=-" + (hole.dep).FormatUni(1) + " ";
            Str += "#8517=0 ";
            Str += "#8518=" + (hole.xm).FormatUni(1) + " ";
            Str += "#8520=1 ";
            Str += "#8521=1 ";
            Str += "#8522=" + (hole.dia).FormatUni(1) + " ";
            Str += "#8525=" + GetVerModus(hole.ver_modus) + " ";
            Str += "}W";
            list.Add(Str);
        }

        /// <summary>
        /// Y counterpart of HoleRepeatX, using dy as the pitch and xm, ym as the first hole.
        /// </summary>
        private void HoleRepeatY(MtcHole hole, List<string> list)
        {
            string Str = "W#1004{ ::WT2 ";
            Str += "WS" + (cnt++) + " ";
            Str += "#8098=repeaty.tmcr ";
            Str += "#6=2 ";
            Str += "#8021=" + (hole.ym).FormatUni(1) + " ";
            Str += "#8020=" + (hole.xm).FormatUni(1) + " ";
            Str += "#8022=-" + (hole.dep).FormatUni(1) + " ";
            Str += "#8512=" + (hole.dy == 0 ? "1" : (hole.dy).FormatUni(1)) + " ";
            Str += "#8515=" + GetVerModus(hole.ver_modus) + " ";
            Str += "#8516=" + (hole.dia).FormatUni(1) + " ";
            Str += "#8517=" + (hole.rep < 1 ? 1 : hole.rep) + " ";
            if (hole.Drill.VZ > 0)
                Str += "#8520=" + hole.Drill.VZ.FormatUni(1) + " ";
            if (hole.Drill.S > 0)
                Str += "#8521=" + hole.Drill.S.FormatUni(1) + " ";
            if (cncSettings.Type == TpaTypes.TechnicaTec)
            {
                Str += "#8525=1 ";
                Str += "#8526=1 ";
            }
            else
            {
                Str += "#8525=0 ";
                Str += "#8526=0 ";
            }
            Str += "#8528=0 ";
            Str += "}W";
            list.Add(Str);
        }

        /// <summary>
        /// Writes one hole record; an empty tool writes the mode code in #1001, while a tool number
        /// writes #203 and #205 instead.
        /// </summary>
        private void AddHole(double xm, double ym, MtcHole hole, List<string> list, string tool)
        {
            string Str = "W#81{ ::WTp ";
            Str += "WS=" + (cnt++) + " ";
            Str += "#8015=0 ";
            Str += "#1=" + (xm).FormatUni(1) + " ";
            Str += "#2=" + (ym).FormatUni(1) + " ";
            Str += "#3=-" + (hole.dep).FormatUni(1) + " ";
            Str += "#1002=" + (hole.dia).FormatUni(1) + " ";
            Str += "#201=1 ";
            if (string.IsNullOrEmpty(tool))
                Str += "#1001=" + GetVerModus(hole.ver_modus) + " ";
            else
            {
                Str += "#203=1 ";
                Str += "#205=" + tool + " ";
            }
            // Speed and feed come from the hole's Drill and are added only when positive.
            if (hole.Drill.S > 0)
                Str += "#2002=" + hole.Drill.S.FormatUni(1) + " ";
            if (hole.Drill.VZ > 0)
                Str += "#2005=" + hole.Drill.VZ.FormatUni(1) + " ";
            Str += "}W";
            list.Add(Str);
        }

        /// <summary>
        /// Writes one dowel record for a horizontal hole offset by dist along Y; moznik "1" writes
        /// #8501=0, and lepilo "1" writes GlueTime, otherwise 0.
        /// </summary>
        private void AddHoleDowel(MtcHole hole, List<string> list, double dist, string moznik, string lepilo)
        {
            string Str = "W#1524{ ::WT2 ";
            Str += "WS" + (cnt++) + " ";
            Str += "#8098=drilldowel.tmcr  ";
            Str += "#6=1 ";
            Str += "#8500=0 ";
            Str += "#8501=" + (moznik == "1" ? "0" : "1") + " ";
            Str += "#8502=" + (hole.ym + dist).FormatUni(1) + " ";
            Str += "#8503=" + (hole.zm).FormatUni(1) + " ";
            Str += "#8504=-" + (hole.dep).FormatUni(1) + " ";
            Str += "#8505=" + (hole.dia).FormatUni(1) + " ";
            // The dowel depth is the hole depth minus DowelDepMinus; for example depth 30 and 2
            // write -28 here, while #8504 keeps -30.
            Str += "#8513=-" + (hole.dep - cncSettings.DowelDepMinus).FormatUni(1) + " ";
            Str += "#8514=" + (lepilo == "1" ? cncSettings.GlueTime.ToString() : "0") + " ";
            Str += "}W";
            list.Add(Str);
        }

        /// <summary>
        /// Writes a face subprogram call; x and y use default string conversion rather than
        /// FormatUni, and #8022 is written only when z has a value.
        /// </summary>
        private void AddSubProgram(string name, double x, double y, double? z, List<string> list)
        {
            string Str = "W#2010{ ::WT2 ";
            Str += "WS" + (cnt++) + " ";
            Str += "#8060=0 ";
            Str += "#8098=" + name + ".tcn ";
            Str += "#8101=0 ";
            Str += "#8015=0 ";
            Str += "#8014=0 ";
            Str += "#8020=" + x + " ";
            Str += "#8021=" + y + " ";
            Str += (z == null ? "" : "#8022=" + z + " ");
            Str += "#8132=0 ";
            Str += "#6=1 ";
            Str += "#8110=0 ";
            Str += "#8044=0 ";
            Str += "#8103=0 ";
            Str += "#8104=0 ";
            Str += "#8100=0 ";
            Str += "#8118=0 ";
            Str += "#8120=0 ";
            Str += "#8107=0 ";
            Str += "#8108= ";
            Str += "}W";
            list.Add(Str);
        }

#endregion
    }
}
