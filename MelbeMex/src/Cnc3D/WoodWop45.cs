/*
 * Turns one part held in an Mtc object into the text of a machining program in .mpr form and
 * writes it to disk. WriteCode picks the output files and calls SaveCode once or twice. When a
 * file starts, SaveCode clears the shared pCode list and writes the header. It then emits holes,
 * contours, grooves (pListNut), cuts, lamellos, sub-programs and consoles as text blocks, removing
 * written items from the Mtc lists. Coordinates pass through ProcessX/ProcessY to suit the chosen
 * origin (Nicla). The counter ko links contour point blocks to the milling blocks that refer to
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using VelraLin;
using MelbeMex;
using VelraLin.LanguageSupport;
using AlsaZo;

namespace Cnc3D
{
    /// <summary>
    /// One instance serves one Mtc part and its settings; the fields below carry state between the
    /// Write* and Add* methods during a WriteCode call.
    /// </summary>
    public class WoodWop45
    {
        /// <summary>
        /// Requires pMtcData.CncSettings to be a CncSettingsWoodWop: the cast uses as, so any other
        /// settings type leaves cncSettings null and the next use of ParamLen throws.
        /// </summary>
        public WoodWop45(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsWoodWop;
            pCode = new List<string>();
            // Each Param setting is split on commas. Field 0 becomes the variable name used across
            // the program (strL, strW, strT). Field 1 is written as the KM line under that
            // variable in WriteHeader.
            strL = cncSettings.ParamLen.Parse(',', 0);
            strW = cncSettings.ParamWid.Parse(',', 0);
            strT = cncSettings.ParamThk.Parse(',', 0);
            // Starts at 0 for the first side; WriteCode sets it to 1 before writing the second
            // side into the same file, and it is inserted into the IF ... THEN O ELSE U lines.
            sideCondition = 0;

            // Each optional feature flag is cleared when its copy-protection module is not
            // registered. The settings object is changed in place, so anything else reading the
            // same settings later also sees the flag off.
            if (cncSettings.AutoMitter == true)
            {
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
                {
                    cncSettings.AutoMitter = false;
                }
            }

            if (cncSettings.Nesting == true)
            {
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncNesting, 0, false))
                {
                    cncSettings.Nesting = false;
                }
            }

            if (cncSettings.InsertDowels)
            {
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncDowels, 0, false))
                {
                    // Both dowel flags are cleared together, since the 4x variant is read only
                    // together with dowel insertion in WriteHoles.
                    cncSettings.InsertDowels = false;
                    cncSettings.InsertDowels4x = false;
                }
            }

            if (cncSettings.DoubleSidedSpindles)
            {
                if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncDoubleSided, 0, false))
                {
                    cncSettings.DoubleSidedSpindles = false;
                }
            }
        }

        private const string NZ = "\"";
        /// <summary>
        /// Line break used inside blocks: a pCode entry may hold several lines joined with EOL, and
        /// File.WriteAllLines adds one more line break after every entry.
        /// </summary>
        private const string EOL = "\r\n";

        /// <summary>
        /// Settings of the part, cast once in the constructor; several methods write back into it
        /// (licence flags, MinAreaFormattingLeaveThk).
        /// </summary>
        private CncSettingsWoodWop cncSettings;
        private Mtc pMtc;
        private int sideCondition;
        /// <summary>
        /// Output buffer. Entries are whole blocks or single lines; SetTable appends to the last
        /// entry, so block order here is the order in the file.
        /// </summary>
        private List<string> pCode;
        private string strL;
        private string strW;
        private string strT;


        /// <summary>
        /// Reads the named .mpr file from a fixed folder and returns the names of the variables in
        /// its [001 section. Example: the lines "[001", L="500", KM="x", B="300" and then an empty
        /// line give ["L", "B"]. Returns null after a message box when the file cannot be read, and
        /// null when the section is not found.
        /// </summary>
        private List<string> FindParams(string prg)
        {
            string name;
            string path = @"d:\Programi\CncProg\WoodWop5\a1\ml4\";
            string file = Path.Combine(path, prg) + ".mpr";
            List<string> pList = new List<string>();
            List<string> pAll;

            try
            {
                pAll = File.ReadAllLines(file, Encoding.Default).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in file: " + file + "\r\nMessage: " + ex.Message);
                return null;
            }

            // IndexOf compares whole lines, so only a line equal to "[001" marks the start of the
            // section.
            int pos = pAll.IndexOf("[001");

            if (pos == -1)
            {
                return null;
            }

            for (int i = (pos + 1); i < pAll.Count; i++)
            {
                // An empty line ends the section, so the scan stops there.
                if (string.IsNullOrEmpty(pAll[i]))
                {
                    break;
                }

                // KM= lines hold the comments that follow each variable, so they are not taken as
                // names.
                if (pAll[i].Substring(0, 3) == "KM=")
                {
                    continue;
                }

                name = pAll[i].Parse('=', 0);
                pList.Add(name);
            }

            return pList;
        }

        /// <summary>
        /// Writes the sub-program calls listed in pMtc.cnc_data for one place: "s" is used from
        /// WriteHeader, "e" at the end of SaveCode. The place is matched to cncSetting.Place
        /// without regard to case. Only entries whose Command is "S" are used.
        /// </summary>
        private void AddSubPrograms(string place)
        {
            if (pMtc.cnc_data == null) { return; }

            // On the second side of a double-sided part the sub-programs are not written again, so
            // they run only once per part; when both sides share one file, its end ones are
            // written here.
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2 && !(pMtc.DoubleSided && place.ToUpper() == "E"))
            {
                return;
            }

            foreach (EinfoCncSetting cncSetting in pMtc.cnc_data)
            {
                if (cncSetting.Command == "S" && place.ToUpper() == cncSetting.Place.ToUpper())
                {
                    // Parameters must be four space-separated tokens of the form key=value, read
                    // as name, X, Y and Z. The keys are not checked; only the text after '=' is
                    // used. For example "N=hinge X=10 Y=20 Z=0" calls AddSubProgram(10, 20, 0,
                    // "hinge", ""). Any other token count shows a message and skips the entry.
                    string[] cmds = cncSetting.Parameters.Split(' ');
                    if (cmds.Length != 4)
                    {
                        MessageBox.Show("Wrong subprogram syntax!");
                        continue;
                    }

                    string name = cmds[0].Parse('=', 1);
                    double x = MtConvert.StrToFloat(cmds[1].Parse('=', 1));
                    double y = MtConvert.StrToFloat(cmds[2].Parse('=', 1));
                    double z = MtConvert.StrToFloat(cmds[3].Parse('=', 1));
                    string param = "";

                    // AddSubProgram is called with its defaults here, so X/Y are converted by
                    // ProcessX/ProcessY and the length, width and thickness variables are passed
                    // to the sub-program.
                    AddSubProgram(x, y, z, name, param);
                }
            }
        }

        /// <summary>
        /// Writes the start of a file: the [H block, the [001 variable block, the &lt;100 workpiece
        /// block, the &lt;101 comment block and then the start sub-programs. SaveCode calls it
        /// right after clearing pCode, so these come first in every file it starts.
        /// </summary>
        private void WriteHeader()
        {
            pCode.Add("[H");
            pCode.Add("VERSION=\"4.0 Alpha\"");

            pCode.Add("OP=\"" + cncSettings.VerOptiMode + "\"");
            // An HS value of -1 means no HS line; the same value also selects the long comment
            // block further down.
            if (cncSettings.HorOptiModeHS != -1)
            {
                pCode.Add("HS=\"" + cncSettings.HorOptiModeHS + "\"");
            }
            pCode.Add("O2=\"" + cncSettings.HorOptiMode + "\"");
            pCode.Add("O4=\"1\"");
            pCode.Add("FM=\"" + cncSettings.Fm + "\"");
            // An Fw value of -1 leaves out the FW line.
            if (cncSettings.Fw != -1)
            {
                pCode.Add("FW=\"" + cncSettings.Fw + "\"");
            }
            // ANZ is the piece count, the product of position and element quantities: for example
            // 3 positions of 4 elements give "12".
            pCode.Add("ANZ=\"" + (pMtc.PosQty * pMtc.ElemQty) + "\"");
            pCode.Add("");


            // variablen

            pCode.Add("[001 \\spremenljivke\\");
            // The variable block is built as one pCode entry. Each variable line is followed by a
            // KM line holding field 1 of its Param setting. dol, sir and deb are written under the
            // names in strL, strW and strT.
            string line;
            line = strL + "=\"" + MtConvert.FormatUni(pMtc.dol) + "\"\r\n";
            line += "KM=\"" + cncSettings.ParamLen.Parse(',', 1) + "\"\r\n";
            line += strW + "=\"" + MtConvert.FormatUni(pMtc.sir) + "\"\r\n";
            line += "KM=\"" + cncSettings.ParamWid.Parse(',', 1) + "\"\r\n";
            line += strT + "=\"" + MtConvert.FormatUni(pMtc.deb) + "\"\r\n";
            line += "KM=\"" + cncSettings.ParamThk.Parse(',', 1) + "\"\r\n";
            // The U and O variables are declared under the same condition that adds the IF
            // sideCondition THEN O ELSE U lines in VerHoleData, AddNut, AddPocket and
            // AddKonturFrasen, so those lines can refer to them.
            if (pMtc.SidesCount == MtcSides.DoubleSided && cncSettings.NcStop == false)
            {
                if (cncSettings.DoubleSidedSpindles == false)
                {
                    line += "U=\"(_mirror AND _ymirror) OR (_nonmirror AND _nonymirror)\"\r\n";
                    line += "KM=\"\"\r\n";
                    line += "O=\"(_mirror AND _nonymirror) OR (_nonmirror AND _ymirror)\"\r\n";
                    line += "KM=\"\"\r\n";
                }
            }

            // The table variables declared here are the ones TransferWorkpiece passes on by name
            // (X1 X1, Y2 Y2, C_Work C_Work, Table Table), and SetTable writes Table=n lines
            // against them.
            if (cncSettings.TwoTables)
            {
                line += "Table=\"1\"\r\n";
                line += "KM=\"\"\r\n";
                line += "X1=\"0\"\r\n";
                line += "KM=\"\"\r\n";
                line += "Y1=\"0\"\r\n";
                line += "KM=\"\"\r\n";
                line += "C=\"0\"\r\n";
                line += "KM=\"\"\r\n";
                line += "X2=\"L/2\"\r\n";
                line += "KM=\"\"\r\n";
                line += "Y2=\"B/2\"\r\n";
                line += "KM=\"\"\r\n";
                line += "C_Work=\"0\"\r\n";
                line += "KM=\"\"\r\n";
            }

            pCode.Add(line);

            // obdelovanec

            pCode.Add("<100 \\obdelovanec\\");
            // The workpiece size is given by variable name rather than by number, so it follows
            // the values set in the [001 block.
            line = "LA=\"" + strL + "\"\r\n";
            line += "BR=\"" + strW + "\"\r\n";
            line += "DI=\"" + strT + "\"\r\n";

            // The zero-point offsets FNX/FNY add premikX/premikY to the nadmera_ and auto_nadmera_
            // values on the sides matching the origin. LeftBack adds only nadmera_L and nadmera_Z.
            // Any other Nicla value writes no FNX/FNY line.
            if (cncSettings.Nicla == WWnullpoints.LeftFront)
            {
                line += "FNX=\"" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L) + "\"\r\n";
                line += "FNY=\"" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_S + pMtc.auto_nadmera_S) + "\"\r\n";
            }
            else if (cncSettings.Nicla == WWnullpoints.RightBack)
            {
                line += "FNX=\"" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_D + pMtc.auto_nadmera_D) + "\"\r\n";
                line += "FNY=\"" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_Z + pMtc.auto_nadmera_Z) + "\"\r\n";
            }
            else if (cncSettings.Nicla == WWnullpoints.LeftBack)
            {
                line += "FNX=\"" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_L) + "\"\r\n";
                line += "FNY=\"" + MtConvert.FormatUni(pMtc.premikY + pMtc.nadmera_Z) + "\"\r\n";
            }

            // With Overdim2Xoffset, AX/AY are twice the left-side offset: premikX 2 and nadmera_L
            // 5 give AX (2+5)*2 = 14. Otherwise they are the sum of both sides' overdimensions:
            // nadmera_L 5 and nadmera_D 3, with no auto values, give AX 8.
            if (cncSettings.Overdim2Xoffset)
            {
                line += "AX=\"" + MtConvert.FormatUni((pMtc.premikX + pMtc.nadmera_L + pMtc.auto_nadmera_L) * 2) + "\"\r\n";
                line += "AY=\"" + MtConvert.FormatUni((pMtc.premikY + pMtc.nadmera_S + pMtc.auto_nadmera_S) * 2) + "\"\r\n";
            }
            else
            {
                line += "AX=\"" + MtConvert.FormatUni(pMtc.nadmera_L + pMtc.nadmera_D + pMtc.auto_nadmera_L + pMtc.auto_nadmera_D) + "\"\r\n";
                line += "AY=\"" + MtConvert.FormatUni(pMtc.nadmera_S + pMtc.nadmera_Z + pMtc.auto_nadmera_S + pMtc.auto_nadmera_Z) + "\"\r\n";
            }

            pCode.Add(line);

            // komentar

            pCode.Add("<101 \\komentar\\");

            // With HS not in use, the comment lists position, number, elements, material, size and
            // the four edge materials. Otherwise it has only a combined poz-tst line and the
            // element name.
            if (cncSettings.HorOptiModeHS == -1)
            {
                line = "KM=\"" + LangSupp.MTpro.LoadString("Komentar.Poz", "Pozicija: ") + pMtc.poz + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.Tst", "Tek.št.  : ") + pMtc.tst + "\"\r\n";
                // A st_elem of "%" leaves out the element-count line.
                if (pMtc.st_elem != "%")
                {
                    line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.StEl", "Št. elem.: ") + pMtc.st_elem + "\"\r\n";
                }
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.Elem", "Element: ") + pMtc.elem.SumnikToSicnik() + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.Mat", "Material: ") + pMtc.sif_mat + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.L", "Dolžina: ") + MtConvert.FormatUni(pMtc.dol) + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.W", "Širina: ") + MtConvert.FormatUni(pMtc.sir) + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.T", "Debelina: ") + MtConvert.FormatUni(pMtc.deb) + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.RS", "RS: ") + pMtc.rob.rs.mat + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.RZ", "RZ: ") + pMtc.rob.rz.mat + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.RL", "RL: ") + pMtc.rob.rl.mat + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.RD", "RD: ") + pMtc.rob.rd.mat + "\"\r\n";
                if (!string.IsNullOrWhiteSpace(pMtc.komentar))
                {
                    // Free comment text is split on '|', each piece becoming its own KM line:
                    // "a|b" gives two lines.
                    string[] items = pMtc.komentar.Split('|');
                    for (int i = 0; i < items.Length; i++)
                    {
                        line += "KM=\"" + items[i] + "\"\r\n";
                    }
                }
            }
            else
            {
                line = "KM=\"" + LangSupp.MTpro.LoadString("Komentar.Poz", "Pozicija: ") + pMtc.poz + "-" + pMtc.tst + "\"\r\n";
                line += "KM=\"" + LangSupp.MTpro.LoadString("Komentar.Elem", "Element: ") + pMtc.elem.SumnikToSicnik() + "\"\r\n";
            }

            if (cncSettings.Nicla == WWnullpoints.LeftBack)
            {
                line += "??=\"0\"\r\n";
            }

            pCode.Add(line);

            // Start sub-programs are written right after the comment, before any machining block.
            AddSubPrograms("s");
        }

        /// <summary>
        /// Picks the BM code for a vertical hole. Penetrated holes give SSS or LSL depending on
        /// QuickModePenetrated. All other modes give SS or LS depending on QuickMode. VerHoleData
        /// uses it when the hole is not multi-pass.
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
            {
                if (cncSettings.QuickModePenetrated)
                {
                    return "SSS";
                }
                else
                {
                    return "LSL";
                }
            }
            else
            {
                if (cncSettings.QuickMode)
                {
                    return "SS";
                }
                else
                {
                    return "LS";
                }
            }
        }


        /// <summary>
        /// Maps the four horizontal directions to their _C codes; any other value gives an empty
        /// string. Used only for the ABD machine type in VerHoleData.
        /// </summary>
        private string GetSide(HorDirs side)
        {
            switch (side)
            {
                case HorDirs.XP:
                    return "_C2";
                case HorDirs.XM:
                    return "_C4";
                case HorDirs.YP:
                    return "_C1";
                case HorDirs.YM:
                    return "_C3";
            }
            return "";
        }


        /// <summary>
        /// Writes one &lt;102 vertical hole block. It chooses the tool and demotes ver_modus, both
        /// by writing to the MtcHole itself. It also measures X or Y from the far edge when that
        /// edge is the closest one. kot is the repeat angle already formatted by the caller; the
        /// default "0" is used for contours turned into holes.
        /// </summary>
        private void VerHoleData(double xm, double ym, MtcHole hole, string kot = "0")
        {
            string line;
            string tool = "";
            string xm_str;
            string ym_str;
            string mod_flip = "";

            // A through hole (depth at least the thickness) without a tool gets an "S" drill,
            // stored in hole.Tool so the next branch takes it as an explicit tool.
            if (hole.dep >= pMtc.deb && hole.ver_modus == VerModes.Penetrated)
            {
                if (string.IsNullOrEmpty(hole.Tool))
                {
                    hole.Tool = cncSettings.Drills.GetToolNr(hole.dia, "S");
                }
            }

            // Tool choice in order: an explicit tool wins. Next, a Penetrated hole shallower than
            // the part gets an "S" drill and becomes Normal. Normal and Large holes get an "N"
            // drill, and Countersink holes a "V" drill. For example dep 10 on deb 18 marked
            // Penetrated ends as Normal, so GetVerModus returns SS or LS. Any other mode leaves
            // tool empty, and DU is written instead.
            if (!string.IsNullOrEmpty(hole.Tool))
            {
                tool = hole.Tool;
            }
            else if ((hole.dep < pMtc.deb) && (hole.ver_modus == VerModes.Penetrated))
            {
                tool = cncSettings.Drills.GetToolNr(hole.dia, "S");
                hole.ver_modus = VerModes.Normal;
            }
            else if ((hole.ver_modus == VerModes.Normal) || (hole.ver_modus == VerModes.Large))
            {
                tool = cncSettings.Drills.GetToolNr(hole.dia, "N");
                hole.ver_modus = VerModes.Normal;
            }
            else if ((hole.ver_modus == VerModes.Countersink))
            {
                tool = cncSettings.Drills.GetToolNr(hole.dia, "V");
                hole.ver_modus = VerModes.Normal;
            }

            // The closest edge is looked for within MaxTolOffsetDistance + TolOffset and decides
            // which coordinate is written relative to the part size.
            HorDirs closest = hole.GetClosestEdgeSide(cncSettings.MaxTolOffsetDistance + cncSettings.TolOffset);

            // With a RightBack origin, ProcessX/ProcessY have already flipped the coordinates, so
            // the edge found on the unflipped hole is swapped to match them.
            if (cncSettings.Nicla == WWnullpoints.RightBack)
            {
                if (closest == HorDirs.XM)
                {
                    closest = HorDirs.XP;
                }
                else if (closest == HorDirs.XP)
                {
                    closest = HorDirs.XM;
                }
                if (closest == HorDirs.YM)
                {
                    closest = HorDirs.YP;
                }
                else if (closest == HorDirs.YP)
                {
                    closest = HorDirs.YM;
                }
            }

            // Holes at or above MultiPassDia or MultiPassDepth are drilled in passes, except ones
            // still Penetrated. A hole demoted to Normal above can therefore become multi-pass.
            bool mpass = (hole.dia >= cncSettings.MultiPassDia || hole.dep >= cncSettings.MultiPassDepth) && hole.ver_modus != VerModes.Penetrated;

            xm_str = xm.FormatUni(2);
            ym_str = ym.FormatUni(2);

            // Near the far X edge the position is written as an expression on the length variable:
            // strL "L", dol 600 and xm 568 give "L-32". The YM case does the same with the width
            // variable. Only one of the two is applied, since closest is a single side.
            if (closest == HorDirs.XM)
            {
                xm_str = strL + "-" + (pMtc.dol - xm).FormatUni(1);
            }
            else if (closest == HorDirs.YM)
            {
                ym_str = strW + "-" + (pMtc.sir - ym).FormatUni(1);
            }

            // A hole pointing up (dir.z == 1) gets the "U" suffix on its mode; a multi-pass hole
            // writes BMR without it.
            if (hole.dir.z == 1)
            {
                mod_flip = "U";
            }

            pCode.Add("<102 \\vertikalne luknje\\");
            line = "XA=\"" + xm_str + "\"\r\n";
            line += "YA=\"" + ym_str + "\"\r\n";
            line += "BM=\"" + (mpass ? "BMR" : (GetVerModus(hole.ver_modus) + mod_flip)) + "\"\r\n";
            line += "TI=\"" + hole.dep.FormatUni(1) + "\"\r\n";
            // Without a tool number the diameter is written (DU), otherwise the tool (TNO).
            if (string.IsNullOrWhiteSpace(tool))
            {
                line += "DU=\"" + hole.dia.FormatUni(1) + "\"\r\n";
            }
            else
            {
                line += "TNO=\"" + tool + "\"\r\n";
            }
            line += "AN=\"" + hole.rep + "\"\r\n";
            line += "AB=\"" + hole.GetRepeatRaster().FormatUni(1) + "\"\r\n";
            line += "WI=\"" + kot + "\"\r\n";
            line += "S_=\"2\"\r\n";
            if (mpass)
            {
                line += "ZT=\"" + cncSettings.MultiPassSingleDep + "\"\r\n";
            }
            if (pMtc.SidesCount == MtcSides.DoubleSided && cncSettings.NcStop == false)
            {
                if (cncSettings.DoubleSidedSpindles == false)
                {
                    // sideCondition is 0 for the first side and 1 for the second side when both
                    // are written into the same file.
                    line += "??=\"IF " + sideCondition + " THEN O ELSE U\"\r\n";
                }
            }

            string plane;
            // For the ABD type the closest-edge code is found again with a fixed distance of 41
            // and added as an extra line.
            if (cncSettings.Type == WWtypes.ABD)
            {
                plane = GetSide(hole.GetClosestEdgeSide(41));
                line += "??=\"" + plane + "\"\r\n";
            }


            pCode.Add(line);

            // With two tables the vertical hole is tagged for table 1 by appending to the block
            // just added.
            if (cncSettings.TwoTables)
            {
                SetTable(1);
            }
        }

        /// <summary>
        /// Integer lead-in/out codes stored in MtcKontura.LeadIn.Type and LeadOut.Type.
        /// AddKonturFrasen switches on the same values 1 to 4 as literals.
        /// </summary>
        private class LeadInOutTypes
        {
            public const int Vertical = 0;
            public const int Side = 1;
            public const int Tangential = 2;
            public const int SideFlyingZ = 3;
            public const int TangentialFlyingZ = 4;
        }

        /// <summary>
        /// Plane codes written as KO= on the start point of a contour; GetSide(CVector3D) picks one
        /// from the contour direction.
        /// </summary>
        private static class WWplanes
        {
            public const string Top = "00";
            public const string Front = "A0";
            public const string Right = "B0";
            public const string Rear = "C0";
            public const string Left = "D0";
        }

        /// <summary>
        /// Appends a Table=nr line to the last pCode entry, so it has to be called straight after
        /// the block it tags is added, and pCode must not be empty. The tagged blocks end with a
        /// line break, so the appended line stands on its own. Table 2 also sets table2, which
        /// SaveCode reads when closing the file.
        /// </summary>
        private void SetTable(int nr)
        {
            pCode[pCode.Count - 1] = pCode[pCode.Count - 1] + "??=\"Table=" + nr + "\"\r\n";

            if (nr == 2)
            {
                table2 = true;
            }
        }

        /// <summary>
        /// Set at the start of WriteHoles from the settings and the part's VFmat/VBmat, then read
        /// by HorHoleData for every horizontal hole.
        /// </summary>
        private bool insertDowels;
        private bool insertDowels4x;

        /// <summary>
        /// Writes one horizontal hole, either as a &lt;192 dowel block or as a &lt;103 drilling
        /// block. It returns false without writing anything when a dowel hole comes up on side 1 of
        /// a two-sided part. WriteHoles then restores the hole's direction and keeps it for side 2.
        /// ang is used only for HorDirs.C.
        /// </summary>
        private bool HorHoleData(double xm, double ym, double z, double dia, double dep, HorDirs hor_dir, string raster, string kol, string ang)
        {
            string line;
            string tool_name;
            string b_53 = "0";
            string g_53 = "0";
            string z_str;

            // A hole at exactly half the thickness is written as an expression on the thickness
            // variable: deb 18 and z 9 give strT + "/2".
            if (z == pMtc.deb / 2)
            {
                z_str = strT + "/2";
            }
            else
            {
                z_str = z.FormatUni(1);
            }

            // multipass
            bool mpass = dia >= cncSettings.MultiPassDia || dep >= cncSettings.MultiPassDepth;

            //twin strip
            double decimal_digits;
            // The fractional part of the depth, rounded to 5 places, carries the dowel and glue
            // flags for diameter 8. Depth 30.01 gives 0.01, so LN and DB are both "1". Depth 29.99
            // gives 0.99, so only DB is "1". Any other depth leaves both "0".
            decimal_digits = Math.Round(dep - Math.Floor(dep), 5);
            if (dia == 8 && decimal_digits == 0.01)
            {
                b_53 = "1";
                g_53 = "1";
            }
            else if (dia == 8 && decimal_digits == 0.99)
            {
                b_53 = "0";
                g_53 = "1";
            }

            // dowels on at least half dowel length holes
            if (dep < cncSettings.DowelLength / 2.0) { g_53 = "0"; }

            // insert dowels
            if (insertDowels && g_53 == "1" &&
                (hor_dir == HorDirs.XP || hor_dir == HorDirs.XM || ((hor_dir == HorDirs.YP || hor_dir == HorDirs.YM) && insertDowels4x)))
            {
                // The check comes before anything is added to pCode, so a refused hole leaves no
                // partial block behind.
                if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 1)
                {
                    return false;
                }

                // Dowel block: positions, depth and count as for drilling, plus glue time, dowel
                // length and a dowel depth of the hole depth minus DowelDepMinus. For example
                // 30.01 - 1 = 29.01, written with one decimal.
                pCode.Add("<192 \\Duebeln\\");

                line = "MI=\"0\"\r\n";
                line += "XA=\"" + xm.FormatUni(1) + "\"\r\n";
                line += "YA=\"" + ym.FormatUni(1) + "\"\r\n";
                line += "ZA=\"" + z_str + "\"\r\n";
                line += "DU=\"" + dia.FormatUni(1) + "\"\r\n";
                line += "TI=\"" + dep.FormatUni(1) + "\"\r\n";
                line += "ANA=\"10\"\r\n";
                line += "BM=\"" + hor_dir + "\"\r\n";
                line += "AN=\"" + kol + "\"\r\n";
                line += "AB=\"" + raster + "\"\r\n";
                line += "BM2=\"STD\"\r\n";
                line += "ZT=\"0\"\r\n";
                line += "RM=\"0\"\r\n";
                line += "VW=\"0\"\r\n";
                line += "BO=\"1\"\r\n";
                line += "LN=\"" + b_53 + "\"\r\n";
                line += "DB=\"" + g_53 + "\"\r\n";
                line += "LZ=\"" + cncSettings.GlueTime + "\"\r\n";
                line += "DT=\"" + (dep - cncSettings.DowelDepMinus).FormatUni(1) + "\"\r\n";
                line += "DL=\"" + cncSettings.DowelLength.FormatUni(1) + "\"\r\n";
                line += "RT=\"1\"\r\n";
                line += "EZ=\"100\"\r\n";
                line += "SM=\"0\"\r\n";
                line += "S_=\"STANDARD\"\r\n";
                line += "HP=\"0\"\r\n";
                line += "SP=\"0\"\r\n";
                line += "YVE=\"0\"\r\n";
                line += "WW=\"0\"\r\n";
                line += "ASG=\"2\"\r\n";
                line += "KAT=\"0\"\r\n";
                line += "MNM=\"Dubeln horizontal\"\r\n";
                line += "ORI=\"1\"\r\n";
                line += "MX=\"0\"\r\n";
                line += "MY=\"0\"\r\n";
                line += "MZ=\"0\"\r\n";
                line += "MXF=\"0\"\r\n";
                line += "MYF=\"0\"\r\n";
                line += "MZF=\"0\"\r\n";
                line += "SYA=\"0\"\r\n";
                line += "SYV=\"0\"\r\n";
                line += "KO=\"00\"\r\n";
            }
            else
            {
                // no dowel - normal bmr
                tool_name = "";
                // Diameter 8 skips the tool lookup, so DU is written. Other diameters look up an
                // "HC" tool and fall back to DU when none is found.
                if (dia != 8)
                {
                    tool_name = cncSettings.Drills.GetToolNr(dia, "HC");
                }

                pCode.Add("<103 \\horizontal bohren\\");
                line = "XA=\"" + xm.FormatUni(1) + "\"\r\n";
                line += "YA=\"" + ym.FormatUni(1) + "\"\r\n";
                line += "ZA=\"" + z_str + "\"\r\n";
                if (string.IsNullOrEmpty(tool_name))
                {
                    line += "DU=\"" + MtConvert.FormatUni(dia) + "\"\r\n";
                }
                else
                {
                    line += "T_=\"" + tool_name + "\"" + EOL;
                }
                line += "TI=\"" + MtConvert.FormatUni(dep) + "\"\r\n";
                line += "BM=\"" + hor_dir + "\"\r\n";
                if (hor_dir == HorDirs.C)
                {
                    line += "WI=\"" + ang + "\"\r\n";
                }
                line += "AN=\"" + kol + "\"\r\n";
                line += "AB=\"" + raster + "\"\r\n";

                // Multi-pass drilling writes the single-pass depth as ZT and that depth plus 5 as
                // RM: a setting of 10 gives RM 15.
                if (mpass)
                {
                    line += "BM2=" + "\"" + "BMR" + "\"" + EOL;
                    line += "ZT=" + "\"" + cncSettings.MultiPassSingleDep + "\"" + EOL;
                    line += "RM=" + "\"" + (cncSettings.MultiPassSingleDep + 5) + "\"" + EOL;
                }
            }

            // Horizontal blocks get a fixed O line when AllowDoubleSided is on; unlike vertical
            // holes, they do not use sideCondition.
            if (pMtc.SidesCount == MtcSides.DoubleSided && cncSettings.NcStop == false && cncSettings.AllowDoubleSided == true)
            {
                if (cncSettings.DoubleSidedSpindles == false)
                {
                    line += "??=\"O\"\r\n";
                }
            }

            pCode.Add(line);

            // Horizontal holes are tagged for table 2, which also sets table2.
            if (cncSettings.TwoTables)
            {
                SetTable(2);
            }

            return true;
        }
        /// <summary>
        /// For the BHT800 type a horizontal hole becomes a call to the HBOHR.MPR component with its
        /// data as VA parameters. The coordinate along the drilling axis is set to 0, and the angle
        /// is 0, 180, 90 or 270 for XP, XM, YP and YM. Any other direction shows a message but
        /// still writes the block with angle 0.
        /// </summary>
        private void HorHoleDataMacro(double xm, double ym, double zm, double dia, double dep, HorDirs hor_dir, string raster, string kol)
        {
            string line;
            string ang_str = "0";

            if (hor_dir == HorDirs.XP)
            {
                xm = 0;
                ang_str = "0";
            }
            else if (hor_dir == HorDirs.XM)
            {
                xm = 0;
                ang_str = "180";
            }
            else if (hor_dir == HorDirs.YP)
            {
                ym = 0;
                ang_str = "90";
            }
            else if (hor_dir == HorDirs.YM)
            {
                ym = 0;
                ang_str = "270";
            }
            else
            {
                MessageBox.Show("Hor. holes: Wrong hor_dir: " + hor_dir);
            }

            pCode.Add("<139 \\Komponente\\");
            line = "IN=\"HBOHR.MPR\"\r\n";
            line += "XA=\"" + xm.FormatUni(1) + "\"\r\n";
            line += "YA=\"" + ym.FormatUni(1) + "\"\r\n";
            line += "ZA=\"0\"\r\n";
            line += "EM=\"0\"\r\n";
            line += "VA=\"ZPos " + zm.FormatUni(1) + "\"\r\n";
            line += "VA=\"Durchm " + dia.FormatUni(1) + "\"\r\n";
            line += "VA=\"Tiefe " + dep.FormatUni(1) + "\"\r\n";
            line += "VA=\"Anzahl " + kol + "\"\r\n";
            line += "VA=\"Raster " + raster + "\"\r\n";
            line += "VA=\"Winkel " + ang_str + "\"\r\n";

            pCode.Add(line);
        }
        /// <summary>
        /// For the ABD type a horizontal hole becomes a component call that takes an edge number
        /// and the position along that edge. XP and XM use ym, YP and YM use xm. An unknown
        /// direction shows a message and writes edge 1 at position 0.
        /// </summary>
        private void HorHoleABD(double xm, double ym, double zm, double dia, double dep, HorDirs hor_dir, string raster, string kol)
        {
            string line;
            string edge = "1";
            double pos = 0;
            string b_53 = "0";
            string g_53 = "0";

            if (hor_dir == HorDirs.XP)
            {
                pos = ym;
                edge = "2";
            }
            else if (hor_dir == HorDirs.XM)
            {
                pos = ym;
                edge = "4";
            }
            else if (hor_dir == HorDirs.YP)
            {
                pos = xm;
                edge = "1";
            }
            else if (hor_dir == HorDirs.YM)
            {
                pos = xm;
                edge = "3";
            }
            else
            {
                MessageBox.Show("Hor. holes: Wrong hor_dir: " + hor_dir);
            }

            double decimal_digits;
            // Same dowel/glue rule from the depth fraction as in HorHoleData, without the
            // half-dowel-length check.
            decimal_digits = Math.Round(dep - Math.Floor(dep), 5);
            if (dia == 8 && decimal_digits == 0.01)
            {
                b_53 = "1";
                g_53 = "1";
            }
            else if (dia == 8 && decimal_digits == 0.99)
            {
                b_53 = "0";
                g_53 = "1";
            }


            // Slovenian language selects abd_slo.mpr, with English parameter names plus glue time
            // and dowel length. Other languages use ABD_DEU.MPR with German parameter names and
            // without those two.
            if (Global.Params.Language == Languages.Slovenski)
            {

                pCode.Add("<139 \\Komponenta\\");
                line = "IN=\"abd_slo.mpr\"\r\n";
                line += "XA=\"0.0\"\r\n";
                line += "YA=\"0.0\"\r\n";
                line += "ZA=\"0.0\"\r\n";
                line += "EM=\"0\"\r\n";
                line += "VA=\"Edge " + edge + "\"\r\n";
                line += "VA=\"Pos " + pos.FormatUni(1) + "\"\r\n";
                line += "VA=\"ZPos " + zm.FormatUni(1) + "\"\r\n";
                line += "VA=\"Diameter " + dia.FormatUni(1) + "\"\r\n";
                line += "VA=\"depth " + dep.FormatUni(1) + "\"\r\n";
                line += "VA=\"dowel " + g_53 + "\"\r\n";
                line += "VA=\"glue " + b_53 + "\"\r\n";
                line += "VA=\"number " + kol + "\"\r\n";
                line += "VA=\"grid " + raster + "\"\r\n";
                line += "VA=\"center 0\"\r\n";
                line += "VA=\"Gluetime " + cncSettings.GlueTime + "\"\r\n";
                line += "VA=\"DLength " + cncSettings.DowelLength.FormatUni(1) + "\"\r\n";
            }
            else
            {
                pCode.Add("<139 \\Komponente\\");
                line = "IN=\"ABD_DEU.MPR\"\r\n";
                line += "XA=\"0.0\"\r\n";
                line += "YA=\"0.0\"\r\n";
                line += "ZA=\"0.0\"\r\n";
                line += "EM=\"0\"\r\n";
                line += "VA=\"Kante " + edge + "\"\r\n";
                line += "VA=\"Pos " + pos.FormatUni(1) + "\"\r\n";
                line += "VA=\"ZPos " + zm.FormatUni(1) + "\"\r\n";
                line += "VA=\"Durchm " + dia.FormatUni(1) + "\"\r\n";
                line += "VA=\"Tiefe " + dep.FormatUni(1) + "\"\r\n";
                line += "VA=\"duebeln " + g_53 + "\"\r\n";
                line += "VA=\"leimen " + b_53 + "\"\r\n";
                line += "VA=\"Anzahl " + kol + "\"\r\n";
                line += "VA=\"Raster " + raster + "\"\r\n";
                line += "VA=\"zentrum 0\"\r\n";
            }

            pCode.Add(line);
        }
        /// <summary>
        /// Writes a &lt;104 block for a hole at any angle. Tilt from vertical is acos(|z|) in
        /// degrees: z 0.707 gives 45. The XY heading comes from the direction with z set to 0 and
        /// normalized. dir is the hole's own vector passed by the caller, and its z is zeroed here.
        /// </summary>
        private void UniHoleData(double xm, double ym, double zm, double dia, double dep, string raster, string kol, CVector3D dir)
        {
            string line;
            double wi = 0;
            double eh = 0;

            pCode.Add("<104 \\univerzalne luknje\\");

            line = "XA=\"" + xm.FormatUni(1) + "\"\r\n";
            line += "YA=\"" + ym.FormatUni(1) + "\"\r\n";
            line += "ZA=\"" + zm.FormatUni(1) + "\"\r\n";
            line += "DU=\"" + dia.FormatUni(1) + "\"\r\n";
            line += "TI=\"" + dep.FormatUni(1) + "\"\r\n";
            line += "AN=\"" + kol + "\"\r\n";
            line += "AB=\"" + raster + "\"\r\n";

            eh = MtConvert.RadToDeg(Math.Acos(Math.Abs(dir.z)));

            dir.z = 0;
            dir.Normalize();
            wi = MtConvert.RadToDeg(dir.AngleOfVector_XY());

            // The heading follows the origin: RightBack turns it by 180 (30 becomes 210), and
            // LeftBack mirrors it (30 becomes 330, 0 stays 0). The % 360 keeps results below 360.
            if (cncSettings.Nicla == WWnullpoints.RightBack)
            {
                wi = (wi + 180) % 360;
            }
            else if (cncSettings.Nicla == WWnullpoints.LeftBack)
            {
                wi = (360 - wi) % 360;
            }

            line += "CA=\"" + MtConvert.FormatUni(wi, 3) + "\"\r\n";
            line += "WI=\"" + MtConvert.FormatUni(eh, 3) + "\"\r\n";

            pCode.Add(line);
        }

        /// <summary>
        /// Writes the part's holes, dispatching on hole type and machine type, and removes each
        /// written hole from pListHoles. Holes that are skipped stay in the list for a later side
        /// or table.
        /// </summary>
        private void WriteHoles()
        {
            Double xm;
            Double ym;
            Double zm;
            Double dia;
            Double dep;
            Double angle;
            CVector3D dir;
            MtcHole pHole;
            string raster;
            string kol;
            string kot;

            bool secondTable = false;


            // Dowels go into varnished parts only when InsertDowelsInVarnishedParts is set;
            // otherwise both VFmat and VBmat must be empty.
            if (cncSettings.InsertDowelsInVarnishedParts)
            {
                insertDowels = cncSettings.InsertDowels;
                insertDowels4x = cncSettings.InsertDowels4x;
            }
            else
            {
                insertDowels = cncSettings.InsertDowels && string.IsNullOrEmpty(pMtc.cur_einfo.VFmat) && string.IsNullOrEmpty(pMtc.cur_einfo.VBmat);
                insertDowels4x = cncSettings.InsertDowels4x && string.IsNullOrEmpty(pMtc.cur_einfo.VFmat) && string.IsNullOrEmpty(pMtc.cur_einfo.VBmat);
            }


            // One pass normally. With two tables, the first pass holds back horizontal holes.
            // After it secondTable is set and a second pass writes them.
            do
            {
                for (int i = 0; i < pMtc.pListHoles.Count; i++)
                {
                    pHole = pMtc.pListHoles[i];

                    // Horizontal holes more than MaxZdistHorHole from the top face are left
                    // unwritten and in the list when the setting is between 0 and 99: deb 18, zm 4
                    // and a limit of 10 give 14 > 10. The empty branches fall past DeleteHole,
                    // which keeps the hole.
                    if (pHole.type == MtcHoleTypes.Horizontal && (cncSettings.MaxZdistHorHole > 0) && (cncSettings.MaxZdistHorHole < 99) && (pMtc.deb - pHole.zm) > cncSettings.MaxZdistHorHole)
                    {
                        // hor luknja predaleč od spodnje površine
                    }
                    else if (cncSettings.TwoTables && (!secondTable && pHole.type == MtcHoleTypes.Horizontal))
                    {
                        // move to second table
                    }
                    else if (pHole.dir.z == 1 && cncSettings.DoubleSidedSpindles == false)
                    {
                        // Upward-pointing holes need the double-sided spindles; without them they
                        // stay in the list for the turned side.
                        continue;
                    }
                    else
                    {
                        // Coordinates are converted to the chosen origin; the direction copy has z
                        // set to 0, so only its XY heading is used for the angle below.
                        xm = ProcessX(pHole.xm);
                        ym = ProcessY(pHole.ym);
                        zm = pHole.zm;
                        dia = pHole.dia;
                        dep = pHole.dep;
                        dir = new CVector3D(pHole.dir);
                        dir.z = 0;

                        // Repeat spacing and count are formatted once here; the origin handling
                        // below may negate the spacing.
                        raster = MtConvert.FormatUni(pHole.GetRepeatRaster());
                        kol = MtConvert.FormatUni(pHole.rep, 0);

                        if (pHole.type == MtcHoleTypes.Vertical)
                        {
                            angle = pHole.GetRepeatAngle();

                            // A right back origin turns the repeat direction by 180°. A left back
                            // origin mirrors Y, so only directions other than along X (0 or 180)
                            // are mirrored.
                            if (cncSettings.Nicla == WWnullpoints.RightBack)
                            {
                                angle += 180;
                            }
                            else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                            {
                                if ((angle != 0) && (angle != 180))
                                {
                                    angle = -angle;
                                }
                            }

                            kot = MtConvert.FormatUni(angle, 3); // pri 0.001 napake na cim manjsih kotih

                            VerHoleData(xm, ym, pHole, kot);
                        }
                        else if (pHole.type == MtcHoleTypes.Horizontal)
                        {
                            // The direction is changed on the hole itself, so it is saved and put
                            // back when HorHoleData keeps the hole for side 2.
                            HorDirs origDir = pHole.hor_dir;
                            if (cncSettings.Nicla == WWnullpoints.RightBack)
                            {
                                // RightBack reverses both axes: every direction flips and the
                                // spacing is negated ("32" becomes "-32").
                                if (pHole.hor_dir == HorDirs.XP)
                                {
                                    pHole.hor_dir = HorDirs.XM;
                                }
                                else if (pHole.hor_dir == HorDirs.XM)
                                {
                                    pHole.hor_dir = HorDirs.XP;
                                }
                                else if (pHole.hor_dir == HorDirs.YM)
                                {
                                    pHole.hor_dir = HorDirs.YP;
                                }
                                else if (pHole.hor_dir == HorDirs.YP)
                                {
                                    pHole.hor_dir = HorDirs.YM;
                                }

                                raster = MtConvert.FormatUni(-MtConvert.StrToFloatDef(raster, 0));
                            }
                            else if (cncSettings.Nicla == WWnullpoints.LeftBack)
                            {
                                // LeftBack mirrors Y only. YP and YM swap, and the spacing is
                                // negated only for holes drilled along X.
                                if (pHole.hor_dir == HorDirs.YM)
                                {
                                    pHole.hor_dir = HorDirs.YP;
                                }
                                else if (pHole.hor_dir == HorDirs.YP)
                                {
                                    pHole.hor_dir = HorDirs.YM;
                                }

                                if (pHole.hor_dir == HorDirs.XM || pHole.hor_dir == HorDirs.XP)
                                {
                                    raster = MtConvert.FormatUni(-MtConvert.StrToFloatDef(raster, 0));
                                }
                            }


                            // The angle for HorDirs.C comes from the XY heading of the direction,
                            // turned by 180 for RightBack.
                            angle = MtConvert.RadToDeg(dir.AngleOfVector_XY());

                            if (cncSettings.Nicla == WWnullpoints.RightBack)
                            {
                                angle += 180;
                            }

                            kot = MtConvert.FormatUni(angle, 3); // pri 0.001 napake na cim manjsih kotih

                            // The machine type chooses the writer; only the generic HorHoleData
                            // can refuse a hole.
                            if (cncSettings.Type == WWtypes.BHT800)
                            {
                                HorHoleDataMacro(xm, ym, zm, dia, dep, pHole.hor_dir, raster, kol);
                            }
                            else if (cncSettings.Type == WWtypes.ABD)
                            {
                                HorHoleABD(xm, ym, zm, dia, dep, pHole.hor_dir, raster, kol);
                            }
                            else if (!HorHoleData(xm, ym, zm, dia, dep, pHole.hor_dir, raster, kol, kot))
                            {
                                // A refused hole gets its original direction back, and continue
                                // skips DeleteHole so it stays for the next side.
                                pHole.hor_dir = origDir;
                                continue;
                            }
                        }
                        else if (pHole.type == MtcHoleTypes.Universal)
                        {
                            UniHoleData(xm, ym, zm, dia, dep, raster, kol, pHole.dir);
                        }

                        // The written hole is removed through DeleteHole, which takes the loop
                        // index by ref.
                        pMtc.DeleteHole(ref i);
                    }
                }

                // After the first pass with two tables, a transfer from table 1 to 2 is written if
                // holes remain. The loop then repeats with secondTable set; any other case ends
                // the loop.
                if (cncSettings.TwoTables && !secondTable)
                {
                    secondTable = true;
                    if (pMtc.pListHoles.Count > 0) { TransferWorkpiece(1, 2); }
                }
                else
                {
                    break;
                }

            }
            while (true);
        }


        /// <summary>
        /// Writes each lamello that is not at AngA -90, either as a component call or as contours
        /// built by CncMacro.CreateClamex. Contours built that way are appended to pListKontura and
        /// written at the end by WriteKontura, together with any contours still in the list.
        /// Lamellos at -90 stay in the list.
        /// </summary>
        private void WriteLamellos()
        {
            string line;
            double xm = 0;
            double ym = 0;
            double zm;
            string cmp = "";

            for (int i = 0; i < pMtc.pListLamellos.Count; i++)
            {
                MtcLamello lamello = pMtc.pListLamellos[i];

                if (lamello.AngA == -90)
                {
                    continue;
                }

                xm = ProcessX(lamello.xm);
                ym = ProcessY(lamello.ym);
                zm = lamello.zm;
                cmp = "";

                // A 5-axis machine uses the universal component for all angles. Otherwise AngA 90
                // uses the vertical component and AngA 0 the horizontal one. Any other angle, or
                // an empty setting, leaves cmp empty and goes the contour route.
                if (cncSettings.AxisNo == 5)
                {
                    cmp = cncSettings.ClamexCompUni;
                }
                else
                {
                    if (Math.Abs(lamello.AngA) == 90)
                    {
                        cmp = cncSettings.ClamexCompVer;
                    }
                    else if (lamello.AngA == 0)
                    {
                        cmp = cncSettings.ClamexCompHor;
                    }
                }

                if (!string.IsNullOrEmpty(cmp))
                {
                    // The XY angle is turned by 180 for RightBack and wrapped into 0 to 360: 270
                    // becomes 90.
                    double xy_angle = lamello.AngC;
                    if (cncSettings.Nicla == WWnullpoints.RightBack)
                    {
                        xy_angle += 180;
                        if (xy_angle >= 360) { xy_angle -= 360; }
                    }
                    // Incline is 90 - AngA: AngA 0 gives 90, AngA 90 gives 0.
                    double incline = -(lamello.AngA - 90);


                    pCode.Add("<139 \\Komponente\\");
                    line = "IN=" + cmp.DoubleQuoted() + EOL;
                    line += "XA=\"" + xm.FormatUni(1) + "\"\r\n";
                    line += "YA=\"" + ym.FormatUni(1) + "\"\r\n";
                    line += "ZA=\"" + zm.FormatUni(1) + "\"\r\n";
                    line += "VA=\"XP 0\"\r\n";
                    line += "VA=\"YP 0\"\r\n";
                    line += "VA=\"ZP 0\"\r\n";
                    line += "VA=\"Drill 0\"\r\n";
                    line += "VA=\"XY_Angle " + xy_angle.FormatUni(1) + "\"\r\n";
                    line += "VA=\"Incline " + incline.FormatUni(1) + "\"\r\n";

                    pCode.Add(line);
                }
                else
                {
                    CncMacro cm = CncMacro.CreateClamex(lamello, cncSettings);
                    pMtc.pListKontura.AddRange(cm.ListKontura);
                }

                pMtc.DeleteLamello(ref i);
            }

            if (pMtc.pListKontura.Count > 0)
            {
                WriteKontura();
            }
        }

        /// <summary>
        /// Arc code from size and direction: small CCW 1, small CW 0, large CCW 3, large CW 2. A
        /// LeftBack origin mirrors Y, which reverses the turn, so each pair is swapped. Any other
        /// combination falls back to "1".
        /// </summary>
        private string GetArcDir(MtcKonturaData pData)
        {
            if ((pData.ArcLarge == false) && (pData.ArcDir == ArcDirs.CCW))
            {
                if (cncSettings.Nicla != WWnullpoints.LeftBack) return "1";
                return "0";
            }
            else if ((pData.ArcLarge == false) && (pData.ArcDir == ArcDirs.CW))
            {
                if (cncSettings.Nicla != WWnullpoints.LeftBack) return "0";
                return "1";
            }
            else if ((pData.ArcLarge == true) && (pData.ArcDir == ArcDirs.CCW))
            {
                if (cncSettings.Nicla != WWnullpoints.LeftBack) return "3";
                return "2";
            }
            else if ((pData.ArcLarge == true) && (pData.ArcDir == ArcDirs.CW))
            {
                if (cncSettings.Nicla != WWnullpoints.LeftBack) return "2";
                return "3";
            }

            return "1";
        }

        /// <summary>
        /// Right and Left tool correction map to their codes; any other value gives no correction.
        /// </summary>
        private string GetCorrection(ToolCorrection corr)
        {
            if (corr == ToolCorrection.Right)
            {
                return "WRKR";
            }
            else if (corr == ToolCorrection.Left)
            {
                return "WRKL";
            }

            return "NoWRK";
        }


        /// <summary>
        /// Chooses the plane from exact unit directions, testing x before y: -1/+1 in x give
        /// Left/Right, and -1/+1 in y give Front/Rear. Everything else, tilted directions included,
        /// counts as Top. The direction is not adjusted for the origin here.
        /// </summary>
        private string GetSide(CVector3D dir)
        {
            if (dir.x == -1)
            {
                return WWplanes.Left;
            }
            else if (dir.x == 1)
            {
                return WWplanes.Right;
            }
            else if (dir.y == -1)
            {
                return WWplanes.Front;
            }
            else if (dir.y == 1)
            {
                return WWplanes.Rear;
            }
            else
            {
                return WWplanes.Top;
            }
        }


        /// <summary>
        /// Prepares a contour before it is written: it reorders the start, sets lead-in type and Z
        /// depth, and may change the contour type. It changes the contour in place. A small IZREZ
        /// becomes a POCKET and is processed again once through the recursive call.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    // Non-circular contours are reordered to start at their largest element, which
                    // is then split.
                    if (pKontura.FormType != KonturaFormTypes.Circle)
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                    }

                    // Cutouts whose absolute area exceeds MaximalCuttingAreaToClean are cut along
                    // the outline at -CuttingDep. Smaller ones are cleared as pockets below.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            EntryArc entryArc = new EntryArc();
                            // CuttingArcRad is read as a percentage of the tool radius: 100 with a
                            // tool diameter of 12 gives a 6 entry arc radius.
                            entryArc.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200;
                            entryArc.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                            entryArc.preklop = cncSettings.CuttingOverlap;
                            entryArc.ravni = cncSettings.FormattingLinearLeadIn;
                            pKontura.AddLeadInOut(entryArc);
                        }

                        pKontura.LeadIn.Type = LeadInOutTypes.SideFlyingZ;

                        pKontura.SetAllZ(-cncSettings.CuttingDep);

                        if (cncSettings.CuttingAddBridges)
                        {
                            pKontura.AddBridges(false);
                        }
                        break;
                    }

                    else
                    {
                        // A small circle no wider than two tool diameters stays an IZREZ and is
                        // cut at -CuttingDep. A negative CuttingDep becomes Z -2: a setting of 20
                        // gives -20, and -1 gives -2.
                        if ((pKontura.FormType == KonturaFormTypes.Circle) && (pKontura[0].Dia <= 2 * pKontura.Tool.Dia))
                        {
                            pKontura.SetAllZ((cncSettings.CuttingDep < 0) ? (-2) : (-cncSettings.CuttingDep));
                            break;
                        }

                        // Otherwise the cutout becomes a POCKET at the same depth; the recursive
                        // call reorders only free-form shapes.
                        pKontura.Type = KonturaTypes.POCKET;
                        pKontura.SetAllZ((cncSettings.CuttingDep < 0) ? (-2) : (-cncSettings.CuttingDep));
                        ProcessKontura(pKontura);
                        break;
                    }
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    // Circular and rectangular pockets are left as they are, since WriteKontura
                    // writes them through AddPocket.
                    if (pKontura.FormType != KonturaFormTypes.Free)
                    {
                        break;
                    }

                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    pKontura.LeadIn.Type = LeadInOutTypes.SideFlyingZ;
                    break;
                case KonturaTypes.OpenPocketContour:
                    // Open pocket contours run past their open start, and past their end when they
                    // have more than one element, by 1.5 tool diameters: 15 for a 10 tool.
                    pKontura.Items[0].ExtendStart(1.5 * pKontura.Tool.Dia);
                    pKontura.LeadIn.Type = LeadInOutTypes.Vertical;

                    if (pKontura.Count > 1)
                    {
                        pKontura.Items.Last().ExtendEnd(1.5 * pKontura.Tool.Dia);
                    }
                    break;
                case KonturaTypes.OpenPocketCorrection:
                    pKontura.Items[0].ExtendStart(1.5 * pKontura.Tool.Dia);
                    pKontura.LeadIn.Type = LeadInOutTypes.Vertical;
                    break;
                case KonturaTypes.FORMAT:
                    // For nested parts, small parts (Area <= MinAreaFormattingLeave) are routed at
                    // Z MinAreaFormattingLeaveThk instead of -FormattingDep. WriteCode sets that
                    // value to 1 when it is 0. Parts up to MinAreaFormattingDouble in area, or at
                    // least MinThkFormattingDouble thick, are cut in 2 steps starting at depth 2.
                    if (cncSettings.Nesting && pMtc.Nesting)
                    {
                        pKontura.LeadIn.Type = LeadInOutTypes.SideFlyingZ;

                        if (pMtc.Area <= cncSettings.MinAreaFormattingLeave)
                        {
                            pKontura.SetAllZ(cncSettings.MinAreaFormattingLeaveThk);
                        }
                        else
                        {
                            if (pMtc.Area <= cncSettings.MinAreaFormattingDouble || pMtc.deb >= cncSettings.MinThkFormattingDouble)
                            {
                                pKontura.NoSteps = 2;
                                pKontura.FirstDep = 2.0f;
                                pKontura.SetAllZ(-cncSettings.FormattingDep);
                            }
                            else
                            {
                                pKontura.SetAllZ(-cncSettings.FormattingDep);
                            }
                        }
                    }
                    else
                    {
                        // Without nesting, closed outlines use a side lead-in. Open ones are
                        // extended by 1.5 tool diameters at both ends and entered vertically.
                        if (pKontura.IsClosed())
                        {
                            pKontura.LeadIn.Type = LeadInOutTypes.Side;
                        }
                        else
                        {
                            pKontura.First().ExtendStart(1.5 * pKontura.Tool.Dia);
                            pKontura.Last().ExtendEnd(1.5 * pKontura.Tool.Dia);

                            pKontura.LeadIn.Type = LeadInOutTypes.Vertical;

                        }

                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                    }
                    break;
                case KonturaTypes.FORMAT_CORRECTION:
                    pKontura.Items[0].ExtendStart(1.5 * pKontura.Tool.Dia);
                    pKontura.LeadIn.Type = LeadInOutTypes.Vertical;
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                case KonturaTypes.BRAZDA3:
                    pKontura.LeadIn.Type = LeadInOutTypes.Tangential;
                    break;
                case KonturaTypes.BRAZDA4:
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    pKontura.LeadIn.Type = LeadInOutTypes.Side;
                    break;
                case KonturaTypes.UTOR:
                    // A groove made of a single element keeps its lead-in type unchanged.
                    if (pKontura.Count > 1)
                    {
                        if (pKontura.IsClosed())
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                            pKontura.LeadIn.Type = LeadInOutTypes.SideFlyingZ;
                        }
                        else
                        {
                            pKontura.LeadIn.Type = LeadInOutTypes.Tangential;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Contour number: reset to 1 when a file starts and raised after every contour written. It
        /// labels the point block ]ko and the EA/EE element references in pocket and milling
        /// blocks.
        /// </summary>
        private int ko;
        /// <summary>
        /// Writes and removes the contours in pListKontura. It is called from SaveCode,
        /// WriteLamellos and WriteNut, so one call may write contours added by another.
        /// </summary>
        private void WriteKontura()
        {
            pMtc.ProcessOpenPockets(cncSettings.Nesting, true);

            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                MtcKontura pKontura = pMtc.pListKontura[i];

                // Edge-routing contours are held back on the side numbered by
                // EdgeRoutingSecondSide converted to a number, and stay in the list.
                if ((pMtc.SidesCount == MtcSides.DoubleSided) &&
                    (pMtc.CurrentSide == Convert.ToInt16(cncSettings.EdgeRoutingSecondSide)) &&
                    (pKontura.Type == KonturaTypes.EDGE_ROUTING))
                {
                    continue;
                }

                // Bottom-side contours need the double-sided spindles; without them they stay in
                // the list.
                if (pKontura.Side == Sides.BOT && cncSettings.DoubleSidedSpindles == false)
                {
                    continue;
                }

                // A contour that is just a hole is written as a vertical hole with angle "0" and
                // removed without using a contour number.
                if (pKontura.IsHole())
                {
                    MtcHole hole = pKontura.ToHole();

                    VerHoleData(ProcessX(hole.xm), ProcessY(hole.ym), hole);
                    pMtc.DeleteKontura(ref i);
                    continue;
                }

                // Processing has to come before the Z check and block writing, because it sets the
                // depths and lead-in types they read.
                ProcessKontura(pKontura);

                // When every point shares one Z, the point lines leave Z out and the milling block
                // writes that value as ZA.
                bool allSameZ = pKontura.IsAllSameZ();
                string plane = GetSide(pKontura.Dir);

                if (pKontura.FormType == KonturaFormTypes.Circle)
                {
                    int optMode;
                    // The circle pocket mode for cutouts depends on diameter against tool size.
                    // Above 3 tool diameters it is 0, above 2 it is 80, otherwise 20. With a 10
                    // tool, a 25 circle gives 80. Other types use 80.
                    if (pKontura.Type == KonturaTypes.IZREZ)
                    {
                        if (pKontura[0].Dia > 3 * pKontura.Tool.Dia)
                        {
                            optMode = 0;
                        }
                        else if (pKontura[0].Dia > 2 * pKontura.Tool.Dia)
                        {
                            optMode = 80;
                        }
                        else
                        {
                            optMode = 20;
                        }

                    }
                    else
                    {
                        optMode = 80;
                    }

                    Router tool = cncSettings.GetRouter(cncSettings.CuttingTool, pMtc.sif_mat, pKontura[0].Dia, pMtc.deb - pKontura[0].z1, RouterDirections.Right);
                    // The pocket depth is the thickness minus the start Z, for example 18 - 10 =
                    // 8.
                    AddPocket(pKontura[0].PntCenter.x, pKontura[0].PntCenter.y, pKontura[0].Dia, pKontura[0].Dia, pMtc.deb - pKontura[0].z1, optMode, tool, pKontura[0].r);
                }
                else if (pKontura.FormType == KonturaFormTypes.Rectangle)
                {

                    int optMode = 0;
                    // A rectangle gets mode 80 only when both sides exceed twice the tool
                    // diameter; otherwise it gets 0.
                    if (pKontura.Pocket.Len > 2 * pKontura.Tool.Dia && pKontura.Pocket.Wid > 2 * pKontura.Tool.Dia)
                    {
                        optMode = 80;
                    }

                    AddPocket(pKontura[0].PntCenter.x, pKontura[0].PntCenter.y, pKontura.Pocket.Len, pKontura.Pocket.Wid, pMtc.deb - pKontura[0].z1, optMode, pKontura.Tool, pKontura[0].r, pKontura.Pocket.AngC);
                }
                else
                {
                    for (int j = 0; j < pKontura.Count; j++)
                    {
                        MtcKonturaData pData = pKontura[j];

                        // The first element also opens the point block numbered ko. Every element
                        // is then written under index j + 1, so a contour with n elements ends at
                        // n, which EE=ko:n refers to.
                        if (j == 0)
                        {
                            AddStartPoint(ko, plane, pData.x1, pData.y1, pData.z1, allSameZ,
                                cncSettings.Nesting && pMtc.Nesting && pKontura.Type == KonturaTypes.FORMAT);
                        }

                        if (pData.type == MegaType.LINE)
                        {
                            AddLine(j + 1, pData.x2, pData.y2, pData.z2, allSameZ);
                        }
                        else if (pData.type == MegaType.ARC)
                        {
                            AddArc(j + 1, pData.x2, pData.y2, pData.z2, allSameZ, pData.r, pData);
                        }

                        // After the last element, found by reference, the block that machines the
                        // contour is added: a free pocket for pocket types, contour milling
                        // otherwise.
                        if (pData == pKontura.Last())
                        {
                            if (pKontura.Type == KonturaTypes.POCKET || pKontura.Type == KonturaTypes.OpenPocket)
                            {
                                double dep = 0;

                                // On the top plane depth is measured from the thickness; on a side
                                // plane it is -z1.
                                if (plane == WWplanes.Top)
                                {
                                    dep = pMtc.deb - pKontura[0].z1;
                                }
                                else
                                {
                                    dep = -pKontura[0].z1;
                                }

                                AddFreePocket(pKontura, dep);
                            }
                            else
                            {
                                AddKonturFrasen(pKontura, pData.z1, allSameZ);
                            }
                        }
                    }
                }

                pMtc.DeleteKontura(ref i);

                ko++;
            }
        }


        /// <summary>
        /// Writes grooves from pListNut when AutoNutFalz is on. For each groove, open ends may be
        /// extended and a closed pocket contour may be added. The groove block is then written, and
        /// any contours added at that point are written straight after it. Bottom grooves without
        /// double-sided spindles stay in the list.
        /// </summary>
        private void WriteNut()
        {
            if (cncSettings.AutoNutFalz == false)
            {
                return;
            }

            string mode = "";
            MtcZaga pZaga;
            Saw saw;

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                pZaga = pMtc.pListNut[i];

                if (pZaga.Side == Sides.BOT && cncSettings.DoubleSidedSpindles == false)
                {
                    continue;
                }

                saw = pZaga.GetSawTool(pMtc.CncSettings);

                // Grooves open at both ends with no custom extension use MOD2 unextended.
                // Otherwise the mode comes from SawMode, and each open end is extended by
                // NutFalzExtension.
                if (pZaga.ClosedStart != true && pZaga.ClosedEnd != true && cncSettings.UseCustomOpenNutExtension == false)
                {
                    mode = "MOD2";
                }
                else
                {
                    mode = "MOD" + MtConvert.BoolToStr(cncSettings.SawMode);

                    if (pZaga.ClosedStart == false)
                    {
                        pZaga.ExtendStart(cncSettings.NutFalzExtension);
                    }
                    if (pZaga.ClosedEnd == false)
                    {
                        pZaga.ExtendEnd(cncSettings.NutFalzExtension);
                    }
                }

                // The return value decides whether WriteKontura runs after the groove block. The
                // false argument is passed through to AddClosedNutPocket.
                bool writeKontura = pZaga.AddClosedNutPocket(pMtc.pListKontura, false);
                AddNut(pZaga, mode, saw);
                if (writeKontura)
                {
                    WriteKontura();
                }

                pMtc.DeleteNut(ref i);
            }
        }

        /// <summary>
        /// Writes straight and angled saw cuts from pListCut as &lt;124 blocks. For angled cuts the
        /// line is shifted by the depth times the angle's tangent, so the cut meets the intended
        /// edge. Written cuts are removed.
        /// </summary>
        private void WriteCut()
        {
            double overCut = cncSettings.MitterScoring;
            string miterTool = cncSettings.MitterTool;

            for (int i = 0; i < pMtc.pListCut.Count; i++)
            {
                MtcCut pCut = pMtc.pListCut[i];

                // Angled cuts wait for side 2 of a two-sided part, and need AutoMitter, which the
                // constructor clears without its licence.
                if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 1 && pCut.AngA != 0)
                {
                    continue;
                }
                else if (pCut.AngA != 0 && cncSettings.AutoMitter == false)
                {
                    continue;
                }

                int xy;
                // Positive angles reverse the cut, use XY 1, and are shifted by z * tan(AngA) when
                // z lies strictly between 0 and deb - 2: 45 at z 10 gives 10. Other angles use XY
                // 0 and are shifted by (deb - z) * tan(-AngA) when z < deb - 2: -45 at z 0 with
                // deb 18 gives 18. A 0 angle has a zero tangent, so it gives no shift.
                if (pCut.AngA > 0)
                {
                    pCut.Reverse();

                    xy = 1;

                    if (pCut.z > 0 && pCut.z < pMtc.deb - 2)
                    {
                        pCut.Offset(pCut.z * Math.Tan(MtConvert.DegToRad(pCut.AngA)));
                    }
                }
                else
                {
                    xy = 0;

                    if (pCut.z < pMtc.deb - 2)
                    {
                        pCut.Offset((pMtc.deb - pCut.z) * Math.Tan(MtConvert.DegToRad(-pCut.AngA)));
                    }
                }

                // The tool angle is measured from the face: AngA 45 gives 45, and 0 gives 90.
                double ang = 90 - Math.Abs(pCut.AngA);

                AddCut(pCut.xs, pCut.ys, pCut.xe, pCut.ye, pCut.z, xy, -cncSettings.MiterCutThrough, ang, pCut.Corr, "MOD2",
                    cncSettings.Routers[cncSettings.MitterTool]);

                pMtc.DeleteCut(ref i);
            }
        }

        /// <summary>
        /// Writes sub-program calls stored as holes in pListSubPrograms. Vertical ones go at Z 0
        /// and horizontal ones at their zm. Entries pointing +X stay in the list. Entries of other
        /// types are removed without output.
        /// </summary>
        private void WriteSubPrograms()
        {
            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
            {
                MtcHole pHole = pMtc.pListSubPrograms[i];

                if (pHole.dir.x == 1)
                {
                    continue;
                }

                if (pHole.type == MtcHoleTypes.Vertical)
                {
                    AddSubProgram(pHole.xm, pHole.ym, 0, pHole.sub_program, "");
                }
                else if (pHole.type == MtcHoleTypes.Horizontal)
                {
                    AddSubProgram(pHole.xm, pHole.ym, pHole.zm, pHole.sub_program, "");
                }

                pMtc.DeleteSubProgram(ref i);
            }
        }

        /// <summary>
        /// Appends an NC stop block as single-line entries at NcStopX/NcStopY, followed by an empty
        /// entry. WriteCode uses it between the two sides of a shared file.
        /// </summary>
        private void AddNCstop()
        {
            pCode.Add("<117 \\NCStop\\");
            pCode.Add("KM=\"NC stop\"");
            pCode.Add("VL=\"1\"");
            pCode.Add("XA=\"" + MtConvert.FormatUni(cncSettings.NcStopX) + "\"");
            pCode.Add("F_=\"30\"");
            pCode.Add("YA=\"" + MtConvert.FormatUni(cncSettings.NcStopY) + "\"");
            pCode.Add("_Y=\"1\"");
            pCode.Add("_X=\"1\"");
            pCode.Add("XV=\"0\"");
            pCode.Add("YV=\"0\"");
            pCode.Add("WT=\"0.0\"");
            pCode.Add("ZR=\"0\"");
            pCode.Add("KAT=\"NC-stop\"");
            pCode.Add("MNM=\"NC-stop\"");
            pCode.Add("");
        }


        /// <summary>
        /// Writes one &lt;115 console block with its header inside the same entry. Every vacuum cup
        /// gets indexed YA, TY, WI and VA lines, numbered from 1. TY is 1 when the cup matches the
        /// VakuumSX/VakuumSY size and not the main VakuumX/VakuumY size; otherwise it is 0.
        /// </summary>
        private void ConsoleData(MtcConsole pConsole, bool last)
        {
            MtcVakuum pVak;
            string ch;

            string line = "<115 \\SaugerK\\\r\n";
            // With two tables the last console is placed at 112 before the far end, using the
            // length variable.
            if (cncSettings.TwoTables && last == true)
            {
                line += "XA=\"" + strL + "-112\"\r\n";
            }
            else
            {
                line += "XA=\"" + MtConvert.FormatUni(pConsole.xs, 2) + "\"\r\n";
            }

            line += "AN=\"" + pConsole.VakuumCount() + "\"\r\n";
            for (int i = 0; i < pConsole.VakuumCount(); i++)
            {
                pVak = pConsole.GetItem(i);

                if (pVak.dx == cncSettings.VakuumX && pVak.dy == cncSettings.VakuumY)
                {
                    ch = "0";
                }
                else if (pVak.dx == cncSettings.VakuumSX && pVak.dy == cncSettings.VakuumSY)
                {
                    ch = "1";
                }
                else
                {
                    ch = "0";
                }

                line += "YA" + (i + 1) + "=\"" + MtConvert.FormatUni(pVak.ys, 2) + "\"\r\n";
                line += "TY" + (i + 1) + "=\"" + ch + "\"\r\n";
                line += "WI" + (i + 1) + "=\"0\"\r\n";
                line += "VA" + (i + 1) + "=\"1\"\r\n";
            }

            pCode.Add(line);

            if (cncSettings.TwoTables)
            {
                SetTable(2);
            }
        }

        /// <summary>
        /// Writes and removes the consoles in pListConsoles. On a single table, a &lt;121 block
        /// comes first with DP set to the console count before any are removed.
        /// </summary>
        private void WriteConsoles()
        {
            MtcConsole pConsole;
            bool first = true;

            for (int i = 0; i < pMtc.pListConsoles.Count; i++)
            {
                if (first == true && cncSettings.TwoTables == false)
                {
                    string line = "<121 \\Block\\\r\n";
                    line += "XP=\"0.0\"\r\n";
                    line += "YP=\"0.0\"\r\n";
                    line += "ZP=\"0.0\"\r\n";
                    line += "AX=\"1\"\r\n";
                    line += "AY=\"1\"\r\n";
                    line += "RX=\"0.0\"\r\n";
                    line += "RY=\"0.0\"\r\n";
                    line += "CS=\"0\"\r\n";
                    line += "NM=\"\"\r\n";
                    line += "DP=\"" + pMtc.pListConsoles.Count + "\"\r\n";
                    line += "KO=\"00\"\r\n";

                    pCode.Add(line);

                    first = false;
                }

                pConsole = pMtc.pListConsoles[i];
                ConsoleData(pConsole, i == pMtc.pListConsoles.Count - 1);
                pMtc.DeleteConsole(ref i);
            }
        }

        /// <summary>
        /// Adds a graphical comment block with a fixed name and 40 by 40 size at the given X, Y and
        /// angle strings; Name is not written.
        /// </summary>
        private void WriteEdge(string Name, string X, string Y, string Ang)
        {
            string NM = "Spr.ply";
            string BR = "40";
            string HE = "40";

            string line = "<152 " + "\\Grafischer Kommentar\\\r\n";
            line += "NM=\"" + NM + "\"\r\n";
            line += "XA=\"" + X + "\"\r\n";
            line += "YA=\"" + Y + "\"\r\n";
            line += "BR=\"" + BR + "\"\r\n";
            line += "HE=\"" + HE + "\"\r\n";
            line += "WI=\"" + Ang + "\"";

            pCode.Add(line);
        }

        /// <summary>
        /// Draws a coloured line along each edge whose thickness is not 0: RS along Y 0, RZ along Y
        /// sir, RL along X 0, RD along X dol. The colour is read from MATERIALS/MAT_COL2 for that
        /// edge material, and the label joins the edge caption with the material code.
        /// </summary>
        private void WriteEdges()
        {
            if (pMtc.rob.rs.deb != 0)
            {
                AddGraphicalComment(0, 0, pMtc.dol, 0, Data.ReadInteger("MATERIALS", "MAT_COL2", pMtc.rob.rs.mat),
                    LangSupp.MTpro.LoadString("Komentar.RS") + " " + pMtc.rob.rs.mat);
            }
            if (pMtc.rob.rz.deb != 0)
            {
                AddGraphicalComment(0, pMtc.sir, pMtc.dol, pMtc.sir, Data.ReadInteger("MATERIALS", "MAT_COL2", pMtc.rob.rz.mat),
                    LangSupp.MTpro.LoadString("Komentar.RZ") + " " + pMtc.rob.rz.mat);
            }
            if (pMtc.rob.rl.deb != 0)
            {
                AddGraphicalComment(0, 0, 0, pMtc.sir, Data.ReadInteger("MATERIALS", "MAT_COL2", pMtc.rob.rl.mat),
                    LangSupp.MTpro.LoadString("Komentar.RL") + " " + pMtc.rob.rl.mat);
            }
            if (pMtc.rob.rd.deb != 0)
            {
                AddGraphicalComment(pMtc.dol, 0, pMtc.dol, pMtc.sir, Data.ReadInteger("MATERIALS", "MAT_COL2", pMtc.rob.rd.mat),
                    LangSupp.MTpro.LoadString("Komentar.RD") + " " + pMtc.rob.rd.mat);
            }
        }

        /// <summary>
        /// Writes a component call that moves the part from table from to table to. Mode is 1 when
        /// either side is 200 or less, otherwise 2. The 1-to-2 move passes on the table variables;
        /// the 2-to-3 move uses fixed positions and a Y limit. The block carries its own Table=2
        /// line.
        /// </summary>
        private void TransferWorkpiece(int from, int to)
        {
            string task;
            string mode = "2";

            if (pMtc.sir <= 200 || pMtc.dol <= 200)
            {
                mode = "1";
            }

            task = "<139 \\Komponente\\\r\n";
            task += "IN=\"NF/nf_ltor_" + from + "_" + to + ".mpr\"\r\n";
            task += "XA=\"0.0\"\r\n";
            task += "YA=\"0.0\"\r\n";
            task += "ZA=\"0.0\"\r\n";
            task += "EM=\"0\"\r\n";
            task += "VA=\"Mode " + mode + "\"\r\n";
            task += "VA=\"F 40\"\r\n";

            if (from == 1 && to == 2)
            {
                task += "VA=\"X1 X1\"\r\n";
                task += "VA=\"Y1 Y1\"\r\n";
                task += "VA=\"X2 X2\"\r\n";
                task += "VA=\"Y2 Y2\"\r\n";
                task += "VA=\"C C\"\r\n";
            }
            else if (from == 2 && to == 3)
            {
                task += "VA=\"X2 X2\"\r\n";
                task += "VA=\"Y2 Y2\"\r\n";
                task += "VA=\"X_T2 X2\"\r\n";
                task += "VA=\"Y_T2 Y2\"\r\n";
                task += "VA=\"X_T3 1400\"\r\n";
                task += "VA=\"Y_T3 500\"\r\n";
                task += "VA=\"C_T2_T3 0\"\r\n";
            }

            task += "VA=\"C_Work C_Work\"\r\n";
            task += "VA=\"Table Table\"\r\n";
            task += "VA=\"START " + from + "\"\r\n";
            task += "VA=\"END " + to + "\"\r\n";

            if (from == 1 && to == 2)
            {
                task += "VA=\"PressSuc 0\"\r\n";
            }
            else if (from == 2 && to == 3)
            {
                task += "VA=\"MaxY 1280\"\r\n";
            }

            task += "KAT=\"Komponentenmakro\"\r\n";
            task += "MNM=\"makro za komponente\"\r\n";
            task += "??=\"Table=2\"\r\n";


            pCode.Add(task);
        }

        /// <summary>
        /// Fills pCode for one file and, when end is true, writes it. With header true, the
        /// counters and pCode are reset and the opening blocks are added. FormattingRemoveOuter
        /// decides whether holes and grooves come before or after contours, sub-programs, cuts and
        /// lamellos. With end false the code stays in pCode, so WriteCode can add the second side
        /// to the same file.
        /// </summary>
        private void SaveCode(string file_name, bool header, bool end)
        {
            if (header)
            {
                ko = 1;
                table2 = false;

                pCode.Clear();
                WriteHeader();

                // Fills pListConsoles, which WriteConsoles writes when the file is closed.
                pMtc.AddConsoles();

                if (cncSettings.InsertClamps)
                {
                    // Clamp X values default to "X1 125" and "X2 _BSX-125" unless set in the
                    // settings. They are passed only when UseClampsVariables is on. The clamp
                    // program is placed at 0,0,0 without origin conversion and without dimension
                    // variables.
                    string x1 = "X1 125";
                    if (!string.IsNullOrEmpty(cncSettings.ClampsVariableX1))
                    {
                        x1 = cncSettings.ClampsVariableX1;
                    }

                    string x2 = "X2 _BSX-125";
                    if (!string.IsNullOrEmpty(cncSettings.ClampsVariable))
                    {
                        x2 = cncSettings.ClampsVariable;
                    }

                    string par = "";
                    if (cncSettings.UseClampsVariables)
                    {
                        par = "VA=\"" + x1 + "\"\r\n" +
                              "VA=\"" + x2 + "\"\r\n" +
                              "VA=\"Y1 70\"\r\n" +
                              "VA=\"F1 " + cncSettings.ClampsF1 + "\"\r\n" +
                              "VA=\"F2 " + cncSettings.ClampsF2.FormatUni(1) + "\"\r\n" +
                              "VA=\"F3 100\"\r\n" +
                              "VA=\"F4 100\"";
                    }

                    AddSubProgram(0, 0, 0, cncSettings.ClampsProgram, par, false, false);
                }

                if (cncSettings.MeasurePiece == true)
                {
                    AddMeasurePiece();
                }

                if (cncSettings.WriteEdgeLines == true)
                {
                    WriteEdges();
                }
            }

            if (cncSettings.FormattingRemoveOuter == true)
            {
                WriteHoles();
                WriteNut();
            }

            WriteKontura();
            WriteSubPrograms();
            WriteCut();
            WriteLamellos();

            if (cncSettings.FormattingRemoveOuter == false)
            {
                WriteHoles();
                WriteNut();
            }

            if (end == true)
            {
                //vakuumi

                if (cncSettings.TwoTables == false || (cncSettings.TwoTables && table2 == true))
                {
                    WriteConsoles();
                }

                //premik
                if (cncSettings.TwoTables)
                {
                    // The closing transfer starts from table 2 if anything was placed there,
                    // otherwise from table 1.
                    TransferWorkpiece(table2 ? 2 : 1, 3);
                }

                AddSubPrograms("e");
                // "!" ends the program; the end sub-programs are written just before it.
                pCode.Add("!");

                if (cncSettings.ConvertSpecialChars == true)
                {
                    file_name = file_name.SumnikToSicnik();
                }

                try
                {
                    // A write error shows a message box and is not passed on to the caller.
                    File.WriteAllLines(file_name, pCode.ToArray(), Encoding.Default);
                }
                catch
                {
                    MessageBox.Show("Error writing file: " + file_name);
                }
            }
        }
        /// <summary>
        /// Set by SetTable(2) and read when the program is closed. It is reset at the start of each file.
        /// </summary>
        private bool table2 = false;


        /// <summary>
        /// Entry point: writes the part into one .mpr file or two and then records the file names
        /// in the part's info. With DoubleSided both sides share one file. Otherwise a two-sided
        /// part gets a second file for side 2.
        /// </summary>
        public void WriteCode()
        {
            string chosenFilePath = pMtc.GetFullCncFileName(1, ".mpr");

            // A leave-thickness of 0 is raised to 1 in the settings, so nested small parts in
            // ProcessKontura are left 1 thick rather than at 0.
            if (cncSettings.MinAreaFormattingLeaveThk == 0)
            {
                cncSettings.MinAreaFormattingLeaveThk = 1;
            }

            if (pMtc.DoubleSided)
            {
                // With double-sided spindles one pass writes everything, since bottom-side work is
                // not held back.
                if (cncSettings.DoubleSidedSpindles)
                {
                    SaveCode(chosenFilePath, true, true);
                }
                else
                {
                    // Side 1 is written without closing. Then either an NC stop is added or the
                    // part is mirrored with sideCondition set to 1. The part is turned and offsets
                    // reset, and the second SaveCode appends side 2 to the same pCode and writes
                    // the file.
                    SaveCode(chosenFilePath, true, false);

                    if (pMtc.SidesCount == MtcSides.DoubleSided)
                    {
                        if (cncSettings.NcStop == true)
                        {
                            AddNCstop();
                        }
                        else
                        {
                            sideCondition = 1;
                            pMtc.MirrorMtc();
                        }

                        pMtc.TurnMtc();
                        pMtc.ResetNadmera();

                        if (pMtc.GetCncDataMirror() == true)
                        {
                            pMtc.MirrorMtc();
                        }
                    }

                    SaveCode(chosenFilePath, false, true);
                }
            }
            else
            {
                // Separate files: side 1 is written and closed. A two-sided part is then turned,
                // optionally mirrored with its field updated, and written as a new file under side
                // number 2 with its own header.
                SaveCode(chosenFilePath, true, true);

                if (pMtc.SidesCount == MtcSides.DoubleSided)
                {
                    pMtc.TurnMtc();
                    pMtc.ResetNadmera();

                    if (pMtc.GetCncDataMirror() == true)
                    {
                        pMtc.MirrorMtc();
                        pMtc.field = pMtc.GetCncDataField();
                    }

                    chosenFilePath = pMtc.GetFullCncFileName(2, ".mpr");
                    SaveCode(chosenFilePath, true, true);
                }
            }

            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        /// <summary>
        /// Mirrors X for a RightBack origin: dol 600 and x 100 give 500; other origins keep X.
        /// </summary>
        private double ProcessX(double x)
        {
            if (cncSettings.Nicla == WWnullpoints.RightBack)
            {
                return pMtc.dol - x;
            }
            return x;
        }

        /// <summary>
        /// Mirrors Y for both back origins: sir 400 and y 50 give 350.
        /// </summary>
        private double ProcessY(double y)
        {
            if (cncSettings.Nicla == WWnullpoints.RightBack || cncSettings.Nicla == WWnullpoints.LeftBack)
            {
                return pMtc.sir - y;
            }
            return y;
        }

        /// <summary>
        /// Opens contour point block idx with element $E0 as the start point. The KP line gets NEST
        /// for nested formatting. X and Y are written with three decimals, Z only when the
        /// contour's Z varies, and KO gives the plane.
        /// </summary>
        private void AddStartPoint(int idx, string side, double x, double y, double z, bool allSameZ, bool nesting)
        {
            x = ProcessX(x);
            y = ProcessY(y);

            string line = "]" + idx + EOL;
            line += "$E0" + EOL;
            line += "KP" + (nesting ? " NEST" : "") + EOL;
            line += "X=" + x.FormatUni(3) + EOL;
            line += "Y=" + y.FormatUni(3) + EOL;
            if (allSameZ == false)
            {
                line += "Z=" + z.FormatUni() + EOL;
            }
            line += "KO=" + side + EOL;

            pCode.Add(line);
        }

        /// <summary>
        /// Writes a line element ending at the converted point; idx is its position in the contour
        /// counted from 1.
        /// </summary>
        private void AddLine(int idx, double x, double y, double z, bool allSameZ)
        {
            x = ProcessX(x);
            y = ProcessY(y);
            string line = "$E" + idx + EOL;
            line += "KL" + EOL;
            line += "X=" + x.FormatUni(3) + EOL;
            line += "Y=" + y.FormatUni(3) + EOL;
            if (allSameZ == false)
            {
                line += "Z=" + z.FormatUni() + EOL;
            }

            pCode.Add(line);
        }

        /// <summary>
        /// Writes an arc element ending at the converted point, with its radius and the direction
        /// code from GetArcDir, which accounts for mirroring.
        /// </summary>
        private void AddArc(int idx, double x, double y, double z, bool allSameZ, double rad, MtcKonturaData pData)
        {
            x = ProcessX(x);
            y = ProcessY(y);
            string line = "$E" + idx + EOL;
            line += "KA" + EOL;
            line += "X=" + x.FormatUni(3) + EOL;
            line += "Y=" + y.FormatUni(3) + EOL;
            if (allSameZ == false)
            {
                line += "Z=" + z.FormatUni() + EOL;
            }
            line += "DS=" + GetArcDir(pData) + EOL;
            line += "R=" + rad.FormatUni(3) + EOL;

            pCode.Add(line);
        }

        /// <summary>
        /// Writes a &lt;109 groove block. Its coordinates are converted in place on the MtcZaga
        /// itself. A FALZ no wider than the saw is written with width 0 and XY 100; otherwise NB
        /// gives the width with XY 80.
        /// </summary>
        private void AddNut(MtcZaga nut, string mode, Saw tool)
        {
            nut.xs = ProcessX(nut.xs);
            nut.ys = ProcessY(nut.ys);
            nut.xe = ProcessX(nut.xe);
            nut.ye = ProcessY(nut.ye);

            string line = "<109 \\nut\\\r\n";
            line += "XA=\"" + nut.xs.FormatUni(1) + "\"\r\n";
            line += "YA=\"" + nut.ys.FormatUni(1) + "\"\r\n";

            line += "XE=\"" + nut.xe.FormatUni(1) + "\"\r\n";
            line += "YE=\"" + nut.ye.FormatUni(1) + "\"\r\n";

            line += "TI=\"" + nut.Dep.FormatUni(1) + "\"\r\n";
            line += "RK=\"" + GetCorrection(nut.Corr) + "\"\r\n";
            line += "EM=\"" + mode + "\"\r\n";

            if (nut.Type == ZagaTypes.FALZ && nut.Wid <= tool.Thk)
            {
                nut.Wid = 0;
            }

            if (nut.Wid == 0)
            {
                line += "XY=\"100\"\r\n";
            }
            else
            {
                line += "NB=\"" + nut.Wid.FormatUni(1) + "\"\r\n";
                line += "XY=\"80\"\r\n";
            }

            // OP is 0 when SawAlternateDir is set, otherwise 1.
            line += "OP=\"" + ((cncSettings.SawAlternateDir == true) ? "0" : "1") + "\"\r\n";

            // Scoring lines are added only for a SlotScoring above 0.
            if (cncSettings.SlotScoring > 0)
            {
                line += "TV=\"" + cncSettings.SlotScoring.FormatUni(1) + "\"" + "\r\n";
                line += "VT=\"0\"" + "\r\n";
                line += "MV=\"GL\"" + "\r\n";
            }

            if (!string.IsNullOrEmpty(tool.Tool))
            {
                line += "T_=\"" + tool.Tool + "\"\r\n";
            }
            if (tool.V > 0)
            {
                line += "F_=\"" + tool.V + "\"\r\n";
            }

            if (pMtc.SidesCount == MtcSides.DoubleSided && cncSettings.NcStop == false)
            {
                if (cncSettings.DoubleSidedSpindles == false)
                {
                    line += "??=\"IF " + sideCondition + " THEN O ELSE U\"\r\n";
                }
            }

            pCode.Add(line);
        }


        /// <summary>
        /// Writes a &lt;124 saw cut at the given angle, starting at the thickness variable. VZ is
        /// that variable when MitterScoring is 0; otherwise it is the thickness minus
        /// MitterScoring, for example 18 - 2 = 16. dep goes to Z_ and the router key to T_.
        /// </summary>
        private void AddCut(double xs, double ys, double xe, double ye, double z, int xy, double dep, double ang,
                            ToolCorrection corr, string mode, Router tool)
        {
            xs = ProcessX(xs);
            ys = ProcessY(ys);
            xe = ProcessX(xe);
            ye = ProcessY(ye);

            double overCut = cncSettings.MitterScoring;

            string line = "<124 \\Nut_R\\\r\n";
            line += "XA=\"" + xs.FormatUni(2) + "\"\r\n";
            line += "YA=\"" + ys.FormatUni(2) + "\"\r\n";
            line += "XE=\"" + xe.FormatUni(2) + "\"\r\n";
            line += "YE=\"" + ye.FormatUni(2) + "\"\r\n";

            line += "RK=\"" + GetCorrection(corr) + "\"\r\n";
            line += "WI=\"" + ang.FormatUni(3) + "\"\r\n";
            line += "ZA=\"" + strT + "\"\r\n";

            line += "EM=\"" + mode + "\"\r\n";

            if (overCut == 0)
            {
                line += "VZ=\"" + strT + "\"\r\n";
            }
            else
            {
                line += "VZ=\"" + (pMtc.deb - overCut).FormatUni(1) + "\"\r\n";
            }

            line += "MV=\"GL\"\r\n";
            line += "Z_=\"" + dep.FormatUni(1) + "\"\r\n";
            line += "XY=\"" + xy + "\"\r\n";
            line += "MN=\"GGL\"\r\n";
            line += "T_=\"" + tool.Key + "\"\r\n";

            pCode.Add(line);
        }

        /// <summary>
        /// Writes a &lt;112 pocket centred at the converted point, with size, corner radius, depth
        /// and angle. A tool feed of 0 is written as STANDARD. With two tables the block is tagged
        /// for table 2.
        /// </summary>
        private void AddPocket(double x, double y, double len, double wid, double dep, int xy, Router tool, double rad = 0, double ang = 0)
        {
            x = ProcessX(x);
            y = ProcessY(y);

            string line = "<112 \\Tasche\\\r\n";
            line += "XA=" + x.FormatUni(3).DoubleQuoted() + EOL;
            line += "YA=" + y.FormatUni(3).DoubleQuoted() + EOL;
            line += "LA=" + len.FormatUni(3).DoubleQuoted() + EOL;
            line += "BR=" + wid.FormatUni(3).DoubleQuoted() + EOL;
            line += "RD=" + rad.FormatUni(3).DoubleQuoted() + EOL;
            line += "TI=" + dep.FormatUni(3).DoubleQuoted() + EOL;
            line += "WI=" + ang.FormatUni(4).DoubleQuoted() + EOL;
            line += "T_=" + tool.Key.DoubleQuoted() + EOL;
            line += "F_=" + (tool.V == 0 ? "STANDARD" : (tool.V.ToString())).DoubleQuoted() + EOL;
            line += "DS=\"0\"\r\n";
            line += "XY=" + xy.ToString().DoubleQuoted() + EOL;

            if (pMtc.SidesCount == MtcSides.DoubleSided && cncSettings.NcStop == false)
            {
                if (cncSettings.DoubleSidedSpindles == false)
                {
                    line += "??=\"IF " + sideCondition + " THEN O ELSE U\"\r\n";
                }
            }

            pCode.Add(line);

            if (cncSettings.TwoTables)
            {
                SetTable(2);
            }
        }

        /// <summary>
        /// Writes a &lt;181 free-form pocket for the contour just written, starting at element
        /// ko:0. The depth is split into equal steps: dep 18 with PocketStepDep 8 gives ceil(2.25)
        /// = 3 steps of 6. A depth not above the step setting writes ZT 0.
        /// </summary>
        private void AddFreePocket(MtcKontura pKontura, double dep)
        {
            // step down code

            double stepDep = 0;
            if (dep > cncSettings.PocketStepDep)
            {
                stepDep = (dep / Math.Ceiling(dep / cncSettings.PocketStepDep)).Round(2);
            }

            string line = "<181 \\FreiFormTasche\\\r\n";
            line += "EA=\"" + ko + ":0\"\r\n";
            line += "AD=\"0\"\r\n";
            line += "AZ=\"5\"\r\n";
            line += "ZU=\"0.5\"\r\n";
            line += "TI=\"" + dep.FormatUni(1) + "\"\r\n";
            line += "ZT=\"" + stepDep.FormatUni(1) + "\"\r\n";
            line += "XY=\"80\"\r\n";
            line += "DS=\"0\"\r\n";
            line += "T_=\"" + pKontura.Tool.Key + "\"\r\n";
            line += "F_=\"" + (pKontura.Tool.V == 0 ? "STANDARD" : pKontura.Tool.V.ToString()) + "\"\r\n";

            pCode.Add(line);
        }

        /// <summary>
        /// Writes a contour milling block for elements ko:0 to ko:Count of the point block just
        /// written. Lead-in/out codes 1 and 3 become side, 2 and 4 tangent, and any other vertical.
        /// EM is 1 for the two flying-Z types. With two tables the C-axis variant is used and
        /// tagged for table 1.
        /// </summary>
        private void AddKonturFrasen(MtcKontura pKontura, double z, bool allSameZ)
        {
            string line;
            string MDA;
            string MDE;
            bool EM = (pKontura.LeadIn.Type == LeadInOutTypes.SideFlyingZ || pKontura.LeadIn.Type == LeadInOutTypes.TangentialFlyingZ);

            switch (pKontura.LeadIn.Type)
            {
                case 1:
                    MDA = "SEI";
                    break;

                case 3:
                    MDA = "SEI";
                    break;
                case 2:
                    MDA = "TAN";
                    break;
                case 4:
                    MDA = "TAN";
                    break;
                default:
                    MDA = "SEN";
                    break;
            }

            switch (pKontura.LeadOut.Type)
            {
                case 1:
                    MDE = "SEI_AB";
                    break;
                case 3:
                    MDE = "SEI_AB";
                    break;
                case 2:
                    MDE = "TAN_AB";
                    break;
                case 4:
                    MDE = "TAN_AB";
                    break;
                default:
                    MDE = "SEN_AB";
                    break;
            }

            if (cncSettings.TwoTables)
            {
                line = "<149 \\Konturfraesen mit C-Achse\\\r\n";
                line += "MD=\"001\"\r\n";
                line += "AF=\"0.8\"\r\n";
            }
            else
            {
                line = "<105 \\Konturfraesen\\\r\n";
            }

            line += "EA=\"" + ko + ":0\"\r\n";
            line += "MDA=\"" + MDA + "\"\r\n";
            line += "EM=\"" + (EM ? 1 : 0) + "\"\r\n";
            line += "RK=\"" + GetCorrection(pKontura.Corr) + "\"\r\n";
            line += "EE=\"" + ko + ":" + pKontura.Count + "\"\r\n";
            line += "MDE=\"" + MDE + "\"\r\n";
            line += "TNO=\"" + pKontura.Tool.Key + "\"\r\n";
            // One shared Z is written as a number; a varying Z is written as @0.
            line += "ZA=\"" + (allSameZ ? z.FormatUni() : "@0") + "\"\r\n";
            line += "F_=\"" + (pKontura.Tool.V == 0 ? "STANDARD" : pKontura.Tool.V.ToString()) + "\"\r\n";
            line += "AB=\"" + pKontura.Offset.FormatUni() + "\"\r\n";
            // Step milling is switched on when NoSteps is above 1, using FirstDep and NoSteps set
            // in ProcessKontura.
            line += "STUFEN=\"" + (pKontura.NoSteps > 1 ? 1 : 0) + "\"\r\n";
            line += "ZSTART=\"" + pKontura.FirstDep.FormatUni() + "\"\r\n";
            line += "ANZZST=\"" + pKontura.NoSteps + "\"\r\n";

            if (pMtc.SidesCount == MtcSides.DoubleSided && cncSettings.NcStop == false)
            {
                if (cncSettings.DoubleSidedSpindles == false)
                {
                    line += "??=\"IF " + sideCondition + " THEN O ELSE U\"\r\n";
                }
            }

            pCode.Add(line);

            if (cncSettings.TwoTables)
            {
                SetTable(1);
            }
        }


        /// <summary>
        /// Writes a &lt;139 call to name.mpr at the given point, converted unless processXY is
        /// false. Non-empty param is added as its own entry. With dim, the length, width and
        /// thickness variables are passed on under the same names. An empty entry closes the call.
        /// </summary>
        private void AddSubProgram(double x, double y, double z, string name, string param, bool dim = true, bool processXY = true)
        {
            if (processXY)
            {
                x = ProcessX(x);
                y = ProcessY(y);
            }

            string line = "<139 \\Komponenta\\\r\n";
            line += "IN=\"" + name + ".mpr\"\r\n";
            line += "XA=\"" + x.FormatUni(1) + "\"\r\n";
            line += "YA=\"" + y.FormatUni(1) + "\"\r\n";
            line += "ZA=\"" + z.FormatUni(1) + "\"\r\n";
            line += "EM=\"0\"\r\n";
            line += "MNM=\"" + name + "\"";
            pCode.Add(line);
            if (param != "")
            {
                pCode.Add(param);
            }

            if (dim)
            {
                string par = "VA=\"" + strL + " " + strL + "\"\r\n" +
                             "VA=\"" + strW + " " + strW + "\"\r\n" +
                             "VA=\"" + strT + " " + strT + "\"";

                pCode.Add(par);
            }

            pCode.Add("");
        }

        /// <summary>
        /// Adds a fixed &lt;129 block; its positions refer to the _BSX and _BSZ values rather than
        /// to part numbers.
        /// </summary>
        private void AddMeasurePiece()
        {
            string task = "<129 \\Messen\\\r\n";
            task += "XA=\"_BSX+10\"\r\n";
            task += "YA=\"50\"\r\n";
            task += "ZA=\"_BSZ/2\"\r\n";
            task += "AB=\"30\"\r\n";
            task += "T_=\"STANDARD\"\r\n";
            task += "MD=\"X\"\r\n";
            task += "MP=\"_BSX\"\r\n";
            task += "PO=\"0\"\r\n";
            task += "MMN=\"M1\"\r\n";
            task += "MMK=\"\"\r\n";
            task += "MLR=\"STANDARD\"\r\n";
            task += "MLM=\"0\"\r\n";
            task += "OZ=\"0\"\r\n";
            task += "HP=\"0\"\r\n";
            task += "SP=\"0\"\r\n";
            task += "YVE=\"0\"\r\n";
            task += "WW=\"35,36,37,38,39\"\r\n";
            task += "ASG=\"2\"\r\n";
            task += "KAT=\"0\"\r\n";
            task += "MNM=\"Mjerenje položaja na izratku\"\r\n";
            task += "ORI=\"2\"\r\n";
            task += "SYA=\"0\"\r\n";
            task += "SYV=\"0\"\r\n";
            task += "KO=\"00\"\r\n";

            pCode.Add(task);
        }

        /// <summary>
        /// Adds a &lt;152 graphical comment drawing one line between the converted points. col is
        /// read as an ARGB integer, and its red, green and blue parts are written.
        /// </summary>
        private void AddGraphicalComment(double xs, double ys, double xe, double ye, int col, string mnm)
        {
            xs = ProcessX(xs);
            ys = ProcessY(ys);
            xe = ProcessX(xe);
            ye = ProcessY(ye);

            Color c = Color.FromArgb(col);
            string task = "<152 \\Grafischer kommentar\\\r\n";
            task += "NM=\"\"\r\n";
            task += "MNM=" + mnm.DoubleQuoted() + EOL;
            task += "LOCAL=\"1\"\r\n";
            task += "MD=\"1\"\r\n";
            task += "XA=\"_BSX/2\"\r\n";
            task += "YA=\"_BSY/2\"\r\n";
            task += "BR=\"_BSX\"\r\n";
            task += "HE=\"_BSY\"\r\n";
            task += "WIDTH=\"8\"\r\n";
            task += "ROT=\"" + c.R + "\"\r\n";
            task += "GRUEN=\"" + c.G + "\"\r\n";
            task += "BLAU=\"" + c.B + "\"\r\n";
            task += GetLocalPly(xs, ys, xe, ye);

            pCode.Add(task);
        }

        /// <summary>
        /// Builds the local drawing text: the part size, a U line with the start point, then a D
        /// line followed by the start and end points.
        /// </summary>
        private string GetLocalPly(double xs, double ys, double xe, double ye)
        {
            string ret = "STARTLOCAL\r\n";
            ret += "SIZE X" + pMtc.dol.FormatUni() + " Y" + pMtc.sir.FormatUni() + EOL;
            ret += "U\r\n";
            ret += "X" + xs.FormatUni() + " Y" + ys.FormatUni() + EOL;
            ret += "D\r\n";
            ret += "X" + xs.FormatUni() + " Y" + ys.FormatUni() + EOL;
            ret += "X" + xe.FormatUni() + " Y" + ye.FormatUni() + EOL;
            ret += "ENDLOCAL\r\n";
            return ret;
        }
    }
}
