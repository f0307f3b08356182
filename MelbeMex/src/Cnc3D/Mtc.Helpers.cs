/*
 * Works out which board faces a part's machining needs, and adds generated holes and vacuum
 * consoles to its feature lists. It also copies program and picture names into the element-info
 * records, checks whether two parts carry matching features, and temporarily changes the part's
 * size for sandwich allowances and open grooves. Most methods read or edit the shared lists
 * pListHoles, pListNut, pListKontura, pListCut, pListLamellos and pListSubPrograms together with
 * dol, sir and deb. Several methods come in pairs whose changes must be undone in reverse:
 * SetSandwichNadmeraAndSize with ResetSandwichNadmeraAndSize, ExtendPartOnOpenGroove with
 * RevertExtendPartOnOpenGroove, and rotations with Revert. SetSidesCount must run after the
 * feature lists are filled, because WriteCncNamesToEinfo reads SidesCount when it decides whether
 * to write a second program name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MelbeMex;
using VelraLin;
using AlsaZo;

namespace Cnc3D
{
    public partial class Mtc
    {
        /// <summary>
        /// Sets SidesCount from the features that need one face: AllTop if only top work is found,
        /// AllBottom if only bottom work, DoubleSided if both. Each matching feature overwrites
        /// SidesCount, but the top and bottom flags are what decide the double-sided case at the
        /// end. Cuts are consulted only when no other feature has set a flag.
        /// </summary>
        public void SetSidesCount()
        {
            SidesCount = MtcSides.AllTop;
            bool top = false;
            bool bottom = false;
            
            // Subprograms count only when dir.z is exactly -1 (top) or +1 (bottom) and their depth
            // is between 0 and deb, both excluded. A full-depth subprogram can be run from either
            // face, so it does not decide the side.
            foreach (MtcHole sub_prog in pListSubPrograms)
            {
                if ((sub_prog.dir.z == -1) && (sub_prog.dep > 0) && (sub_prog.dep < deb))
                {
                    SidesCount = MtcSides.AllTop;
                    top = true;
                    continue;
                }
                if ((sub_prog.dir.z == 1) && (sub_prog.dep > 0) && (sub_prog.dep < deb))
                {
                    SidesCount = MtcSides.AllBottom;
                    bottom = true;
                    continue;
                }
            }
            
            foreach (MtcHole hole in pListHoles)
            {
                // Holes use a range instead of an exact value: dir.z in [-1, 0) counts as top and
                // (0, 1] counts as bottom, so tilted holes are also classed by the sign of z.
                // Holes with dep >= deb are through holes and are skipped here.
                if ((hole.dir.z >= -1) && (hole.dir.z < 0) && (hole.dep > 0) && (hole.dep < deb))
                {
                    SidesCount = MtcSides.AllTop;
                    top = true;
                }
                if ((hole.dir.z <= 1) && (hole.dir.z > 0) && (hole.dep > 0) && (hole.dep < deb))
                {
                    SidesCount = MtcSides.AllBottom;
                    bottom = true;
                }

                // Horizontal holes force the bottom side when their zm lies farther than
                // MaxZdistHorHole from deb. The setting is only applied when it is strictly
                // between 0 and 99. Example: deb 18, MaxZdistHorHole 8, zm 6 gives 18 - 6 = 12 >
                // 8, so the part becomes bottom.
                if ((hole.type == MtcHoleTypes.Horizontal) && (CncSettings.MaxZdistHorHole > 0) && (CncSettings.MaxZdistHorHole < 99))
                {
                    if ((deb - hole.zm) > CncSettings.MaxZdistHorHole) // max dist od sredine vrtine
                    {
                        SidesCount = MtcSides.AllBottom;
                        bottom = true;
                    }
                }
            }

            foreach (MtcLamello lamello in pListLamellos)
            {
                // Lamellos are classed by the sign of AngA and only when their depth is partial.
                // AngA equal to 0 counts for neither side.
                if (lamello.AngA > 0 && lamello.dep > 0 && lamello.dep < deb)
                {
                    SidesCount = MtcSides.AllTop;
                    top = true;
                    continue;
                }
                if (lamello.AngA < 0 && lamello.dep > 0 && lamello.dep < deb)
                {
                    SidesCount = MtcSides.AllBottom;
                    bottom = true;
                    continue;
                }
            }

            foreach (MtcZaga zaga in pListNut)
            {
                if (zaga.Side == Sides.TOP)
                {
                    SidesCount = MtcSides.AllTop;
                    top = true;
                    continue;
                }
                if (zaga.Side == Sides.BOT)
                {
                    SidesCount = MtcSides.AllBottom;
                    bottom = true;
                    continue;
                }
            }

            foreach (MtcKontura kontura in pListKontura)
            {
                if (kontura.Side == Sides.TOP)
                {
                    SidesCount = MtcSides.AllTop;
                    top = true;
                    continue;
                }
                if (kontura.Side == Sides.BOT)
                {
                    SidesCount = MtcSides.AllBottom;
                    bottom = true;
                    continue;
                }
            }

            if (!top && !bottom)
            {
                // Cuts are weaker than other features, so they only apply when the lists above
                // flagged no side. Like lamellos, they are classed by the sign of AngA.
                foreach (MtcCut cut in pListCut)
                {
                    if (cut.AngA > 0)
                    {
                        SidesCount = MtcSides.AllTop;
                        top = true;
                        continue;
                    }
                    if (cut.AngA < 0)
                    {
                        SidesCount = MtcSides.AllBottom;
                        bottom = true;
                        continue;
                    }
                }

                // If cuts alone ask for both faces, the result is set back to AllTop. Clearing
                // bottom here keeps the DoubleSided test below from firing.
                if (top)
                {
                    if (bottom)
                    {
                        SidesCount = MtcSides.AllTop; bottom = false;
                    }
                }
            }

            if (top && bottom) SidesCount = MtcSides.DoubleSided;

            
            
            // For a part machined only from the top, through holes (dep >= deb) that point +z are
            // turned to -z, so that every hole is drilled from the face being machined. Holes that
            // point downward with partial depth cannot reach here, because they would already have
            // set bottom.
            if (SidesCount == MtcSides.AllTop)
            {
                foreach (MtcHole hole in pListHoles)
                {
                    if (hole.dep >= deb)
                        if (hole.dir.z == 1) hole.dir.z = -1;
                }
            }
            
        }

        /// <summary>
        /// Adds the four nadmera allowances into the part size (L and D into dol, S and Z into
        /// sir), stores them in the tmp fields, and then zeroes them so they are not applied a
        /// second time. Example: dol 600, nadmera_L 5, nadmera_D 5 gives dol 610 and nadmera 0.
        /// Calling it twice in a row overwrites the tmp fields with zeros.
        /// </summary>
        public void SetSandwichNadmeraAndSize()
        {
            dol += nadmera_L + nadmera_D;
            sir += nadmera_S + nadmera_Z;
            tmp_nadmera_L = nadmera_L;
            tmp_nadmera_D = nadmera_D;
            tmp_nadmera_S = nadmera_S;
            tmp_nadmera_Z = nadmera_Z;
            nadmera_L = 0;
            nadmera_D = 0;
            nadmera_S = 0;
            nadmera_Z = 0;
        }

        /// <summary>
        /// Restores the nadmera values saved by SetSandwichNadmeraAndSize and clears the tmp
        /// fields. dol and sir keep their enlarged values; only the allowances come back.
        /// </summary>
        public void ResetSandwichNadmeraAndSize()
        {
            nadmera_L = tmp_nadmera_L;
            nadmera_D = tmp_nadmera_D;
            nadmera_S = tmp_nadmera_S;
            nadmera_Z = tmp_nadmera_Z;
            tmp_nadmera_L = 0;
            tmp_nadmera_D = 0;
            tmp_nadmera_S = 0;
            tmp_nadmera_Z = 0;
        }

        /// <summary>
        /// Clears all nadmera and loads the premik offsets from the global CncSettings. A custom
        /// "offX", "offY" or "offZ" entry, when GetCncDataCustom finds one, replaces the matching
        /// offset, parsed with MtConvert.StrToFloatDef with fallback 0.
        /// </summary>
        public void ResetNadmera()
        {
            nadmera_L = 0; nadmera_D = 0; nadmera_S = 0; nadmera_Z = 0;
            premikX = CncSettings.OffsetX;
            premikY = CncSettings.OffsetY;
            premikZ = CncSettings.OffsetZ;
            string txt;
            if (GetCncDataCustom("offX", out txt)) premikX = MtConvert.StrToFloatDef(txt, 0);
            if (GetCncDataCustom("offY", out txt)) premikY = MtConvert.StrToFloatDef(txt, 0);
            if (GetCncDataCustom("offZ", out txt)) premikZ = MtConvert.StrToFloatDef(txt, 0);
        }

        /// <summary>
        /// Writes the generated program names, field and machine entry into the current element
        /// info, then copies them into every element recorded in pIDs. Returns with nothing written
        /// when there is no current element info or its id is 0.
        /// </summary>
        internal void WriteCncNamesToEinfo(string pp)
        {
            ElvoRix.EInfo einfo;

            if (cur_einfo == null) return;
            if (cur_einfo.id == 0) return;
            // With CleanEinfoFileNames set, all four name slots and the list are blanked first, so
            // names left from an earlier run do not stay in Cnc2 to Cnc4.
            if (CncSettings.CleanEinfoFileNames)
            {
                cur_einfo.Cnc1 = ""; cur_einfo.Cnc2 = "";
                cur_einfo.Cnc3 = ""; cur_einfo.Cnc4 = "";
                cur_einfo.CncList = "";
            }
            cur_einfo.Cnc1 = fname + CncSettings.Postfix;
            cur_einfo.CncField = field;
            // A second program name is written only when the part needs both faces and DoubleSided
            // is false, so both faces are not done in one program. Its field gets a "*" prefix.
            if (!DoubleSided && SidesCount == MtcSides.DoubleSided)
            {
                cur_einfo.Cnc2 = fname2 + CncSettings.Postfix;
                cur_einfo.CncField2 = "*" + field;
            }
            pp += CncListAddOn;
            cur_einfo.AddCncMachine(pp);
            cur_einfo.ExChangeInfo();
            // pIDs holds the parts joined to this one through AddIID. Each is loaded fresh by id,
            // given the same program names but its own field (with a "*" prefix when it was added
            // as a mirror), and saved.
            foreach (MultiCnc mCnc in pIDs)
            {
                einfo = new ElvoRix.EInfo(mCnc.iID);
                einfo.GetElemInfo();
                einfo.Cnc1 = cur_einfo.Cnc1;
                einfo.Cnc2 = cur_einfo.Cnc2;
                einfo.CncField = mCnc.field;
                einfo.AddCncMachine(pp);
                einfo.ExChangeInfo();
            }
        }

        /// <summary>
        /// Stores a picture name in Picture2 when mode is 2, and in Picture for any other mode,
        /// then saves the element info.
        /// </summary>
        internal void WriteWmfNameToEinfo(int mode, string pp)
        {
            if (cur_einfo.id == 0) return;
            if (mode == 2)
                cur_einfo.Picture2 = pp;
            else
                cur_einfo.Picture = pp;
            cur_einfo.ExChangeInfo();
        }

        #region AddMtcInsides

        /// <summary>
        /// Each Delete method removes the item at idx and steps idx back by one. This lets a
        /// caller's forward loop continue with idx++ and land on the item that moved into the freed
        /// slot, without skipping it.
        /// </summary>
        public void DeleteHole(ref int idx)
        {
            pListHoles.RemoveAt(idx);
            idx = idx - 1;
        }

        public void DeleteSubProgram(ref int idx)
        {
            pListSubPrograms.RemoveAt(idx);
            idx = idx - 1;
        }

        public void DeleteLamello(ref int idx)
        {
            pListLamellos.RemoveAt(idx);
            idx = idx - 1;
        }

        public void DeleteNut(ref int idx)
        {
            pListNut.RemoveAt(idx);
            idx = idx - 1;
        }

        public void DeleteCut(ref int idx)
        {
            pListCut.RemoveAt(idx);
            idx = idx - 1;
        }

        public void DeleteKontura(ref int idx)
        {
            pListKontura.RemoveAt(idx);
            idx = idx - 1;
        }

        public void DeleteConsole(ref int idx)
        {
            pListConsoles.RemoveAt(idx);
            idx = idx - 1;
        }

        /// <summary>
        /// A part counts as not empty when any machining list has entries, or when the cnc_data
        /// text contains "S|" or "XS|". pListConsoles is not part of this test.
        /// </summary>
        public bool IsEmpty()
        {
            if (pListHoles.Count > 0) return false;
            if (pListLamellos.Count > 0) return false;
            if (pListSubPrograms.Count > 0) return false;
            if (pListNut.Count > 0) return false;
            if (pListKontura.Count > 0) return false;
            if (pListCut.Count > 0) return false;
            if (cnc_data != null)
            {
                if (cnc_data.ToString().IndexOf("S|") >= 0 || cnc_data.ToString().IndexOf("XS|") >= 0) return false;
            }

            return true;
        }

        public bool HasHoles()
        {
            if (pListHoles.Count > 0) return true;

            return false;
        }

        /// <summary>
        /// True when at least one hole in pListHoles is of type Horizontal.
        /// </summary>
        public bool HasHorHoles()
        {
            return !(pListHoles.FirstOrDefault(hole => hole.type == MtcHoleTypes.Horizontal) == null);
        }

        /// <summary>
        /// For each groove that is not of type NUT, adds a vertical hole of diameter DiaFalzHole at
        /// every closed end, with the groove's depth. The hole centre sits 6 back from the end
        /// along DirLen and 5 across along DirWid. Example: PntEnd (100, 50), DirLen (1, 0), DirWid
        /// (0, 1) gives centre (94, 55). Bottom-side grooves get holes at zm 0 pointing +z; any
        /// other side gets zm = deb pointing -z.
        /// </summary>
        private void AddAditionalHolesFalz()
        {
            MtcHole hole;
            foreach (MtcZaga zaga in pListNut)
            {
                if (zaga.Type != ZagaTypes.NUT)
                {
                    if (zaga.ClosedEnd)
                    {
                        hole = new MtcHole(dol, sir, deb);
                        hole.dia = CncSettings.DiaFalzHole;
                        hole.dep = zaga.Dep;
                        hole.PntCenter = zaga.PntEnd + -6 * zaga.DirLen;
                        hole.PntCenter = hole.PntCenter + 5 * zaga.DirWid;
                        if (zaga.Side == Sides.BOT)
                        {
                            hole.zm = 0;
                            hole.dir = new CVector3D(0, 0, 1);
                            hole.SetVerModus(null);
                        }
                        else
                        {
                            hole.zm = deb;
                            hole.dir = new CVector3D(0, 0, -1);
                            hole.SetVerModus(null);
                        }
                        pListHoles.Add(hole);
                    }

                    if (zaga.ClosedStart)
                    {
                        hole = new MtcHole(dol, sir, deb);
                        hole.dia = CncSettings.DiaFalzHole;
                        hole.dep = zaga.Dep;
                        // At the start end the offset along DirLen is +6 instead of -6, which
                        // moves the hole inward from PntStart.
                        hole.PntCenter = zaga.PntStart + 6 * zaga.DirLen;
                        hole.PntCenter = hole.PntCenter + 5 * zaga.DirWid;
                        if (zaga.Side == Sides.BOT)
                        {
                            hole.zm = 0;
                            hole.dir = new CVector3D(0, 0, 1);
                            hole.SetVerModus(null);
                        }
                        else
                        {
                            hole.zm = deb;
                            hole.dir = new CVector3D(0, 0, -1);
                            hole.SetVerModus(null);
                        }
                        pListHoles.Add(hole);
                    }
                }
            }
        }

        /// <summary>
        /// For each groove that is not of type FALZ, adds a hole of diameter DiaNutHole at each
        /// closed end. The hole centre sits half a diameter in from the end along DirLen and half
        /// the groove width across along DirWid. dx and dy are also set to a half-diameter step
        /// along the groove's XY angle, and rep is set to 10.
        /// </summary>
        private void AddAditionalHolesNut()
        {
            MtcHole hole;
            double ang;
            foreach (MtcZaga zaga in pListNut)
            {
                if (zaga.Type != ZagaTypes.FALZ)
                {
                    ang = zaga.DirLen.AngleOfVector_XY();
                    if (zaga.ClosedEnd)
                    {
                        hole = new MtcHole(dol, sir, deb);
                        hole.dia = CncSettings.DiaNutHole;
                        hole.dep = zaga.Dep;
                        // Example: dia 8, Wid 10, PntEnd (200, 30), DirLen (1, 0), DirWid (0, 1)
                        // gives centre (196, 35). With ang 0 this gives dx -4 and dy 0, so the
                        // step points back into the groove.
                        hole.PntCenter = zaga.PntEnd + -hole.dia / 2 * zaga.DirLen;
                        hole.PntCenter = hole.PntCenter + zaga.Wid / 2 * zaga.DirWid;
                        if (zaga.Side == Sides.BOT)
                        {
                            hole.zm = 0;
                            hole.dir = new CVector3D(0, 0, 1);
                            hole.SetVerModus(null);
                        }
                        else
                        {
                            hole.zm = deb;
                            hole.dir = new CVector3D(0, 0, -1);
                            hole.SetVerModus(null);
                        }
                        hole.dx = -hole.dia / 2 * Math.Cos(ang);
                        hole.dy = -hole.dia / 2 * Math.Sin(ang);
                        hole.rep = 10;
                        pListHoles.Add(hole);
                    }
                    
                    if (zaga.ClosedStart)
                    {
                        hole = new MtcHole(dol, sir, deb);
                        hole.dia = CncSettings.DiaNutHole;
                        hole.dep = zaga.Dep;
                        hole.PntCenter = zaga.PntStart + hole.dia / 2 * zaga.DirLen;
                        hole.PntCenter = hole.PntCenter + zaga.Wid / 2 * zaga.DirWid;
                        if (zaga.Side == Sides.BOT)
                        {
                            hole.zm = 0;
                            hole.dir = new CVector3D(0, 0, 1);
                            hole.SetVerModus(null);
                        }
                        else
                        {
                            hole.zm = deb;
                            hole.dir = new CVector3D(0, 0, -1);
                            hole.SetVerModus(null);
                        }
                        // At the start end the step has the opposite sign (+dia/2 along the
                        // angle), which again points into the groove.
                        hole.dx = hole.dia / 2 * Math.Cos(ang);
                        hole.dy = hole.dia / 2 * Math.Sin(ang);
                        hole.rep = 10;
                        pListHoles.Add(hole);
                    }
                }
            }
        }

        /// <summary>
        /// Sets ang to PI/2 and stops at the first groove that runs along Y (xs equal to xe) and is
        /// cut with tool type 0, but only when CncSettings.Saws.GetYsaw() returns null. In every
        /// other case ang keeps the value the caller passed in.
        /// </summary>
        private void CheckYNut(ref double ang)
        {
            foreach (MtcZaga zaga in pListNut)
            {
                if ((zaga.Type == ZagaTypes.NUT && CncSettings.NutToolType == 0)
                    || (zaga.Type == ZagaTypes.FALZ && CncSettings.FalzToolType == 0))
                {
                    if (zaga.xs == zaga.xe) // Y smer, saw y
                        if (CncSettings.Saws.GetYsaw() == null)
                        {
                            ang = Math.PI / 2;
                            return;
                        }
                }
            }
        }

        private void CheckNutPosition(ref double ang)
        {
        }

        /// <summary>
        /// Returns false when the centre of any vertical through hole (dep &gt;= deb) lies inside a
        /// vacuum-sized rectangle centred on (x, y), edges included; otherwise returns true. small
        /// selects the VakuumSX/VakuumSY size instead of VakuumX/VakuumY. Example: VakuumX 120,
        /// VakuumY 100 at (300, 200) tests x in [240, 360] and y in [150, 250].
        /// </summary>
        private bool CheckThroughHole(double x, double y, bool small)               // da preveri ce je kej skoz
                                            {
            double dx, dy;
            if (small) { dx = CncSettings.VakuumSX; dy = CncSettings.VakuumSY; }
            else { dx = CncSettings.VakuumX; dy = CncSettings.VakuumY; }
            
            var x1 = x - dx / 2;
            var x2 = x + dx / 2;
            var y1 = y - dy / 2;
            var y2 = y + dy / 2;
            foreach(MtcHole pHole in pListHoles)
            {
                if ((pHole.type == MtcHoleTypes.Vertical) && (pHole.dep >= deb)) // je skoz
                    if ((pHole.xm >= x1) && (pHole.xm <= x2) && (pHole.ym >= y1) && (pHole.ym <= y2))
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Places console columns along dol, and vacuum cups along sir on each column, keeping
        /// clear of through holes. A console is added only if at least one cup fits on it. Nothing
        /// happens when InsertConsoles is off, or when either ConsoleMaxDist or VakuumMaxDist is
        /// zero (their product is tested).
        /// </summary>
        public void AddConsoles()
        {
            if (!CncSettings.InsertConsoles) return;
            if (CncSettings.ConsoleMaxDist * CncSettings.VakuumMaxDist == 0) return;
            MtcConsole con;
            double maxw, maxh, stda, stdi, tmp;
            int n, m;
            int idx = 0;

            // maxw is the footprint one column needs along dol: the larger of the vacuum width and
            // the console width, each with its safety distance on both sides. maxh and stdi are
            // the same kind of footprint along sir for a normal cup and a small cup.
            maxw = Math.Max(CncSettings.VakuumX + 2 * CncSettings.VakuumSecureDist, CncSettings.ConsoleWid + 2 * CncSettings.ConsoleSecureDist);
            maxh = CncSettings.VakuumY + 2 * CncSettings.VakuumSecureDist;
            stdi = CncSettings.VakuumSY + 2 * CncSettings.VakuumSecureDist;
            
            #region izračun števila konzol

            // Column count n: 0 if even one footprint does not fit, 1 below two footprints, 2
            // while the space left after two stays under two footprints. Beyond that, enough extra
            // columns are added so the gaps stay within maxw + ConsoleMaxDist. Example: maxw 200,
            // ConsoleMaxDist 600, dol 1500 gives tmp 1100, ceil(1100 / 800) = 2, so n = 4.
            if (dol < maxw) n = 0;
            else if (dol < 2 * maxw) n = 1;
            else
            {
                tmp = dol - 2 * maxw;
                if (tmp < 2 * maxw) n = 2;
                else
                {
                    n = Convert.ToInt32(Math.Ceiling(tmp / (maxw + CncSettings.ConsoleMaxDist)));
                    n += 2;
                }
            }
            
            // Cup rows m, and idx which marks that one small cup is used: under stdi, nothing
            // fits; under maxh, one small cup only; under maxh + stdi, one normal cup; under 2 *
            // maxh, one normal cup plus one small cup. Wider parts get 2 or more normal cups by
            // the same gap rule as the columns.
            if (sir < stdi) { m = 0; idx = 0; }
            else if (sir < maxh) { m = 0; idx = 1; }
            else if (sir < maxh + stdi) { m = 1; idx = 0; }
            else if (sir < 2 * maxh) { m = 1; idx = 1; }
            else
            {
                tmp = sir - 2 * maxh;
                if (tmp < maxh) m = 2;
                else
                {
                    m = Convert.ToInt32(Math.Ceiling(tmp / (maxh + CncSettings.VakuumMaxDist)));
                    m += 2;
                }
            }

            // Both counts are capped by how many consoles and cups the machine has. With only one
            // cup, the normal-plus-small layout is reduced to one normal cup.
            n = Math.Min(n, CncSettings.ConsolesCnt); m = Math.Min(m, CncSettings.VakuumCnt);

            if (CncSettings.VakuumCnt == 1 && m == 1 && idx == 1)           // stanje ki bi ga samo spekuliu
                idx = 0;

            #endregion

            #region generacija lukenj za konzolo
            
            for (int i = 0; i < n; i++)
            {
                con = new MtcConsole();

                // The first column is centred maxw/2 from the start and the last column maxw/2
                // from the end, with the others spaced evenly between them. Example: n 4, dol
                // 1500, maxw 200 gives 100, about 533.3, about 966.7 and 1400. When n is 1, the i
                // == 0 branch wins, so the single column sits at maxw/2.
                if (i == 0) con.xs = maxw / 2;
                else if (i == n - 1) con.xs = dol - maxw / 2;
                else con.xs = maxw / 2 + i * (dol - maxw) / (n - 1);

                // A lone small cup is centred on sir. In the mixed layout the small cup goes near
                // the far edge and the normal cup near the near edge. Any other count uses the
                // loop below, which adds nothing when m is 0. Each cup is placed only if
                // CheckThroughHole finds no through hole under it.
                if (m == 0 && idx == 1)                  //  filter......
                {
                    if (CheckThroughHole(con.xs, sir/2, true))
                        con.AddVakuum(sir / 2, true);
                }
                else if (m == 1 && idx == 1)
                {
                    if (CheckThroughHole(con.xs, sir - stdi / 2, true))
                        con.AddVakuum(sir - stdi / 2, true);
                    if (CheckThroughHole(con.xs, maxh / 2, false))
                        con.AddVakuum(maxh / 2, false);
                }
                else if (m == 1 && idx == 0)
                {
                    if (CheckThroughHole(con.xs, sir / 2, false))
                        con.AddVakuum(sir / 2, false);
                }
                else for (int j = 0; j < m; j++)
                {
                    if (j == 0)
                    {
                        if (CheckThroughHole(con.xs, maxh / 2, false))
                            con.AddVakuum(maxh / 2, false);
                    }
                    else if (j == m - 1)
                    {
                        if (CheckThroughHole(con.xs, sir - maxh / 2, false))
                            con.AddVakuum(sir - maxh / 2, false);
                    }
                    else if (CheckThroughHole(con.xs, maxh / 2 + j * (sir - maxh) / (m - 1), false))
                        con.AddVakuum(maxh / 2 + j * (sir - maxh) / (m - 1), false);
                }
                if (con.VakuumCount() > 0)
                    pListConsoles.Add(con);
            }
            #endregion
        }

        #endregion

        #region AddVariables so nesting issues
        internal string ProcessSubProgramVariables(string data)
        {
            return data;
        }

        /// <summary>
        /// Records another part's element-info id so WriteCncNamesToEinfo later gives it this
        /// part's program names. The field stored is this part's field, prefixed with "*" when
        /// mirror is set.
        /// </summary>
        internal void AddIID(Mtc pMtc, bool mirror)
        {
            MultiCnc mt = new MultiCnc();
            mt.iID = pMtc.cur_einfo.id;
            mt.field = mirror ? "*" + field : field;
            pIDs.Add(mt);
        }

        /// <summary>
        /// True when every hole here has at least one hole in pMtc for which CompareWith, given dol
        /// and join_mirror, succeeds. The inner loop breaks on the first match and returns false
        /// once the last candidate fails. If this part has no holes, or pMtc has none, the inner
        /// test never fails and the result is true.
        /// </summary>
        internal bool CheckEqualHoles(Mtc pMtc, bool join_mirror)
        {
            foreach (MtcHole pHole in pListHoles)
            {
                for (int idx = 0; idx < pMtc.pListHoles.Count; idx++)
                {
                    if (pHole.CompareWith(pMtc.pListHoles[idx], dol, join_mirror)) break;
                    if (idx == pMtc.pListHoles.Count - 1) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same matching rule as CheckEqualHoles, applied to the grooves with CompareWith.
        /// </summary>
        internal bool CheckEqualNut(Mtc pMtc, bool join_mirror)
        {
            foreach (MtcZaga pNut in pListNut)
            {
                for (int idx = 0; idx < pMtc.pListNut.Count; idx++)
                {
                    if (pNut.CompareWith(pMtc.pListNut[idx])) break;
                    if (idx == pMtc.pListNut.Count - 1) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same matching rule again, applied to the cuts.
        /// </summary>
        internal bool CheckEqualCut(Mtc pMtc, bool join_mirror)
        {
            foreach (MtcCut pCut in pListCut)
            {
                for (int idx = 0; idx < pMtc.pListCut.Count; idx++)
                {
                    if (pCut.CompareWith(pMtc.pListCut[idx])) break;
                    if (idx == pMtc.pListCut.Count - 1) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the part has a horizontal hole drilled in the YP direction, or any kontura
        /// segment with z1 or z2 below zero.
        /// </summary>
        internal bool CheckPremikZ()
        {
            foreach (MtcHole pHole in pListHoles)
                if (pHole.type == MtcHoleTypes.Horizontal && pHole.hor_dir == HorDirs.YP) return true;            
            foreach (MtcKontura pKontura in pListKontura)
                for (int i = 0; i < pKontura.Count; i++)
                    if (pKontura[i].z1 < 0 || pKontura[i].z2 < 0) return true;

            return false;
        }
        #endregion

        /// <summary>
        /// Removes the first FORMAT kontura, and a second one when FormattingDouble is set. When
        /// FormattingWithSaw is set and there are at least four cuts, the four cuts at the front of
        /// pListCut are removed, whichever they are.
        /// </summary>
        internal void RemoveFormattingKontura()
        {
            MtcKontura k = pListKontura.FirstOrDefault(k1 => k1.Type == KonturaTypes.FORMAT);
            if (k != null) pListKontura.Remove(k);
            if (CncSettings.FormattingDouble)
            {
                k = pListKontura.FirstOrDefault(k1 => k1.Type == KonturaTypes.FORMAT);
                if (k != null) pListKontura.Remove(k);
            }
            if (CncSettings.FormattingWithSaw)
                if (pListCut.Count >= 4) pListCut.RemoveRange(0, 4);
        }

        /// <summary>
        /// Sets the HasXP/XM/YP/YM flags from the horizontal holes, then checks whether opposite
        /// sides carry holes at the same positions. X-direction holes are compared by ym and
        /// Y-direction holes by xm, after sorting so their order in the list does not matter.
        /// Example: XP at ym {300, 100} and XM at ym {100, 300} are equal; different counts are
        /// never equal; two empty sides count as equal.
        /// </summary>
        public void CheckHorizontalHoles()
        {
            var hoXP = new List<MtcHole>();
            var hoXM = new List<MtcHole>();
            var hoYP = new List<MtcHole>();
            var hoYM = new List<MtcHole>();

            foreach (var hole in pListHoles)
            {
                if (hole.type != MtcHoleTypes.Horizontal)
                    continue;

                switch (hole.hor_dir)
                {
                    case HorDirs.XP:
                        hoXP.Add(hole);
                        break;

                    case HorDirs.XM:
                        hoXM.Add(hole);
                        break;

                    case HorDirs.YP:
                        hoYP.Add(hole);
                        break;

                    case HorDirs.YM:
                        hoYM.Add(hole);
                        break;
                }

            }

            HasXPholes = hoXP.Count > 0;
            HasXMholes = hoXM.Count > 0;
            HasYPholes = hoYP.Count > 0;
            HasYMholes = hoYM.Count > 0;

            hoXP.Sort((h1, h2) => h1.ym.CompareTo(h2.ym));
            hoXM.Sort((h1, h2) => h1.ym.CompareTo(h2.ym));
            hoYP.Sort((h1, h2) => h1.xm.CompareTo(h2.xm));
            hoYM.Sort((h1, h2) => h1.xm.CompareTo(h2.xm));

            HolesXPequalXM = true;
            if (hoXP.Count == hoXM.Count)
                for (int i = 0; i < hoXP.Count; i++)
                {
                    if (hoXP[i].ym != hoXM[i].ym)
                    {
                        HolesXPequalXM = false;
                        break;
                    }
                }
            else
                HolesXPequalXM = false;


            HolesYPequalYM = true;
            if (hoYP.Count == hoYM.Count)
                for (int i = 0; i < hoYP.Count; i++)
                {
                    if (hoYP[i].xm != hoYM[i].xm)
                    {
                        HolesYPequalYM = false;
                        break;
                    }
                }
            else
                HolesYPequalYM = false;
        }

        /// <summary>
        /// Appends the other part's holes and konturas to this part's lists; its other feature
        /// lists are not merged.
        /// </summary>
        internal void AddMtc(Mtc pMtc)
        {
            pListHoles.AddRange(pMtc.pListHoles);
            pListKontura.AddRange(pMtc.pListKontura);
        }

        /// <summary>
        /// Turns each open pocket on the top face (or on any face when DoubleSided) whose Dir.z is
        /// +1 or -1 into toolpath geometry. It uses the pocket's Outer segment and skips pockets
        /// that have none. The loop runs over a ToList copy, because correction konturas may be
        /// inserted into pListKontura while it runs.
        /// </summary>
        internal void ProcessOpenPockets(bool nesting, bool useToolDia = true)
        {
            foreach (var op in pListKontura.Where(k => k.Type == KonturaTypes.OpenPocket && (k.Side == Sides.TOP || DoubleSided)).ToList())
            {
                if (Math.Abs(op.Dir.z) == 1)
                {
                    var outer = op.Items.FirstOrDefault(k => k.SegmentType == SegmentTypes.Outer);
                    if(outer != null)
                    {
                        op.SetStartSegment(outer);
                        var len = outer.GetLength();
                        var rot = op.Tool;
                        // An opening no longer than two tool diameters is milled as a contour: the
                        // outer segment is dropped, and a smaller router is requested when the
                        // opening is narrower than the tool. Example: Dia 20 with len 35 becomes a
                        // contour and keeps the tool; with len 15 a router is asked for with 15
                        // and depth deb - op[0].z1.
                        if (len <= 2 * rot.Dia)
                        {
                            op.Items.Remove(outer);
                            op.Type = KonturaTypes.OpenPocketContour;
                            if (len < rot.Dia)
                            {
                                op.Tool = CncSettings.GetRouter(rot.Key, "", len, deb - op[0].z1, RouterDirections.Right, false);                                
                            }

                            // When exactly three vertical lines remain and the first and third are
                            // one tool diameter apart, the slot is cut in a single pass. The
                            // middle line goes, the first line is moved to the centre line, and
                            // tool correction is turned off. Index 2 is removed before index 1 so
                            // that index 1 still points at the right item.
                            if (op.Items.Count(k => k.type ==  AlsaZo.MegaType.VLINE) == 3
                                && op.Items[0].ParallelDistanceTo(op.Items[2]) == op.Tool.Dia)
                            {
                                op.RemoveAt(2);
                                op.RemoveAt(1);
                                op.Items[0].MakeOffset(op.Tool.Dia / 2);
                                op.Corr = ToolCorrection.No;
                            }
                        }
                        else
                        {
                            // Wider openings are extended past the edge by ext: half the tool
                            // diameter, or, with useToolDia false, the larger of the first PART
                            // radius (rounded to one decimal) and half the tool diameter. Example:
                            // Dia 16 and radius 12.04 give 8 or 12.0.
                            var r = 0.0;
                            var part = op.Items.FirstOrDefault(k => k.type == AlsaZo.MegaType.PART);
                            if (part != null)
                                r = part.r.Round(1);
                                                
                            if (rot.Dia / 2 > r) r = rot.Dia / 2;

                            var ext = useToolDia ? rot.Dia / 2 : r;
                            op.ExtendOpenPocket(ext);
                            // Outside nesting, an outer segment with edge material gets a
                            // correction contour inserted just before the pocket in pListKontura.
                            if (!nesting && outer.HasEdgeMat)
                            {
                                var oper = op.CreateOpenPocketCorrection();
                                pListKontura.Insert(pListKontura.IndexOf(op), oper);
                            }
                            if (!useToolDia)
                                op.ConvertToRectangleWithRadius();
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Brings the part back to its base orientation: first undoes a turn if RevertTurn is set,
        /// then rotates by the angle that completes a full turn. CurrentRotationAngle is moved into
        /// [0, 2PI) with at most one step of 2PI. PI is undone by PI, and PI/2 and 3PI/2 by each
        /// other. Any other angle is not rotated, but the angle is still reset to 0.
        /// </summary>
        public void Revert()
        {
            if (RevertTurn) TurnMtc();                // NAZAJ PRI DIREKT
            RevertTurn = false;
            if (CurrentRotationAngle == 0)return;
            if (CurrentRotationAngle >= 2 * Math.PI) CurrentRotationAngle -= 2 * Math.PI;
            if (CurrentRotationAngle < 0) CurrentRotationAngle += 2 * Math.PI;

            if (CurrentRotationAngle == Math.PI)
                RotateMtc(Math.PI);
            else if (CurrentRotationAngle == Math.PI / 2)
                RotateMtc(Math.PI * 3 / 2);
            else if (CurrentRotationAngle == Math.PI * 3 / 2)
                RotateMtc(Math.PI / 2);
            CurrentRotationAngle = 0;
        }

        /// <summary>
        /// Resets to the base orientation before applying the rotation read by GetCncDataRot, so
        /// earlier rotations do not add up.
        /// </summary>
        public void RevertAndRotate()
        {
            Revert();

            double rot;
            rot = GetCncDataRot();
            RotateMtc(rot);
        }

        #region Lepljenec

        /// <summary>
        /// True when CombiControlerDowels names a CNC setting in the global list (matched by its
        /// ToString) whose HorDiameters include an entry whose Dia is exactly the hole's diameter.
        /// Otherwise false, including when the setting name is empty or not found.
        /// </summary>
        public bool LeaveHorHoleForCombiControlerDowel(MtcHole hole)
        {
            if (string.IsNullOrEmpty(CncSettings.CombiControlerDowels)) return false;
            var setting = MelbeMex.Global.CncSettingsList.Items.FirstOrDefault(cnc => cnc.ToString() == CncSettings.CombiControlerDowels);
            if (setting == null) return false;

            if (setting.HorDiameters.FirstOrDefault(h => h.Dia == hole.dia) == null) return false;

            return true;
        }

        #endregion

        #region Cnc z dodatno dolzino/širino part-a na open groove

        /// <summary>
        /// Enlarges the part by extension on each side where some groove reaches or passes the edge
        /// (x &lt;= 0, y &lt;= 0, x &gt;= dol, y &gt;= sir). All four tests are made before any
        /// size changes, so growing dol cannot change the right-edge result. Example: extension 20,
        /// dol 600, groove from x 0 to 600 makes dol 640 and moves the contents +20 in x.
        /// </summary>
        public void ExtendPartOnOpenGroove(double extension)
        {
            var openGroovesL = pListNut.FirstOrDefault(zaga => zaga.xs <= 0 || zaga.xe <= 0) != null;
            var openGroovesF = pListNut.FirstOrDefault(zaga => zaga.ys <= 0 || zaga.ye <= 0) != null;
            var openGroovesR = pListNut.FirstOrDefault(zaga => zaga.xs >= dol || zaga.xe >= dol) != null;
            var openGroovesB = pListNut.FirstOrDefault(zaga => zaga.ys >= sir || zaga.ye >= sir) != null;

            // The element info's AutoOD values are cleared first, so sides that are not extended
            // this time hold 0 when the info is saved.
            cur_einfo.AutoOD_LL = 0;
            cur_einfo.AutoOD_LR = 0;
            cur_einfo.AutoOD_WF = 0;
            cur_einfo.AutoOD_WB = 0;

            // Growing on the left or front also moves every feature by the same amount, so they
            // keep their place against the far edges. Right and back only grow the size.
            if (openGroovesL)
            {
                dol += extension;
                MoveMtc(extension, 0);
                extensionOpenGrooveL = extension;
                cur_einfo.AutoOD_LL = extension;
            }

            if (openGroovesF)
            {
                sir += extension;
                MoveMtc(0, extension);
                extensionOpenGrooveF = extension;
                cur_einfo.AutoOD_WF = extension;
            }

            if (openGroovesR)
            {
                dol += extension;
                extensionOpenGrooveR = extension;
                cur_einfo.AutoOD_LR = extension;
            }

            if (openGroovesB)
            {
                sir += extension;
                extensionOpenGrooveB = extension;
                cur_einfo.AutoOD_WB = extension;
            }

            cur_einfo.ExChangeInfo();
        }

        /// <summary>
        /// Undoes ExtendPartOnOpenGroove using the stored amounts, moving features back for the
        /// left and front. Each amount is zeroed after use, so a second call changes nothing. The
        /// element info's AutoOD values are left as they were.
        /// </summary>
        public void RevertExtendPartOnOpenGroove()
        {
            if (extensionOpenGrooveL > 0)
            {
                dol -= extensionOpenGrooveL;
                MoveMtc(-extensionOpenGrooveL, 0);
                extensionOpenGrooveL = 0;
            }

            if (extensionOpenGrooveF > 0)
            {
                sir -= extensionOpenGrooveF;
                MoveMtc(0, -extensionOpenGrooveF);
                extensionOpenGrooveF = 0;
            }

            if (extensionOpenGrooveR > 0)
            {
                dol -= extensionOpenGrooveR;
                extensionOpenGrooveR = 0;
            }

            if (extensionOpenGrooveB > 0)
            {
                sir -= extensionOpenGrooveB;
                extensionOpenGrooveB = 0;
            }
        }
        #endregion

    }
}
