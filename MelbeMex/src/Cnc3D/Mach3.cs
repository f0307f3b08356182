/*
 * Turns an Mtc part into G-code text files; CncSettingsMach3 supplies the settings, and the Mach3
 * class writes the program. WriteCode calls SaveCode once per side. SaveCode clears the shared
 * pCode buffer, appends the header, the contour moves, the drilling cycles and a closing block,
 * and writes the lines to a .tap file. WriteKontura and WriteHoles hand each processed entry to
 * DeleteKontura or DeleteHole, so writing changes pMtc. For double-sided parts the part is turned,
 * and mirrored when the settings ask for it, before the second file is written.
 */
using AlsaZo;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Cnc3D
{
    public class CncSettingsMach3 : CncSettingsBase
    {
        public CncSettingsMach3()
        {
        }

        public override string ToString()
        {
            string res = "Mach3";

            if (!String.IsNullOrEmpty(Description))
            {
                res += " - ";
                res += Description;
            }

            return res;
        }
        /// <summary>
        /// Adds only ConvertSpecialChars on top of the base defaults, and AddDefaultTools below
        /// adds no tools, so a new profile of this type starts with an empty tool list.
        /// </summary>
        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();

            ConvertSpecialChars = true;
        }
        internal override void AddDefaultTools()
        {
        }

    }

    public class Mach3
    {
        /// <summary>
        /// EOL is used only inside the header, which goes into pCode as a single entry with
        /// embedded line breaks; File.WriteAllLines still writes it as separate lines.
        /// </summary>
        private const string EOL = "\r\n";
        private Mtc pMtc;
        private List<string> pCode;
        CncSettingsMach3 cncSettings; 

        public Mach3(Mtc pMtcData)
        {
            pMtc = pMtcData;
            // The "as" cast yields null if the part carries a different settings type, and
            // WriteCode reads cncSettings.CncListInfo at its end.
            cncSettings = pMtcData.CncSettings as CncSettingsMach3;
            pCode = new List<string>();
        }

        private void WriteHeader()
        {
            // The setup line selects rapid positioning, absolute coordinates and the XY plane and
            // cancels several modes; G21 selects millimetres, and the part file name goes in
            // parentheses as a G-code comment.
            string res = "G00 G49 G40.1 G17 G80 G50 G90" + EOL;
            res += "G21" + EOL;
            res += "(" + pMtc.fname + ")";
            pCode.Add(res);
        }

        private void WriteHoles()
        {
            string drill_depth;
            double cur_x, cur_y;

            MtcHole hole;

            bool first = true;

            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                hole = pMtc.pListHoles[i];

                // Holes with dir.z equal to 1 are skipped before DeleteHole, so they stay in
                // pMtc.pListHoles.
                if (hole.dir.z == 1)
                    continue;

                cur_x = hole.xm;
                cur_y = hole.ym;

                // The hole depth is negated for Z; a hole with dep 12 drills to Z-12.
                drill_depth = MtConvert.FormatUni(-hole.dep);

                if (hole.type == MtcHoleTypes.Vertical)
                {
                    // A vertical hole is repeated rep times, each copy shifted by dx and dy; with
                    // xm 100, dx 32 and rep 3, the X values are 100, 132 and 164.
                    for (int j = 0; j < hole.rep; j++)
                    {
                        //Tool change only once
                        if (first)
                        {
                            pCode.Add("M6 T1");
                            pCode.Add("M03 S9000");
                            pCode.Add("G01 X" + MtConvert.FormatUni(cur_x) + " Y" + MtConvert.FormatUni(cur_y) + " Z6.00 F10000");
                            first = false;
                        }
                        // G81 is the drilling canned cycle with an R6 retract plane; G80 cancels
                        // it, and the following G01 lifts back to Z6 before the next hole.
                        pCode.Add("G81 X" + MtConvert.FormatUni(cur_x + (j * hole.dx)) + " Y" + MtConvert.FormatUni(cur_y + (j * hole.dy)) + " Z" + drill_depth + " R6.");
                        pCode.Add("G80");
                        pCode.Add("G01 Z6.00  F1500");
                    }
                }

                // DeleteHole takes the loop index by ref, so it can adjust i as entries leave the
                // list; non-vertical holes reach this call without emitting any code.
                pMtc.DeleteHole(ref i);
            }

        }

        /// <summary>
        /// Maps the tool side to cutter compensation: Right gives G42, Left gives G41, and any
        /// other value gives G40, which cancels compensation.
        /// </summary>
        private string GetCorrection(ToolCorrection corr)
        {
            if (corr == ToolCorrection.Right)
                return "G42";
            else if (corr == ToolCorrection.Left)
                return "G41";
            else
                return "G40";
        }

        private void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
            // Large arcs get a "-" sign; counter-clockwise arcs use code 03 (G03) and all others
            // use 02 (G02).
            modus.sign = pData.ArcLarge ? "-" : "";
            modus.code = pData.ArcDir == ArcDirs.CCW ? "03" : "02";
        }

        /// <summary>
        /// Changes to the contour's tool, starts the spindle at the tool's S value, moves to the
        /// start point at Z6 with feed 10000, then plunges to the cutting depth at the tool's VZ
        /// feed.
        /// </summary>
        private void WriteStartPoint(string x1, string y1, string dep, Router tool)
        {
            string speed = MtConvert.FormatUni(tool.VZ);
            string RPM = MtConvert.FormatUni(tool.S);

            pCode.Add("M6 T" + tool.Key);
            pCode.Add("M03 S" + RPM);
            pCode.Add("G01 X" + x1 + " Y" + y1 + " Z6.00 F10000");
            pCode.Add("Z" + dep + " F" + speed);
        }

        private void WriteKontura()
        {
            string x1, y1, x2, y2, dep, r, i_arc, j_arc;
            MtcKontura pk;
            MtcKonturaData pData;
            ArcModus arc_modus;

            bool is_end;

            for (int j = 0; j < pMtc.pListKontura.Count; j++)
            {
                pk = pMtc.pListKontura[j];

                // Contours with Side 0 produce no code and are not deleted.
                if (pk.Side == 0)
                    continue;

                Router tool = pk.Tool;

                for (int i = 0; i < pk.Count; i++)
                {
                    pData = pk[i];
                    is_end = i == pk.Count - 1;

                    // The depth is measured down from the part thickness deb; with deb 18 and z1
                    // 15, the Z value is -3.
                    dep = MtConvert.FormatUni(-(pMtc.deb - pData.z1));

                    // Only the first element moves to the start point and plunges; each later
                    // element continues from the previous element's end point.
                    if (i == 0)
                    {
                        x1 = MtConvert.FormatUni(pData.x1, 3);
                        y1 = MtConvert.FormatUni(pData.y1, 3);
                        WriteStartPoint(x1, y1, dep, tool);
                    }

                    x2 = MtConvert.FormatUni(pData.x2, 3);
                    y2 = MtConvert.FormatUni(pData.y2, 3);

                    i_arc = MtConvert.FormatUni(pData.PntCenter.x - pData.x1, 3);
                    j_arc = MtConvert.FormatUni(pData.PntCenter.y - pData.y1, 3);

                    if (pData.type == MegaType.Line)
                    {
                        pCode.Add("G01 X" + x2 + " Y" + y2);
                    }
                    else if(pData.type == MegaType.Arc)
                    {
                        r = MtConvert.FormatUni(pData.r, 3);
                        GetArcModus(pData, out arc_modus);
                        
                        pCode.Add("G" + arc_modus.code + " X" + x2 + " Y" + y2 + " I" + i_arc + " J" + j_arc + " Q" + r);
                    }

                    // After the contour's last element the tool lifts to Z6 before the next
                    // contour or the drilling section.
                    if (is_end)
                    {
                        pCode.Add("G01 Z6.00 F10000");
                    }
                }
                pMtc.DeleteKontura(ref j);
            }
        }

        private void SaveCode(string file_name)
        {
            // pCode is shared across calls, so it must be cleared before the second side is
            // written, or that file would repeat the first side's code.
            pCode.Clear();
            WriteHeader();
            WriteKontura();
            WriteHoles();
            // The closing block makes a rapid move to a fixed park position, stops the spindle and
            // coolant (M5 M9) and ends the program (M30).
            pCode.Add("G00 Z10 Y600 X0");
            pCode.Add("M5 M9");
            pCode.Add("M30");

            try
            {
                // Write failures only show a message box and are not rethrown, so WriteCode goes
                // on to the second side and to recording file names.
                File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch
            {
                MessageBox.Show("Error writing file: " + file_name);
            }
        }


        public void WriteCode()
        {
            // The number passed to GetFullCncFileName picks the side; 1 is the first side and 2
            // the second, both with a .tap extension.
            string res = pMtc.GetFullCncFileName(1, ".tap");

            SaveCode(res);

            // The second side is written only after the part is turned, and mirrored when
            // GetCncDataMirror is true, so that file is built from the changed geometry.
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();

                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }

                res = pMtc.GetFullCncFileName(2, ".tap");
                SaveCode(res);                
            }

            // The generated file names are recorded through the settings' CncListInfo.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }
    }
}
