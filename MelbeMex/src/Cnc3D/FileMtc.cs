/*
 * Writes a panel's machining data to one .mtc text file per machined side: a [Header] block of
 * key=value lines, then [Routing], [Holes] and, when AutoNutFalz is on, [Zaga] sections of
 * semicolon-separated records. SaveCode rebuilds the shared pCode line list, calls the section
 * writers in that order and writes the list to disk. The section writers consume the Mtc: each
 * contour, hole or cut they write is deleted from its list, and skipped items stay behind.
 * WriteCode relies on this, turning the panel after side 1 so that the second file holds only what
 * side 1 left.
 */
using System.Collections.Generic;
using AlsaZo;
using System.Linq;
using VelraLin;
using System.IO;
using System.Windows.Forms;

namespace Cnc3D
{
    public class FileMtc
    {
        private const string SEP = ";";
        /// <summary>
        /// Panel being written, shared with the caller and changed in place: the writers delete
        /// what they output, and WriteCode turns and may mirror it.
        /// </summary>
        private Mtc pMtc;
        /// <summary>
        /// Output lines in file order; one entry may hold several CRLF-separated lines, as the
        /// header entry does.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// Taken from pMtc.CncSettings with an as-cast, so it is null when the panel carries
        /// settings of another type.
        /// </summary>
        private CncSettingsFileMtc cncSettings;

        /// <summary>
        /// Clears AutoMitter on the settings object shared through pMtcData when the 5-axis module
        /// is not registered, so everything else reading those settings also sees it off.
        /// </summary>
        public FileMtc(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsFileMtc;

            pCode = new List<string>();

            if (cncSettings.AutoMitter)
            {
                // preveri se registracijo za 5 axis
                if (!MelbeMex.Global.CopyProtection.IsRegistered(MelbeMex.CopyProtectionModules.CncProcessor5ax, 0, false))
                    cncSettings.AutoMitter = false;
            }

        }
        /// <summary>
        /// Everything after the section tag is one pCode entry joined with CRLF; File.WriteAllLines
        /// ends that entry with its own newline, which is why the last key, Field, has no nl.
        /// Numbers go through MtConvert.FormatUni, text values are written as they are, and SkMiza
        /// is always 0.
        /// </summary>
        private void WriteHeader()
        {
            string header;
            string nl = "\r\n";

            pCode.Add("[Header]");

            header = "PanelL=" + MtConvert.FormatUni(pMtc.dol) + nl;
            header = header + "PanelW=" + MtConvert.FormatUni(pMtc.sir) + nl;
            header = header + "PanelT=" + MtConvert.FormatUni(pMtc.deb) + nl;
            header = header + "Element=" + pMtc.elem + nl;
            header = header + "Material=" + pMtc.sif_mat + nl;
            header = header + "Poz=" + pMtc.poz + nl;
            header = header + "Tst=" + pMtc.tst + nl;
            header = header + "St_elem=" + pMtc.st_elem + nl;
            header = header + "Komentar=" + pMtc.komentar + nl;
            header = header + "RSdeb=" + MtConvert.FormatUni(pMtc.rob.rs.deb) + nl;
            header = header + "RZdeb=" + MtConvert.FormatUni(pMtc.rob.rz.deb) + nl;
            header = header + "RLdeb=" + MtConvert.FormatUni(pMtc.rob.rl.deb) + nl;
            header = header + "RDdeb=" + MtConvert.FormatUni(pMtc.rob.rd.deb) + nl;
            header = header + "rsRob=" + MtConvert.FormatUni(pMtc.rob.rs.rf_nad) + nl;
            header = header + "rzRob=" + MtConvert.FormatUni(pMtc.rob.rz.rf_nad) + nl;
            header = header + "rlRob=" + MtConvert.FormatUni(pMtc.rob.rl.rf_nad) + nl;
            header = header + "rdRob=" + MtConvert.FormatUni(pMtc.rob.rd.rf_nad) + nl;
            header = header + "RSpz=" + MtConvert.FormatUni(pMtc.rob.rs.pz) + nl;
            header = header + "RZpz=" + MtConvert.FormatUni(pMtc.rob.rz.pz) + nl;
            header = header + "RLpz=" + MtConvert.FormatUni(pMtc.rob.rl.pz) + nl;
            header = header + "RDpz=" + MtConvert.FormatUni(pMtc.rob.rd.pz) + nl;
            header = header + "Nad_L=" + MtConvert.FormatUni(pMtc.nadmera_L) + nl;
            header = header + "Nad_D=" + MtConvert.FormatUni(pMtc.nadmera_D) + nl;
            header = header + "Nad_S=" + MtConvert.FormatUni(pMtc.nadmera_S) + nl;
            header = header + "Nad_Z=" + MtConvert.FormatUni(pMtc.nadmera_Z) + nl;
            header = header + "Stran=" + pMtc.CurrentSide.ToString() + nl;
            header = header + "PremikX=" + MtConvert.FormatUni(pMtc.premikX) + nl;
            header = header + "PremikY=" + MtConvert.FormatUni(pMtc.premikY) + nl;
            header = header + "PremikZ=" + MtConvert.FormatUni(pMtc.premikZ) + nl;
            header = header + "FileName1=" + pMtc.fname + nl;
            header = header + "FileName2=" + pMtc.fname2 + nl;
            header = header + "SkMiza=0" + nl;
            header = header + "Field=" + pMtc.field;

            pCode.Add(header);
        }
        /// <summary>
        /// Each record reads index=type;xm;ym;zm;dia;dep;ver_modus;hor_dir;dir x;dir y;dir
        /// z;dx;dy;rep, and every written hole is deleted from pListHoles.
        /// </summary>
        private void WriteHoles()
        {
            string hole;
            MtcHole pHole;

            pCode.Add("");
            pCode.Add("[Holes]");

            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                pHole = pMtc.pListHoles[i];

                // samo luknje ki niso z smero v z
                if (pHole.dir.z == 1) continue;

                // The key is the hole's current list position plus one, so hole keys are 1-based
                // while routing and cut keys start at 0.
                hole = (i + 1).ToString() + "=";
                // A hole of any other type gets no tag, so its line starts directly with xm.
                if (pHole.type == MtcHoleTypes.Vertical)
                {
                    hole += "VER;";
                }
                else if (pHole.type == MtcHoleTypes.Horizontal)
                {
                    hole += "HOR;";
                }

                hole += MtConvert.FormatUni(pHole.xm) + ";";
                hole += MtConvert.FormatUni(pHole.ym) + ";";
                hole += MtConvert.FormatUni(pHole.zm) + ";";
                hole += MtConvert.FormatUni(pHole.dia) + ";";
                hole += MtConvert.FormatUni(pHole.dep) + ";";
                // ver_modus is written as its integer value, hor_dir through string concatenation,
                // which uses its ToString text.
                hole += ((int)pHole.ver_modus).ToString() + ";";
                hole += pHole.hor_dir + ";";
                hole += MtConvert.FormatUni(pHole.dir.x) + ";";
                hole += MtConvert.FormatUni(pHole.dir.y) + ";";
                hole += MtConvert.FormatUni(pHole.dir.z) + ";";
                hole += MtConvert.FormatUni(pHole.dx) + ";";
                hole += MtConvert.FormatUni(pHole.dy) + ";";
                hole += pHole.rep.ToString();

                pCode.Add(hole);

                // izbrisi luknjo
                pMtc.DeleteHole(ref i);
            }
        }
        /// <summary>
        /// Writes one line per element of every contour not on the bottom side, keyed contour
        /// index_element index, e.g. 2_0 and 2_1 for the elements of contour 2. Lines and arcs
        /// share one layout: start, end, center, radius, both angles, ArcDir as an integer,
        /// ArcLarge via BoolToStr, then the contour's Tool, the element's z1, the contour's Corr
        /// and Offset, and the element's z2 last. The contour-wide values repeat on every element
        /// line.
        /// </summary>
        private void WriteKontura()
        {
            MtcKontura kon;
            MtcKonturaData konEl;
            string data;

            pCode.Add("");
            pCode.Add("[Routing]");

            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                kon = pMtc.pListKontura[i];
                // Contours on the bottom side are skipped and stay in the list.
                if (kon.Side == Sides.BOT) continue;

                for (int j = 0; j < kon.Count; j++)
                {
                    konEl = kon[j];

                    data = i.ToString() + "_" + j.ToString() + "=";

                    // An element of any other type gets no tag, so its fields start one column
                    // earlier.
                    if (konEl.type == MegaType.Line)
                        data += "LINE;";
                    else if (konEl.type == MegaType.Arc)
                        data += "ARC;";

                    data += MtConvert.FormatUni(konEl.x1, 3) + ";";
                    data += MtConvert.FormatUni(konEl.y1, 3) + ";";

                    data += MtConvert.FormatUni(konEl.x2, 3) + ";";
                    data += MtConvert.FormatUni(konEl.y2, 3) + ";";

                    data += MtConvert.FormatUni(konEl.PntCenter.x, 3) + ";";
                    data += MtConvert.FormatUni(konEl.PntCenter.y, 3) + ";";

                    data += MtConvert.FormatUni(konEl.r, 3) + ";";

                    // Angles pass 8 as FormatUni's second argument, coordinates and radius pass 3,
                    // and Offset passes none.
                    data += MtConvert.FormatUni(konEl.a1, 8) + ";";
                    data += MtConvert.FormatUni(konEl.a2, 8) + ";";

                    data += (int)konEl.ArcDir + ";";

                    data += MtConvert.BoolToStr(konEl.ArcLarge) + ";";
                    data += kon.Tool + ";";
                    data += MtConvert.FormatUni(konEl.z1, 3) + ";";
                    data += kon.Corr + ";";
                    data += MtConvert.FormatUni(kon.Offset) + ";";

                    data += MtConvert.FormatUni(konEl.z2, 3);

                    pCode.Add(data);
                }

                // izbrisi konturo
                pMtc.DeleteKontura(ref i);
            }
        }
        /// <summary>
        /// With AutoNutFalz off nothing is added, not even the blank line or the [Zaga] tag, and
        /// the cuts stay in pListNut. Each record reads index=ZAGA;xs;ys;xe;ye;Wid;Dep with a
        /// 0-based index.
        /// </summary>
        private void WriteZaga()
        {
            if (cncSettings.AutoNutFalz == false) return;

            pCode.Add("");
            pCode.Add("[Zaga]");

            MtcZaga zaga;

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                zaga = pMtc.pListNut[i];

                if (zaga.Side == Sides.BOT) continue;
                string data;

                data = i.ToString() + "=" + "ZAGA;";

                data += MtConvert.FormatUni(zaga.xs) + ";";     // xs;
                data += MtConvert.FormatUni(zaga.ys) + ";";     // ys;
                data += MtConvert.FormatUni(zaga.xe) + ";";     // xe;
                data += MtConvert.FormatUni(zaga.ye) + ";";     // ye;
                data += MtConvert.FormatUni(zaga.Wid) + ";";    // wid;
                data += MtConvert.FormatUni(zaga.Dep);          // dep

                pCode.Add(data);

                // The cut is removed once written. Cuts on the bottom side were skipped earlier
                // and stay in the list.
                pMtc.DeleteNut(ref i);

            }
        }

        /// <summary>
        /// Clearing pCode first matters because WriteCode calls this once per side on the same
        /// instance. The section order Header, Routing, Holes, Zaga fixes the file layout. Written
        /// items are removed from pMtc before the disk write, so they stay removed when the write
        /// fails; a failure only shows a message box and is not passed on to the caller.
        /// </summary>
        private void SaveCode(string file_name)
        {
            pCode.Clear();

            WriteHeader();
            WriteKontura();
            WriteHoles();
            WriteZaga();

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
        /// Returns the side 2 file name for double-sided panels, otherwise the side 1 name. Side 2
        /// is written after TurnMtc and ResetNadmera, and after MirrorMtc plus a new field when
        /// GetCncDataMirror is true, so it carries only the contours, holes and cuts that side 1
        /// skipped. WriteCncNamesToEinfo runs in both cases, after all files are written.
        /// </summary>
        public string WriteCode()
        {
            // zapise stranico 1
            string fname = pMtc.GetFullCncFileName(1, ".mtc");
            SaveCode(fname);

            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();

                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    // Field is replaced only on the mirrored path; otherwise the side 2 header
                    // carries whatever pMtc.field holds after TurnMtc.
                    pMtc.field = pMtc.GetCncDataField();
                }
                fname = pMtc.GetFullCncFileName(2, ".mtc");
                SaveCode(fname);
            }

            pMtc.WriteCncNamesToEinfo("");


            return fname;
        }

    }

}
