/*
 * Generates a text machining program for one panel from the Mtc data and writes it to a .pan file,
 * plus a second file for the turned panel when it is double sided. SaveCode builds the program in
 * the shared pCode list in a fixed order: the header, then outlines (after ProcessKontura adds
 * splits, lead-ins and depths), then saw cuts, the E_AS marker and finally drilling. Each writer
 * deletes from the Mtc lists the entries it emits. So in a double-sided run, the second SaveCode,
 * after TurnMtc and optional mirroring, only sees what the first pass left. Y coordinates of
 * outlines and saw cuts are written as sir minus the stored Y.
 */
using AlsaZo;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Cnc3D
{
    public class Rover410
    {
        /// <summary>
        /// Blocks embed CRLF between their own lines, and File.WriteAllLines adds a terminator
        /// after each pCode entry, so an entry that ends in EOL leaves an empty line behind it.
        /// </summary>
        private const string EOL = "\r\n";
        private const string TAB = "\t";
        private const string SPACE = " ";
        private const string NZ = "\"";

        /// <summary>
        /// Panel data read by every writer; WriteHoles, WriteKontura and WriteZaga also delete from
        /// its lists the entries they emit.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Program text, one block per entry (a block may span several lines); SaveCode clears it
        /// before each file.
        /// </summary>
        private List<String> pCode;

        CncSettingsRover410 cncSettings;

        public Rover410(Mtc pMtcData)
        {
            pMtc = pMtcData;

            // The as cast yields null when the settings object is not a CncSettingsRover410, and
            // the first settings access in WriteHeader would then throw NullReferenceException.
            cncSettings = pMtcData.CncSettings as CncSettingsRover410;

            pCode = new List<string>();
        }

        /// <summary>
        /// Builds the whole B_PAN … E_PANNELLO header as a single pCode entry; the panel size dol,
        /// sir, deb is written as X, Y, Z twice, once plain and once quoted inside B_SYMBOL.
        /// </summary>
        private void WriteHeader()
        {
            string s = "";

            //XS
            string xs = cncSettings.Xs.ToString();

            //header
            if (cncSettings.Ver == 2)
            {
                // Only Ver 2 adds this leading empty line, NOME, CS=0.0000 and OFFSETORI=0; every
                // other Ver value gets the shorter layout.
                s += EOL;
            }
            s += "PROFILI REL4_2" + EOL;

            //B_PAN
            s += "B_PAN" + EOL;

            if (cncSettings.Ver == 2)
            {
                // The file name is upper-cased and quoted with a .PAN suffix, e.g. fname "door"
                // gives NOME="DOOR.PAN".
                s += TAB + "NOME=" + NZ + pMtc.fname.ToUpper() + ".PAN" + NZ + EOL;
            }
            s += TAB + "X="
                + MtConvert.FormatUni(pMtc.dol) + SPACE
                + "Y="
                + MtConvert.FormatUni(pMtc.sir) + SPACE
                + "Z="
                + MtConvert.FormatUni(pMtc.deb) + EOL;

            s += TAB + "CNFT=" + NZ + "1" + NZ + " XS=" + xs
                + (cncSettings.Ver == 2 ? " CS=0.0000" : "") + EOL;

            s += TAB + "STRET=0 FILABAT=1 RUOTE=1 ACC=0"
                + (cncSettings.Ver == 2 ? " OFFSETORI=0" : "")
                + " MM_P=0 CNFTP=" + NZ + "1" + NZ + EOL;

            s += TAB + "B_SYMBOL X=" + NZ + MtConvert.FormatUni(pMtc.dol) + NZ + SPACE
                + "Y=" + NZ + MtConvert.FormatUni(pMtc.sir) + NZ + SPACE
                + "Z=" + NZ + MtConvert.FormatUni(pMtc.deb) + NZ + SPACE
                + "E_SYM" + EOL;

            s += "E_PANNELLO" + EOL;

            pCode.Add(s);
        }

        /// <summary>
        /// Maps the hole's mode to the TIPO code: Normal 0, Penetrated 1, Large 2; any other value
        /// falls back to 0, the same as Normal.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Normal)
            {
                return "0";
            }

            if (modus == VerModes.Penetrated)
            {
                return "1";
            }

            if (modus == VerModes.Large)
            {
                return "2";
            }

            return "0";
        }

        /// <summary>
        /// Writes one FV block for a vertical hole with SP fixed at 2; xm and ym are written as
        /// stored, without the sir-based Y flip used for outlines, and RIP, STEPX0 and STEPY0 carry
        /// rep, dx and dy unchanged.
        /// </summary>
        private void VerHoleData(MtcHole pHole)
        {
            string s;

            //fv
            s = "FV" + EOL;

            //sp
            s += TAB + "SP=2" + EOL;

            //coord
            s += TAB + "X0=" + MtConvert.FormatUni(pHole.xm) + SPACE
                + "Y0=" + MtConvert.FormatUni(pHole.ym) + EOL;

            //diametr / type
            s += TAB + "D=" + MtConvert.FormatUni(pHole.dia) + SPACE
                + "TIPO=" + GetVerModus(pHole.ver_modus) + EOL;

            //repeat
            s += TAB + "RIP=" + pHole.rep.ToString();
            s += " STEPX0=" + MtConvert.FormatUni(pHole.dx);
            s += " STEPY0=" + MtConvert.FormatUni(pHole.dy) + EOL;

            //depth
            s += TAB + "DTECH P=" + MtConvert.FormatUni(pHole.dep) + " END" + EOL;
            s += "END";

            pCode.Add(s);
        }

        /// <summary>
        /// Chooses SP, LATO and entry point by drilling direction: the coordinate along the
        /// drilling axis is zeroed and the other kept, e.g. an XM hole at ym 250 gives SP 3, LATO
        /// 3, X0 0, Y0 250; an unknown direction gives SP 1, LATO 1 at 0,0. Hole is an out struct,
        /// so every branch must assign all its fields.
        /// </summary>
        private void GetHorDir(MtcHole pHole, out Hole hole)
        {
            if (pHole.hor_dir == HorDirs.XP)
            {
                hole.sp = "2";
                hole.lato = "1";
                hole.x = 0.0;
                hole.y = pHole.ym;
            }
            else if (pHole.hor_dir == HorDirs.XM)
            {
                hole.sp = "3";
                hole.lato = "3";
                hole.x = 0.0;
                hole.y = pHole.ym;
            }
            else if (pHole.hor_dir == HorDirs.YP)
            {
                hole.sp = "2";
                hole.lato = "2";
                hole.x = pHole.xm;
                hole.y = 0.0;
            }
            else if (pHole.hor_dir == HorDirs.YM)
            {
                hole.sp = "1";
                hole.lato = "4";
                hole.x = pHole.xm;
                hole.y = 0.0;
            }
            else
            {
                hole.sp = "1";
                hole.lato = "1";
                hole.x = 0.0;
                hole.y = 0.0;
            }
        }

        /// <summary>
        /// Writes one FO block for a horizontal hole, using GetHorDir for side and entry point, and
        /// pHole's own diameter, repeat and depth.
        /// </summary>
        private void HorHoleData(MtcHole pHole)
        {
            string s;
            Hole pData;

            GetHorDir(pHole, out pData);

            //fo
            s = "FO" + EOL;

            //sp / lato
            s += TAB + "SP=" + pData.sp;
            s += " LATO=" + pData.lato + EOL;

            //coord
            s += TAB + "X0=" + MtConvert.FormatUni(pData.x);
            s += " Y0=" + MtConvert.FormatUni(pData.y);
            // Height is measured down from the panel top, e.g. deb 18 and zm 9 give Z0=9.
            s += " Z0=" + MtConvert.FormatUni(pMtc.deb - pHole.zm) + EOL;

            //diametr
            s += TAB + "D=" + MtConvert.FormatUni(pHole.dia) + EOL;

            //repeat
            s += TAB + "RIP=" + pHole.rep.ToString();
            s += " STEPX0=" + MtConvert.FormatUni(pHole.dx);
            s += " STEPY0=" + MtConvert.FormatUni(pHole.dy) + EOL;

            //depth
            s += TAB + "DTECH P=" + MtConvert.FormatUni(pHole.dep) + " END" + EOL;
            s += "END";

            pCode.Add(s);
        }

        /// <summary>
        /// Only holes whose dir.z is not exactly 1.0 are handled in this pass; those with dir.z 1.0
        /// stay in the list. A handled hole of neither Vertical nor Horizontal type is deleted
        /// without output.
        /// </summary>
        private void WriteHoles()
        {
            pCode.Add("B_FORO");

            MtcHole pHole;

            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                pHole = pMtc.pListHoles[i];

                if (pHole.dir.z != 1.0)
                {
                    if (pHole.type == MtcHoleTypes.Vertical)
                    {
                        VerHoleData(pHole);
                    }
                    if (pHole.type == MtcHoleTypes.Horizontal)
                    {
                        HorHoleData(pHole);
                    }
                    // The loop index goes by ref because the current entry is removed from the
                    // list being iterated, letting DeleteHole adjust i before the loop increments
                    // it.
                    pMtc.DeleteHole(ref i);
                }
            }

            // The trailing EOL leaves an empty line at the end of the file, since holes are
            // written last.
            pCode.Add("E_FORI" + EOL);
        }

        /// <summary>
        /// SENSO is 2 for CCW and 1 for CW; sol depends on both direction and ArcLarge. A direction
        /// matching neither branch gets 2 and 0. WriteKontura writes only senso.
        /// </summary>
        private void GetArcModus(MtcKonturaData pData, out ArcModus2 mode)
        {
            if (pData.ArcLarge == false && pData.ArcDir == ArcDirs.CCW)
            {
                mode.senso = "2";
                mode.sol = "1";
            }
            else if (pData.ArcLarge == false && pData.ArcDir == ArcDirs.CW)
            {
                mode.senso = "1";
                mode.sol = "0";
            }
            else if (pData.ArcLarge == true && pData.ArcDir == ArcDirs.CCW)
            {
                mode.senso = "2";
                mode.sol = "0";
            }
            else if (pData.ArcLarge == true && pData.ArcDir == ArcDirs.CW)
            {
                mode.senso = "1";
                mode.sol = "1";
            }
            else
            {
                mode.senso = "2";
                mode.sol = "0";
            }
        }

        /// <summary>
        /// Writes the ILAV block that opens each outline: VI, VA and VR take the router's V, VZ and
        /// S, P is the already formatted depth, and COMP is the integer value of the correction
        /// after the swap below.
        /// </summary>
        private void WriteStartPoint(string x1, string y1, Router tool, string dep, ToolCorrection corr)
        {
            string s;

            string v = MtConvert.FormatUni(tool.V);
            string vz = MtConvert.FormatUni(tool.VZ);
            string vr = MtConvert.FormatUni(tool.S);

            /*reversed correction*/
            if (corr == ToolCorrection.Left)
            {
                // Left and Right are exchanged; any other correction value passes through
                // unchanged.
                corr = ToolCorrection.Right;
            }
            else if (corr == ToolCorrection.Right)
            {
                corr = ToolCorrection.Left;
            }

            s = "ILAV" + EOL;
            s += TAB + "PROF TIPO=0" + EOL;
            s += TAB + "DTECH PIANO=3 VI=" + v + " VA=" + vz + " VR=" + vr + " P=" + dep;
            s += " NOMUT=\"" + tool.Key + "\" COMP=" + ((int)corr).ToString();
            s += " ING=2 OUT=2 END" + EOL;
            s += TAB + "X0=" + x1 + " Y0=" + y1 + EOL;
            s += "END";

            pCode.Add(s);
        }

        /// <summary>
        /// Prepares an outline in place before it is written; depending on type it reorders and
        /// splits elements, adds lead-in and lead-out arcs, and sets Z. Several types are left
        /// untouched.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    {
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }

                        // The sign of Area is ignored. Outlines larger than
                        // MaximalCuttingAreaToClean are cut along their edge; smaller ones are
                        // either kept as a small circular cut or turned into a pocket.
                        if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                        {
                            if (pKontura.FormType == KonturaFormTypes.Circle)
                            {
                                pKontura.SetAllZ(-cncSettings.CuttingDep);
                            }
                            else
                            {
                                EntryArc pEntry;
                                pEntry = new EntryArc();

                                // The arc radius setting is a percentage of the tool radius, e.g.
                                // CuttingArcRad 100 with a 10 mm tool gives 100 * 10 / 200 = 5 mm.
                                pEntry.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200.0;
                                pEntry.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                                pEntry.preklop = cncSettings.CuttingOverlap;
                                pEntry.ravni = cncSettings.CuttingLinearLeadIn;

                                pKontura.AddLeadInOut(pEntry);
                                pKontura.SetAllZ(-cncSettings.CuttingDep);
                            }

                            if (cncSettings.CuttingAddBridges == true)
                            {
                                pKontura.AddBridges(false);
                            }
                        }
                        else
                        {
                            //small circles stay as cut, the rest is cleaned as pocket
                            if (pKontura.FormType == KonturaFormTypes.Circle &&
                                pKontura[0].Dia <= 2.0 * pKontura.Tool.Dia)
                            {
                                // A circle up to twice the tool diameter is cut as is. A negative
                                // CuttingDep gives a fixed Z of -2.0, e.g. CuttingDep 3 gives -3
                                // and -1 gives -2.0.
                                pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2.0 : -cncSettings.CuttingDep);
                            }
                            else
                            {
                                pKontura.Type = KonturaTypes.POCKET;
                                pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2.0 : -cncSettings.CuttingDep);

                                // The recursion enters the POCKET case, which for non-circles
                                // reorders and splits again and adds a lead-in with
                                // FormattingLinearLeadIn; it does not call SetAllZ, so the depth
                                // set just above is kept. The type is now POCKET, so recursion
                                // stops there.
                                ProcessKontura(pKontura);
                            }
                        }
                        break;
                    }

                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    {
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();

                            EntryArc pEntry;

                            pEntry = new EntryArc();

                            pEntry.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200.0;
                            pEntry.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                            pEntry.preklop = cncSettings.CuttingOverlap;
                            pEntry.ravni = cncSettings.FormattingLinearLeadIn;

                            pKontura.AddLeadInOut(pEntry);
                        }
                        break;
                    }

                case KonturaTypes.OpenPocketContour:
                    break;

                case KonturaTypes.FORMAT:
                    {
                        EntryArc pEntry;

                        pEntry = new EntryArc();

                        // Closed outlines use the Formatting settings including overlap; open ones
                        // use the FormOpen settings and leave preklop as EntryArc was created.
                        if (pKontura.IsClosed() == true)
                        {
                            pEntry.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200.0;
                            pEntry.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                            pEntry.preklop = cncSettings.FormattingOverlap;
                            pEntry.ravni = cncSettings.FormattingLinearLeadIn;
                        }
                        else
                        {
                            pEntry.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200.0;
                            pEntry.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                            pEntry.ravni = cncSettings.FormOpenLinearLeadIn;
                        }

                        pKontura.AddLeadInOut(pEntry);
                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                        break;
                    }

                case KonturaTypes.FORMAT_CORRECTION:
                    // Correction passes only get the formatting depth, with no lead-in or
                    // reordering.
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;

                case KonturaTypes.OpenPocketCorrection:
                    break;

                case KonturaTypes.BRAZDA:
                    break;

                case KonturaTypes.BRAZDA3:
                    {
                        EntryArc pEntry;
                        pEntry = new EntryArc();

                        pEntry.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200.0;
                        pEntry.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                        pEntry.ravni = cncSettings.FormOpenLinearLeadIn;

                        pKontura.AddLeadInOut(pEntry);
                        break;
                    }

                case KonturaTypes.BRAZDA4:
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();

                        EntryArc pEntry;

                        pEntry = new EntryArc();

                        pEntry.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200.0;
                        pEntry.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                        pEntry.ravni = cncSettings.FormattingLinearLeadIn;

                        pKontura.AddLeadInOut(pEntry);
                        break;
                    }

                case KonturaTypes.SIDE_NUT:
                    break;

                case KonturaTypes.UTOR:
                    {
                        // A single-element slot is left unchanged; closed slots are only reordered
                        // and split, and open ones only get a lead-in. No branch sets Z here.
                        if (pKontura.Count > 1)
                        {
                            if (pKontura.IsClosed() == true)
                            {
                                pKontura.SetLargestItemFirst();
                                pKontura.SplitItem();
                            }
                            else
                            {
                                EntryArc pEntry;
                                pEntry = new EntryArc();

                                pEntry.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200.0;
                                pEntry.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                                pEntry.ravni = cncSettings.FormOpenLinearLeadIn;

                                pKontura.AddLeadInOut(pEntry);
                            }
                        }
                        break;
                    }

                case KonturaTypes.EDGE_ROUTING:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Writes B_AS with a zero DELTAOR block, then each eligible outline as ILAV, its SEG and
        /// ARC blocks, and a closing FLAV. Every outline written is deleted from the list.
        /// </summary>
        private void WriteKontura()
        {
            string s, dep, xc, rad;

            bool ins_cut_in_end = false;
            bool flav_closed = false;

            pCode.Add("B_AS");

            s = TAB + "DELTAOR" + EOL;
            s += TAB + "OX=0 OY=0 OZ=0 SX=\"0.00\" SY=\"0.00\" SZ=\"0.00\"" + EOL;
            s += TAB + "END";

            pCode.Add(s);

            MtcKonturaData pData;
            MtcKontura pKont;
            ArcModus2 mode;

            Router tool;
            ToolCorrection corr;

            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                pKont = pMtc.pListKontura[i];

                // Items on the bottom side (the default Sides value) are left in the list and not
                // written in this pass.
                if (pKont.Side != default(Sides))
                {
                    if (pKont.IsHole())
                    {
                        // Hole-like outlines only raise a message; they are neither written nor
                        // deleted.
                        MessageBox.Show("Drilling with router not prepared!");
                    }
                    else
                    {
                        ProcessKontura(pKont);

                        tool = pKont.Tool;
                        corr = pKont.Corr;

                        for (int j = 0; j < pKont.Count; j++)
                        {
                            pData = pKont[j];

                            // Depth is deb minus the element's z1, e.g. deb 18 and z1 -3 give 21;
                            // only the first element's value reaches WriteStartPoint.
                            dep = MtConvert.FormatUni(pMtc.deb - pData.z1);

                            if (j == 0)
                            {
                                // The FLAV that closes the previous outline is emitted just before
                                // the next ILAV, so the first outline written has none in front of
                                // it.
                                if (ins_cut_in_end == true)
                                {
                                    s = "FLAV" + EOL;
                                    s += "END";
                                    pCode.Add(s);
                                }
                                // Y is flipped against the panel width, e.g. sir 600 and y1 100
                                // give Y0=500.
                                WriteStartPoint(
                                    MtConvert.FormatUni(pData.x1, 3.0),
                                    MtConvert.FormatUni(pMtc.sir - pData.y1, 3.0),
                                    tool,
                                    dep,
                                    corr);
                            }
                            if (pData.type == MegaType.SEG)
                            {
                                s = "SEG" + EOL;
                                s += TAB + "TIPO=51 X0="
                                + MtConvert.FormatUni(pData.x1, 3.0);

                                s += " Y0="
                                + MtConvert.FormatUni(pMtc.sir - pData.y1, 3.0);

                                s += " X1="
                                + MtConvert.FormatUni(pData.x2, 3.0);

                                s += " Y1="
                                + MtConvert.FormatUni(pMtc.sir - pData.y2, 3.0)
                                + EOL;
                                s += "END";

                                pCode.Add(s);
                            }
                            else if (pData.type == MegaType.ARC)
                            {
                                // The centre is flipped the same way as the end points; SENSO
                                // comes from GetArcModus.
                                xc = MtConvert.FormatUni(pData.PntCenter.x, 3.0);
                                rad = MtConvert.FormatUni(pData.r, 3.0);
                                GetArcModus(pData, out mode);

                                s = "ARC" + EOL;
                                s += TAB + "TIPO=44 X0="
                                + MtConvert.FormatUni(pData.x1, 3.0);

                                s += " Y0="
                                + MtConvert.FormatUni(pMtc.sir - pData.y1, 3.0);

                                s += " X1="
                                + MtConvert.FormatUni(pData.x2, 3.0);

                                s += " Y1="
                                + MtConvert.FormatUni(pMtc.sir - pData.y2, 3.0);

                                s += " XC=" + xc;

                                s += " YC="
                                + MtConvert.FormatUni(pMtc.sir - pData.PntCenter.y, 3.0);

                                s += " SENSO=" + mode.senso;

                                s += " R=" + rad
                                + EOL;

                                s += "END";
                                pCode.Add(s);
                            }
                            // The closing FLAV for the last outline is written on the final
                            // element of the final list entry; if the last entry is skipped, for
                            // example because it is a hole or has the default side, the closing
                            // FLAV is written after the loop.
                            if (i == pMtc.pListKontura.Count - 1 &&
                                j == pKont.Count - 1)
                            {
                                s = "FLAV" + EOL;
                                s += "END";
                                pCode.Add(s);
                                flav_closed = true;
                            }
                        }
                        // Records that an outline is open and still needs a FLAV, either before
                        // the next ILAV or after the loop.
                        ins_cut_in_end = true;

                        // Passed by ref for the same reason as in WriteHoles, since the outline is
                        // removed while the list is being iterated.
                        pMtc.DeleteKontura(ref i);
                    }
                }
            }

            if (ins_cut_in_end == true && flav_closed == false)
            {
                // Closes the last written outline when the final list entry was skipped and so
                // never reached the in-loop FLAV.
                s = "FLAV" + EOL;
                s += "END";
                pCode.Add(s);
            }
        }

        /// <summary>
        /// Writes a TAG block for each saw cut not on the default side and deletes it. Nothing is
        /// written when AutoNutFalz is off.
        /// </summary>
        private void WriteZaga()
        {
            if (cncSettings.AutoNutFalz == false)
            {
                return;
            }

            MtcZaga pZaga;

            string s, x1, y1, x2, y2, dep;

            // A missing saw leaves its S, V and VZ at 0 in the output.
            Saw pXSaw = cncSettings.Saws.GetXsaw(0, 0, ZagaTypes.NUT);
            Saw pYSaw = cncSettings.Saws.GetYsaw();

            double sx = 0, vx = 0, vzx = 0;
            double sy = 0, vy = 0, vzy = 0;

            if (pXSaw != null)
            {
                sx = pXSaw.S;
                vx = pXSaw.V;
                vzx = pXSaw.VZ;
            }

            if (pYSaw != null)
            {
                sy = pYSaw.S;
                vy = pYSaw.V;
                vzy = pYSaw.VZ;
            }

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                pZaga = pMtc.pListNut[i];

                if (pZaga.Side != default(Sides))
                {
                    x1 = MtConvert.FormatUni(pZaga.xs);
                    y1 = MtConvert.FormatUni(pMtc.sir - pZaga.ys);

                    x2 = MtConvert.FormatUni(pZaga.xe);
                    y2 = MtConvert.FormatUni(pMtc.sir - pZaga.ye);

                    dep = MtConvert.FormatUni(pZaga.Dep);

                    s = "TAG" + EOL;

                    // The direction is decided on the formatted and re-parsed Y values, so Ys that
                    // are equal after formatting count as an X cut (TIPO 0). Anything else,
                    // diagonal included, is TIPO 1 and uses the Y saw speeds.
                    if (MtConvert.StrToFloatDef(y1, 0) == MtConvert.StrToFloatDef(y2, 0))
                    {
                        //x zaga
                        s += TAB + "TIPO=0 X0=" + x1;
                    }
                    else
                    {
                        //y zaga
                        s += TAB + "TIPO=1 X0=" + x1;
                    }
                    s += " Y0=" + y1;

                    s += " X1=" + x2;
                    s += " Y1=" + y2 + EOL;

                    if (MtConvert.StrToFloatDef(y1, 0) == MtConvert.StrToFloatDef(y2, 0))
                    {
                        //x zaga
                        s += TAB + "DTECH PIANO=3 VI=" + vx
                            + " VA=" + vzx + " VR=" + sx + " ";
                    }
                    else
                    {
                        //y zaga
                        s += TAB + "DTECH PIANO=3 VI=" + vy
                            + " VA=" + vzy + " VR=" + sy + " ";
                    }

                    // The tool name is always L1, whichever saw supplied the speeds.
                    s += "P=" + dep
                        + " NOMUT=" + NZ + "L1" + NZ
                        + " SLOT1=-1 SLOT2=-1 PAS=0"
                        + " END" + EOL;
                    s += "END";

                    pCode.Add(s);

                    pMtc.DeleteNut(ref i);
                }
            }
        }

        /// <summary>
        /// The order matters: E_AS closes the outline and saw section that WriteKontura opened with
        /// B_AS, and the hole section follows it.
        /// </summary>
        private void SaveCode(string file_name)
        {
            pCode.Clear();
            WriteHeader();
            WriteKontura();
            WriteZaga();
            pCode.Add("E_AS");
            WriteHoles();

            try
            {
                // A write failure only shows a message; WriteCode still goes on to the second side
                // and to WriteCncNamesToEinfo.
                File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch
            {
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        /// <summary>
        /// Writes file 1, and for double-sided panels turns, resets and optionally mirrors the Mtc
        /// and writes file 2; the file names are then recorded in CncListInfo.
        /// </summary>
        public void WriteCode()
        {
            string file_name;

            file_name = pMtc.GetFullCncFileName(1, ".pan");

            SaveCode(file_name);

            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                // Everything emitted in the first pass is already deleted, so the second pass
                // works on the remaining entries after the turn.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();

                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }

                file_name = pMtc.GetFullCncFileName(2, ".pan");

                SaveCode(file_name);
            }

            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }
    }
}
