/*
 * Turns the panel data held in an Mtc object into IMA-style .fmc program files, one file per
 * machined side. SaveCode clears the shared pCode buffer and fills it in a fixed order: header,
 * contours, grooves, holes, the end block, then vacuum consoles. It then writes the buffer to
 * disk. Each writer removes the items it emits from the Mtc lists, so whatever it skips stays
 * behind. WriteCode runs one pass and, for double-sided panels, turns the Mtc and runs a second
 * pass on what the first pass left. At the end it records the file names in the settings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AlsaZo;
using VelraLin;

namespace Cnc3D
{
    /// <summary>
    /// Class for writing IMA instructions to FMC program that is running on WOP control.
    /// </summary>
    public class ImaWop
    {
        /// <summary>
        /// Ends each key line inside a block. Blocks are built as multi-line strings that already
        /// end in EOL. File.WriteAllLines adds its own line terminator after every list entry, so
        /// consecutive blocks come out separated by an empty line.
        /// </summary>
        const string EOL = "\r\n"; //End of line characteri

        /// <summary>
        /// Panel data shared with the rest of the program. Every writer reads from it and also
        /// removes the items it handles from its lists, so this class changes its state.
        /// </summary>
        Mtc pMtc;

        /// <summary>
        /// Output buffer. Each entry is either a whole block of lines joined by EOL or a single
        /// bare line. It is cleared at the start of every SaveCode, so each side gets its own file
        /// content.
        /// </summary>
        List<string> pCode;
        /// <summary>
        /// Settings from the Mtc, cast with "as". If the settings are some other type, this field
        /// is null, and the first dereference in WriteZaga or WriteHoles throws. WriteCode, which
        /// reaches WriteZaga through SaveCode, would also throw.
        /// </summary>
        CncSettingsImaWop cncSettings;

        public ImaWop(Mtc pMtcData)
        {
            pMtc = pMtcData;
            // Holds the settings separately from pMtc so the writers can reach the IMA-specific
            // members, such as drills, saws, the groove flag and the CNC list info, without
            // casting again.
            cncSettings = pMtcData.CncSettings as CncSettingsImaWop;
            pCode = new List<string>();
        }

        #region Writing header

        /// <summary>
        /// Write header of single side IMA program
        /// </summary>
        void WriteHeader()
        {
            // Three variable-definition blocks come first, each with a fixed INH value and VAR
            // name. The [HAUPTPRG] block after them carries the panel dimensions.
            string lStr = "[VARDEFAU]" + EOL;
            lStr += "INH=6.6" + EOL;
            lStr += "VAR=@VERSION" + EOL;
            pCode.Add(lStr);

            lStr = "[VARDEFAU]" + EOL;
            lStr += "INH=6" + EOL;
            lStr += "VAR=@SUBVERSION" + EOL;
            pCode.Add(lStr);

            lStr = "[VARDEFAU]" + EOL;
            lStr += "INH=0.10000" + EOL;
            lStr += "VAR=@MASSTAB" + EOL;
            pCode.Add(lStr);

            // Only AXV, AYV, FTB, FTD, FTL, KOM1, KOM2, RTB and RTL depend on the panel. Every
            // other key is a constant. Because SaveCode calls this before each side, the second
            // side's header reflects the Mtc as it stands after TurnMtc, ResetNadmera and any
            // mirroring.
            lStr = "[HAUPTPRG]" + EOL;
            lStr += "ABSTS=30" + EOL;
            lStr += "AFB=1" + EOL;
            // AXV is premikX plus nadmera_L, and AYV below is premikY plus nadmera_S. For example,
            // premikX 5 and nadmera_L 2 give AXV 7.
            lStr += "AXV=" + (pMtc.premikX + pMtc.nadmera_L).FormatUni() + EOL;
            lStr += "AYV=" + (pMtc.premikY + pMtc.nadmera_S).FormatUni() + EOL;
            lStr += "BEZB=PROGRAMMKOPF" + EOL;
            lStr += "BSDT=3" + EOL;
            lStr += "FTB=" + pMtc.sir.FormatUni() + EOL;
            lStr += "FTD=" + pMtc.deb.FormatUni() + EOL;
            lStr += "FTL=" + pMtc.dol.FormatUni() + EOL;
            lStr += "HOLKA=-1" + EOL;
            lStr += "KOM1=" + pMtc.elem + EOL;
            lStr += "KOM2=" + pMtc.sif_mat + EOL;
            lStr += "LOESEN=0" + EOL;
            lStr += "RTB=" + pMtc.sir.FormatUni() + EOL;
            lStr += "RTL=" + pMtc.dol.FormatUni() + EOL;
            lStr += "SPGLWKS=0" + EOL;
            lStr += "VERSION=2.6.04" + EOL;
            lStr += "ZSCHABLO=0" + EOL;
            pCode.Add(lStr);
        }

        #endregion

        #region Writing holes

        /// <summary>
        /// Maps the hole's ver_modus to the one-letter mode passed to the drill-table lookup:
        /// Penetrated gives "S", and every other value gives "N".
        /// </summary>
        string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
                return "S";

            return "N";
        }

        /// <summary>
        /// Writes one or more blocks per hole and removes each hole it reaches from pListHoles.
        /// Rows of repeated holes are split into blocks of at most six positions. A vertical hole
        /// for which the drill table returns a tool number gets a single tool block instead.
        /// </summary>
        void WriteHoles()
        {
            int lRep1;
            int lRep2;
            string lStr;
            string lTool;
            string lPenetrModus;

            MtcHole lHole;

            // DeleteHole takes i by reference, so the removal can adjust the index before the
            // loop's i++ and the next hole is not skipped. Holes of any other type are removed
            // here without output. So are horizontal holes whose direction is none of the four
            // handled, after the C-axis message.
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                lHole = pMtc.pListHoles[i];

                // Holes whose dir.z is 1 are skipped before the delete call. They stay in the list
                // and are still there for the second side in WriteCode.
                if (lHole.dir.z == 1)
                    continue;

                // lRep1 counts the full blocks of six and lRep2 the leftover positions. For rep
                // 14: lRep1 = 2 and lRep2 = 2, so the loops below emit two full blocks (indexes
                // 0–11) and one partial block with two positions (12 and 13). For rep 12 the last
                // iteration breaks, leaving two full blocks. For rep 0 nothing is written for the
                // row branches.
                lRep1 = lHole.rep / 6;
                lRep2 = lHole.rep % 6;

                if (lHole.type == MtcHoleTypes.Vertical)
                {
                    lPenetrModus = GetVerModus(lHole.ver_modus);
                    // An empty or null tool number sends the hole into the generic diameter-based
                    // blocks below. Any other result produces a single [VB'TNR] block naming that
                    // tool.
                    lTool = cncSettings.Drills.GetToolNr(lHole.dia, lPenetrModus);
                    if (string.IsNullOrEmpty(lTool))
                    {
                        // A row along X only: dy is 0 and dx is non-zero. Every block shares the
                        // same Y, and the X1..X6 slots step by dx from xm.
                        if (lHole.dy == 0 && lHole.dx != 0)
                        {  //Vertical upper tool (X)
                            for (int j = 0; j <= lRep1; j++)
                            {
                                // The loop runs to j == lRep1 inclusive so the leftover positions
                                // get their own block. When there is no remainder, this extra
                                // iteration must stop, or an all-zero block would be emitted.
                                if (j == lRep1)
                                    if (lRep2 == 0)
                                        break;

                                #region write holes
                                lStr = "[VB'X]" + EOL;
                                lStr += "AFB=1" + EOL;
                                lStr += "BEZB= BOHREN IN X" + EOL;
                                lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                                lStr += "F=2500" + EOL;
                                lStr += "FAN=1000" + EOL;
                                lStr += "GRP=0" + EOL;
                                lStr += "KETTE=0" + EOL;
                                lStr += "LGEAB=3" + EOL;
                                lStr += "LGEAN=3" + EOL;
                                lStr += "MRICHT=0" + EOL;
                                lStr += "S=9000" + EOL;
                                lStr += "TASTEIN=-1" + EOL;
                                lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                                // In a full block, slot k of block j is xm + (j*6 + k-1)*dx. For
                                // xm 100, dx 32 and j 1, X1 is 100 + 6*32 = 292, and X6 is 100 +
                                // 11*32 = 452.
                                if (j < lRep1)
                                {
                                    lStr += "X1=" + (lHole.xm + j * 6 * lHole.dx).FormatUni() + EOL;
                                    lStr += "X2=" + (lHole.xm + (j * 6 + 1) * lHole.dx).FormatUni() + EOL;
                                    lStr += "X3=" + (lHole.xm + (j * 6 + 2) * lHole.dx).FormatUni() + EOL;
                                    lStr += "X4=" + (lHole.xm + (j * 6 + 3) * lHole.dx).FormatUni() + EOL;
                                    lStr += "X5=" + (lHole.xm + (j * 6 + 4) * lHole.dx).FormatUni() + EOL;
                                    lStr += "X6=" + (lHole.xm + (j * 6 + 5) * lHole.dx).FormatUni() + EOL;
                                }
                                else
                                {
                                    // In the last, partial block, only the first lRep2 slots get
                                    // coordinates and the rest are written as 0. X6 is always 0
                                    // here because lRep2 is at most 5.
                                    lStr += "X1=" + (lRep2 >= 1 ? (lHole.xm + j * 6 * lHole.dx).FormatUni() : "0") + EOL;
                                    lStr += "X2=" + (lRep2 >= 2 ? (lHole.xm + (j * 6 + 1) * lHole.dx).FormatUni() : "0") + EOL;
                                    lStr += "X3=" + (lRep2 >= 3 ? (lHole.xm + (j * 6 + 2) * lHole.dx).FormatUni() : "0") + EOL;
                                    lStr += "X4=" + (lRep2 >= 4 ? (lHole.xm + (j * 6 + 3) * lHole.dx).FormatUni() : "0") + EOL;
                                    lStr += "X5=" + (lRep2 >= 5 ? (lHole.xm + (j * 6 + 4) * lHole.dx).FormatUni() : "0") + EOL;
                                    lStr += "X6=0" + EOL;
                                }
                                lStr += "Y=" + lHole.ym.FormatUni() + EOL;
                                lStr += "Y2=-1" + EOL;
                                lStr += "ZSM=0" + EOL;
                                pCode.Add(lStr);
                                #endregion
                            }

                        }
                        else if (lHole.dy != 0 && lHole.dx == 0)
                        { //Vertical upper tool (Y)
                            // A row along Y only: dy is non-zero and dx is 0. This mirrors the X
                            // row, with a fixed X and Y1..Y6 stepping by dy from ym.
                            for (int j = 0; j <= lRep1; j++)
                            {
                                if (j == lRep1)
                                    if (lRep2 == 0)
                                        break;

                                #region write holes
                                lStr = "[VB'Y]" + EOL;
                                lStr += "AFB=1" + EOL;
                                lStr += "BEZB= BOHREN IN Y" + EOL;
                                lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                                lStr += "F=2500" + EOL;
                                lStr += "FAN=1000" + EOL;
                                lStr += "GRP=0" + EOL;
                                lStr += "KETTE=0" + EOL;
                                lStr += "LGEAB=3" + EOL;
                                lStr += "LGEAN=3" + EOL;
                                lStr += "MRICHT=0" + EOL;
                                lStr += "S=9000" + EOL;
                                lStr += "TASTEIN=-1" + EOL;
                                lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                                // X2=-1 is written alongside the fixed X in the Y-row block, just
                                // as Y2=-1 is in the X-row block.
                                lStr += "X=" + lHole.xm.FormatUni() + EOL;
                                lStr += "X2=-1" + EOL;
                                if (j < lRep1)
                                {
                                    lStr += "Y1=" + (lHole.ym + j * 6 * lHole.dy).FormatUni() + EOL;
                                    lStr += "Y2=" + (lHole.ym + (j * 6 + 1) * lHole.dy).FormatUni() + EOL;
                                    lStr += "Y3=" + (lHole.ym + (j * 6 + 2) * lHole.dy).FormatUni() + EOL;
                                    lStr += "Y4=" + (lHole.ym + (j * 6 + 3) * lHole.dy).FormatUni() + EOL;
                                    lStr += "Y5=" + (lHole.ym + (j * 6 + 4) * lHole.dy).FormatUni() + EOL;
                                    lStr += "Y6=" + (lHole.ym + (j * 6 + 5) * lHole.dy).FormatUni() + EOL;
                                }
                                else
                                {
                                    lStr += "Y1=" + (lRep2 >= 1 ? (lHole.ym + j * 6 * lHole.dy).FormatUni() : "0") + EOL;
                                    lStr += "Y2=" + (lRep2 >= 2 ? (lHole.ym + (j * 6 + 1) * lHole.dy).FormatUni() : "0") + EOL;
                                    lStr += "Y3=" + (lRep2 >= 3 ? (lHole.ym + (j * 6 + 2) * lHole.dy).FormatUni() : "0") + EOL;
                                    lStr += "Y4=" + (lRep2 >= 4 ? (lHole.ym + (j * 6 + 3) * lHole.dy).FormatUni() : "0") + EOL;
                                    lStr += "Y5=" + (lRep2 >= 5 ? (lHole.ym + (j * 6 + 4) * lHole.dy).FormatUni() : "0") + EOL;
                                    lStr += "Y6=0" + EOL;
                                }

                                lStr += "ZSM=0" + EOL;
                                pCode.Add(lStr);
                                #endregion
                            }
                        }
                        else
                        {
                            #region single hole
                            // Reached when both dx and dy are zero, or both are non-zero. A single
                            // block at (xm, ym) is written, and rep is not used.
                            lStr = "[VB'D]" + EOL;
                            lStr += "AFB=1" + EOL;
                            lStr += "BEZB= BOHREN DURCHMESSER" + EOL;
                            lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                            lStr += "F=2500" + EOL;
                            lStr += "FAN=1000" + EOL;
                            lStr += "GRP=0" + EOL;
                            lStr += "LGEAB=3" + EOL;
                            lStr += "LGEAN=3" + EOL;
                            lStr += "MRICHT=0" + EOL;
                            lStr += "S=9000" + EOL;
                            lStr += "TASTEIN=-1" + EOL;
                            lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                            lStr += "X=" + lHole.xm.FormatUni() + EOL;
                            lStr += "Y=" + lHole.ym.FormatUni() + EOL;
                            lStr += "ZSM=0" + EOL;
                            pCode.Add(lStr);
                            #endregion
                        }
                    }
                    else
                    {
                        #region vertical tools
                        // Tool-number block for a vertical hole the drill table resolved. Only one
                        // position is written, and rep is not used. The S, WKL and WZD values are
                        // expressions passed to the control as text.
                        lStr = "[VB'TNR]" + EOL;
                        lStr += "AFB=1" + EOL;
                        lStr += "BEZB= BOHREN T-NR." + EOL;
                        lStr += "F=1000" + EOL;
                        lStr += "FAN=1000" + EOL;
                        lStr += "LGEAB=3" + EOL;
                        lStr += "LGEAN=3" + EOL;
                        lStr += "MRICHT=0" + EOL;
                        lStr += "S=(T<400)?9000:(T>700&T<800)?4500:8000" + EOL;
                        lStr += "T=" + lTool + EOL;
                        lStr += "TASTEIN=-1" + EOL;
                        lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                        lStr += "WKL=(SPXJ_I==0)?0:180" + EOL;
                        lStr += "WZD=(T==701|T==702)?T:0" + EOL;
                        lStr += "X=" + lHole.xm.FormatUni() + EOL;
                        lStr += "Y=" + lHole.ym.FormatUni() + EOL;
                        lStr += "ZSM=0" + EOL;
                        pCode.Add(lStr);
                        #endregion
                    }

                }
                else if (lHole.type == MtcHoleTypes.Horizontal)
                {
                    // Horizontal holes in the X directions form rows along Y at fixed X = xm and
                    // depth Z = zm, using the same split of rep into blocks of six as the vertical
                    // rows.
                    if (lHole.hor_dir == HorDirs.XP)
                    {  //Horizontal X
                        for (int j = 0; j <= lRep1; j++)
                        {
                            if (j == lRep1)
                                if (lRep2 == 0)
                                    break;

                            #region write holes
                            lStr = "[HB'XP]" + EOL;
                            lStr += "AFB=1" + EOL;
                            lStr += "BEZB= HBE X PLUS" + EOL;
                            lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                            lStr += "F=2000" + EOL;
                            lStr += "FAN=2000" + EOL;
                            lStr += "GRP=-1" + EOL;
                            lStr += "KETTE=0" + EOL;
                            lStr += "LGEAN=3" + EOL;
                            lStr += "S=6000" + EOL;
                            lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                            lStr += "X1=" + lHole.xm.FormatUni() + EOL;
                            lStr += "X2=-1" + EOL;
                            if (j < lRep1)
                            {
                                lStr += "Y1=" + (lHole.ym + j * 6 * lHole.dy).FormatUni() + EOL;
                                lStr += "Y2=" + (lHole.ym + (j * 6 + 1) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y3=" + (lHole.ym + (j * 6 + 2) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y4=" + (lHole.ym + (j * 6 + 3) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y5=" + (lHole.ym + (j * 6 + 4) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y6=" + (lHole.ym + (j * 6 + 5) * lHole.dy).FormatUni() + EOL;
                            }
                            else
                            {
                                lStr += "Y1=" + (lRep2 >= 1 ? (lHole.ym + j * 6 * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y2=" + (lRep2 >= 2 ? (lHole.ym + (j * 6 + 1) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y3=" + (lRep2 >= 3 ? (lHole.ym + (j * 6 + 2) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y4=" + (lRep2 >= 4 ? (lHole.ym + (j * 6 + 3) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y5=" + (lRep2 >= 5 ? (lHole.ym + (j * 6 + 4) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y6=0" + EOL;
                            }
                            lStr += "Z=" + lHole.zm.FormatUni() + EOL;
                            pCode.Add(lStr);
                            #endregion
                        }
                    }
                    else if (lHole.hor_dir == HorDirs.XM)
                    {  //Horizontal X
                        // Identical to the X-plus branch except for the block name and
                        // description.
                        for (int j = 0; j <= lRep1; j++)
                        {
                            if (j == lRep1)
                                if (lRep2 == 0)
                                    break;

                            #region write holes
                            lStr = "[HB'XM]" + EOL;
                            lStr += "AFB=1" + EOL;
                            lStr += "BEZB= HBE X MINUS" + EOL;
                            lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                            lStr += "F=2000" + EOL;
                            lStr += "FAN=2000" + EOL;
                            lStr += "GRP=-1" + EOL;
                            lStr += "KETTE=0" + EOL;
                            lStr += "LGEAN=3" + EOL;
                            lStr += "S=6000" + EOL;
                            lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                            lStr += "X1=" + lHole.xm.FormatUni() + EOL;
                            lStr += "X2=-1" + EOL;
                            if (j < lRep1)
                            {
                                lStr += "Y1=" + (lHole.ym + j * 6 * lHole.dy).FormatUni() + EOL;
                                lStr += "Y2=" + (lHole.ym + (j * 6 + 1) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y3=" + (lHole.ym + (j * 6 + 2) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y4=" + (lHole.ym + (j * 6 + 3) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y5=" + (lHole.ym + (j * 6 + 4) * lHole.dy).FormatUni() + EOL;
                                lStr += "Y6=" + (lHole.ym + (j * 6 + 5) * lHole.dy).FormatUni() + EOL;
                            }
                            else
                            {
                                lStr += "Y1=" + (lRep2 >= 1 ? (lHole.ym + j * 6 * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y2=" + (lRep2 >= 2 ? (lHole.ym + (j * 6 + 1) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y3=" + (lRep2 >= 3 ? (lHole.ym + (j * 6 + 2) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y4=" + (lRep2 >= 4 ? (lHole.ym + (j * 6 + 3) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y5=" + (lRep2 >= 5 ? (lHole.ym + (j * 6 + 4) * lHole.dy).FormatUni() : "0") + EOL;
                                lStr += "Y6=0" + EOL;
                            }
                            lStr += "Z=" + lHole.zm.FormatUni() + EOL;
                            pCode.Add(lStr);
                            #endregion
                        }
                    }
                    else if (lHole.hor_dir == HorDirs.YP)
                    {  //Horizontal Y
                        // Horizontal holes in the Y directions form rows along X at fixed Y = ym,
                        // again with blocks of six and a partial last block.
                        for (int j = 0; j <= lRep1; j++)
                        {
                            if (j == lRep1)
                                if (lRep2 == 0)
                                    break;

                            #region write holes
                            lStr = "[HB'YP]" + EOL;
                            lStr += "AFB=1" + EOL;
                            lStr += "BEZB= HBE Y PLUS" + EOL;
                            lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                            lStr += "F=2000" + EOL;
                            lStr += "FAN=2000" + EOL;
                            lStr += "GRP=-1" + EOL;
                            lStr += "KETTE=0" + EOL;
                            lStr += "LGEAN=3" + EOL;
                            lStr += "S=6000" + EOL;
                            lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                            if (j < lRep1)
                            {
                                lStr += "X1=" + (lHole.xm + j * 6 * lHole.dx).FormatUni() + EOL;
                                lStr += "X2=" + (lHole.xm + (j * 6 + 1) * lHole.dx).FormatUni() + EOL;
                                lStr += "X3=" + (lHole.xm + (j * 6 + 2) * lHole.dx).FormatUni() + EOL;
                                lStr += "X4=" + (lHole.xm + (j * 6 + 3) * lHole.dx).FormatUni() + EOL;
                                lStr += "X5=" + (lHole.xm + (j * 6 + 4) * lHole.dx).FormatUni() + EOL;
                                lStr += "X6=" + (lHole.xm + (j * 6 + 5) * lHole.dx).FormatUni() + EOL;
                            }
                            else
                            {
                                lStr += "X1=" + (lRep2 >= 1 ? (lHole.xm + j * 6 * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X2=" + (lRep2 >= 2 ? (lHole.xm + (j * 6 + 1) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X3=" + (lRep2 >= 3 ? (lHole.xm + (j * 6 + 2) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X4=" + (lRep2 >= 4 ? (lHole.xm + (j * 6 + 3) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X5=" + (lRep2 >= 5 ? (lHole.xm + (j * 6 + 4) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X6=0" + EOL;
                            }
                            lStr += "Y1=" + lHole.ym.FormatUni() + EOL;
                            lStr += "Y2=-1" + EOL;
                            lStr += "Z=" + lHole.zm.FormatUni() + EOL;
                            pCode.Add(lStr);
                            #endregion
                        }
                    }
                    else if (lHole.hor_dir == HorDirs.YM)
                    {  //Horizontal Y
                        // Identical to the Y-plus branch except for the block name and
                        // description.
                        for (int j = 0; j <= lRep1; j++)
                        {
                            if (j == lRep1)
                                if (lRep2 == 0)
                                    break;

                            #region write holes
                            lStr = "[HB'YM]" + EOL;
                            lStr += "AFB=1" + EOL;
                            lStr += "BEZB= HBE Y MINUS" + EOL;
                            lStr += "DM=" + lHole.dia.FormatUni() + EOL;
                            lStr += "F=2000" + EOL;
                            lStr += "FAN=2000" + EOL;
                            lStr += "GRP=-1" + EOL;
                            lStr += "KETTE=0" + EOL;
                            lStr += "LGEAN=3" + EOL;
                            lStr += "S=6000" + EOL;
                            lStr += "TI=" + lHole.dep.FormatUni() + EOL;
                            if (j < lRep1)
                            {
                                lStr += "X1=" + (lHole.xm + j * 6 * lHole.dx).FormatUni() + EOL;
                                lStr += "X2=" + (lHole.xm + (j * 6 + 1) * lHole.dx).FormatUni() + EOL;
                                lStr += "X3=" + (lHole.xm + (j * 6 + 2) * lHole.dx).FormatUni() + EOL;
                                lStr += "X4=" + (lHole.xm + (j * 6 + 3) * lHole.dx).FormatUni() + EOL;
                                lStr += "X5=" + (lHole.xm + (j * 6 + 4) * lHole.dx).FormatUni() + EOL;
                                lStr += "X6=" + (lHole.xm + (j * 6 + 5) * lHole.dx).FormatUni() + EOL;
                            }
                            else
                            {
                                lStr += "X1=" + (lRep2 >= 1 ? (lHole.xm + j * 6 * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X2=" + (lRep2 >= 2 ? (lHole.xm + (j * 6 + 1) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X3=" + (lRep2 >= 3 ? (lHole.xm + (j * 6 + 2) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X4=" + (lRep2 >= 4 ? (lHole.xm + (j * 6 + 3) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X5=" + (lRep2 >= 5 ? (lHole.xm + (j * 6 + 4) * lHole.dx).FormatUni() : "0") + EOL;
                                lStr += "X6=0" + EOL;
                            }
                            lStr += "Y1=" + lHole.ym.FormatUni() + EOL;
                            lStr += "Y2=-1" + EOL;
                            lStr += "Z=" + lHole.zm.FormatUni() + EOL;
                            pCode.Add(lStr);
                            #endregion
                        }
                    }
                    else
                        MessageBox.Show("Not prepared for C axis!");
                }
                //Delete processed holes
                pMtc.DeleteHole(ref i);
            }
        }

        #endregion

        #region Writing kontura

        /// <summary>
        /// ArcDirs.CW selects "G2". Every other direction selects "G3", and that value also forms
        /// the arc block name, such as "[G2ij]".
        /// </summary>
        string GetArcModus(MtcKonturaData pData)
        {
            if (pData.ArcDir == ArcDirs.CW)
                return "G2";

            return "G3";
        }

        /// <summary>
        /// Write START POINT line
        /// </summary>
        void WriteStartPoint(MtcKontura pKontura, MtcKonturaData pData)
        {
            // Feed rate taken from the contour's tool and written as F. The following segment
            // blocks refer to it symbolically with F=V.
            string lF = pKontura.Tool.V.FormatUni();

            string lStr = "[CAD_F_S2]" + EOL;
            lStr += "AFB=1" + EOL;
            lStr += "BEZB= AUFRUF FRäSER" + EOL;
            lStr += "EBG=0" + EOL;
            lStr += "EVS=9" + EOL;
            lStr += "F=" + lF + EOL;
            lStr += "FAN=V" + EOL;
            lStr += "KD=0" + EOL;
            lStr += "LGEAB=AW" + EOL;
            lStr += "LGEAN=0" + EOL;
            lStr += "SPGLTNR=WZ" + EOL;
            lStr += "SPX=" + pData.x1.FormatUni(3) + EOL;
            lStr += "SPY=" + pData.y1.FormatUni(3) + EOL;
            // SPZ is "D" followed by the negated difference between panel thickness and the start
            // point's z. For deb 18 and z1 10 the value is -8.
            lStr += "SPZ=D" + (-(pMtc.deb - pData.z1)).FormatUni() + EOL;
            lStr += "TNR=" + pKontura.Tool.Key + EOL;
            // TRKOR is the integer value of the contour's Corr enum, not its name.
            lStr += "TRKOR=" + (int)pKontura.Corr + EOL;
            lStr += "TYPAB=AT" + EOL;
            lStr += "TYPAN=1" + EOL;
            lStr += "TYPEIN=0" + EOL;
            pCode.Add(lStr);
        }

        /// <summary>
        /// Writes each contour not on the bottom side, then removes it. Bottom-side contours, and
        /// contours that IsHole reports as holes, are left in the list because the delete call is
        /// only reached in the milling branch.
        /// </summary>
        void WriteKontura()
        {
            string lStr;
            MtcKontura lKontura;
            MtcKonturaData lKData;

            // Bottom-side contours are skipped and stay in the list. Milled contours are removed
            // at the end of their branch through DeleteKontura, which takes i by reference so the
            // index can be adjusted after the removal.
            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                lKontura = pMtc.pListKontura[i];
                if (lKontura.Side == Sides.BOT)
                    continue;

                // Contours that IsHole reports only trigger a message box. No code is written for
                // them and they are not deleted.
                if (lKontura.IsHole())
                {
                    MessageBox.Show("Drilling with router not prepared!");
                }
                else
                {
                    // The start-point block is written before the first segment is handled, so its
                    // x1, y1 and z1 open the contour. A contour with no segments gets no start
                    // block, but still gets the closure block and is deleted.
                    for (int j = 0; j < lKontura.Count; j++)
                    {
                        lKData = lKontura[j];
                        if (j == 0)
                            WriteStartPoint(lKontura, lKData);

                        // Straight segments write only the end point, because the control
                        // continues from the previous position. Z and F are symbolic, and segment
                        // types other than line and arc produce no block.
                        if (lKData.type == MegaType.mCiara)
                        { //Line
                            lStr = "[G1xyz]" + EOL;
                            lStr += "AFB=AFB" + EOL;
                            lStr += "AGGD=AGGDREHBAR" + EOL;
                            lStr += "AGGFWKL=AGGWKL" + EOL;
                            lStr += "AGGO=AGGOFFSET" + EOL;
                            lStr += "BEZB= G01 / GERADE" + EOL;
                            lStr += "EB=EBG" + EOL;
                            lStr += "F=V" + EOL;
                            lStr += "X=" + lKData.x2.FormatUni(3) + EOL;
                            lStr += "Y=" + lKData.y2.FormatUni(3) + EOL;
                            lStr += "Z=Z" + EOL;
                            pCode.Add(lStr);
                        }
                        else if (lKData.type == MegaType.mLuk)
                        { //Arc
                            // Arcs write their end point (EPX/EPY) and centre (MPX/MPY), with the
                            // direction encoded in the block name from GetArcModus.
                            lStr = "[" + GetArcModus(lKData) + "ij]" + EOL;
                            lStr += "AFB=AFB" + EOL;
                            lStr += "AGGD=AGGDREHBAR" + EOL;
                            lStr += "AGGFWKL=AGGWKL" + EOL;
                            lStr += "AGGO=AGGOFFSET" + EOL;
                            // The description text follows the same G2/G3 choice as the block
                            // name.
                            if (GetArcModus(lKData) == "G2")
                                lStr += "BEZB= G02 / BOGEN IUZ" + EOL;
                            else
                                lStr += "BEZB= G03 / BOGEN GUZ" + EOL;
                            lStr += "EB=EBG" + EOL;
                            lStr += "EPX=" + lKData.x2.FormatUni(3) + EOL;
                            lStr += "EPY=" + lKData.y2.FormatUni(3) + EOL;
                            lStr += "EPZ=Z" + EOL;
                            lStr += "F=V" + EOL;
                            lStr += "MPX=" + lKData.PntCenter.x.FormatUni() + EOL;
                            lStr += "MPY=" + lKData.PntCenter.y.FormatUni() + EOL;
                            lStr += "OLDX=OLDX" + EOL;
                            lStr += "OLDY=OLDY" + EOL;
                            pCode.Add(lStr);
                        }
                    }

                    //Write kontura side closure
                    lStr = "[KO'AB_N2]" + EOL;
                    // The closure block is added once per milled contour, after all its segments.
                    lStr += "AFB=AFB" + EOL;
                    lStr += "AGGD=AGGDREHBAR" + EOL;
                    lStr += "AGGFWKL=AGGFWKL" + EOL;
                    lStr += "AGGO=AGGOFFSET" + EOL;
                    lStr += "BEZB= ABFAHREN" + EOL;
                    pCode.Add(lStr);

                    //Delete processed kontura
                    pMtc.DeleteKontura(ref i);
                }
            }
        }

        #endregion

        #region Writing Zaga

        /// <summary>
        /// Writing Nut code
        /// </summary>
        void WriteZaga()
        {
            // When automatic grooves are off, the method returns before the loop. No groove is
            // written or removed, so all of them remain for the second side.
            if (!cncSettings.AutoNutFalz)
                return;

            // The saw is fetched once, so every groove in this pass uses the same tool number,
            // spindle speed and feeds.
            Saw lSaw = cncSettings.Saws.GetXsaw(0, 0, ZagaTypes.NUT); //Get Nut saw tool
            string lTNR = "";
            double lS = 0;
            double nut_V = 0;
            double fg_V = 0;

            // If no saw is found, the blocks are still written, with an empty TNR and zero for S,
            // F and FAN.
            if (lSaw != null)
            {
                lTNR = lSaw.Tool;
                lS = lSaw.S;
                nut_V = lSaw.V;
                fg_V = lSaw.VZ;
            }

            string lStr;
            MtcZaga lNut;

            // Bottom-side grooves are skipped and kept. Each written groove is removed through
            // DeleteNut with i by reference, the same pattern as holes and contours.
            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                lNut = pMtc.pListNut[i];
                // Grooves on the bottom side are skipped and stay in the list.
                if (lNut.Side == Sides.BOT)
                    continue;

                // Start point, end point, depth and width are formatted once and written as
                // SPX/SPY, EPX/EPY, TI and NB in the block below.
                string lSPX = lNut.xs.FormatUni();
                string lSPY = lNut.ys.FormatUni();
                string lEPX = lNut.xe.FormatUni();
                string lEPY = lNut.ye.FormatUni();
                string lTI = lNut.Dep.FormatUni();
                string lNB = lNut.Wid.FormatUni();

                lStr = "[ZY'SNW_N]" + EOL;
                lStr += "ABSTN=0" + EOL;
                lStr += "AFB=1" + EOL;
                lStr += "BEZB= NUTEN" + EOL;
                lStr += "EPX=" + lEPX + EOL; //Xe
                lStr += "EPY=" + lEPY + EOL; //Ye
                lStr += "F=" + nut_V.FormatUni() + EOL; //Speed
                lStr += "FAN=" + fg_V.FormatUni() + EOL;
                lStr += "GEGENL=1" + EOL;
                lStr += "NB=" + lNB + EOL; //Width
                lStr += "S=" + lS.FormatUni() + EOL;
                lStr += "SPX=" + lSPX + EOL; //X start
                lStr += "SPY=" + lSPY + EOL; //Y start
                lStr += "TI=" + lTI + EOL; //Depth
                lStr += "TNR=" + lTNR + EOL; //Tool name
                lStr += "TRKOR=0" + EOL;
                lStr += "TWKL=0" + EOL;
                lStr += "TYPA=0" + EOL;
                lStr += "TYPN=1" + EOL;
                lStr += "Z=0" + EOL;
                pCode.Add(lStr);

                //Delete processed nut
                pMtc.DeleteNut(ref i);
            }
        }
        #endregion
        #region Writing consoles

        /// <summary>
        /// Writes the vacuum-cup layout after the program end. There is one group per console and
        /// one cup entry per vacuum in that console. Each console is removed as it is written.
        /// </summary>
        void WriteConsoles()
        {
            // With no consoles, nothing is added at all, not even the separating empty entry or
            // the header and trailer blocks.
            if (pMtc.pListConsoles.Count == 0)
                return;

            MtcConsole lConsole;
            MtcVakuum lVac;

            // Group number for the current console. It starts at 1 and goes up by one per console,
            // and it forms the SGR key and the first part of each cup ID.
            int lSgrSubNr = 1;

            // The empty entry becomes an extra blank line in the file before the vacuum section.
            pCode.Add("");
            string lStrTemp = "[SAUGAUFR]" + EOL;
            lStrTemp += "SBD=21188.INI" + EOL;
            lStrTemp += "SGCNR=1" + EOL;
            lStrTemp += "WAN=1" + EOL;

            pCode.Add(lStrTemp);

            // DeleteConsole takes j by reference so the removal can adjust the index before the
            // loop's j++.
            for (int j = 0; j < pMtc.pListConsoles.Count; j++)
            {
                lConsole = pMtc.pListConsoles[j];
                for (int i = 0; i < lConsole.VakuumCount(); i++)
                {
                    lVac = lConsole.GetItem(i);

                    lStrTemp = "[[SAUGER]]" + EOL;
                    lStrTemp += "AKTIV=1" + EOL;
                    // The ID is the group number, a dot, and the cup's 1-based index in two
                    // digits. The third cup of the second console gets "2.03".
                    lStrTemp += "ID=" + lSgrSubNr.ToString() + "." + (i + 1).ToString("D2") + EOL;
                    lStrTemp += "LGE=130" + EOL;
                    lStrTemp += "NAME=TYP1" + EOL;
                    lStrTemp += "R=130" + EOL;
                    lStrTemp += "ROTWINKEL=0" + EOL;
                    lStrTemp += "SGNR=" + (i + 1).ToString() + EOL;
                    lStrTemp += "SGR=" + lSgrSubNr.ToString() + EOL;
                    lStrTemp += "TYP=2" + EOL;
                    // Every cup in a console shares the console's X, while Y comes from each
                    // vacuum's own ys.
                    lStrTemp += "X=" + lConsole.xs.FormatUni(2) + EOL;
                    lStrTemp += "XDRAWOFFSET=0" + EOL;
                    lStrTemp += "XOFFSET=0" + EOL;
                    lStrTemp += "Y=" + lVac.ys.FormatUni(2) + EOL;
                    lStrTemp += "YDRAWOFFSET=0" + EOL;
                    lStrTemp += "YOFFSET=0" + EOL;
                    pCode.Add(lStrTemp);
                }

                // The group number is advanced before the console is deleted, so each console gets
                // its own number.
                lSgrSubNr++;
                pMtc.DeleteConsole(ref j);
            }

            // The closing VARIABLE and SAUGENDE blocks are fixed text, written once after all
            // consoles.
            lStrTemp = "[[VARIABLE]]" + EOL;
            lStrTemp += "INH=0" + EOL;
            lStrTemp += "KOM=STATUS SAUGERPOSITIONIERUNG" + EOL;
            lStrTemp += "V2C=0" + EOL;
            lStrTemp += "VAR=SAUGERSTATUS" + EOL;
            pCode.Add(lStrTemp);

            lStrTemp = "[[SAUGENDE]]" + EOL;
            lStrTemp += "DLL=sled" + EOL;
            lStrTemp += "DLL=sled" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "DLL=CCUTIL" + EOL;
            lStrTemp += "FKT=GetSaugerKoordinaten" + EOL;
            lStrTemp += "FKT=GetSaugerKoordinaten" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "FKT=STRCMP" + EOL;
            lStrTemp += "STATUS=0" + EOL;
            pCode.Add(lStrTemp);
        }

        #endregion

        #region Writing file

        /// <summary>
        /// Save code from single side IMA program
        /// </summary>
        /// <param name="file_name"></param>
        void SaveCode(string file_name)
        {
            // Clearing is required because WriteCode calls SaveCode twice for double-sided panels.
            // Without it, the second file would repeat the first side's code.
            pCode.Clear();

            // Consoles are added to the Mtc before any block is written, so WriteConsoles has them
            // to emit at the end.
            pMtc.AddConsoles();

            // The order of these calls sets the order of sections in the file, and each call
            // removes what it writes from the Mtc lists.
            WriteHeader();   //Write header
            WriteKontura();  //Write kontura
            WriteZaga();     //Write zaga
            WriteHoles();    //Write holes
            // The end block is added as four separate entries, one line each, unlike the other
            // blocks, which are single entries with embedded EOLs.
            pCode.Add("[PROGEND2]");
            pCode.Add("AFB=1");
            pCode.Add("BEZB=PROGRAMM-ENDE");
            pCode.Add("PP=(L<=1400)?1:2");
            // The vacuum section is written after the program end block.
            WriteConsoles();
            try
            {
                // WriteAllLines writes every list entry followed by a line terminator, so entries
                // that already end in EOL each add one empty line.
                System.IO.File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch
            {
                // Any exception while writing is caught and only shown in a message box. The
                // caller is not told, so WriteCode goes on to the second side and the name
                // registration anyway.
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        /// <summary>
        /// Write IMA file with instructions
        /// </summary>
        public void WriteCode()
        {
            string file;

            // Both sides are written with the same extension. GetFullCncFileName receives the side
            // number, 1 or 2, for each file.
            string lExt = ".fmc";

            // The first side is always written, whatever the panel's side count.
            file = pMtc.GetFullCncFileName(1, lExt);
            SaveCode(file);

            // For a double-sided panel, the second pass sees only what the first pass left in the
            // Mtc lists. That includes bottom-side contours and grooves and holes skipped for
            // dir.z. It also includes contours reported as holes and, when automatic grooves are
            // off, every groove.
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {  //Second panel side required
                // Turning and resetting the Mtc must happen before the second SaveCode, because
                // that call rebuilds the header and all blocks from the Mtc state at that point.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();

                // Mirroring is optional and also resets field from the CNC data before the second
                // file is built.
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }

                // The second side is saved under the name built for side 2.
                file = pMtc.GetFullCncFileName(2, lExt);
                SaveCode(file);
            }

            // Runs after both files are written, or after only the first one for single-sided
            // panels. It also runs if a save failed, because SaveCode handles its own exceptions.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        #endregion
    }
}
