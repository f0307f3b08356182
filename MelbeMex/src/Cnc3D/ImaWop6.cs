/*
 * Turns the machining data held in one Mtc object into a text program made of bracketed section
 * headers, each followed by KEY=value lines, and writes one file for side 1 and, for double-sided
 * parts, a second file for side 2. WriteCode runs SaveCode once per side. SaveCode clears the
 * shared pCode buffer and calls the section writers in a fixed order: header with start
 * subprograms, suction cups, contours, subprograms, cuts, grooves, holes, end subprograms and the
 * end block. The writers for consoles, contours, subprograms, cuts, grooves and holes delete from
 * pMtc the items they write, so the second pass sees only what the first pass skipped or kept.
 * Labels switch between German and English through Global.Params.Language.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cnc3D
{
    /// <summary>
    /// Builds the whole output in memory and writes it only at the end of SaveCode, so a failed
    /// write leaves no partial file from the section writers. The instance holds one Mtc and
    /// mutates its item lists while writing, so a second WriteCode call on the same Mtc would find
    /// those lists already emptied.
    /// </summary>
    public class ImaWop6
    {
        /// <summary>
        /// Appended after every KEY=value line inside a section string. File.WriteAllLines adds its
        /// own line terminator after each list entry, so an entry that already ends in EOL is
        /// followed by an empty line, which separates the sections in the file.
        /// </summary>
        const string EOL = "\r\n";

        /// <summary>
        /// Source data for every section; the writers read its item lists and call its Delete
        /// methods, so its contents shrink as the program is produced.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Output buffer; an entry may be a single line or a whole multi-line section. Cleared at
        /// the start of each SaveCode so the side 2 file does not repeat side 1.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// Machine-specific settings (drills, saws, routers, tool names, flags) cast from the Mtc
        /// settings; every writer reads it.
        /// </summary>
        private CncSettingsImaWop6 cncSettings;

        /// <summary>
        /// Requires pMtcData.CncSettings to be a CncSettingsImaWop6: the as-cast gives null for any
        /// other type, and the AutoMitter read below then throws a NullReferenceException.
        /// </summary>
        public ImaWop6(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsImaWop6;

            pCode = new List<string>();

            // AutoMitter is cleared on the shared settings object, not on a copy, when the
            // CncProcessor5ax module is not registered. WriteCut then skips every cut with a
            // nonzero angle, and those cuts stay in pMtc.
            if (cncSettings.AutoMitter)
            {
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
                {
                    cncSettings.AutoMitter = false;
                }
            }
        }

        /// <summary>
        /// Emits a subprogram call for each cnc_data entry whose Command is "S" and whose Place
        /// matches the given place, ignoring case. WriteHeader calls it with "s" and SaveCode calls
        /// it with "e" just before the end block, so start and end subprograms bracket the
        /// machining sections.
        /// </summary>
        void AddSubPrograms(string place)
        {
            // No cnc_data means no start or end subprograms.
            if (pMtc.cnc_data == null) return;
            // On a double-sided part these subprograms go only into the file written while
            // CurrentSide is not 2, so the second file never repeats them.
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2) return;

            foreach (var item in pMtc.cnc_data)
            {
                // ToUpper on both sides makes "s" and "S" match. A null Place would throw here.
                if (item.Command == "S" && place.ToUpper() == item.Place.ToUpper())
                {
                    // Split on single spaces: two spaces in a row produce an empty token and
                    // change the count, so the entry falls into the error branch below.
                    string[] ss = item.Parameters.Split(' ');
                    // Exactly four tokens are accepted, taken in order as name, x, y and z, each
                    // passed through Parse with '=' and index 1. Any other count shows a message
                    // for that entry and the loop continues with the next one.
                    if (ss.Length == 4)
                    {
                        string name = ss[0].Parse('=', 1, "");
                        string x = ss[1].Parse('=', 1, "");
                        string y = ss[2].Parse('=', 1, "");
                        string z = ss[3].Parse('=', 1, "");
                        // The param argument is always empty here.
                        SubProgramData(x, y, z, name, "");
                    }
                    else
                    {
                        MessageBox.Show("Wrong subprogram syntax!");
                    }
                }
            }
        }

        /// <summary>
        /// Writes three version and scale variable blocks and the program head, then the start
        /// subprograms. The head takes its offsets and dimensions from pMtc, so WriteCode's reset
        /// and mirror calls before the second SaveCode affect the side 2 head.
        /// </summary>
        void WriteHeader()
        {
            string ss;

            ss = "[VARDEFAU]" + EOL;
            ss += "INH=10.0" + EOL;
            ss += "VAR=@VERSION" + EOL;
            pCode.Add(ss);

            ss = "[VARDEFAU]" + EOL;
            ss += "INH=221" + EOL;
            ss += "VAR=@SUBVERSION" + EOL;
            pCode.Add(ss);

            ss = "[VARDEFAU]" + EOL;
            ss += "INH=0.10000" + EOL;
            ss += "VAR=@MASSTAB" + EOL;
            pCode.Add(ss);

            ss = "[PGKOPF60]" + EOL;
            ss += "ABSTS=20" + EOL;
            ss += "AFB=1" + EOL;
            ss += "AKTPRODBLOCK=0" + EOL;
            // AXV and AYV are sums of two pMtc values each, e.g. premikX 10 and nadmera_L 2 give
            // AXV=12.
            ss += "AXV=" + (pMtc.premikX + pMtc.nadmera_L).FormatUni() + EOL;
            ss += "AYV=" + (pMtc.premikY + pMtc.nadmera_S).FormatUni() + EOL;
            if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
            {
                ss += "BEZB=Programmkopf" + EOL;
            }
            else
            {
                ss += "BEZB=Program head" + EOL;
            }
            ss += "FAGRP=" + EOL;
            ss += "FFarbe=188" + EOL;
            // FTB, FTD and FTL come from pMtc.sir, pMtc.deb and pMtc.dol; pMtc.deb is also the
            // reference for contour start depth and pocket depth further down.
            ss += "FTB=" + pMtc.sir.FormatUni() + EOL;
            ss += "FTD=" + pMtc.deb.FormatUni() + EOL;
            ss += "FTL=" + pMtc.dol.FormatUni() + EOL;
            ss += "HOLKA=-1" + EOL;
            ss += "KOM1=" + pMtc.elem + EOL;
            ss += "KOM2=" + pMtc.sif_mat + EOL;
            ss += "LFarbe=0" + EOL;
            ss += "LOESEN=0" + EOL;
            ss += "MPB=0" + EOL;
            ss += "NLB=0" + EOL;
            ss += "RTB=B+(2*AY)" + EOL;
            ss += "RTL=L+(2*AX)" + EOL;
            ss += "SPGLWKS=0" + EOL;
            ss += "VERSION=Version number" + EOL;
            ss += "WKDS=0" + EOL;
            ss += "ZSCHABLO=0" + EOL;
            pCode.Add(ss);

            // start-up subprograms
            AddSubPrograms("s");
        }

        /// <summary>
        /// Maps the vertical hole mode to the one-letter key used for drill lookup: Penetrated
        /// gives "S", every other mode gives "N".
        /// </summary>
        string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
            {
                return "S";
            }
            else
            {
                return "N";
            }
        }

        /// <summary>
        /// Emits one or more drilling sections for each hole whose dir.z is not 1 and deletes those
        /// holes. Holes with dir.z equal to 1 are kept in pListHoles for the other side.
        /// </summary>
        void WriteHoles()     // 2016-02-14
        {
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                MtcHole mh = pMtc.pListHoles[i];

                // The index is passed to DeleteHole by ref at the end of this block, which lets
                // the deletion move the loop position so the next hole is not skipped.
                if (mh.dir.z != 1)    // outline Z direction
                {
                    // rep is the total number of positions in a row of holes, and each section
                    // lists up to six. r is the count of full six-position sections and p the
                    // leftover. Example: rep 14 gives r 2 and p 2, so two full sections (positions
                    // 0 to 11) and a third with positions 12 and 13.
                    int r = mh.rep / 6;
                    int p = mh.rep % 6;

                    // Holes whose type is neither Vertical nor Horizontal produce no section but
                    // are still deleted below.
                    if (mh.type == MtcHoleTypes.Vertical)
                    {
                        string ver_mod = GetVerModus(mh.ver_modus);
                        // The drill is looked up by diameter and the mode letter. Its Number
                        // decides between the diameter-based sections and the tool-number section.
                        Drill d = cncSettings.Drills.GetDrill(mh.dia, ver_mod);
                        string drill_tool = d.Number;
                        // A zero feed or speed in the drill entry falls back to 500 and 9000; both
                        // F and FAN take the same feed.
                        string fvz = d.VZ == 0 ? "500" : DoubleExtension.FormatUni(d.VZ, 1);
                        string sn = d.S == 0 ? "9000" : DoubleExtension.FormatUni(d.S, 1);

                        // No tool number means the machine chooses the drill by DM. A row of holes
                        // along X uses VBX_60, a row along Y uses VBY_60, and anything else writes
                        // a single VBDMES60 at the first position.
                        if (string.IsNullOrWhiteSpace(drill_tool))
                        {
                            // A row along X only: dy is zero and dx is the spacing, so position k
                            // is xm + k * dx with Y fixed at ym.
                            if (mh.dy == 0 && mh.dx != 0)
                            {
                                // Runs r + 1 times, but the last pass writes a partial section
                                // only when p is nonzero.
                                for (int rep = 0; rep <= r; rep++)
                                {
                                    // When rep is an exact multiple of six, the extra pass would
                                    // hold only (NULL) positions, so it is dropped. Example: rep
                                    // 12 gives r 2 and p 0, so exactly two full sections.
                                    if (rep == r && p == 0) break;

                                    string s;

                                    s = "[VBX_60]" + EOL;
                                    s += "AFB=1" + EOL;
                                    if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                    {
                                        s += "BEZB=Bohren in X" + EOL;
                                    }
                                    else
                                    {
                                        s += "BEZB=Boring in X" + EOL;
                                    }
                                    s += "DM=" + mh.dia.FormatUni(2) + EOL;
                                    s += "F=" + fvz + EOL;
                                    s += "FAN=" + fvz + EOL;
                                    s += "GRP=1" + EOL;
                                    s += "KETTE=0" + EOL;
                                    s += "LGEAB=4" + EOL;
                                    s += "LGEAN=4" + EOL;
                                    s += "MRICHT=0" + EOL;
                                    s += "N=" + sn + EOL;
                                    s += "PKTBEZUG_XY=0" + EOL;
                                    s += "TASTEIN=-1" + EOL;
                                    s += "TI=" + mh.dep.FormatUni() + EOL;
                                    // Full sections list six positions: for rep 1, X1 is xm + 6 *
                                    // dx and X6 is xm + 11 * dx.
                                    if (rep < r)
                                    {
                                        s += "X1=" + (mh.xm + rep * 6 * mh.dx).FormatUni() + EOL;
                                        s += "X2=" + (mh.xm + (rep * 6 + 1) * mh.dx).FormatUni() + EOL;
                                        s += "X3=" + (mh.xm + (rep * 6 + 2) * mh.dx).FormatUni() + EOL;
                                        s += "X4=" + (mh.xm + (rep * 6 + 3) * mh.dx).FormatUni() + EOL;
                                        s += "X5=" + (mh.xm + (rep * 6 + 4) * mh.dx).FormatUni() + EOL;
                                        s += "X6=" + (mh.xm + (rep * 6 + 5) * mh.dx).FormatUni() + EOL;
                                    }
                                    else
                                    {
                                        // Partial section: the first p slots get coordinates and
                                        // the rest are written as (NULL). With p 2, X1 and X2 are
                                        // set and X3 to X5 are (NULL).
                                        s += "X1=" + (p >= 1 ? (mh.xm + rep * 6 * mh.dx).FormatUni() : "(NULL)") + EOL;
                                        s += "X2=" + (p >= 2 ? (mh.xm + (rep * 6 + 1) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                        s += "X3=" + (p >= 3 ? (mh.xm + (rep * 6 + 2) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                        s += "X4=" + (p >= 4 ? (mh.xm + (rep * 6 + 3) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                        s += "X5=" + (p >= 5 ? (mh.xm + (rep * 6 + 4) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                        // p is at most 5, so the sixth slot of a partial section
                                        // is always empty.
                                        s += "X6=(NULL)" + EOL;
                                    }
                                    s += "Y=" + (mh.ym).FormatUni() + EOL;
                                    s += "Y2=-1" + EOL;
                                    s += "ZSM=0" + EOL;
                                    pCode.Add(s);
                                }
                            }
                            else if (mh.dy != 0 && mh.dx == 0)
                            {
                                for (int rep = 0; rep <= r; rep++)
                                {
                                    if (rep == r && p == 0) break;

                                    string s;

                                    s = "[VBY_60]" + EOL;
                                    s += "AFB=1" + EOL;
                                    if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                    {
                                        s += "BEZB=Bohren in Y" + EOL;
                                    }
                                    else
                                    {
                                        s += "BEZB=Boring in Y" + EOL;
                                    }
                                    s += "DM=" + mh.dia.FormatUni(2) + EOL;
                                    s += "F=" + fvz + EOL;
                                    s += "FAN=" + fvz + EOL;
                                    s += "GRP=1" + EOL;
                                    s += "KETTE=0" + EOL;
                                    s += "LGEAB=4" + EOL;
                                    s += "LGEAN=4" + EOL;
                                    s += "MRICHT=0" + EOL;
                                    s += "N=" + sn + EOL;
                                    s += "PKTBEZUG_XY=0" + EOL;
                                    s += "TASTEIN=-1" + EOL;
                                    s += "TI=" + mh.dep.FormatUni() + EOL;
                                    s += "X=" + (mh.xm).FormatUni() + EOL;
                                    s += "X2=-1" + EOL;
                                    if (rep < r)
                                    {
                                        s += "Y1=" + (mh.ym + rep * 6 * mh.dy).FormatUni() + EOL;
                                        s += "Y2=" + (mh.ym + (rep * 6 + 1) * mh.dy).FormatUni() + EOL;
                                        s += "Y3=" + (mh.ym + (rep * 6 + 2) * mh.dy).FormatUni() + EOL;
                                        s += "Y4=" + (mh.ym + (rep * 6 + 3) * mh.dy).FormatUni() + EOL;
                                        s += "Y5=" + (mh.ym + (rep * 6 + 4) * mh.dy).FormatUni() + EOL;
                                        s += "Y6=" + (mh.ym + (rep * 6 + 5) * mh.dy).FormatUni() + EOL;
                                    }
                                    else
                                    {
                                        s += "Y1=" + (p >= 1 ? (mh.ym + rep * 6 * mh.dy).FormatUni() : "(NULL)") + EOL;
                                        s += "Y2=" + (p >= 2 ? (mh.ym + (rep * 6 + 1) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                        s += "Y3=" + (p >= 3 ? (mh.ym + (rep * 6 + 2) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                        s += "Y4=" + (p >= 4 ? (mh.ym + (rep * 6 + 3) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                        s += "Y5=" + (p >= 5 ? (mh.ym + (rep * 6 + 4) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                        s += "Y6=(NULL)" + EOL;
                                    }
                                    s += "ZSM=0" + EOL;
                                    pCode.Add(s);
                                }
                            }
                            else
                            {
                                // Both spacings zero, or both nonzero (a diagonal row): only one
                                // hole at xm, ym is written and rep is not expanded.
                                string s;

                                s = "[VBDMES60]" + EOL;
                                s += "AFB=1" + EOL;
                                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                {
                                    s += "BEZB=Bohren Durchmesser" + EOL;
                                }
                                else
                                {
                                    s += "BEZB=Boring diameter" + EOL;
                                }
                                s += "DM=" + mh.dia.FormatUni(2) + EOL;
                                s += "F=" + fvz + EOL;
                                s += "FAN=" + fvz + EOL;
                                s += "GRP=1" + EOL;
                                s += "LGEAB=4" + EOL;
                                s += "LGEAN=4" + EOL;
                                s += "MRICHT=0" + EOL;
                                s += "N=" + sn + EOL;
                                s += "PKTBEZUG_XY=0" + EOL;
                                s += "TASTEIN=-1" + EOL;
                                s += "TI=" + mh.dep.FormatUni() + EOL;
                                s += "X=" + (mh.xm).FormatUni() + EOL;
                                s += "Y=" + (mh.ym).FormatUni() + EOL;
                                s += "ZSM=0" + EOL;
                                pCode.Add(s);
                            }
                        }
                        else
                        {
                            // The drill entry names a tool, so a single VBTNR_60 with that tool
                            // number is written at the first position, without DM and without rep
                            // expansion.
                            string s;

                            s = "[VBTNR_60]" + EOL;
                            s += "AFB=1" + EOL;
                            s += "BEZB=Boring T-Nr." + EOL;
                            s += "F=" + fvz + EOL;
                            s += "FAN=" + fvz + EOL;
                            s += "LGEAB=4" + EOL;
                            s += "LGEAN=4" + EOL;
                            s += "MRICHT=0" + EOL;
                            s += "N=" + sn + EOL;
                            s += "T=" + drill_tool + EOL;
                            s += "PKTBEZUG_XY=0" + EOL;
                            s += "TASTEIN=-1" + EOL;
                            s += "TI=" + mh.dep.FormatUni() + EOL;
                            s += "WKL=0" + EOL;
                            s += "WZD=T" + EOL;
                            s += "X=" + (mh.xm).FormatUni() + EOL;
                            s += "Y=" + (mh.ym).FormatUni() + EOL;
                            s += "ZSM=0" + EOL;
                            pCode.Add(s);
                        }
                    }
                    else if (mh.type == MtcHoleTypes.Horizontal)
                    {
                        // Horizontal drills are looked up by diameter and the direction name as
                        // text, e.g. "XP".
                        Drill d = cncSettings.Drills.GetDrill(mh.dia, mh.hor_dir.ToString());
                        // Defaults when the drill entry has zeros: feed 4000, approach feed 2000,
                        // speed 8000. With a set feed, the approach feed is half of it, e.g. VZ
                        // 3000 gives FAN 1500.
                        string fvz = d.VZ == 0 ? "4000" : DoubleExtension.FormatUni(d.VZ, 1);
                        string fan = d.VZ == 0 ? "2000" : DoubleExtension.FormatUni(d.VZ / 2, 1);
                        string sn = d.S == 0 ? "8000" : DoubleExtension.FormatUni(d.S, 1);

                        // 2017-04-05 cncSettings.SpecialHor8
                        double delta = 0;

                        // X plus and X minus drill at fixed X, so their rows step along Y by dy. Y
                        // plus and Y minus step along X by dx. Every direction uses the same full
                        // and partial section scheme as vertical rows.
                        if (mh.hor_dir == HorDirs.XP)
                        {
                            // With SpecialHor8 set, an 8 mm hole is written with a slightly larger
                            // DM that differs per direction: 8.03 for X plus, 8.01 for X minus,
                            // 8.04 for Y plus, 8.02 for Y minus. Other diameters keep delta 0.
                            if (cncSettings.SpecialHor8 && mh.dia == 8) delta = 0.03;

                            for (int rep = 0; rep <= r; rep++)
                            {
                                if (rep == r && p == 0) break;

                                string s;

                                s = "[HBXPLU60]" + EOL;
                                s += "AFB=1" + EOL;
                                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                {
                                    s += "BEZB=HBE X plus" + EOL;
                                }
                                else
                                {
                                    s += "BEZB=Hori.drills x plus" + EOL;
                                }
                                s += "DM=" + (mh.dia + delta).FormatUni(2) + EOL;
                                s += "F=" + fvz + EOL;
                                s += "FAN=" + fan + EOL;
                                s += "GRP=1" + EOL;
                                s += "KETTE=0" + EOL;
                                s += "LGEAN=4" + EOL;
                                s += "N=" + sn + EOL;
                                s += "TI=" + mh.dep.FormatUni() + EOL;
                                s += "X1=" + (mh.xm).FormatUni() + EOL;
                                s += "X2=-1" + EOL;
                                // Z is taken from mh.zm in every horizontal section.
                                if (rep < r)
                                {
                                    s += "Y1=" + (mh.ym + rep * 6 * mh.dy).FormatUni() + EOL;
                                    s += "Y2=" + (mh.ym + (rep * 6 + 1) * mh.dy).FormatUni() + EOL;
                                    s += "Y3=" + (mh.ym + (rep * 6 + 2) * mh.dy).FormatUni() + EOL;
                                    s += "Y4=" + (mh.ym + (rep * 6 + 3) * mh.dy).FormatUni() + EOL;
                                    s += "Y5=" + (mh.ym + (rep * 6 + 4) * mh.dy).FormatUni() + EOL;
                                    s += "Y6=" + (mh.ym + (rep * 6 + 5) * mh.dy).FormatUni() + EOL;
                                }
                                else
                                {
                                    s += "Y1=" + (p >= 1 ? (mh.ym + rep * 6 * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y2=" + (p >= 2 ? (mh.ym + (rep * 6 + 1) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y3=" + (p >= 3 ? (mh.ym + (rep * 6 + 2) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y4=" + (p >= 4 ? (mh.ym + (rep * 6 + 3) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y5=" + (p >= 5 ? (mh.ym + (rep * 6 + 4) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y6=(NULL)" + EOL;
                                }
                                s += "Z=" + (mh.zm).FormatUni() + EOL;
                                pCode.Add(s);
                            }
                        }
                        else if (mh.hor_dir == HorDirs.XM)
                        {
                            if (cncSettings.SpecialHor8 && mh.dia == 8) delta = 0.01;

                            for (int rep = 0; rep <= r; rep++)
                            {
                                if (rep == r && p == 0) break;

                                string s;

                                s = "[HBXMIN60]" + EOL;
                                s += "AFB=1" + EOL;
                                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                {
                                    s += "BEZB=HBE X minus" + EOL;
                                }
                                else
                                {
                                    s += "BEZB=Hori.drills x minus" + EOL;
                                }
                                s += "DM=" + (mh.dia + delta).FormatUni(2) + EOL;
                                s += "F=" + fvz + EOL;
                                s += "FAN=" + fan + EOL;
                                s += "GRP=1" + EOL;
                                s += "KETTE=0" + EOL;
                                s += "LGEAN=4" + EOL;
                                s += "N=" + sn + EOL;
                                s += "TI=" + mh.dep.FormatUni() + EOL;
                                s += "X1=" + (mh.xm).FormatUni() + EOL;
                                s += "X2=-1" + EOL;
                                if (rep < r)
                                {
                                    s += "Y1=" + (mh.ym + rep * 6 * mh.dy).FormatUni() + EOL;
                                    s += "Y2=" + (mh.ym + (rep * 6 + 1) * mh.dy).FormatUni() + EOL;
                                    s += "Y3=" + (mh.ym + (rep * 6 + 2) * mh.dy).FormatUni() + EOL;
                                    s += "Y4=" + (mh.ym + (rep * 6 + 3) * mh.dy).FormatUni() + EOL;
                                    s += "Y5=" + (mh.ym + (rep * 6 + 4) * mh.dy).FormatUni() + EOL;
                                    s += "Y6=" + (mh.ym + (rep * 6 + 5) * mh.dy).FormatUni() + EOL;
                                }
                                else
                                {
                                    s += "Y1=" + (p >= 1 ? (mh.ym + rep * 6 * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y2=" + (p >= 2 ? (mh.ym + (rep * 6 + 1) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y3=" + (p >= 3 ? (mh.ym + (rep * 6 + 2) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y4=" + (p >= 4 ? (mh.ym + (rep * 6 + 3) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y5=" + (p >= 5 ? (mh.ym + (rep * 6 + 4) * mh.dy).FormatUni() : "(NULL)") + EOL;
                                    s += "Y6=(NULL)" + EOL;
                                }
                                s += "Z=" + (mh.zm).FormatUni() + EOL;
                                pCode.Add(s);
                            }
                        }
                        else if (mh.hor_dir == HorDirs.YP)
                        {
                            if (cncSettings.SpecialHor8 && mh.dia == 8) delta = 0.04;

                            for (int rep = 0; rep <= r; rep++)
                            {
                                if (rep == r && p == 0) break;

                                string s;

                                s = "[HBYPLU60]" + EOL;
                                s += "AFB=1" + EOL;
                                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                {
                                    s += "BEZB=HBE Y plus" + EOL;
                                }
                                else
                                {
                                    s += "BEZB=Hori.drills y plus" + EOL;
                                }
                                s += "DM=" + (mh.dia + delta).FormatUni(2) + EOL;
                                s += "F=" + fvz + EOL;
                                s += "FAN=" + fan + EOL;
                                s += "GRP=1" + EOL;
                                s += "KETTE=0" + EOL;
                                s += "LGEAN=4" + EOL;
                                s += "N=" + sn + EOL;
                                s += "TI=" + mh.dep.FormatUni() + EOL;
                                if (rep < r)
                                {
                                    s += "X1=" + (mh.xm + rep * 6 * mh.dx).FormatUni() + EOL;
                                    s += "X2=" + (mh.xm + (rep * 6 + 1) * mh.dx).FormatUni() + EOL;
                                    s += "X3=" + (mh.xm + (rep * 6 + 2) * mh.dx).FormatUni() + EOL;
                                    s += "X4=" + (mh.xm + (rep * 6 + 3) * mh.dx).FormatUni() + EOL;
                                    s += "X5=" + (mh.xm + (rep * 6 + 4) * mh.dx).FormatUni() + EOL;
                                    s += "X6=" + (mh.xm + (rep * 6 + 5) * mh.dx).FormatUni() + EOL;
                                }
                                else
                                {
                                    s += "X1=" + (p >= 1 ? (mh.xm + rep * 6 * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X2=" + (p >= 2 ? (mh.xm + (rep * 6 + 1) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X3=" + (p >= 3 ? (mh.xm + (rep * 6 + 2) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X4=" + (p >= 4 ? (mh.xm + (rep * 6 + 3) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X5=" + (p >= 5 ? (mh.xm + (rep * 6 + 4) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X6=(NULL)" + EOL;
                                }
                                s += "Y1=" + (mh.ym).FormatUni() + EOL;
                                s += "Y2=-1" + EOL;
                                s += "Z=" + (mh.zm).FormatUni() + EOL;
                                pCode.Add(s);
                            }
                        }
                        else if (mh.hor_dir == HorDirs.YM)
                        {
                            if (cncSettings.SpecialHor8 && mh.dia == 8) delta = 0.02;

                            for (int rep = 0; rep <= r; rep++)
                            {
                                if (rep == r && p == 0) break;

                                string s;

                                s = "[HBYMIN60]" + EOL;
                                s += "AFB=1" + EOL;
                                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                {
                                    s += "BEZB=HBE Y minus" + EOL;
                                }
                                else
                                {
                                    s += "BEZB=Hori.drills y minus" + EOL;
                                }
                                s += "DM=" + (mh.dia + delta).FormatUni(2) + EOL;
                                s += "F=" + fvz + EOL;
                                s += "FAN=" + fan + EOL;
                                s += "GRP=1" + EOL;
                                s += "KETTE=0" + EOL;
                                s += "LGEAN=4" + EOL;
                                s += "N=" + sn + EOL;
                                s += "TI=" + mh.dep.FormatUni() + EOL;
                                if (rep < r)
                                {
                                    s += "X1=" + (mh.xm + rep * 6 * mh.dx).FormatUni() + EOL;
                                    s += "X2=" + (mh.xm + (rep * 6 + 1) * mh.dx).FormatUni() + EOL;
                                    s += "X3=" + (mh.xm + (rep * 6 + 2) * mh.dx).FormatUni() + EOL;
                                    s += "X4=" + (mh.xm + (rep * 6 + 3) * mh.dx).FormatUni() + EOL;
                                    s += "X5=" + (mh.xm + (rep * 6 + 4) * mh.dx).FormatUni() + EOL;
                                    s += "X6=" + (mh.xm + (rep * 6 + 5) * mh.dx).FormatUni() + EOL;
                                }
                                else
                                {
                                    s += "X1=" + (p >= 1 ? (mh.xm + rep * 6 * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X2=" + (p >= 2 ? (mh.xm + (rep * 6 + 1) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X3=" + (p >= 3 ? (mh.xm + (rep * 6 + 2) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X4=" + (p >= 4 ? (mh.xm + (rep * 6 + 3) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X5=" + (p >= 5 ? (mh.xm + (rep * 6 + 4) * mh.dx).FormatUni() : "(NULL)") + EOL;
                                    s += "X6=(NULL)" + EOL;
                                }
                                s += "Y1=" + (mh.ym).FormatUni() + EOL;
                                s += "Y2=-1" + EOL;
                                s += "Z=" + (mh.zm).FormatUni() + EOL;
                                pCode.Add(s);
                            }
                        }
                        else
                        {
                            // Any other horizontal direction produces no section, only this
                            // message, and the hole is still deleted below.
                            MessageBox.Show("Not prepared for C axis!");
                        }
                    }

                    // Deletion is inside the dir.z check, so only written or discarded holes leave
                    // the list.
                    pMtc.DeleteHole(ref i);
                }
            }
        }

        /// <summary>
        /// Counter-clockwise arcs become G3 and every other direction G2; the result is used both
        /// as the section name and to pick the arc label.
        /// </summary>
        string GetArcModus(MtcKonturaData pData)
        {
            if (pData.ArcDir == ArcDirs.CCW)
            {
                return "G3";
            }
            else
            {
                return "G2";
            }
        }

        /// <summary>
        /// Opens a router contour with a KAFRAE60 section at the first segment's start point. It
        /// sets the radius correction and the tool key that the following G1, G2 and G3 sections
        /// carry through.
        /// </summary>
        void WriteStartPoint(MtcKontura pKontura, MtcKonturaData pData)
        {
            string s;

            s = "[KAFRAE60]" + EOL;
            s += "AFB=1" + EOL;
            s += "BEZB=Aufruf Fräser" + EOL;
            s += "EBN=5" + EOL;
            s += "PKTBEZUG_XY=0" + EOL;
            s += "X=" + (pData.x1).FormatUni() + EOL;
            s += "Y=" + (pData.y1).FormatUni() + EOL;
            // The depth is written relative to D as -(deb - z1). Example: deb 18 and z1 10 give
            // the value -8 after D.
            s += "Z=D" + (-(pMtc.deb - pData.z1)).FormatUni() + EOL;
            s += "EBG=0" + EOL;
            s += "KD=0" + EOL;
            // The correction enum is written as its integer value.
            s += "TRKOR=" + (int)pKontura.Corr + EOL;
            s += "TYPAN=1" + EOL;
            s += "TYPAB=1" + EOL;
            s += "TYPEIN=0" + EOL;
            s += "LGEAN=2*WKZR" + EOL;
            s += "LGEAB=2*WKZR" + EOL;
            s += "FAN=AUTO" + EOL;
            s += "F=AUTO" + EOL;
            s += "N=AUTO" + EOL;
            s += "EVS=0.05" + EOL;
            s += "WKZID=" + pKontura.Tool.Key + EOL;
            s += "WKZAKTUELL=1" + EOL;
            pCode.Add(s);
        }

        /// <summary>
        /// Writes each top-side contour either as a circular pocket or as a start section, a chain
        /// of line and arc sections and an exit section, then deletes it from pListKontura.
        /// </summary>
        void WriteKontura()     // 2015-03-12
        {
            string s;

            for (int pi = 0; pi < pMtc.pListKontura.Count; pi++)
            {
                MtcKontura pKontura = pMtc.pListKontura[pi];

                // Contours on the bottom side are skipped and not deleted, so they remain for the
                // other side.
                if (pKontura.Side == Sides.BOT) continue;

                // Contours that count as holes only show this message. They are not deleted, so
                // they remain in the list for the second pass.
                if (pKontura.IsHole())
                {
                    MessageBox.Show("Drilling with router not prepared!");
                }
                else
                {
                    // Circle contours use only segment 0, its centre, diameter and z1, and become
                    // one ZYKTFR60 pocket.
                    if (pKontura.FormType == KonturaFormTypes.Circle)
                    {
                        int xy;

                        // IZREZ circles get a value based on the hole-to-tool diameter ratio.
                        // Example with a 10 mm tool: a 35 mm circle gives 0, 25 mm gives 80, 18 mm
                        // gives 20. Other types always get 80.
                        if (pKontura.Type == KonturaTypes.IZREZ)
                        {
                            if (pKontura[0].Dia > 3 * pKontura.Tool.Dia)
                            {
                                xy = 0;
                            }
                            else if (pKontura[0].Dia > 2 * pKontura.Tool.Dia)
                            {
                                xy = 80;
                            }
                            else
                            {
                                xy = 20;
                            }
                        }
                        else
                        {
                            xy = 80;
                        }

                        // The pocket's tool comes from a router lookup by cutting tool, material,
                        // diameter and depth (deb - z1). The ratio above uses the contour's own
                        // tool.
                        Router r = cncSettings.GetRouter(cncSettings.CuttingTool, pMtc.sif_mat, pKontura[0].Dia, pMtc.deb - pKontura[0].z1, RouterDirections.Right, false);

                        // Depth passed as deb - z1: a circle at z1 0 with deb 18 gets depth 18,
                        // which AddCircularPocket treats as a through pocket.
                        AddCircularPocket(pKontura[0].PntCenter.x, pKontura[0].PntCenter.y, pKontura[0].Dia, pMtc.deb - pKontura[0].z1, xy, r);
                    }
                    else
                    {
                        // The start point is written before the first segment. Each segment then
                        // adds a move to its end point x2, y2, and the start of later segments is
                        // implied by the previous end.
                        for (int i = 0; i < pKontura.Count; i++)
                        {
                            MtcKonturaData pData = pKontura[i];

                            if (i == 0)
                            {
                                WriteStartPoint(pKontura, pData);
                            }

                            // End coordinates are formatted with three decimals here, while hole
                            // and groove coordinates use the default FormatUni.
                            string x2 = pData.x2.FormatUni(3);
                            string y2 = pData.y2.FormatUni(3);

                            // Segments that are neither lines nor arcs add nothing to the program,
                            // but the contour is still closed and deleted.
                            if (pData.type == MegaType.MegaTypeLine)
                            {
                                s = "[G1]" + EOL;
                                s += "AFB=AFB" + EOL;
                                s += "AGGD=AGGDREHBAR" + EOL;
                                s += "AGGFWKL=AGGWKL" + EOL;
                                s += "AGGO=AGGOFFSET" + EOL;
                                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                {
                                    s += "BEZB=Gerade" + EOL;
                                }
                                else
                                {
                                    s += "BEZB=Line" + EOL;
                                }
                                s += "EB=EBG" + EOL;
                                s += "F=V" + EOL;
                                s += "PKTBEZUG_XY=0" + EOL;
                                s += "X=" + x2 + EOL;
                                s += "Y=" + y2 + EOL;
                                s += "Z=Z" + EOL;      // set z depending to previous val.
                                pCode.Add(s);
                            }
                            else if (pData.type == MegaType.MegaTypeArc)
                            {
                                // GetArcModus is called twice, once for the section name and once
                                // for the label, and both calls give the same result.
                                s = "[" + GetArcModus(pData) + "]" + EOL;
                                s += "AFB=AFB" + EOL;
                                s += "AGGD=AGGDREHBAR" + EOL;
                                s += "AGGFWKL=AGGWKL" + EOL;
                                s += "AGGO=AGGOFFSET" + EOL;
                                if (GetArcModus(pData) == "G2")
                                {
                                    if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                    {
                                        s += "BEZB=Kreis UZ" + EOL;
                                    }
                                    else
                                    {
                                        s += "BEZB=Arc cw" + EOL;
                                    }
                                }
                                else
                                {
                                    if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                    {
                                        s += "BEZB=Kreis GUZ" + EOL;
                                    }
                                    else
                                    {
                                        s += "BEZB=Arc ccw" + EOL;
                                    }
                                }
                                s += "EB=EBG" + EOL;
                                s += "PKTBEZUG_XY=0" + EOL;
                                // A large arc, one spanning more than half a circle, is marked
                                // with a negative radius. Example: r 50 with ArcLarge writes
                                // RAD=-50.
                                s += "RAD=" + (pData.ArcLarge ? "-" : "") + (pData.r).FormatUni(3) + EOL;
                                s += "X=" + x2 + EOL;
                                s += "Y=" + y2 + EOL;
                                s += "Z=Z" + EOL;      // set z depending to previous val.
                                s += "F=V" + EOL;
                                s += "MPX=X" + EOL;
                                s += "MPY=Y" + EOL;
                                pCode.Add(s);
                            }
                        }

                        // The exit section follows every non-circle contour, even one with no
                        // segments. In that case no start section is written.
                        s = "[KOABFA50]" + EOL;
                        s += "AFB=AFB" + EOL;
                        s += "AGGD=AGGDREHBAR" + EOL;
                        s += "AGGFWKL=AGGFWKL" + EOL;
                        s += "AGGO=AGGOFFSET" + EOL;
                        s += "BEZB=Abfahren" + EOL;
                        pCode.Add(s);
                    }

                    // Deletion happens for circles and chains alike, but not for the hole case
                    // above.
                    pMtc.DeleteKontura(ref pi);
                }
            }
        }

        /// <summary>
        /// Writes a ZYSNUT60 groove section for each top-side groove in pListNut and deletes it.
        /// Nothing is written, and the list is left untouched, unless AutoNutFalz is set.
        /// </summary>
        void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz) return;

            string ss, sx0, sy0, sx1, sy1, dep, wid;
            string saw_tool = "";

            // One saw is looked up for all grooves. If none is found, SWKZID and WERKZEUGNAME are
            // written empty.
            Saw saw = cncSettings.Saws.GetXsaw(0d, 0d, ZagaTypes.NUT);
            if (saw != null)
                saw_tool = saw.Tool.Trim();

            // Bottom-side grooves are skipped with continue, so the loop index only needs
            // adjusting when DeleteNut runs.
            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                MtcZaga z = pMtc.pListNut[i];

                // Grooves on the bottom side are skipped and kept.
                if (z.Side == Sides.BOT) continue;

                // Start and end points come straight from the groove; width and depth fill NB and
                // TI.
                sx0 = z.xs.FormatUni();
                sy0 = z.ys.FormatUni();
                sx1 = z.xe.FormatUni();
                sy1 = z.ye.FormatUni();
                dep = z.Dep.FormatUni();
                wid = z.Wid.FormatUni();

                ss = "[ZYSNUT60]" + EOL;
                ss += "ABSTN=10" + EOL;
                ss += "AFB=1" + EOL;
                if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                {
                    ss += "BEZB=Nuten" + EOL;
                }
                else
                {
                    ss += "BEZB=Grooving" + EOL;
                }
                ss += "EPX=" + sx1 + EOL;
                ss += "EPY=" + sy1 + EOL;
                ss += "F=AUTO" + EOL;
                ss += "FAN=AUTO" + EOL;
                ss += "GEGENL=0" + EOL;
                ss += "N=AUTO" + EOL;
                ss += "NB=" + wid + EOL;
                ss += "PKTBEZUG_XY=0" + EOL;
                ss += "SPX=" + sx0 + EOL;
                ss += "SPY=" + sy0 + EOL;
                ss += "SWKZID=" + saw_tool + EOL;
                ss += "TI=" + dep + EOL;
                ss += "TOMBA=3" + EOL;
                // The groove's correction is written as its enum integer.
                ss += "TRKOR=" + (int)z.Corr + EOL;
                ss += "TWKL=0" + EOL;
                ss += "TYPA=0" + EOL;
                ss += "TYPN=1" + EOL;
                ss += "WERKZEUGNAME=" + saw_tool + EOL;
                ss += "WKZAKTUELL=1" + EOL;
                ss += "Z=D/2" + EOL;
                pCode.Add(ss);

                // Passed by ref so the deletion can adjust the index and the next groove is not
                // skipped.
                pMtc.DeleteNut(ref i);
            }
        }

        /// <summary>
        /// Writes a ZYSCHN60 saw cut for each cut that passes the two filters below, using
        /// MitterTool as tool, and deletes it. Cuts that are filtered out stay in pListCut.
        /// </summary>
        private void WriteCut()
        {
            string s, sx0, sy0, sx1, sy1, ang;

            string tool = cncSettings.MitterTool;

            for (int i = 0; i < pMtc.pListCut.Count; i++)
            {
                MtcCut c = pMtc.pListCut[i];

                // On side 1 of a double-sided part, straight cuts (angle 0) are held back for the
                // second pass; angled cuts can still be written here.
                if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 1 && c.AngA == 0) continue;
                // Angled cuts need AutoMitter, which the constructor clears without the 5-axis
                // module. Without it they are never written and stay in the list.
                if (c.AngA != 0 && !cncSettings.AutoMitter) continue;

                ang = c.AngA.FormatUni(3);

                sx0 = c.xs.FormatUni();
                sy0 = c.ys.FormatUni();
                sx1 = c.xe.FormatUni();
                sy1 = c.ye.FormatUni();

                // The first three lines go in as separate entries with no blank line after them.
                // The rest of the section is one string ending in EOL, so the blank separator
                // follows the whole section.
                pCode.Add("[ZYSCHN60]");
                pCode.Add("AFB=1");
                pCode.Add("BEZB=Schneiden");

                // Example: a cut from (0, 100) to (500, 100) at 45 degrees writes SPX=0, SPY=100,
                // EPX=500, EPY=100 and TWKL=45 (three decimals).
                s = "SPX=" + sx0 + EOL;
                s += "SPY=" + sy0 + EOL;
                s += "EPX=" + sx1 + EOL;
                s += "EPY=" + sy1 + EOL;
                s += "TRKOR=" + ((int)c.Corr).ToString() + EOL;
                s += "TWKL=" + ang + EOL;
                // The depth is fixed at -5 for every cut.
                s += "TI=-5" + EOL;
                s += "TOMBA=3" + EOL;
                s += "TYPN=1" + EOL;
                s += "F=AUTO" + EOL;
                s += "FAN=AUTO" + EOL;
                s += "GEGENL=0" + EOL;
                s += "N=AUTO" + EOL;
                s += "RF=AUTO" + EOL;
                s += "SWKZID=" + tool + EOL;
                s += "WERKZEUGNAME=" + tool + EOL;
                s += "WKZID=" + tool + EOL;

                pCode.Add(s);
                pMtc.DeleteCut(ref i);
            }
        }

        /// <summary>
        /// Adds one SWINCL60 include: NAME gets ".FMC" appended to the given name and BEZ repeats
        /// the bare name. The final empty entry gives the blank separator line that other sections
        /// get from a trailing EOL.
        /// </summary>
        private void SubProgramData(string x, string y, string z, string name, string param)
        {
            pCode.Add("[SWINCL60]");
            pCode.Add("NAME=" + name + ".FMC");
            pCode.Add("POSX=" + x);
            pCode.Add("POSY=" + y);
            pCode.Add("DWKL=0");
            pCode.Add("KMI=(NULL)");
            pCode.Add("BEZ=" + name);
            pCode.Add("AFB=1");
            pCode.Add("");
        }

        /// <summary>
        /// Emits an include for each entry in pListSubPrograms whose dir.z is not 1, at xm and ym,
        /// and deletes it. Entries with dir.z equal to 1 stay for the other side.
        /// </summary>
        private void WriteSubPrograms()
        {
            string x, y;

            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
            {
                MtcHole mh = pMtc.pListSubPrograms[i];

                if (mh.dir.z != 1)    // outline Z direction
                {
                    x = (mh.xm).FormatUni();
                    y = (mh.ym).FormatUni();

                    // Entries of any type other than Vertical or Horizontal write nothing but are
                    // still deleted.
                    if (mh.type == MtcHoleTypes.Vertical)
                    {
                        SubProgramData(x, y, (0.0).FormatUni(), mh.sub_program, "");
                    }
                    else if (mh.type == MtcHoleTypes.Horizontal)
                    {
                        SubProgramData(x, y, (mh.zm).FormatUni(), mh.sub_program, "");
                    }

                    pMtc.DeleteSubProgram(ref i);
                }
            }
        }

        /// <summary>
        /// Writes one SAUGER section per vacuum of a console: the X position comes from the console
        /// and the Y position from each vacuum. IDs restart at 1 for every console, and SGR carries
        /// the console number, so a cup is identified by the pair SGR and ID.
        /// </summary>
        private void ConsoleData(MtcConsole pConsole, int idx)
        {
            string s;

            for (int i = 0; i < pConsole.VakuumCount(); i++)
            {
                MtcVakuum pVacum = pConsole.GetItem(i);

                s = "[[SAUGER]]" + EOL;
                s += "AKTIV=1" + EOL;
                // Example: consoles with 3 and 2 vacuums give SGR=1 with IDs 1 to 3, then SGR=2
                // with IDs 1 and 2.
                s += "ID=" + (i + 1).ToString() + EOL;
                s += "LGE=160" + EOL;
                s += "NAME=TYP26" + EOL;
                s += "R=114" + EOL;
                s += "ROTWINKEL=0" + EOL;
                s += "SGNR=" + (i + 1).ToString() + EOL;
                s += "SGR=" + idx.ToString() + EOL;
                s += "TYP=2" + EOL;
                s += "X=" + (pConsole.xs).FormatUni(2) + EOL;
                s += "XDRAWOFFSET=0" + EOL;
                s += "XOFFSET=0" + EOL;
                s += "Y=" + (pVacum.ys).FormatUni(2) + EOL;
                s += "YDRAWOFFSET=0" + EOL;
                s += "YOFFSET=0" + EOL;
                pCode.Add(s);
            }
        }

        /// <summary>
        /// Writes the suction cup layout: one opening section before the first console, the cups of
        /// each console, and a closing variable and end section once the console list is empty.
        /// With no consoles nothing is written at all.
        /// </summary>
        private void WriteConsoles()
        {
            MtcConsole pConsole;
            bool first = true;
            string s;
            int idx = 1;

            for (int i = 0; i < pMtc.pListConsoles.Count;i++)
            {
                // first makes the opening section appear once, however many consoles follow.
                if (first)
                {
                    s = "[SAUGAUFR]" + EOL;
                    s += "ANSG=1" + EOL;
                    s += "MAXBK=0" + EOL;
                    s += "OPTIMIERUNGSART=2" + EOL;
                    s += "SBD=SAUGER$" + EOL;
                    s += "SGCNR=1" + EOL;
                    s += "WAN=1" + EOL;
                    pCode.Add(s);

                    first = false;
                }

                pConsole = pMtc.pListConsoles[i];
                
                // idx counts consoles written, not list positions. Because DeleteConsole can
                // change i, idx keeps the console numbers 1, 2, 3 in output order.
                ConsoleData(pConsole, idx++);
                pMtc.DeleteConsole(ref i);

                // The closing sections are written when the deletion leaves the list empty, which
                // happens right after the last console is handled.
                if (pMtc.pListConsoles.Count == 0)
                {
                    s = "[[VARIABLE]]" + EOL;
                    s += "INH=0" + EOL;
                    s += "KOM=STATUS SAUGERPOSITIONIERUNG" + EOL;
                    s += "VAR=SAUGERSTATUS" + EOL;
                    s += "" + EOL;
                    s += "[[SAUGENDE]]" + EOL;
                    s += "DLL=SGRLED8" + EOL;
                    s += "FKT=GetSaugerKoordinaten" + EOL;
                    s += "STATUS=0" + EOL;
                    pCode.Add(s);
                }
            }      
        }

        /// <summary>
        /// Produces one complete file from whatever pMtc currently holds. The call order fixes the
        /// order of sections in the file, and each writer deletes what it writes, so this method
        /// changes pMtc.
        /// </summary>
        void SaveCode(string file_name)
        {
            // Required because SaveCode runs twice for double-sided parts on the same buffer.
            pCode.Clear();

            // Also writes the start subprograms, unless this is side 2 of a double-sided part.
            WriteHeader();

            // Consoles are added to pMtc just before they are written, once per pass.
            pMtc.AddConsoles();
            WriteConsoles();

            WriteKontura();
            WriteSubPrograms();
            WriteCut();     // 2015-03-12

            WriteZaga();    // 2015-03-12


            // Holes come after contours, cuts and grooves, so drilling sections close the
            // machining part of the program.
            WriteHoles();

            // End subprograms go after all machining and before PGENDE60; like the start ones they
            // are left out when CurrentSide is 2 on a double-sided part.
            AddSubPrograms("e");

            pCode.Add("[PGENDE60]");
            pCode.Add("AFB=1");
            // The PP line is written only when the setting has non-blank text.
            if (!string.IsNullOrWhiteSpace(cncSettings.Pp))
            {
                pCode.Add("PP=" + cncSettings.Pp);
            }
            if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
            {
                pCode.Add("BEZB=Programm-Ende");
            }
            else
            {
                pCode.Add("BEZB=Program end");
            }

            try
            {
                // Encoding.Default follows the platform's default encoding, which matters for
                // non-ASCII labels such as the one in WriteStartPoint.
                System.IO.File.WriteAllLines(file_name, pCode.ToArray(), System.Text.Encoding.Default);
            }
            catch
            {
                // Any exception while writing is reduced to this message: the method returns
                // normally and the caller is not told that the file is missing.
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        /// <summary>
        /// Public entry point: writes the side 1 file, then for double-sided parts prepares pMtc
        /// and writes the side 2 file, and finally records the CNC file names. The second SaveCode
        /// works only on items the first pass left in pMtc.
        /// </summary>
        public void WriteCode()
        {
            string file_name;

            string ext = ".fmc";

            // The side number and the ".fmc" extension build the file name; side 2 below uses 2
            // with the same extension.
            file_name = pMtc.GetFullCncFileName(1, ext);
            SaveCode(file_name);

            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                // TurnMtc and ResetNadmera run before the second header is built, so the side 2
                // head is computed from the values they leave in pMtc.
                pMtc.TurnMtc();

                pMtc.ResetNadmera();

                // Mirroring and the field change are applied only when the cnc data asks for a
                // mirror.
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.@field = pMtc.GetCncDataField();
                }

                file_name = pMtc.GetFullCncFileName(2, ext);
                SaveCode(file_name);
            }
            // Runs for one-sided and double-sided parts alike, after all files are written.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);

        }

        /// <summary>
        /// Writes one ZYKTFR60 circular pocket with centre, diameter and depth formatted to one
        /// decimal and the router's key as tool.
        /// </summary>
        void AddCircularPocket(double x, double y, double dia, double dep, int xy, Router tool)
        {
            string s;

            // ZYKTFR60
            s = "[ZYKTFR60]" + EOL;
            s += "AFB=1" + EOL;
            if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
            {
                s += "BEZB=Kreistasche" + EOL;
            }
            else
            {
                s += "BEZB=Circular pocket" + EOL;
            }

            // A depth exactly equal to pMtc.deb is extended by CuttingDep. Example: deb 18 and
            // CuttingDep 0.5 give TI=18.5.
            if (dep == pMtc.deb)
            {
                dep += cncSettings.CuttingDep;
            }

            // The tool argument is dereferenced without a check, so the router lookup in
            // WriteKontura must return an object.
            s += "WKZID=" + tool.Key + EOL;

            s += "PKTBEZUG_XY=0" + EOL;
            s += "MPX=" + DoubleExtension.FormatUni(x, 1) + EOL;
            s += "MPY=" + DoubleExtension.FormatUni(y, 1) + EOL;
            s += "DM=" + DoubleExtension.FormatUni(dia, 1) + EOL;
            s += "TI=" + DoubleExtension.FormatUni(dep, 1) + EOL;
            s += "LGEZU=0" + EOL;
            s += "GEGENL=1" + EOL;
            // RAEUMEN is 0 for depths at or beyond deb and 1 for shallower pockets. Example with
            // deb 18: a depth of 18.5 gives 0, and a depth of 12 gives 1.
            if (dep >= pMtc.deb)    // fully going through
            {
                s += "RAEUMEN=0" + EOL;
            }
            else
            {
                s += "RAEUMEN=1" + EOL;
            }
            s += "FAN=AUTO" + EOL;
            s += "F=AUTO" + EOL;
            s += "N=AUTO" + EOL;
            s += "WKZAKTUELL=1" + EOL;

            pCode.Add(s);
        }
    }
}
