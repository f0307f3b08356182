/*
 * Turns the horizontal holes and the edge-near vertical holes of one Mtc part into Omal TCN
 * machining files, one file per part side, and holds the default Omal settings. WriteCode is the
 * entry point: after a copy-protection check it gets a .tcn path from the Mtc and calls SaveCode.
 * SaveCode resets the shared lists and counter and lets WriteHoles sort horizontal holes into
 * per-side dowel lists. Then, for each of four sides, it pulls the nearby vertical holes through
 * FindVerticalHoles, writes a header and the side blocks, and saves a file named with a side
 * suffix. Non-vertical holes handled by WriteHoles and vertical holes taken for a side are removed
 * from the Mtc hole list, and the shared cnt numbers the emitted lines across all files of one
 * run.
 */
using VelraLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;

namespace Cnc3D
{
    /// <summary>
    ///     Represents the settings for CNC Omal.
    /// </summary>
    public class CncSettingsTpaOmal : CncSettingsBase
    {
        /// <summary>
        ///     Gets or sets the version.
        /// </summary>
        [Category("Omal")]
        public string Version { get; set; }

        /// <summary>
        ///     Gets or sets the header.
        /// </summary>
        [Category("Omal")]
        public string Header { get; set; }

        /// <summary>
        ///     Initializes a new instance of this class.
        /// </summary>
        public CncSettingsTpaOmal()
        {
            // intentionally empty
        }

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Produces "Omal" alone, or for example "Omal - Left" when a description is set.
            string result = "Omal";
            if (!string.IsNullOrEmpty(Description))
            {
                result += " - ";
                result += Description;
            }
            return result;
        }

        /// <summary>
        ///     Sets the Omal specific settings by default.
        /// </summary>
        internal override void SetDefaultSettings()
        {
            // The base defaults run first, so the Omal values below win over anything the base
            // sets for the same properties.
            base.SetDefaultSettings();
            Version = "01.00:293";
            Header = "r0w0h0";
            // Defaults to horizontal holes with a diameter 8 entry; WriteHoles treats diameter 8
            // holes specially through the fraction of their depth.
            HolesFilter = HoleFilters.HorizontalHoles;
            HorDiameters.Add(new Diameter(8));
            AutoNutFalz = false;
            AutoFormatting = false;
            AutoCutting = false;
            // CncListInfo is the value WriteCode passes to WriteCncNamesToEinfo once a run has
            // produced items.
            CncListInfo = "M";
        }

        /// <summary>
        ///     Adds the "special" tools that are used in CNC Omal.
        /// </summary>
        internal override void AddDefaultTools()
        {
            // no tools to add
        }
    }

    /// <summary>
    ///     Represents the Omal machining code.
    /// </summary>
    public class TpaOmal
    {
        /// <summary>
        ///     The end of line.
        /// </summary>
        private const string EOL = "\r\n";

        /// <summary>
        ///     The separator.
        /// </summary>
        private const string SEP = " ";

        /// <summary>
        ///     The MTC data.
        /// </summary>
        private readonly Mtc pMtc;

        /// <summary>
        ///     The current cnt.
        /// </summary>
        private int cnt;
        /// <summary>
        ///    The TpaOmal code.
        /// </summary>
        private List<string> pCode;

        /// <summary>
        ///    The TpaOmal side 1.
        /// </summary>
        private List<string> pSide1;

        /// <summary>
        ///    The TpaOmal side 2.
        /// </summary>
        private List<string> pSide2;

        /// <summary>
        ///    The TpaOmal side 3.
        /// </summary>
        private List<string> pSide3;

        /// <summary>
        ///    The TpaOmal side 4.
        /// </summary>
        private List<string> pSide4;

        /// <summary>
        ///    The TpaOmal side 5.
        /// </summary>
        private List<string> pSide5;

        /// <summary>
        ///    The TpaOmal side 6.
        /// </summary>
        private List<string> pSide6;

        /// <summary>
        ///    The CNC Omal settings.
        /// </summary>
        private readonly CncSettingsTpaOmal cncSettings;

        /// <summary>
        ///    The file name.
        /// </summary>
        private string file_name;

        /// <summary>
        ///    test if file contains items.
        /// </summary>
        private bool hasItems = false;


        /// <summary>
        ///    Initializes a new instance of the <see cref="TpaOmal" /> class.
        /// </summary>
        /// <param name="pMtcData">The data.</param>
        public TpaOmal(Mtc pMtcData)
        {
            pMtc = pMtcData;
            // The cast with as gives null for any other settings type, and the members below read
            // cncSettings without a check, so the Mtc must carry CncSettingsTpaOmal.
            cncSettings = pMtcData.CncSettings as CncSettingsTpaOmal;
            // The code list and the six side lists are reused by every SaveCode call, which clears
            // them first; WriteHoles fills only sides 3 to 6.
            pCode = new List<string>();
            pSide1 = new List<string>();
            pSide2 = new List<string>();
            pSide3 = new List<string>();
            pSide4 = new List<string>();
            pSide5 = new List<string>();
            pSide6 = new List<string>();
        }

        /// <summary>
        ///     Writes the header of the code.
        /// </summary>
        private void WriteHeader(bool changeDim = false, int field = 0, int mirror = 0)
        {
            string textRotMirr = "";
            

            // The first entry joins the configured Version and Header with a colon, giving
            // TPA\ALBATROS\EDICAD\01.00:293:r0w0h0 with the defaults.
            pCode.Add("TPA\\ALBATROS\\EDICAD\\" + cncSettings.Version + ":" + cncSettings.Header);

            // The rest of the header is collected in one string with embedded CRLFs and added as a
            // single list entry, which File.WriteAllLines still writes out as several lines.
            textRotMirr += "::SIDE=5;" + EOL;

            // With changeDim, used for the X-direction sides, DL and DH trade places so that DL
            // carries sir and DH carries dol; DS is deb either way.
            if (changeDim) textRotMirr += "::UNm DL=" + MtConvert.FormatUni(pMtc.sir) + " DH=" + MtConvert.FormatUni(pMtc.dol) + " DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
            else           textRotMirr += "::UNm DL=" + MtConvert.FormatUni(pMtc.dol) + " DH=" + MtConvert.FormatUni(pMtc.sir) + " DS=" + MtConvert.FormatUni(pMtc.deb) + EOL;
            textRotMirr += "VAR{" + EOL;
            textRotMirr += "}VAR" + EOL;
            textRotMirr += "SPEC{" + EOL;
            textRotMirr += ":: ATTR=%;0" + EOL;
            textRotMirr += "}SPEC" + EOL;
            textRotMirr += "OPTI{" + EOL;
            // The OPTI lines are fixed text and do not depend on the part.
            textRotMirr += ":: OPTIMIZE=%;3 SEQSIDE1=1 SEQCODE1=0%1%2%3%4%5%6 MINCHTOOL1=%;0 ORDX1=%;1 SEQSIDE2=5 SEQCODE2=0%1%2%3%4%5%6 MINCHTOOL2=%;0 ORDX2=%;0 SEQSIDE3= SEQCODE3=0%1%2%3%4%5%6 MINCHTOOL3=%;0 ORDX3=%;0 SEQSIDE4= SEQCODE4=0%1%2%3%4%5%6" + EOL;
            textRotMirr += ":: MINCHTOOL4=%;0 ORDX4=%;0 SEQSIDE5= SEQCODE5=0%1%2%3%4%5%6 MINCHTOOL5=%;0 ORDX5=%;0 SEQSIDE6= SEQCODE6=0%1%2%3%4%5%6 MINCHTOOL6=%;0 ORDX6=%;0" + EOL;
            textRotMirr += "}OPTI";
            pCode.Add(textRotMirr);


        }

        /// <summary>
        /// Maps the vertical hole mode to the #1001 value of a W#81 line: Penetrated gives 1,
        /// Countersink gives 2, and any other mode gives 0.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated) return "1";
            if (modus == VerModes.Countersink) return "2";
            return "0";
        } 


        /// <summary>
        ///     Writes the holes.
        /// </summary>
        private void WriteHoles()
        {
            // Flag strings handed to AddHoleDowel as moznik and lepilo for each horizontal hole.
            string VrtaStran1 = "";
            string VrtaStran = "";


            // The count is read again on each pass because DeleteHole below can shrink the list; i
            // is passed by reference, so that call can change the index the loop continues from.
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                MtcHole hole = pMtc.pListHoles[i];

                // Holes with dir.z equal to 1 are skipped before the delete step, so they stay in
                // the Mtc list untouched.
                if (hole.dir.z == 1) continue;

                if (hole.type == MtcHoleTypes.Horizontal)
                {
                    cncSettings.Drills.GetToolNr(hole.dia, hole.hor_dir + "");

                    double dec, decimal_M;
                    // The fraction of the depth, rounded to five places so that floating error
                    // does not spoil the comparison, is the marker: depth 30.01 gives 0.01 and
                    // sets both flags to 1, while depth 29.99 gives 0.99 and sets them to 1 and 0.
                    dec = hole.dep - Math.Floor(hole.dep);
                    decimal_M = Math.Round(dec, 5);

                    // Both flags are declared outside the loop, so a hole that matches neither
                    // fraction sets both flags to 0.
                    if (hole.dia == 8 && decimal_M == 0.01) { VrtaStran = "1"; VrtaStran1 = "1"; }
                    else if (hole.dia == 8 && decimal_M == 0.99) { VrtaStran = "1"; VrtaStran1 = "0"; }
                    else { VrtaStran = "0"; VrtaStran1 = "0"; }

                    // dist is the running offset of each repeat: it steps by dy for the X sides
                    // and by dx for the Y sides, so rep 3 with dy 32 gives offsets 0, 32 and 64. A
                    // rep of 0 adds nothing.
                    double dist = 0;
                    // Each direction feeds its own list, which SaveCode later writes into SIDE#5
                    // of that side's file: X+ goes to side 6, X- to side 4, Y+ to side 3 and Y- to
                    // side 5.
                    if (hole.hor_dir == HorDirs.XP)      //u smjeru osi X+
                    {
                        for (int j = 0; j < hole.rep; j++)
                        {
                            AddHoleDowel(hole, pSide6, dist, VrtaStran, VrtaStran1);//strana broj 6
                            dist += hole.dy;
                        }
                    }
                    else if (hole.hor_dir == HorDirs.XM) //u smjeru osi X-
                    {
                        for (int j = 0; j < hole.rep; j++)
                        {
                            AddHoleDowel(hole, pSide4, dist, VrtaStran, VrtaStran1);
                            dist += hole.dy;
                        }
                    }
                    else if (hole.hor_dir == HorDirs.YP) //u smjeru osi Y+
                    {
                        for (int j = 0; j < hole.rep; j++)
                        {
                            AddHoleDowel(hole, pSide3, dist, VrtaStran, VrtaStran1);
                            dist += hole.dx;
                        }
                    }
                    else if (hole.hor_dir == HorDirs.YM) //u smjeru osi Y-
                    {
                        for (int j = 0; j < hole.rep; j++)
                        {
                            AddHoleDowel(hole, pSide5, dist, VrtaStran, VrtaStran1);
                            dist += hole.dx;
                        }
                    }
                }

                // Every non-vertical hole that reaches this point is removed, including a
                // horizontal one whose direction matches none of the four cases, and it marks the
                // run as having items; vertical holes stay for FindVerticalHoles.
                if (hole.type != MtcHoleTypes.Vertical)
                {
                    pMtc.DeleteHole(ref i);
                    hasItems = true;
                }
                
            }
        }

        /// <summary>
        /// Save TpaOmal machining code.
        /// </summary>
        /// <param name="file_name">the filepath</param>
        private void SaveCode(string file_name)
        {
            // All shared state is reset first, so one TpaOmal can save more than once. cnt starts
            // at 1 and is not reset between sides, so the WS numbers run on across all files of
            // one call.
            hasItems = false;
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
            pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();

            // WriteHoles numbers the dowel lines first, so with three dowels those take WS1 to WS3
            // and the first vertical hole written gets WS4.
            WriteHoles();

            // A copy of pCode as it stands after WriteHoles; pCode is cleared for each side below,
            // and this copy is appended after every new header.
            var baseCode = new List<string>(pCode);

            // Walks the integer range from the YP value to the XP value, and any value in that
            // range without a case is skipped by default. The order also decides which side takes
            // a vertical hole that lies near two edges, since FindVerticalHoles removes a hole
            // from the Mtc list once it is taken.
            for (int side = (int)HorDirs.YP; side <= (int)HorDirs.XP; side++)
            {
                List<string> sideCode;
                string fileSuffix;
                switch (side)
                {
                    case (int)HorDirs.YP:
                        sideCode = pSide3;
                        fileSuffix = "_F";
                        break;

                    case (int)HorDirs.XM:
                        sideCode = pSide4;
                        fileSuffix = "_R";
                        break;

                    case (int)HorDirs.YM:
                        sideCode = pSide5;
                        fileSuffix = "_B";
                        break;

                    case (int)HorDirs.XP:
                        sideCode = pSide6;
                        fileSuffix = "_L";
                        break;


                    default:
                        continue;
                }

                var verticalHoles = FindVerticalHoles(side);
                // A side with neither dowels nor vertical holes produces no file.
                if (sideCode.Count == 0 && verticalHoles.Count == 0)
                {
                    continue;
                }

                pCode.Clear();
                // The left and right files get the swapped header dimensions, which matches the
                // xm/ym swap FindVerticalHoles does for those sides.
                WriteHeader((fileSuffix == "_L" || fileSuffix == "_R"));
                pCode.AddRange(baseCode);
                // Vertical holes go into SIDE#1 as W#81 lines, one per repeat, stepping x by dx
                // from xm; the depth is written as a negative value.
                pCode.Add("SIDE#1{");

                foreach (var verHole in verticalHoles)
                {
                    double curDist = verHole.xm;
                    for (int k = 0; k < verHole.rep; k++)
                    {
                        pCode.Add("W#81{ ::WTp WS=" + cnt++ + "  #1=" + MtConvert.FormatUni(curDist) + " #2=" + MtConvert.FormatUni(verHole.ym) + " #3=" + MtConvert.FormatUni(-verHole.dep) + " #8015=0 #1002=" + MtConvert.FormatUni(verHole.dia) + " #201=1 #1001=" + GetVerModus(verHole.ver_modus) + " }W");
                        curDist += verHole.dx;
                    }
                    hasItems = true;
                }

                pCode.Add("}SIDE");

                // Sides 2 to 4 and side 6 stay empty. The dowels of this side always go into
                // SIDE#5, whichever side they belong to, and only the file suffix tells the sides
                // apart.
                pCode.Add("SIDE#2{");
                pCode.Add("}SIDE");
                pCode.Add("SIDE#3{");
                pCode.Add("}SIDE");
                pCode.Add("SIDE#4{");
                pCode.Add("}SIDE");
                pCode.Add("SIDE#5{");
                pCode.AddRange(sideCode);
                pCode.Add("}SIDE");
                pCode.Add("SIDE#6{");
                pCode.Add("}SIDE");

                // The suffix goes before the last four characters, which relies on the
                // four-character .tcn extension set in WriteCode: part.tcn becomes part_F.tcn.
                var curFileName = file_name.Insert(file_name.Length - 4, fileSuffix);
                try
                {
                    // hasItems is set by WriteHoles or by any earlier side and is never cleared in
                    // this loop, so once it is true it stays true for the later sides.
                    if (hasItems)
                    {
                        File.WriteAllLines(curFileName, pCode.ToArray());
                    }

                }
                catch
                {
                    // Any write error is shown in a message box, and the loop moves on to the next
                    // side instead of stopping.
                    MessageBox.Show("Error writing file: " + curFileName);
                }
            }
        }

        /// <summary>
        /// Collects the vertical holes that lie within 19 units of the given edge, removes them
        /// from the Mtc list and returns them in that side's own coordinates, with ym as the
        /// distance from the edge and xm as the position along it.
        /// </summary>
        private List<MtcHole> FindVerticalHoles(int side)
        {
            const double MAX_DISTANCE_TO_SIDE = 19;

            List<MtcHole> verHoles = new List<MtcHole>();
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                MtcHole hole = pMtc.pListHoles[i];

                if (hole.type != MtcHoleTypes.Vertical) continue;

                switch (side)
                {
                    case (int)HorDirs.YP:
                        // The Y+ edge keeps the coordinates as they are, because ym is already the
                        // distance from that edge.
                        if (hole.ym <= MAX_DISTANCE_TO_SIDE)
                        {
                            verHoles.Add(hole);
                            // The hole is removed here so that a later side cannot take it again;
                            // i goes by reference, as in WriteHoles.
                            pMtc.DeleteHole(ref i);
                        }
                        break;

                    case (int)HorDirs.XM:
                        // For the X- edge with dol 600, a hole at xm 590, ym 100 qualifies because
                        // 590 >= 581, and it becomes xm 100, ym 10, with its step taken from dy.
                        if (hole.xm >= pMtc.dol - MAX_DISTANCE_TO_SIDE)
                        {
                            var tmp = hole.xm;
                            hole.xm = hole.ym;
                            hole.dx = hole.dy;
                            hole.ym = pMtc.dol - tmp;
                            verHoles.Add(hole);
                            pMtc.DeleteHole(ref i);
                        }
                        break;

                    case (int)HorDirs.YM:
                        // For the Y- edge only ym is mirrored, so sir 400 and ym 390 give ym 10.
                        if (hole.ym >= pMtc.sir - MAX_DISTANCE_TO_SIDE)
                        {
                            hole.ym = pMtc.sir - hole.ym;
                            verHoles.Add(hole);
                            pMtc.DeleteHole(ref i);
                        }
                        break;

                    case (int)HorDirs.XP:
                        // The X+ edge swaps xm and ym outright, because the distance from that
                        // edge is xm itself.
                        if (hole.xm <= MAX_DISTANCE_TO_SIDE)
                        {
                            var tmp = hole.xm;
                            hole.xm = hole.ym;
                            hole.dx = hole.dy;
                            hole.ym = tmp;
                            verHoles.Add(hole);
                            pMtc.DeleteHole(ref i);
                        }
                        break;
                }
            }
            return verHoles;
        }

        /// <summary>
        ///     Write CNC code as string list.
        /// </summary>
        public void WriteCode()
        {
            // Without the dowel module registered, nothing is written and the hole list is left as
            // it is.
            if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncDowels, 5, true)) return;

            string format = ".tcn";
            // SaveCode adds a side suffix to this base name for each file it writes.
            file_name = pMtc.GetFullCncFileName(1, format);

            SaveCode(file_name);
            // The name list is written only when at least one hole was handled.
            if (hasItems) pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        /// <summary>
        /// Builds one W#1501 dowel line with the next WS number. #8020 is ym plus the repeat
        /// offset, #8021 is zm, and #8501 and #8502 take the moznik and lepilo flags from
        /// WriteHoles; the other fields are fixed.
        /// </summary>
        private void AddHoleDowel(MtcHole hole, List<string> list, double dist, string moznik, string lepilo)
        {
            string text = "W#1501{ ::WT2 ";

            text += "WS" + cnt++ + " ";
            text += "#8098=forainsert.tmcr  ";
            text += "#6=5 ";
            text += "#8015=0 ";
            text += "#8020=" + DoubleExtension.FormatUni(hole.ym+dist, 1) + " "; 
            text += "#8021=" + DoubleExtension.FormatUni(hole.zm, 1) + " "; 
            text += "#8500=1 "; 
            text += "#8501="+ moznik +" "; 
            text += "#8502=" + lepilo +" "; 
            text += "#8503=1 ";
            text += "#8504=0 ";
            text += "#8505=1 "; 
            text += "#8514=0 ";
            text += "}W";

            list.Add(text);
        }

    }
}
