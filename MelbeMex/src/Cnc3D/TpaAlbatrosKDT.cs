/*
 * Turns the machining data of one part (an Mtc) into a sectioned text program saved with a .tcn
 * extension, and optionally into one .ncad nesting file per material. WriteCode drives the work.
 * SaveCode runs WriteKontura, WriteHoles and WriteZaga; each takes the matching entries from the
 * Mtc's lists and appends "W#...{ ... }W" blocks to one of six side buffers, numbered by the
 * shared counter cnt. WriteHeader runs only after that, because its SIDE line depends on which
 * buffers are non-empty; the header and the six SIDE blocks are then joined in pCode and written
 * as UTF-8. For double-sided parts the Mtc is turned, and optionally mirrored, and SaveCode runs
 * again for a second file.
 */
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;

namespace Cnc3D
{
    /// <summary>
    /// Keeps one part's Mtc and its settings for the object's lifetime, while the side buffers and
    /// counter are cleared on every SaveCode call, so one instance writes both files of a
    /// double-sided part.
    /// </summary>
    public class TpaAlbatrosKDT
    {
        /// <summary>
        /// Line break used inside the header block; File.WriteAllLines adds its own line break
        /// after each pCode entry.
        /// </summary>
        private const string EOL = "\r\n";
        private const string SEP = " ";

        /// <summary>
        /// The part being written. The Write methods remove the elements they emit from its lists,
        /// so a SaveCode call consumes what it outputs.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Running value written after WS in most blocks. SaveCode resets it to 1 and each emitting
        /// method post-increments it, so blocks are numbered in emission order across all sides.
        /// AddLine and AddArc do not consume a number.
        /// </summary>
        private int cnt;
        /// <summary>
        /// Final output lines: the two header entries, then the SIDE markers and the contents of
        /// the side buffers.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// Side buffers. pSide1 gets contours, saw cuts, vertical holes and subprograms without
        /// direction; pSide3, pSide4, pSide5 and pSide6 get horizontal holes and subprograms for
        /// directions YP, XM, YM and XP. A buffer's count decides whether its number appears in the
        /// header's SIDE list.
        /// </summary>
        private List<string> pSide1;
        private List<string> pSide2;
        private List<string> pSide3;
        private List<string> pSide4;
        private List<string> pSide5;
        private List<string> pSide6;

        /// <summary>
        /// Same object as pMtc.CncSettings, so the changes made to it in the constructor and in
        /// WriteCode affect that shared settings object.
        /// </summary>
        private CncSettingsTpaAlbatrosKDT cncSettings;

        private string file_name;

        /// <summary>
        /// Requires pMtcData.CncSettings to be a CncSettingsTpaAlbatrosKDT: the as-cast yields null
        /// otherwise and the first property read on it throws NullReferenceException.
        /// </summary>
        public TpaAlbatrosKDT(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsTpaAlbatrosKDT;
            pCode = new List<string>();
            pSide1 = new List<string>();
            pSide2 = new List<string>();
            pSide3 = new List<string>();
            pSide4 = new List<string>();
            pSide5 = new List<string>();
            pSide6 = new List<string>();

            // Options that need a registered module are switched off on the shared settings when
            // that module is not registered, so every later check of AutoMitter and Nesting,
            // including the one in WriteNcadFile, sees false.
            if (cncSettings.AutoMitter)
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
                    cncSettings.AutoMitter = false;
            if (cncSettings.Nesting)
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncNesting, 0, false))
                    cncSettings.Nesting = false;
        }

        /// <summary>
        /// Builds the header as two pCode entries: the first line with version and header text,
        /// then one string holding every section separated by CRLF. It must run after all side
        /// buffers are filled because the SIDE list is derived from their counts; SaveCode calls it
        /// after the writers and before appending the SIDE blocks.
        /// </summary>
        private void WriteHeader()
        {
            string s, m;
            double offs_x, offs_y;

            s = "";
            m = "";
            pCode.Add("TPA\\ALBATROS\\EDICAD\\" + cncSettings.Version + ":" + cncSettings.Header);
            // Lists each side number whose buffer is non-empty, each followed by a semicolon: with
            // only pSide1 and pSide3 filled the line is ::SIDE=1;3; and with none filled it is
            // ::SIDE= alone.
            if (pSide1.Count > 0)
                m += "1;";
            if (pSide2.Count > 0)
                m += "2;";
            if (pSide3.Count > 0)
                m += "3;";
            if (pSide4.Count > 0)
                m += "4;";
            if (pSide5.Count > 0)
                m += "5;";
            if (pSide6.Count > 0)
                m += "6;";
            s += "::SIDE=" + m + EOL;
            s += "::UNm DL=" + MtConvert.FormatUni(pMtc.dol) + " DH=" + MtConvert.FormatUni(pMtc.sir) + " DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
            s += "EXE{\r\n";
            s += "#0=0\r\n";
            s += "#1=0\r\n";
            s += "#2=0\r\n";
            s += "#3=0\r\n";
            s += "#4=0\r\n";
            s += "}EXE\r\n";
            s += "OFFS{\r\n";
            // Each offset adds the displacement to both allowance terms of its axis, and the same
            // value is written on both sides of the bar: premikX 10, nadmera_L 2 and
            // auto_nadmera_L 1 give 13, then a bar, then 13 again.
            offs_x = pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L;
            offs_y = pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z;
            s += "#0=" + MtConvert.FormatUni(offs_x) + "|" + MtConvert.FormatUni(offs_x) + EOL;
            s += "#1=" + MtConvert.FormatUni(offs_y) + "|" + MtConvert.FormatUni(offs_y) + EOL;
            s += "#2=0|0\r\n";
            s += "#3=0|0\r\n";
            s += "#4=0|0\r\n";
            s += "#5=0|0\r\n";
            s += "#6=0|0\r\n";
            s += "#7=0|0\r\n";
            s += "}OFFS\r\n";
            s += "VARV{\r\n";
            s += "#0=0|0\r\n";
            s += "#1=0|0\r\n";
            s += "#2=0|0\r\n";
            s += "#3=0|0\r\n";
            s += "#4=0|0\r\n";
            s += "#5=0|0\r\n";
            s += "#6=0|0\r\n";
            s += "#7=0|0\r\n";
            s += "}VARV\r\n";
            s += "VAR{\r\n";
            s += "}VAR\r\n";
            s += "SPEC{\r\n";
            s += "}SPEC\r\n";
            // The empty INFO section is emitted only when MinorVer is 1164 or higher; lower values
            // produce the header without it.
            if (cncSettings.MinorVer >= 1164)
            {
                s += "INFO{\r\n";
                s += "}INFO\r\n";
            }
            s += "OPTI{\r\n";
            s += ":: OPTTOOL=%;0 ENASEQ=%;0 OPTX=%;0 OPTY=%;0 OPTXYNOFAC=%;0 OPTMINDIST=%;0 OPT7=%;1 DRILLMILL=%;0 NOCOLLCHK=%;0\r\n";
            s += "}OPTI\r\n";
            s += "LINK{\r\n";
            // This last section has no trailing CRLF because WriteAllLines ends the entry with a
            // line break itself.
            s += "}LINK";
            pCode.Add(s);
        }

        /// <summary>
        /// Emits a subprogram call on pSide1 for each cnc_data entry whose Command is S and whose
        /// Place equals place ignoring case. Parameters must be exactly four words; each goes
        /// through Parse with '=' and 1 and they are read in order as name, x, y and z. Any other
        /// word count shows a message box for that entry and the loop moves on. Nothing is emitted
        /// while the second side of a double-sided part is current.
        /// </summary>
        private void AddSubPrograms(string place)
        {
            if (pMtc.cnc_data == null)
                return;
            if (pMtc.SidesCount == MtcSides.DoubleSided)
                if (pMtc.CurrentSide == 2)
                    return;
            foreach (EinfoCncSetting d in pMtc.cnc_data)
            {
                if (d.Command == "S" && place.ToUpper() == d.Place.ToUpper())
                {
                    string[] words = d.Parameters.Split(' ');
                    // Splits on single spaces, so repeated spaces produce empty words and change
                    // the count checked below.
                    if (words.Length == 4)
                    {
                        string name = words[0].Parse('=', 1, "");
                        string x = words[1].Parse('=', 1, "");
                        string y = words[2].Parse('=', 1, "");
                        string z = words[3].Parse('=', 1, "");
                        SubProgramData(x, y, z, name, "", HorDirs.None);
                    }
                    else
                    {
                        MessageBox.Show("Wrong subprogram syntax!");
                    }
                }
            }
        }

        /// <summary>
        /// Maps VerModes.Penetrated to "1" and every other mode to "0"; the result goes into both
        /// the repeat blocks and the single-hole block.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
                return "1";
            else
                return "0";
        }

        /// <summary>
        /// Emits every hole whose dir.z is not 1 and removes it; holes with dir.z equal to 1 are
        /// skipped and stay in pListHoles for a later pass. Vertical holes go to pSide1 and
        /// horizontal ones to the buffer for their direction. Holes of any other type, and
        /// horizontal holes with a direction outside the four handled, are removed without output.
        /// </summary>
        private void WriteHoles()
        {
            MtcHole hole;
            for (var i = 0; i < pMtc.pListHoles.Count; i++)
            {
                hole = pMtc.pListHoles[i];
                if (hole.dir.z != 1)
                {
                    if (hole.type == MtcHoleTypes.Vertical)
                    {
                        // A row becomes a repeat block only when exactly one of dx and dy is
                        // non-zero: dx 32 with dy 0 gives a repeat along X, dx 0 with dy 32 a
                        // repeat along Y, and both zero or both non-zero give a single hole at xm,
                        // ym.
                        if (hole.dy == 0 && hole.dx != 0)
                        {
                            HoleRepeatX(hole, pSide1);
                        }
                        else if (hole.dy != 0 && hole.dx == 0)
                        {
                            HoleRepeatY(hole, pSide1);
                        }
                        else
                        {
                            AddHole(hole, pSide1, "");
                        }
                    }
                    else if (hole.type == MtcHoleTypes.Horizontal)
                    {
                        // Horizontal holes are re-expressed in the face's own coordinates by
                        // overwriting the hole in place. For XP and XM, ym becomes the first
                        // coordinate, zm the second and dy the step; for YP and YM only ym is
                        // replaced by zm, keeping xm and dx. The order matters: xm must take ym
                        // before ym is overwritten.
                        if (hole.hor_dir == HorDirs.XP)
                        {
                            hole.xm = hole.ym;
                            hole.ym = hole.zm;
                            hole.dx = hole.dy;
                            HoleRepeatX(hole, pSide6);
                        }
                        else if (hole.hor_dir == HorDirs.XM)
                        {
                            hole.xm = hole.ym;
                            hole.ym = hole.zm;
                            hole.dx = hole.dy;
                            HoleRepeatX(hole, pSide4);
                        }
                        else if (hole.hor_dir == HorDirs.YP)
                        {
                            hole.ym = hole.zm;
                            HoleRepeatX(hole, pSide3);
                        }
                        else if (hole.hor_dir == HorDirs.YM)
                        {
                            hole.ym = hole.zm;
                            HoleRepeatX(hole, pSide5);
                        }
                    }
                    // Removes the hole through DeleteHole with i passed by reference; the
                    // coordinates changed above leave the list with it.
                    pMtc.DeleteHole(ref i);
                }
            }
        }

        /// <summary>
        /// Fills the two arc flags that AddArc writes: sign is "1" for a large arc and code is "1"
        /// for a clockwise arc; otherwise each is "0".
        /// </summary>
        private void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
            modus.sign = (pData.ArcLarge == true) ? "1" : "0";
            modus.code = (pData.ArcDir == ArcDirs.CW) ? "1" : "0";
        }

        /// <summary>
        /// Prepares one contour in place before WriteKontura writes it, setting depths and lead-ins
        /// and sometimes changing its type or shape. Depths are set as z values that WriteKontura
        /// turns into output depth as deb minus z, so a negative z gives more than deb and a
        /// positive one less: with deb 18, z -1 gives 19 and z 1 gives 17. The resulting type and
        /// form decide which emitter WriteKontura uses.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    // Cut-outs whose absolute area exceeds MaximalCuttingAreaToClean are cut along
                    // their outline with a lead-in; smaller ones are turned into pockets below,
                    // except small circles.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        // Non-circular outlines are restarted at their largest item, which is then
                        // split. Circles return unchanged from here and are later written by
                        // AddCircularCutting with whatever z they already carry.
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        if (pKontura.FormType == KonturaFormTypes.Circle)
                            return;
                        EntryArc arc = new EntryArc();
                        // CuttingArcRad is a percentage of the tool radius: 150 with a tool
                        // diameter of 10 gives 150 * 10 / 2 / 100 = 7.5. The angle setting is
                        // converted from degrees to radians.
                        arc.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 2 / 100;
                        arc.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                        arc.preklop = cncSettings.CuttingOverlap;
                        arc.ravni = cncSettings.FormattingLinearLeadIn;
                        pKontura.AddLeadInOut(arc);
                        pKontura.SetAllZ(-cncSettings.CuttingDep);
                        if (cncSettings.CuttingAddBridges == true)
                            pKontura.AddBridges(false);
                    }
                    else
                    {
                        // A circle whose diameter is at most twice the tool diameter stays a
                        // cut-out and is later written as a circular cut: diameter 20 with a tool
                        // of 10 qualifies, 21 does not.
                        if (pKontura.FormType == KonturaFormTypes.Circle)
                        {
                            if (pKontura[0].Dia <= 2 * pKontura.Tool.Dia)
                            {
                                // A negative CuttingDep is replaced by 2, so z is never positive
                                // here: CuttingDep -1 gives z -2, and CuttingDep 3 gives z -3.
                                pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                                return;
                            }
                        }
                        // Every other small cut-out becomes a pocket. A circle then goes to
                        // AddCircularPocket; for other shapes the form type left by
                        // ConvertToRectangleWithRadius decides between AddRectangularPocket and
                        // the line-and-arc path.
                        pKontura.Type = KonturaTypes.POCKET;
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                        pKontura.ConvertToRectangleWithRadius();
                    }
                    break;

                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    pKontura.ConvertToRectangleWithRadius();
                    break;

                case KonturaTypes.FORMAT:
                    // Lead-in type 1 when linear lead-ins are enabled, 2 otherwise; the arc radius
                    // uses the same percentage-of-tool-radius rule as cut-outs.
                    pKontura.LeadIn.Type = cncSettings.FormattingLinearLeadIn ? 1 : 2;
                    pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 2 / 100;
                    pKontura.LeadIn.ArcAngle = cncSettings.FormattingArcAngle;
                    // The leave-thickness and two-pass rules apply only when nesting is enabled in
                    // the settings and the part itself is marked for nesting; otherwise the
                    // contour gets the full formatting depth.
                    if ((cncSettings.Nesting == true) && (pMtc.Nesting == true))
                    {
                        // Parts at or below MinAreaFormattingLeave get MinAreaFormattingLeaveThk
                        // as a positive z, so the written depth is deb minus that value; WriteCode
                        // raises a zero setting to 1 before this runs.
                        if (pMtc.Area <= cncSettings.MinAreaFormattingLeave)
                        {
                            pKontura.SetAllZ(cncSettings.MinAreaFormattingLeaveThk);
                        }
                        else if (pKontura.NoSteps != -1 && ((pMtc.Area <= cncSettings.MinAreaFormattingDouble) || (pMtc.deb >= cncSettings.MinThkFormattingDouble)))
                        {
                            // Parts at or below MinAreaFormattingDouble, or at least
                            // MinThkFormattingDouble thick, are marked for two passes:
                            // WriteKontura writes the contour first at z equal to FirstDep (2),
                            // then a copy at full depth. The copy carries NoSteps -1, so when it
                            // comes through here it takes the single full-depth branch.
                            pKontura.NoSteps = 2;
                            pKontura.FirstDep = 2;
                            pKontura.SetAllZ(-cncSettings.FormattingDep);
                        }
                        else
                        {
                            pKontura.SetAllZ(-cncSettings.FormattingDep);
                        }
                    }
                    else
                    {
                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                    }
                    break;

                case KonturaTypes.FORMAT_CORRECTION:
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;

                case KonturaTypes.OpenPocketCorrection:
                    pKontura.LeadIn.Type = 1;
                    // Open-pocket corrections get a type-1 lead-in and a new lead-out of type
                    // None, replacing any lead-out they had.
                    pKontura.LeadOut = new LeadInOut();
                    pKontura.LeadOut.Type = (int)LeadInOutTypes.None;
                    break;

                case KonturaTypes.OpenPocketContour:
                case KonturaTypes.BRAZDA:
                case KonturaTypes.BRAZDA3:
                    break;

                case KonturaTypes.BRAZDA4:
                    // Same largest-item-first split as large cut-outs, with no lead-in or depth
                    // change.
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    break;

                case KonturaTypes.UTOR:
                    // Only closed grooves with more than one item are restarted at their largest
                    // item; open or single-item ones are left as they are.
                    if(pKontura.Count>1)
                        if(pKontura.IsClosed())
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                    break;

                case KonturaTypes.SIDE_NUT:
                case KonturaTypes.EDGE_ROUTING:
                    break;
            }
        }

        /// <summary>
        /// Writes and removes every contour not on the bottom side, after ProcessOpenPockets has
        /// run with the nesting setting. Each contour is prepared by ProcessKontura and then
        /// written by one of four paths chosen from its form and type: circles become circular cut
        /// or pocket blocks, rectangular pockets a rectangle block, hole-like contours only a start
        /// point, and all others a start point followed by one line or arc block per item.
        /// </summary>
        private void WriteKontura()
        {
            pMtc.ProcessOpenPockets(cncSettings.Nesting, false);
            MtcKontura kontura;
            MtcKonturaData data;
            for (var i = 0; i < pMtc.pListKontura.Count; i++)
            {
                kontura = pMtc.pListKontura[i];
                if (kontura.Side == Sides.BOT)
                    continue;
                ProcessKontura(kontura);
                // Taken after ProcessKontura has set depths; when every item shares one Z, the
                // line and arc blocks leave out their Z field and only the start point carries
                // depth.
                bool allSameZ = kontura.IsAllSameZ();
                for (var j = 0; j < kontura.Count; j++)
                {
                    data = kontura[j];
                    // The circle branch runs once per item, each with that item's centre and
                    // diameter; the depth passed is deb minus z1, and the emitters write it
                    // negated.
                    if (kontura.FormType == KonturaFormTypes.Circle)
                    {
                        if (kontura.Type==KonturaTypes.IZREZ)
                            AddCircularCutting(data.PntCenter.x, data.PntCenter.y, data.Dia, pMtc.deb - data.z1, kontura.Tool);
                        else
                            AddCircularPocket(data.PntCenter.x, data.PntCenter.y, data.Dia, pMtc.deb - data.z1, kontura.Tool);
                    }
                    else if ((kontura.FormType == KonturaFormTypes.Rectangle) && ((kontura.Type == KonturaTypes.POCKET) || (kontura.Type == KonturaTypes.OpenPocket)))
                    {
                        // Length, width and rotation come from kontura.Pocket, the corner radius
                        // from this item's r, and the depth again as deb minus z1.
                        AddRectangularPocket(data.PntCenter.x, data.PntCenter.y, kontura.Pocket.Len, kontura.Pocket.Wid, data.r, pMtc.deb - data.z1, kontura.Pocket.AngC, kontura.Tool);
                    }
                    else if (kontura.IsHole())
                    {
                        WriteStartPoint(data, kontura);
                    }
                    else
                    {
                        // Two-pass contours are split only on their first item, before anything of
                        // this contour has been written.
                        if (j == 0 && kontura.NoSteps == 2)
                        {
                            MtcKontura kont = new MtcKontura();
                            kont.CopyData(kontura);
                            kont.NoSteps = -1;
                            // The copy takes the full depth read from the first item, before the
                            // original contour is set to the first-pass depth.
                            kont.SetAllZ(kontura[0].z1);
                            kontura.SetAllZ(kontura.FirstDep);
                            // Inserting the copy after index i lets the shallow first pass be
                            // emitted first; once it is deleted the loop reaches the full-depth
                            // copy. The copy has NoSteps -1, so it is not split again.
                            pMtc.pListKontura.Insert(i + 1, kont);
                        }
                        // The start point takes the first item's start coordinates and z1; each
                        // item then adds only its end point.
                        if (j == 0)
                            WriteStartPoint(data, kontura);
                        if (data.type == MegaType.Line)
                        {
                            // End depth is written as -(deb - z2): deb 18 with z2 -1 gives -19,
                            // and z2 2 gives -16.
                            AddLine(data.x2, data.y2, -(pMtc.deb - data.z2), allSameZ);
                        }
                        else if (data.type == MegaType.Arc)
                        {
                            ArcModus modus;
                            GetArcModus(data, out modus);
                            AddArc(data.x2, data.y2, -(pMtc.deb - data.z2), data.r, modus.code, modus.sign, allSameZ);
                        }
                    }
                }
                // DeleteKontura takes i by reference so the loop index can be adjusted after the
                // removal. Every contour is removed after it is written, including the ones
                // skipped earlier on the bottom side only if they reach this line; those are left in
                // the list.
                pMtc.DeleteKontura(ref i);
            }
        }

        /// <summary>
        /// Writes saw cuts from pListNut when AutoNutFalz is enabled, skipping bottom-side cuts,
        /// which stay in the list. Each cut's start and end go through ProcessStartEnd with the saw
        /// diameter and are then written by one of three emitters depending on direction. A cut may
        /// add a closed pocket to pListKontura; WriteKontura then runs at once, so the pocket's
        /// blocks follow the cut's block.
        /// </summary>
        private void WriteZaga()
        {
            if (cncSettings.AutoNutFalz == false)
                return;

            MtcZaga zaga;
            for (var i = 0; i < pMtc.pListNut.Count; i++)
            {
                zaga = pMtc.pListNut[i];
                if (zaga.Side == Sides.BOT) continue;
                Saw saw = zaga.GetSawTool(pMtc.CncSettings);
                zaga.ProcessStartEnd(saw.Dia);
                // Exact equality picks the axis: equal y values give a cut along X, equal x values
                // a cut along Y, and any difference in both, however small, goes to the two-point
                // block. A cut with both pairs equal takes the X branch.
                if (zaga.ys == zaga.ye) // stav po x
                {
                    AddSawX(zaga.xs, zaga.xe, zaga.ye, zaga.Wid, zaga.Dep, zaga.Corr, saw);
                }
                else if (zaga.xs == zaga.xe) // stav po y
                {
                    AddSawY(zaga.xs, zaga.ys, zaga.ye, zaga.Wid, zaga.Dep, zaga.Corr, saw);
                }
                else // poljuben stav
                {
                    AddSawXY(zaga.xs, zaga.ys, zaga.xe, zaga.ye, zaga.Wid, zaga.Dep, zaga.Corr, saw);
                }
                // This nested WriteKontura also re-runs ProcessOpenPockets and again passes over
                // any bottom-side contours still in the list.
                if (zaga.AddClosedNutPocket(pMtc.pListKontura, false))
                    WriteKontura();
                pMtc.DeleteNut(ref i);
            }
        }

        /// <summary>
        /// Appends one W#2010 subprogram call to the buffer for hor_dir: XP to pSide6, XM to
        /// pSide4, YP to pSide3, YM to pSide5, anything else to pSide1. The #6 value written equals
        /// that buffer's side number, and the name gets a .tcn suffix. X faces carry y and z, Y
        /// faces x and z, and the default call x, y and z; values are inserted as given, so an
        /// empty string leaves its field empty.
        /// </summary>
        private void SubProgramData(string x, string y, string z, string name, string param, HorDirs hor_dir)
        {
            List<string> s;

            if (hor_dir == HorDirs.XP)
            {
                s = pSide6;
            }
            else if (hor_dir == HorDirs.XM)
            {
                s = pSide4;
            }
            else if (hor_dir == HorDirs.YP)
            {
                s = pSide3;
            }
            else if (hor_dir == HorDirs.YM)
            {
                s = pSide5;
            }
            else
            {
                s = pSide1;
            }

            if (hor_dir == HorDirs.XP)
            {
                s.Add(
                    "W#2010{ " +
                    "::WT2 WS=" + cnt++ + " " +
                    "#8060=0 " +
                    "#8098=" + name + ".tcn" + " " +
                    "#8101=" + 0 + " " +
                    "#8015=" + 0 + " " +
                    "#8014=" + 0 + " " +
                    "#8020=" + y + " " +
                    "#8021=" + z + " " +
                    "#8132=" + 0 + " " +
                    "#6=" + 6 + " " +
                    "#8110=" + 0 + " " +
                    "#8044=" + 0 + " " +
                    "#8103=" + 0 + " " +
                    "#8104=" + 0 + " " +
                    "#8100=" + 0 + " " +
                    "#8118=" + 0 + " " +
                    "#8120=" + 0 + " " +
                    "#8107=" + 0 + " " +
                    "#8108=" + 0 + " " +
                    "}W"
                );

            }
            else if (hor_dir == HorDirs.XM)
            {
                s.Add(
                    "W#2010{ " +
                    "::WT2 WS=" + cnt++ + " " +
                    "#8060=0 " +
                    "#8098=" + name + ".tcn" + " " +
                    "#8101=" + 0 + " " +
                    "#8015=" + 0 + " " +
                    "#8014=" + 0 + " " +
                    "#8020=" + y + " " +
                    "#8021=" + z + " " +
                    "#8132=" + 0 + " " +
                    "#6=" + 4 + " " +
                    "#8110=" + 0 + " " +
                    "#8044=" + 0 + " " +
                    "#8103=" + 0 + " " +
                    "#8104=" + 0 + " " +
                    "#8100=" + 0 + " " +
                    "#8118=" + 0 + " " +
                    "#8120=" + 0 + " " +
                    "#8107=" + 0 + " " +
                    "#8108=" + 0 + " " +
                    "}W"
                );
            }
            else if (hor_dir == HorDirs.YP)
            {
                s.Add(
                    "W#2010{ " +
                    "::WT2 WS=" + cnt++ + " " +
                    "#8060=0 " +
                    "#8098=" + name + ".tcn" + " " +
                    "#8101=" + 0 + " " +
                    "#8015=" + 0 + " " +
                    "#8014=" + 0 + " " +
                    "#8020=" + x + " " +
                    "#8021=" + z + " " +
                    "#8132=" + 0 + " " +
                    "#6=" + 3 + " " +
                    "#8110=" + 0 + " " +
                    "#8044=" + 0 + " " +
                    "#8103=" + 0 + " " +
                    "#8104=" + 0 + " " +
                    "#8100=" + 0 + " " +
                    "#8118=" + 0 + " " +
                    "#8120=" + 0 + " " +
                    "#8107=" + 0 + " " +
                    "#8108=" + 0 + " " +
                    "}W"
                );
            }
            else if (hor_dir == HorDirs.YM)
            {
                s.Add(
                    "W#2010{ " +
                    "::WT2 WS=" + cnt++ + " " +
                    "#8060=0 " +
                    "#8098=" + name + ".tcn" + " " +
                    "#8101=" + 0 + " " +
                    "#8015=" + 0 + " " +
                    "#8014=" + 0 + " " +
                    "#8020=" + x + " " +
                    "#8021=" + z + " " +
                    "#8132=" + 0 + " " +
                    "#6=" + 5 + " " +
                    "#8110=" + 0 + " " +
                    "#8044=" + 0 + " " +
                    "#8103=" + 0 + " " +
                    "#8104=" + 0 + " " +
                    "#8100=" + 0 + " " +
                    "#8118=" + 0 + " " +
                    "#8120=" + 0 + " " +
                    "#8107=" + 0 + " " +
                    "#8108=" + 0 + " " +
                    "}W"
                );
            }
            else
            {
                // Only this default form has a third coordinate field; the horizontal forms put z
                // into the second one.
                s.Add(
                    "W#2010{ " +
                    "::WT2 WS=" + cnt++ + " " +
                    "#8060=0 " +
                    "#8098=" + name + ".tcn" + " " +
                    "#8101=" + 0 + " " +
                    "#8015=" + 0 + " " +
                    "#8014=" + 0 + " " +
                    "#8020=" + x + " " +
                    "#8021=" + y + " " +
                    "#8022=" + z + " " +
                    "#8132=" + 0 + " " +
                    "#6=" + 1 + " " +
                    "#8110=" + 0 + " " +
                    "#8044=" + 0 + " " +
                    "#8103=" + 0 + " " +
                    "#8104=" + 0 + " " +
                    "#8100=" + 0 + " " +
                    "#8118=" + 0 + " " +
                    "#8120=" + 0 + " " +
                    "#8107=" + 0 + " " +
                    "#8108=" + 0 + " " +
                    "}W"
                );
            }
        }

        /// <summary>
        /// Writes subprogram calls stored as holes in pListSubPrograms and removes them; entries
        /// with dir.z equal to 1 are skipped and kept. Vertical entries pass xm and ym with a zero
        /// third coordinate; horizontal ones pass xm, ym and zm with their direction, and
        /// SubProgramData keeps the two that face needs. Entries of other types are removed without
        /// output.
        /// </summary>
        private void WriteSubPrograms()
        {
            MtcHole hole;
            for (var i = 0; i < pMtc.pListSubPrograms.Count; i++)
            {
                hole = pMtc.pListSubPrograms[i];
                if (hole.dir.z != 1)
                {
                    if (hole.type == MtcHoleTypes.Vertical)
                    {
                        SubProgramData(MtConvert.FormatUni(hole.xm), MtConvert.FormatUni(hole.ym), MtConvert.FormatUni(0d), hole.sub_program, "", HorDirs.None);
                    }
                    else if (hole.type == MtcHoleTypes.Horizontal)
                    {
                        SubProgramData(MtConvert.FormatUni(hole.xm), MtConvert.FormatUni(hole.ym), MtConvert.FormatUni(hole.zm), hole.sub_program, "", hole.hor_dir);
                    }
                    pMtc.DeleteSubProgram(ref i);

                }
            }
        }

        /// <summary>
        /// Turns each lamello into a subprogram call on pSide1 and removes it; AngA -90 entries are
        /// skipped and stay in the list. For AngA 90 the AngC value picks one of two face variants,
        /// and for AngA 0 one of four edge variants. AngA 0 with AngC outside 0, 90, 180 and 270,
        /// and every other AngA, are removed with no output.
        /// </summary>
        private void WriteLamellos()
        {
            MtcLamello lamello;
            string x, y;
            double angC;
            for (var i = 0; i < pMtc.pListLamellos.Count; i++)
            {
                lamello = pMtc.pListLamellos[i];
        
                if (lamello.AngA == -90)
                    continue;
                x = MtConvert.FormatUni(lamello.xm);
                y = MtConvert.FormatUni(lamello.ym);
                // Since -90 was skipped above, only AngA 90 reaches here; AngC 0 or 180 picks the
                // first name, every other AngC the second.
                if (Math.Abs(lamello.AngA) == 90)
                {
                    angC = lamello.AngC;
                    if ((angC == 0) || (angC == 180))
                    {
                        SubProgramData(x, y, "", "tenso\\tenso_p14_flächenbearbeitung_horizontal", "", HorDirs.None);
                    }
                    else
                    {
                        SubProgramData(x, y, "", "tenso\\tenso_p14_flächenbearbeitung_vertikal", "", HorDirs.None);
                    }
                }
                else if (lamello.AngA == 0)
                {
                    angC = lamello.AngC;
                    if (angC == 0)
                    {
                        // Exact double comparison: a depth of exactly 5.1 picks the first name,
                        // and any other value, even one that would display as 5.1, picks the
                        // second.
                        if (lamello.dep == 5.1)
                        {
                            SubProgramData(x, y, "", "cabineo\\cabineo_links", "", HorDirs.None);
                        }
                        else
                        {
                            // The edge variants send one coordinate only: AngC 0 and 180 keep y
                            // and leave x empty, while AngC 90 and 270 keep x and leave y empty.
                            SubProgramData("", y, "", "tenso\\tenso_p14_kantenbearbeitung_links", "", HorDirs.None);
                        }
                    }
                    else if (angC == 180)
                    {
                        if (lamello.dep == 5.1)
                        {
                            SubProgramData(x, y, "", "cabineo\\cabineo_rechts", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData("", y, "", "tenso\\tenso_p14_kantenbearbeitung_rechts", "", HorDirs.None);
                        }
                    }
                    else if (angC == 90)
                    {
                        if (lamello.dep == 5.1)
                        {
                            SubProgramData(x, y, "", "cabineo\\cabineo_unten", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData(x, "", "", "tenso\\tenso_p14_kantenbearbeitung_unten", "", HorDirs.None);
                        }
                    }
                    else if (angC == 270)
                    {
                        if (lamello.dep == 5.1)
                        {
                            SubProgramData(x, y, "", "cabineo\\cabineo_oben", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData(x, "", "", "tenso\\tenso_p14_kantenbearbeitung_oben", "", HorDirs.None);
                        }
                    }
                }
                // DeleteLamello gets i by reference and is reached for every lamello except those
                // with AngA -90.
                pMtc.DeleteLamello(ref i);
            }
        }

        /// <summary>
        /// Builds and writes one program file. The buffers and the counter are reset first, so
        /// numbering restarts at 1 for each file. Contours come before holes and holes before saw
        /// cuts, which fixes their order in pSide1 and their WS numbers. The header is built last
        /// but placed first, because it needs to know which buffers are filled.
        /// </summary>
        private void SaveCode(string file_name)
        {
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
            pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();

            // KONTURE
            WriteKontura();
            // VIJAKI
            WriteHoles();

            // Saw cuts run after contours because a cut may add a pocket and write it through
            // WriteKontura straight away.
            WriteZaga();

            WriteHeader();
            // All six SIDE blocks are written even when empty, though the header lists only filled
            // sides; side 1 opens with a $=Up line before its blocks.
            pCode.Add("SIDE#1{");
            pCode.Add("$=Up");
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
                // Encoding.UTF8 writes a byte-order mark at the start of the file. Any exception
                // is caught and shown in a message box with the file name, and WriteCode then
                // carries on as if the file had been written.
                File.WriteAllLines(file_name, pCode.ToArray(), System.Text.Encoding.UTF8);
            }
            catch
            {
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        /// <summary>
        /// Writes the first-side file, for double-sided parts a second one after turning the Mtc,
        /// then records the CNC file names through WriteCncNamesToEinfo. Because each SaveCode
        /// removes what it writes, the second pass sees only what the first left, such as
        /// bottom-side elements or holes with dir.z equal to 1.
        /// </summary>
        public void WriteCode()
        {
            string file_ext = ".tcn";
            file_name = pMtc.GetFullCncFileName(1, file_ext);
            // A zero leave thickness is raised to 1 on the shared settings object, so it stays 1
            // for later parts written with the same settings.
            if (cncSettings.MinAreaFormattingLeaveThk == 0)
                cncSettings.MinAreaFormattingLeaveThk = 1;
            SaveCode(file_name);
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                // Turning, resetting the allowances and optional mirroring all happen before the
                // second file name is built and SaveCode runs; the mirror branch also replaces
                // pMtc.field with the value from the CNC data.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, file_ext);
                SaveCode(file_name);
            }
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        /// <summary>
        /// Writes one .ncad nesting file per material when nesting is enabled, with a sheet built
        /// from the material and one entry for every part of that material whose Nesting flag is
        /// set. A material group with no such part produces no file.
        /// </summary>
        public void WriteNcadFile(List<Mtc> mtcList)
        {
            if (!cncSettings.Nesting)
                return;

            // Groups by sif_mat wrapped in bn<string>, so grouping follows that type's equality;
            // each group keeps the order of mtcList.
            var mtcMaterials = mtcList.GroupBy(m => new bn<string>(m.sif_mat)).Select(group => group.ToList()).ToList();
            foreach (var mtcs in mtcMaterials)
            {
                Ncad ncad = new Ncad();
                // The sheet comes from the material code of the group's first Mtc; GroupBy never
                // yields an empty group, so index 0 exists.
                global::MelbeMex.Material mat = global::MelbeMex.Material.Create(mtcs[0].sif_mat, null, null, 0m);
                Sheet sheet = new Sheet();
                sheet.Name = mat.Key;
                sheet.Len = mat.FormatLen.FormatUni(1);
                sheet.Wid = mat.FormatWid.FormatUni(1);
                sheet.Thk = mat.Thk.FormatUni(1);
                // Grain is the inverse of the material's Rotation flag for the sheet and each
                // part, while a part's Ang holds Rotation itself.
                sheet.Grain = MtConvert.BoolToStr(!mat.Rotation);
                ncad.Sheets.Add(sheet);

                foreach (var mtc in mtcs)
                {
                    if (mtc.Nesting == true)
                    {
                        Part part = new Part();
                        // Folder and quantity factor come from this instance's pMtc, combined with
                        // each listed Mtc's own file name, sizes and element quantity.
                        part.Name = pMtc.SubFolder + "\\" + mtc.fname + ".tcn";
                        part.Len = mtc.dol.FormatUni(1);
                        part.Wid = mtc.sir.FormatUni(1);
                        part.Thk = mtc.deb.FormatUni(1);
                        // Quantity multiplies the position quantity by the element quantity:
                        // PosQty 3 with ElemQty 2 gives 6.
                        part.Qty = (pMtc.PosQty * mtc.ElemQty).ToString();
                        part.Grain = MtConvert.BoolToStr(!mat.Rotation);
                        part.Ang = MtConvert.BoolToStr(mat.Rotation);
                        // The rs, rz, rl and rd edges of rob fill EdgeB, EdgeT, EdgeL and EdgeR in
                        // that order.
                        part.EdgeB = mtc.rob.rs.mat;
                        part.EdgeT = mtc.rob.rz.mat;
                        part.EdgeL = mtc.rob.rl.mat;
                        part.EdgeR = mtc.rob.rd.mat;
                        ncad.Parts.Add(part);
                    }
                }

                if (ncad.Parts.Count > 0)
                {
                    // The file name joins the path, the subfolder and the material key as
                    // path\subfolder_key.ncad.
                    string fileName = pMtc.path + "\\" + pMtc.SubFolder + "_" + mat.Key + ".ncad";
                    ncad.Save(fileName);
                }
            }
        }

        /// <summary>
        /// Appends a W#1028 circular-cut block to pSide1 with centre, radius dia / 2 and negated
        /// depth at one decimal, plus the tool key. The #8526 value is 1.5 times the tool radius: a
        /// tool diameter of 10 gives 7.5.
        /// </summary>
        private void AddCircularCutting(double xm, double ym, double dia, double dep, Router tool)
        {
            string parameters =
            "W#1028{ " +
                "::WT2 " +
                "WS=" + cnt++ + " " +
                "#8098=cerchio.tmcr " +
                "#6=1 " +
                "#8015=0 " +
                "#8020=" + xm.FormatUni(1) + " " +
                "#8021=" + ym.FormatUni(1) + " " +
                "#8101=0 " +
                "#8103=0 " +
                "#8104=0 " +
                "#8100=0 " +
                "#8505=2 " +
                "#8509=" + (dia / 2).FormatUni(1) + " " +
                "#8510=0 " +
                "#8512=0 " +
                "#8514=" + (-dep).FormatUni(1) + " " +
                "#8515=100 " +
                "#8516=0 " +
                "#8520=1 " +
                "#8521=1 " +
                "#8522=" + tool.Key + " " +
                "#8524=1 " +
                "#8525=1 " +
                "#8526=" + ((tool.Dia / 2) * 1.5).FormatUni(1) + " " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends a W#1035 circular-pocket block to pSide1 with centre, negated depth, tool key
        /// and radius dia / 2 at one decimal; all other fields are fixed.
        /// </summary>
        private void AddCircularPocket(double xm, double ym, double dia, double dep, Router tool)
        {
            string parameters =
            "W#1035{ " +
                "::WT2 " +
                "WS=" + cnt++ + " " +
                "#8098=cerchio.tmcr " +
                "#6=1 " +
                "#8015=0 " +
                "#8020=" + xm.FormatUni(1) + " " +
                "#8021=" + ym.FormatUni(1) + " " +
                "#8101=0 " +
                "#8103=0 " +
                "#8104=0 " +
                "#8140=1 " +
                "#8149=1 " +
                "#8141=0 " +
                "#8142=1 " +
                "#8143=80 " +
                "#8144=" + (-dep).FormatUni(1) + " " +
                "#8148=0 " +
                "#8131=89 " +
                "#8150=1 " +
                "#8151=1 " +
                "#8152=0 " +
                "#8153=" + tool.Key + " " +
                "#8154=100 " +
                "#8174=0 " +
                "#8175=0 " +
                "#8509=" + (dia / 2).FormatUni(1) + " " +
                "#8510=0 " +
                "#8512=0 " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends a W#1030 rectangular-pocket block to pSide1 with centre, length, width and
        /// corner radius at one decimal, the angle at four decimals, and the depth negated, so 19
        /// is written as -19.
        /// </summary>
        private void AddRectangularPocket(double xm, double ym, double len, double wid, double rad, double dep, double ang, Router tool)
        {
            string parameters =
            "W#1030{ " +
                "::WT2 " +
                "WS=" + cnt++ + " " +
                "#8098=rect.tmcr " +
                "#6=1 " +
                "#8015=0 " +
                "#8020=" + xm.FormatUni(1) + " " +
                "#8021=" + ym.FormatUni(1) + " " +
                "#8101=0 " +
                "#8044=" + ang.FormatUni(4) + " " +
                "#8103=0 " +
                "#8104=0 " +
                "#8140=1 " +
                "#8149=1 " +
                "#8141=0 " +
                "#8142=1 " +
                "#8143=80 " +
                "#8144=" + (-dep).FormatUni(1) + " " +
                "#8148=0 " +
                "#8131=89 " +
                "#8150=1 " +
                "#8151=1 " +
                "#8152=0 " +
                "#8153=" + tool.Key + " " +
                "#8154=100 " +
                "#8174=0 " +
                "#8175=0 " +
                "#8509=" + len.FormatUni(1) + " " +
                "#8510=" + wid.FormatUni(1) + " " +
                "#8511=" + rad.FormatUni(1) + " " +
                "#8512=0 " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends the W#89 block that opens a contour path on pSide1: x1 and y1 at three decimals,
        /// depth -(deb - z1) at one, the contour's tool key and its Corr value cast to int. The
        /// line and arc blocks that follow start from this point.
        /// </summary>
        private void WriteStartPoint(MtcKonturaData pData, MtcKontura kontura)
        {
            string parameters =
                "W#89{ ::WTs " +
                "WS=" + cnt++ + " " +
                "#8015=" + 0 + " " +
                "#1=" + pData.x1.FormatUni(3) + " " +
                "#2=" + pData.y1.FormatUni(3) + " " +
                "#3=" + (-(pMtc.deb - pData.z1)).FormatUni(1) + " " +
                "#52=" + 0 + " " +
                "#54=" + 0 + " " +
                "#201=" + 1 + " " +
                "#203=" + 1 + " " +
                "#204=" + 1 + " " +
                "#205=" + kontura.Tool.Key + " " +
                "#1001=" + 100 + " " +
                "#8101=" + 0 + " " +
                "#8096=" + 0 + " " +
                "#8095=" + 0 + " " +
                "#8094=" + 0 + " " +
                "#50=" + 0 + " " +
                "#37=" + 0 + " " +
                "#40=" + (int)kontura.Corr + " " +
                "#39=" + 0 + " " +
                "#46=" + 0 + " " +
                "#8135=" + 0 + " " +
                "#8136=" + 0 + " " +
                "#38=" + 0 + " " +
                "#8180=" + 0 + " " +
                "#8181=" + 0 + " " +
                "#8128=" + 1 + " " +
                "#8185=" + 0 + " " +
                "#8186=" + 0 + " " +
                "#8129=" + 1 + " " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends a W#2201 line segment to pSide1 ending at x, y, without a WS number. When
        /// allSameZ is true the Z field is omitted and depth comes from the preceding start point.
        /// </summary>
        private void AddLine(double x, double y, double z, bool allSameZ)
        {
            string parameters =
            "W#2201{ " +
                "::WTl " +
                "#8015=" + 0 + " " +
                "#1=" + x.FormatUni(1) + " " +
                "#2=" + y.FormatUni(1) + " " +
                (allSameZ == true ? "" : "#3=" + z.FormatUni(1) + " ") +
                "#42=" + 0 + " " + 
                "#49=" + 0 + " " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends a W#2111 arc segment ending at x, y with radius r, where dir and size are the
        /// code and sign strings from GetArcModus. Like AddLine it takes no WS number and omits Z
        /// when allSameZ is true.
        /// </summary>
        private void AddArc(double x, double y, double z, double r, string dir, string size, bool allSameZ)
        {
            string parameters =
            "W#2111{ " +
                "::WTa " +
                "#8015=" + 0 + " " +
                "#1=" + x.FormatUni(1) + " " +
                "#2=" + y.FormatUni(1) + " " +
                (allSameZ == true ? "" : "#3=" + z.FormatUni(1) + " ") +  
                "#34=" + dir + " " +
                "#8017=" + r.FormatUni(1) + " " +
                "#8050=" + size + " " + 
                "#42=" + 0 + " " +
                "#49=" + 0 + " " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends a W#1050 saw cut along X on pSide1 from x1 to x2 at y, with depth negated and
        /// the saw's Tool value. Width is written only when it exceeds the saw thickness: wid 4
        /// with Thk 3.2 writes 4, wid 3 leaves the field empty.
        /// </summary>
        private void AddSawX(double x1, double x2, double y, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            string parameters =
            "W#1050{ " +
                "::WT2 WS=" + cnt++ + " " +
                "#8098=lame.tmcr " +
                "#6=1 " +
                "#8020=" + x1.FormatUni(1) + " " +
                "#8021=" + y.FormatUni(1) + " " +
                "#8022=" + (-dep).FormatUni(1) + " " +
                "#8503=" + (wid > tool.Thk ? wid.FormatUni(1) : "") + " " +
                "#8505=0 " +
                "#8509=0 " +
                "#8514=1 " +
                "#8515=1 " +
                "#8516=" + tool.Tool + " " +
                "#8517=" + x2.FormatUni(1) + " " +
                "#8525=" + (int)corr + " " +
                "#8526=0 " +
                "#8527=0 " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Counterpart of AddSawX along Y as a W#1051 block at x from y1 to y2, with the same width
        /// rule and the correction cast to int.
        /// </summary>
        private void AddSawY(double x, double y1, double y2, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            string parameters =
            "W#1051{ " +
                "::WT2 WS=" + cnt++ + " " +
                "#8098=lame.tmcr " +
                "#6=1 " +
                "#8022=" + (-dep).FormatUni(1) + " " +
                "#8503=" + (wid > tool.Thk ? wid.FormatUni(1) : "") + " " +
                "#8509=1 " +
                "#8510=" + x.FormatUni(1) + " " +
                "#8511=" + y1.FormatUni(1) + " " +
                "#8514=1 " +
                "#8515=1 " +
                "#8516=" + tool.Tool + " " +
                "#8518=" + y2.FormatUni(1) + " " +
                "#8525=" + (int)corr + " " +
                "#8526=0 " +
                "#8527=0 " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Two-point saw cut as a W#1052 block with the same width rule and negated depth; the word
        /// subang is written literally as a field value.
        /// </summary>
        private void AddSawXY(double x1, double y1, double x2, double y2, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            string parameters =
            "W#1052{ " +
            "::WT2 " +
                "WS=" + cnt++ + " " +
                "#8098=lame.tmcr " +
                "#6=1 " +
                "#8503=" + (wid > tool.Thk ? wid.FormatUni(1) : "") + " " +
                "#8504=subang " +
                "#8508=0 " +
                "#8509=2 " +
                "#8510=" + x1.FormatUni(1) + " " +
                "#8511=" + y1.FormatUni(1) + " " +
                "#8512=" + (-dep).FormatUni(1) + " " +
                "#8514=1 " +
                "#8515=1 " +
                "#8516=" + tool.Tool + " " +
                "#8517=" + x2.FormatUni(1) + " " +
                "#8518=" + y2.FormatUni(1) + " " +
                "#8525=" + (int)corr + " " +
                "#8526=0 " +
                "#8527=0 " +
                "#8531=0 " +
                "#8532=0 " +
                "#8533=1 " +
                "#8535=0 " +
            "}W";

            pSide1.Add(parameters);
        }

        /// <summary>
        /// Appends a W#1002 row of holes along X to the given list. Depth is written by putting a
        /// minus sign before the formatted value. A dx of 0 is written as a step of 1 and a count
        /// below 1 as 1, so rep 0 with dx 0 gives one hole and step 1. The through flag comes from
        /// GetVerModus.
        /// </summary>
        private void HoleRepeatX(MtcHole hole, List<string> list)
        {
            string parameters =
                "W#1002{ " +
                "::WT2 " +
                "WS" + cnt++ + " " +
                "#8098=repeatx.tmcr " +
                "#6=2 " +
                "#8020=" + hole.xm.FormatUni(1) + " " +
                "#8021=" + hole.ym.FormatUni(1) + " " +
                "#8022=-" + hole.dep.FormatUni(1) + " " +
                "#8512=" + (hole.dx == 0 ? "1" : hole.dx.FormatUni(1)) + " " +
                "#8515=" + GetVerModus(hole.ver_modus) + " " +
                "#8516=" + hole.dia.FormatUni(1) + " " +
                "#8517=" + ((hole.rep < 1) ? 1 : hole.rep) + " " +
                "#8526=" + 1 + " " +
                "#8528=" + 0 + " " +
            "}W";
            list.Add(parameters);
        }

        /// <summary>
        /// Counterpart of HoleRepeatX along Y as a W#1004 block, using dy as the step with the same
        /// zero-step and minimum-count rules.
        /// </summary>
        private void HoleRepeatY(MtcHole hole, List<string> list)
        {
            string parameters =
                "W#1004{ " +
                "::WT2 " +
                "WS" + cnt++ + " " +
                "#8098=repeaty.tmcr " +
                "#6=2 " +
                "#8021=" + hole.ym.FormatUni(1) + " " +
                "#8020=" + hole.xm.FormatUni(1) + " " +
                "#8022=-" + hole.dep.FormatUni(1) + " " +
                "#8512=" + (hole.dy == 0 ? "1" : hole.dy.FormatUni(1)) + " " +
                "#8515=" + GetVerModus(hole.ver_modus) + " " +
                "#8516=" + hole.dia.FormatUni(1) + " " +
                "#8517=" + ((hole.rep < 1) ? 1 : hole.rep) + " " +
                "#8525=" + 1 + " " +
                "#8526=" + 1 + " " +
                "#8528=" + 0 + " " +
            "}W";
            list.Add(parameters);
        }

        /// <summary>
        /// Appends a single W#81 hole. With a null or empty tool the block carries #1001 with the
        /// through flag from GetVerModus; otherwise it carries #205 with the tool text instead.
        /// WriteHoles always passes an empty tool.
        /// </summary>
        private void AddHole(MtcHole hole, List<string> list, string tool)
        {
            string parameters =
            "W#81{ " +
                "::WTp " +
                "WS=" + cnt++ + " " +
                "#8015=" + 0 + " " +
                "#1=" + hole.xm.FormatUni(1) + " " +
                "#2=" + hole.ym.FormatUni(1) + " " +
                "#3=-" + hole.dep.FormatUni(1) + " " +
                "#1002=" + hole.dia.FormatUni(1) + " " +
                "#201=1 " +
                "#203=1 " +
                "#204=0 " +
                (string.IsNullOrEmpty(tool) == true ? "#1001=" + GetVerModus(hole.ver_modus) + " "  : "#205=" + tool + " ") +
            "}W";
            list.Add(parameters);
        }

        /// <summary>
        /// Values cast to int for LeadInOut.Type; only None is used here, to switch off the
        /// lead-out of open-pocket corrections.
        /// </summary>
        private enum LeadInOutTypes
        {
            None = 0,
            Line = 1,
            ArcLeft = 1,
            ArcRight = 2,
            Arc3D = 3,
        }
    }
}
