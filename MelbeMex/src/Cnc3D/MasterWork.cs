/*
 * Turns the part data held in an Mtc into a .tlf program text, writing one file per machined side.
 * SaveCode clears the per-plane lists and counters, then writes the header, contours, holes and
 * saw cuts in that order. Each feature adds a geometry block to a plane's _1 list and a machining
 * block to its _2 list, and both blocks carry that plane's running index. WriteEnd then
 * concatenates the lists under ENTITIES and WORKS. Features a pass processes are deleted from the
 * Mtc lists, so on a double-sided part the second pass, run after turning, only sees what the
 * first pass skipped.
 */
using AlsaZo;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Cnc3D
{
    /// <summary>
    /// Struktura za izpeljavo MasterWork (MW)
    /// </summary>
    public class MasterWork
    {        
        /// <summary>
        /// Separates lines inside a single block; File.WriteAllLines then ends each list entry with
        /// its own line terminator, so blocks leave off a trailing EOL.
        /// </summary>
        private const string EOL = "\r\n";

        private readonly Mtc pMtc;
        /// <summary>
        /// Final output, one entry per block or marker line, assembled by WriteHeader and WriteEnd
        /// and written to disk by SaveCode.
        /// </summary>
        private readonly List<string> pCode;
        #region strani in kodi za vsako posebej
        /// <summary>
        /// Per-plane block lists: the _1 lists receive geometry blocks (LIN, POL, V) for ENTITIES,
        /// and the _2 lists receive the matching work blocks (FOR_LINEA, FRES, TAGLIO) for WORKS.
        /// Plane 0 takes contours, vertical holes and saw cuts; planes 1 to 4 take horizontal holes
        /// by direction.
        /// </summary>
        private readonly List<string> pSide0_1;
        private readonly List<string> pSide0_2;
        private readonly List<string> pSide1_1;
        private readonly List<string> pSide1_2;
        private readonly List<string> pSide2_1;
        private readonly List<string> pSide2_2;
        private readonly List<string> pSide3_1;
        private readonly List<string> pSide3_2;
        private readonly List<string> pSide4_1;
        private readonly List<string> pSide4_2;
        #endregion
        #region števci indeksov kode
        /// <summary>
        /// Running index per plane, shared between a geometry block and its work block so the two
        /// refer to each other; reset to zero by SaveCode for every file.
        /// </summary>
        private int idx0;
        private int idx1;
        private int idx2;
        private int idx3;
        private int idx4;
        #endregion
        /// <summary>
        /// Null when the Mtc's settings object is not a CncSettingsMasterWork, because it is
        /// obtained with an as cast.
        /// </summary>
        private CncSettingsMasterWork cncSettings;

        /// <summary>
        /// Only allocates the empty lists; no code is produced until WriteCode runs.
        /// </summary>
        public MasterWork(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsMasterWork;

            pCode = new List<string>();

            pSide0_1 = new List<string>();
            pSide0_2 = new List<string>();
            pSide1_1 = new List<string>();
            pSide1_2 = new List<string>();
            pSide2_1 = new List<string>();
            pSide2_2 = new List<string>();
            pSide3_1 = new List<string>();
            pSide3_2 = new List<string>();
            pSide4_1 = new List<string>();
            pSide4_2 = new List<string>();
        }

        /// <summary>
        /// Builds the whole PARGEN header as a single list entry. LUNG and LIMMAXX use the Mtc's
        /// dol value, LARG and LIMMAXY use sir, and ALT uses deb.
        /// </summary>
        private void WriteHeader()
        {
            string tmp;

            tmp = "TARGET" + EOL;
            tmp += "6 PROJECT MW310 WINDOWS" + EOL;
            tmp += "PARGEN" + EOL;
            tmp += "LIMMINX" + EOL;
            tmp += "0" + EOL;
            tmp += "LIMMINY" + EOL;
            tmp += "0" + EOL;
            tmp += "LIMMAXX" + EOL;
            tmp += pMtc.dol.FormatUni(1) + EOL;
            tmp += "LIMMAXY" + EOL;
            tmp += pMtc.sir.FormatUni(1) + EOL;
            tmp += "RAGGIORACCORDO" + EOL;
            tmp += "10" + EOL;
            tmp += "CURLAYER" + EOL;
            tmp += "1" + EOL;
            tmp += "LAYER" + EOL;
            tmp += "1" + EOL;
            tmp += "CAD" + EOL;
            tmp += "1" + EOL;
            tmp += @"\LAYER" + EOL;
            tmp += "LAYER" + EOL;
            tmp += "2" + EOL;
            tmp += "CAM" + EOL;
            tmp += "1" + EOL;
            tmp += @"\LAYER" + EOL;
            tmp += "NUMPROG" + EOL;
            tmp += "1" + EOL;
            tmp += "DESCR" + EOL;
            tmp += pMtc.elem + EOL;
            tmp += "NUMTABUTE" + EOL;
            tmp += "1" + EOL;
            tmp += "NUMTABVENT" + EOL;
            tmp += "1" + EOL;
            tmp += "LUNG" + EOL;
            tmp += pMtc.dol.FormatUni(1) + EOL;
            tmp += "LARG" + EOL;
            tmp += pMtc.sir.FormatUni(1) + EOL;
            tmp += "ALT" + EOL;
            tmp += pMtc.deb.FormatUni(1) + EOL;
            tmp += "AUTORE" + EOL;
            tmp += "CN MW310 Ver. 2.35" + EOL;
            tmp += "DATACREAZ" + EOL;
            // The invariant culture keeps the slash separators no matter what the system locale
            // is.
            tmp += DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + EOL;
            tmp += "DATAMOD" + EOL;
            tmp += DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + EOL;
            tmp += "ORDINECOMP" + EOL;
            tmp += "0|1|2|3|4|5|6|" + EOL;
            tmp += "ORIGLUNG" + EOL;
            tmp += "-1.00000000000000E+0000" + EOL;
            tmp += "ORIGLARG" + EOL;
            tmp += "-1.00000000000000E+0000" + EOL;
            tmp += "ORIGALT" + EOL;
            tmp += "-1.00000000000000E+0000" + EOL;
            tmp += "FLAGOTTFORI" + EOL;
            tmp += "1" + EOL;
            tmp += "FLAGOTTLAV" + EOL;
            tmp += "1" + EOL;
            tmp += "OFFSET_DIMA_X" + EOL;
            // The offsets are formatted with FormatUni(14) and a literal "E+0000" suffix is
            // appended. The exponent is therefore always zero, and the digits alone carry the
            // whole value.
            tmp += " " + (pMtc.premikX + pMtc.nadmera_L).FormatUni(14) + "E+0000" + EOL;
            tmp += "OFFSET_DIMA_Y" + EOL;
            tmp += " " + (pMtc.premikY + pMtc.nadmera_Z).FormatUni(14) + "E+0000" + EOL;
            tmp += "OFFSET_DIMA_Z" + EOL;
            tmp += " " + (pMtc.premikZ).FormatUni(14) + "E+0000" + EOL;
            tmp += "QUOTA_X_BREAK" + EOL;
            tmp += " 3.35293000000000E+0003" + EOL;
            tmp += "TOLL_BREAK" + EOL;
            tmp += " 0.00000000000000E+0000" + EOL;
            tmp += "QPARK_U1" + EOL;
            tmp += EOL;
            tmp += "QPARK_U2" + EOL;
            tmp += EOL;
            tmp += "QCARIC_U1" + EOL;
            tmp += EOL;
            tmp += "QCARIC_U2" + EOL;
            tmp += EOL;
            tmp += "QCARIC_V" + EOL;
            tmp += EOL;
            tmp += "BATT_AUX" + EOL;
            tmp += "0" + EOL;
            tmp += "MOT_OTTIM" + EOL;
            tmp += EOL;
            tmp += "VEL_ROT" + EOL;
            tmp += "0" + EOL;
            tmp += "PRG_BLOCCO" + EOL;
            tmp += EOL;
            tmp += "PRG_SBLOCCO" + EOL;
            tmp += EOL;
            tmp += "PLATEAU" + EOL;
            tmp += EOL;
            tmp += @"\PARGEN";

            pCode.Add(tmp);
        }

        /// <summary>
        /// Returns a two-character code whose characters are split by VerHoleData. Penetrated gives
        /// "23", Large gives "31", Countersink gives "12", and any other mode gives "00".
        /// </summary>
        private string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
                return "23";
            if (modus == VerModes.Large)
                return "31";
            if (modus == VerModes.Countersink)
                return "12";

            return "00";
        }
        /// <summary>
        /// Writes one vertical hole row on plane 0. A LIN block gives the first and last hole
        /// positions, and a FOR_LINEA block gives depth, diameter, pitch and mode. Both blocks use
        /// the current idx0, which is incremented once afterwards.
        /// </summary>
        private void VerHoleData(MtcHole pHole)
        {
            string tmp;
            double dx = 0;
            double dy = 0;

            // When dx has a fractional part, 0.01 is added to the X end coordinate. Only when dx
            // is whole and dy is fractional is 0.01 added to the Y end instead. The check uses x
            // minus floor(x), so negative fractional steps also count.
            if (pHole.dx - Math.Floor(pHole.dx) != 0)
                dx = 0.01;
            else
                if(pHole.dy - Math.Floor(pHole.dy) != 0)
                    dy = 0.01;

            #region Planes
            tmp = "LIN" + EOL;
            tmp += "INDEX" + EOL;
            tmp += idx0.ToString() + EOL;
            tmp += "LINKS" + EOL;
            tmp += "1" + EOL;
            tmp += "L" + EOL;
            tmp += "2" + EOL;
            tmp += "DIAM_UT" + EOL;
            tmp += "0" + EOL;
            tmp += "X1" + EOL;
            tmp += pHole.xm.FormatUni(2) + " I" + EOL;
            tmp += "Y1" + EOL;
            tmp += pHole.ym.FormatUni(2) + " I" + EOL;
            tmp += "X2" + EOL;
            // The end point is the start plus (rep - 1) rounded steps. For example, xm 10, dx 32
            // and rep 3 give X2 = 10 + 32 * 2 = 74. With rep 1 the end equals the start plus any
            // 0.01 nudge.
            tmp += (pHole.xm + (pHole.dx.Round(2) * (pHole.rep - 1)) + dx).FormatUni(2) + " I" + EOL;
            tmp += "Y2" + EOL;
            tmp += (pHole.ym + (pHole.dy.Round(2) * (pHole.rep - 1)) + dy).FormatUni(2) + " I" + EOL;
            tmp += "LUNG" + EOL;
            tmp += "0" + EOL;
            tmp += "ANG" + EOL;
            tmp += "0" + EOL;
            tmp += @"\LIN";

            pSide0_1.Add(tmp);
            #endregion
            #region works
            // The pitch is the straight-line distance between neighbouring holes: dx 3 and dy 4
            // give 5. A zero step, as with a single hole, falls back to 32 so PASSO is never
            // written as zero.
            double dist = Math.Sqrt(pHole.dx * pHole.dx + pHole.dy * pHole.dy);          
            if (dist.Round(5) == 0)
            {
                dist = 32;
            }
            string ve = this.GetVerModus(pHole.ver_modus);

            tmp = "FOR_LINEA" + EOL;
            tmp += "ENT" + EOL;
            tmp += idx0.ToString() + EOL;
            tmp += "ENTORIG" + EOL;
            // The post-increment writes the same value as ENT and only then advances idx0, so the
            // next feature gets the next index.
            tmp += (idx0++).ToString() + EOL;
            tmp += "DESCRIZIONE" + EOL;
            tmp += EOL;
            tmp += "NUMUTENSILE" + EOL;
            tmp += "0" + EOL;
            tmp += "VELROTAZIONE" + EOL;
            tmp += "0" + EOL;
            tmp += "VELENTRATA" + EOL;
            tmp += "2" + EOL;
            tmp += "PROFLAVORAZIONE" + EOL;
            tmp += pHole.dep.FormatUni(1) + EOL;
            tmp += "ANGTILTING" + EOL;
            tmp += "90" + EOL;
            tmp += "ORDER" + EOL;
            tmp += "0" + EOL;
            tmp += "SEQUENZA" + EOL;
            tmp += "0" + EOL;
            tmp += "SPESS" + EOL;
            tmp += pMtc.deb.FormatUni(1) + EOL;
            tmp += "VELLAVORAZIONE" + EOL;
            tmp += "0" + EOL;
            tmp += "DIAMETRO" + EOL;
            tmp += pHole.dia.FormatUni(1) + EOL;
            tmp += "PASSO" + EOL;
            tmp += dist.FormatUni(2) + EOL;
            tmp += "MODO" + EOL;
            tmp += "0" + EOL;
            tmp += "CENTRATO" + EOL;
            tmp += "0" + EOL;
            tmp += "OFFSET" + EOL;
            tmp += "0" + EOL;
            tmp += "RALLFORO" + EOL;
            // The mode code is split across two fields: for Penetrated ("23"), RALLFORO gets 3 and
            // TIPOPUNTA gets 2.
            tmp += ve[1] + EOL;
            tmp += "TIPOPUNTA" + EOL;
            tmp += ve[0] + EOL;
            tmp += @"\FOR_LINEA";

            pSide0_2.Add(tmp);
            #endregion
        }
        /// <summary>
        /// Writes one horizontal hole row into the plane lists and counter chosen by hor_dir: YM
        /// goes to plane 1, YP to 2, XP to 3 and XM to 4. Any other direction returns before
        /// anything is written.
        /// </summary>
        private void HorHoleData(MtcHole pHole)
        {
            string tmp;
            string x1 = "", x2 = "";
            List<string> pCodePlane = null;
            List<string> pCodeWork = null;
            double dx = 0;
            double dy = 0;
            if (pHole.dx - Math.Floor(pHole.dx) != 0)
                dx = 0.01;
            else
                if(pHole.dy - Math.Floor(pHole.dy) != 0)
                    dy = 0.01;

            int idx = 0;
            if (pHole.hor_dir == HorDirs.XP)
            {
                pCodePlane = pSide3_1;
                pCodeWork = pSide3_2;
                x1 = pHole.ym.FormatUni(2);
                x2 = (pHole.ym + (pHole.dy.Round(2) * (pHole.rep - 1)) + dy).FormatUni(2);
                // The counter is copied into a local so both blocks can use it. The matching field
                // is advanced only after the work block is built.
                idx = idx3;
            }
            else if (pHole.hor_dir == HorDirs.XM)
            {
                pCodePlane = pSide4_1;
                pCodeWork = pSide4_2;
                // For XM the coordinate is measured back from the far edge sir and runs downward.
                // With sir 600, ym 100, dy 32 and rep 3, x1 is 500 and x2 is 600 - 100 - 64 = 436.
                x1 = (pMtc.sir - pHole.ym).FormatUni(2);
                x2 = (pMtc.sir - pHole.ym - (pHole.dy.Round(2) * (pHole.rep - 1)) - dy).FormatUni(2);
                idx = idx4;
            }
            else if (pHole.hor_dir == HorDirs.YP)
            {
                pCodePlane = pSide2_1;
                pCodeWork = pSide2_2;
                x1 = pHole.xm.FormatUni(2);
                x2 = (pHole.xm + (pHole.dx.Round(2) * (pHole.rep - 1)) + dx).FormatUni(2);
                idx = idx2;
            }
            else if (pHole.hor_dir == HorDirs.YM)
            {
                pCodePlane = pSide1_1;
                pCodeWork = pSide1_2;
                x1 = pHole.xm.FormatUni(2);
                x2 = (pHole.xm + (pHole.dx.Round(2) * (pHole.rep - 1)) + dx).FormatUni(2);
                idx = idx1;
            }
            else
                return;

            #region Planes
            tmp = "LIN" + EOL;
            tmp += "INDEX" + EOL;
            tmp += idx.ToString() + EOL;
            tmp += "LINKS" + EOL;
            tmp += "1" + EOL;
            tmp += "L" + EOL;
            tmp += "2" + EOL;
            tmp += "DIAM_UT" + EOL;
            tmp += "0" + EOL;
            tmp += "X1" + EOL;
            tmp += x1 + " I" + EOL;
            tmp += "Y1" + EOL;
            tmp += pHole.zm.FormatUni(1) + " F" + EOL;
            tmp += "X2" + EOL;
            tmp += x2 + " I" + EOL;
            tmp += "Y2" + EOL;
            tmp += pHole.zm.FormatUni(1) + " F" + EOL;
            tmp += "LUNG" + EOL;
            tmp += "0" + EOL;
            tmp += "ANG" + EOL;
            tmp += "0" + EOL;
            tmp += @"\LIN";

            pCodePlane.Add(tmp);
            #endregion
            #region works
            double dist = Math.Sqrt(pHole.dx * pHole.dx + pHole.dy * pHole.dy);
            if (dist.Round(5) == 0)
            {
                dist = 32;
            }

            tmp = "FOR_LINEA" + EOL;
            tmp += "ENT" + EOL;
            tmp += idx.ToString() + EOL;
            tmp += "ENTORIG" + EOL;
            tmp += idx.ToString() + EOL;
            tmp += "DESCRIZIONE" + EOL;
            tmp += EOL;
            tmp += "NUMUTENSILE" + EOL;
            tmp += "0" + EOL;
            tmp += "VELROTAZIONE" + EOL;
            tmp += "0" + EOL;
            tmp += "VELENTRATA" + EOL;
            tmp += "2" + EOL;
            tmp += "PROFLAVORAZIONE" + EOL;
            tmp += pHole.dep.FormatUni(1) + EOL;
            tmp += "ANGTILTING" + EOL;
            tmp += "90" + EOL;
            tmp += "ORDER" + EOL;
            tmp += "0" + EOL;
            tmp += "SEQUENZA" + EOL;
            tmp += "0" + EOL;
            tmp += "SPESS" + EOL;
            tmp += pMtc.deb.FormatUni(1) + EOL;
            tmp += "VELLAVORAZIONE" + EOL;
            tmp += "0" + EOL;
            tmp += "DIAMETRO" + EOL;
            tmp += pHole.dia.FormatUni(1) + EOL;
            tmp += "PASSO" + EOL;
            tmp += dist.FormatUni(2) + EOL;
            tmp += "MODO" + EOL;
            // MODO is 1 here, where vertical rows write 0. RALLFORO and TIPOPUNTA are fixed at 0
            // because horizontal holes ignore ver_modus.
            tmp += "1" + EOL;
            tmp += "CENTRATO" + EOL;
            tmp += "0" + EOL;
            tmp += "OFFSET" + EOL;
            tmp += "0" + EOL;
            tmp += "RALLFORO" + EOL;
            tmp += "0" + EOL;
            tmp += "TIPOPUNTA" + EOL;
            tmp += "0" + EOL;
            tmp += @"\FOR_LINEA";

            // Advances only the counter of the plane that was written, so each side plane numbers
            // its rows from 0 independently.
            if (pHole.hor_dir == HorDirs.XP)
                idx3++;
            else if (pHole.hor_dir == HorDirs.XM)
                idx4++;
            else if (pHole.hor_dir == HorDirs.YP)
                idx2++;
            else if (pHole.hor_dir == HorDirs.YM)
                idx1++;

            pCodeWork.Add(tmp);

            #endregion
        }

        /// <summary>
        /// Walks the Mtc hole list and hands each hole to the vertical or horizontal writer by
        /// type.
        /// </summary>
        private void WriteHoles()
        {
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                MtcHole pHole = pMtc.pListHoles[i];
                // Holes with dir.z equal to 1 are skipped and left in the list, so a double-sided
                // part's second pass can still see them.
                if (pHole.dir.z == 1)
                    continue;

                if (pHole.type == MtcHoleTypes.Vertical)
                {
                    this.VerHoleData(pHole);
                }
                else if (pHole.type == MtcHoleTypes.Horizontal)
                {
                    this.HorHoleData(pHole);
                }

                // Every hole that is not skipped is deleted, including those of neither type and
                // horizontal holes whose direction wrote nothing. The index is passed by reference
                // so the call can move i before the loop increments it.
                pMtc.DeleteHole(ref i);
            }
        }

        /// <summary>
        /// Writes the enum's numeric value, so the COMPENSAZ field depends on the ToolCorrection
        /// member values.
        /// </summary>
        private string GetCorrection(ToolCorrection corr)
        {
            return ((int)corr).ToString();
        }
        /// <summary>
        /// Writes each contour as one POL polyline on plane 0, plus one FRES routing work block
        /// that uses the contour's router.
        /// </summary>
        private void WriteKontura()
        {
            MtcKontura pKontura;

            string tmp;

            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                pKontura = pMtc.pListKontura[i];
                // Contours on side 0, and contours that are really holes, are passed over without
                // DeleteKontura, so they stay in the list for a later pass.
                if (pKontura.Side == 0)
                    continue;

                if (pKontura.IsHole())
                {
                    MessageBox.Show("Drilling with router not prepared!");
                    continue;
                }

                Router pRouter = pKontura.Tool;
                pRouter.Key = pRouter.Key.Replace("/", "_");

                for (int j = 0; j < pKontura.Count; j++)
                {
                    // The last segment also closes the POL block; a contour with no segments
                    // writes nothing but is still deleted.
                    bool fin = (j == pKontura.Count - 1);

                    MtcKonturaData pData = pKontura[j];

                    // The first segment opens the POL block at its start point x1,y1 and adds the
                    // FRES block, both under the current idx0. Every segment, including the first,
                    // then adds a V vertex at its end point.
                    if (j == 0)
                    {
                        #region ustvarimo row
                        tmp = "POL" + EOL;
                        tmp += "INDEX" + EOL;
                        tmp += idx0.ToString() + EOL;
                        tmp += "LINKS" + EOL;
                        tmp += "0" + EOL;
                        tmp += "L" + EOL;
                        tmp += "1" + EOL;
                        tmp += "DIAM_UT" + EOL;
                        tmp += "0" + EOL;
                        tmp += "X" + EOL;
                        tmp += pData.x1.FormatUni(1) + " I" + EOL;
                        tmp += "Y" + EOL;
                        tmp += pData.y1.FormatUni(1) + " I" + EOL;
                        tmp += "Z" + EOL;
                        tmp += "0 0";

                        pSide0_1.Add(tmp);

                        tmp = "FRES" + EOL;
                        tmp += "ENT" + EOL;
                        tmp += idx0.ToString() + EOL;
                        tmp += "ENTORIG" + EOL;
                        tmp += (idx0++).ToString() + EOL;
                        tmp += "DESCRIZIONE" + EOL;
                        tmp += EOL;
                        tmp += "NUMUTENSILE" + EOL + pRouter + EOL;
                        tmp += "VELROTAZIONE" + EOL + pRouter.S.FormatUni(1) + EOL;
                        tmp += "VELENTRATA" + EOL + pRouter.VZ.FormatUni(1) + EOL;
                        // The depth is the part thickness minus the segment's z1: deb 18 and z1 8
                        // give 10. It is taken from the first segment only.
                        tmp += "PROFLAVORAZIONE" + EOL + (pMtc.deb - pData.z1).FormatUni(1) + EOL;
                        tmp += "ANGTILTING" + EOL + "90" + EOL;
                        tmp += "ORDER" + EOL + "0" + EOL;
                        tmp += "SEQUENZA" + EOL + "0" + EOL;
                        tmp += "SPESS" + EOL + pMtc.deb.FormatUni(1) + EOL;
                        tmp += "VELFRESATURA" + EOL + pRouter.V.FormatUni(1) + EOL;
                        tmp += "PUNTOPARTENZAX" + EOL + pData.x1.FormatUni(1) + " I" + EOL;
                        tmp += "PUNTOPARTENZAY" + EOL + pData.y1.FormatUni(1) + " I" + EOL;
                        tmp += "NONGENERAQ" + EOL;
                        tmp += "VERSOPERC" + EOL + "0" + EOL;
                        tmp += "RACCORDO" + EOL + "0" + EOL;
                        tmp += "COMPENSAZ" + EOL + GetCorrection(pKontura.Corr) + EOL;//levo ali desno
                        tmp += "RAGGIOCOMP" + EOL + "9" + EOL;
                        tmp += "PROFPASSATA" + EOL + "0" + EOL;
                        tmp += "SORMONTO" + EOL + "0" + EOL;
                        tmp += "PROFINIZ" + EOL + "0" + EOL;
                        tmp += "OUTPUT_COMPIL" + EOL + "0" + EOL;
                        tmp += "ISO" + EOL + EOL;
                        tmp += "PROF_PASS_OTT" + EOL;
                        tmp += @"\FRES";

                        pSide0_2.Add(tmp);
                        #endregion
                    }

                    #region dodaj kontura data
                    // Each V vertex stores the segment end point and a B value that is 0 for
                    // straight segments and the arc bulge for ARC_CIRCLE_CENTER segments.
                    tmp = "V" + EOL;
                    tmp += "X" + EOL;
                    tmp += pData.x2.FormatUni(1) + " I" + EOL;
                    tmp += "Y" + EOL;
                    tmp += pData.y2.FormatUni(1) + " I" + EOL;
                    tmp += "Z" + EOL;
                    tmp += "0" + " 0" + EOL;
                    tmp += "B" + EOL;
                    if (pData.type == MegaType.ARC_CIRCLE_CENTER)
                    {
                        #region interpoliraj luk
                        double a1 = pData.a1;
                        double a2 = pData.a2;

                        //izračunaj raziko kota
                        double ad = a2 - a1;
                        if (ad < 0)
                            ad += 2 * Math.PI;

                        // The bulge is the tangent of a quarter of the swept angle, once the angle
                        // difference is wrapped by adding 2π when it is negative. For example, a1
                        // 0 and a2 π/2 give tan(π/8) ≈ 0.41421, and a half circle gives 1.
                        double f = Math.Tan(ad / 4);

                        //če je v minusu porcesiramo
                        if (pData.ArcDir == ArcDirs.CW && f > 0.0)
                            f = -f;
                        else if (pData.ArcDir == ArcDirs.CCW && f < 0.0)
                            f = -f;

                        tmp += f.FormatUni(14) + EOL;
                        #endregion
                    }
                    else
                        tmp += "0" + EOL;
                    tmp += "PARTDEF" + EOL;
                    tmp += "0" + EOL;
                    tmp += @"\V";

                    pSide0_1.Add(tmp);
                    #endregion

                    // The C block and the closing \POL go to the same list after the last vertex,
                    // so the polyline's vertices stay between its POL header and its end.
                    if (fin)
                    {
                        #region V
                        tmp = @"C" + EOL;
                        tmp += "0" + EOL;
                        tmp += "P0DEF" + EOL;
                        tmp += "0" + EOL;
                        tmp += @"\POL";

                        pSide0_1.Add(tmp);
                        #endregion
                    }
                }

                // Only contours that were written reach this line and are deleted.
                pMtc.DeleteKontura(ref i);
            }
        }
        /// <summary>
        /// Writes saw cuts from the nut list as a LIN line plus a TAGLIO work block on plane 0.
        /// Nothing is written, and nothing is deleted, unless AutoNutFalz is set. Every cut uses
        /// the saw returned by GetXsaw(0, 0, ZagaTypes.NUT).
        /// </summary>
        private void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz)
                return;

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                MtcZaga pZaga = pMtc.pListNut[i];

                if (pZaga.Side == 0)
                    continue;

                // Only cuts with equal start and end Y, meaning parallel to the X axis, are
                // written. Other cuts are reported and left in the list.
                if (pZaga.ys != pZaga.ye)
                {
                    MessageBox.Show("Cut not in X-Axis!");
                    continue;
                }

                //find saw
                Saw pSaw = cncSettings.Saws.GetXsaw(0, 0, ZagaTypes.NUT);

                string tmp;

                #region Plane
                tmp = "LIN" + EOL;
                tmp += "INDEX" + EOL;
                tmp += idx0.ToString() + EOL;
                tmp += "LINKS" + EOL;
                tmp += "1" + EOL;
                tmp += "L" + EOL;
                tmp += "2" + EOL;
                tmp += "DIAM_UT" + EOL;
                tmp += "0" + EOL;
                tmp += "X1" + EOL;
                tmp += pZaga.xs.FormatUni(1) + " I" + EOL;
                tmp += "Y1" + EOL;
                tmp += pZaga.ys.FormatUni(1) + " I" + EOL;
                tmp += "X2" + EOL;
                tmp += pZaga.xe.FormatUni(1) + " I" + EOL;
                tmp += "Y2" + EOL;
                tmp += pZaga.ye.FormatUni(1) + " I" + EOL;
                tmp += "LUNG" + EOL;
                tmp += "0" + EOL;
                tmp += "ANG" + EOL;
                tmp += "0" + EOL;
                tmp += @"\LIN";

                pSide0_1.Add(tmp);
                #endregion
                #region Work
                tmp = "TAGLIO" + EOL;
                tmp += "ENT" + EOL;
                tmp += idx0.ToString() + EOL;
                tmp += "ENTORIG" + EOL;
                // As with holes and contours, ENT and ENTORIG share the index before idx0
                // advances. Because of the write order in SaveCode, cuts are numbered after
                // contours and vertical holes.
                tmp += (idx0++).ToString() + EOL;
                tmp += "DESCRIZIONE" + EOL;
                tmp += EOL;
                tmp += "NUMUTENSILE" + EOL + pSaw.Tool + EOL;
                tmp += "VELROTAZIONE" + EOL + pSaw.S + EOL;
                tmp += "VELENTRATA" + EOL + pSaw.VZ + EOL;
                tmp += "PROFLAVORAZIONE" + EOL + pZaga.Dep.FormatUni(1) + EOL;
                tmp += "ANGTILTING" + EOL + "90" + EOL;
                tmp += "ORDER" + EOL + "0" + EOL;
                tmp += "SEQUENZA" + EOL + "0" + EOL;
                tmp += "SPESS" + EOL + pMtc.deb.FormatUni(1) + EOL;
                tmp += "VELLAVORAZIONE" + EOL + pSaw.V + EOL;
                tmp += "SPESSORE" + EOL + pZaga.Wid.FormatUni(1) + EOL;
                tmp += "MODO" + EOL + "1" + EOL;
                tmp += "ANG_LAMA" + EOL + "0" + EOL;
                tmp += "DISCORD" + EOL + "0" + EOL;
                tmp += @"\TAGLIO";

                pSide0_2.Add(tmp);
                #endregion

                pMtc.DeleteNut(ref i);
            }
        }
        /// <summary>
        /// Assembles the body: an ENTITIES section holding every plane's _1 list, then a WORKS
        /// section holding every _2 list in the same plane order, then EOF.
        /// </summary>
        private void WriteEnd()
        {
            //Entities
            pCode.Add("ENTITIES");

            pCode.Add("PLANE 0");
            pCode.AddRange(pSide0_1);
            pCode.Add("PLANE 1");
            pCode.AddRange(pSide1_1);
            pCode.Add("PLANE 2");
            pCode.AddRange(pSide2_1);
            pCode.Add("PLANE 3");
            pCode.AddRange(pSide3_1);
            pCode.Add("PLANE 4");
            pCode.AddRange(pSide4_1);
            // Planes 5 and 6 are always emitted as bare markers because no writer fills them.
            pCode.Add("PLANE 5");
            pCode.Add("PLANE 6");

            pCode.Add(@"\ENTITIES");

            //Works
            pCode.Add("WORKS");

            pCode.Add("PLANE 0");
            pCode.AddRange(pSide0_2);
            pCode.Add("PLANE 1");
            pCode.AddRange(pSide1_2);
            pCode.Add("PLANE 2");
            pCode.AddRange(pSide2_2);
            pCode.Add("PLANE 3");
            pCode.AddRange(pSide3_2);
            pCode.Add("PLANE 4");
            pCode.AddRange(pSide4_2);
            pCode.Add("PLANE 5");
            pCode.Add("PLANE 6");

            pCode.Add(@"\WORKS");

            //End
            pCode.Add("EOF");
        }

        /// <summary>
        /// Produces one complete file from the Mtc's current state.
        /// </summary>
        private void SaveCode(string file_name)
        {
            #region Clear Data
            // The clearing is needed because WriteCode calls this twice on the same instance.
            // Without it, the second file would repeat the first side's blocks and continue its
            // index numbering.
            pCode.Clear();

            pSide0_1.Clear();
            pSide0_2.Clear();
            pSide1_1.Clear();
            pSide1_2.Clear();
            pSide2_1.Clear();
            pSide2_2.Clear();
            pSide3_1.Clear();
            pSide3_2.Clear();
            pSide4_1.Clear();
            pSide4_2.Clear();

            idx0 = 0;
            idx1 = 0;
            idx2 = 0;
            idx3 = 0;
            idx4 = 0;
            #endregion

            #region Writting
            // The header must come first and WriteEnd last. The order of the three feature writers
            // fixes the plane-0 index numbering: contours first, then vertical holes, then saw
            // cuts.
            WriteHeader();
            WriteKontura();
            WriteHoles();
            WriteZaga();
            WriteEnd();
            #endregion
            // A failed write only shows a message with the file name. The exception is swallowed,
            // and WriteCode goes on to the second side and the info list.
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
        /// Writes side 1 to a .tlf file. For a double-sided part it also turns the Mtc, resets the
        /// nadmera allowances, optionally mirrors it and swaps in the mirrored field, then writes
        /// side 2.
        /// </summary>
        public void WriteCode()
        {
            string file_name = pMtc.GetFullCncFileName(1, ".tlf");
            SaveCode(file_name);
            // The second SaveCode relies on the first pass having deleted the features it wrote,
            // so only the features it skipped are left for the turned side.
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.@field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, ".tlf");
                SaveCode(file_name);
            }
            // Runs once after one or both files are written, so the info list also covers the
            // second file.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);

            return;
        }
    }
}
