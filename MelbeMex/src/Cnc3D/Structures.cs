/*
 * Models a drilled hole in a panel of given length, width and thickness, and a small rectangular
 * pocket record. Each MtcHole holds its centre, drilling direction, diameter, depth and a repeat
 * step, and carries the panel size so that its methods can measure against the panel faces and
 * edges. Its methods classify the hole into a vertical mode or a horizontal direction, rewrite
 * diameter or depth from the correction tables in the CNC settings, move holes that start inside a
 * pocket or near an edge onto the panel surface, and turn a hole into a contour. When no settings
 * object is passed, these methods read the shared Cnc.Settings.
 */
using System;
using AlsaZo;
using Drawing = System.Drawing;
using VelraLin;
using ElvoRix;
using static System.Math;
using static VelraLin.MtConvert;
using VelraLin.LanguageSupport;

namespace Cnc3D 
{
    /// <summary>
    /// Structure, defining hole parameters.
    /// </summary>
    
    public class MtcHole
    {
        /// <summary>
        /// Type.
        /// </summary>
        public MtcHoleTypes type { get; set; }

        /// <summary>
        /// Dosedalni modus.
        /// </summary>
        public VerModes ver_modus;

        /// <summary>
        /// Repeating direction x.
        /// </summary>
        public double dx;

        /// <summary>
        /// Repeating direction y.
        /// </summary>
        public double dy;

        /// <summary>
        /// Repeating hole in pocket.
        /// </summary>
        public int rep;

        /// <summary>
        /// Name of subprogram.
        /// </summary>
        public string sub_program;

        /// <summary>
        /// Name of the tool.
        /// </summary>
        public string Tool;

        /// <summary>
        /// Diameter
        /// </summary>
        public double dia 
        {
            // Plain wrapper over m_dia with no checks; the diameter before a table correction is
            // kept separately in origDia.
            get { return m_dia; }    
            set 
            {
                m_dia = value;
            }
        }

        /// <summary>
        /// Panel length, width and thickness, set by the first constructor; edge shifts,
        /// penetration tests and pocket conversion measure against them.
        /// </summary>
        public double ElemLen;
        public double ElemWid;
        public double ElemThk;

        /// <summary>
        /// Depth.
        /// </summary>
        public double dep { get; set; }

        /// <summary>
        /// Mid point coorinates.
        /// </summary>
        public CPoint3D PntCenter
        {
            // Each read builds a new point from xm, ym and zm, so moving the hole means assigning
            // the whole point or the coordinates themselves.
            get { return new CPoint3D(xm, ym, zm); }
            set { xm = value.x; ym = value.y; zm = value.z; }
        }

        /// <summary>
        /// X - coordinate.
        /// </summary>
        public double xm { get; set; }

        /// <summary>
        /// Y - coordinate.
        /// </summary>
        public double ym { get; set; }

        /// <summary>
        /// Z - coordinate.
        /// </summary>
        public double zm { get; set; }

        /// <summary>
        /// Direction.
        /// </summary>
        public CVector3D dir { get; set; }

        /// <summary>
        /// Horizontal hole direction.
        /// </summary>
        public HorDirs hor_dir { get; set; }

        /// <summary>
        /// Depth in pocket.
        /// </summary>
        public double DepInPocket { get; set; }

        /// <summary>
        /// Is sandwich hole.
        /// </summary>
        public bool SandwichHole { get; set; }

        /// <summary>
        /// Hole fixed by default value.
        /// </summary>
        public bool CorrHole { get; set; }

        /// <summary>
        /// Is dowel hole.
        /// </summary>
        public bool dowel { get; set; }

        public Drill Drill { get; set; }

        /// <summary>
        /// The defaults are a single hole (rep 1) drilled along -z, which the pocket and contour
        /// code treats as entering from the top face at z = ElemThk; dia, dep and type keep their
        /// zero defaults.
        /// </summary>
        public MtcHole(double l, double w, double t)
        {
            ver_modus = VerModes.Normal;
            dir = new CVector3D(0.0, 0.0, -1.0);
            dx = 0.0;
            dy = 0.0;
            rep = 1;
            sub_program = "";
            ElemLen = l;
            ElemWid = w;
            ElemThk = t;
            Tool = "";
            Drill = new Drill();
        }

        /// <summary>
        /// Copies every field; dir is duplicated with Clone, while Drill is assigned as it stands.
        /// </summary>
        public MtcHole(MtcHole hole)
        {
            type = hole.type;
            ver_modus = hole.ver_modus;
            dia = hole.dia;
            origDia = hole.origDia;
            dep = hole.dep;
            xm = hole.xm;
            ym = hole.ym;
            zm = hole.zm;
            dir = hole.dir.Clone();
            dx = hole.dx;
            dy = hole.dy;
            rep = hole.rep;
            hor_dir = hole.hor_dir;
            sub_program = hole.sub_program;
            Tool = hole.Tool;
            DepInPocket = hole.DepInPocket;
            SandwichHole = hole.SandwichHole;
            CorrHole = hole.CorrHole;
            dowel = hole.dowel;
            ElemLen = hole.ElemLen;
            ElemWid = hole.ElemWid;
            ElemThk = hole.ElemThk;
            Drill = hole.Drill;
        }


        /// <summary>
        /// Prints the centre and depth to three decimals and the diameter to one, using FormatUni.
        /// </summary>
        public override string ToString()
        {
            return xm.FormatUni(3) + ", " + ym.FormatUni(3) + ", " + zm.FormatUni(3) + ", D=" + dia.FormatUni(1) + ", DP=" + dep.FormatUni(3) + ", " + type;
        }

        internal MtcHole Clone()
        {
            return new MtcHole(this);
        }

        /// <summary>
        /// Only vertical holes are classified; the mode is reset to Normal and the first matching
        /// rule wins, e.g. with ElemThk 18, dia 8 and dep 18, no sinker depth and a DiaLarge above
        /// 8, the mode becomes Penetrated.
        /// </summary>
        internal void SetVerModus(CncSettingsBase cncSettings = null)
        {
            if (type != MtcHoleTypes.Vertical)
                return;

            ver_modus = VerModes.Normal;

            // Callers inside this class (CorrectVerHoleDia, SetMarkerHoleDiaDep) pass nothing, so
            // they always classify against Cnc.Settings.
            if (cncSettings == null)
                cncSettings = Cnc.Settings;

            if (cncSettings.IsSinker(dep))
                ver_modus = VerModes.Countersink;
            else if (dia >= cncSettings.DiaLarge)
                ver_modus = VerModes.Large;
            else if (dep >= ElemThk)
                ver_modus = VerModes.Penetrated;
            else if (dep > 0 && dep <= cncSettings.MinDepPenetrated)
                ver_modus = VerModes.Penetrated;
                    
            // Only Penetrated and Normal modes are handed to the drill table, which may change the
            // mode through the ref argument; Countersink and Large stay as chosen.
            if (ver_modus == VerModes.Penetrated)
                cncSettings.Drills.CheckVerModusS(dia, ref ver_modus);
            else if (ver_modus == VerModes.Normal)
                cncSettings.Drills.CheckVerModusN(dia, ref ver_modus);
        }

        /// <summary>
        /// Uses exact comparisons: a direction with z of exactly ±1 is vertical and gets None;
        /// otherwise a diameter flagged by IsHorC forces C, exact unit x or y directions map to XP,
        /// XM, YP or YM, and any other direction also falls back to C.
        /// </summary>
        internal void SetHorDir()
        {            
            if (Abs(dir.z) == 1.0)
                hor_dir = HorDirs.None;
            else
            {
                var check = false;
                check = Cnc.Settings.Drills.IsHorC(dia);
                if (check)
                    hor_dir = HorDirs.C;
                else if (dir.x == 1.0)
                    hor_dir = HorDirs.XP;
                else if (dir.x == -1.0)
                    hor_dir = HorDirs.XM;
                else if (dir.y == 1.0)
                    hor_dir = HorDirs.YP;
                else if (dir.y == -1.0)
                    hor_dir = HorDirs.YM;
                else
                    hor_dir = HorDirs.C;
            }
        }

        /// <summary>
        /// Matches the depth rounded to one decimal, so 9.96 is looked up as 10.0; the first
        /// matching row wins and an unmatched depth is left as it is.
        /// </summary>
        internal void CorrectHorHoleDep()
        {
            foreach (var item in Cnc.Settings.DepHorCorr)
            {
                if (Compare.IsEqual(dep.Round(1), item.Drawed))
                {
                    this.dep = item.Exported;
                    break;
                }
            }
        }

        /// <summary>
        /// Matches the unrounded depth; a negative exported value marks a through hole, so with
        /// ElemThk 18 and Exported -2 the depth becomes 20 and the mode Penetrated.
        /// </summary>
        internal void CorrectVerHoleDep()
        {
            foreach (var item in Cnc.Settings.DepVerCorr)
            {
                if (Compare.IsEqual(dep, item.Drawed))
                {
                    if (item.Exported < 0)
                    {
                        dep = ElemThk - item.Exported;
                        ver_modus = VerModes.Penetrated;
                    }
                    else
                        dep = item.Exported;
                    break;
                }
            }
        }

        /// <summary>
        /// Saves the drawn diameter in origDia before replacing it, so SetOrigDia can undo the
        /// change, and reclassifies the mode because the diameter decides the Large and drill-table
        /// checks.
        /// </summary>
        internal void CorrectVerHoleDia(CorrectionTable diaVerCorr = null)
        {
            if (diaVerCorr == null)
                diaVerCorr = Cnc.Settings.DiaVerCorr;
            foreach (var item in diaVerCorr)
            {
                if (Compare.IsEqual(dia, item.Drawed))
                {
                    origDia = dia;
                    dia = item.Exported;
                    SetVerModus();
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike the vertical version, this keeps no origDia and leaves the mode unchanged.
        /// </summary>
        internal void CorrectHorHoleDia()
        {
            foreach (var item in Cnc.Settings.DiaHorCorr)
            {
                if (Compare.IsEqual(dia, item.Drawed))
                {
                    dia = item.Exported;
                    break;
                }
            }
        }

        /// <summary>
        /// Popravek vodoravnih lukenj za toleranco. Cilindrični glavi nastavimo globino glede na rob plošče.
        /// </summary>
        internal void CorrectHorHoleDepTollerance()
        {
            // Holes whose centre lies within this distance of the matching edge are moved onto
            // that edge.
            double tollerance = 20;

            // An XP hole measures from x = 0: a centre at x 5 with depth 30 becomes x 0 with depth
            // 35, so drilling starts at the panel edge; XM and YM measure from ElemLen and ElemWid
            // instead, and C or None holes are untouched.
            if (hor_dir == HorDirs.XP)
            {
                if (PntCenter.x > 0 && PntCenter.x <= tollerance)
                {
                    dep += PntCenter.x;
                    xm = 0;
                }
            }
            else if (hor_dir == HorDirs.XM)
            {
                if (PntCenter.x < ElemLen && PntCenter.x >= (ElemLen - tollerance))
                {
                    dep += (ElemLen - PntCenter.x);
                    xm = ElemLen;
                }
            }
            else if (hor_dir == HorDirs.YP)
            {
                if (PntCenter.y > 0 && PntCenter.y <= tollerance)
                {
                    dep += PntCenter.y;
                    ym = 0;
                }
            }
            else if (hor_dir == HorDirs.YM)
            {
                if (PntCenter.y < ElemWid && PntCenter.y >= (ElemWid - tollerance))
                {
                    dep += (ElemWid - PntCenter.y);
                    ym = ElemWid;
                }
            }
        }

        /// <summary>
        /// Popravek vertikalnih lukenj v izrezu ali žepu.
        /// </summary>
        internal void CorrectVerHoleDepInPocket()
        {
            // A depth exactly equal to the thickness is treated as a through hole and left alone.
            if (dep == ElemThk)
                return;
            // A top-drilled hole below the top face is lifted to it, e.g. ElemThk 18, zm 10, dep 5
            // gives DepInPocket 8, dep 13 and zm 18; the bottom-drilled branch measures from z 0
            // the same way.
            if ((dir.z == -1.0) && PntCenter.z != ElemThk)
            {
                DepInPocket = ElemThk - PntCenter.z;
                dep += ElemThk - PntCenter.z;
                zm = ElemThk;
            }
            else if ((dir.z == 1.0) && PntCenter.z != 0)
            {
                DepInPocket = PntCenter.z;
                dep += PntCenter.z;
                zm = 0;
            }
        }

        /// <summary>
        /// ce je v luknje premer 3 mm in globina <=3mm jo damo kot markerho
        /// </summary>
        public void SetMarkerHoleDiaDep(CncSettingsBase cncSetting)
        {
            // Only vertical holes of diameter exactly 3 and depth at most 3 are rewritten, and
            // only when the marker settings differ from 3 and 3.
            if (type != MtcHoleTypes.Vertical)
                return;
            // če je markerHoleDia=3 in markerHoleDep=3 je vse tako kot vedno, da se nič ne spreminja
            if (cncSetting.MarkerHoleDia == 3 && cncSetting.MarkerHoleDep == 3)
                return;
            if (dia != 3 || dep > 3)
                return;
            dia = cncSetting.MarkerHoleDia;
            // DepInPocket is added so that a marker hole inside a pocket keeps its offset from the
            // surface.
            dep = cncSetting.MarkerHoleDep + DepInPocket;
            SetVerModus();
        }


        /// <summary>
        /// Acts only on vertical holes at least as deep as the panel; a depth beyond the thickness
        /// shows a modal message naming the element, then is clamped to the thickness before the
        /// drill's extra depth is added, e.g. 18 plus 1 gives 19.
        /// </summary>
        public void DeepenPenetratedHole(CncSettingsBase cncSetting, EInfo einfo)
        {
            if (type != MtcHoleTypes.Vertical)
                return;
            if (dep < ElemThk)
                return;
            double depen = cncSetting.Drills.GetPenDep(dia);
            if (dep > ElemThk)
            {
                string mess = LangSupp.MTpro.LoadString(
                    "Msg.CollisionError",
                    "Možna napaka v križanju lukenj! Preverite element ID: {0} Poz: {1} Element: {2}");
                mess = string.Format(mess, einfo.id.ToString(), einfo.PosKey, einfo.ElemDesc);
                System.Windows.Forms.MessageBox.Show(mess);
                dep = ElemThk;
            }
            dep += depen;
            // A negative extra depth leaves the hole short of the far face, so it drops back to
            // Normal mode.
            if (depen < 0)
                ver_modus = VerModes.Normal;
        }


        /// <summary>
        /// Calculates angle of repeating direction.
        /// </summary>
        public double GetRepeatAngle()
        {
            // Returns degrees; dx is rounded to a whole number first, so a dx below 0.5 in size
            // counts as zero and gives 90, or -90 when dy is negative.
            double ret_val = 0;

            if (Round(dx) != 0)
            {
                // Atan yields angles between -90 and 90, so dx 10, dy 10 gives 45, and a flat step
                // with dx -10, dy 0 rounds to 0 and is turned into -180 below.
                ret_val = Atan(dy / dx) * 180 / PI;
                if (Round(ret_val, 5) == 0 && dx < 0)
                    ret_val = -180;
            }
            else
            {
                ret_val = 90;
                if (dy < 0)
                    ret_val = -90;
            }

            return ret_val;
        }

        public double GetRepeatRaster()
        {
            // The raster is the step length; for horizontal holes it is negated when dx is
            // negative, or when dx is not negative and dy is, e.g. dx -3, dy -4 gives -5.
            var raster = Math.Sqrt(dx * dx + dy * dy);
            if (type == MtcHoleTypes.Horizontal)
            {
                if (dx < 0)
                    raster = -raster;
                else if (dy < 0)
                    raster = -raster;
            }
            return raster;
        }

        /// <summary>
        /// Calculates repeating direction.
        /// </summary>
        public CVector3D GetRepeatDir()
        {
            // Builds an XY unit vector from GetRepeatAngle; z is left as the parameterless
            // constructor sets it.
            var ret_val = new CVector3D();
            var angleRad = DegToRad(GetRepeatAngle());
            ret_val.x = Cos(angleRad);
            ret_val.y = Sin(angleRad);
            return ret_val;
        }

        internal bool IsSameDir(MtcHole pData)
        {
            if (dir == pData.dir) return true;
            return false;
        }

        /// <summary>
        /// Compares field by field with exact equality; with join_mirror the x coordinate is
        /// mirrored about dol, so for dol 600 a hole at x 50 matches one at x 550. Tool, Drill,
        /// DepInPocket and the flags are not compared.
        /// </summary>
        internal bool CompareWith(MtcHole pHole, double dol, bool join_mirror)
        {
            if (type != pHole.type)
                return false;
            if (ver_modus != pHole.ver_modus)
                return false;
            if (hor_dir != pHole.hor_dir)
                return false;
            if (dia != pHole.dia)
                return false;
            if (dep != pHole.dep)
                return false;
            if (join_mirror)
            {
                if (xm != dol - pHole.xm)
                    return false;
            }
            else
            {
                if (xm != pHole.xm)
                    return false;
            }
            if (ym != pHole.ym)
                return false;
            if (zm != pHole.zm)
                return false;
            if (dir.x != pHole.dir.x)
                return false;
            if (dir.y != pHole.dir.y)
                return false;
            if (dir.z != pHole.dir.z)
                return false;
            if (dx != pHole.dx)
                return false;
            if (dy != pHole.dy)
                return false;
            if (rep != pHole.rep)
                return false;
            if (sub_program != pHole.sub_program)
                return false;

            return true;
        }

        /// <summary>
        /// The pocket runs along the reversed drilling direction, and its router is either searched
        /// by diameter and depth or taken directly from the cutting tool setting.
        /// </summary>
        internal MtcKontura ToPocket(string matKey, CncSettingsBase cncSettings = null)
        {
            var pocket = new MtcKontura(ElemLen, ElemWid, ElemThk, -dir);

            pocket.Type = KonturaTypes.POCKET;
            pocket.FormType = KonturaFormTypes.Circle;
            if (cncSettings == null)
                cncSettings = Cnc.Settings;
            if (cncSettings.CuttingToolAutoSelect)
                pocket.Tool = cncSettings.GetRouter(cncSettings.CuttingTool, matKey, dia, dep, RouterDirections.Right, false);
            else
                pocket.Tool = cncSettings.Routers[cncSettings.CuttingTool];
            pocket.Corr = ToolCorrection.Right;

            // A hole at least as deep as the panel becomes a side cut-out circle at z 0; a
            // bottom-drilled hole puts its circle at z = dep and a top-drilled one at ElemThk -
            // dep; any other direction adds no circle. The radius is dia / 2.
            if (dep >= ElemThk)
            {
                //stranskaPloskev
                pocket.Side = Sides.SIDE;
                pocket.AddCircle(new CPoint3D(PntCenter.x, PntCenter.y, 0), dia / 2);
                pocket.Type = KonturaTypes.IZREZ;
            }
            else if (dir.z == 1)
            {
                pocket.Side = Sides.BOT;
                pocket.AddCircle(new CPoint3D(PntCenter.x, PntCenter.y, dep), dia / 2);
            }
            else if (dir.z == -1)
            {
                pocket.Side = Sides.TOP;
                pocket.AddCircle(new CPoint3D(PntCenter.x, PntCenter.y, ElemThk - dep), dia / 2);
            }

            return pocket;
        }

        /// <summary>
        /// Checks the edges in the order x 0, y 0, x ElemLen, y ElemWid with strict less-than, so a
        /// tie keeps the earlier edge; e.g. in a 600 by 400 panel a hole at (590, 100) returns XM
        /// at distance 10, or None if maxOffset is below 10.
        /// </summary>
        public HorDirs GetClosestEdgeSide(double maxOffset)
        {
            var min = xm;
            var dir = HorDirs.XP;
            if (ym < min)
            {
                min = ym;
                dir = HorDirs.YP ;
            }
            if (ElemLen - xm < min)
            {
                min = ElemLen - xm;
                dir = HorDirs.XM;
            }
            if (ElemWid - ym < min)
            {
                min = ElemWid - ym;
                dir = HorDirs.YM;
            }
            if (min > maxOffset)
                return HorDirs.None;
            return dir;
        }

        /// <summary>
        /// Restores the diameter saved by CorrectVerHoleDia; if that never matched, origDia still
        /// holds its default 0 unless it was copied from another hole.
        /// </summary>
        internal void SetOrigDia()
        {
            dia = origDia;
        }

        /// <summary>
        /// Represents the hole as a single zero-length line at its centre, with z at ElemThk - dep,
        /// without tool correction.
        /// </summary>
        public MtcKontura ToKontura(Router tool)
        {
            var contour = new MtcKontura();
            contour.Side = Sides.TOP;
            contour.Dir = dir.Clone();
            contour.Type = KonturaTypes.None;
            contour.Tool = tool;
            contour.Corr = ToolCorrection.No;
            var point = new CPoint3D(xm, ym, ElemThk - dep);
            contour.AddLine(point, point);
            return contour;
        }

        private double m_dia;
        private double origDia;
    }

    /// <summary>
    /// Plain pocket size record; the copy constructor copies all five stored values, and Clone uses
    /// it.
    /// </summary>
    public class MtcPocket
    {
        /// <summary>
        /// Length.
        /// </summary>
        public double Len { get; set; }

        /// <summary>
        /// Width.
        /// </summary>
        public double Wid { get; set; }

        /// <summary>
        /// Radius.
        /// </summary>
        public double Rad { get; set; }

        /// <summary>
        /// Diameter.
        /// </summary>
        public double Dia
        {
            // Derived from the radius rather than stored, e.g. Rad 4 gives 8.
            get { return 2 * Rad; }
        }

        /// <summary>
        /// Depth.
        /// </summary>
        public double Dep { get; set; }

        /// <summary>
        /// Zaobljenost kota.
        /// </summary>
        public double AngC { get; set; }

        public MtcPocket() { }
        public MtcPocket(MtcPocket pocket)
        {
            Len = pocket.Len;
            Wid = pocket.Wid;
            Rad = pocket.Rad;
            Dep = pocket.Dep;
            AngC = pocket.AngC;
        }
        internal MtcPocket Clone()
        {
            return new MtcPocket(this);
        }
    }
}
