/*
 * Turns the machining data held in an Mtc object (contours, holes, saw cuts, sub-programs and
 * lamellos) into text program files of lines ending in ".tcn". SaveCode clears the seven string
 * lists and resets the shared WS counter. It then runs the Write… passes, which build one line per
 * operation into per-face lists, removing each item they write from the Mtc lists. Only after that
 * does WriteHeader run, because the SIDE= entry depends on which face lists were filled. WriteCode
 * calls SaveCode once, and for a double-sided part turns (and optionally mirrors) the Mtc and
 * calls it again for a second file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VelraLin;
using System.Windows.Forms;
using AlsaZo;

namespace Cnc3D
{
    /// <summary>
    /// Emitter for one Mtc. Its lists and counter are reused by each SaveCode call, so one instance
    /// can write both files of a double-sided part.
    /// </summary>
    public class TpaAlbatros1
    {
        /// <summary>
        /// Line break embedded inside the multi-line header string; File.WriteAllLines adds its own
        /// break after each list entry.
        /// </summary>
        private const string EOL = "\r\n";
        private const string SEP = " ";
        /// <summary>
        /// Source of all machining data; the Write… passes read from and delete items out of its
        /// lists, so the object is consumed as code is generated.
        /// </summary>
        Mtc pMtc;
        /// <summary>
        /// Running WS number given to each operation line, shared across all faces; SaveCode resets
        /// it to 1 for every file.
        /// </summary>
        int cnt;

        /// <summary>
        /// pCode is the final line list written to disk; pSide1..pSide6 collect operation lines per
        /// face and are copied into the SIDE#1..SIDE#6 blocks in that order.
        /// </summary>
        List<string>
            pCode,
            pSide1,
            pSide2,
            pSide3,
            pSide4,
            pSide5,
            pSide6;

        CncSettingsTpaAlbatros1 cncSettings;
        private string file_name;

        /// <summary>
        /// CncSettings must actually be a CncSettingsTpaAlbatros1: the as cast yields null
        /// otherwise, and that null is dereferenced right after.
        /// </summary>
        public TpaAlbatros1(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsTpaAlbatros1;

            pCode = new List<string>();
            pSide1 = new List<string>();
            pSide2 = new List<string>();
            pSide3 = new List<string>();
            pSide4 = new List<string>();
            pSide5 = new List<string>();
            pSide6 = new List<string>();

            // Turns AutoMitter off on the shared settings object when the CncProcessor5ax module
            // is not registered, so the change is visible to any other user of those settings.
            if (cncSettings.AutoMitter)
            {
                if (!MelbeMex.Global.CopyProtection.IsRegistered(MelbeMex.CopyProtectionModules.CncProcessor5ax, 0, false))
                    cncSettings.AutoMitter = false;
            }
        }


        /// <summary>
        /// Builds the header as two pCode entries: one identification line, then one string whose
        /// embedded CRLFs make the remaining header lines. The last line has no EOL because
        /// WriteAllLines appends one. It must run after the face lists are filled, since SIDE=
        /// lists only non-empty faces; for example, with lines in pSide1 and pSide4 it becomes
        /// "SIDE=1;4;".
        /// </summary>
        private void WriteHeader()
        {
            string s = "";
            string sides = "";

            if (pSide1.Count > 0)
                sides += "1;";
            if (pSide2.Count > 0)
                sides += "2;";
            if (pSide3.Count > 0)
                sides += "3;";
            if (pSide4.Count > 0)
                sides += "4;";
            if (pSide5.Count > 0)
                sides += "5;";
            if (pSide6.Count > 0)
                sides += "6;";

            // When no Version is configured, both Version and Header get fixed defaults, written
            // back into the settings object so later files reuse them.
            if (string.IsNullOrEmpty(cncSettings.Version))
            {
                cncSettings.Version = "01.00:196";
                cncSettings.Header = "r0w0h0";
            }

            pCode.Add("TPA\\ALBATROS\\EDICAD\\"
                   + cncSettings.Version
                   + ":"
                   + cncSettings.Header);

            s += "::SIDE=" + sides + EOL;
            // Part dimensions come from pMtc.dol, pMtc.sir and pMtc.deb, in that order as DL, DH
            // and DS.
            s += "::UNm DL=" + pMtc.dol.FormatUni(1)
               + " DH=" + pMtc.sir.FormatUni(1)
               + " DS=" + pMtc.deb.FormatUni(1)
               + EOL;
            s += "OFFS{\r\n";
            // Each offset is written twice, separated by "|". For example, premikX 10, nadmera_L 2
            // and auto_nadmera_L 1 give 13 on both sides of the bar for #0; #1 uses premikY with
            // the Z allowances the same way.
            s += "#0=" + (pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L).FormatUni() + "|"
               + (pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L).FormatUni() + EOL;
            s += "#1=" + (pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z).FormatUni() + "|"
               + (pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z).FormatUni() + EOL;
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
            s += "OPTI{\r\n";
            s += ":: OPTMIN=%;0 OPTTOOL=%;0 SEQSIDE=1;3;4;5;6 OPTX=%;0 OPTY=%;0 OPT7=%;0 LSTCOD= LTOOLFR=%;0 LTOOLPN=%;0 OPTSEQES=%;0\r\n";
            s += "}OPTI\r\n";
            s += "LINK{\r\n";
            s += "}LINK\r\n";
            s += "PREV{\r\n";
            s += "}PREV";

            pCode.Add(s);
        }

        /// <summary>
        /// Writes the "S" commands from pMtc.cnc_data whose Place matches the given place, ignoring
        /// case, as sub-program calls on the top face. Nothing is written without cnc_data or on
        /// the second side of a double-sided part.
        /// </summary>
        private void AddSubPrograms(string place)
        {
            if (pMtc.cnc_data == null) return;
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2) return;

            string name, xm, ym, zm;

            foreach (MelbeMex.EinfoCncSetting eset in pMtc.cnc_data)
            {
                if (eset.Command == "S" && place.ToUpper() == eset.Place.ToUpper())
                {
                    // Parameters must split on single spaces into exactly four tokens, read in the
                    // order name, X, Y, Z; each token's value is taken after '=' by Parse. Any
                    // other token count, for example from a double space or a fifth field, only
                    // shows a message and skips that entry.
                    string[] data = eset.Parameters.Split(' ');
                    if (data.Length == 4)
                    {
                        name = data[0].Parse('=', 1, "");
                        xm = data[1].Parse('=', 1, "");
                        ym = data[2].Parse('=', 1, "");
                        zm = data[3].Parse('=', 1, "");
                        SubProgramData(xm, ym, zm, name, "", HorDirs.None);
                    }
                    else
                    {
                        MessageBox.Show("Wrong subprogram syntax!");
                    }
                }
            }
        }


        /// <summary>
        /// Maps Penetrated to "1", Countersink to "2" and every other mode to "0".
        /// </summary>
        string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
                return "1";
            else if (modus == VerModes.Countersink)
                return "2";
            return "0";
        }

        /// <summary>
        /// Writes every hole whose dir.z is not 1 and then deletes it. Holes with dir.z equal to 1
        /// are neither written nor removed. DeleteHole receives i by reference, so it can adjust
        /// the loop index after removal.
        /// </summary>
        void WriteHoles()
        {
            string cmd = "";

            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                MtcHole hole = pMtc.pListHoles[i];

                if (hole.dir.z != 1)
                {
                    if (hole.type == MtcHoleTypes.Vertical)
                    {
                        // Vertical holes go to the top face with a tool number from the drill
                        // table. A row along Y (dy set, dx zero) uses HOLEY; a row along X or a
                        // diagonal row uses HOLEX.
                        cmd = cncSettings.Drills.GetToolNr(hole);
                        if ((hole.dy == 0.0) && (hole.dx != 0.0)) // vzporedno z X osjo
                            HoleRepeatX(hole, pSide1, cmd);
                        else if ((hole.dy != 0.0) && (hole.dx == 0.0)) // vzporedno z Y osjo
                            HoleRepeatY(hole, pSide1, cmd);
                        else // poljubno
                            HoleRepeatX(hole, pSide1, cmd);
                    }
                    else if (hole.type == MtcHoleTypes.Horizontal)
                    {
                        // Horizontal holes are remapped in place into face coordinates before
                        // writing. On the X faces the hole's Y becomes the face X, Z becomes the
                        // face Y, and dy becomes the repeat step. On the Y faces only Z moves into
                        // Y. No tool number is passed, so no T word is written.
                        if (hole.hor_dir == HorDirs.XP)
                        {
                            hole.xm = hole.ym;
                            hole.ym = hole.zm;
                            hole.dx = hole.dy;
                            HoleRepeatX(hole, pSide6, "");
                        }
                        else if (hole.hor_dir == HorDirs.XM)
                        {
                            hole.xm = hole.ym;
                            hole.ym = hole.zm;
                            hole.dx = hole.dy;
                            HoleRepeatX(hole, pSide4, "");
                        }
                        else if (hole.hor_dir == HorDirs.YP)
                        {
                            hole.ym = hole.zm;
                            HoleRepeatX(hole, pSide3, "");
                        }
                        else if (hole.hor_dir == HorDirs.YM)
                        {
                            hole.ym = hole.zm;
                            HoleRepeatX(hole, pSide5, "");

                        }
                    }
                    // Reached for every hole with dir.z not 1, including a horizontal hole with no
                    // matching hor_dir, which is deleted without any output.
                    pMtc.DeleteHole(ref i);
                }
            }
        }

        /// <summary>
        /// Pair of flag strings for an arc: sign is written as AR (large arc) and code as EW
        /// (direction).
        /// </summary>
        struct ArcModus
        {
            public string sign;
            public string code;
        }

        /// <summary>
        /// sign is "1" for a large arc, otherwise "0"; code is "1" for counter-clockwise, otherwise
        /// "0".
        /// </summary>
        void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
            modus.sign = (pData.ArcLarge) ? "1" : "0";
            modus.code = (pData.ArcDir == ArcDirs.CCW) ? "1" : "0";
        }

        /// <summary>
        /// Integer values 0..3 match the raw LeadIn/LeadOut Type numbers used elsewhere: 1 Line, 2
        /// Arc, 3 Arc3D.
        /// </summary>
        private enum LeadInOutTypes
        {
            None,
            Line,
            Arc,
            Arc3D
        }

        /// <summary>
        /// Adjusts a contour in place before output: reorders and splits items, sets lead-in type,
        /// radius and angle, sets depth, or converts its shape or type. Lead-in radii scaled by
        /// tool diameter treat the setting as a percentage of the tool radius; for example, 50 with
        /// a 10 mm tool gives 50*10/200 = 2.5.
        /// </summary>
        void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    // Cut-outs larger in absolute area than MaximalCuttingAreaToClean stay cuts. A
                    // non-circle starts at its largest item, which is split, and gets an Arc3D
                    // lead-in, cutting depth and optional bridges. A large circle is left
                    // unchanged.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        if (pKontura.FormType == KonturaFormTypes.Circle) break;
                        pKontura.LeadIn.Type = 3;
                        pKontura.LeadIn.ArcRadius = (cncSettings.CuttingArcRad * pKontura.Tool.Dia) / 200.0;
                        pKontura.LeadIn.ArcAngle = cncSettings.CuttingArcAngle;
                        pKontura.SetAllZ(-cncSettings.CuttingDep);
                        if (cncSettings.CuttingAddBridges)
                        {
                            pKontura.AddBridges(false);
                        }
                    }
                    else
                    {
                        // Small cut-outs: a circle no wider than twice the tool diameter stays a
                        // cut, anything else becomes a rectangular pocket. A negative CuttingDep
                        // falls back to Z -2.0; otherwise CuttingDep 5 gives Z -5.
                        if (pKontura.FormType == KonturaFormTypes.Circle
                            && (pKontura[0].Dia <= (2.0 * pKontura.Tool.Dia)))
                        {
                            pKontura.SetAllZ((cncSettings.CuttingDep < 0.0) ? -2.0 : -cncSettings.CuttingDep);
                        }
                        else
                        {
                            pKontura.Type = KonturaTypes.POCKET;
                            pKontura.SetAllZ((cncSettings.CuttingDep < 0.0) ? -2.0 : -cncSettings.CuttingDep);
                            pKontura.ConvertToRectangleWithRadius();
                        }
                    }
                    break;
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    pKontura.ConvertToRectangleWithRadius();
                    break;
                case KonturaTypes.FORMAT:
                    // Formatting contours get an Arc lead-in sized as a percentage of the tool
                    // radius and are set to FormattingDep.
                    pKontura.LeadIn.Type = 2;
                    pKontura.LeadIn.ArcRadius = (cncSettings.FormattingArcRad * pKontura.Tool.Dia) / 200.0;
                    pKontura.LeadIn.ArcAngle = cncSettings.FormattingArcAngle;
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                case KonturaTypes.FORMAT_CORRECTION:
                    // Correction contours get a Line lead-in; only the radius is set, the angle is
                    // left as it was.
                    pKontura.LeadIn.Type = 1;
                    pKontura.LeadIn.ArcRadius = (cncSettings.FormOpenArcRad * pKontura.Tool.Dia) / 200.0;
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                case KonturaTypes.OpenPocketCorrection:
                case KonturaTypes.OpenPocketContour:
                case KonturaTypes.BRAZDA:
                    break;
                // The BRAZDA3 and BRAZDA4 lead-in radii are used directly from the settings,
                // without the tool-diameter scaling applied above.
                case KonturaTypes.BRAZDA3:
                    pKontura.LeadIn.Type = 2;
                    pKontura.LeadIn.ArcAngle = cncSettings.FormOpenArcAngle;
                    pKontura.LeadIn.ArcRadius = cncSettings.FormOpenArcRad;
                    break;
                case KonturaTypes.BRAZDA4:
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    pKontura.LeadIn.Type = 2;
                    pKontura.LeadIn.ArcAngle = cncSettings.FormattingArcAngle;
                    pKontura.LeadIn.ArcRadius = cncSettings.FormattingArcRad;
                    break;
                case KonturaTypes.UTOR:
                    // Only closed slots with more than one item are split at their largest item
                    // and given an Arc3D lead-in.
                    if ((pKontura.Count > 1) && pKontura.IsClosed())
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                        pKontura.LeadIn.Type = 3;
                    }
                    break;
                case KonturaTypes.SIDE_NUT:
                    break;
            }
        }

        /// <summary>
        /// Writes and deletes every contour not on the bottom face. Circles and rectangular pockets
        /// go through the Add… pocket helpers, holes write only a start point, and other contours
        /// write a SETUP line followed by one L01 or A11 line per item, all on the top face.
        /// Machine Z is -(deb - z); for example, deb 18 and z 10 give -8.
        /// </summary>
        void WriteKontura()
        {
            for (int k = 0; k < pMtc.pListKontura.Count; k++)
            {
                MtcKontura kontura = pMtc.pListKontura[k];
                // Contours on the bottom side are skipped and also not deleted.
                if (kontura.Side == Sides.BOT) continue;

                ProcessKontura(kontura);

                // Evaluated after ProcessKontura, which may have set a uniform depth. When every
                // item shares one Z, the line and arc words omit Z and only the start point
                // carries it.
                bool allSameZ = kontura.IsAllSameZ();

                for (int i = 0; i < kontura.Count; i++)
                {
                    MtcKonturaData data = kontura[i];
                    if (kontura.FormType == KonturaFormTypes.Circle)
                    {
                        if (kontura.Type == KonturaTypes.IZREZ)
                        {
                            AddCircularCutting(data.PntCenter.x, data.PntCenter.y, data.Dia, pMtc.deb - data.z1,
                                kontura.Tool);
                        }
                        else
                        {
                            AddCircularPocket(data.PntCenter.x, data.PntCenter.y, data.Dia, pMtc.deb - data.z1,
                                kontura.Tool);
                        }
                    }
                    else if ((kontura.FormType == KonturaFormTypes.Rectangle) &&
                            (kontura.Type == KonturaTypes.POCKET))
                    {
                        AddRectangularPocket(
                            data.PntCenter.x, data.PntCenter.y,
                            kontura.Pocket.Len, kontura.Pocket.Wid, data.r,
                            pMtc.deb - data.z1, kontura.Pocket.AngC,
                            kontura.Tool);
                    }
                    else if (kontura.IsHole())
                    {
                        WriteStartPoint(data, kontura);
                    }
                    else
                    {
                        // A two-step contour is duplicated. The copy, with no steps, runs at the
                        // original depth of the first item and is inserted after index k, while this
                        // contour is set to FirstDep.
                        if (i == 0 && kontura.NoSteps == 2)
                        {
                            MtcKontura kont2 = new MtcKontura();
                            kont2.CopyData(kontura);
                            kont2.NoSteps = 0;
                            kont2.SetAllZ(kontura[0].z1);
                            kontura.SetAllZ(kontura.FirstDep);
                            pMtc.pListKontura.Insert(k + 1, kont2);
                        }

                        // Only the first item writes the SETUP line; later items continue from the
                        // previous end point.
                        if (i == 0) WriteStartPoint(data, kontura);

                        if (data.type == MegaType.LINE)
                        {
                            AddLine(data.x2, data.y2, -(pMtc.deb - data.z2), allSameZ);
                        }
                        else if (data.type == MegaType.ARC)
                        {
                            ArcModus modus;
                            // GetArcModus fills the flags, which AddArc receives as code for EW
                            // and sign for AR.
                            GetArcModus(data, out modus);
                            AddArc(data.x2, data.y2, -(pMtc.deb - data.z2), data.r, modus.code, modus.sign, allSameZ);
                        }
                    }
                }
                // DeleteKontura receives k by reference, so it can adjust the loop index after
                // removal.
                pMtc.DeleteKontura(ref k);
            }
        }

        /// <summary>
        /// Writes saw cuts only when AutoNutFalz is enabled. Bottom-face cuts are skipped and kept;
        /// others are written and deleted.
        /// </summary>
        void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz) return;

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                MtcZaga zaga = pMtc.pListNut[i];
                if (zaga.Side == Sides.BOT) continue;

                Saw saw = zaga.GetSawTool(pMtc.CncSettings);
                // Start and end are adjusted for the saw diameter, then the cut is split into
                // passes by blade thickness. A pass with equal start and end Y becomes BLADEX; any
                // other pass becomes BLADEXY with angle 0.
                zaga.ProcessStartEnd(saw.Dia);

                foreach (MtcZaga item in zaga.MultiplyZaga(saw.Thk))
                {
                    if (item.ys == item.ye)
                    {
                        AddBladeX(item.xs, item.xe, item.ye, item.Dep, item.Corr, saw);
                    }
                    else
                    {
                        AddBladeXY(item.xs, item.ys, item.xe, item.ye, item.Dep, item.Corr, saw, 0.0);
                    }
                }

                // A closed groove can add a pocket contour to pListKontura. Since SaveCode has
                // already run WriteKontura, it is called again here so the new contour is written
                // and removed.
                if (zaga.AddClosedNutPocket(pMtc.pListKontura, false))
                {
                    WriteKontura();
                }
                pMtc.DeleteNut(ref i);
            }
        }

        /// <summary>
        /// Appends one sub-program call line, naming name + ".tcn", to the face list chosen by
        /// hor_dir; no match falls back to the top face. The #6 value written equals the SIDE#
        /// number of that face. X faces take Y and Z coordinates, Y faces take X and Z, and the top
        /// face takes all three.
        /// </summary>
        private void SubProgramData(string x, string y, string z,
            string name, string param, HorDirs hor_dir)
        {
            List<string> side;

            if (hor_dir == HorDirs.XP)
                side = pSide6;
            else if (hor_dir == HorDirs.XM)
                side = pSide4;
            else if (hor_dir == HorDirs.YP)
                side = pSide3;
            else if (hor_dir == HorDirs.YM)
                side = pSide5;
            else
                side = pSide1;

            if (hor_dir == HorDirs.XP)
            {
                side.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098="
                + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + y
                + " #8021=" + z
                + " #8132=0 #6=6 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else if (hor_dir == HorDirs.XM)
            {
                side.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098="
                + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + y
                + " #8021=" + z
                + " #8132=0 #6=4 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else if (hor_dir == HorDirs.YP)
            {
                side.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098="
                + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x
                + " #8021=" + z
                + " #8132=0 #6=3 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else if (hor_dir == HorDirs.YM)
            {
                side.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098="
                + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x
                + " #8021=" + z
                + " #8132=0 #6=5 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else
            {
                side.Add("W#2010{ ::WT2 WS=" + (cnt++) + " #8060=0 #8098="
                + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x
                + " #8021=" + y
                + " #8022=" + z
                + " #8132=0 #6=1 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
        }

        /// <summary>
        /// Writes a call for each sub-program entry whose dir.z is not 1 and deletes it; others
        /// stay in the list. Vertical entries always pass Z as 0 and go to the top face; horizontal
        /// ones go to the face given by hor_dir.
        /// </summary>
        private void WriteSubPrograms()
        {
            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
            {
                MtcHole hole = pMtc.pListSubPrograms[i];
                if (hole.dir.z != 1)
                {
                    if (hole.type == MtcHoleTypes.Vertical)
                    {
                        SubProgramData(
                            hole.xm.FormatUni(),
                            hole.ym.FormatUni(),
                            0.0.FormatUni(),
                            hole.sub_program, "", HorDirs.None);
                    }
                    else if (hole.type == MtcHoleTypes.Horizontal)
                    {
                        SubProgramData(
                            hole.xm.FormatUni(),
                            hole.ym.FormatUni(),
                            hole.zm.FormatUni(),
                            hole.sub_program, "", hole.hor_dir);
                    }
                    pMtc.DeleteSubProgram(ref i);
                }
            }
        }

        /// <summary>
        /// Writes lamello connectors as top-face sub-program calls. Entries with AngA -90 are kept
        /// untouched. Every other entry is deleted, even when its angles match no branch and
        /// nothing is written.
        /// </summary>
        private void WriteLamellos()
        {
            for (int i = 0; i < pMtc.pListLamellos.Count; i++)
            {
                MtcLamello lam = pMtc.pListLamellos[i];

                if (lam.AngA != -90)
                {
                    string x = lam.xm.FormatUni();
                    string y = lam.ym.FormatUni();
                    string z = lam.zm.FormatUni();

                    // With AngA 90, AngC 0 or 180 selects the horizontal face macro and any other
                    // AngC selects the vertical one; Z is passed empty.
                    if (Math.Abs(lam.AngA) == 90)
                    {
                        double angC = lam.AngC;

                        if (angC == 0 || angC == 180)
                        {
                            SubProgramData(x, y, "", "tenso\\tenso_p14_flächenbearbeitung_horizontal", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData(x, y, "", "tenso\\tenso_p14_flächenbearbeitung_vertikal", "", HorDirs.None);
                        }
                    }
                    else if (lam.AngA == 0)
                    {
                        double angC = lam.AngC;

                        // With AngA 0, AngC selects the edge (0, 180, 90, 270). A depth of exactly
                        // 5.1 selects the cabineo macro with X and Y; any other depth selects the
                        // tenso edge macro with only Y for 0/180 or only X for 90/270.
                        if (angC == 0)
                        {
                            if (lam.dep == 5.1)
                            {
                                SubProgramData(x, y, "", "cabineo\\cabineo_links", "", HorDirs.None);
                            }
                            else
                            {
                                SubProgramData("", y, "", "tenso\\tenso_p14_kantenbearbeitung_links", "", HorDirs.None);
                            }
                        }
                        else if (angC == 180)
                        {
                            if (lam.dep == 5.1)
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
                            if (lam.dep == 5.1)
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
                            if (lam.dep == 5.1)
                            {
                                SubProgramData(x, y, "", "cabineo\\cabineo_oben", "", HorDirs.None);
                            }
                            else
                            {
                                SubProgramData(x, "", "", "tenso\\tenso_p14_kantenbearbeitung_oben", "", HorDirs.None);
                            }
                        }
                    }
                    pMtc.DeleteLamello(ref i);
                }
            }
        }

        /// <summary>
        /// Order matters: the Write… passes fill the face lists first, then the header reads them,
        /// then the six SIDE blocks are appended in face order 1..6. Write errors are not thrown
        /// but shown as a message.
        /// </summary>
        void SaveCode(string file_name)
        {
            // Restarting at 1 gives each file its own WS numbering and discards lines left from a
            // previous call.
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
            pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();
            WriteKontura();
            WriteHoles();	// hole
            WriteZaga();	// zagozi

            WriteHeader();

            pCode.Add("SIDE#1{");
            pCode.Add("$=Top Face");
            pCode.AddRange(pSide1);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#2{");
            pCode.Add("$=Bottom Face");
            pCode.AddRange(pSide2);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#3{");
            pCode.Add("$=Front Face");
            pCode.AddRange(pSide3);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#4{");
            pCode.Add("$=Right Face");
            pCode.AddRange(pSide4);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#5{");
            pCode.Add("$=Back Face");
            pCode.AddRange(pSide5);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#6{");
            pCode.Add("$=Left Face");
            pCode.AddRange(pSide6);
            pCode.Add("}SIDE");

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
        /// The first file is always written. For a double-sided part the Mtc is turned, its
        /// allowances reset and, when configured, mirrored with a new field value before the second
        /// file is written. Both calls share this instance's lists and counter.
        /// </summary>
        public void WriteCode()
        {
            string ext = ".tcn";

            file_name = pMtc.GetFullCncFileName(1, ext);
            SaveCode(file_name);

            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();

                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.@field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, ext);
                SaveCode(file_name);
            }
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        void AddCircularCutting(double xm, double ym, double rad, double dep, Router tool)
        {
        }

        void AddCircularPocket(double xm, double ym, double rad, double dep, Router tool)
        {
        }

        void AddRectangularPocket(double xm, double ym,
            double len, double wid, double rad,
            double dep, double ang, Router tool)
        {
        }

        /// <summary>
        /// Writes the SETUP line that opens a contour on the top face, with the contour's start
        /// X/Y, depth, tool key and correction, where DN is the integer value of Corr. Lead-in and
        /// lead-out words follow from the raw Type numbers. Lead-in Line gives INTP0. Lead-in Arc
        /// gives INTP2 for right correction, else INTP1, but only when the lead-out is Arc3D. INZ0
        /// is added when the lead-out is Arc3D.
        /// </summary>
        void WriteStartPoint(MtcKonturaData pData, MtcKontura kontura)
        {
            string line = "SETUP ";
            line += "WS" + (cnt++) + " ";
            line += "EG0 ";
            line += "X" + pData.x1.FormatUni(3) + " ";
            line += "Y" + pData.y1.FormatUni(3) + " ";
            line += "Z" + (-(pMtc.deb - pData.z1)).FormatUni(1) + " ";
            line += "TMC1 ";
            line += "TR1 ";
            line += "T" + kontura.Tool.Key + " ";
            line += "TP100 ";
            line += "EGL0 ";
            line += "EMP0 ";
            line += "DN" + (int)kontura.Corr + " ";
            line += "DNC0 ";
            line += "DNR0 ";
            line += "DNI0 ";
            line += "DNO0 ";
            line += "DNZ0 ";
            if (kontura.LeadIn.Type == 0)
            {
                line += "INEN0 ";
            }
            else
            {
                line += "INEN1 ";
                if (kontura.LeadIn.Type == 1)
                    line += "INTP0 ";
                else if ((kontura.LeadIn.Type == (int)LeadInOutTypes.Arc) &&
                    (kontura.LeadOut.Type == (int)LeadInOutTypes.Arc3D))
                {
                    if (kontura.Corr == ToolCorrection.Right)
                        line += "INTP2 ";
                    else
                        line += "INTP1 ";
                }
                line += "INLL" + kontura.LeadIn.ArcRadius.FormatUni(1) + " ";
                line += "INA" + kontura.LeadIn.ArcAngle.FormatUni(1) + " ";
                if (kontura.LeadOut.Type == 3)
                    line += "INZ0 ";
            }
            if (kontura.LeadOut.Type == 0)
                line += "OUEN0 ";
            else
            {
                line += "OUEN1 ";
                // A Line lead-out gives OUTP0; an Arc or Arc3D lead-out gives OUTP2 for right
                // correction, otherwise OUTP1.
                if (kontura.LeadOut.Type == 1)
                    line += "OUTP0 ";
                else if ((kontura.LeadOut.Type == (int)LeadInOutTypes.Arc) ||
                    (kontura.LeadOut.Type == (int)LeadInOutTypes.Arc3D))
                {
                    if (kontura.Corr == ToolCorrection.Right)
                        line += "OUTP2 ";
                    else
                        line += "OUTP1 ";
                }
                line += "OULL" + kontura.LeadIn.ArcRadius.FormatUni(1) + " ";
                line += "OUA" + kontura.LeadIn.ArcAngle.FormatUni(1) + " ";
            }
            line += "POSCUF-1 ";
            line += "POSPIST0";

            pSide1.Add(line);
        }

        /// <summary>
        /// Appends a straight move to the top face; Z is written only when the contour's items
        /// differ in depth.
        /// </summary>
        void AddLine(double x, double y, double z, bool allSameZ)
        {
            string line = "L01 ";
            line += "EG0 ";
            line += "X" + x.FormatUni(1) + " ";
            line += "Y" + y.FormatUni(1) + " ";
            line += (allSameZ) ? "" : "Z" + z.FormatUni(1) + " ";
            line += "DVAR0";

            pSide1.Add(line);
        }

        /// <summary>
        /// Appends an arc move to the top face, with the end point, radius U, direction flag EW and
        /// size flag AR. Z follows the same allSameZ rule as AddLine.
        /// </summary>
        void AddArc(double x, double y, double z, double r, string dir, string size, bool allSameZ)
        {
            string line = "A11 ";
            line += "EG0 ";
            line += "X" + x.FormatUni(1) + " ";
            line += "Y" + y.FormatUni(1) + " ";
            line += (allSameZ) ? "" : "Z" + z.FormatUni(1) + " ";
            line += "EW" + dir + " ";
            line += "U" + r.FormatUni(1) + " ";
            line += "AR" + size + " ";
            line += "DVAR0";

            pSide1.Add(line);
        }

        /// <summary>
        /// Straight saw cut along X at a fixed Y, from x1 to x2 (XF); depth is written negated.
        /// </summary>
        void AddBladeX(double x1, double x2, double y,
            double dep, ToolCorrection corr, Saw tool)
        {
            string line = "BLADEX ";
            line += "WS" + (cnt++) + " ";
            line += "H=lame.tmcr ";
            line += "SIDE1 ";
            line += "X" + x1.FormatUni(1) + " ";
            line += "Y" + y.FormatUni(1) + " ";
            line += "Z" + (-dep).FormatUni(1) + " ";
            line += "TIPO0 ";
            line += "TMC1 ";
            line += "TR1 ";
            line += "T" + tool.Tool + " ";
            line += "XF" + x2.FormatUni(1) + " ";
            line += "DN" + (int)corr + " ";
            line += "Z2EN0 ";
            line += "CORD0";

            pSide1.Add(line);
        }

        /// <summary>
        /// Saw cut between two arbitrary points, with the blade angle written as BETA; WriteZaga
        /// always passes 0.
        /// </summary>
        void AddBladeXY(double x1, double y1, double x2, double y2,
            double dep, ToolCorrection corr, Saw tool, double angA = 0)
        {
            string line = "BLADEXY ";
            line += "WS" + (cnt++) + " ";
            line += "H=..\\custom\\mcr\\lame.tmcr ";
            line += "SIDE1 ";
            line += "X" + x1.FormatUni(1) + " ";
            line += "Y" + y1.FormatUni(1) + " ";
            line += "Z" + (-dep).FormatUni(1) + " ";
            line += "XF" + x2.FormatUni(1) + " ";
            line += "YF" + y2.FormatUni(1) + " ";
            line += "TIPO2 ";
            line += "TMC1 ";
            line += "TR1 ";
            line += "T" + tool.Tool + " ";
            line += "BETA" + angA.FormatUni(1) + " ";
            line += "DN" + (int)corr + " ";
            line += "Z2EN0 ";
            line += "CORD0 ";
            line += "INEN0 ";
            line += "OUEN0 ";
            line += "POSPIST0 ";
            line += "POSCUF0";

            pSide1.Add(line);
        }

        /// <summary>
        /// Writes a row of holes along X into the given face list. A zero step is written as ST1,
        /// and a repeat count below 1 is written as N1; for example, rep 0 gives N1. The depth is
        /// prefixed with "Z-", and a T word is added only when a tool string is given.
        /// </summary>
        void HoleRepeatX(MtcHole hole, List<string> list, string tool)
        {
            string line = "HOLEX ";
            line += "WS" + (cnt++) + " ";
            line += "H=repeatx.tmcr ";
            line += "SIDE2 ";
            line += "X" + hole.xm.FormatUni(1) + " ";
            line += "Y" + hole.ym.FormatUni(1) + " ";
            line += "Z-" + hole.dep.FormatUni(1) + " ";
            line += "ST" + ((hole.dx == 0) ? "1" : hole.dx.FormatUni(1)) + " ";
            line += "TP1 ";
            line += "TD" + hole.dia.FormatUni(1) + " ";
            line += "N" + ((hole.rep < 1) ? 1 : hole.rep) + " ";
            line += "TMC1 ";
            line += "TR1";
            if (!string.IsNullOrEmpty(tool)) line += " T" + tool;

            list.Add(line);
        }

        /// <summary>
        /// Same as HoleRepeatX but for a row along Y: Y is written before X, and the step comes
        /// from dy.
        /// </summary>
        void HoleRepeatY(MtcHole hole, List<string> list, string tool)
        {
            string line = "HOLEY ";
            line += "WS" + (cnt++) + " ";
            line += "H=repeaty.tmcr ";
            line += "SIDE2 ";
            line += "Y" + hole.ym.FormatUni(1) + " ";
            line += "X" + hole.xm.FormatUni(1) + " ";
            line += "Z-" + hole.dep.FormatUni(1) + " ";
            line += "ST" + ((hole.dy == 0) ? "1" : hole.dy.FormatUni(1)) + " ";
            line += "TP1 ";
            line += "TD" + hole.dia.FormatUni(1) + " ";
            line += "N" + ((hole.rep < 1) ? 1 : hole.rep) + " ";
            line += "TMC1 ";
            line += "TR1";
            if (!string.IsNullOrEmpty(tool)) line += " T" + tool;

            list.Add(line);
        }
    }
}
